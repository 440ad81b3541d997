/*
 * Implements IMasterForm for the wizard window. Button clicks wired in the designer are passed on
 * as the interface's events. The controller's calls set button states, the panel of extra buttons
 * and the page on show.
 */
using System;
using System.Windows.Forms;
using CardSetup.Utils;

namespace CardSetup.UI
{
	/// <summary>
	/// The program's window: a header with the page's title and description, the page, and the
	/// wizard's buttons. Load is the form's own event.
	/// </summary>
	internal partial class MasterForm : Form, IMasterForm
	{
		public MasterForm()
		{
			InitializeComponent();
			// Title and logo come from resources after InitializeComponent, which leaves both
			// unset.
			this.Text = Properties.Resources.MasterForm_Title;
			this.pbLogo.Image = Properties.Resources.Logo;
		}

		public event EventHandler Next;

		public event EventHandler Back;

		public event EventHandler Cancel;

		public event EventHandler Dump;

		public event EventHandler ShowModels;

		public event EventHandler ShowLicense;

		public void ShowAdditionalButtons(bool visible)
		{
			this.pnlAdditional.Visible = visible;
		}

		public void SetCancelButtonText(string text)
		{
			this.btnCancel.Text = text;
		}

		public void EnableNextButton(bool enabled)
		{
			this.btnNext.Enabled = enabled;
		}

		public void EnableBackButton(bool enabled)
		{
			this.btnBack.Enabled = enabled;
		}

		public void ShowPage(IWizardPage page)
		{
			this.lblTitle.Text = page.Title;
			this.lblDescription.Text = page.Description;
			// Clearing first leaves only one page's content in the panel. Controls.Clear removes
			// the old page's control without disposing it, so that page can be shown again.
			this.pnlPage.Controls.Clear();
			// Docking to Fill makes every page take the panel's full size, whatever size it was
			// created with.
			page.Content.Dock = DockStyle.Fill;
			this.pnlPage.Controls.Add(page.Content);
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			Next.FireSafe(this, e);
		}

		private void btnBack_Click(object sender, EventArgs e)
		{
			Back.FireSafe(this, e);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Cancel.FireSafe(this, e);
		}

		private void btnDump_Click(object sender, EventArgs e)
		{
			Dump.FireSafe(this, e);
		}

		private void btnShowModels_Click(object sender, EventArgs e)
		{
			ShowModels.FireSafe(this, e);
		}

		private void btnShowLicense_Click(object sender, EventArgs e)
		{
			ShowLicense.FireSafe(this, e);
		}
	}
}
