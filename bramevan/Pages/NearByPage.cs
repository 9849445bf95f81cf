using bramevan.ViewModels;
using Xamarin.Forms;

namespace bramevan.Pages
{
	/// <summary>
	/// The map of issues near the device; drawn by the platform's renderer.
	/// </summary>
	public class NearByPage : ContentPage
	{
		public NearByPage()
		{
			Title = "Near By";
			BindingContext = new NearByViewModel();
		}
	}
}
