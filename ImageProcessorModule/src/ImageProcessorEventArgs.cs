/*
 * Carries the ImageProcessor that an event such as SetAsDefaultPressed concerns.
 */
using System;

namespace ImageProcessorModule
{
	public class ImageProcessorEventArgs : EventArgs
	{
		public ImageProcessorEventArgs(ImageProcessor imageProcessor)
		{
			ImageProcessor = imageProcessor;
		}

		public ImageProcessor ImageProcessor { get; private set; }
	}
}
