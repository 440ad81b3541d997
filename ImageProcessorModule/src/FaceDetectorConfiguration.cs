namespace ImageProcessorModule
{
	public class FaceDetectorConfiguration
	{
		public FaceDetectorConfiguration()
		{
			MinSize = 0.1;
			ScaleFactor = 1.1;
			MinNeighbors = 3;
		}

		/// <summary>The cascade file; null means FaceDetectData.xml beside the program.</summary>
		public string XmlFilePath { get; set; }

		/// <summary>The smallest face, as a share of the image height.</summary>
		public double MinSize { get; set; }

		public double ScaleFactor { get; set; }

		public int MinNeighbors { get; set; }
	}
}
