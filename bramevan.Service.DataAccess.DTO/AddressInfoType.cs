/*
 * Lists the kinds of address info detail; values start at 1, so 0 matches no member.
 */
namespace bramevan.Service.DataAccess.DTO
{
	public enum AddressInfoType
	{
		Default = 1,
		Phone = 2,
		Email = 3,
		Url = 4
	}
}
