/*
 * Describes one form field: its type, keyboard kind, current value or selected index, and the
 * items a user can pick from. FieldTypeEnum lists the field kinds with IDs starting at 1, so a
 * FieldTypeID of 0 matches no member.
 */
using System.Collections.Generic;

namespace bramevan.Service.DataAccess.DTO
{
	public class FieldDTO
	{
		public int FieldID { get; set; }
		public int FieldTypeID { get; set; }
		public string FieldName { get; set; }
		public KeyboardType KeyboradType { get; set; }
		public string FieldValue { get; set; }
		public int FieldIndexSelected { get; set; }

		public FieldTypeDTO FieldType { get; set; }
		public List<FieldItemDTO> FieldItems { get; set; }
	}

	public enum FieldTypeEnum
	{
		ListBox = 1,
		ListBoxMultiSelect = 2,
		TextBoxSmall = 3,
		TextBoxBig = 4,
		Switch = 5,
		ImageBox = 6
	}
}
