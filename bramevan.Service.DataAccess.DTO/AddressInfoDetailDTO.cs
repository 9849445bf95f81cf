/*
 * Leaf of the address info tree: a text and URL pair, linked to its parent property by ID and
 * tagged with an AddressInfoType kind.
 */
namespace bramevan.Service.DataAccess.DTO
{
	public class AddressInfoDetailDTO
	{
		public int AddressInfoDetailID { get; set; }
		public int AddressInfoPropertyID { get; set; }
		public string Text { get; set; }
		public string Url { get; set; }
		public AddressInfoType AddressInfoType { get; set; }
	}
}
