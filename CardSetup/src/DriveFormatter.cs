using System.ComponentModel;
using CardSetup.Utils;

namespace CardSetup
{
	/// <summary>
	/// Formats the card's volume with the system's format command: quick, without prompts.
	/// </summary>
	public class DriveFormatter
	{
		private readonly IDriveInfo driveInfo;
		private readonly string fileSystem;
		private readonly string label;
		private readonly string clusterSize;

		public DriveFormatter(IDriveInfo driveInfo, string fileSystem, string label, string clusterSize)
		{
			Guard.ArgumentNotNull(driveInfo, "driveInfo");
			Guard.NotEmpty(fileSystem, "fileSystem");
			this.driveInfo = driveInfo;
			this.fileSystem = fileSystem;
			this.label = label ?? string.Empty;
			this.clusterSize = clusterSize;
		}

		/// <summary>
		/// The volume is the drive's name without its trailing backslash, as in "E:".
		/// </summary>
		public void FormatDrive()
		{
			string arguments = string.Format("{0} /FS:{1} /V:{2}{3} /Q /Y",
				driveInfo.Name.TrimEnd('\\'), fileSystem, label,
				string.IsNullOrEmpty(clusterSize) ? "" : " /A:" + clusterSize);
			int exitCode;
			try
			{
				exitCode = ToolRunner.Run("format", arguments);
			}
			catch (Win32Exception)
			{
				throw Exceptions.FormatDriveError(driveInfo.Name);
			}
			if (exitCode != 0)
			{
				throw Exceptions.FormatDriveError(driveInfo.Name);
			}
		}
	}
}
