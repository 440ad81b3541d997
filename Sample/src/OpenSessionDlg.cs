/*
 * Fills a list box with the cameras from a new CameraManager and selects the first one. OK, Enter
 * or a double-click stores the chosen camera's id and closes the dialog with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using PS_SDK_Net;

namespace Sample
{
    /// <summary>
    /// Lists the cameras that the SDK reports; OK closes with the chosen camera in SelectedCameraId.
    /// </summary>
    public partial class OpenSessionDlg : Form
    {
        public OpenSessionDlg()
        {
            InitializeComponent();

            foreach (var camera in new CameraManager().CameraList)
            {
                lbCameras.Items.Add(camera);
            }
            if (lbCameras.Items.Count > 0)
            {
                lbCameras.SelectedIndex = 0;
            }
        }

        public int SelectedCameraId { get; private set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            var camera = lbCameras.SelectedItem as PSCameraInfo;
            // With nothing selected, as when the list is empty, OK does nothing and the dialog
            // stays open.
            if (camera == null)
            {
                return;
            }

            SelectedCameraId = camera.id;
            DialogResult = DialogResult.OK;
        }
    }
}
