namespace Sample
{
    partial class MainForm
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
            this.tbMsgs = new System.Windows.Forms.TextBox();
            this.btnOpenSession = new System.Windows.Forms.Button();
            this.btnUpdateAeAf = new System.Windows.Forms.Button();
            this.btnEnablePreview = new System.Windows.Forms.Button();
            this.pbPreview = new System.Windows.Forms.PictureBox();
            this.btnDisablePreview = new System.Windows.Forms.Button();
            this.btnShoot = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cbPropName = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbPropVal = new System.Windows.Forms.ComboBox();
            this.tbZoom = new System.Windows.Forms.TrackBar();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbFocus = new System.Windows.Forms.TextBox();
            this.btnSetFocus = new System.Windows.Forms.Button();
            this.btnSetInfinityFocus = new System.Windows.Forms.Button();
            this.btnFocusShiftP1 = new System.Windows.Forms.Button();
            this.btnFocusShiftP5 = new System.Windows.Forms.Button();
            this.btnFocusShiftM1 = new System.Windows.Forms.Button();
            this.btnFocusShiftM5 = new System.Windows.Forms.Button();
            this.btnVideo = new System.Windows.Forms.Button();
            this.btnPowerDown = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbZoom)).BeginInit();
            this.SuspendLayout();
            // 
            // tbMsgs
            // 
            this.tbMsgs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbMsgs.Location = new System.Drawing.Point(12, 383);
            this.tbMsgs.Multiline = true;
            this.tbMsgs.Name = "tbMsgs";
            this.tbMsgs.ReadOnly = true;
            this.tbMsgs.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbMsgs.Size = new System.Drawing.Size(872, 161);
            this.tbMsgs.TabIndex = 5;
            // 
            // btnOpenSession
            // 
            this.btnOpenSession.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenSession.Location = new System.Drawing.Point(624, 12);
            this.btnOpenSession.Name = "btnOpenSession";
            this.btnOpenSession.Size = new System.Drawing.Size(132, 28);
            this.btnOpenSession.TabIndex = 0;
            this.btnOpenSession.Text = "Open session...";
            this.btnOpenSession.UseVisualStyleBackColor = true;
            this.btnOpenSession.Click += new System.EventHandler(this.btnOpenSession_Click);
            // 
            // btnUpdateAeAf
            // 
            this.btnUpdateAeAf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdateAeAf.Location = new System.Drawing.Point(762, 12);
            this.btnUpdateAeAf.Name = "btnUpdateAeAf";
            this.btnUpdateAeAf.Size = new System.Drawing.Size(132, 28);
            this.btnUpdateAeAf.TabIndex = 1;
            this.btnUpdateAeAf.Text = "Update AeAf";
            this.btnUpdateAeAf.UseVisualStyleBackColor = true;
            this.btnUpdateAeAf.Click += new System.EventHandler(this.btnUpdateAeAf_Click);
            // 
            // btnEnablePreview
            // 
            this.btnEnablePreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnablePreview.Location = new System.Drawing.Point(624, 46);
            this.btnEnablePreview.Name = "btnEnablePreview";
            this.btnEnablePreview.Size = new System.Drawing.Size(132, 28);
            this.btnEnablePreview.TabIndex = 2;
            this.btnEnablePreview.Text = "Enable preview";
            this.btnEnablePreview.UseVisualStyleBackColor = true;
            this.btnEnablePreview.Click += new System.EventHandler(this.btnEnablePreview_Click);
            // 
            // pbPreview
            // 
            this.pbPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbPreview.Location = new System.Drawing.Point(12, 12);
            this.pbPreview.Name = "pbPreview";
            this.pbPreview.Size = new System.Drawing.Size(608, 363);
            this.pbPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbPreview.TabIndex = 2;
            this.pbPreview.TabStop = false;
            // 
            // btnDisablePreview
            // 
            this.btnDisablePreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDisablePreview.Location = new System.Drawing.Point(762, 46);
            this.btnDisablePreview.Name = "btnDisablePreview";
            this.btnDisablePreview.Size = new System.Drawing.Size(132, 28);
            this.btnDisablePreview.TabIndex = 3;
            this.btnDisablePreview.Text = "Disable preview";
            this.btnDisablePreview.UseVisualStyleBackColor = true;
            this.btnDisablePreview.Click += new System.EventHandler(this.btnDisablePreview_Click);
            // 
            // btnShoot
            // 
            this.btnShoot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnShoot.Location = new System.Drawing.Point(624, 80);
            this.btnShoot.Name = "btnShoot";
            this.btnShoot.Size = new System.Drawing.Size(132, 28);
            this.btnShoot.TabIndex = 4;
            this.btnShoot.Text = "Shoot";
            this.btnShoot.UseVisualStyleBackColor = true;
            this.btnShoot.Click += new System.EventHandler(this.btnShoot_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(621, 156);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Property name:";
            // 
            // cbPropName
            // 
            this.cbPropName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbPropName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPropName.FormattingEnabled = true;
            this.cbPropName.Location = new System.Drawing.Point(624, 175);
            this.cbPropName.Name = "cbPropName";
            this.cbPropName.Size = new System.Drawing.Size(132, 21);
            this.cbPropName.TabIndex = 7;
            this.cbPropName.SelectedIndexChanged += new System.EventHandler(this.cbPropName_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(759, 156);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Property value:";
            // 
            // cbPropVal
            // 
            this.cbPropVal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbPropVal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPropVal.FormattingEnabled = true;
            this.cbPropVal.Location = new System.Drawing.Point(762, 175);
            this.cbPropVal.Name = "cbPropVal";
            this.cbPropVal.Size = new System.Drawing.Size(132, 21);
            this.cbPropVal.TabIndex = 7;
            this.cbPropVal.SelectedIndexChanged += new System.EventHandler(this.cbPropVal_SelectedIndexChanged);
            // 
            // tbZoom
            // 
            this.tbZoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbZoom.Location = new System.Drawing.Point(626, 228);
            this.tbZoom.Name = "tbZoom";
            this.tbZoom.Size = new System.Drawing.Size(260, 45);
            this.tbZoom.TabIndex = 8;
            this.tbZoom.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbZoom_MouseUp);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(621, 210);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Zoom:";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(621, 272);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Focus:";
            // 
            // tbFocus
            // 
            this.tbFocus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFocus.Location = new System.Drawing.Point(628, 297);
            this.tbFocus.Name = "tbFocus";
            this.tbFocus.Size = new System.Drawing.Size(74, 20);
            this.tbFocus.TabIndex = 11;
            this.tbFocus.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbFocus.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbFocus_KeyPress);
            // 
            // btnSetFocus
            // 
            this.btnSetFocus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetFocus.Location = new System.Drawing.Point(706, 294);
            this.btnSetFocus.Name = "btnSetFocus";
            this.btnSetFocus.Size = new System.Drawing.Size(68, 25);
            this.btnSetFocus.TabIndex = 12;
            this.btnSetFocus.Text = "Set";
            this.btnSetFocus.UseVisualStyleBackColor = true;
            this.btnSetFocus.Click += new System.EventHandler(this.btnSetFocus_Click);
            // 
            // btnSetInfinityFocus
            // 
            this.btnSetInfinityFocus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetInfinityFocus.Location = new System.Drawing.Point(794, 294);
            this.btnSetInfinityFocus.Name = "btnSetInfinityFocus";
            this.btnSetInfinityFocus.Size = new System.Drawing.Size(100, 25);
            this.btnSetInfinityFocus.TabIndex = 13;
            this.btnSetInfinityFocus.Text = "Set Infinity";
            this.btnSetInfinityFocus.UseVisualStyleBackColor = true;
            this.btnSetInfinityFocus.Click += new System.EventHandler(this.btnSetInfinityFocus_Click);
            // 
            // btnFocusShiftP1
            // 
            this.btnFocusShiftP1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFocusShiftP1.Location = new System.Drawing.Point(764, 325);
            this.btnFocusShiftP1.Name = "btnFocusShiftP1";
            this.btnFocusShiftP1.Size = new System.Drawing.Size(62, 25);
            this.btnFocusShiftP1.TabIndex = 14;
            this.btnFocusShiftP1.Tag = "+1";
            this.btnFocusShiftP1.Text = "+1";
            this.btnFocusShiftP1.UseVisualStyleBackColor = true;
            this.btnFocusShiftP1.Click += new System.EventHandler(this.btnFocusShift_Click);
            // 
            // btnFocusShiftP5
            // 
            this.btnFocusShiftP5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFocusShiftP5.Location = new System.Drawing.Point(832, 325);
            this.btnFocusShiftP5.Name = "btnFocusShiftP5";
            this.btnFocusShiftP5.Size = new System.Drawing.Size(62, 25);
            this.btnFocusShiftP5.TabIndex = 15;
            this.btnFocusShiftP5.Tag = "+5";
            this.btnFocusShiftP5.Text = "+5";
            this.btnFocusShiftP5.UseVisualStyleBackColor = true;
            this.btnFocusShiftP5.Click += new System.EventHandler(this.btnFocusShift_Click);
            // 
            // btnFocusShiftM1
            // 
            this.btnFocusShiftM1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFocusShiftM1.Location = new System.Drawing.Point(695, 325);
            this.btnFocusShiftM1.Name = "btnFocusShiftM1";
            this.btnFocusShiftM1.Size = new System.Drawing.Size(62, 25);
            this.btnFocusShiftM1.TabIndex = 16;
            this.btnFocusShiftM1.Tag = "-1";
            this.btnFocusShiftM1.Text = "-1";
            this.btnFocusShiftM1.UseVisualStyleBackColor = true;
            this.btnFocusShiftM1.Click += new System.EventHandler(this.btnFocusShift_Click);
            // 
            // btnFocusShiftM5
            // 
            this.btnFocusShiftM5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFocusShiftM5.Location = new System.Drawing.Point(628, 325);
            this.btnFocusShiftM5.Name = "btnFocusShiftM5";
            this.btnFocusShiftM5.Size = new System.Drawing.Size(62, 25);
            this.btnFocusShiftM5.TabIndex = 17;
            this.btnFocusShiftM5.Tag = "-5";
            this.btnFocusShiftM5.Text = "-5";
            this.btnFocusShiftM5.UseVisualStyleBackColor = true;
            this.btnFocusShiftM5.Click += new System.EventHandler(this.btnFocusShift_Click);
            // 
            // btnVideo
            // 
            this.btnVideo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVideo.Location = new System.Drawing.Point(762, 80);
            this.btnVideo.Name = "btnVideo";
            this.btnVideo.Size = new System.Drawing.Size(132, 28);
            this.btnVideo.TabIndex = 18;
            this.btnVideo.Text = "Start video";
            this.btnVideo.UseVisualStyleBackColor = true;
            this.btnVideo.Click += new System.EventHandler(this.btnVideo_Click);
            // 
            // btnPowerDown
            // 
            this.btnPowerDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPowerDown.Location = new System.Drawing.Point(624, 114);
            this.btnPowerDown.Name = "btnPowerDown";
            this.btnPowerDown.Size = new System.Drawing.Size(132, 28);
            this.btnPowerDown.TabIndex = 19;
            this.btnPowerDown.Text = "Power Down";
            this.btnPowerDown.UseVisualStyleBackColor = true;
            this.btnPowerDown.Click += new System.EventHandler(this.btnPowerDown_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(896, 556);
            this.Controls.Add(this.btnPowerDown);
            this.Controls.Add(this.btnVideo);
            this.Controls.Add(this.btnFocusShiftM5);
            this.Controls.Add(this.btnFocusShiftM1);
            this.Controls.Add(this.btnFocusShiftP5);
            this.Controls.Add(this.btnFocusShiftP1);
            this.Controls.Add(this.btnSetInfinityFocus);
            this.Controls.Add(this.btnSetFocus);
            this.Controls.Add(this.tbFocus);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbZoom);
            this.Controls.Add(this.cbPropVal);
            this.Controls.Add(this.cbPropName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pbPreview);
            this.Controls.Add(this.btnShoot);
            this.Controls.Add(this.btnDisablePreview);
            this.Controls.Add(this.btnEnablePreview);
            this.Controls.Add(this.btnUpdateAeAf);
            this.Controls.Add(this.btnOpenSession);
            this.Controls.Add(this.tbMsgs);
            this.MinimumSize = new System.Drawing.Size(568, 538);
            this.Name = "MainForm";
            this.Text = "PS SDK C# Sample";
            ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbZoom)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbMsgs;
        private System.Windows.Forms.Button btnOpenSession;
        private System.Windows.Forms.Button btnUpdateAeAf;
        private System.Windows.Forms.Button btnEnablePreview;
        private System.Windows.Forms.PictureBox pbPreview;
        private System.Windows.Forms.Button btnDisablePreview;
        private System.Windows.Forms.Button btnShoot;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbPropName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbPropVal;
        private System.Windows.Forms.TrackBar tbZoom;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbFocus;
        private System.Windows.Forms.Button btnSetFocus;
        private System.Windows.Forms.Button btnSetInfinityFocus;
        private System.Windows.Forms.Button btnFocusShiftP1;
        private System.Windows.Forms.Button btnFocusShiftP5;
        private System.Windows.Forms.Button btnFocusShiftM1;
        private System.Windows.Forms.Button btnFocusShiftM5;
        private System.Windows.Forms.Button btnVideo;
        private System.Windows.Forms.Button btnPowerDown;
    }
}
