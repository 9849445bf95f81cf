namespace bramevan.Models
{
	/// <summary>
	/// A picked place: its coordinates and its address.
	/// </summary>
	public class AddressLocation : Location
	{
		public string Address { get; set; }
	}
}
