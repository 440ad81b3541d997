using System;
using System.Windows.Forms;

namespace CardSetup.UI
{
	/// <summary>
	/// A page of the wizard. It raises Done whenever what it allows changes.
	/// </summary>
	internal interface IWizardPage
	{
		event EventHandler<PageEventArgs> Done;

		string Title { get; }

		string Description { get; }

		/// <summary>
		/// What MasterForm shows in its page area.
		/// </summary>
		Control Content { get; }

		void OnBeforeShow();

		void OnShown();

		/// <summary>
		/// The page to go to, or 0 for the next one.
		/// </summary>
		Page OnBeforeLeave();
	}
}
