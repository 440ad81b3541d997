namespace ImageProcessorModule
{
	partial class ImageProcessorForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.pbPreview = new System.Windows.Forms.PictureBox();
			this.pnlSettings = new System.Windows.Forms.TableLayoutPanel();
			this.pnlButtons = new System.Windows.Forms.FlowLayoutPanel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnSkip = new System.Windows.Forms.Button();
			this.btnSetAsDefault = new System.Windows.Forms.Button();
			this.btnReset = new System.Windows.Forms.Button();
			this.cbFrameEffect = new System.Windows.Forms.ComboBox();
			this.btnBackground = new System.Windows.Forms.Button();
			this.nudZoom = new System.Windows.Forms.NumericUpDown();
			this.nudVerticalOffset = new System.Windows.Forms.NumericUpDown();
			this.nudHorizontalOffset = new System.Windows.Forms.NumericUpDown();
			this.nudWidthRatio = new System.Windows.Forms.NumericUpDown();
			this.nudHeightRatio = new System.Windows.Forms.NumericUpDown();
			this.nudBrightness = new System.Windows.Forms.NumericUpDown();
			this.nudContrast = new System.Windows.Forms.NumericUpDown();
			this.nudGamma = new System.Windows.Forms.NumericUpDown();
			this.nudSharpness = new System.Windows.Forms.NumericUpDown();
			this.nudCornerRadius = new System.Windows.Forms.NumericUpDown();
			this.nudResultWidth = new System.Windows.Forms.NumericUpDown();
			this.nudResultHeight = new System.Windows.Forms.NumericUpDown();
			this.chkApplyCrop = new System.Windows.Forms.CheckBox();
			this.chkResizing = new System.Windows.Forms.CheckBox();
			this.chkEnlarge = new System.Windows.Forms.CheckBox();
			this.chkShowFaceRectangle = new System.Windows.Forms.CheckBox();
			this.chkShowFaceCenter = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// pbPreview
			// 
			this.pbPreview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pbPreview.Name = "pbPreview";
			this.pbPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pbPreview.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbPreview_MouseDown);
			this.pbPreview.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbPreview_MouseUp);
			// 
			// pnlSettings
			// 
			this.pnlSettings.AutoScroll = true;
			this.pnlSettings.ColumnCount = 2;
			this.pnlSettings.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlSettings.Name = "pnlSettings";
			this.pnlSettings.Padding = new System.Windows.Forms.Padding(6);
			this.pnlSettings.Width = 300;
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnOK);
			this.pnlButtons.Controls.Add(this.btnSkip);
			this.pnlButtons.Controls.Add(this.btnSetAsDefault);
			this.pnlButtons.Controls.Add(this.btnReset);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.pnlButtons.Height = 36;
			this.pnlButtons.Name = "pnlButtons";
			// 
			// btnOK
			// 
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(90, 26);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnSkip
			// 
			this.btnSkip.Name = "btnSkip";
			this.btnSkip.Size = new System.Drawing.Size(90, 26);
			this.btnSkip.Text = "Skip";
			this.btnSkip.Click += new System.EventHandler(this.btnSkip_Click);
			// 
			// btnSetAsDefault
			// 
			this.btnSetAsDefault.Name = "btnSetAsDefault";
			this.btnSetAsDefault.Size = new System.Drawing.Size(110, 26);
			this.btnSetAsDefault.Text = "Set as default";
			this.btnSetAsDefault.Click += new System.EventHandler(this.btnSetAsDefault_Click);
			// 
			// btnReset
			// 
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(90, 26);
			this.btnReset.Text = "Reset";
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// cbFrameEffect
			// 
			this.cbFrameEffect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFrameEffect.Items.AddRange(new object[] { "None", "Rounded corners" });
			this.cbFrameEffect.Name = "cbFrameEffect";
			// 
			// btnBackground
			// 
			this.btnBackground.Name = "btnBackground";
			this.btnBackground.Click += new System.EventHandler(this.btnBackground_Click);
			// 
			// nudZoom
			// 
			this.nudZoom.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
			this.nudZoom.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
			this.nudZoom.Name = "nudZoom";
			// 
			// nudVerticalOffset
			// 
			this.nudVerticalOffset.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
			this.nudVerticalOffset.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.nudVerticalOffset.Name = "nudVerticalOffset";
			// 
			// nudHorizontalOffset
			// 
			this.nudHorizontalOffset.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
			this.nudHorizontalOffset.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.nudHorizontalOffset.Name = "nudHorizontalOffset";
			// 
			// nudWidthRatio
			// 
			this.nudWidthRatio.DecimalPlaces = 2;
			this.nudWidthRatio.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.nudWidthRatio.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
			this.nudWidthRatio.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
			this.nudWidthRatio.Name = "nudWidthRatio";
			// 
			// nudHeightRatio
			// 
			this.nudHeightRatio.DecimalPlaces = 2;
			this.nudHeightRatio.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.nudHeightRatio.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
			this.nudHeightRatio.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
			this.nudHeightRatio.Name = "nudHeightRatio";
			// 
			// nudBrightness
			// 
			this.nudBrightness.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
			this.nudBrightness.Minimum = new decimal(new int[] { 255, 0, 0, -2147483648 });
			this.nudBrightness.Name = "nudBrightness";
			// 
			// nudContrast
			// 
			this.nudContrast.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
			this.nudContrast.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
			this.nudContrast.Name = "nudContrast";
			// 
			// nudGamma
			// 
			this.nudGamma.DecimalPlaces = 1;
			this.nudGamma.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.nudGamma.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
			this.nudGamma.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
			this.nudGamma.Name = "nudGamma";
			// 
			// nudSharpness
			// 
			this.nudSharpness.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
			this.nudSharpness.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.nudSharpness.Name = "nudSharpness";
			// 
			// nudCornerRadius
			// 
			this.nudCornerRadius.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
			this.nudCornerRadius.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.nudCornerRadius.Name = "nudCornerRadius";
			// 
			// nudResultWidth
			// 
			this.nudResultWidth.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.nudResultWidth.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.nudResultWidth.Name = "nudResultWidth";
			// 
			// nudResultHeight
			// 
			this.nudResultHeight.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.nudResultHeight.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.nudResultHeight.Name = "nudResultHeight";
			// 
			// chkApplyCrop
			// 
			this.chkApplyCrop.Name = "chkApplyCrop";
			// 
			// chkResizing
			// 
			this.chkResizing.Name = "chkResizing";
			// 
			// chkEnlarge
			// 
			this.chkEnlarge.Name = "chkEnlarge";
			// 
			// chkShowFaceRectangle
			// 
			this.chkShowFaceRectangle.Name = "chkShowFaceRectangle";
			// 
			// chkShowFaceCenter
			// 
			this.chkShowFaceCenter.Name = "chkShowFaceCenter";
			// 
			// ImageProcessorForm
			// 
			this.ClientSize = new System.Drawing.Size(960, 640);
			this.Controls.Add(this.pbPreview);
			this.Controls.Add(this.pnlSettings);
			this.Controls.Add(this.pnlButtons);
			this.Name = "ImageProcessorForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Image processing";
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.PictureBox pbPreview;
		private System.Windows.Forms.TableLayoutPanel pnlSettings;
		private System.Windows.Forms.FlowLayoutPanel pnlButtons;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnSkip;
		private System.Windows.Forms.Button btnSetAsDefault;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.ComboBox cbFrameEffect;
		private System.Windows.Forms.Button btnBackground;
		private System.Windows.Forms.NumericUpDown nudZoom;
		private System.Windows.Forms.NumericUpDown nudVerticalOffset;
		private System.Windows.Forms.NumericUpDown nudHorizontalOffset;
		private System.Windows.Forms.NumericUpDown nudWidthRatio;
		private System.Windows.Forms.NumericUpDown nudHeightRatio;
		private System.Windows.Forms.NumericUpDown nudBrightness;
		private System.Windows.Forms.NumericUpDown nudContrast;
		private System.Windows.Forms.NumericUpDown nudGamma;
		private System.Windows.Forms.NumericUpDown nudSharpness;
		private System.Windows.Forms.NumericUpDown nudCornerRadius;
		private System.Windows.Forms.NumericUpDown nudResultWidth;
		private System.Windows.Forms.NumericUpDown nudResultHeight;
		private System.Windows.Forms.CheckBox chkApplyCrop;
		private System.Windows.Forms.CheckBox chkResizing;
		private System.Windows.Forms.CheckBox chkEnlarge;
		private System.Windows.Forms.CheckBox chkShowFaceRectangle;
		private System.Windows.Forms.CheckBox chkShowFaceCenter;
	}
}
