using System;
using System.IO;
using System.Security.Principal;
using CardSetup.Utils;

namespace CardSetup
{
	/// <summary>
	/// Replaces the card's volume with a smaller one through diskpart and the
	/// CreateNormalPartitionScript resource ({0} the volume, {1} its size in MB). Diskpart needs
	/// an administrator, and can't do this on Windows XP.
	/// </summary>
	public class VolumeCreator
	{
		private readonly IDriveInfo driveInfo;

		public VolumeCreator(IDriveInfo driveInfo)
		{
			Guard.ArgumentNotNull(driveInfo, "driveInfo");
			this.driveInfo = driveInfo;
		}

		public void CreateVolume(int maxSizeMb)
		{
			OperatingSystem os = Environment.OSVersion;
			if (os.Platform == PlatformID.Win32NT && os.Version.Major == 5 && os.Version.Minor == 1)
			{
				throw new ApplicationException(Properties.Resources.VolumeCreator_WindowsXP_NotSupported);
			}
			if (!new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator))
			{
				throw new ApplicationException(Properties.Resources.VolumeCreator_RerunAsAdmin);
			}

			string volume = driveInfo.Name.TrimEnd('\\').TrimEnd(':');
			string script = Path.GetTempFileName();
			try
			{
				File.WriteAllText(script, string.Format(Properties.Resources.CreateNormalPartitionScript, volume, maxSizeMb));
				if (ToolRunner.Run("diskpart", string.Format("/s \"{0}\"", script)) != 0)
				{
					throw Exceptions.FormatDriveError(driveInfo.Name);
				}
			}
			finally
			{
				File.Delete(script);
			}
		}
	}
}
