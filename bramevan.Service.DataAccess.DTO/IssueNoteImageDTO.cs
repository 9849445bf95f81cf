/*
 * Links an image to an issue note with a display order.
 */
namespace bramevan.Service.DataAccess.DTO
{
	public class IssueNoteImageDTO
	{
		public long ImageId { get; set; }
		public long IssueNoteID { get; set; }
		public int DisplayOrder { get; set; }
		public ImageDTO Image { get; set; }
	}
}
