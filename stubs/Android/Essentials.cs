// Stand-in for Xamarin.Essentials on Android: the current activity, and Geolocation, which gives the
// position that the host set as the device's geo fix.
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Host;

namespace Xamarin.Essentials
{
	public static class Platform
	{
		public static Activity CurrentActivity { get; private set; }

		public static void Init(Activity activity, Bundle bundle) => CurrentActivity = activity;
	}

	public sealed class Location
	{
		public Location(double latitude, double longitude)
		{
			Latitude = latitude;
			Longitude = longitude;
		}

		public double Latitude { get; }
		public double Longitude { get; }
	}

	public static class Geolocation
	{
		/// <summary>The device's position, or null while it has no fix.</summary>
		public static Task<Location> GetLocationAsync() => Task.FromResult(Emulator.Position);
	}
}
