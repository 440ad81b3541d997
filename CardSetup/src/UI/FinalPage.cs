/*
 * Closing page of the main wizard; it reports itself done and last once it is shown.
 */
using CardSetup.Properties;

namespace CardSetup.UI
{
	internal class FinalPage : WizardPage
	{
		public FinalPage()
			: base(Resources.FinalPage_PageTitle, Resources.FinalPage_PageDescription)
		{
		}

		public override void OnShown()
		{
			RaiseDone(true, isLastPage: true);
		}
	}
}
