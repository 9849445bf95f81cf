using System;
using Android.Gms.Maps;
using bramevan.DroidPCL;
using bramevan.ViewModels;
using Google.Places;
using Host;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace bramevan.Tests
{
	/// <summary>
	/// Launches the app on the stand-in device, its position at the first address, with the
	/// stand-in city web service on loopback.
	/// </summary>
	public abstract class AppTest
	{
		static readonly string ServiceUrl = StartService();

		protected readonly MainActivity Activity;

		protected AppTest(string serviceUrl = null)
		{
			Environment.SetEnvironmentVariable("BRAMEVAN_SERVICE_URL", serviceUrl ?? ServiceUrl);
			Emulator.GeoFix(38.5901, -121.4801);
			Activity = Emulator.Launch<MainActivity>();
		}

		protected GoogleMap Map(int id) => ((SupportMapFragment)Activity.SupportFragmentManager.FindFragmentById(id)).Map;

		protected AutocompleteSupportFragment PlacesBox => (AutocompleteSupportFragment)Activity.SupportFragmentManager.FindFragmentById(Resource.Id.autocomplete_fragment);

		protected MapViewModel MapViewModel => (MapViewModel)((TabbedPage)Application.Current.MainPage).Children[0].BindingContext;

		/// <summary>
		/// The renderer is created on the main thread, and Run waits until that thread is idle
		/// before the cast.
		/// </summary>
		protected TRenderer Render<TRenderer>(VisualElement element) => (TRenderer)Emulator.Run(() => Platform.CreateRendererWithContext(element, Activity));

		static string StartService()
		{
			var url = "http://127.0.0.1:5181/";
			Backend.Build(url).StartAsync().Wait();
			return url;
		}
	}
}
