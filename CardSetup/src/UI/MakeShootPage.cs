/*
 * Page that only shows resource text; it overrides none of the page callbacks.
 */
using CardSetup.Properties;

namespace CardSetup.UI
{
	internal class MakeShootPage : WizardPage
	{
		public MakeShootPage()
			: base(Resources.MakeShootPage_PageTitle, Resources.MakeShootPage_PageDescription, Resources.MakeShootPage_Content)
		{
		}
	}
}
