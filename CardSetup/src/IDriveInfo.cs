/*
 * Lets the card code work on a drive without using System.IO.DriveInfo directly. DriveInfoAdapter
 * implements it over a real drive, and BootSectorReaderWriter uses its boot sector methods.
 */
using System.IO;

namespace CardSetup
{
	/// <summary>
	/// The drive that holds the memory card.
	/// </summary>
	public interface IDriveInfo
	{
		string Name { get; }

		bool IsReady { get; }

		bool IsWritable { get; }

		long TotalSize { get; }

		ulong SectorSize { get; }

		string VolumeLabel { get; }

		string RootDirectoryPath { get; }

		FileInfo[] GetFiles(string mask, SearchOption searchOption);

		string GetPathOnDrive(params string[] parts);

		byte[] ReadBootSector();

		void WriteBootSector(byte[] sector);
	}
}
