// Stand-in for the camera SDK PS_SDK_Net: a session with one simulated camera. Its state (properties,
// zoom, focus, preview, shots and video) is kept here; frames and files are drawn from that state.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace PS_SDK_Net
{
    public class Session
    {
        public const int MaxFocus = 100;

        readonly SimCamera camera;
        readonly Dictionary<int, byte[]> files = new Dictionary<int, byte[]>();
        readonly List<byte[]> videoFrames = new List<byte[]>();
        readonly Timer previewTimer;
        PSPreviewState previewState = PSPreviewState.Off;
        bool recording;
        bool closed;
        int nextFileId = 1;

        internal Session(SimCamera camera)
        {
            if (camera.Session != null)
                throw new PSResultException(PSResult.NotReady);
            this.camera = camera;
            camera.Session = this;
            Property = new SessionProperty(this, camera.MaxZoom);
            previewTimer = new Timer(_ => PreviewTick());
        }

        public event Action NewPreviewFrame;
        public event Action PropertyListChanged;
        public event PropertyChangedHandler PropertyChanged;
        public event Action ZoomChanged;
        public event Action FocusChanged;
        public event CameraErrorHandler CameraError;

        public SessionProperty Property { get; private set; }

        public bool VideoSupported { get { return camera.VideoSupported; } }

        public PSPreviewState PreviewState
        {
            get { return previewState; }
            set
            {
                CheckOpen();
                previewState = value;
                previewTimer.Change(value == PSPreviewState.StreamPreview ? 100 : Timeout.Infinite, 100);
            }
        }

        public void Close()
        {
            if (closed)
                return;
            closed = true;
            previewTimer.Dispose();
            camera.Session = null;
        }

        internal void CheckOpen()
        {
            if (closed)
                throw new PSResultException(PSResult.SessionClosed);
            if (!camera.Connected)
                throw new PSResultException(PSResult.CameraDisconnected);
        }

        /// <summary>Events come from another thread, as the device's do.</summary>
        internal void Raise(Action raise)
        {
            Task.Run(() =>
            {
                if (!closed)
                    raise();
            });
        }

        internal void OnPropertyChanged(PSProp prop)
        {
            var h = PropertyChanged; if (h != null) h(prop);
        }

        internal void OnZoomChanged()
        {
            var h = ZoomChanged; if (h != null) h();
        }

        internal void OnFocusChanged()
        {
            var h = FocusChanged; if (h != null) h();
        }

        void PreviewTick()
        {
            if (closed || !camera.Connected)
                return;
            if (recording)
                lock (videoFrames)
                    videoFrames.Add(Jpeg(DrawFrame(320, 240)));
            var h = NewPreviewFrame;
            if (h != null && previewState == PSPreviewState.StreamPreview)
                h();
        }

        public Image GetPreviewFrame()
        {
            CheckOpen();
            if (previewState != PSPreviewState.StreamPreview)
                throw new PSResultException(PSResult.NotReady);
            return DrawFrame(640, 480);
        }

        /// <summary>A picture of what the camera sees: its name, zoom and focus, a scene scaled by the zoom.</summary>
        Bitmap DrawFrame(int width, int height)
        {
            var bmp = new Bitmap(width, height);
            using (var g = Graphics.FromImage(bmp))
            using (var font = new Font(FontFamily.GenericSansSerif, height / 36f))
            {
                g.Clear(Color.SteelBlue);
                float scale = 1 + (float)Property.Zoom / Math.Max(1, camera.MaxZoom);
                float r = height / 4f * scale;
                g.FillEllipse(Brushes.Gold, width / 2f - r, height / 2f - r, 2 * r, 2 * r);
                int focus = Property.Focus;
                string text = string.Format("{0}  zoom {1}/{2}  focus {3}  {4:HH:mm:ss.f}", camera.Info.name,
                    Property.Zoom, camera.MaxZoom, focus == -1 ? "inf" : focus.ToString(), DateTime.Now);
                g.DrawString(text, font, Brushes.White, 4, 4);
            }
            return bmp;
        }

        static byte[] Jpeg(Bitmap bmp)
        {
            using (bmp)
            using (var ms = new MemoryStream())
            {
                bmp.Save(ms, ImageFormat.Jpeg);
                return ms.ToArray();
            }
        }

        PSFileInfo Store(string extension, byte[] data)
        {
            lock (files)
            {
                int id = nextFileId++;
                files[id] = data;
                return new PSFileInfo { id = id, name = string.Format("IMG_{0:0000}.{1}", id, extension) };
            }
        }

        public void ShootAsync(Action<PSFileInfo> completed)
        {
            CheckOpen();
            Task.Run(() =>
            {
                var info = Store("JPG", Jpeg(DrawFrame(1024, 768)));
                completed(info);
            });
        }

        public void DownloadFileTo(int fileId, string path, bool overwrite)
        {
            CheckOpen();
            byte[] data;
            lock (files)
                if (!files.TryGetValue(fileId, out data))
                    throw new PSResultException(PSResult.FileNotFound);
            if (!overwrite && File.Exists(path))
                throw new PSResultException(PSResult.FileAlreadyExists);
            File.WriteAllBytes(path, data);
        }

        public void DownloadFileToAsync(int fileId, string path, bool overwrite, Action completed)
        {
            CheckOpen();
            Task.Run(() =>
            {
                DownloadFileTo(fileId, path, overwrite);
                completed();
            });
        }

        /// <summary>Auto exposure and focus: without manual focus the camera focuses on its scene, nearer as it zooms in.</summary>
        public void UpdateAEAF()
        {
            CheckOpen();
            if (!Property.IsManualFocus)
                Property.SetFocus(MaxFocus - Property.Zoom * MaxFocus / Math.Max(1, camera.MaxZoom) / 2);
        }

        public void FocusShift(int shift)
        {
            CheckOpen();
            int focus = Property.Focus == -1 ? MaxFocus : Property.Focus;
            Property.Focus = Math.Max(0, Math.Min(MaxFocus, focus + shift));
        }

        public void StartVideo()
        {
            CheckOpen();
            if (!camera.VideoSupported)
                throw new PSResultException(PSResult.InvalidParameter);
            lock (videoFrames)
                videoFrames.Clear();
            recording = true;
            previewTimer.Change(0, 100);
        }

        /// <summary>The clip is a QuickTime file: an ftyp atom, then an mdat atom of the recorded JPEG frames.</summary>
        public PSFileInfo StopVideo()
        {
            CheckOpen();
            if (!recording)
                throw new PSResultException(PSResult.NotReady);
            recording = false;
            if (previewState == PSPreviewState.Off)
                previewTimer.Change(Timeout.Infinite, Timeout.Infinite);
            byte[][] frames;
            lock (videoFrames)
            {
                if (videoFrames.Count == 0)
                    videoFrames.Add(Jpeg(DrawFrame(320, 240)));
                frames = videoFrames.ToArray();
            }
            using (var ms = new MemoryStream())
            {
                WriteAtom(ms, "ftyp", System.Text.Encoding.ASCII.GetBytes("qt  \0\0\0\0qt  "));
                WriteAtom(ms, "mdat", frames.SelectMany(f => f).ToArray());
                return Store("MOV", ms.ToArray());
            }
        }

        static void WriteAtom(Stream s, string type, byte[] body)
        {
            int size = body.Length + 8;
            s.Write(new[] { (byte)(size >> 24), (byte)(size >> 16), (byte)(size >> 8), (byte)size }, 0, 4);
            s.Write(System.Text.Encoding.ASCII.GetBytes(type), 0, 4);
            s.Write(body, 0, body.Length);
        }

        /// <summary>The camera switches off: the session gets CameraError, the managers a Disconnected camera.</summary>
        public void PowerDown()
        {
            CheckOpen();
            previewTimer.Change(Timeout.Infinite, Timeout.Infinite);
            Device.SetConnected(camera, false);
            var h = CameraError;
            if (h != null)
                Task.Run(() => h(PSResult.CameraDisconnected));
        }
    }

    /// <summary>The session's properties, zoom and focus (-1 is infinity).</summary>
    public class SessionProperty
    {
        readonly Session session;
        int zoom;
        int focus = -1;

        internal SessionProperty(Session session, int maxZoom)
        {
            this.session = session;
            MaxZoom = maxZoom;
            AvailableProperty = new List<Property>
            {
                new Property(session, PSProp.ShootingMode, false, "Auto"),
                new Property(session, PSProp.ISO, true, "Auto", "100", "200", "400", "800"),
                new Property(session, PSProp.WhiteBalance, true, "Auto", "Daylight", "Cloudy", "Tungsten"),
                new Property(session, PSProp.ImageQuality, true, "Fine", "Normal"),
                new Property(session, PSProp.FocusManual, true, "Off", "On"),
            }.AsReadOnly();
        }

        public IList<Property> AvailableProperty { get; private set; }

        public int MaxZoom { get; private set; }

        internal bool IsManualFocus
        {
            get { return AvailableProperty.First(p => p.Prop == PSProp.FocusManual).Value.Name == "On"; }
        }

        public int Zoom
        {
            get { return zoom; }
            set
            {
                session.CheckOpen();
                if (value < 0 || value > MaxZoom)
                    throw new PSResultException(PSResult.InvalidParameter);
                zoom = value;
                session.Raise(session.OnZoomChanged);
            }
        }

        public int Focus
        {
            get { return focus; }
            set
            {
                session.CheckOpen();
                SetFocus(Math.Max(-1, Math.Min(Session.MaxFocus, value)));
            }
        }

        internal void SetFocus(int value)
        {
            focus = value;
            session.Raise(session.OnFocusChanged);
        }
    }
}
