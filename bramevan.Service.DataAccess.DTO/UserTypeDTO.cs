/*
 * Pairs a user type ID with its name.
 */
namespace bramevan.Service.DataAccess.DTO
{
	public class UserTypeDTO
	{
		public int UserTypeID { get; set; }
		public string Name { get; set; }
	}
}
