using System;
using System.IO;
using System.Linq;
using System.Text;
using CardReader;
using CardSetup;
using Xunit;

namespace Tests.CardSetup
{
    public class FormatterTests : IDisposable
    {
        const string A1400 = "Canon PowerShot A1400";
        readonly Cards cards = new Cards();

        public void Dispose()
        {
            cards.Dispose();
        }

        /// <summary>
        /// Returns length ASCII characters of the card's boot sector, starting at offset, so the
        /// marks the Formatter writes can be compared as text.
        /// </summary>
        static string Mark(MemoryCard card, int offset, int length)
        {
            return Encoding.ASCII.GetString(card.ReadBootSector(), offset, length);
        }

        [Fact]
        public void AnalyzeCardReadsTheCameraAndPlansTheFormat()
        {
            var card = cards.Card(2 * Cards.GiB);
            Cards.Photo(card, "DCIM/100CANON/IMG_0001.JPG", "Canon PowerShot SX40 IS", 0x01000400);
            Cards.Photo(card, "DCIM/100CANON/IMG_0002.JPG", A1400, 0x01000200);
            // The SX40 photo is made a day older, and the camera expected is the A1400 of the
            // newer photo. Its revision 0x01000200 must come back as "1.00 rev 2.00".
            File.SetCreationTime(card.GetPathOnDrive("DCIM/100CANON/IMG_0001.JPG"), DateTime.Now.AddDays(-1));
            var f = Cards.Formatter(card);
            f.AnalyzeCard();

            Assert.True(f.IsJpegFound);
            Assert.True(f.IsCameraDetected);
            Assert.Equal(A1400, f.CameraModel);
            Assert.Equal("1.00 rev 2.00", f.FirmwareRevision);
            Assert.True(f.IsFirmwareSupported);
            Assert.Equal("A1400_100B", f.BundleName);
            Assert.Equal(Formatter.SizeCheckResult.Normal, f.DriveSizeCheckResult);
            // A 2 GiB card with a supported camera gets FAT16, no cluster size and the FAT16 mark
            // offset. The photos count as extra files.
            Assert.Equal(Formatter.FAT16, f.FormatFileSystem);
            Assert.Equal("", f.FormatClusterSize);
            Assert.Equal(Formatter.BootableMarkOffsetFAT16, f.PSmodBootableMarkOffset);
            Assert.False(f.IsPSmodBootable);
            Assert.True(f.DriveHasExtraFiles);
            Assert.False(f.CreateVolume);
        }

        [Fact]
        public void CardWithoutJpegIsNotDetected()
        {
            var card = cards.Card();
            File.WriteAllText(card.GetPathOnDrive("MVI_0001.AVI"), "clip");
            var f = Cards.Formatter(card);
            f.AnalyzeCard();
            Assert.False(f.IsJpegFound);
            Assert.False(f.IsCameraDetected);
            Assert.False(f.IsFirmwareSupported);
            // With no camera the plan is FAT32, even at the default 2 GiB where the A1400 above
            // got FAT16. The AVI alone counts as an extra file.
            Assert.Equal(Formatter.FAT32, f.FormatFileSystem);
            Assert.True(f.DriveHasExtraFiles);
        }

        [Fact]
        public void UnknownCameraIsOverriddenButADetectedOneIsNot()
        {
            var card = cards.Card(8 * Cards.GiB);
            Cards.Photo(card, "IMG_0001.JPG", "Canon PowerShot X1", 0x01000100);
            var f = Cards.Formatter(card);
            f.AnalyzeCard();
            Assert.True(f.IsCameraDetected);
            Assert.False(f.IsFirmwareSupported);
            // A camera read from a photo can't be overridden, even when its firmware is
            // unsupported. Removing the photo and analysing again allows the override.
            Assert.Throws<ApplicationException>(() => f.OverrideCameraModel(A1400, "1.00 rev 2.00"));

            File.Delete(card.GetPathOnDrive("IMG_0001.JPG"));
            f.AnalyzeCard();
            var choice = f.Firmwares.First(fw => fw.BundleName == "A1400_100B");
            f.OverrideCameraModel(choice.Model, choice.Revision);
            Assert.True(f.IsCameraOverridden);
            Assert.True(f.IsFirmwareSupported);
            // 8 GiB is Large for the A1400, so a separate volume is planned and the FAT32 mark
            // offset applies.
            Assert.Equal(Formatter.SizeCheckResult.Large, f.DriveSizeCheckResult);
            Assert.True(f.CreateVolume);
            Assert.Equal(Formatter.BootableMarkOffsetFAT32, f.PSmodBootableMarkOffset);
        }

