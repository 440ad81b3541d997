using System;

namespace CardSetup.UI
{
	internal class PageEventArgs : EventArgs
	{
		/// <summary>
		/// Next may be pressed.
		/// </summary>
		public bool IsReady { get; set; }

		/// <summary>
		/// There is no page after this one.
		/// </summary>
		public bool IsLastPage { get; set; }

		public bool AreAdditionalButtonsVisible { get; set; }

		/// <summary>
		/// The wizard goes on by itself.
		/// </summary>
		public bool DoNext { get; set; }
	}
}
