/*
 * Passes IDriveInfo calls through to a System.IO.DriveInfo for the card's drive. Most members read
 * the wrapped object directly. Sector size and boot sector reads and writes go to extension
 * methods on DriveInfo. IsWritable tests the card by writing an empty file and deleting it.
 */
using System;
using System.IO;
using System.Linq;
using CardSetup.Utils;

namespace CardSetup
{
	/// <summary>
	/// IDriveInfo over a drive of this machine.
	/// </summary>
	public class DriveInfoAdapter : IDriveInfo
	{
		private readonly DriveInfo driveInfo;

		public DriveInfoAdapter(DriveInfo driveInfo)
		{
			Guard.ArgumentNotNull(driveInfo, "driveInfo");
			this.driveInfo = driveInfo;
		}

		public string Name
		{
			get { return driveInfo.Name; }
		}

		public bool IsReady
		{
			get { return driveInfo.IsReady; }
		}

		/// <summary>
		/// A locked card is found by trying to write a file to it.
		/// </summary>
		public bool IsWritable
		{
			get
			{
				// A random file name keeps the test from touching any file already on the card.
				string probe = GetPathOnDrive(Guid.NewGuid().ToString("N") + ".tmp");
				try
				{
					File.WriteAllBytes(probe, new byte[0]);
					File.Delete(probe);
					return true;
				}
				catch (IOException)
				{
					// An IO or access error on write or delete means the card can't be written.
					// Any other exception goes on to the caller.
					return false;
				}
				catch (UnauthorizedAccessException)
				{
					return false;
				}
			}
		}

		public long TotalSize
		{
			get { return driveInfo.TotalSize; }
		}

		public ulong SectorSize
		{
			get { return driveInfo.GetSectorSize(); }
		}

		public string VolumeLabel
		{
			get { return driveInfo.VolumeLabel; }
		}

		public string RootDirectoryPath
		{
			get { return driveInfo.RootDirectory.FullName; }
		}

		public FileInfo[] GetFiles(string mask, SearchOption searchOption)
		{
			return driveInfo.RootDirectory.GetFiles(mask, searchOption);
		}

		public string GetPathOnDrive(params string[] parts)
		{
			// The root comes first, so parts "DCIM" and "a.jpg" on root E:\ give E:\DCIM\a.jpg. A
			// rooted part would make Path.Combine drop everything before it.
			return Path.Combine(new[] { RootDirectoryPath }.Concat(parts).ToArray());
		}

		public byte[] ReadBootSector()
		{
			return driveInfo.ReadBootSector();
		}

		public void WriteBootSector(byte[] sector)
		{
			driveInfo.WriteBootSector(sector);
		}
	}
}
