/*
 * A Forms element that holds only bindable properties for the drawable name, tint and tap command.
 * The platform renderer reads them to draw a button and handle taps. OnClicked is public, so code
 * outside the element, such as that renderer, can raise Clicked.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace bramevan.Renderers
{
	/// <summary>
	/// A button showing a drawable named by file (e.g. "add_white24dp.png"), tinted by
	/// ImageColorFilter; a tap runs ClickCommand, else raises Clicked.
	/// </summary>
	public class CustomImageButton : View
	{
		public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(nameof(ImageSource), typeof(string), typeof(CustomImageButton));
		/// <summary>
		/// The default is Color.Default rather than a real colour, so an unset tint can be told
		/// apart from a chosen one.
		/// </summary>
		public static readonly BindableProperty ImageColorFilterProperty = BindableProperty.Create(nameof(ImageColorFilter), typeof(Color), typeof(CustomImageButton), Color.Default);
		/// <summary>
		/// It has no default value, so it is null until it is set or bound.
		/// </summary>
		public static readonly BindableProperty ClickCommandProperty = BindableProperty.Create(nameof(ClickCommand), typeof(ICommand), typeof(CustomImageButton));

		public event EventHandler Clicked;

		public string ImageSource
		{
			get { return (string)GetValue(ImageSourceProperty); }
			set { SetValue(ImageSourceProperty, value); }
		}

		public Color ImageColorFilter
		{
			get { return (Color)GetValue(ImageColorFilterProperty); }
			set { SetValue(ImageColorFilterProperty, value); }
		}

		public ICommand ClickCommand
		{
			get { return (ICommand)GetValue(ClickCommandProperty); }
			set { SetValue(ClickCommandProperty, value); }
		}

		public void OnClicked(EventArgs e)
		{
			// With no subscribers nothing happens.
			Clicked?.Invoke(this, e);
		}
	}
}
