/*
 * Renders CustomImageButton as a native ImageButton. Its picture is a drawable found by the
 * element's ImageSource name, and its tint and background come from the element. Clicks run the
 * element's ClickCommand when it has one and otherwise raise its OnClicked. The click handler is
 * attached after the element changes and again on each attach to a window, and removed on detach,
 * so the subscription follows the view's window lifetime.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using bramevan.Renderers;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(CustomImageButton), typeof(bramevan.DroidPCL.CustomRenderers.DroidImageButton))]
namespace bramevan.DroidPCL.CustomRenderers
{
    public class DroidImageButton : ViewRenderer<CustomImageButton, ImageButton>
    {
        private CustomImageButton _customButton;
        private ImageButton _droidImageButton;

        public DroidImageButton(Android.Content.Context context) : base(context)
        {
        }

        protected async override void OnElementChanged(ElementChangedEventArgs<CustomImageButton> e)
        {
            base.OnElementChanged(e);

            if (Control == null && e.NewElement != null)
            {
                _customButton = e.NewElement;
                _droidImageButton = new ImageButton(Context);

                _droidImageButton.SetScaleType(ImageView.ScaleType.CenterInside);
                _droidImageButton.SetPadding(0, 0, 0, 0);

                // The name is everything before the first dot, so "camera.png" gives "camera",
                // which GetIdentifier then looks up among the app package's drawables.
                string imageButtonName = _customButton.ImageSource.Substring(0, _customButton.ImageSource.IndexOf("."));
                int imageButtonReference = Resources.GetIdentifier(imageButtonName, "drawable", Context.PackageName);             
                // Because OnElementChanged is async void, the framework carries on while the
                // bitmap decodes; the native control is set and the click handler attached only
                // after this await completes.
                Android.Graphics.Bitmap bitmap = await Android.Graphics.BitmapFactory.DecodeResourceAsync(Resources, imageButtonReference);

                _droidImageButton.SetColorFilter(_customButton.ImageColorFilter.ToAndroid());
                _droidImageButton.SetImageBitmap(bitmap);
                _droidImageButton.SetBackgroundColor(_customButton.BackgroundColor.ToAndroid());
                SetNativeControl(_droidImageButton);
            }

            if (e.OldElement != null)
            {
                _droidImageButton.Click -= OnClick;
            }

            if (e.NewElement != null)
            {
                _customButton = e.NewElement;
                _droidImageButton.Click += OnClick;
            }
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Subscribe again after a detach, once the native control exists
            if (Control != null)
            {
                // Removing before adding keeps a single subscription even when the handler is
                // already attached.
                _droidImageButton.Click -= OnClick;
                _droidImageButton.Click += OnClick;
            }
        }

        protected override void OnDetachedFromWindow()
        {
            // Unsubscribe
            if (_droidImageButton != null)
            {
                _droidImageButton.Click -= OnClick;
            }
            base.OnDetachedFromWindow();
        }

        private void OnClick(object sender, EventArgs e)
        {
            // A command takes precedence, and the return stops OnClicked from also firing.
            if (_customButton != null && _customButton.ClickCommand != null)
            {
                _customButton.ClickCommand.Execute(null);
                return;
            }

            _customButton.OnClicked(null);
        }
    }
}
