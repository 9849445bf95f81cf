/*
 * A service that belongs to a category by ServiceCategoryID, with the category object and a list
 * of search tags attached.
 */
using System.Collections.Generic;

namespace bramevan.Service.DataAccess.DTO
{
	public class ServiceDTO
	{
		public int ServiceID { get; set; }
		public string ServiceName { get; set; }
		public string Description { get; set; }
		public int ServiceCategoryID { get; set; }

		// one
		public ServiceCategoryDTO ServiceCategory { get; set; }

		// bunch
		public List<SearchTagDTO> SearchTags { get; set; }
	}
}
