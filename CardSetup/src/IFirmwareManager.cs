/*
 * Looks up supported firmware by camera model and revision. FirmwareManager implements it from a
 * resource table, and the pages pass a new one to each Formatter they create.
 */
using System.Collections.Generic;

namespace CardSetup
{
	public interface IFirmwareManager
	{
		IEnumerable<Firmware> Firmwares { get; }

		bool IsFirmwareSupported(string model, string revision);

		string GetBundleName(string model, string revision);

		bool SupportsLargeVolume(string model, string revision);

		bool UseFat16For4GbVolume(string model, string revision);

		byte[] ReadBundleData(string model, string revision);

		string GetWarning(string model, string revision);
	}
}
