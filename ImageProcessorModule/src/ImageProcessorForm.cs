/*
 * Binds a settings panel to one ImageProcessor. The constructor lays out one label and control per
 * row, and LoadControls copies the processor's values into the controls. Any change then writes
 * every value back, recomputes the crop and redraws the preview. A left-button drag on the preview
 * shifts the face rectangle by the drag, scaled to picture pixels. In LockedMode the panel, Set as
 * default and Reset are disabled and drags are ignored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImageProcessorModule
{
	/// <summary>
	/// Manual work on one picture: the settings of the ImageProcessor, each change redrawing the
	/// preview. Dragging on the preview moves the face rectangle.
	/// </summary>
	public partial class ImageProcessorForm : Form
	{
		readonly ImageProcessor processor;
		/// <summary>
		/// Set while LoadControls fills the controls, so their change events don't write
		/// half-loaded values back to the processor.
		/// </summary>
		bool loading;
		/// <summary>
		/// Where a mouse button last went down on the preview, in control pixels; MouseUp measures
		/// the drag from here.
		/// </summary>
		Point dragStart;

		public ImageProcessorForm(ImageProcessor imageProcessor)
		{
			processor = imageProcessor;
			InitializeComponent();

			// Each call adds a label cell and then its control, so the two-column panel fills as
			// label, control, label, control.
			AddRow("Apply crop", chkApplyCrop);
			AddRow("Zoom, %", nudZoom);
			AddRow("Vertical offset, %", nudVerticalOffset);
			AddRow("Horizontal offset, %", nudHorizontalOffset);
			AddRow("Width ratio", nudWidthRatio);
			AddRow("Height ratio", nudHeightRatio);
			AddRow("Brightness", nudBrightness);
			AddRow("Contrast", nudContrast);
			AddRow("Gamma", nudGamma);
			AddRow("Sharpness", nudSharpness);
			AddRow("Frame effect", cbFrameEffect);
			AddRow("Corner radius, %", nudCornerRadius);
			AddRow("Corner background", btnBackground);
			AddRow("Resize", chkResizing);
			AddRow("Enlarge", chkEnlarge);
			AddRow("Result width", nudResultWidth);
			AddRow("Result height", nudResultHeight);
			AddRow("Show face rectangle", chkShowFaceRectangle);
			AddRow("Show face center", chkShowFaceCenter);

			pnlSettings.Enabled = !ImageProcessor.LockedMode;
			btnSetAsDefault.Enabled = !ImageProcessor.LockedMode;
			btnReset.Enabled = !ImageProcessor.LockedMode;
			// Skip stays hidden until a caller sets SkipButtonEnabled.
			SkipButtonEnabled = false;

			LoadControls();
			RedrawPreview();
		}

		public event EventHandler<ImageProcessorEventArgs> SetAsDefaultPressed;

		public bool SkipButtonEnabled
		{
			get { return btnSkip.Visible; }
			set { btnSkip.Visible = value; }
		}

		void AddRow(string text, Control control)
		{
			control.Dock = DockStyle.Fill;
			pnlSettings.Controls.Add(new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left });
			pnlSettings.Controls.Add(control);
			// Only these three control kinds are wired; the background button updates the
			// processor in its own click handler.
			if (control is NumericUpDown)
				((NumericUpDown)control).ValueChanged += Setting_Changed;
			else if (control is CheckBox)
				((CheckBox)control).CheckedChanged += Setting_Changed;
			else if (control is ComboBox)
				((ComboBox)control).SelectedIndexChanged += Setting_Changed;
		}

		/// <summary>
		/// Setting NumericUpDown.Value outside Minimum..Maximum throws, so processor values are
		/// clamped. A zoom of 600 shows as 500 and is written back as 500 on the next change.
		/// </summary>
		static decimal Clamp(NumericUpDown control, decimal value)
		{
			return Math.Max(control.Minimum, Math.Min(control.Maximum, value));
		}

		void LoadControls()
		{
			loading = true;
			chkApplyCrop.Checked = processor.ApplyCropRectangle;
			nudZoom.Value = Clamp(nudZoom, processor.Zoom);
			nudVerticalOffset.Value = Clamp(nudVerticalOffset, processor.VerticalOffset);
			nudHorizontalOffset.Value = Clamp(nudHorizontalOffset, processor.HorizontalOffset);
			nudWidthRatio.Value = Clamp(nudWidthRatio, processor.WidthRatio);
			nudHeightRatio.Value = Clamp(nudHeightRatio, processor.HeightRatio);
			nudBrightness.Value = Clamp(nudBrightness, processor.Brightness);
			nudContrast.Value = Clamp(nudContrast, processor.Contrast);
			nudGamma.Value = Clamp(nudGamma, (decimal)processor.Gamma);
			nudSharpness.Value = Clamp(nudSharpness, processor.Sharpness);
			// Only a FrameEffect of 1 selects rounded corners; any other value shows as None and
			// is written back as 0 on the next change.
			cbFrameEffect.SelectedIndex = processor.FrameEffect == 1 ? 1 : 0;
			nudCornerRadius.Value = Clamp(nudCornerRadius, processor.RoundedCornerRad);
			btnBackground.BackColor = processor.RoundedCornerBackground;
			chkResizing.Checked = processor.ResizingEnabled;
			chkEnlarge.Checked = processor.EnlargeEnabled;
			nudResultWidth.Value = Clamp(nudResultWidth, processor.ResultSize.Width);
			nudResultHeight.Value = Clamp(nudResultHeight, processor.ResultSize.Height);
			chkShowFaceRectangle.Checked = processor.ShowFaceRectangle;
			chkShowFaceCenter.Checked = processor.ShowFaceCenter;
			loading = false;
		}

		void Setting_Changed(object sender, EventArgs e)
		{
			if (loading)
				return;
			// Every setting is written back, not just the one changed, so values clamped by
			// LoadControls also reach the processor.
			processor.ApplyCropRectangle = chkApplyCrop.Checked;
			processor.Zoom = (int)nudZoom.Value;
			processor.VerticalOffset = (int)nudVerticalOffset.Value;
			processor.HorizontalOffset = (int)nudHorizontalOffset.Value;
			processor.WidthRatio = nudWidthRatio.Value;
			processor.HeightRatio = nudHeightRatio.Value;
			processor.Brightness = (int)nudBrightness.Value;
			processor.Contrast = (int)nudContrast.Value;
			processor.Gamma = (float)nudGamma.Value;
			processor.Sharpness = (int)nudSharpness.Value;
			processor.FrameEffect = cbFrameEffect.SelectedIndex;
			// The corner radius control's minimum is 0, so this uint cast gets no negative value.
			processor.RoundedCornerRad = (uint)nudCornerRadius.Value;
			processor.ResizingEnabled = chkResizing.Checked;
			processor.EnlargeEnabled = chkEnlarge.Checked;
			processor.ResultSize = new Size((int)nudResultWidth.Value, (int)nudResultHeight.Value);
			processor.ShowFaceRectangle = chkShowFaceRectangle.Checked;
			processor.ShowFaceCenter = chkShowFaceCenter.Checked;
			// Setting the face rectangle again works the crop out anew from the settings above.
			processor.FaceRectangle = processor.FaceRectangle;
			RedrawPreview();
		}

		/// <summary>Shows PreviewImage, with the face rectangle and centre drawn on it when asked for.</summary>
		void RedrawPreview()
		{
			Bitmap bitmap;
			// PreviewImage is disposed when this block ends, so the picture box gets its own copy
			// to draw on and keep.
			using (var image = processor.PreviewImage)
			{
				bitmap = new Bitmap(image.Bitmap);
			}
			if (processor.ShowFaceRectangle || processor.ShowFaceCenter)
			{
				var crop = processor.CropRectangle;
				var face = processor.FaceRectangle;
				// This maps crop pixels to preview pixels. A 400-wide crop in a 200-wide bitmap
				// gives 0.5, so a face at X=150 with the crop at X=50 is drawn at (150-50)*0.5 =
				// 50.
				float scaleX = (float)bitmap.Width / crop.Width;
				float scaleY = (float)bitmap.Height / crop.Height;
				var rect = new RectangleF((face.X - crop.X) * scaleX, (face.Y - crop.Y) * scaleY, face.Width * scaleX, face.Height * scaleY);
				using (var g = Graphics.FromImage(bitmap))
				using (var pen = new Pen(Color.Red, 2))
				{
					if (processor.ShowFaceRectangle)
						g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
					if (processor.ShowFaceCenter)
					{
						// The centre is marked with a cross whose arms reach 6 pixels each way.
						float cx = rect.X + rect.Width / 2, cy = rect.Y + rect.Height / 2;
						g.DrawLine(pen, cx - 6, cy, cx + 6, cy);
						g.DrawLine(pen, cx, cy - 6, cx, cy + 6);
					}
				}
			}
			// The old image is disposed only after the new one is set, so the picture box never
			// holds a disposed image.
			var old = pbPreview.Image;
			pbPreview.Image = bitmap;
			if (old != null)
				old.Dispose();
		}

		private void pbPreview_MouseDown(object sender, MouseEventArgs e)
		{
			dragStart = e.Location;
		}

		/// <summary>Moves the face rectangle by the drag, from shown pixels to the picture's.</summary>
		private void pbPreview_MouseUp(object sender, MouseEventArgs e)
		{
			// The drag is ignored in LockedMode, for buttons other than the left, before any
			// preview exists, and for a click without movement.
			if (ImageProcessor.LockedMode || e.Button != MouseButtons.Left || pbPreview.Image == null || e.Location == dragStart)
				return;
			var image = pbPreview.Image;
			var crop = processor.CropRectangle;
			// Zoom mode shows the image at the smaller fit ratio. A 600x400 box showing a 300x300
			// image uses min(2, 1.33) = 1.33.
			float shown = Math.Min((float)pbPreview.Width / image.Width, (float)pbPreview.Height / image.Height);
			// This converts shown pixels to crop pixels. A 900-wide crop, a 300-wide image and a
			// display scale of 1.5 give 900/300/1.5 = 2 per shown pixel.
			float toReal = (float)crop.Width / image.Width / shown;
			var face = processor.FaceRectangle;
			// Each axis is rounded to whole pixels; a 10-pixel drag right at 2 per pixel moves the
			// face 20 pixels right.
			face.Offset((int)Math.Round((e.X - dragStart.X) * toReal), (int)Math.Round((e.Y - dragStart.Y) * toReal));
			processor.FaceRectangle = face;
			RedrawPreview();
		}

		private void btnBackground_Click(object sender, EventArgs e)
		{
			// The dialog opens on the current colour, and Cancel leaves everything unchanged.
			using (var dialog = new ColorDialog { Color = processor.RoundedCornerBackground })
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					processor.RoundedCornerBackground = dialog.Color;
					btnBackground.BackColor = dialog.Color;
					RedrawPreview();
				}
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Nothing else keeps what Configure edits, so its OK saves the settings.
			if (processor.Mode == ImageProcessorMode.Configuration)
				processor.SaveSettings();
			DialogResult = DialogResult.OK;
		}

		private void btnSkip_Click(object sender, EventArgs e)
		{
			// The skip is recorded on the processor as well as the form closing with Cancel.
			processor.ProcessingResult = ImageProcessorResult.Skip;
			DialogResult = DialogResult.Cancel;
		}

		private void btnSetAsDefault_Click(object sender, EventArgs e)
		{
			// The handler is copied to a local before the null test, so it can't become null in
			// between; with no subscribers nothing happens.
			var handler = SetAsDefaultPressed;
			if (handler != null)
				handler(this, new ImageProcessorEventArgs(processor));
		}

		private void btnReset_Click(object sender, EventArgs e)
		{
			processor.ResetSettings();
			// The face rectangle is reassigned so the crop follows the reset values. The reload
			// runs under the loading flag, so no change event writes values back partway.
			processor.FaceRectangle = processor.FaceRectangle;
			LoadControls();
			RedrawPreview();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// RedrawPreview created the last preview bitmap, so the form disposes it here.
			if (pbPreview.Image != null)
				pbPreview.Image.Dispose();
			base.OnFormClosed(e);
		}
	}
}
