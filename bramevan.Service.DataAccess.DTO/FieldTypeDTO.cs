/*
 * Pairs a field type ID with its type name.
 */
namespace bramevan.Service.DataAccess.DTO
{
	public class FieldTypeDTO
	{
		public int FieldTypeID { get; set; }
		public string TypeName { get; set; }
	}
}
