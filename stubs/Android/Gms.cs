// Stand-in for Google Play services: its availability, and Maps: the map fragment with its one map,
// the camera, markers, UI settings and listeners. A person's gestures on the map are the host's input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Gms.Maps.Model;
using AndroidX.Fragment.App;
using Host;

namespace Android.Gms.Common
{
	public static class ConnectionResult
	{
		public const int Success = 0;
	}

	public sealed class GoogleApiAvailability : Java.Lang.Object
	{
		public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

		/// <summary>Play services are on this device.</summary>
		public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;

		/// <summary>
		/// This always returns true. Play services returns false when the error code cannot be
		/// resolved by the user and no dialog is shown.
		/// </summary>
		public bool ShowErrorDialogFragment(Activity activity, int errorCode, int requestCode)
		{
			Emulator.Show("dialog", "Google Play services error " + errorCode);
			return true;
		}
	}
}

namespace Android.Gms.Common.Apis
{
	public sealed class Statuses : Java.Lang.Object
	{
	}
}

namespace Android.Gms.Maps
{
	public interface IOnMapReadyCallback
	{
		void OnMapReady(GoogleMap googleMap);
	}

	public class SupportMapFragment : Fragment
	{
		/// <summary>The fragment's one map, which the host reads and a person's gestures act on.</summary>
		public GoogleMap Map { get; } = new GoogleMap();

		public void GetMapAsync(IOnMapReadyCallback callback) => Emulator.Main.Post(_ => callback.OnMapReady(Map), null);
	}

	public sealed class CameraUpdate : Java.Lang.Object
	{
		internal CameraUpdate(CameraPosition position) => Position = position;

		internal CameraPosition Position { get; }
	}

	public static class CameraUpdateFactory
	{
		public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom) => new CameraUpdate(new CameraPosition(latLng, zoom));
	}

	public sealed class UiSettings : Java.Lang.Object
	{
		public bool GesturesEnabled { get; private set; } = true;
		public bool MapToolbarEnabled { get; set; } = true;

		public void SetAllGesturesEnabled(bool enabled) => GesturesEnabled = enabled;
	}

	public sealed class GoogleMap : Java.Lang.Object
	{
		static int _maps;
		readonly string _name = "map" + Interlocked.Increment(ref _maps);
		readonly List<Marker> _markers = new List<Marker>();
		IOnInfoWindowClickListener _infoWindowClickListener;
		IOnMarkerClickListener _markerClickListener;

		public interface IOnInfoWindowClickListener
		{
			void OnInfoWindowClick(Marker marker);
		}

		public interface IOnMarkerClickListener
		{
			bool OnMarkerClick(Marker marker);
		}

		public sealed class CameraChangeEventArgs : EventArgs
		{
			internal CameraChangeEventArgs(CameraPosition position) => Position = position;

			public CameraPosition Position { get; }
		}

		public event EventHandler<CameraChangeEventArgs> CameraChange;

		public UiSettings UiSettings { get; } = new UiSettings();
		public bool BuildingsEnabled { get; set; }
		public CameraPosition CameraPosition { get; private set; }
		public IReadOnlyList<Marker> Markers => _markers;

		public void SetOnInfoWindowClickListener(IOnInfoWindowClickListener listener) => _infoWindowClickListener = listener;

		public void SetOnMarkerClickListener(IOnMarkerClickListener listener) => _markerClickListener = listener;

		public Marker AddMarker(MarkerOptions options)
		{
			var marker = new Marker(_name, "m" + _markers.Count, options);
			_markers.Add(marker);
			return marker;
		}

		public void Clear()
		{
			_markers.ForEach(m => Emulator.Show(m.Key, null));
			_markers.Clear();
		}

		public void MoveCamera(CameraUpdate update)
		{
			CameraPosition = update.Position;
			Emulator.Show(_name + " camera", $"{CameraPosition.Target} zoom {CameraPosition.Zoom}" + (UiSettings.GesturesEnabled ? "" : ", gestures off"));
			CameraChange?.Invoke(this, new CameraChangeEventArgs(CameraPosition));
		}

		/// <summary>A person drags the map until its centre is the target.</summary>
		public void Drag(LatLng target) => MoveCamera(new CameraUpdate(new CameraPosition(target, CameraPosition.Zoom)));

		/// <summary>A person taps a marker: the registered listener, else the default, which shows its info window.</summary>
		public void TapMarker(Marker marker)
		{
			// With no listener, or a listener that returns false, only the info window is shown
			// here. Google Maps also moves the camera to centre the marker.
			if (_markerClickListener == null || !_markerClickListener.OnMarkerClick(marker))
				marker.ShowInfoWindow();
		}

		public void TapInfoWindow(Marker marker) => _infoWindowClickListener?.OnInfoWindowClick(marker);
	}
}

namespace Android.Gms.Maps.Model
{
	public sealed class LatLng : Java.Lang.Object
	{
		public LatLng(double latitude, double longitude)
		{
			Latitude = latitude;
			Longitude = longitude;
		}

		public double Latitude { get; }
		public double Longitude { get; }

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0},{1}", Latitude, Longitude);
	}

	public sealed class LatLngBounds : Java.Lang.Object
	{
		/// <summary>
		/// Both corners are ignored here, whereas Google Maps keeps them as the bounds' southwest
		/// and northeast.
		/// </summary>
		public LatLngBounds(LatLng southwest, LatLng northeast)
		{
		}
	}

	public sealed class CameraPosition : Java.Lang.Object
	{
		internal CameraPosition(LatLng target, float zoom)
		{
			Target = target;
			Zoom = zoom;
		}

		public LatLng Target { get; }
		public float Zoom { get; }
	}

	public sealed class BitmapDescriptor : Java.Lang.Object
	{
		internal BitmapDescriptor(float hue) => Hue = hue;

		internal float Hue { get; }
	}

	public static class BitmapDescriptorFactory
	{
		public const float HueBlue = 240;

		public static BitmapDescriptor DefaultMarker(float hue) => new BitmapDescriptor(hue);
	}

	public sealed class MarkerOptions : Java.Lang.Object
	{
		internal string Title, Snippet;
		internal LatLng Position;
		internal BitmapDescriptor Icon;

		public MarkerOptions SetTitle(string title) => Set(() => Title = title);

		public MarkerOptions SetSnippet(string snippet) => Set(() => Snippet = snippet);

		public MarkerOptions SetPosition(LatLng position) => Set(() => Position = position);

		public MarkerOptions SetIcon(BitmapDescriptor icon) => Set(() => Icon = icon);

		MarkerOptions Set(Action set)
		{
			set();
			return this;
		}
	}

	public sealed class Marker : Java.Lang.Object
	{
		readonly MarkerOptions _options;

		readonly string _map;

		internal Marker(string map, string id, MarkerOptions options)
		{
			_map = map;
			Id = id;
			_options = options;
			Shown();
		}

		internal string Key => $"{_map} marker {Id}";
		public string Id { get; }
		public string Title => _options.Title;
		public bool IsInfoWindowShown { get; private set; }

		public void ShowInfoWindow() => SetInfoWindowShown(true);

		public void HideInfoWindow() => SetInfoWindowShown(false);

		void SetInfoWindowShown(bool shown)
		{
			IsInfoWindowShown = shown;
			Shown();
		}

		void Shown() => Emulator.Show(Key, ToString());

		/// <summary>What a person sees of the marker.</summary>
		public override string ToString() =>
			$"{Title} | {_options.Snippet} | {_options.Position} | hue {_options.Icon?.Hue ?? 0}" + (IsInfoWindowShown ? " | info window shown" : "");
	}
}
