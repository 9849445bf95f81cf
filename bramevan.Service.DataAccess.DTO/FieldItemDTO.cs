/*
 * One item a user can pick in a list field, tied to its field by FieldID, with a DisplayOrder sort
 * key and flags for default and other text.
 */
namespace bramevan.Service.DataAccess.DTO
{
	public class FieldItemDTO
	{
		public int FieldItemID { get; set; }
		public int FieldID { get; set; }
		public int DisplayOrder { get; set; }
		public string ItemName { get; set; }
		public bool HasOtherText { get; set; }
		public bool IsDefault { get; set; }
	}
}
