/*
 * Renders CustomPlacesAutocomplete as a Places autocomplete fragment and writes the chosen place
 * into the element's AddressLocation. The native control is built once. If an autocomplete
 * fragment already exists in the activity, it is reused with cleared text and moved under this
 * renderer. Otherwise the layout holding one is inflated and its search is biased to a fixed box.
 * Detaching from the window clears the listener and removes the fragment from the activity.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Gms.Common;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Runtime;
using AndroidX.Fragment.App;
using Xamarin.Forms.Platform.Android;
using bramevan.Models;
using bramevan.Renderers;
using static Xamarin.Forms.Platform.Android.Platform;

using Google.Places;

[assembly: Xamarin.Forms.ExportRenderer(typeof(CustomPlacesAutocomplete), typeof(bramevan.DroidPCL.CustomRenderers.DroidPlacesAutocomplete))]
namespace bramevan.DroidPCL.CustomRenderers
{
    public class DroidPlacesAutocomplete : ViewRenderer<CustomPlacesAutocomplete, Android.Views.View>, IPlaceSelectionListener
    {
        CustomPlacesAutocomplete _customView;
        FormsAppCompatActivity _activity;

        public DroidPlacesAutocomplete(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<CustomPlacesAutocomplete> e)
        {
            base.OnElementChanged(e);

            // _activity is set on every element change because GetPlacesFragment and
            // RemoveFragment both go through its fragment manager.
            _activity = Context as FormsAppCompatActivity;

            if (Control == null)
            {
                _customView = e.NewElement;

                Android.Views.View view;
                var placesFragment = GetPlacesFragment();

                if (placesFragment != null)
                {
                    placesFragment.SetOnPlaceSelectedListener(this);
                    placesFragment.SetText("");

                    // A view can have only one parent, so the reused fragment view is detached
                    // before becoming this native control.
                    if (placesFragment.View.Parent != null)
                        placesFragment.View.RemoveFromParent();

                    view = placesFragment.View;
                }
                else
                {
                    view = _activity.LayoutInflater.Inflate(Resource.Layout.placesAutocomplete, this, false);
                    // Inflating placesAutocomplete creates the fragment, so the lookup is repeated
                    // after it.
                    placesFragment = GetPlacesFragment();
                    var location = new LatLng(38.732821, -121.016646);

                    // The bias box takes its southwest corner first and uses location as its
                    // northeast corner; only a newly inflated fragment gets this bias.
                    var bounds = new LatLngBounds(new LatLng(38.018001, -121.863093), location);
                    placesFragment.SetLocationBias(RectangularBounds.NewInstance(bounds));
                }

                // Both branches reach this line, so the listener is set on whichever fragment is
                // in use.
                placesFragment.SetOnPlaceSelectedListener(this);
                SetNativeControl(view);
            }
        }

        protected override void OnDetachedFromWindow()
        {
            RemoveFragment();
            base.OnDetachedFromWindow();
        }

        private void RemoveFragment()
        {
            var placesFragment = GetPlacesFragment();
            if (placesFragment != null)
            {
                // The listener is cleared before removal, so a late selection no longer reaches
                // this renderer.
                placesFragment.SetOnPlaceSelectedListener(null);
                _activity.SupportFragmentManager.BeginTransaction().Remove(placesFragment).Commit();
            }
        }

        /// <summary>
        /// FindFragmentById returns a general fragment, which JavaCast turns into the autocomplete
        /// type.
        /// </summary>
        private AutocompleteSupportFragment GetPlacesFragment() => _activity.SupportFragmentManager.FindFragmentById(Resource.Id.autocomplete_fragment).JavaCast<AutocompleteSupportFragment>();

        public void OnPlaceSelected(Place place)
        {
            if (place != null)
            {
                // A place without an address gets an empty string rather than null.
                _customView.AddressLocation = new AddressLocation
                {
                    Latitude = place.LatLng.Latitude,
                    Longitude = place.LatLng.Longitude,                   
                    Address = place.Address != null ?place.Address.ToString() : string.Empty,
                };
            }
        }

        /// <summary>
        /// Errors from the Places search are ignored; the method only satisfies
        /// IPlaceSelectionListener.
        /// </summary>
        public void OnError(Android.Gms.Common.Apis.Statuses status)
        {
        }
    }
}
