using System;
using ImageProcessorModule;

namespace ImageProcessorExample
{
	/// <summary>
	/// ImageProcessorExample PHOTO [Manual|SemiAuto|SemiAutoStrict] [--skip]: processes the photo in place
	/// and prints the result. ImageProcessorExample --configure: edits the saved settings.
	/// </summary>
	static class Program
	{
		[STAThread]
		static int Main(string[] args)
		{
			if (args.Length == 1 && args[0] == "--configure")
			{
				ImageProcessor.Configure();
				return 0;
			}
			if (args.Length < 1)
			{
				Console.Error.WriteLine("usage: ImageProcessorExample PHOTO [Manual|SemiAuto|SemiAutoStrict] [--skip] | --configure");
				return 2;
			}
			var mode = args.Length > 1 ? (ImageProcessorMode)Enum.Parse(typeof(ImageProcessorMode), args[1], true) : ImageProcessorMode.SemiAuto;
			var result = ImageProcessor.InstantProcessImage(args[0], mode, Array.IndexOf(args, "--skip") >= 0);
			Console.WriteLine(result);
			return 0;
		}
	}
}
