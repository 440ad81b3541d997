namespace ImageProcessorModule
{
	public enum ImageProcessorResult
	{
		Save,
		FaceNotFound,
		FrameNotFit,
		/// <summary>The user left the picture as it was with the dialog's Skip.</summary>
		Skip
	}
}
