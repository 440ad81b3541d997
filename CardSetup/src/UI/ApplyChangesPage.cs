using CardSetup.Properties;

namespace CardSetup.UI
{
	internal class ApplyChangesPage : ApplyChangesPageBase
	{
		public ApplyChangesPage()
			: base(Resources.ApplyChangesPage_PageTitle, Resources.ApplyChangesPage_PageDescription)
		{
		}

		/// <summary>
		/// The camera module writes the success file when it starts; an old one is removed so that
		/// the test of the card sees a new one.
		/// </summary>
		protected override void Apply(Formatter formatter)
		{
			Step(Resources.ApplyChangesPage_Formatting_drive);
			formatter.FormatDrive();
			Step(Resources.ApplyChangesPage_CopyingFiles);
			formatter.UploadCommon();
			formatter.UploadBundle();
			formatter.UploadRegistryFile();
			Step(Resources.ApplyChangesPage_Making_card_as_bootable);
			formatter.SetPSmodBootable();
			Step(Resources.ApplyChangesPage_Completing);
			formatter.DeleteSuccessFile();
		}
	}
}
