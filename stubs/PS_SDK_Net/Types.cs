// Stand-in for the camera SDK PS_SDK_Net: the plain types that the Sample calls.
using System;
using System.Collections.Generic;

namespace PS_SDK_Net
{
    public enum PSResult
    {
        OK,
        OtherInstanceAlreadyRunning,
        CameraDisconnected,
        CameraInitializationFailed,
        SessionClosed,
        InvalidParameter,
        FileNotFound,
        FileAlreadyExists,
        NotReady
    }

    public enum PSCameraConnectionState { Connected, Disconnected }

    public enum PSPreviewState { Off, StreamPreview }

    public enum PSProp { ShootingMode, ISO, WhiteBalance, ImageQuality, FocusManual }

    public delegate void CameraListChangedHandler(PSCameraInfo cameraInfo, PSCameraConnectionState state);
    public delegate void CameraInitializationErrorHandler(PSResult res, string camSystemId);
    public delegate void PropertyChangedHandler(PSProp prop);
    public delegate void CameraErrorHandler(PSResult err);

    public class PSException : Exception
    {
        public PSException(string message) : base(message) { }
    }

    public class PSResultException : PSException
    {
        public PSResultException(PSResult result) : base("PS SDK error: " + result)
        {
            Result = result;
        }

        public PSResult Result { get; private set; }
    }

    public class PSCameraInfo
    {
        public int id;
        public string name;
        public string psmVersion;
        public string systemId;
        public string serialNumber;

        public override string ToString() { return name; }
    }

    public class PSFileInfo
    {
        public int id;
        public string name;
    }

    public class ProperyValue
    {
        public ProperyValue(string name) { Name = name; }

        public string Name { get; private set; }

        public override string ToString() { return Name; }
    }

    /// <summary>One camera property; writing Value sends it to the camera, which reports PropertyChanged.</summary>
    public class Property
    {
        readonly Session session;
        ProperyValue value;

        internal Property(Session session, PSProp prop, bool isRW, params string[] values)
        {
            this.session = session;
            Prop = prop;
            this.isRW = isRW;
            var list = new List<ProperyValue>();
            foreach (var v in values)
                list.Add(new ProperyValue(v));
            AvailableValues = list.AsReadOnly();
            value = list[0];
        }

        public PSProp Prop { get; private set; }
        public bool isRW { get; private set; }
        public IList<ProperyValue> AvailableValues { get; private set; }

        public ProperyValue Value
        {
            get { return value; }
            set
            {
                session.CheckOpen();
                if (!isRW)
                    throw new PSResultException(PSResult.InvalidParameter);
                if (value == null || !AvailableValues.Contains(value))
                    throw new PSResultException(PSResult.InvalidParameter);
                if (value == this.value)
                    return;
                this.value = value;
                session.Raise(() => session.OnPropertyChanged(Prop));
            }
        }

        public override string ToString() { return Prop.ToString(); }
    }
}
