/*
 * Tests the image processor's face-based crop, colour lookup tables, resizing and rounded corners,
 * plus the dialog flow of InstantProcessImage and Configure. Settings outlive a single
 * ImageProcessor: a value saved as default or in Configure is read back by a new instance. For
 * that reason the constructor and Dispose both reset them through a throwaway 40×40 processor.
 * Each test instance works on its own temp JPEG, deleted in Dispose. Dialogs are answered by
 * handlers registered with OnForm before the call that opens them.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Emgu.CV;
using Emgu.CV.Structure;
using ImageProcessorModule;
using Xunit;

namespace Tests.ImageProcessorModule
{
    /// <summary>Each test starts and ends with the default settings.</summary>
    public class ImageProcessorTests : IDisposable
    {
        /// <summary>
        /// The semi-automatic test copies this installed sample photo and relies on a face being
        /// found in it, so the file must exist on the machine.
        /// </summary>
        const string FacePhoto = "/usr/share/doc/opencv-doc/examples/data/messi5.jpg";
        /// <summary>
        /// The Guid keeps test instances from sharing a file. File.Delete does not throw when the
        /// file was never created.
        /// </summary>
        readonly string file = Path.Combine(Path.GetTempPath(), "ip-" + Guid.NewGuid() + ".jpg");

        public ImageProcessorTests()
        {
            ResetSettings();
        }

        public void Dispose()
        {
            ResetSettings();
            File.Delete(file);
        }

        static void ResetSettings()
        {
            // A processor is built only to reach its instance ResetSettings.
            using (var bmp = Plain(Color.Gray, 40, 40))
            using (var p = new ImageProcessor(bmp))
                p.ResetSettings();
        }

        static Bitmap Plain(Color color, int width, int height)
        {
            var bmp = new Bitmap(width, height);
            using (var g = Graphics.FromImage(bmp))
                g.Clear(color);
            return bmp;
        }

        static string ExifTool(string args)
        {
            // Standard output is read to the end before WaitForExit, so the child cannot block on
            // a full pipe while the test waits for it to exit.
            var p = Process.Start(new ProcessStartInfo("exiftool", args) { UseShellExecute = false, RedirectStandardOutput = true });
            var output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }

        static Color Pixel(Image<Bgr, byte> image, int x, int y)
        {
            // Disposes the image it is given, so callers can pass ProcessedImage straight in
            // without their own using.
            using (image)
                return image.Bitmap.GetPixel(x, y);
        }

        /// <summary>Answers the next dialog: lets the test work on it, then presses a button.</summary>
        static void OnForm(Action<ImageProcessorForm> work, string button)
        {
            // work runs while the dialog is open, so checks inside it see the live form before the
            // named button closes it.
            Ui.OnDialog(f => f is ImageProcessorForm, f =>
            {
                work((ImageProcessorForm)f);
                Ui.Field<Button>(f, button).PerformClick();
            });
        }

        [Fact]
        public void SemiAutoCropsAroundTheFaceAndKeepsExif()
        {
            File.Copy(FacePhoto, file);
            // The Artist tag written here is read back after processing to show EXIF survives the
            // rewrite.
            ExifTool("-q -overwrite_original -Artist=Tester " + file);
            // A face is found, so SemiAuto must finish without any dialog. This handler fails the
            // test if one appears.
            using (Ui.OnDialog(f => true, f => { f.Close(); throw new Exception("no dialog expected"); }))
                Assert.Equal(ImageProcessorResult.Save, ImageProcessor.InstantProcessImage(file, ImageProcessorMode.SemiAuto, false));

            using (var crop = new Bitmap(file))
            {
                Assert.Equal(ImageFormat.Jpeg.Guid, crop.RawFormat.Guid);
                Assert.True(crop.Width < 548 && crop.Height < 342);
                // Checks a 3:4 portrait ratio within 1.5. For example, width 300 and height 400
                // give 1200 on both sides.
                Assert.Equal(3 * crop.Height, 4 * crop.Width, 1.5);
            }
            Assert.Contains("Tester", ExifTool("-Artist " + file));
        }

        [Fact]
        public void NoFaceShowsTheDialogAndFallsBackToTheCentralSquare()
        {
            // A plain image has no face, so even SemiAuto shows the dialog, reports FaceNotFound
            // and still writes a 3:4 crop of 120×160.
            using (var bmp = Plain(Color.Olive, 400, 300))
                bmp.Save(file, ImageFormat.Jpeg);
            bool shown = false;
            OnForm(f => shown = true, "btnOK");

            Assert.Equal(ImageProcessorResult.FaceNotFound, ImageProcessor.InstantProcessImage(file, ImageProcessorMode.SemiAuto, false));
            Assert.True(shown);
            using (var crop = new Bitmap(file))
            {
                Assert.Equal(new Size(120, 160), crop.Size);
                Assert.Equal(ImageFormat.Jpeg.Guid, crop.RawFormat.Guid);
            }
        }

        [Fact]
        public void ManualDialogRedrawsAndSetAsDefaultStoresTheSettings()
        {
            using (var bmp = Plain(Color.FromArgb(100, 100, 100), 400, 300))
                bmp.Save(file, ImageFormat.Jpeg);
            // Inside the dialog, changing brightness must redraw the preview at once. Skip stays
            // hidden because the last argument is false.
            OnForm(f =>
            {
                var preview = Ui.Field<PictureBox>(f, "pbPreview");
                var before = ((Bitmap)preview.Image).GetPixel(5, 5);
                Ui.Field<NumericUpDown>(f, "nudBrightness").Value = 40;
                Assert.NotEqual(before, ((Bitmap)preview.Image).GetPixel(5, 5));
                Assert.False(Ui.Field<Button>(f, "btnSkip").Visible);
                // Set as default stores the settings, so a new processor below reads Brightness
                // 40; Dispose resets it afterwards.
                Ui.Field<Button>(f, "btnSetAsDefault").PerformClick();
            }, "btnOK");

            Assert.Equal(ImageProcessorResult.FaceNotFound, ImageProcessor.InstantProcessImage(file, ImageProcessorMode.Manual, false));
            using (var bmp = Plain(Color.Gray, 40, 40))
            using (var p = new ImageProcessor(bmp))
                Assert.Equal(40, p.Brightness);
        }

        [Fact]
        public void SkipIsOfferedWhenAskedAndReported()
        {
            using (var bmp = Plain(Color.Gray, 200, 200))
                bmp.Save(file, ImageFormat.Jpeg);
            // Passing true as the last argument offers Skip, and pressing it makes the call return
            // Skip.
            OnForm(f => Assert.True(Ui.Field<Button>(f, "btnSkip").Visible), "btnSkip");
            Assert.Equal(ImageProcessorResult.Skip, ImageProcessor.InstantProcessImage(file, ImageProcessorMode.Manual, true));
        }

        [Fact]
        public void ConfigureEditsTheSettingsOnTheTestImageAndWritesNoFile()
        {
            // Temp files are counted before and after to show Configure edits settings on its test
            // image without leaving a file behind.
            var tempFiles = Directory.GetFiles(Path.GetTempPath()).Length;
            OnForm(f => Ui.Field<NumericUpDown>(f, "nudSharpness").Value = 2, "btnOK");
            ImageProcessor.Configure();
            using (var bmp = Plain(Color.Gray, 40, 40))
            using (var p = new ImageProcessor(bmp))
                Assert.Equal(2, p.Sharpness);
            Assert.Equal(tempFiles, Directory.GetFiles(Path.GetTempPath()).Length);
        }

        [Fact]
        public void CropFollowsZoomRatioAndOffsets()
        {
            // Worked example: face (100,100,40,40) has centre (120,120). The default crop is 60
            // wide (1.5 × 40) and 80 high (4/3 of 60), so (90,80,60,80) is centred on it.
            using (var bmp = Plain(Color.Gray, 400, 400))
            using (var p = new ImageProcessor(bmp, new Rectangle(100, 100, 40, 40)))
            {
                Assert.Equal(new Rectangle(100, 100, 40, 40), p.FaceRectangle);
                Assert.Equal(new Rectangle(90, 80, 60, 80), p.CropRectangle);
                p.Zoom = 100;
                p.HorizontalOffset = 25;
                p.VerticalOffset = 75;
                // Each setting change is followed by reassigning FaceRectangle to itself, which
                // the test uses to make the crop recompute.
                p.FaceRectangle = p.FaceRectangle;
                // Width 30, height 40; the face centre sits a quarter in from the right and the bottom.
                Assert.Equal(new Rectangle(98, 90, 30, 40), p.CropRectangle);
                Assert.False(p.NotFit);
                p.ApplyCropRectangle = false;
                p.FaceRectangle = p.FaceRectangle;
                // With cropping off, the crop covers the whole 400×400 image.
                Assert.Equal(new Rectangle(0, 0, 400, 400), p.CropRectangle);
            }
        }

        [Fact]
        public void FrameNotFittingIsShiftedInsideAndKeepsFivePixels()
        {
            // Face (0,380,40,40) has centre (20,400). A centred 60×80 crop would span x −10..50
            // and y 360..440, outside the image. It is shifted to (0,320,60,80) and NotFit is set.
            using (var bmp = Plain(Color.Gray, 400, 400))
            using (var p = new ImageProcessor(bmp, new Rectangle(0, 380, 40, 40)))
            {
                Assert.True(p.NotFit);
                Assert.Equal(ImageProcessorResult.FaceNotFound, p.ProcessingResult);
                Assert.Equal(new Rectangle(0, 320, 60, 80), p.CropRectangle);
                // A huge zoom would shrink the crop to nothing, but it stops at 5×5.
                p.Zoom = 10000;
                p.FaceRectangle = new Rectangle(200, 200, 40, 40);
                Assert.Equal(new Size(5, 5), p.CropRectangle.Size);
            }
        }

        [Fact]
        public void LookupTablesApplyGammaBrightnessAndContrastWithSaturation()
        {
            // Each effect is set back to neutral before the next, so one table is checked at a
            // time. Gamma 2 matches 255·(v/255)^(1/2): 64 gives 127.8, rounded to 128, and 200
            // gives 225.8, rounded to 226.
            using (var bmp = Plain(Color.FromArgb(64, 200, 0), 40, 40))
            using (var p = new ImageProcessor(bmp))
            {
                p.ApplyCropRectangle = false;
                p.FaceRectangle = p.FaceRectangle;
                p.Gamma = 2f;
                Assert.Equal(Color.FromArgb(128, 226, 0), Pixel(p.ProcessedImage, 10, 10));
                p.Gamma = 1f;
                p.Brightness = 100;
                // Brightness 100 raises every channel and clips green at 255.
                Assert.Equal(Color.FromArgb(165, 255, 100), Pixel(p.ProcessedImage, 10, 10));
                p.Brightness = 0;
                p.Contrast = 50;
                Assert.Equal(Color.FromArgb(1, 255, 0), Pixel(p.ProcessedImage, 10, 10));
                p.Contrast = -50;
                // Negative contrast pulls the channels toward the middle: 64 up to 96, 200 down to
                // 164, 0 up to 64.
                Assert.Equal(Color.FromArgb(96, 164, 64), Pixel(p.ProcessedImage, 10, 10));
            }
        }

        [Fact]
        public void ResizeShrinksAlwaysAndEnlargesOnlyWhenEnabled()
        {
            // The face crop is 60×80. With ResultSize 120×200 and enlarging off, the crop keeps
            // its own size.
            using (var bmp = Plain(Color.Gray, 400, 400))
            using (var p = new ImageProcessor(bmp, new Rectangle(100, 100, 40, 40)))
            {
                p.ResizingEnabled = true;
                p.ResultSize = new Size(120, 200);
                using (var img = p.ProcessedImage)
                    Assert.Equal(new Size(60, 80), img.Size);
                p.EnlargeEnabled = true;
                // Enlarging scales by min(120/60, 200/80) = 2, giving 120×160 with the 3:4 ratio
                // kept.
                using (var img = p.ProcessedImage)
                    Assert.Equal(new Size(120, 160), img.Size);
                p.ResultSize = new Size(30, 30);
                // Shrinking always applies: min(30/60, 30/80) = 0.375 gives 22.5×30, stored as
                // 22×30.
                using (var img = p.ProcessedImage)
                    Assert.Equal(new Size(22, 30), img.Size);
            }
        }

        [Fact]
        public void RoundedCornersFillTheCornersWithTheBackground()
        {
            using (var bmp = Plain(Color.Blue, 200, 200))
            using (var p = new ImageProcessor(bmp))
            {
                p.ApplyCropRectangle = false;
                p.FaceRectangle = p.FaceRectangle;
                // A radius of 100 on a 200×200 image puts the corner pixel in the background
                // colour, while the centre and the top-edge midpoint keep the image colour.
                p.FrameEffect = 1;
                p.RoundedCornerRad = 100;
                p.RoundedCornerBackground = Color.Red;
                using (var img = p.ProcessedImage)
                {
                    Assert.Equal(Color.FromArgb(255, 0, 0), img.Bitmap.GetPixel(1, 1));
                    Assert.Equal(Color.FromArgb(0, 0, 255), img.Bitmap.GetPixel(100, 100));
                    Assert.Equal(Color.FromArgb(0, 0, 255), img.Bitmap.GetPixel(100, 1));
                }
            }
        }

        [Fact]
        public void NeedManualProcessDependsOnModeAndResult()
        {
            using (var bmp = Plain(Color.Gray, 40, 40))
            using (var p = new ImageProcessor(bmp))
            {
                // Manual and Configuration always ask; SemiAuto asks on any result but Save;
                // SemiAutoStrict accepts FrameNotFit but still asks on FaceNotFound.
                var cases = new[]
                {
                    Tuple.Create(ImageProcessorMode.Manual, ImageProcessorResult.Save, true),
                    Tuple.Create(ImageProcessorMode.Configuration, ImageProcessorResult.Save, true),
                    Tuple.Create(ImageProcessorMode.SemiAuto, ImageProcessorResult.Save, false),
                    Tuple.Create(ImageProcessorMode.SemiAuto, ImageProcessorResult.FrameNotFit, true),
                    Tuple.Create(ImageProcessorMode.SemiAuto, ImageProcessorResult.FaceNotFound, true),
                    Tuple.Create(ImageProcessorMode.SemiAutoStrict, ImageProcessorResult.FrameNotFit, false),
                    Tuple.Create(ImageProcessorMode.SemiAutoStrict, ImageProcessorResult.FaceNotFound, true),
                };
                foreach (var c in cases)
                {
                    p.Mode = c.Item1;
                    p.ProcessingResult = c.Item2;
                    Assert.Equal(c.Item3, p.NeedManualProcess());
                }
            }
        }

        [Fact]
        public void TranslateRectangleScalesEachAxis()
        {
            // The horizontal factor is 1200/300 = 4 and the vertical factor is 100/200 = 0.5, so
            // (10,10,20,20) maps to (40,5,80,10).
            Assert.Equal(new Rectangle(40, 5, 80, 10),
                ImageProcessor.TranslateRectangle(new Size(300, 200), new Size(1200, 100), new Rectangle(10, 10, 20, 20)));
        }
    }
}
