using System.Windows.Forms;
using CardSetup.Properties;

namespace CardSetup.UI
{
	/// <summary>
	/// The user starts the camera with the card; the module writes the success file, and once
	/// the card is back in the reader with it, Next is allowed.
	/// </summary>
	internal class TestCardPage : WizardPage
	{
		private readonly Timer timer = new Timer { Interval = 1000 };

		public TestCardPage()
			: base(Resources.TestCardPage_PageTitle, Resources.TestCardPage_PageDescription, Resources.TestCardPage_Content1)
		{
			Add(new PictureBox { Image = Resources.CardVerification, SizeMode = PictureBoxSizeMode.CenterImage, Height = 80 });
			Add(new Label { Text = Resources.TestCardPage_Content2, Height = 40 });
			timer.Tick += (s, e) => Check();
		}

		public override void OnShown()
		{
			RaiseDone(false);
			timer.Start();
		}

		private void Check()
		{
			if (Parent == null)
			{
				timer.Stop();
			}
			else if (Formatter.Current.IsSuccessFileExists())
			{
				timer.Stop();
				RaiseDone(true);
			}
		}
	}
}
