using System;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using bramevan.Helpers;
using Location = bramevan.Models.Location;
using View = Android.Views.View;

namespace bramevan.DroidPCL.Implementations
{
	/// <summary>
	/// Map-ready callback shared by the map pages: keeps the map, hands it to AddMapEvents, then
	/// moves the camera to the given location, or else to the device's, at ZoomLevel.
	/// </summary>
	public class MapReadyImp : Java.Lang.Object, IOnMapReadyCallback
	{
		readonly Location _location;

		public Action<GoogleMap> AddMapEvents;

		public MapReadyImp(View view) : this(view, null)
		{
		}

		public MapReadyImp(View view, Location location)
		{
			_location = location;
		}

		public int ZoomLevel { get; set; }
		public GoogleMap Map { get; private set; }

		public async void OnMapReady(GoogleMap googleMap)
		{
			Map = googleMap;
			AddMapEvents?.Invoke(googleMap);

			// The camera moves after the events are attached, so its first change is handled.
			var location = _location ?? await LocationHelper.GetCurrentLocationAsync();
			if (location != null)
			{
				googleMap.MoveCamera(CameraUpdateFactory.NewLatLngZoom(new LatLng(location.Latitude, location.Longitude), ZoomLevel));
			}
		}
	}
}
