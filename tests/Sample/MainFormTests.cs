/*
 * Runs the sample camera application's main form against two simulated cameras, A and B, through
 * its buttons, lists and message log. The constructor shows the form and waits until a
 * CameraManager lists at least one camera. Open answers the session dialog by camera name, clicks
 * Open Session and returns the session the form then holds. Later checks read camera properties
 * such as Focus and Zoom back from that session. Dispose closes any open session before disposing
 * the form, and dialogs are answered by handlers registered before the click that opens them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PS_SDK_Net;
using Sample;
using Xunit;

namespace Tests.Sample
{
    public class MainFormTests : IDisposable
    {
        readonly MainForm form;

        public MainFormTests()
        {
            form = new MainForm();
            form.Show();
            var manager = new CameraManager();
            // Without a listed camera, the session dialog would have nothing for Open to pick.
            Ui.WaitFor(() => manager.CameraList.Length >= 1);
        }

        public void Dispose()
        {
            var session = Ui.Field<Session>(form, "session");
            // The session field is null when no session was opened or after the camera powered
            // down.
            if (session != null)
                session.Close();
            form.Dispose();
        }

        T C<T>(string name) where T : Control
        {
            return Ui.Field<T>(form, name);
        }

        string Log { get { return C<TextBox>("tbMsgs").Text; } }

        void Click(string button)
        {
            var b = C<Button>(button);
            // PerformClick on a disabled button does nothing, so the enabled state is asserted
            // first and a failure names the button.
            Assert.True(b.Enabled, button + " enabled");
            b.PerformClick();
        }

        Session Open(string cameraName)
        {
            Ui.OnDialog(f => f is OpenSessionDlg, dlg =>
            {
                var list = (ListBox)Ui.Find(dlg, "lbCameras");
                // Single throws when no camera, or more than one, has the name, so a duplicate
                // simulated camera fails here.
                list.SelectedItem = list.Items.Cast<PSCameraInfo>().Single(c => c.name == cameraName);
                ((Button)Ui.Find(dlg, "btnOK")).PerformClick();
            });
            Click("btnOpenSession");
            return Ui.Field<Session>(form, "session");
        }

        /// <summary>Accepts the next save dialog with the given path.</summary>
        static void SaveAs(string path)
        {
            // The save dialog is matched by type name. The editable combo box takes the path and
            // the button labelled Save confirms it; Single throws if that layout differs.
            Ui.OnDialog(f => f.GetType().Name == "DialogForm", dlg =>
            {
                dlg.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                dlg.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
            });
        }

        [Fact]
        public void CameraListEventsAreLogged()
        {
            // Connection and the failed initialization of another camera both appear in the log
            // without any action.
            Ui.WaitFor(() => Log.Contains("Name: PowerShot Sim A"));
            Assert.Contains("CameraListChanged event: Connected", Log);
            Ui.WaitFor(() => Log.Contains("CameraInitializationError event:"));
        }

        [Fact]
        public void OpenSessionFillsPropertiesAndZoom()
        {
            var session = Open("PowerShot Sim A");
            Assert.NotNull(session);
            var names = C<ComboBox>("cbPropName");
            // Every available property is listed with the first selected. Camera A gives a zoom
            // range of 45 with ticks every 4, and Open Session is off while a session exists.
            Assert.Equal(session.Property.AvailableProperty.Count, names.Items.Count);
            Assert.Equal(0, names.SelectedIndex);
            Assert.Equal(45, C<TrackBar>("tbZoom").Maximum);
            Assert.Equal(4, C<TrackBar>("tbZoom").TickFrequency);
            Assert.False(C<Button>("btnOpenSession").Enabled);
        }

        [Fact]
        public void PropertyValueIsWrittenAndReported()
        {
            var session = Open("PowerShot Sim A");
            var names = C<ComboBox>("cbPropName");
            var values = C<ComboBox>("cbPropVal");
            names.SelectedItem = session.Property.AvailableProperty.Single(p => p.Prop == PSProp.ISO);
            Assert.True(values.Enabled);
            // Index 2 of the ISO values is 200; the change is written to the camera and then
            // logged.
            values.SelectedIndex = 2;
            Assert.Equal("200", session.Property.AvailableProperty.Single(p => p.Prop == PSProp.ISO).Value.Name);
            Ui.WaitFor(() => Log.Contains("Property: ISO"));

            names.SelectedItem = session.Property.AvailableProperty.Single(p => p.Prop == PSProp.ShootingMode);
            // ShootingMode disables the value list, so it cannot be changed here.
            Assert.False(values.Enabled);
        }

        [Fact]
        public void ZoomIsSentOnMouseUp()
        {
            var session = Open("PowerShot Sim A");
            var zoom = C<TrackBar>("tbZoom");
            zoom.Value = 20;
            // Setting Value alone sends nothing; the zoom is applied when the mouse-up handler
            // runs, which the test invokes by name.
            Ui.Call(form, "tbZoom_MouseUp", zoom, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.Equal(20, session.Property.Zoom);
            Ui.WaitFor(() => Log.Contains("ZoomChanged event"));
        }

        [Fact]
        public void FocusControlsSetShiftAndShowInfinity()
        {
            var session = Open("PowerShot Sim A");
            var focusText = C<TextBox>("tbFocus");
            // Set Focus is off until manual focus is turned on, and focus −1 is shown as Inf.
            Assert.False(C<Button>("btnSetFocus").Enabled);
            var manual = session.Property.AvailableProperty.Single(p => p.Prop == PSProp.FocusManual);
            C<ComboBox>("cbPropName").SelectedItem = manual;
            C<ComboBox>("cbPropVal").SelectedItem = manual.AvailableValues.Single(v => v.Name == "On");
            Assert.Equal("Inf", focusText.Text);

            focusText.Text = "40";
            Click("btnSetFocus");
            Assert.Equal(40, session.Property.Focus);
            Click("btnFocusShiftM5");
            Click("btnFocusShiftP1");
            // Traced: 40, then −5 gives 35, then +1 gives 36.
            Assert.Equal(36, session.Property.Focus);
            Ui.WaitFor(() => focusText.Text == "36");

            Click("btnSetInfinityFocus");
            Assert.Equal(-1, session.Property.Focus);
            Assert.Equal("Inf", focusText.Text);
            // Setting focus while the box shows Inf keeps −1.
            Click("btnSetFocus");
            Assert.Equal(-1, session.Property.Focus);
            Ui.WaitFor(() => Log.Contains("FocusChanged event"));

            // An empty box and a number above int.MaxValue both leave focus at −1 and reset the
            // text to Inf.
            foreach (var text in new[] { "", "99999999999" })
            {
                focusText.Text = text;
                Click("btnSetFocus");
                Assert.Equal(-1, session.Property.Focus);
                Assert.Equal("Inf", focusText.Text);
            }
        }

        [Fact]
        public void UpdateAeAfFocusesTheCamera()
        {
            var session = Open("PowerShot Sim A");
            Click("btnUpdateAeAf");
            // AE/AF moves the focus off infinity, and the text box then shows the new value.
            Assert.NotEqual(-1, session.Property.Focus);
            Ui.WaitFor(() => C<TextBox>("tbFocus").Text == session.Property.Focus.ToString());
        }

        [Fact]
        public void PreviewShowsFramesUntilDisabled()
        {
            Open("PowerShot Sim A");
            var preview = C<PictureBox>("pbPreview");
            Click("btnEnablePreview");
            Assert.False(C<Button>("btnEnablePreview").Enabled);
            // Frames arrive after enabling. Disabling clears the picture at once and re-enables
            // the Enable button.
            Ui.WaitFor(() => preview.Image != null);
            Click("btnDisablePreview");
            Assert.Null(preview.Image);
            Assert.True(C<Button>("btnEnablePreview").Enabled);
        }

        [Fact]
        public void ShootSavesThePictureWhereTheDialogSays()
        {
            Open("PowerShot Sim A");
            var path = Path.Combine(Path.GetTempPath(), "sample-shot-" + Guid.NewGuid() + ".jpg");
            // The save handler must be registered before Shoot, since the download path comes from
            // that dialog; the log then reports the same path.
            SaveAs(path);
            Click("btnShoot");
            Ui.WaitFor(() => Log.Contains("Download complete: " + path));
            using (var img = System.Drawing.Image.FromFile(path))
                Assert.Equal(1024, img.Width);
            File.Delete(path);
        }

        [Fact]
        public void VideoStartStopSavesTheClip()
        {
            Open("PowerShot Sim A");
            Click("btnVideo");
            Assert.Equal("Stop video", C<Button>("btnVideo").Text);
            Assert.False(C<Button>("btnShoot").Enabled);
            // Recording stays on for a moment so there is a clip to save. While recording, Shoot
            // is off and the video button offers Stop.
            Ui.Pump(300);
            var path = Path.Combine(Path.GetTempPath(), "sample-clip-" + Guid.NewGuid() + ".mov");
            SaveAs(path);
            Click("btnVideo");
            Assert.Equal("Start video", C<Button>("btnVideo").Text);
            Assert.True(C<Button>("btnShoot").Enabled);
            var data = File.ReadAllBytes(path);
            // Bytes 4 to 7 of the saved file must read ftyp, the box type at the start of an ISO
            // base media file.
            Assert.Equal("ftyp", System.Text.Encoding.ASCII.GetString(data, 4, 4));
            File.Delete(path);
        }

        /// <summary>Camera B has no video; powering it down ends the session and clears the lists.</summary>
        [Fact]
        public void PowerDownEndsTheSessionAndClearsTheLists()
        {
            // Camera B has no video and zoom ticks every 1. Powering down clears the session, logs
            // the disconnect, empties the lists and the focus box, and leaves only Open Session
            // enabled.
            Open("PowerShot Sim B");
            Assert.False(C<Button>("btnVideo").Enabled);
            Assert.Equal(1, C<TrackBar>("tbZoom").TickFrequency);
            Click("btnPowerDown");
            Ui.WaitFor(() => Ui.Field<Session>(form, "session") == null);
            Assert.Contains("CameraError event: CameraDisconnected", Log);
            Ui.WaitFor(() => Log.Contains("CameraListChanged event: Disconnected"));
            Assert.Empty(C<ComboBox>("cbPropName").Items);
            Assert.Empty(C<ComboBox>("cbPropVal").Items);
            Assert.Equal("", C<TextBox>("tbFocus").Text);
            Assert.True(C<Button>("btnOpenSession").Enabled);
            Assert.False(C<Button>("btnShoot").Enabled);
            Assert.False(C<Button>("btnPowerDown").Enabled);
        }

        [Fact]
        public void MessageLogKeepsTheLast100()
        {
            // 150 messages with only the last 100 kept: msg0 to msg49 drop out and the log runs
            // from msg50 to msg149.
            for (int i = 0; i < 150; i++)
                Ui.Call(form, "ShowMsg", "msg" + i + ";");
            var log = Log;
            Assert.DoesNotContain("msg49;", log);
            Assert.StartsWith("msg50;", log);
            Assert.EndsWith("msg149;", log);
        }

        [Fact]
        public void OpenSessionDlgNeedsAChoiceAndCancels()
        {
            using (var dlg = new OpenSessionDlg())
            {
                var list = (ListBox)Ui.Find(dlg, "lbCameras");
                // OK with no camera selected leaves the dialog open; Cancel then closes it with
                // Cancel.
                Ui.OnDialog(f => f == dlg, d =>
                {
                    list.SelectedIndex = -1;
                    ((Button)Ui.Find(d, "btnOK")).PerformClick();
                    Assert.True(d.Visible);
                    ((Button)Ui.Find(d, "btnCancel")).PerformClick();
                });
                Assert.Equal(DialogResult.Cancel, dlg.ShowDialog());
            }
        }

        [Fact]
        public void SecondProcessIsToldTheSdkRunsAndCloses()
        {
            // A live process's id in the lock file makes the new form treat the camera library as
            // already in use. It shows a message box and hides itself.
            var other = Process.Start(new ProcessStartInfo("sleep", "30") { UseShellExecute = false });
            var lockFile = Path.Combine(Path.GetTempPath(), "PS_SDK_Net.lock");
            File.WriteAllText(lockFile, other.Id.ToString());
            string shown = null;
            try
            {
                Ui.OnDialog(f => true, box =>
                {
                    // The message box's private string fields are searched for the one naming the
                    // library, to read the text it shows.
                    shown = box.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Select(fi => fi.GetValue(box) as string).FirstOrDefault(s => s != null && s.Contains("PS SDK"));
                    box.Close();
                });
                using (var second = new MainForm())
                {
                    second.Show();
                    Ui.WaitFor(() => !second.Visible);
                }
            }
            finally
            {
                other.Kill();
                File.Delete(lockFile);
            }
            Assert.Equal("PS SDK Already Running", shown);
        }
    }
}
