/*
 * Top level of a three-tier address info tree: a category holds properties, and each property
 * holds details.
 */
using System.Collections.Generic;

namespace bramevan.Service.DataAccess.DTO
{
	public class AddressInfoCategoryDTO
	{
		public int AddressInfoCategoryID { get; set; }
		public string DisplayName { get; set; }
		public List<AddressInfoPropertyDTO> Properties { get; set; }
	}
}