        [Fact]
        public void CardNotReadyFailsTheAnalysis()
        {
            var card = cards.Card();
            card.Set("ready", "false");
            var e = Assert.Throws<ApplicationException>(() => Cards.Formatter(card).AnalyzeCard());
            Assert.Contains(card.Name, e.Message);
        }

        [Fact]
        public void FormatDriveFormatsOrSkipsAndWritesVerReqForCanonLabels()
        {
            var card = cards.Card(2 * Cards.GiB, Formatter.CanonDc);
            Cards.Photo(card, "IMG_0001.JPG", A1400, 0x01000200);
            var f = Cards.Formatter(card);
            f.AnalyzeCard();
            f.FormatDrive();
            Assert.Equal("FAT16", card.FileSystem);
            Assert.Equal(Formatter.CanonDc, card.VolumeLabel);
            // Because the label is CanonDc, only the request file is left in the root: the photo
            // is gone and the label is kept.
            Assert.Equal(new[] { Formatter.ReqFileName }, Directory.GetFiles(card.RootDirectoryPath).Select(Path.GetFileName));

            // With NoFormat set, a second FormatDrive must leave the files in place.
            Program.NoFormat = true;
            File.WriteAllText(card.GetPathOnDrive("keep.txt"), "");
            f.FormatDrive();
            Assert.True(File.Exists(card.GetPathOnDrive("keep.txt")));
        }

        [Fact]
        public void FormatDriveCreatesASmallerVolumeForALargeCard()
        {
            var card = cards.Card(8 * Cards.GiB, "BIG");
            Cards.Photo(card, "IMG_0001.JPG", A1400, 0x01000200);
            var f = Cards.Formatter(card);
            f.AnalyzeCard();
            Assert.True(f.CreateVolume);
            f.FormatDrive();
            // On the 8 GiB card the A1400 gets a 4095 MiB FAT32 volume with 32K clusters. With a
            // label other than CanonDc, no file is left in the root.
            Assert.Equal(4095 * Cards.MiB, card.TotalSize);
            Assert.Equal("FAT32", card.FileSystem);
            Assert.Equal("32K", card.Get("cluster"));
            Assert.Equal("BIG", card.VolumeLabel);
            Assert.Empty(Directory.GetFiles(card.RootDirectoryPath));
        }

        [Fact]
        public void FormatOfALockedCardFails()
        {
            var card = cards.Card();
            card.Set("locked", "true");
            var f = Cards.Formatter(card);
            f.AnalyzeCard();
            // A locked card can still be analysed, but both writes to it must throw.
            Assert.False(f.IsCardWriteable);
            Assert.Throws<ApplicationException>(() => f.FormatDrive());
            Assert.Throws<ApplicationException>(() => f.SetPSmodBootable());
        }

