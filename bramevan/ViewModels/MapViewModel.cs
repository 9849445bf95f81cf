using System.Threading.Tasks;
using bramevan.Models;
using bramevan.Service.DataAccess.DTO;

namespace bramevan.ViewModels
{
	/// <summary>
	/// The map page's section and the location picked on it.
	/// </summary>
	public class MapViewModel : IssueMapViewModel
	{
		public PageSection Section { get; set; }
		public GISData SelectedLocation { get; set; }

		/// <summary>
		/// The GIS data of the nearest address within buffer feet of the point, or null. The
		/// lookup goes by the point alone, whatever address Google gave for it.
		/// </summary>
		public Task<GISData> GetLocationDetailsAsync(double latitude, double longitude, string addressFromGoogle, int buffer)
		{
			return CommonService.GetGISDataAsync(latitude, longitude, buffer);
		}
	}
}
