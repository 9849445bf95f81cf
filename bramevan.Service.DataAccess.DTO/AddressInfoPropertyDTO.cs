/*
 * Middle level of the address info tree: it points up to its category by ID and down to its
 * details as a list.
 */
using System.Collections.Generic;

namespace bramevan.Service.DataAccess.DTO
{
	public class AddressInfoPropertyDTO
	{
		public int AddressInfoPropertyID { get; set; }
		public int AddressInfoCategoryID { get; set; }
		public string DisplayName { get; set; }
		public List<AddressInfoDetailDTO> Details { get; set; }
	}
}
