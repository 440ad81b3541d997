namespace ImageProcessorModule
{
	public enum ImageProcessorResult
	{
		Save,
		FaceNotFound,
		FrameNotFit,
		/// <summary>The user closed the dialog with Skip; the picture is rewritten as after OK, and the result tells the caller so.</summary>
		Skip
	}
}
