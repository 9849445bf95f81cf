/*
 * A latitude and longitude pair; AddressLocation adds an address to it.
 */
namespace bramevan.Models
{
	public class Location
	{
		public double Latitude { get; set; }
		public double Longitude { get; set; }
	}
}
