/*
 * Shows the success control, or the message of ApplyChangesPageBase.LastError under the error
 * title and description. When there is an error, the page reports itself as last and not ready.
 */
using System.Windows.Forms;
using CardSetup.Properties;

namespace CardSetup.UI
{
	/// <summary>
	/// Tells how the writing went; after a failure the wizard ends here.
	/// </summary>
	internal class WritingDonePage : WizardPage
	{
		private readonly WritingDoneSuccessControl success;

		public WritingDonePage()
			: base(Resources.WritingDonePage_Success_PageTitle, Resources.WritingDonePage_Success_PageDescription, string.Empty)
		{
			success = Add(new WritingDoneSuccessControl { Dock = DockStyle.Fill });
		}

		private static bool Failed
		{
			get { return ApplyChangesPageBase.LastError != null; }
		}

		public override void OnBeforeShow()
		{
			// Title and texts are chosen anew before each showing, because LastError is read at
			// that moment.
			Title = Failed ? Resources.WritingDonePage_Error_PageTitle : Resources.WritingDonePage_Success_PageTitle;
			Description = Failed ? Resources.WritingDonePage_Error_PageDescription : Resources.WritingDonePage_Success_PageDescription;
			lblText.Text = Failed ? ApplyChangesPageBase.LastError.Message : string.Empty;
			lblText.Visible = Failed;
			success.Visible = !Failed;
		}

		public override void OnShown()
		{
			// A failure gives IsReady false and IsLastPage true, while a success gives ready and
			// not last.
			RaiseDone(!Failed, isLastPage: Failed);
		}
	}
}
