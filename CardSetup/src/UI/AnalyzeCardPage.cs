/*
 * Wizard page where the user picks a card and a Formatter analyses it on a worker task. Each new
 * choice of drive, and each showing of the page, starts a new analysis. The analysis counter marks
 * the latest one, and results come back to the UI thread through BeginInvoke. The Formatter of the
 * latest finished analysis becomes Formatter.Current, which OnBeforeLeave and later pages read.
 */
using System.Threading.Tasks;
using System.Windows.Forms;
using CardSetup.Properties;
using CardSetup.Utils;

namespace CardSetup.UI
{
	/// <summary>
	/// Analyses the chosen card off the UI thread and shows what it found.
	/// </summary>
	internal class AnalyzeCardPage : WizardPage
	{
		/// <summary>
		/// Writing exiftool out is put off until a photo is read.
		/// </summary>
		internal static readonly Future<IExifTool> ExifTool = new Future<IExifTool>(() => new ExifTool());

		private readonly SelectDiskControl selectDisk;
		private readonly CardInfoControl cardInfo;
		/// <summary>
		/// Read and incremented only on the UI thread, both in Analyze and inside the BeginInvoke
		/// continuation, so the comparison needs no lock.
		/// </summary>
		private int analysis;

		public AnalyzeCardPage()
			: base(Resources.AnalyzeCardPage_PageTitle, Resources.AnalyzeCardPage_PageDescription)
		{
			selectDisk = Add(new SelectDiskControl());
			cardInfo = Add(new CardInfoControl());
			selectDisk.SelectedDriveChanged += (s, e) => Analyze();
		}

		public override void OnBeforeShow()
		{
			cardInfo.ShowText(string.Empty);
			selectDisk.RefreshDrives();
		}

		public override void OnShown()
		{
			Analyze();
		}

		private void Analyze()
		{
			// Next stays disabled until this analysis reports its result.
			RaiseDone(false);
			IDriveInfo drive = selectDisk.SelectedDrive;
			// BeginInvoke needs a window handle, so no analysis starts before the page's control
			// exists.
			if (drive == null || !IsHandleCreated)
			{
				return;
			}

			int current = ++analysis;
			cardInfo.ShowText(Resources.AnalyzeCardPage_CardAnalizationInProgress);
			var formatter = new Formatter(drive, ExifTool, new FirmwareManager());
			Task.Run(() => formatter.AnalyzeCard()).ContinueWith(task => BeginInvoke(new MethodInvoker(() =>
			{
				// A later choice of card makes this result stale.
				if (current != analysis)
				{
					return;
				}
				if (task.Exception != null)
				{
					cardInfo.ShowError(task.Exception.InnerException);
					return;
				}
				Formatter.Current = formatter;
				bool ready = cardInfo.ShowResults(formatter);
				RaiseDone(ready, additionalButtons: !formatter.IsFirmwareSupported);
			})));
		}

		public override Page OnBeforeLeave()
		{
			Formatter formatter = Formatter.Current;
			return !formatter.IsCameraDetected ? Page.SelectRevision : Page.ReadyToStart;
		}
	}
}
