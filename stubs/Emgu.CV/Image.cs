// Stand-in for the Emgu.CV image library: Image<Bgr, byte> over a 24-bit Bitmap, which its Bitmap
// property returns, so drawing on that bitmap changes the image. Only 8-bit BGR images are kept.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;

namespace Emgu.CV
{
    public class Image<TColor, TDepth> : PtrObject where TColor : struct, IColor
    {
        Bitmap bitmap;
        Rectangle roi = Rectangle.Empty;

        public Image(Bitmap source)
        {
            bitmap = new Bitmap(source.Width, source.Height, PixelFormat.Format24bppRgb);
            using (var g = Graphics.FromImage(bitmap))
                g.DrawImage(source, new Rectangle(0, 0, source.Width, source.Height));
        }

        Image(Bitmap own, bool owned)
        {
            bitmap = own;
        }

        public Bitmap Bitmap { get { return bitmap; } }

        /// <summary>The region that operations work on; Rectangle.Empty is the whole image.</summary>
        public Rectangle ROI
        {
            get { return roi; }
            set
            {
                roi = value == Rectangle.Empty ? value : Rectangle.Intersect(value, new Rectangle(Point.Empty, bitmap.Size));
            }
        }

        internal Rectangle Region
        {
            get { return roi == Rectangle.Empty ? new Rectangle(Point.Empty, bitmap.Size) : roi; }
        }

        public Size Size { get { return Region.Size; } }
        public int Width { get { return Region.Width; } }
        public int Height { get { return Region.Height; } }

        public Image<TColor, TDepth> Clone()
        {
            var clone = new Image<TColor, TDepth>(bitmap.Clone(new Rectangle(Point.Empty, bitmap.Size), PixelFormat.Format24bppRgb), true);
            clone.roi = roi;
            return clone;
        }

        /// <summary>A new image of the ROI.</summary>
        public Image<TColor, TDepth> Copy()
        {
            return new Image<TColor, TDepth>(bitmap.Clone(Region, PixelFormat.Format24bppRgb), true);
        }

        public Image<TColor, TDepth> Resize(double scale, INTER interpolationType)
        {
            return Resize((int)Math.Round(Width * scale), (int)Math.Round(Height * scale), interpolationType);
        }

        /// <summary>
        /// Any type other than CV_INTER_NN becomes GDI+ high-quality bilinear with mirrored edges,
        /// so pixel values differ from Emgu.CV's resize, even for CV_INTER_LINEAR.
        /// </summary>
        public Image<TColor, TDepth> Resize(int width, int height, INTER interpolationType)
        {
            var result = new Bitmap(Math.Max(1, width), Math.Max(1, height), PixelFormat.Format24bppRgb);
            using (var g = Graphics.FromImage(result))
            {
                g.InterpolationMode = interpolationType == INTER.CV_INTER_NN ? InterpolationMode.NearestNeighbor : InterpolationMode.HighQualityBilinear;
                g.PixelOffsetMode = PixelOffsetMode.Half;
                using (var attributes = new ImageAttributes())
                {
                    attributes.SetWrapMode(WrapMode.TileFlipXY);
                    g.DrawImage(bitmap, new Rectangle(0, 0, result.Width, result.Height), Region.X, Region.Y, Region.Width, Region.Height, GraphicsUnit.Pixel, attributes);
                }
            }
            return new Image<TColor, TDepth>(result, true);
        }

        /// <summary>The pixels of the whole bitmap as B, G, R bytes, rows of Stride bytes.</summary>
        internal byte[] GetBytes(out int stride)
        {
            var data = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            stride = data.Stride;
            var bytes = new byte[stride * bitmap.Height];
            System.Runtime.InteropServices.Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
            bitmap.UnlockBits(data);
            return bytes;
        }

        internal void SetBytes(byte[] bytes)
        {
            var data = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            System.Runtime.InteropServices.Marshal.Copy(bytes, 0, data.Scan0, bytes.Length);
            bitmap.UnlockBits(data);
        }

        /// <summary>Grey levels of the ROI (0.299 R + 0.587 G + 0.114 B), row by row.</summary>
        internal byte[,] Gray()
        {
            int stride;
            var bytes = GetBytes(out stride);
            var r = Region;
            var gray = new byte[r.Height, r.Width];
            for (int y = 0; y < r.Height; y++)
                for (int x = 0; x < r.Width; x++)
                {
                    int i = (y + r.Y) * stride + (x + r.X) * 3;
                    gray[y, x] = (byte)((bytes[i] * 114 + bytes[i + 1] * 587 + bytes[i + 2] * 299 + 500) / 1000);
                }
            return gray;
        }

        /// <summary>Objects that the cascade finds in the ROI: one array per channel (a single grey channel here).</summary>
        public MCvAvgComp[][] DetectHaarCascade(HaarCascade haarObj, double scaleFactor, int minNeighbors, HAAR_DETECTION_TYPE flag, Size minSize)
        {
            // The detection flag is ignored here, whereas in Emgu.CV it selects options such as
            // Canny pruning.
            return new[] { haarObj.Detect(Gray(), scaleFactor, minNeighbors, minSize) };
        }

        public override void Dispose()
        {
            base.Dispose();
            if (bitmap != null)
                bitmap.Dispose();
            bitmap = null;
        }
    }
}
