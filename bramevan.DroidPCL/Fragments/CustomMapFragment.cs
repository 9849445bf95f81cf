using Android.Gms.Maps;

namespace bramevan.DroidPCL.Fragments
{
	/// <summary>
	/// The map fragment of the location page's layout.
	/// </summary>
	public class CustomMapFragment : SupportMapFragment
	{
	}
}
