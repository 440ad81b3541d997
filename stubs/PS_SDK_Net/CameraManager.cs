// Stand-in for the camera SDK PS_SDK_Net: the camera manager over the simulated cameras of Device.cs.
using System;
using System.Linq;
using System.Threading.Tasks;

namespace PS_SDK_Net
{
    public class CameraManager
    {
        /// <summary>Throws PSResultException(OtherInstanceAlreadyRunning) while another process holds the SDK.</summary>
        public CameraManager()
        {
            Device.Acquire();
            Device.Attach(this);
        }

        public event CameraListChangedHandler CameraListChanged;
        public event CameraInitializationErrorHandler CameraInitializationError;

        public PSCameraInfo[] CameraList
        {
            get { return Device.Cameras.Where(c => c.Connected).Select(c => c.Info).ToArray(); }
        }

        public Session OpenSession(int cameraId)
        {
            var camera = Device.Cameras.FirstOrDefault(c => c.Info.id == cameraId && c.Connected);
            if (camera == null)
                throw new PSResultException(PSResult.CameraDisconnected);
            return new Session(camera);
        }

        internal void OnCameraListChanged(PSCameraInfo info, PSCameraConnectionState state)
        {
            var handler = CameraListChanged;
            if (handler != null)
                Task.Run(() => handler(info, state));
        }

        internal void OnCameraInitializationError(PSResult res, string systemId)
        {
            var handler = CameraInitializationError;
            if (handler != null)
                Task.Run(() => handler(res, systemId));
        }
    }
}
