/*
 * Records one selected item of a field for an issue, with optional other text.
 */
namespace bramevan.Service.DataAccess.DTO
{
	public class IssueFormDataFieldItemDTO
	{
		public long IssueID { get; set; }
		public int FieldID { get; set; }
		public int FieldItemID { get; set; }
		public string OtherText { get; set; }
	}
}
