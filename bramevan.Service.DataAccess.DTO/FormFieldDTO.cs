/*
 * Links a form to a field by their IDs and adds the per-form display order, placeholder and
 * required flag.
 */
namespace bramevan.Service.DataAccess.DTO
{
	public class FormFieldDTO
	{
		public int FormID { get; set; }
		public int FieldID { get; set; }
		public int DislpayOrder { get; set; }
		public string PlaceHolder { get; set; }
		public bool IsRequired { get; set; }

		public FieldDTO Field { get; set; }
	}
}
