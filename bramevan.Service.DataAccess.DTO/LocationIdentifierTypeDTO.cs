/*
 * Pairs a location identifier type ID with its name.
 */
namespace bramevan.Service.DataAccess.DTO
{
	public class LocationIdentifierTypeDTO
	{
		public int LocationIdentifierTypeID { get; set; }
		public string Name { get; set; }
	}
}
