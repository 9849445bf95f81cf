/*
 * Pairs a form field name with its value, both as plain strings.
 */
namespace bramevan.Service.DataAccess.DTO
{
	public class DynamicFormDataDTO
	{
		public string FieldName { get; set; }

		public string Value { get; set; }
	}
}
