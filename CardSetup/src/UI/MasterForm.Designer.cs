namespace CardSetup.UI
{
	partial class MasterForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlHeader = new System.Windows.Forms.Panel();
			this.pbLogo = new System.Windows.Forms.PictureBox();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblDescription = new System.Windows.Forms.Label();
			this.pnlPage = new System.Windows.Forms.Panel();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.pnlAdditional = new System.Windows.Forms.FlowLayoutPanel();
			this.btnDump = new System.Windows.Forms.Button();
			this.btnShowModels = new System.Windows.Forms.Button();
			this.btnShowLicense = new System.Windows.Forms.Button();
			this.btnBack = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pnlHeader
			// 
			this.pnlHeader.BackColor = System.Drawing.Color.White;
			this.pnlHeader.Controls.Add(this.lblDescription);
			this.pnlHeader.Controls.Add(this.lblTitle);
			this.pnlHeader.Controls.Add(this.pbLogo);
			this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHeader.Name = "pnlHeader";
			this.pnlHeader.Size = new System.Drawing.Size(600, 70);
			// 
			// pbLogo
			// 
			this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
			this.pbLogo.Name = "pbLogo";
			this.pbLogo.Size = new System.Drawing.Size(70, 70);
			this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
			this.lblTitle.Location = new System.Drawing.Point(12, 10);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(500, 20);
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(24, 34);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(490, 32);
			// 
			// pnlPage
			// 
			this.pnlPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlPage.Name = "pnlPage";
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.pnlAdditional);
			this.pnlButtons.Controls.Add(this.btnBack);
			this.pnlButtons.Controls.Add(this.btnNext);
			this.pnlButtons.Controls.Add(this.btnCancel);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(600, 44);
			// 
			// pnlAdditional
			// 
			this.pnlAdditional.Controls.Add(this.btnDump);
			this.pnlAdditional.Controls.Add(this.btnShowModels);
			this.pnlAdditional.Controls.Add(this.btnShowLicense);
			this.pnlAdditional.Location = new System.Drawing.Point(4, 6);
			this.pnlAdditional.Name = "pnlAdditional";
			this.pnlAdditional.Size = new System.Drawing.Size(330, 34);
			// 
			// btnDump
			// 
			this.btnDump.Name = "btnDump";
			this.btnDump.Size = new System.Drawing.Size(90, 26);
			this.btnDump.Text = "Dump";
			this.btnDump.Click += new System.EventHandler(this.btnDump_Click);
			// 
			// btnShowModels
			// 
			this.btnShowModels.Name = "btnShowModels";
			this.btnShowModels.Size = new System.Drawing.Size(110, 26);
			this.btnShowModels.Text = "Show models";
			this.btnShowModels.Click += new System.EventHandler(this.btnShowModels_Click);
			// 
			// btnShowLicense
			// 
			this.btnShowLicense.Name = "btnShowLicense";
			this.btnShowLicense.Size = new System.Drawing.Size(110, 26);
			this.btnShowLicense.Text = "Show license";
			this.btnShowLicense.Click += new System.EventHandler(this.btnShowLicense_Click);
			// 
			// btnBack
			// 
			this.btnBack.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.btnBack.Location = new System.Drawing.Point(345, 9);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(80, 26);
			this.btnBack.Text = "< Back";
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// btnNext
			// 
			this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.btnNext.Location = new System.Drawing.Point(430, 9);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(80, 26);
			this.btnNext.Text = "Next >";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.Location = new System.Drawing.Point(515, 9);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 26);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// MasterForm
			// 
			this.ClientSize = new System.Drawing.Size(600, 440);
			this.Controls.Add(this.pnlPage);
			this.Controls.Add(this.pnlHeader);
			this.Controls.Add(this.pnlButtons);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "MasterForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Panel pnlHeader;
		private System.Windows.Forms.PictureBox pbLogo;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Panel pnlPage;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.FlowLayoutPanel pnlAdditional;
		private System.Windows.Forms.Button btnDump;
		private System.Windows.Forms.Button btnShowModels;
		private System.Windows.Forms.Button btnShowLicense;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnCancel;
	}
}