        [Fact]
        public void WritingTheModuleUploadsFilesRegistryAndMarks()
        {
            var card = cards.Card();
            Cards.Photo(card, "IMG_0001.JPG", A1400, 0x01000200);
            var f = Cards.Formatter(card);
            f.AnalyzeCard();
            // Counts ExtractProgress events; at least one is expected by the time UploadCommon
            // returns.
            int progress = 0;
            f.ExtractProgress += (s, e) => progress++;
            f.FormatDrive();
            f.UploadCommon();
            Assert.True(Directory.Exists(card.GetPathOnDrive("PSm")));
            Assert.True(progress > 0);
            f.UploadBundle();
            Assert.Contains("A1400_100B", File.ReadAllText(card.GetPathOnDrive("DISKBOOT.BIN")));
            f.UploadRegistryFile();
            using (var reader = new BinaryReader(File.OpenRead(card.GetPathOnDrive("PSm", "config.dat"))))
            {
                // config.dat is read back through RegistryFile.ReadFrom and must hold the analysed
                // model, bundle name and file system, with CardId.Empty as the id.
                var file = RegistryFile.ReadFrom(reader);
                Assert.Equal(A1400, file.CameraModel);
                Assert.Equal("A1400_100B", file.PSmodVersion);
                Assert.Equal(Formatter.FAT16, file.FormatFileSystem);
                Assert.Equal(CardId.Empty, file.CardId);
            }
            f.SetPSmodBootable();
            f.SetScriptMarkInBootSector();
            // BOOTDISK goes at the FAT16 mark offset and SCRIPT at 0x1F0. 0x36 is the FAT12/16
            // file-system type field of the boot sector, which must still read FAT16.
            Assert.Equal("BOOTDISK", Mark(card, Formatter.BootableMarkOffsetFAT16, 8));
            Assert.Equal("SCRIPT", Mark(card, 0x1F0, 6));
            Assert.Equal("FAT16", Mark(card, 0x36, 5));

            Cards.Photo(card, "IMG_0002.JPG", A1400, 0x01000200);
            // A fresh Formatter, made after another photo is added, must read the bootable mark
            // back from the card.
            var again = Cards.Formatter(card);
            again.AnalyzeCard();
            Assert.True(again.IsPSmodBootable);

            // The success file starts absent, then appears after CreateSuccessFile and is gone
            // after DeleteSuccessFile.
            Assert.False(f.IsSuccessFileExists());
            f.CreateSuccessFile();
            Assert.True(f.IsSuccessFileExists());
            f.DeleteSuccessFile();
            Assert.False(f.IsSuccessFileExists());
        }

        [Fact]
        public void UploadBundleFailsForAFirmwareWithoutBundle()
        {
            var card = cards.Card();
            Cards.Photo(card, "IMG_0001.JPG", "Canon PowerShot X1", 0x01000100);
            var f = Cards.Formatter(card);
            f.AnalyzeCard();
            // An unknown camera has no bundle, so uploading one must throw; any exception type
            // passes.
            Assert.ThrowsAny<Exception>(() => f.UploadBundle());
        }

        [Fact]
        public void UploadDumperWritesTheScripts()
        {
            var card = cards.Card();
            var f = Cards.Formatter(card);
            // UploadDumper works without AnalyzeCard and writes extend.m and script.req to the
            // root.
            f.UploadDumper();
            Assert.True(File.Exists(card.GetPathOnDrive("extend.m")));
            Assert.True(File.Exists(card.GetPathOnDrive("script.req")));
        }

        [Fact]
        public void SizeClassesAndFileSystemsAtTheirBounds()
        {
            // Each case gives card size, size class, bundle and file system. 16 MiB is the
            // smallest Normal size. The A1400 keeps FAT16 up to exactly 2 GiB and gets FAT32 one
            // byte over. The A495 keeps FAT16 up to 4 GiB - 1 and turns Large, with FAT32, at 4
            // GiB.
            var cases = new[]
            {
                Tuple.Create(16 * Cards.MiB - 1, Formatter.SizeCheckResult.NotEnoughSize, "A1400_100B", Formatter.FAT16),
                Tuple.Create(16 * Cards.MiB, Formatter.SizeCheckResult.Normal, "A1400_100B", Formatter.FAT16),
                Tuple.Create(2 * Cards.GiB, Formatter.SizeCheckResult.Normal, "A1400_100B", Formatter.FAT16),
                Tuple.Create(2 * Cards.GiB + 1, Formatter.SizeCheckResult.Normal, "A1400_100B", Formatter.FAT32),
                Tuple.Create(4 * Cards.GiB - 1, Formatter.SizeCheckResult.Normal, "A495_100E", Formatter.FAT16),
                Tuple.Create(4 * Cards.GiB, Formatter.SizeCheckResult.Large, "A495_100E", Formatter.FAT32),
            };
            foreach (var c in cases)
            {
                // Each card has no photo, so no camera is detected and the override from the
                // firmware list is allowed.
                var card = cards.Card(c.Item1);
                var f = Cards.Formatter(card);
                f.AnalyzeCard();
                var fw = f.Firmwares.First(x => x.BundleName == c.Item3);
                f.OverrideCameraModel(fw.Model, fw.Revision);
                Assert.Equal(c.Item2, f.DriveSizeCheckResult);
                Assert.Equal(c.Item4, f.FormatFileSystem);
                // In these cases a FAT32 plan comes with 32K clusters and a FAT16 plan with an
                // empty cluster size.
                Assert.Equal(c.Item4 == Formatter.FAT32 ? "32K" : "", f.FormatClusterSize);
            }
        }

