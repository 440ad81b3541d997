using System;
using System.IO;
using CardSetup.Utils;
using Ionic.Zip;

namespace CardSetup
{
	/// <summary>
	/// Extracts a zip held in memory into a folder, overwriting the files there.
	/// </summary>
	public class ZipExtrator : IZipExtractor
	{
		public event EventHandler<ExtractProgressEventArgs> ExtractProgress;

		public void Extract(byte[] zipData, string folder)
		{
			Guard.ArgumentNotNull(zipData, "zipData");
			if (!Directory.Exists(folder))
			{
				throw Exceptions.DirectoryNotFound(folder);
			}

			using (var stream = new MemoryStream(zipData))
			using (ZipFile zip = ZipFile.Read(stream))
			{
				zip.ExtractProgress += (sender, e) => ExtractProgress.FireSafe(this, e);
				zip.ExtractAll(folder, ExtractExistingFileAction.OverwriteSilently);
			}
		}
	}
}
