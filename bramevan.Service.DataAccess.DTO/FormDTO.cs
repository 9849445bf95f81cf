/*
 * A named form with a description and its fields, held as form-field links.
 */
using System.Collections.Generic;

namespace bramevan.Service.DataAccess.DTO
{
	public class FormDTO
	{
		public int FormID { get; set; }
		public string FormName { get; set; }
		public string Description { get; set; }

		public List<FormFieldDTO> FormFields { get; set; }
	}
}
