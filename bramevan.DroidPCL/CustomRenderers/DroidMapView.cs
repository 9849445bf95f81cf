using Android.Gms.Common;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using AndroidX.Fragment.App;
using bramevan.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Essentials;

[assembly: ExportRenderer(typeof(CustomMapView), typeof(bramevan.DroidPCL.CustomRenderers.DroidMapView))]
namespace bramevan.DroidPCL.CustomRenderers
{
	/// <summary>
	/// Small map preview that shows one blue marker at the element's coordinates.
	/// </summary>
	public class DroidMapView : ViewRenderer<CustomMapView, global::Android.Views.View>, IOnMapReadyCallback
    {
        FragmentActivity _activity;
        SupportMapFragment _mapFragment;
		double _latitude;
		double _longitude;
		bool _isNewMap;
        public DroidMapView(Android.Content.Context context) : base(context){}

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // The fragment view is detached after disposal so that the next preview can attach it
            // to a new parent, unless a later preview already holds it.
            if (_mapFragment != null && _mapFragment.View != null && _mapFragment.View.Parent == this)
               _mapFragment.View.RemoveFromParent(); //Its getting removed from the Parent IMP Android X migration            
        }

        protected override void OnElementChanged(ElementChangedEventArgs<CustomMapView> e)
        {
            base.OnElementChanged(e);

            if (Control == null)
            {
                var mapElement = e.NewElement;
                _latitude = mapElement.Latitude;
                _longitude = mapElement.Longitude;
				// The activity comes from Xamarin.Essentials, not from Context, because the
				// fragment manager must be the activity's own.
				_activity = Xamarin.Essentials.Platform.CurrentActivity as FragmentActivity;

                int googlePlayServicesAvailable = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(Context);

                if (googlePlayServicesAvailable == ConnectionResult.Success)
                {
                    _mapFragment = _activity.SupportFragmentManager.FindFragmentById(Resource.Id.mapviewer) as SupportMapFragment;

                    // A fragment whose view is gone cannot be reused, so the layout is inflated
                    // again to recreate it.
                    if (_mapFragment == null || _mapFragment.View == null)
                    {
						// It is a new map
						_isNewMap = true;
                        var view = _activity.LayoutInflater.Inflate(Resource.Layout.showmapview, this, false);
                        _mapFragment = _activity.SupportFragmentManager.FindFragmentById(Resource.Id.mapviewer) as SupportMapFragment;

                        _mapFragment.GetMapAsync(this);

                        // The view is detached from the inflated layout because a native control
                        // must have no parent.
                        _mapFragment.View.RemoveFromParent(); //Its getting removed from the Parent //IMP Android X migration 
                        SetNativeControl(_mapFragment.View);
                    }
					else
					{
						// It is an existent map
						_isNewMap = false;
						_mapFragment.GetMapAsync(this);
						// An earlier preview that is still alive may hold the view, which must have
						// no parent to become this native control.
						_mapFragment.View.RemoveFromParent();
						SetNativeControl(_mapFragment.View);
					}
                }
                else
                {
                    GoogleApiAvailability.Instance.ShowErrorDialogFragment(_activity, googlePlayServicesAvailable, 500);
                }
            }
        }

        public void OnMapReady(GoogleMap googleMap)
        {
			// A new map is set up once as a static preview with all gestures off. A reused map
			// keeps its settings and only loses its old markers.
			if (_isNewMap)
			{
				googleMap.UiSettings.SetAllGesturesEnabled(false);
				googleMap.UiSettings.MapToolbarEnabled = false;
				googleMap.BuildingsEnabled = true;
			}
			else
			{
				// Clear the map to display only the newly selected location marker
				googleMap.Clear();
			}

            ShowMap(googleMap);

        }

        private void ShowMap(GoogleMap googleMap)
        {
            LatLng location = new LatLng(_latitude, _longitude);

            var markerOptions = new MarkerOptions()
                .SetIcon(BitmapDescriptorFactory.DefaultMarker(BitmapDescriptorFactory.HueBlue))
                .SetPosition(location);

            googleMap.AddMarker(markerOptions);
            // Zoom 16 is fixed for the preview, which is wider than the location map's 18.
            googleMap.MoveCamera(CameraUpdateFactory.NewLatLngZoom(location, 16));
		}
	}
}
