// Stand-in for the Emgu.CV image library: the two CvInvoke calls the module makes, on the objects
// that the Ptrs name, within the ROI, results saturated to 0..255.
using System;
using System.Drawing;
using Emgu.CV.Structure;

namespace Emgu.CV
{
    public static class CvInvoke
    {
        /// <summary>dst = lut[src] for every byte of the ROI.</summary>
        public static void cvLUT(IntPtr src, IntPtr dst, IntPtr lut)
        {
            var source = PtrObject.From<Image<Bgr, byte>>(src);
            var target = PtrObject.From<Image<Bgr, byte>>(dst);
            var table = PtrObject.From<Matrix<byte>>(lut).Data;
            int stride;
            var bytes = source.GetBytes(out stride);
            var r = source.Region;
            for (int y = r.Top; y < r.Bottom; y++)
                for (int i = y * stride + r.Left * 3; i < y * stride + r.Right * 3; i++)
                    bytes[i] = table[bytes[i]];
            target.SetBytes(bytes);
        }

        /// <summary>Correlates the ROI with the kernel around its anchor; borders repeat the edge pixels.</summary>
        public static void cvFilter2D(IntPtr src, IntPtr dst, IntPtr kernel, Point anchor)
        {
            var source = PtrObject.From<Image<Bgr, byte>>(src);
            var target = PtrObject.From<Image<Bgr, byte>>(dst);
            var k = PtrObject.From<ConvolutionKernelF>(kernel).Kernel;
            int stride;
            var input = source.GetBytes(out stride);
            var output = (byte[])input.Clone();
            var r = source.Region;
            int rows = k.GetLength(0), cols = k.GetLength(1);
            for (int y = r.Top; y < r.Bottom; y++)
                for (int x = r.Left; x < r.Right; x++)
                    for (int c = 0; c < 3; c++)
                    {
                        float sum = 0;
                        for (int ky = 0; ky < rows; ky++)
                            for (int kx = 0; kx < cols; kx++)
                            {
                                int sy = Math.Min(r.Bottom - 1, Math.Max(r.Top, y + ky - anchor.Y));
                                int sx = Math.Min(r.Right - 1, Math.Max(r.Left, x + kx - anchor.X));
                                sum += k[ky, kx] * input[sy * stride + sx * 3 + c];
                            }
                        output[y * stride + x * 3 + c] = (byte)Math.Max(0, Math.Min(255, (int)Math.Round(sum)));
                    }
            target.SetBytes(output);
        }
    }
}
