using System;
using System.Drawing;
using System.Windows.Forms;
using CardSetup.Utils;

namespace CardSetup.UI
{
	/// <summary>
	/// What the pages have in common: a title, a description and a text at the top of the page;
	/// by default a page is ready as soon as it is shown.
	/// </summary>
	internal class WizardPage : UserControl, IWizardPage
	{
		protected readonly Label lblText = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 60 };

		public WizardPage(string title, string description, string text = null)
		{
			Title = title;
			Description = description;
			lblText.Text = text ?? string.Empty;
			lblText.Visible = text != null;
			Padding = new Padding(12);
			Controls.Add(lblText);
		}

		public event EventHandler<PageEventArgs> Done;

		public string Title { get; protected set; }

		public string Description { get; protected set; }

		public Control Content
		{
			get { return this; }
		}

		public virtual void OnBeforeShow()
		{
		}

		public virtual void OnShown()
		{
			RaiseDone(true);
		}

		public virtual Page OnBeforeLeave()
		{
			return 0;
		}

		protected void RaiseDone(bool isReady, bool isLastPage = false, bool additionalButtons = false, bool doNext = false)
		{
			Done.FireSafe(this, new PageEventArgs
			{
				IsReady = isReady,
				IsLastPage = isLastPage,
				AreAdditionalButtonsVisible = additionalButtons,
				DoNext = doNext
			});
		}

		/// <summary>
		/// Adds a control below those already on the page.
		/// </summary>
		protected T Add<T>(T control) where T : Control
		{
			control.Dock = DockStyle.Top;
			Controls.Add(control);
			control.BringToFront();
			return control;
		}
	}
}