        [Fact]
        public void SwitchesForceFat16AndTheClusterSize()
        {
            // --fat16-2gb forces FAT16 even for the SX40, which supports a large volume, and
            // --cluster-size sets 16K clusters.
            Program.ParseArguments(new[] { "--fat16-2gb", "--cluster-size=16K" });
            var card = cards.Card(8 * Cards.GiB);
            Cards.Photo(card, "IMG_0001.JPG", "Canon PowerShot SX40 IS", 0x01000400);
            var f = Cards.Formatter(card);
            f.AnalyzeCard();
            Assert.Equal(Formatter.FAT16, f.FormatFileSystem);
            Assert.Equal("16K", f.FormatClusterSize);
            Assert.True(f.CreateVolume);
            f.FormatDrive();
            // The forced FAT16 volume is 2047 MiB on the 8 GiB card.
            Assert.Equal(2047 * Cards.MiB, card.TotalSize);
            Assert.Equal("FAT16", card.FileSystem);
        }

        [Fact]
        public void FirmwareManagerAnswersFromTheTable()
        {
            var m = new FirmwareManager();
            // The table has 43 firmwares. An unknown revision of a known model gives null bundle
            // data and makes GetBundleName throw.
            Assert.Equal(43, m.Firmwares.Count());
            Assert.True(m.IsFirmwareSupported(A1400, "1.00 rev 2.00"));
            Assert.False(m.IsFirmwareSupported(A1400, "9.99 rev 9.00"));
            Assert.False(m.SupportsLargeVolume(A1400, "1.00 rev 2.00"));
            Assert.True(m.SupportsLargeVolume("Canon PowerShot SX40 IS", "1.00 rev 9.00"));
            Assert.NotEmpty(m.GetWarning("Canon PowerShot SX40 IS", "1.00 rev 9.00"));
            Assert.Empty(m.GetWarning(A1400, "1.00 rev 2.00"));
            Assert.NotNull(m.ReadBundleData(A1400, "1.00 rev 2.00"));
            Assert.Null(m.ReadBundleData(A1400, "9.99 rev 9.00"));
            Assert.Throws<ApplicationException>(() => m.GetBundleName(A1400, "9.99 rev 9.00"));
            // ToString gives the model, then ", firmware " and the revision.
            Assert.Equal(A1400 + ", firmware 1.00 rev 2.00", m.Firmwares.First(f => f.BundleName == "A1400_100B").ToString());
        }

        [Fact]
        public void RegistryFileRoundTripsThroughItsBinaryForm()
        {
            var file = new RegistryFile
            {
                CardId = new CardId("card-1"), FormatFileSystem = Formatter.FAT32, IsJpegFound = true, IsCameraDetected = true,
                IsFirmwareSupported = false, CameraModel = A1400, FirmwareRevision = "1.00 rev 2.00", PSmodVersion = "A1400_100B"
            };
            var stream = new MemoryStream();
            file.WriteTo(new BinaryWriter(stream));
            stream.Position = 0;
            var read = RegistryFile.ReadFrom(new BinaryReader(stream));
            // The whole object is compared, and CreationTime is also checked on its own: it must
            // come back unchanged and as UTC.
            Assert.Equal(file, read);
            Assert.Equal(file.CreationTime, read.CreationTime);
            Assert.Equal(DateTimeKind.Utc, read.CreationTime.Kind);

            // Versions with two and three parts must both round trip, so a Version with no build
            // number (Build -1) comes back as it was.
            foreach (var version in new[] { new Version(1, 2), new Version(1, 2, 3) })
            {
                var versionStream = new MemoryStream();
                new BinaryWriter(versionStream).Write(version);
                versionStream.Position = 0;
                Assert.Equal(version, new BinaryReader(versionStream).ReadVersion());
            }
        }
    }
}
