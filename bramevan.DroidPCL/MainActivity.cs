using Android.OS;
using Xamarin.Forms.Platform.Android;

namespace bramevan.DroidPCL
{
	/// <summary>
	/// The app's start: sets up Xamarin.Essentials and Forms, then loads the app.
	/// </summary>
	public class MainActivity : FormsAppCompatActivity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			Xamarin.Essentials.Platform.Init(this, savedInstanceState);
			global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
			LoadApplication(new App());
		}
	}
}
