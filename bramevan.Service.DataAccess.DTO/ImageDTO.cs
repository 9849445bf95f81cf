namespace bramevan.Service.DataAccess.DTO
{
	/// <summary>
	/// Can carry a stored path, raw bytes, or both.
	/// </summary>
	public class ImageDTO
	{
		public long ImageId { get; set; }
		public string ImagePath { get; set; }
		public byte[] ImageBytes { get; set; }
	}
}
