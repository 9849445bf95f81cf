using bramevan.Models;
using bramevan.Pages;
using Xamarin.Forms;

namespace bramevan
{
	/// <summary>
	/// The app: the issue map and the nearby issues, as two tabs.
	/// </summary>
	public class App : Application
	{
		public App()
		{
			MainPage = new TabbedPage
			{
				Children = { new MapPage(PageSection.Issue), new NearByPage() }
			};
		}
	}
}
