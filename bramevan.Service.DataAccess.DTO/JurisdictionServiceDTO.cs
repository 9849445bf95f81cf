/*
 * Ties a service to a jurisdiction and to the form used for it, holding both the IDs and the
 * loaded objects.
 */
namespace bramevan.Service.DataAccess.DTO
{
	public class JurisdictionServiceDTO
	{
		public int JurisdictionServiceID { get; set; }
		public int JurisdictionID { get; set; }
		public int ServiceID { get; set; }
		public int FormID { get; set; }
		public string Description { get; set; }
		public ServiceDTO Service { get; set; }
		public JurisdictionDTO Jurisdiction { get; set; }
		public FormDTO Form { get; set; }
	}
}
