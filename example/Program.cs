// The host's part: sets the device's position, launches the app on the stand-in device, then hosts
// each library control once as a page would. Arguments: latitude, longitude, typed address text.
using System;
using System.Globalization;
using Android.Gms.Maps.Model;
using bramevan.DroidPCL;
using bramevan.DroidPCL.Adapters;
using bramevan.DroidPCL.CustomRenderers;
using bramevan.Renderers;
using Google.Places;
using Host;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

// Numbers are parsed with the invariant culture, so "38.59" reads the same under any locale. With
// no arguments the position is 38.59, -121.48.
var latitude = args.Length > 0 ? double.Parse(args[0], CultureInfo.InvariantCulture) : 38.59;
var longitude = args.Length > 1 ? double.Parse(args[1], CultureInfo.InvariantCulture) : -121.48;
// This text goes to the address filter at the end; it defaults to "Main".
var typed = args.Length > 2 ? args[2] : "Main";

// The position is set before launch, so it is already in place when the app first asks for the
// device's location.
Emulator.GeoFix(latitude, longitude);
var activity = Emulator.Launch<MainActivity>();

// Every renderer is created inside Emulator.Run, with the launched activity as its context.
IVisualElementRenderer Render(VisualElement element) => Emulator.Run(() => Platform.CreateRendererWithContext(element, activity));

Render(new CustomMapView { Latitude = latitude, Longitude = longitude });

var places = new CustomPlacesAutocomplete();
Render(places);
// The rendered places control has put its search fragment under the layout id
// autocomplete_fragment.
var box = (AutocompleteSupportFragment)activity.SupportFragmentManager.FindFragmentById(Resource.Id.autocomplete_fragment);
Emulator.Run(() => box.PickPlace(new Place(new LatLng(38.6, -121.47), "45 Main Ave, Sacramento, CA 95814, USA")));
// This prints the AddressLocation that the picked place produced through the two-way property.
Console.WriteLine($"AddressLocation: {places.AddressLocation.Address} at {places.AddressLocation.Latitude},{places.AddressLocation.Longitude}");

// Casting to the platform renderer exposes Control, so a tap can be simulated with PerformClick.
var fab = (DroidFabView)Render(new CustomFabView { ClickFabButtonCommand = new Command(() => Console.WriteLine("ClickFabButtonCommand ran")) });
Emulator.Run(() => fab.Control.PerformClick());

var button = (DroidImageButton)Render(new CustomImageButton { ImageSource = "add_white24dp.png", ImageColorFilter = Color.White, BackgroundColor = Color.Blue, ClickCommand = new Command(() => Console.WriteLine("ClickCommand ran")) });
Emulator.Run(() => button.Control.PerformClick());

var adapter = new GISAddressAdapter(activity);
Emulator.Run(() => adapter.Filter.InvokeFilter(typed));
