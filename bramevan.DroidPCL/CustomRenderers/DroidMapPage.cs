/*
 * Renders MapPage as a Google map with a Places autocomplete box, where the address under the
 * map's centre is looked up whenever the camera moves. On first build it inflates the layout
 * holding both fragments, initialises the Places API and starts the map; AddMapEvents later
 * receives the GoogleMap, stores it and subscribes to camera changes. Each camera change records
 * the target, shows a placeholder text and runs UpdateLocationWithGIS, which writes the found
 * address to the autocomplete box and view model and, for pothole and issue sections, adds issue
 * markers. Picking a place moves the camera, which feeds the same path.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.Gms.Common;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Views;
using AndroidX.Fragment.App;
using Google.Android.Material.Snackbar;
using Google.Places;
using Java.Interop;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using bramevan.Core.Data.Models;
using bramevan.DroidPCL.Fragments;
using bramevan.DroidPCL.Implementations;
using bramevan.Helpers;
using bramevan.Models;
using bramevan.Pages;
using bramevan.Service.DataAccess.DTO;
using bramevan.ViewModels;

using Location = bramevan.Models.Location;


using Acr.UserDialogs;

[assembly: ExportRenderer(typeof(MapPage), typeof(bramevan.DroidPCL.CustomRenderers.DroidMapPage))]
namespace bramevan.DroidPCL.CustomRenderers
{
	public class DroidMapPage : PageRenderer, GoogleMap.IOnInfoWindowClickListener, GoogleMap.IOnMarkerClickListener, IPlaceSelectionListener
	{
		private const int BufferFeet = 100;
		readonly int DefaultZoomLevel;

		Snackbar _snackBar;
		FragmentActivity _activity;
		Android.Views.View _view;
		MapReadyImp mapImp;
		/// <summary>
		/// Holds the latest camera target; each lookup compares its own position against it after
		/// its await to know whether it is still the latest.
		/// </summary>
		volatile LatLng _cameraStopPosition;
		MapViewModel _mapViewModel;
		AutocompleteSupportFragment _autocompleteFragment;

		bool _isFirstMapLoad;

		CustomMapFragment _mapFragment;
		/// <summary>
		/// Maps issue Id to title for markers already placed; AddMarkers uses it to skip issues
		/// already drawn, and OnInfoWindowClick uses it to accept only known ids.
		/// </summary>
		Dictionary<long, string> _markerInfo;
		GoogleMap _googleMap;
		Context _context;
		private Marker lastOpened;

		public DroidMapPage(Context context) : base(context)
		{
			DefaultZoomLevel = 18;
			_isFirstMapLoad = true;
			_markerInfo = new Dictionary<long, string>();
			_context = context;
		}

		protected override void OnElementChanged(ElementChangedEventArgs<Page> e)
		{
            base.OnElementChanged(e);

			// Setup runs once per renderer: a page being replaced, or no page at all, leaves the
			// existing views alone.
			if (e.OldElement != null || Element == null)
				return;
			// Page Activity Context
			_activity = Context as FragmentActivity;

			var page = Element as MapPage;

			_mapViewModel = page.BindingContext as MapViewModel;

			int googlePlayServicesAvailable = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(Context);

			// Without Play Services the map cannot run, so the else branch shows the platform
			// error dialog instead.
			if (googlePlayServicesAvailable == ConnectionResult.Success)
			{
				var existingMapFragment = _activity.SupportFragmentManager.FindFragmentById(Resource.Id.map);

				// No map fragment in the activity yet means a full setup; otherwise the page view
				// built earlier is reused.
				if (existingMapFragment == null)
				{

					var location = new LatLng(38.732821, -121.016646);

					// The bias box takes its southwest corner first and uses location as its
					// northeast corner.
					var bounds = new LatLngBounds(new LatLng(38.018001, -121.863093), location);

					// The Places client must be initialised before the autocomplete fragment can
					// query; the key comes from the manifest metadata entry named here.
					if (!PlacesApi.IsInitialized) // google autocomplete init
					{
						var apiKey = _context.PackageManager.GetApplicationInfo(_context.PackageName, Android.Content.PM.PackageInfoFlags.MetaData).MetaData.GetString("com.google.android.geo.API_KEY");

						PlacesApi.Initialize(_context, apiKey);
					}

					// Inflating showmap is what makes the map and autocomplete fragments looked up
					// just below available, since the check above found none.
					_view = _activity.LayoutInflater.Inflate(Resource.Layout.showmap, this, false);

					_mapFragment = _activity.SupportFragmentManager.FindFragmentById(Resource.Id.map) as CustomMapFragment;

					// Initialized autocomplete fragment
					_autocompleteFragment = _activity.SupportFragmentManager.FindFragmentById(Resource.Id.autocomplete_fragment).JavaCast<AutocompleteSupportFragment>();


					//We’ll add a RectangularBounds object that will propose bounds for the address typed by the user and that will later be used to be matched with the addresses returned in the results
					_autocompleteFragment.SetLocationBias(RectangularBounds.NewInstance(bounds));

					//Defines the data fields returned in results
					IList<Place.Field> placeFields = new List<Place.Field>();
					placeFields.Add(Place.Field.Id);
					placeFields.Add(Place.Field.LatLng);
					placeFields.Add(Place.Field.Name);
					placeFields.Add(Place.Field.Address);
					// LatLng must be among these fields because OnPlaceSelected moves the camera
					// to place.LatLng.
					_autocompleteFragment.SetPlaceFields(placeFields);

					// A location already chosen in the view model becomes mapImp's starting
					// position; without one, mapImp is built from the view alone.
					if (_mapViewModel != null && _mapViewModel.SelectedLocation != null)
					{
						mapImp = new MapReadyImp(_view, new Location
						{
							Latitude = _mapViewModel.SelectedLocation.Latitude,
							Longitude = _mapViewModel.SelectedLocation.Longitude
						});
					}
					else
					{
						mapImp = new MapReadyImp(_view);
					}

					mapImp.ZoomLevel = DefaultZoomLevel;

					mapImp.AddMapEvents = AddMapEvents;

					// mapImp is the ready callback, and AddMapEvents, handed to it above, is what
					// stores _googleMap and subscribes to camera changes.
					_mapFragment.GetMapAsync(mapImp);

					//Now we need to create a Listener
					_autocompleteFragment.SetOnPlaceSelectedListener(this);

					_mapFragment.View.Clickable = false;
					AddView(_view);
				}
				else
				{
					_mapFragment = existingMapFragment as CustomMapFragment;
					// The page view sits two parents above the map fragment's view; a view can
					// have only one parent, so it is detached from its previous one before being
					// added here.
					_view = (Android.Views.View)_mapFragment.View.Parent.Parent;

					if (_view.Parent != null)
						_view.RemoveFromParent();

					AddView(_view);
				}
			}
			else
			{
				GoogleApiAvailability.Instance.ShowErrorDialogFragment(_activity, googlePlayServicesAvailable, 500);
			}
		}

		async Task UpdateLocationWithGIS(LatLng position, string addressFromGoogle = null)
		{
			var address = "";

			GISData gisAddress = await GetGISDataAsync(position, addressFromGoogle);
			// A lookup that a later camera move has overtaken leaves the page to the newer one.
			if (position != _cameraStopPosition)
				return;
			if (gisAddress != null && !string.IsNullOrEmpty(gisAddress.FullAddress))
			{
				address = gisAddress.FullAddress;
				// The camera target replaces the GIS coordinates, so the selected location matches
				// where the map is centred.
				gisAddress.Latitude = position.Latitude;
				gisAddress.Longitude = position.Longitude;
				_mapViewModel.SelectedLocation = gisAddress;
			}
			else
			{
				_mapViewModel.SelectedLocation = null;
				address = "Address not found";
			}
			
			_autocompleteFragment.SetText(address);
            // Markers are fetched only for pothole and issue sections; a failure there shows a
            // toast and keeps the address already written.
            if ((_mapViewModel.Section == PageSection.PotHole) || (_mapViewModel.Section == PageSection.Issue))
			{
				try
				{
					await AddMarkers(_googleMap, position);
				}
				catch (Exception)
				{
					DialogHelper.ShowErrorToast("Something went wrong");
				}
            }
		}

		private async Task<GISData> GetGISDataAsync(LatLng position, string addressFromGoogle)
		{
			if (_snackBar == null)
			{
				// One snackbar is created lazily and reused; the IsShown check below avoids
				// showing it again while it is visible.
				_snackBar = Snackbar.Make(_view, "Ops! Something went wrong", Snackbar.LengthShort);
			}

			GISData selectedlocation = null;

			try
			{
				// BufferFeet is passed as the lookup buffer. A null result or an exception makes
				// this method return null.
				selectedlocation = await _mapViewModel.GetLocationDetailsAsync(position.Latitude, position.Longitude, addressFromGoogle, BufferFeet);
			}
			catch (Exception)
			{
				if (!_snackBar.IsShown)
				{
					_snackBar.Show();
				}
			}

			return selectedlocation;
		}

		public void OnPlaceSelected(Place place)
		{
			if (place != null)
			{
				if (mapImp != null && mapImp.Map != null)
				{
					// Moving the camera raises a camera change, so the address lookup for the
					// chosen place then runs through OnCameraChanged like a manual pan.
					mapImp.Map.MoveCamera(CameraUpdateFactory.NewLatLngZoom(place.LatLng, DefaultZoomLevel));
				}
			}
		}

		private void AddMapEvents(GoogleMap googleMap)
		{
			googleMap.CameraChange += OnCameraChanged;

			// Info window and marker listeners are registered only for sections that show issue
			// markers.
			if ((_mapViewModel.Section == PageSection.PotHole) || (_mapViewModel.Section == PageSection.Issue))
			{
				googleMap.SetOnInfoWindowClickListener(this);
				googleMap.SetOnMarkerClickListener(this);
			}

			_googleMap = googleMap;
		}

		public async Task AddMarkers(GoogleMap googleMap, LatLng position)
		{
			var mapMarkers = await _mapViewModel.GetMarkerIssues(position.Latitude, position.Longitude);
			foreach (var mapMarker in mapMarkers)
			{
				// Issues already drawn are skipped, so repeated camera moves over the same area
				// add each issue once. The icon hue comes from HexColor; for example, "#FF0000"
				// gives hue 0, the red default marker.
				if (!_markerInfo.ContainsKey(mapMarker.Id))
				{
					MarkerOptions options = new MarkerOptions();
					options.SetTitle(string.Format("{0} #{1}", mapMarker.Title, mapMarker.Id));
					options.SetSnippet(mapMarker.Address);
					options.SetPosition(new LatLng(mapMarker.Latitude, mapMarker.Longitude));
					options.SetIcon(BitmapDescriptorFactory.DefaultMarker(Color.FromHex(mapMarker.HexColor).ToAndroid().GetHue()));
					_markerInfo.Add(mapMarker.Id, mapMarker.Title);

					googleMap.AddMarker(options);
				}
			}
		}

		public async void OnInfoWindowClick(Marker marker)
		{
			// The key is the text after the last '#', where AddMarkers appends the Id, so a title
			// with a '#' in its own text still finds its issue.
			long.TryParse(marker.Title.Substring(marker.Title.LastIndexOf('#') + 1), out long issueId);
			
			if (_markerInfo.ContainsKey(issueId))
			{
				await _mapViewModel.DisplayIssueSelected(issueId);
			}
		}
		/// <summary>
		/// Returning true tells the map the click is handled, so its default camera move and info
		/// window display do not run. This method toggles the window itself: clicking the open
		/// marker again closes it, and clicking another marker closes the old window and opens the
		/// new one.
		/// </summary>
		public bool OnMarkerClick(Marker marker)
		{
			if (lastOpened != null)
			{
				// Close the info window
				lastOpened.HideInfoWindow();

				// Is the marker the same marker that was already open
				if (lastOpened.Equals(marker))
				{
					// Nullify the lastOpened object
					lastOpened = null;
					// Return so that the info window isn't opened again
					return true;
				}
			}			
			
			marker.ShowInfoWindow();
			lastOpened = marker;
			return true;
		}

		private async void OnCameraChanged(object sender, GoogleMap.CameraChangeEventArgs e)
		{
			if (e.Position != null)
			{
				_cameraStopPosition = e.Position.Target;
				_autocompleteFragment.SetText("Looking Up Address...");
				// Each camera change starts its own lookup, and only the latest one fills the text.
				_isFirstMapLoad = false;
				await UpdateLocationWithGIS(_cameraStopPosition);
			}
		}
		protected override void OnDetachedFromWindow()
		{
			// The place listener is cleared and both fragments are removed from the activity
			// before the view leaves the window.
			RemoveFragments();
			base.OnDetachedFromWindow();
		}

		protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			base.OnLayout(changed, l, t, r, b);

			if (_view != null)
			{
				// Measures the inflated page view at exactly this renderer's size (for example,
				// l=0 and r=1080 give width 1080). It is laid out from 0,0 because child
				// coordinates are relative to this renderer.
				int msw = MeasureSpec.MakeMeasureSpec(r - l, MeasureSpecMode.Exactly);
				int msh = MeasureSpec.MakeMeasureSpec(b - t, MeasureSpecMode.Exactly);

				_view.Measure(msw, msh);
				_view.Layout(0, 0, r - l, b - t);
			}
		}

		private void RemoveFragments()
		{
			if (_mapFragment != null)
			{
				_activity.SupportFragmentManager.BeginTransaction().Remove(_mapFragment).Commit();
			}

			if (_autocompleteFragment != null)
			{
				_autocompleteFragment.SetOnPlaceSelectedListener(null);
				_activity.SupportFragmentManager.BeginTransaction().Remove(_autocompleteFragment).Commit();
			}
		}

		/// <summary>
		/// Place lookup errors are ignored; the method only satisfies IPlaceSelectionListener.
		/// </summary>
		public void OnError(Android.Gms.Common.Apis.Statuses status)
		{
		}
	}
}
