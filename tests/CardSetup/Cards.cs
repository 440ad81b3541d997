using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using CardReader;
using CardSetup;
using CardSetup.Utils;

namespace Tests.CardSetup
{
    /// <summary>Card stand-ins made for a test, with the format and diskpart stand-ins on PATH.</summary>
    public class Cards : IDisposable
    {
        public const long MiB = 1024 * 1024, GiB = 1024 * MiB;
        readonly string folder = Path.Combine(Path.GetTempPath(), "cards-" + Guid.NewGuid().ToString("N"));

        static Cards()
        {
            var tools = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "stubs", "CardReader", "path"));
            Environment.SetEnvironmentVariable("PATH", tools + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        }

        public MemoryCard Card(long size = 2 * GiB, string label = "CARD", string fileSystem = "FAT32")
        {
            return MemoryCard.Create(Path.Combine(folder, Guid.NewGuid().ToString("N")), size, label, fileSystem);
        }

        /// <summary>A photo by this camera; revision is the maker's note FirmwareRevision, 0x01000200 being "1.00 rev 2.00".</summary>
        public static string Photo(MemoryCard card, string name, string model, uint revision)
        {
            var path = card.GetPathOnDrive(name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var bmp = new Bitmap(32, 24))
                bmp.Save(path, ImageFormat.Jpeg);
            // The maker note is a little-endian TIFF IFD with one entry: entry count 1, tag 0x1E,
            // type 4 (LONG), value count 1, then the revision as its value and a zero next-IFD
            // offset.
            var note = Path.GetTempFileName();
            using (var w = new BinaryWriter(File.Create(note)))
            {
                w.Write((ushort)1);
                w.Write((ushort)0x1E);
                w.Write((ushort)4);
                w.Write(1u);
                w.Write(revision);
                w.Write(0u);
            }
            ExifTool("-Make=Canon", "-Model=" + model, path);
            ExifTool("-MakerNotes<=" + note, path);
            File.Delete(note);
            return path;
        }

        static void ExifTool(params string[] args)
        {
            // Each argument is wrapped in quotes, and the call waits for exiftool to exit so the
            // photo is finished before Photo goes on.
            var p = Process.Start(new ProcessStartInfo("exiftool", "-q -overwrite_original \"" + string.Join("\" \"", args) + "\"") { UseShellExecute = false });
            p.WaitForExit();
        }

        public static Formatter Formatter(IDriveInfo card)
        {
            return new Formatter(card, new Future<IExifTool>(() => new ExifTool()), new FirmwareManager());
        }

        public void Dispose()
        {
            // Tests change these static switches directly or through ParseArguments; without this
            // reset they would carry over into the next test.
            Program.Fat16Volume2Gb = false;
            Program.NoFormat = false;
            Program.ClusterSize = null;
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }
    }
}
