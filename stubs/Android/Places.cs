// Stand-in for Google Places: the API's start, the autocomplete search box and the picked place.
// Picking a suggestion is the host's input; any key starts the API.
using System.Collections.Generic;
using Android.Content;
using Android.Gms.Common.Apis;
using Android.Gms.Maps.Model;
using AndroidX.Fragment.App;
using Host;

namespace Google.Places
{
	public static class PlacesApi
	{
		public static bool IsInitialized { get; private set; }

		public static void Initialize(Context context, string apiKey) => IsInitialized = true;
	}

	public sealed class Place : Java.Lang.Object
	{
		public Place(LatLng latLng, string address)
		{
			LatLng = latLng;
			Address = address;
		}

		public enum Field
		{
			Id,
			LatLng,
			Name,
			Address
		}

		public LatLng LatLng { get; }
		public string Address { get; }
	}

	public sealed class RectangularBounds : Java.Lang.Object
	{
		public static RectangularBounds NewInstance(LatLngBounds bounds) => new RectangularBounds();
	}

	public interface IPlaceSelectionListener
	{
		void OnPlaceSelected(Place place);

		void OnError(Statuses status);
	}

	public class AutocompleteSupportFragment : Fragment
	{
		IPlaceSelectionListener _listener;

		/// <summary>The text in the search box.</summary>
		public string Text { get; private set; }

		public void SetLocationBias(RectangularBounds bias)
		{
		}

		public void SetPlaceFields(IList<Place.Field> fields)
		{
		}

		public void SetOnPlaceSelectedListener(IPlaceSelectionListener listener) => _listener = listener;

		public void SetText(string text)
		{
			Text = text;
			Emulator.Show("places", text);
		}

		/// <summary>A person picks a suggestion: the box shows its address and the listener gets it.</summary>
		public void PickPlace(Place place)
		{
			SetText(place.Address);
			_listener?.OnPlaceSelected(place);
		}
	}
}
