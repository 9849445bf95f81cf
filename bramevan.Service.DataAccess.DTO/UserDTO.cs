/*
 * A user account with names, contact details, credentials, status and type, each of the last two
 * held as an ID and as a loaded object. The enums give the known type and status IDs, starting at
 * 1.
 */
namespace bramevan.Service.DataAccess.DTO
{
	public class UserDTO
	{
		public int UserID { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string Username { get; set; }
		public string Password { get; set; }
		public string Email { get; set; }
		public string Phone { get; set; }
		public int UserTypeID { get; set; }
		public int UserStatusID { get; set; }

		public UserStatusDTO UserStatus { get; set; }
		public UserTypeDTO UserType { get; set; }
	}

	public enum UserTypeEnum
	{
		Constituent = 1,
		Admin = 2
	}

	public enum UserStatusEnum
	{
		Active = 1,
		Deleted = 2
	}
}
