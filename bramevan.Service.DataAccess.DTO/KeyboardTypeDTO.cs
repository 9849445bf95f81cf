/*
 * Pairs a keyboard type ID with its name; the KeyboardType enum lists the kinds numbered from 1.
 */
namespace bramevan.Service.DataAccess.DTO
{
	public class KeyboardTypeDTO
	{
		public int KeyboardTypeID { get; set; }
		public string Type { get; set; }
	}

	public enum KeyboardType
	{
		None = 1,
		Default = 2,
		Text = 3,
		Chat = 4,
		Url = 5,
		Email = 6,
		Telephone = 7,
		Numeric = 8
	}

}
