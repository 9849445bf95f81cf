/*
 * A search tag with a long ID and its text.
 */
namespace bramevan.Service.DataAccess.DTO
{
	public class SearchTagDTO
	{
		public long SearchTagID { get; set; }
		public string TagText { get; set; }
	}
}
