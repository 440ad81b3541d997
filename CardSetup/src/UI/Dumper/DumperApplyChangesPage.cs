/*
 * Writing step of the dumper wizard. It copies the dumper files to the card and then sets the
 * script mark in the boot sector, showing each step.
 */
using CardSetup.Properties;

namespace CardSetup.UI.Dumper
{
	internal class DumperApplyChangesPage : ApplyChangesPageBase
	{
		public DumperApplyChangesPage()
			: base(Resources.DumperWelcomePage_PageTitle, Resources.DumperWelcomePage_PageDescription)
		{
		}

		protected override void Apply(Formatter formatter)
		{
			Step(Resources.ApplyChangesPage_CopyingFiles);
			formatter.UploadDumper();
			Step(Resources.ApplyChangesPage_Making_card_as_bootable);
			formatter.SetScriptMarkInBootSector();
		}
	}
}
