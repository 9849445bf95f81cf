/*
 * An entry in a service list that is either a single service or a category. A category's
 * ServicesInCategory holds nested ServiceListItem entries, so lists can nest, and
 * JurisdictionServiceID is nullable.
 */
using System.Collections.Generic;

namespace bramevan.Service.DataAccess.DTO
{
	public enum ServiceListItemType
	{
		Service,
		Category
	}

	public class ServiceListItem
	{
		public string GroupName { get; set; }
		public ServiceListItemType Type { get; set; }
		public string DisplayName { get; set; }
		public int DisplayOrder { get; set; }
		public int? JurisdictionServiceID { get; set; }
		public IList<ServiceListItem> ServicesInCategory { get; set; } 
	}
}
