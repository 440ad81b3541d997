using System;
using System.Diagnostics;
using System.IO;
using CardSetup.Utils;
using NLog;

namespace CardSetup
{
	/// <summary>
	/// Runs exiftool.exe, which the program carries as a resource and writes to a temp folder
	/// when first created.
	/// </summary>
	public class ExifTool : IExifTool
	{
		private static readonly Logger logger = LogManager.GetCurrentClassLogger();

		private readonly string exePath;

		public ExifTool()
		{
			byte[] exe = Properties.Resources.exiftool_exe;
			Guard.NotNull(exe, () => Exceptions.CantGetBinaryResource("exiftool_exe"));
			string folder = Path.Combine(Path.GetTempPath(), "CardSetup-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			exePath = Path.Combine(folder, "exiftool.exe");
			File.WriteAllBytes(exePath, exe);
		}

		public string CameraModel { get; private set; }

		public string FirmwareRevision { get; private set; }

		/// <summary>
		/// The model is the Model tag; the revision is FirmwareRevision from the maker's note.
		/// Tags the photo lacks are left empty.
		/// </summary>
		public void Parse(string jpegPath)
		{
			CameraModel = string.Empty;
			FirmwareRevision = string.Empty;

			var info = new ProcessStartInfo(exePath, string.Format("-s -Model -MakerNotes:FirmwareRevision \"{0}\"", jpegPath))
			{
				UseShellExecute = false,
				CreateNoWindow = true,
				RedirectStandardOutput = true
			};
			using (Process process = Process.Start(info))
			{
				string line;
				while ((line = process.StandardOutput.ReadLine()) != null)
				{
					int colon = line.IndexOf(':');
					if (colon < 0)
					{
						continue;
					}
					string tag = line.Substring(0, colon).Trim();
					string value = line.Substring(colon + 1).Trim();
					if (tag == "Model")
					{
						CameraModel = value;
					}
					else if (tag == "FirmwareRevision")
					{
						FirmwareRevision = value;
					}
				}
				process.WaitForExit();
			}
			logger.Info("Tags of {0}: model={1}, revision={2}", jpegPath, CameraModel, FirmwareRevision);
		}
	}
}
