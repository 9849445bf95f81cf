/*
 * Renders the app's custom Xamarin.Forms controls on the launched activity and drives them with
 * host input. Every input goes through Emulator.Run, so each assertion sees an idle main thread,
 * including filter results that are published from a worker.
 */
using System.Linq;
using Android.Gms.Maps.Model;
using Android.Widget;
using bramevan.DroidPCL;
using bramevan.DroidPCL.Adapters;
using bramevan.DroidPCL.CustomRenderers;
using bramevan.Renderers;
using Google.Places;
using Host;
using Xamarin.Forms;
using Xunit;

namespace bramevan.Tests
{
	public class ControlTests : AppTest
	{
		[Fact]
		public void MapPreviewShowsOneBlueMarkerAndReusesItsMap()
		{
			var first = Render<DroidMapView>(new CustomMapView { Latitude = 38.6, Longitude = -121.47 });
			var map = Map(Resource.Id.mapviewer);

			Assert.Equal("38.6,-121.47", map.Markers.Single().ToString().Split(" | ")[2]);
			Assert.Contains("hue 240", map.Markers.Single().ToString());
			Assert.Equal(16, map.CameraPosition.Zoom);
			Assert.False(map.UiSettings.GesturesEnabled);

			// Disposing the first preview and rendering a second leaves the same GoogleMap under
			// mapviewer, moved to the new point rather than rebuilt.
			first.Dispose();
			var second = Render<DroidMapView>(new CustomMapView { Latitude = 38.59, Longitude = -121.48 });

			Assert.Same(map, Map(Resource.Id.mapviewer));
			Assert.Equal("38.59,-121.48", map.Markers.Single().ToString().Split(" | ")[2]);

			// A preview rendered while the earlier one is still alive takes the map's view, and keeps it.
			var third = Render<DroidMapView>(new CustomMapView { Latitude = 38.6, Longitude = -121.47 });
			// The marker at 38.6,-121.47 is third's point, not second's 38.59,-121.48, so
			// disposing second left third's marker in place.
			second.Dispose();
			Assert.Same(third, third.Control.Parent);
			Assert.Equal("38.6,-121.47", map.Markers.Single().ToString().Split(" | ")[2]);
		}

		[Fact]
		public void PickedPlaceFillsAddressLocation()
		{
			var places = new CustomPlacesAutocomplete();
			Render<DroidPlacesAutocomplete>(places);
			Emulator.Run(() => PlacesBox.PickPlace(new Place(new LatLng(38.6, -121.47), "45 Main Ave")));

			Assert.Equal((38.6, -121.47, "45 Main Ave"), (places.AddressLocation.Latitude, places.AddressLocation.Longitude, places.AddressLocation.Address));
		}

		[Fact]
		public void FabTapRunsItsCommand()
		{
			var ran = false;
			var fab = Render<DroidFabView>(new CustomFabView { ClickFabButtonCommand = new Command(() => ran = true) });
			Emulator.Run(() => fab.Control.PerformClick());

			Assert.True(ran);
		}

		[Fact]
		public void ImageButtonShowsItsDrawableAndTapRunsCommandElseClicked()
		{
			var ran = false;
			var withCommand = Render<DroidImageButton>(new CustomImageButton { ImageSource = "add_white24dp.png", ImageColorFilter = Color.White, BackgroundColor = Color.Blue, ClickCommand = new Command(() => ran = true) });
			// ImageView writes this line, keyed by its type name, only once it has a parent, so it
			// also shows the control was attached while rendering; White and Blue read as
			// #FFFFFFFF and #FF0000FF.
			Assert.Equal("image add_white24dp 24x24, filter #FFFFFFFF, background #FF0000FF", Emulator.Screen["ImageButton"]);
			Emulator.Run(() => withCommand.Control.PerformClick());
			Assert.True(ran);

			var clicked = false;
			var element = new CustomImageButton { ImageSource = "add_white24dp.png" };
			element.Clicked += (sender, e) => clicked = true;
			var withoutCommand = Render<DroidImageButton>(element);
			Emulator.Run(() => withoutCommand.Control.PerformClick());
			Assert.True(clicked);

			// A reused renderer runs its new element's command, also after it is detached and attached again.
			var reran = 0;
			Emulator.Run(() => withoutCommand.SetElement(new CustomImageButton { ImageSource = "add_white24dp.png", ClickCommand = new Command(() => reran++) }));
			var tab = new FrameLayout(Activity);
			// These steps share one post. The remove is needed because AddView throws for a child
			// that already has a parent. Each add calls OnAttachedToWindow, so a count of 1 shows
			// one tap runs the command once after a second attach.
			Emulator.Run(() =>
			{
				tab.AddView(withoutCommand);
				tab.RemoveView(withoutCommand);
				tab.AddView(withoutCommand);
				withoutCommand.Control.PerformClick();
			});
			Assert.Equal(1, reran);
		}

		[Fact]
		public void TypedTextGivesAddressHints()
		{
			var adapter = new GISAddressAdapter(Activity);
			// InvokeFilter keeps an operation open on the main thread until its results are
			// published there, so Run returns only after both the filtering and the publish.
			Emulator.Run(() => adapter.Filter.InvokeFilter("main st"));

			Assert.Equal(new[] { "1200 Main St # 4, Sacramento, CA, 95814", "Main St & 5th St, Sacramento, CA, 95814" }, Enumerable.Range(0, adapter.Count).Select(i => adapter[i].FullAddress));
			Assert.Equal("1200 Main St # 4, Sacramento, CA, 95814\nMain St & 5th St, Sacramento, CA, 95814", Emulator.Screen["hints"]);
		}

		[Fact]
		public void FewerThanThreeCharactersAskNothing()
		{
			var adapter = new GISAddressAdapter(Activity);
			// The service matches any substring and would answer "Ma" too, so the empty list comes
			// from the app's side.
			Emulator.Run(() => adapter.Filter.InvokeFilter("Ma"));
			Assert.Equal(0, adapter.Count);

			Emulator.Run(() => adapter.Filter.InvokeFilter("Mai"));
			Assert.Equal(3, adapter.Count);
		}
	}
}
