/*
 * A user name with a points total and a group name.
 */
namespace bramevan.Service.DataAccess.DTO
{
	public class TopReporter
	{
		public string Username { get; set; }
		public int Points { get; set; }
		public string GroupName { get; set; }
	}
}
