using System.Windows.Input;
using Xamarin.Forms;

namespace bramevan.Renderers
{
	/// <summary>
	/// A floating action button that runs ClickFabButtonCommand when tapped.
	/// </summary>
	public class CustomFabView : View
	{
		public static readonly BindableProperty ClickFabButtonCommandProperty = BindableProperty.Create(nameof(ClickFabButtonCommand), typeof(ICommand), typeof(CustomFabView));

		public ICommand ClickFabButtonCommand
		{
			get { return (ICommand)GetValue(ClickFabButtonCommandProperty); }
			set { SetValue(ClickFabButtonCommandProperty, value); }
		}
	}
}
