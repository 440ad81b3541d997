/*
 * A page with fixed title, description and text, ready once shown.
 */
using CardSetup.Properties;

namespace CardSetup.UI
{
	internal class ReadyToStartPage : WizardPage
	{
		public ReadyToStartPage()
			: base(Resources.ReadyToStartPage_PageTitle, Resources.ReadyToStartPage_PageDescription, Resources.ReadyToStartPage_Content)
		{
		}
	}
}
