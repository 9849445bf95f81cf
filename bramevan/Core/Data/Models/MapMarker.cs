using bramevan.Service.DataAccess.DTO;

namespace bramevan.Core.Data.Models
{
	/// <summary>
	/// An issue as a map marker: where it is, its colour, and whether it is still open.
	/// </summary>
	public class MapMarker
	{
		public MapMarker(IssueDTO issue)
		{
			Id = issue.IssueID;
			Title = issue.Title;
			Address = issue.Address;
			Latitude = issue.Latitude.GetValueOrDefault();
			Longitude = issue.Longitude.GetValueOrDefault();
			HexColor = issue.MapMarkerColor;
			IsOpen = issue.IssueStatusID == (int)IssueStatusEnum.Open;
		}

		public long Id { get; }
		public string Title { get; }
		public string Address { get; }
		public double Latitude { get; }
		public double Longitude { get; }
		public string HexColor { get; }
		public bool IsOpen { get; }
	}
}
