using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Android.Gms.Maps.Model;
using bramevan.DroidPCL;
using Google.Places;
using Host;
using Xunit;

namespace bramevan.Tests
{
	public class MapPageTests : AppTest
	{
		[Fact]
		public void LaunchRendersBothTabs()
		{
			Assert.NotNull(Map(Resource.Id.map).CameraPosition);
			Assert.NotNull(Map(Resource.Id.nearbymaplayout).CameraPosition);
			Assert.True(PlacesApi.IsInitialized);
		}

		[Fact]
		public void MapCentreAddressFillsSearchBoxAndSelectedLocation()
		{
			// The launch looks up the geo fix, 38.5901,-121.4801, and gets the unit address in
			// both the box and the view model.
			Assert.Equal("1200 Main St # 4, Sacramento, CA, 95814", PlacesBox.Text);
			Assert.Equal("1200 Main St # 4, Sacramento, CA, 95814", MapViewModel.SelectedLocation.FullAddress);
			Assert.Equal(38.5901, MapViewModel.SelectedLocation.Latitude);
			Assert.Equal(-121.4801, MapViewModel.SelectedLocation.Longitude);
		}

		[Fact]
		public void IssueMarkersAreDrawnOnceAndOpenTheirIssue()
		{
			var map = Map(Resource.Id.map);
			Emulator.Run(() => map.Drag(new LatLng(38.5905, -121.4805)));

			// Three titles with no repeats show each nearby issue is drawn once after the drag.
			Assert.Equal(new[] { "Pothole #1", "Pothole #2", "Graffiti #2 wall #3" }, map.Markers.Select(m => m.Title));
			Assert.Contains("hue 240", map.Markers[2].ToString());

			var pothole = map.Markers[0];
			Emulator.Run(() => map.TapMarker(pothole));
			Assert.True(pothole.IsInfoWindowShown);
			Emulator.Run(() => map.TapMarker(pothole));
			Assert.False(pothole.IsInfoWindowShown);

			Emulator.Run(() => map.TapInfoWindow(pothole));
			// Alert joins title and message with a newline, so the first line is the issue's name
			// without the marker's trailing #1.
			Assert.Equal("Pothole\nCategory: Streets\nStatus: Open\nAddress: 1200 Main St", Emulator.Screen["alert"]);
		}

		[Fact]
		public void TitleWithItsOwnHashOpensItsIssue()
		{
			var map = Map(Resource.Id.map);
			Emulator.Run(() => map.TapInfoWindow(map.Markers.Single(m => m.Title == "Graffiti #2 wall #3")));

			// Only the final "#3" is set apart from the title; the alert's first line keeps the
			// name's own "#2".
			Assert.StartsWith("Graffiti #2 wall\n", Emulator.Screen["alert"]);
		}

		[Fact]
		public void PickedPlaceMovesTheCameraAndIsLookedUp()
		{
			Emulator.Run(() => PlacesBox.PickPlace(new Place(new LatLng(38.6, -121.47), "45 Main Ave, Sacramento, CA 95814, USA")));

			var camera = Map(Resource.Id.map).CameraPosition;
			// PickPlace puts the place's own address in the box first. The reformatted text, with
			// no ", USA", shows the looked-up record replaced it.
			Assert.Equal((38.6, -121.47, 18f), (camera.Target.Latitude, camera.Target.Longitude, camera.Zoom));
			Assert.Equal("45 Main Ave, Sacramento, CA, 95814", PlacesBox.Text);
			Assert.Equal("Main Ave", MapViewModel.SelectedLocation.StreetName);
		}

		[Fact]
		public void NoAddressNearTheCentre()
		{
			// No record lies within the buffer of this point, so the service answers a JSON null.
			Emulator.Run(() => Map(Resource.Id.map).Drag(new LatLng(38.595, -121.475)));

			Assert.Equal("Address not found", PlacesBox.Text);
			Assert.Null(MapViewModel.SelectedLocation);
		}

		[Fact]
		public void NearByMarkersShowOpenOrClosedAndOpenTheirIssue()
		{
			var map = Map(Resource.Id.nearbymaplayout);

			Assert.Equal(new[] { "Pothole | Open", "Pothole | Closed", "Graffiti #2 wall | Open" }, map.Markers.Select(m => string.Join(" | ", m.ToString().Split(" | ").Take(2))));
			// Disposing the overlay removes the loading key, so no overlay is left once launch is
			// idle.
			Assert.False(Emulator.Screen.ContainsKey("loading"));

			Emulator.Run(() => map.TapInfoWindow(map.Markers[1]));
			Assert.Equal("Pothole\nCategory: Streets\nStatus: Closed\nAddress: 1210 Main St", Emulator.Screen["alert"]);
		}
	}

	public class ServiceDownTests : AppTest
	{
		public ServiceDownTests() : base("http://127.0.0.1:1/")
		{
		}

		[Fact]
		public void LookupFailureShowsSnackbarAndMarkerFailureAToast()
		{
			Assert.Equal("Ops! Something went wrong", Emulator.Screen["snackbar"]);
			Assert.Equal("Something went wrong", Emulator.Screen["toast"]);
			Assert.Equal("Address not found", PlacesBox.Text);
			Assert.Empty(Map(Resource.Id.map).Markers);
		}
	}

	public class OverlappingLookupTests : AppTest
	{
		static readonly TaskCompletionSource LaterLookupAnswered = new TaskCompletionSource();
		static int _fastLookups;

		public OverlappingLookupTests() : base(StartService())
		{
		}

		/// <summary>
		/// The stand-in service on another port, where the lookup of 38.6 waits until the lookup
		/// after the launch's one is answered.
		/// </summary>
		static string StartService()
		{
			var url = "http://127.0.0.1:5182/";
			var service = Backend.Build(url);
			service.Use(async (context, next) =>
			{
				var lookup = context.Request.Path == "/gisdata";
				// The query is compared as text, so only a latitude written exactly as 38.6 is
				// held back.
				var slow = context.Request.Query["latitude"] == "38.6";
				if (lookup && slow)
					await LaterLookupAnswered.Task;
				await next();
				// Counting after next() releases the held lookup only once a fast answer has been
				// written.
				if (lookup && !slow && Interlocked.Increment(ref _fastLookups) == 2)
					LaterLookupAnswered.SetResult();
			});
			service.StartAsync().Wait();
			return url;
		}

		[Fact]
		public void SlowerEarlierLookupLeavesTheLatestAddress()
		{
			var map = Map(Resource.Id.map);
			// Both drags share one post, and Run waits until both lookups finish, so the held 38.6
			// answer arrives last; the later point's address must still win.
			Emulator.Run(() =>
			{
				map.Drag(new LatLng(38.6, -121.47));
				map.Drag(new LatLng(38.5901, -121.4801));
			});

			Assert.Equal("1200 Main St # 4, Sacramento, CA, 95814", PlacesBox.Text);
			Assert.Equal("1200 Main St # 4, Sacramento, CA, 95814", MapViewModel.SelectedLocation.FullAddress);
		}
	}
}
