using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using CardSetup.Properties;
using Ionic.Zip;

namespace CardSetup.UI
{
	/// <summary>
	/// Writes the card off the UI thread, showing each step and the extraction's progress, then
	/// goes on to the next page by itself.
	/// </summary>
	internal abstract class ApplyChangesPageBase : WizardPage
	{
		/// <summary>
		/// What stopped the last writing, null when it succeeded.
		/// </summary>
		internal static Exception LastError;

		private readonly Label lblStep;
		private readonly ProgressBar progress;

		protected ApplyChangesPageBase(string title, string description)
			: base(title, description, Resources.ApplyChangesPageBase_Description)
		{
			lblStep = Add(new Label { Height = 30 });
			progress = Add(new ProgressBar { Height = 20 });
		}

		public override void OnShown()
		{
			RaiseDone(false);
			Formatter formatter = Formatter.Current;
			formatter.ExtractProgress += OnExtractProgress;
			Task.Run(() => Apply(formatter)).ContinueWith(task => BeginInvoke(new MethodInvoker(() =>
			{
				formatter.ExtractProgress -= OnExtractProgress;
				LastError = task.Exception == null ? null : task.Exception.InnerException;
				RaiseDone(false, doNext: true);
			})));
		}

		protected abstract void Apply(Formatter formatter);

		protected void Step(string text)
		{
			BeginInvoke(new MethodInvoker(() =>
			{
				lblStep.Text = text;
				progress.Value = 0;
			}));
		}

		private void OnExtractProgress(object sender, ExtractProgressEventArgs e)
		{
			if (e.EntriesTotal > 0)
			{
				BeginInvoke(new MethodInvoker(() => progress.Value = Math.Min(100, e.EntriesExtracted * 100 / e.EntriesTotal)));
			}
		}
	}
}
