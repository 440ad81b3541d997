/*
 * Shows the welcome text and allows Next at once, with the additional buttons visible.
 */
using CardSetup.Properties;

namespace CardSetup.UI
{
	internal class WelcomePage : WizardPage
	{
		public WelcomePage()
			: base(Resources.WelcomePage_PageTitle, Resources.WelcomePage_PageDescription, Resources.WelcomePage_WelcomeText)
		{
		}

		public override void OnShown()
		{
			RaiseDone(true, additionalButtons: true);
		}
	}
}
