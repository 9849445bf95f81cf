/*
 * Carries one address string as a plain data holder with no behaviour.
 */
namespace bramevan.Service.DataAccess.DTO
{
	public class AddressHint
	{
		public string FullAddress { get; set; }
	}
}
