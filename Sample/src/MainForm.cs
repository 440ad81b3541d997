/*
 * Drives one camera session through a PS_SDK_Net CameraManager: the constructor creates the
 * manager, the Open session button opens a Session for the chosen camera id and subscribes its
 * events, and CameraDisconnect unsubscribes them, closes the session and resets the controls.
 * Session events may arrive off the UI thread, so each handler logs through ShowMsg and marshals
 * control updates with BeginInvoke, checking session again when the queued work runs. The session
 * field is the state every handler reads, and RealizeButtons recomputes the enabled controls from
 * it, the preview state, isVideo and the FocusManual property after each change. The property
 * combo boxes mirror session.Property: the name list is rebuilt first, then the value list for the
 * selected name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PS_SDK_Net;

namespace Sample
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Log backing tbMsgs, bounded to MaxMsgsCount entries; adding the 101st entry drops the
        /// oldest.
        /// </summary>
        Queue<string> allMsgs = new Queue<string>();
        const int MaxMsgsCount = 100;

        CameraManager cameraManager;
        /// <summary>
        /// Null whenever no camera is open; handlers and the Realize methods use null as the
        /// disconnected test.
        /// </summary>
        Session session;
        /// <summary>
        /// True between StartVideo and StopVideo; it disables Shoot and decides which branch
        /// btnVideo_Click takes.
        /// </summary>
        bool isVideo;

        public MainForm()
        {
            InitializeComponent();

            try
            {
                cameraManager = new CameraManager();
                cameraManager.CameraListChanged += cameraManager_CameraListChanged;
                cameraManager.CameraInitializationError += cameraManager_CameraInitializationError;
                var cameraList = cameraManager.CameraList;

                // With session still null this leaves only Open session enabled.
                RealizeButtons();
            }
            catch (PSResultException ex)
            {
                // OtherInstanceAlreadyRunning gets its own message; any other result shows the
                // exception text.
                if (ex.Result == PSResult.OtherInstanceAlreadyRunning)
                {
                    MessageBox.Show("PS SDK Already Running");
                }
                else
                {
                    MessageBox.Show(ex.Message);
                }
                // Without a camera manager the form can do nothing. Close is deferred to Shown
                // because closing from inside the constructor, before the form is displayed, is
                // not possible; the form appears and then closes at once.
                this.Shown += (sender, e) => Close();
            }
        }

        private void cameraManager_CameraListChanged(PSCameraInfo cameraInfo, PSCameraConnectionState state)
        {
            // Each field goes on its own indented line, and the message ends with a newline
            // because ShowMsg joins entries with no separator.
            ShowMsg(String.Format("CameraListChanged event: {0}" + Environment.NewLine +
                "    Id: " + "{1}" + Environment.NewLine +
                "    Name: " + "{2}" + Environment.NewLine +
                "    PSM Version: " + "{3}" + Environment.NewLine +
                "    System Id: " + "{4}" + Environment.NewLine +
                "    Serial Number: " + "{5}" + Environment.NewLine, state, cameraInfo.id, cameraInfo.name, cameraInfo.psmVersion, cameraInfo.systemId, cameraInfo.serialNumber));
        }

        /// <summary>
        /// Does nothing when no session is open, so a second call is harmless. Handlers are removed
        /// before Close, and session is set to null afterwards so that lambdas already queued by
        /// BeginInvoke see the disconnect and skip their work.
        /// </summary>
        private void CameraDisconnect()
        {
            if (session == null)
            {
                return;
            }

            cbPropVal.Items.Clear();
            cbPropName.Items.Clear();
            tbFocus.Text = "";

            session.NewPreviewFrame -= session_NewPreviewFrame;
            session.PropertyListChanged -= session_PropertyListChanged;
            session.PropertyChanged -= session_PropertyChanged;
            session.ZoomChanged -= session_ZoomChanged;
            session.FocusChanged -= session_FocusChanged;
            session.CameraError -= session_CameraError;

            session.Close();
            session = null;
            isVideo = false;
            btnVideo.Text = "Start video";

            // The preview stays blank until a new session delivers frames.
            pbPreview.Image = null;

            RealizeButtons();
        }

        private void cameraManager_CameraInitializationError(PSResult res, string camSystemId)
        {
            ShowMsg(String.Format("CameraInitializationError event:" + Environment.NewLine +
                "   System id: {0}" + Environment.NewLine +
                "   Error: {1}" + Environment.NewLine, camSystemId, res));
        }

        /// <summary>
        /// Callable from any thread: off the UI thread it re-queues itself with BeginInvoke and
        /// returns before the text appears.
        /// </summary>
        private void ShowMsg(string msg)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => ShowMsg(msg)));
                return;
            }

            allMsgs.Enqueue(msg);

            // One removal per call is enough because each call adds exactly one entry, so the
            // count never exceeds 100.
            if (allMsgs.Count > MaxMsgsCount)
            {
                allMsgs.Dequeue();
            }

            // The whole text is rebuilt from the queue on every message, with entries concatenated
            // as they are.
            tbMsgs.Text = allMsgs.Aggregate(new System.Text.StringBuilder(), (a, n) =>
            {
                return a.Append(n);
            }).ToString();

            // Moving the caret to the end and scrolling keeps the newest message visible.
            tbMsgs.SelectionStart = tbMsgs.Text.Length;
            tbMsgs.ScrollToCaret();
        }

        private void btnOpenSession_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves every field and control unchanged.
            var dlg = new OpenSessionDlg();

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                session = cameraManager.OpenSession(dlg.SelectedCameraId);

                session.NewPreviewFrame += session_NewPreviewFrame;
                session.PropertyListChanged += session_PropertyListChanged;
                session.PropertyChanged += session_PropertyChanged;
                session.ZoomChanged += session_ZoomChanged;
                session.FocusChanged += session_FocusChanged;
                session.CameraError += session_CameraError;

                RealizeButtons();
                RealizePropertyNameList();

                // Selecting index 0 needs at least one available property; the selection change
                // also fills the value list through cbPropName_SelectedIndexChanged.
                cbPropName.SelectedIndex = 0;

                RealizePropertyValueList();

                tbZoom.Maximum = session.Property.MaxZoom;

                // Aims for about ten ticks; for example, MaxZoom 35 gives 35 / 10 = 3, while a
                // maximum of 10 or less ticks every step.
                int tickFreq = 1;
                if (tbZoom.Maximum > 10)
                {
                    tickFreq = tbZoom.Maximum / 10;
                }
                tbZoom.TickFrequency = tickFreq;
                tbZoom.Value = session.Property.Zoom;
            }
        }

        /// <summary>
        /// The message is logged at once, but the disconnect is queued to the UI thread because it
        /// touches controls.
        /// </summary>
        private void session_CameraError(PSResult err)
        {
            ShowMsg(String.Format("CameraError event: {0}" + Environment.NewLine, err));

            this.BeginInvoke(new MethodInvoker(() =>
            {
                CameraDisconnect();
            }));
        }

        private void session_ZoomChanged()
        {
            ShowMsg("ZoomChanged event" + Environment.NewLine);

            // The lambda reads session when it runs, which may be after a disconnect has set it to
            // null; then there is nothing to show.
            this.BeginInvoke(new MethodInvoker(() =>
            {
                if (session != null)
                {
                    tbZoom.Value = session.Property.Zoom;
                }
            }));
        }

        private void session_FocusChanged()
        {
            ShowMsg("FocusChanged event" + Environment.NewLine);

            this.BeginInvoke(new MethodInvoker(() =>
            {
                if (session != null)
                {
                    ShowFocusVal();
                }
            }));
        }

        private void session_PropertyChanged(PSProp prop)
        {
            ShowMsg(String.Format("PropertyChanged event:" + Environment.NewLine +
                "   Property: {0}" + Environment.NewLine, prop));

            this.BeginInvoke(new MethodInvoker(() =>
            {
                // Nothing is selected once a disconnect has cleared the lists.
                var selProp = cbPropName.SelectedItem as Property;

                if (selProp != null && selProp.Prop == prop)
                {
                    RealizePropertyValueList();
                }
            }));
        }

        /// <summary>
        /// Nothing is selected when the lists were cleared by a disconnect, so the refresh is
        /// skipped.
        /// </summary>
        private void session_PropertyListChanged()
        {
            ShowMsg("PropertyListChanged event" + Environment.NewLine);

            this.BeginInvoke(new MethodInvoker(() =>
            {
                var selItem = cbPropName.SelectedItem;
                if (selItem == null)
                {
                    return;
                }

                RealizePropertyNameList();
                // The previously selected entry is selected again; if it is no longer in the
                // rebuilt list, the first entry is selected instead.
                cbPropName.SelectedItem = selItem;

                if (cbPropName.SelectedItem == null)
                {
                    cbPropName.SelectedIndex = 0;
                }

                RealizePropertyValueList();
            }));
        }

        /// <summary>
        /// Each frame is fetched on the UI thread when the queued call runs.
        /// </summary>
        private void session_NewPreviewFrame()
        {
            this.BeginInvoke(new MethodInvoker(() =>
            {
                try
                {
                    if (session != null)
                    {
                        // The old image is disposed only after the PictureBox holds the new one,
                        // so a disposed bitmap is never displayed. If GetPreviewFrame throws a
                        // PSException, the assignment is skipped and the previous frame stays on
                        // screen.
                        var oldFrame = pbPreview.Image;
                        pbPreview.Image = session.GetPreviewFrame();
                        if (oldFrame != null)
                        {
                            oldFrame.Dispose();
                        }
                    }
                }
                catch (PSException)
                {
                }
            }));
        }

        /// <summary>
        /// Passed to ShootAsync as its completion callback; the dialog must run on the UI thread.
        /// </summary>
        private void session_ShootCompleted(PSFileInfo fileInfo)
        {
            this.BeginInvoke(new MethodInvoker(() =>
            {
                var dlg = new SaveFileDialog();

                dlg.FileName = fileInfo.name;
                dlg.Filter = "jpg files (*.jpg)|*.jpg|All files (*.*)|*.*";
                dlg.RestoreDirectory = true;

                // The session may have been closed while the dialog was open.
                if (dlg.ShowDialog() == DialogResult.OK && session != null)
                {
                    // The completion callback logs through ShowMsg, which marshals to the UI
                    // thread itself.
                    session.DownloadFileToAsync(fileInfo.id, dlg.FileName, true, () =>
                    {
                        ShowMsg(string.Format("Download complete: {0}" + Environment.NewLine, dlg.FileName));
                    });
                }
            }));
        }

        /// <summary>
        /// Order matters: the plain enable rules are set first, then the value combo and the focus
        /// controls override them from the session properties.
        /// </summary>
        private void RealizeButtons()
        {
            btnOpenSession.Enabled = session == null;
            btnUpdateAeAf.Enabled = session != null;
            // Exactly one preview button is enabled when the state is Off or StreamPreview; in any
            // other state both are disabled.
            btnEnablePreview.Enabled = session != null && session.PreviewState == PSPreviewState.Off;
            btnDisablePreview.Enabled = session != null && session.PreviewState == PSPreviewState.StreamPreview;
            btnShoot.Enabled = session != null && !isVideo;
            cbPropName.Enabled = session != null;
            cbPropVal.Enabled = session != null;
            tbZoom.Enabled = session != null;
            btnVideo.Enabled = session != null && session.VideoSupported;
            btnPowerDown.Enabled = (session != null);

            RealizePropertyValueList_Enabled();
            RealizeFocusControls();
        }

        /// <summary>
        /// The focus controls are enabled only when FocusManual exists and its value is named "On".
        /// The focus value is shown whenever the property exists, even when it is off.
        /// </summary>
        private void RealizeFocusControls()
        {
            bool isOn = false;

            bool foundFocus = false;
            if (session != null)
            {
                foreach (Property prop in session.Property.AvailableProperty)
                {
                    if (prop.Prop == PSProp.FocusManual)
                    {
                        isOn = prop.Value.Name == "On";
                        foundFocus = true;
                        break;
                    }
                }
            }

            tbFocus.Enabled = isOn;
            btnSetFocus.Enabled = isOn;
            btnSetInfinityFocus.Enabled = isOn;
            btnFocusShiftM1.Enabled = isOn;
            btnFocusShiftM5.Enabled = isOn;
            btnFocusShiftP1.Enabled = isOn;
            btnFocusShiftP5.Enabled = isOn;

            if (foundFocus)
            {
                ShowFocusVal();
            }
        }

        private void ShowFocusVal()
        {
            // Requires an open session; a focus of -1 is shown as "Inf".
            int focusVal = session.Property.Focus;
            tbFocus.Text = (focusVal == -1 ? "Inf" : focusVal.ToString());
        }

        private void btnSetFocus_Click(object sender, EventArgs e)
        {
            if (session == null)
            {
                return;
            }

            // "Inf" maps back to -1; empty text or a number out of int range sets nothing, and
            // ShowFocusVal puts the current value back.
            int focus;
            if (tbFocus.Text == "Inf")
            {
                session.Property.Focus = -1;
            }
            else if (int.TryParse(tbFocus.Text, out focus))
            {
                session.Property.Focus = focus;
            }

            ShowFocusVal();
        }

        private void btnSetInfinityFocus_Click(object sender, EventArgs e)
        {
            // No null check: this button is enabled only when FocusManual is "On", which requires
            // an open session.
            session.Property.Focus = -1;
            ShowFocusVal();
        }

        private void btnUpdateAeAf_Click(object sender, EventArgs e)
        {
            session.UpdateAEAF();
        }

        private void btnEnablePreview_Click(object sender, EventArgs e)
        {
            // RealizeButtons then enables Disable preview in place of Enable preview.
            session.PreviewState = PSPreviewState.StreamPreview;
            RealizeButtons();
        }

        private void btnDisablePreview_Click(object sender, EventArgs e)
        {
            DisablePreview();
        }

        private void DisablePreview()
        {
            session.PreviewState = PSPreviewState.Off;
            pbPreview.Image = null;
            RealizeButtons();
        }

        private void btnShoot_Click(object sender, EventArgs e)
        {
            // Completion arrives through session_ShootCompleted rather than a session event.
            session.ShootAsync(session_ShootCompleted);
        }

        private void RealizePropertyNameList()
        {
            if (session == null)
            {
                return;
            }

            // Clearing drops the current selection, so callers select an entry again afterwards.
            cbPropName.Items.Clear();

            var props = session.Property.AvailableProperty;
            foreach (Property prop in props)
            {
                cbPropName.Items.Add(prop);
            }
        }

        private void RealizePropertyValueList()
        {
            if (session == null)
            {
                return;
            }

            cbPropVal.Items.Clear();

            // Expects a selected name; the current camera value is then selected among the
            // available values.
            var prop = cbPropName.SelectedItem as Property;
            foreach (var val in prop.AvailableValues)
            {
                cbPropVal.Items.Add(val);
            }
            cbPropVal.SelectedItem = prop.Value;

            RealizePropertyValueList_Enabled();
        }

        private void RealizePropertyValueList_Enabled()
        {
            if (session == null)
            {
                return;
            }

            // With no selection the enabled state set by RealizeButtons is kept; otherwise isRW
            // decides it.
            var prop = cbPropName.SelectedItem as Property;
            if (prop != null)
            {
                cbPropVal.Enabled = prop.isRW;
            }
        }

        private void cbPropName_SelectedIndexChanged(object sender, EventArgs e)
        {
            RealizePropertyValueList();
        }

        private void cbPropVal_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (session == null)
            {
                return;
            }

            var prop = cbPropName.SelectedItem as Property;
            // Read-only properties are never written back, even though their value list was
            // filled.
            if (prop.isRW == false)
            {
                return;
            }

            // After a change the buttons are recomputed, because a property such as FocusManual
            // changes which focus controls are enabled.
            prop.Value = cbPropVal.SelectedItem as ProperyValue;

            RealizeButtons();
        }

        private void tbZoom_MouseUp(object sender, MouseEventArgs e)
        {
            // Sent only when the mouse is released, so a drag sends a single final value.
            session.Property.Zoom = tbZoom.Value;
        }

        private void tbFocus_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control keys such as Backspace pass, so "-" cannot be typed; "Inf"
            // comes only from ShowFocusVal.
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        private void btnFocusShift_Click(object sender, EventArgs e)
        {
            // The button Tag carries the step as text; for example, "+5" parses to 5 and "-1" to
            // -1.
            int shift = int.Parse((string)((Button)sender).Tag);

            if (session == null)
            {
                return;
            }

            session.FocusShift(shift);
        }

        private void btnVideo_Click(object sender, EventArgs e)
        {
            // Starting sets the flag and the label; RealizeButtons then disables Shoot for the
            // duration of the recording.
            if (!isVideo)
            {
                session.StartVideo();
                isVideo = true;

                btnVideo.Text = "Stop video";

                RealizeButtons();
            }
            else
            {
                // StopVideo returns the recorded file's info, which feeds the save dialog.
                var fileInfo = session.StopVideo();
                isVideo = false;

                RealizeButtons();

                var dlg = new SaveFileDialog();

                dlg.FileName = fileInfo.name;
                dlg.Filter = "mov files (*.mov)|*.mov|All files (*.*)|*.*";
                dlg.RestoreDirectory = true;

                if (dlg.ShowDialog() == DialogResult.OK && session != null)
                {
                    // Called directly here, unlike the DownloadFileToAsync call used for photos.
                    session.DownloadFileTo(fileInfo.id, dlg.FileName, true);
                }


                // The label is reset whether or not the file was saved.
                btnVideo.Text = "Start video";
            }
        }

        private void btnPowerDown_Click(object sender, EventArgs e)
        {
            // Only sends the command; the session field and the controls are not changed here.
            session.PowerDown();
        }
    }
}
