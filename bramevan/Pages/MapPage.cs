using bramevan.Models;
using bramevan.ViewModels;
using Xamarin.Forms;

namespace bramevan.Pages
{
	/// <summary>
	/// The full-page map where moving the map picks an address; drawn by the platform's renderer.
	/// </summary>
	public class MapPage : ContentPage
	{
		public MapPage(PageSection section)
		{
			Title = "Map";
			BindingContext = new MapViewModel { Section = section };
		}
	}
}
