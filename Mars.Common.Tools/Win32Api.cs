/*
 * Wraps the Windows CreateFileW call so that callers pass .NET FileAccess, FileShare and FileMode
 * values and get back a SafeFileHandle. The public method turns the access flags into generic
 * access rights and passes the other arguments straight through.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace Mars.Common.Tools
{
    /// <summary>Windows API calls; they work on Windows only.</summary>
    public static class Win32Api
    {
        private const uint GenericRead = 0x80000000;
        private const uint GenericWrite = 0x40000000;

        [DllImport("kernel32.dll", EntryPoint = "CreateFileW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern SafeFileHandle CreateFileNative(string fileName, uint desiredAccess, uint shareMode,
            IntPtr securityAttributes, uint creationDisposition, uint flagsAndAttributes, IntPtr templateFile);

        /// <summary>Opens a file or device; FileMode values are the Windows creation dispositions.</summary>
        public static SafeFileHandle CreateFile(string fileName, FileAccess access, FileShare share, int securityAttributes,
            FileMode mode, int flagsAndAttributes, int templateFile)
        {
            // FileAccess is 1, 2 or 3, so it cannot be cast directly. ReadWrite sets both bits and
            // gives 0xC0000000.
            uint desiredAccess = ((access & FileAccess.Read) != 0 ? GenericRead : 0) | ((access & FileAccess.Write) != 0 ? GenericWrite : 0);
            // FileShare values equal the Windows share flags, and FileMode values 1 to 5 equal
            // CREATE_NEW through TRUNCATE_EXISTING, so both are cast unchanged. A failure comes
            // back as an invalid handle with the error code kept for Marshal.GetLastWin32Error.
            return CreateFileNative(fileName, desiredAccess, (uint)share, new IntPtr(securityAttributes), (uint)mode,
                (uint)flagsAndAttributes, new IntPtr(templateFile));
        }
    }
}
