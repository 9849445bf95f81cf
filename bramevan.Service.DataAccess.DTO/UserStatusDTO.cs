/*
 * Pairs a user status ID with its status text.
 */
namespace bramevan.Service.DataAccess.DTO
{
	public class UserStatusDTO
	{
		public int UserStatusID { get; set; }
		public string Status { get; set; }
	}
}
