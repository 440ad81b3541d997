/*
 * Last page of the dumper wizard. It shows success, or the error held in
 * ApplyChangesPageBase.LastError.
 */
using CardSetup.Properties;

namespace CardSetup.UI.Dumper
{
	internal class DumperFinishPage : WizardPage
	{
		public DumperFinishPage()
			: base(Resources.DumperFinishPage_PageTitle, Resources.DumperFinishPage_PageDescription, string.Empty)
		{
		}

		public override void OnBeforeShow()
		{
			// Title, description and text are set before each showing, because LastError is set
			// again at the end of every writing run.
			bool failed = ApplyChangesPageBase.LastError != null;
			Title = failed ? Resources.WritingDonePage_Error_PageTitle : Resources.DumperFinishPage_PageTitle;
			Description = failed ? Resources.WritingDonePage_Error_PageDescription : Resources.DumperFinishPage_PageDescription;
			lblText.Text = failed ? ApplyChangesPageBase.LastError.Message : string.Empty;
		}

		public override void OnShown()
		{
			RaiseDone(true, isLastPage: true);
		}
	}
}
