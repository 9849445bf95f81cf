namespace bramevan.Models
{
	/// <summary>
	/// The kind of report a map page is for; these sections show issue markers.
	/// </summary>
	public enum PageSection
	{
		PotHole,
		Issue
	}
}
