/*
 * Reads and writes the first sector of a volume and finds the sector size for it. ReadBootSector
 * and WriteBootSector open the volume device path (\\.\E: for drive E:\) through CreateFile and
 * move exactly one sector at offset 0. The length comes from GetSectorSize, which queries WMI
 * again on every call.
 */
using System;
using System.IO;
using Microsoft.Win32.SafeHandles;
using Mars.Common.Tools;
using NLog;

namespace CardSetup.Utils
{
	public static class DriveInfoExtensions
	{
		private static readonly Logger log = LogManager.GetCurrentClassLogger();

		public static byte[] ReadBootSector(this DriveInfo driveInfo)
		{
			// The UInt64 from GetSectorSize is cast to int. ReadBytes may return fewer bytes if
			// the stream ends early.
			int count = (int)driveInfo.GetSectorSize();
			string path = driveInfo.GetDevicePath();

			byte[] sector;
			using (SafeFileHandle handle = Win32Api.CreateFile(path, FileAccess.Read, FileShare.ReadWrite, 0, FileMode.Open, 0, 0))
			{
				if (handle.IsInvalid)
				{
					throw Exceptions.CantOpenDrive(path);
				}

				FileStream stream = new FileStream(handle, FileAccess.Read);

				// Disposing the reader also closes the stream built on the handle.
				using (BinaryReader reader = new BinaryReader(stream))
				{
					sector = reader.ReadBytes(count);
					reader.Close();
				}
				handle.Close();
			}

			return sector;
		}

		public static UInt64 GetSectorSize(this DriveInfo driveInfo)
		{
			log.Debug("Reading sector size of disk {0}", driveInfo.Name);

			// This walks every disk, its partitions and their logical disks. It returns the
			// BlockSize of the partition whose logical disk Name plus a backslash equals
			// driveInfo.Name, so E: becomes E:\. With no match it returns 4096.
			var driveInfoQuery = WMI.GetAllFromWMIQuery("SELECT DeviceID, BytesPerSector FROM Win32_DiskDrive");
			log.Debug("Enumerating drives", driveInfo.Name);

			foreach (var drive in driveInfoQuery)
			{
				log.Debug("Quering for partitions of drive {0}", drive["DeviceID"]);
				string partQuery = string.Format("ASSOCIATORS OF {{Win32_DiskDrive.DeviceID='{0}'}} WHERE AssocClass = Win32_DiskDriveToDiskPartition", drive["DeviceID"]);
				var partitionQuery = WMI.GetAllFromWMIQuery(partQuery);
				log.Debug("Enumerating partitions of drive {0}", drive["DeviceID"]);

				foreach (var partition in partitionQuery)
				{
					log.Debug("Quering for logical disks of partitions {0}", partition["DeviceID"]);
					string logDiskQuery = string.Format("ASSOCIATORS OF {{Win32_DiskPartition.DeviceID='{0}'}} WHERE AssocClass = Win32_LogicalDiskToPartition", partition["DeviceID"]);
					var logicalDiskQuery = WMI.GetAllFromWMIQuery(logDiskQuery);
					log.Debug("Enumerating logical disks of partition {0}", partition["DeviceID"]);

					foreach (var logicalDisk in logicalDiskQuery)
					{
						log.Debug("Testing logical disk {0}", logicalDisk["Name"]);
						string nameFull = string.Format("{0}\\", logicalDisk["Name"]);

						if (nameFull == driveInfo.Name)
						{
							return (UInt64)partition["BlockSize"];
						}
					}
				}
			}

			return 4096UL;
		}

		private static string GetDevicePath(this DriveInfo driveInfo)
		{
			string driveLetter = driveInfo.GetDriveLetter();
			return string.Format(@"\\.\{0}", driveLetter);
		}

		public static string GetDriveLetter(this DriveInfo driveInfo)
		{
			// This removes every backslash, so E:\ becomes E:.
			return driveInfo.Name.Replace("\\", "");
		}

		public static void WriteBootSector(this DriveInfo driveInfo, byte[] buffer)
		{
			int count = (int)driveInfo.GetSectorSize();
			// The buffer must be exactly one sector long, otherwise ArgumentOutOfRangeException is
			// thrown before the drive is opened.
			if (buffer.Length != count)
			{
				throw Exceptions.BufferLengthIsOutOfRange(buffer.Length, count);
			}

			string path = driveInfo.GetDevicePath();

			using (SafeFileHandle handle = Win32Api.CreateFile(path, FileAccess.Write, FileShare.ReadWrite, 0, FileMode.Open, 0, 0))
			{
				if (handle.IsInvalid)
				{
					throw Exceptions.CantOpenDrive(path);
				}

				FileStream stream = new FileStream(handle, FileAccess.Write);

				using (BinaryWriter writer = new BinaryWriter(stream))
				{
					writer.Write(buffer);
					writer.Close();
				}
				handle.Close();
			}
		}
	}
}
