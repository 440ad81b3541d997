using System;
using System.Drawing;
using Emgu.CV;
using Emgu.CV.Structure;
using Emgu.CV.CvEnum;

namespace ImageProcessorModule
{
	public class ImageResizer
	{
		/// <summary>Scales the image to the largest size that fits in size, keeping its aspect ratio.</summary>
		public Image<Bgr, byte> Resize(Image<Bgr, byte> image, Size size)
		{
			var scale = Math.Min((double)size.Width / image.Width, (double)size.Height / image.Height);
			var width = Math.Max(1, (int)Math.Round(image.Width * scale));
			var height = Math.Max(1, (int)Math.Round(image.Height * scale));
			return image.Resize(width, height, INTER.CV_INTER_LINEAR);
		}
	}
}
