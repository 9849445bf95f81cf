using System.Threading.Tasks;
using Xamarin.Essentials;

namespace bramevan.Helpers
{
	public static class LocationHelper
	{
		/// <summary>
		/// The device's position, or null while it has none.
		/// </summary>
		public static async Task<Models.Location> GetCurrentLocationAsync()
		{
			var location = await Geolocation.GetLocationAsync();
			return location == null ? null : new Models.Location { Latitude = location.Latitude, Longitude = location.Longitude };
		}
	}
}
