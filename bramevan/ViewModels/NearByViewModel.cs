namespace bramevan.ViewModels
{
	/// <summary>
	/// The issues near the device.
	/// </summary>
	public class NearByViewModel : IssueMapViewModel
	{
	}
}
