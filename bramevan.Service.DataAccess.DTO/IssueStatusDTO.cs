/*
 * Pairs an issue status ID with its status text.
 */
namespace bramevan.Service.DataAccess.DTO
{
	public class IssueStatusDTO
	{
		public int IssueStatusID { get; set; }
		public string Status { get; set; }
	}
}
