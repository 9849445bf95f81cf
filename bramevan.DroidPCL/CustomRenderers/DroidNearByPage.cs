/*
 * Renders NearByPage as a Google map showing issues near the device's current location.
 * OnElementChanged inflates the layout, finds the map fragment and hands it a MapReadyImp.
 * AddMapEvents receives the GoogleMap, registers the info-window listener and loads markers behind
 * a loading dialog. Each marker's id is mapped to its issue Id, and tapping an info window opens
 * that issue through the page's view model.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.Gms.Common;
using Android.Gms.Common.Apis;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using AndroidX.Fragment.App;
using Google.Places;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using bramevan.Core.Data.Models;
using bramevan.DroidPCL.Fragments;
using bramevan.DroidPCL.Implementations;
using bramevan.Models;
using bramevan.Pages;
using bramevan.ViewModels;
using Acr.UserDialogs;
using bramevan.Helpers;

[assembly: ExportRenderer(typeof(NearByPage), typeof(bramevan.DroidPCL.CustomRenderers.DroidNearByPage))]
namespace bramevan.DroidPCL.CustomRenderers
{
    public class DroidNearByPage : PageRenderer, GoogleMap.IOnInfoWindowClickListener
    {
        Android.Views.View view;
        readonly int DefaultZoomLevel;
        /// <summary>
        /// Maps native marker id to issue Id; AddMarkers fills it and OnInfoWindowClick reads it.
        /// </summary>
        Dictionary<string, long> _markerInfo;
        MapReadyImp _mapImp;
        NearByViewModel _viewModel;
        SupportMapFragment _mapFragment;
        FragmentActivity _activity;

        public DroidNearByPage(Context context) : base(context)
        {
            DefaultZoomLevel = 14;
            _markerInfo = new Dictionary<string, long>();
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Page> e)
        {
            base.OnElementChanged(e);
            // Setup runs only for the first page; a replaced page, or no page, returns early.
            if (e.OldElement != null || Element == null)
                return;

            var page = Element as NearByPage;
            _viewModel = page.BindingContext as NearByViewModel;

            _activity = Context as FragmentActivity;

            // The map fragment is looked up only after inflating neabypage, the layout it comes
            // from.
            view = _activity.LayoutInflater.Inflate(Resource.Layout.neabypage, this, false);
            _mapFragment = _activity.SupportFragmentManager.FindFragmentById(Resource.Id.nearbymaplayout) as SupportMapFragment;
            _mapImp = new MapReadyImp(view);

            _mapImp.ZoomLevel = DefaultZoomLevel;
            // Subscribed with += so that OnDetachedFromWindow can remove the same handler.
            _mapImp.AddMapEvents += AddMapEvents;

            _mapFragment.GetMapAsync(_mapImp);
            AddView(view);
        }

        public async void AddMapEvents(GoogleMap googleMap)
        {
            googleMap.SetOnInfoWindowClickListener(this);
            // The using block disposes the loading dialog once marker loading ends, whether it
            // succeeds or fails; a failure also shows a toast.
            using (UserDialogs.Instance.Loading("Loading", null, null, true, MaskType.Black))
            {
                try
                {
                    await AddMarkers(googleMap);
                }
                catch (Exception)
                {
                    DialogHelper.ShowErrorToast("Something went wrong");
                }
            }
        }

        public async Task AddMarkers(GoogleMap googleMap)
        {
            Location currentLocation = await LocationHelper.GetCurrentLocationAsync();
            // Markers are fetched through a new NearByViewModel, while info-window clicks go
            // through the page's _viewModel.
            var result = await new NearByViewModel().GetMarkerIssues(currentLocation.Latitude, currentLocation.Longitude);

            foreach (var mapMarker in result)
            {
                MarkerOptions options = new MarkerOptions();
                options.SetTitle(mapMarker.Title);
                // The snippet under the title shows the issue state, "Open" or "Closed".
                options.SetSnippet(mapMarker.IsOpen ? "Open" : "Closed");
                options.SetPosition(new LatLng(mapMarker.Latitude, mapMarker.Longitude));
                // The marker's own id is the lookup key, so issues that share a title each keep
                // their marker.
                var marker = googleMap.AddMarker(options);
                _markerInfo.Add(marker.Id, mapMarker.Id);
            }
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            base.OnLayout(changed, l, t, r, b);

            // The inflated view is measured at exactly this renderer's size (for example, t=0 and
            // b=1920 give height 1920). It is then laid out from 0,0 because child coordinates are
            // relative to this renderer.
            int msw = MeasureSpec.MakeMeasureSpec(r - l, Android.Views.MeasureSpecMode.Exactly);
            int msh = MeasureSpec.MakeMeasureSpec(b - t, Android.Views.MeasureSpecMode.Exactly);

            view.Measure(msw, msh);
            view.Layout(0, 0, r - l, b - t);
        }

        public async void OnInfoWindowClick(Marker marker)
        {
            // Info windows are matched back to issues by the marker's id.
            if (_markerInfo.TryGetValue(marker.Id, out long issueId))
            {
                await _viewModel.DisplayIssueSelected(issueId);
            }
        }

        protected override void OnDetachedFromWindow()
        {
            // When the page leaves the window, the handler is detached from _mapImp and the map
            // fragment is removed from the activity.
            if (_mapFragment != null)
            {
                _mapImp.AddMapEvents -= AddMapEvents;
                _activity.SupportFragmentManager.BeginTransaction().Remove(_mapFragment).Commit();
            }
            base.OnDetachedFromWindow();
        }
    }
}
