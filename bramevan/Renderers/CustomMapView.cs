/*
 * A Forms element whose two bindable coordinates, each 0.0 until set, give the point that its
 * platform renderer shows.
 */
using Xamarin.Forms;

namespace bramevan.Renderers
{
	/// <summary>
	/// A small map preview of one point.
	/// </summary>
	public class CustomMapView : View
	{
		/// <summary>
		/// The default is written as 0.0, not 0, because a bindable property's default must match
		/// its double type.
		/// </summary>
		public static readonly BindableProperty LatitudeProperty = BindableProperty.Create(nameof(Latitude), typeof(double), typeof(CustomMapView), 0.0);
		public static readonly BindableProperty LongitudeProperty = BindableProperty.Create(nameof(Longitude), typeof(double), typeof(CustomMapView), 0.0);

		public double Latitude
		{
			get { return (double)GetValue(LatitudeProperty); }
			set { SetValue(LatitudeProperty, value); }
		}

		public double Longitude
		{
			get { return (double)GetValue(LongitudeProperty); }
			set { SetValue(LongitudeProperty, value); }
		}
	}
}
