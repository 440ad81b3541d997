/*
 * Window contract that ApplicationController works through. Button clicks arrive as events, and
 * the methods set button states and put in a page's title, description and content.
 */
using System;

namespace CardSetup.UI
{
	/// <summary>
	/// The program's window as ApplicationController drives it.
	/// </summary>
	internal interface IMasterForm
	{
		event EventHandler Load;

		event EventHandler Next;

		event EventHandler Back;

		event EventHandler Cancel;

		event EventHandler Dump;

		event EventHandler ShowModels;

		event EventHandler ShowLicense;

		void Close();

		void ShowAdditionalButtons(bool visible);

		void SetCancelButtonText(string text);

		void EnableNextButton(bool enabled);

		void EnableBackButton(bool enabled);

		void ShowPage(IWizardPage page);
	}
}
