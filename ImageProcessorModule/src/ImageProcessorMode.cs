namespace ImageProcessorModule
{
	public enum ImageProcessorMode
	{
		/// <summary>The dialog is always shown.</summary>
		Manual,
		/// <summary>The dialog edits the settings only; no file is written.</summary>
		Configuration,
		/// <summary>The dialog is shown when no face is found or the frame doesn't fit.</summary>
		SemiAuto,
		/// <summary>The dialog is shown only when no face is found.</summary>
		SemiAutoStrict
	}
}
