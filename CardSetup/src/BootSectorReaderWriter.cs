/*
 * Checks for, and writes, an ASCII byte mark at a fixed offset of the card's boot sector through
 * IDriveInfo. Both public methods first read the whole sector. WriteValue copies the mark into
 * that buffer and writes the whole sector back, so bytes outside the mark keep what was read.
 * OnDevice wraps each device call and turns IO and access errors into CantOpenDrive.
 */
using System;
using System.IO;
using System.Text;
using CardSetup.Utils;

namespace CardSetup
{
	/// <summary>
	/// Reads and writes an ASCII mark at an offset of the card's boot sector. Errors of the device
	/// come out as Exceptions.CantOpenDrive.
	/// </summary>
	public class BootSectorReaderWriter
	{
		private readonly IDriveInfo driveInfo;
		private readonly int offset;
		private readonly byte[] value;

		public BootSectorReaderWriter(IDriveInfo driveInfo, int offset, string value)
		{
			Guard.ArgumentNotNull(driveInfo, "driveInfo");
			Guard.NotEmpty(value, "value");
			this.driveInfo = driveInfo;
			this.offset = offset;
			this.value = Encoding.ASCII.GetBytes(value);
		}

		public bool IsValueExists()
		{
			byte[] sector = Read();
			// A sector too short for the mark counts as no mark, so no index runs past its end.
			// For example, offset 510 and a 4-byte mark need 514 bytes, which is past a 512-byte
			// sector.
			if (offset + value.Length > sector.Length)
			{
				return false;
			}
			for (int i = 0; i < value.Length; i++)
			{
				if (sector[offset + i] != value[i])
				{
					return false;
				}
			}
			return true;
		}

		public void WriteValue()
		{
			byte[] sector = Read();
			Guard.ArgumentInRange(offset + value.Length <= sector.Length, "offset", "The mark doesn't fit in the sector");
			Array.Copy(value, 0, sector, offset, value.Length);
			OnDevice(() =>
			{
				driveInfo.WriteBootSector(sector);
				return true;
			});
		}

		private byte[] Read()
		{
			return OnDevice(driveInfo.ReadBootSector);
		}

		private T OnDevice<T>(Func<T> action)
		{
			try
			{
				return action();
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
			{
				throw Exceptions.CantOpenDrive(driveInfo.Name);
			}
		}
	}
}
