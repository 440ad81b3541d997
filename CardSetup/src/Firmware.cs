namespace CardSetup
{
	/// <summary>
	/// A camera firmware that the module supports, one row of the SupportedModels resource.
	/// </summary>
	public class Firmware
	{
		public string Model { get; set; }

		public string Revision { get; set; }

		public string BundleName { get; set; }

		public bool SupportsLargeVolume { get; set; }

		public bool UseFat16For4GbVolume { get; set; }

		public string Warning { get; set; }

		public override string ToString()
		{
			return string.Format("{0}, firmware {1}", Model, Revision);
		}
	}
}
