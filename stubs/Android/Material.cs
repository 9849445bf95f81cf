// Stand-in for Google's Material components: the snackbar and the floating action button.
using Android.Content;
using Android.Views;
using Android.Widget;
using Host;

namespace Google.Android.Material.Snackbar
{
	public sealed class Snackbar : Java.Lang.Object
	{
		public const int LengthShort = -1;
		readonly string _text;

		Snackbar(string text) => _text = text;

		public bool IsShown { get; private set; }

		/// <summary>
		/// Make ignores its view and duration here and the bar never hides, so IsShown stays true;
		/// Material's Make throws when the view has no suitable parent, and its bar hides once the
		/// duration ends.
		/// </summary>
		public static Snackbar Make(View view, string text, int duration) => new Snackbar(text);

		public void Show()
		{
			IsShown = true;
			Emulator.Show("snackbar", _text);
		}
	}
}

namespace Google.Android.Material.FloatingActionButton
{
	public class FloatingActionButton : ImageButton
	{
		public FloatingActionButton(Context context) : base(context)
		{
		}
	}
}
