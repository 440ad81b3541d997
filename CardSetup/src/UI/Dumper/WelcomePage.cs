/*
 * First page of the dumper wizard. Next is allowed once a drive is chosen, and leaving the page
 * creates the shared Formatter for that drive.
 */
using CardSetup.Properties;

namespace CardSetup.UI.Dumper
{
	/// <summary>
	/// The dumper wizard starts with the choice of its card.
	/// </summary>
	internal class WelcomePage : WizardPage
	{
		private readonly SelectDiskControl selectDisk;

		public WelcomePage()
			: base(Resources.DumperWelcomePage_PageTitle, Resources.DumperWelcomePage_PageDescription)
		{
			selectDisk = Add(new SelectDiskControl());
			// Choosing another drive runs OnShown again, so Next follows the current choice.
			selectDisk.SelectedDriveChanged += (s, e) => OnShown();
		}

		public override void OnBeforeShow()
		{
			selectDisk.RefreshDrives();
		}

		public override void OnShown()
		{
			RaiseDone(selectDisk.SelectedDrive != null);
		}

		public override Page OnBeforeLeave()
		{
			Formatter.Current = new Formatter(selectDisk.SelectedDrive, AnalyzeCardPage.ExifTool, new FirmwareManager());
			return 0;
		}
	}
}
