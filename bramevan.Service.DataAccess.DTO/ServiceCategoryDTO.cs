/*
 * A service category with a name, description and map marker color string.
 */
namespace bramevan.Service.DataAccess.DTO
{
	public class ServiceCategoryDTO
	{
		public int ServiceCategoryID { get; set; }
		public string CategoryName { get; set; }
		public string Description { get; set; }
		public string MapMarkerColor { get; set; }
	}
}
