/*
 * Links a service to a search tag by their IDs.
 */
namespace bramevan.Service.DataAccess.DTO
{
	public class ServiceSearchTagDTO
	{
		public int ServiceID { get; set; }
		public int SearchTagID { get; set; }
	}
}
