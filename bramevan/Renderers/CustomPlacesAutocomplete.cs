using bramevan.Models;
using Xamarin.Forms;

namespace bramevan.Renderers
{
	/// <summary>
	/// A places search box whose picked place comes back in AddressLocation.
	/// </summary>
	public class CustomPlacesAutocomplete : View
	{
		public static readonly BindableProperty AddressLocationProperty = BindableProperty.Create(nameof(AddressLocation), typeof(AddressLocation), typeof(CustomPlacesAutocomplete), null, BindingMode.TwoWay);

		public AddressLocation AddressLocation
		{
			get { return (AddressLocation)GetValue(AddressLocationProperty); }
			set { SetValue(AddressLocationProperty, value); }
		}
	}
}
