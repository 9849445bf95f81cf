/*
 * A jurisdiction with a name, type and active flag; its ID may be null.
 */
namespace bramevan.Service.DataAccess.DTO
{
	public class JurisdictionDTO
	{
		public int? JurisdictionID { get; set; }
		public string JurisdictionName { get; set; }
		public string JurisdictionType { get; set; }
		public bool Active { get; set; }
	}
}
