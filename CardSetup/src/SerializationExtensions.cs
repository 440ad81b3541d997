using System;
using System.IO;

namespace CardSetup
{
	/// <summary>
	///		Provides basics extensions for serialization of common types.
	/// </summary>
	static class SerializationExtensions
	{
		/// <summary>
		///		Writes a date time value to the binary writer.
		/// </summary>
		/// <param name="writer">The writer to write on.</param>
		/// <param name="dateTime">Date time value to write to the writer.</param>
		public static void Write(this BinaryWriter writer, DateTime dateTime)
		{
			// ToBinary keeps the DateTimeKind, so ReadDateTime gives back a UTC value as UTC.
			writer.Write(dateTime.ToBinary());
		}

		/// <summary>
		///		Writes a version value to the binary writer.
		/// </summary>
		/// <param name="writer">The writer to write on.</param>
		/// <param name="version">Version value to write to the writer.</param>
		public static void Write(this BinaryWriter writer, Version version)
		{
			// Each part is written as a 4-byte integer, Revision before Build, in the same order
			// ReadVersion reads them back.
			writer.Write(version.Major);
			writer.Write(version.Minor);
			writer.Write(version.Revision);
			writer.Write(version.Build);
		}

		/// <summary>
		///		Reads a date time from the binary reader.
		/// </summary>
		/// <param name="reader">The reader to read from.</param>
		/// <returns>A date time value read from the reader.</returns>
		public static DateTime ReadDateTime(this BinaryReader reader)
		{
			return DateTime.FromBinary(reader.ReadInt64());
		}

		/// <summary>
		///		Reads a version from the binary reader.
		/// </summary>
		/// <param name="reader">The reader to read from.</param>
		/// <returns>A version value read from the reader.</returns>
		public static Version ReadVersion(this BinaryReader reader)
		{
			var major = reader.ReadInt32();
			var minor = reader.ReadInt32();
			var revision = reader.ReadInt32();
			var build = reader.ReadInt32();

			// An undefined Build or Revision is written as -1, which the four-part constructor
			// refuses.
			if (build < 0)
				return new Version(major, minor);
			if (revision < 0)
				return new Version(major, minor, build);
			return new Version(major, minor, build, revision);
		}
	}	
}
