/*
 * One answer to a form field for an issue: free text, an optional boolean, and the selected items
 * with any other text.
 */
using System.Collections.Generic;

namespace bramevan.Service.DataAccess.DTO
{
	public class IssueFormDataDTO
	{
		public long IssueID { get; set; }
		public int FieldID { get; set; }
		public string FieldData { get; set; }
		public bool? BooleanData { get; set; }

		public FieldDTO Field { get; set; }

		public List<IssueFormDataFieldItemDTO> IssueFormDataFieldItems { get; set; }
	}
}
