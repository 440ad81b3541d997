/*
 * Success panel whose rich text body is loaded from an RTF resource after designer setup.
 */
using System.Windows.Forms;
using CardSetup.UI;

namespace CardSetup.UI
{
	public partial class WritingDoneSuccessControl : UserControl
	{
		public WritingDoneSuccessControl()
		{
			InitializeComponent();
			this.rtbText.Rtf = Properties.Resources.WritingDoneSuccessControl_Content;
		}
	}
}
