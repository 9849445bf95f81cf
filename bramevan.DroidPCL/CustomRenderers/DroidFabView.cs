/*
 * Renders the shared CustomFabView as a Material floating action button and forwards its clicks to
 * the element's command. OnElementChanged builds the button once, moves the click handler from the
 * old element to the new one, and copies the new element's command into a field that
 * OnFabButtonClicked runs with a null parameter.
 */
using System;
using System.Windows.Input;
using bramevan.Renderers;
using Android.Content;
using Android.Widget;
using Android.OS;
using Android.Views;
using Google.Android.Material.FloatingActionButton;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(CustomFabView), typeof(bramevan.DroidPCL.CustomRenderers.DroidFabView))]
namespace bramevan.DroidPCL.CustomRenderers
{
	public class DroidFabView : ViewRenderer<CustomFabView, FloatingActionButton>
	{
		private FloatingActionButton fabButton;
		private ICommand ClickFabButtonCommand;

		public DroidFabView(Context context) : base(context)
		{
		}

		protected override void OnElementChanged(ElementChangedEventArgs<CustomFabView> e)
		{
			base.OnElementChanged(e);

			if (Control == null)
			{
				fabButton = new FloatingActionButton(Context);
				fabButton.SetImageResource(Resource.Drawable.add_white24dp);
				fabButton.SetBackgroundResource(Resource.Drawable.fab_bg);
				// View.Elevation is available only from Lollipop (API 21), so older devices skip
				// it.
				if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
				{
					fabButton.Elevation = 14.0f;
				}
				SetNativeControl(fabButton);
			}

			if (e.OldElement != null)
			{
				// Unsubscribe
				fabButton.Click -= OnFabButtonClicked;
			}

			if (e.NewElement != null)
			{
				// The command is copied once here, so a click runs whichever command the element
				// held at this moment.
				ClickFabButtonCommand = e.NewElement.ClickFabButtonCommand;
                // Subscribe
				fabButton.Click += OnFabButtonClicked;
			}
		}

		private void OnFabButtonClicked(object sender, EventArgs e)
		{
            // Call the Command, if it is not null
			if (ClickFabButtonCommand != null)
			{
				ClickFabButtonCommand.Execute(null);
			}
		}
	}
}
