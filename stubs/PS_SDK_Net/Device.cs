// Stand-in for the cameras behind the camera SDK PS_SDK_Net (a device). Two simulated cameras
// connect a moment after the first CameraManager starts; a third device fails to initialize.
// Their state lives for the process, as real cameras outlive the objects that talk to them.
// Only one process may hold the SDK: a lock file in the temp folder names the holder's process id.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace PS_SDK_Net
{
    internal class SimCamera
    {
        public PSCameraInfo Info;
        public int MaxZoom;
        public bool VideoSupported;
        public volatile bool Connected;
        public Session Session;
    }

    internal static class Device
    {
        static readonly object sync = new object();
        static readonly List<CameraManager> managers = new List<CameraManager>();
        static bool started;

        public static readonly SimCamera[] Cameras =
        {
            new SimCamera { MaxZoom = 45, VideoSupported = true, Info = new PSCameraInfo { id = 1, name = "PowerShot Sim A", psmVersion = "1.2", systemId = "USB\\SIM_0001", serialNumber = "A0001" } },
            new SimCamera { MaxZoom = 8, VideoSupported = false, Info = new PSCameraInfo { id = 2, name = "PowerShot Sim B", psmVersion = "1.0", systemId = "USB\\SIM_0002", serialNumber = "B0002" } },
        };

        const string FailingSystemId = "USB\\SIM_0003";

        /// <summary>Milliseconds to wait before the cameras appear, so a program can show its window first.</summary>
        public static int ConnectDelayMs = 300;

        public static string LockFilePath
        {
            get { return Path.Combine(Path.GetTempPath(), "PS_SDK_Net.lock"); }
        }

        public static void Acquire()
        {
            int self = Process.GetCurrentProcess().Id;
            lock (sync)
            {
                if (File.Exists(LockFilePath))
                {
                    int holder;
                    if (int.TryParse(File.ReadAllText(LockFilePath).Trim(), out holder) && holder != self && IsAlive(holder))
                        throw new PSResultException(PSResult.OtherInstanceAlreadyRunning);
                }
                File.WriteAllText(LockFilePath, self.ToString());
            }
        }

        static bool IsAlive(int pid)
        {
            try
            {
                return !Process.GetProcessById(pid).HasExited;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        public static void Attach(CameraManager manager)
        {
            bool first;
            lock (sync)
            {
                managers.Add(manager);
                first = !started;
                started = true;
            }
            // The first manager powers the cameras up; a later one is told of those still connected.
            new Thread(() =>
            {
                Thread.Sleep(ConnectDelayMs);
                foreach (var camera in Cameras)
                {
                    if (first)
                        camera.Connected = true;
                    if (camera.Connected)
                        manager.OnCameraListChanged(camera.Info, PSCameraConnectionState.Connected);
                }
                manager.OnCameraInitializationError(PSResult.CameraInitializationFailed, FailingSystemId);
            }) { IsBackground = true }.Start();
        }

        static CameraManager[] Managers()
        {
            lock (sync)
                return managers.ToArray();
        }

        public static void SetConnected(SimCamera camera, bool connected)
        {
            camera.Connected = connected;
            foreach (var m in Managers())
                m.OnCameraListChanged(camera.Info, connected ? PSCameraConnectionState.Connected : PSCameraConnectionState.Disconnected);
        }
    }
}
