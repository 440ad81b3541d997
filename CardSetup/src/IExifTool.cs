namespace CardSetup
{
	/// <summary>
	/// Reads the camera that shot a JPEG from its tags.
	/// </summary>
	public interface IExifTool
	{
		string CameraModel { get; }

		string FirmwareRevision { get; }

		void Parse(string jpegPath);
	}
}
