/*
 * Read-only dialog that lists lines of text. SetLines fills the box, and Select(0, 0) leaves no
 * text highlighted.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CardSetup.UI
{
	public partial class TextViewForm : Form
	{
		public TextViewForm()
		{
			InitializeComponent();
		}

		public void SetLines(IEnumerable<string> lines)
		{
			this.txtText.Lines = lines.ToArray();
			this.txtText.Select(0, 0);
		}

		private void btnCloseClick(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
