/*
 * Links an image to an issue with a display order.
 */
namespace bramevan.Service.DataAccess.DTO
{
	public class IssueImageDTO
	{
		public long IssueID { get; set; }
		public int DisplayOrder { get; set; }
		public ImageDTO Image { get; set; }
		public long ImageId { get; set; }
	}
}
