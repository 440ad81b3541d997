/*
 * Lists the firmwares offered by Formatter.Current. Picking one overrides the camera model and
 * revision, shows any warning and lets the wizard go on. If the override throws an
 * ApplicationException, its message is shown instead and Next stays off.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CardSetup.Properties;

namespace CardSetup.UI
{
	/// <summary>
	/// The user tells which camera and firmware the card is for.
	/// </summary>
	internal class SelectRevisionPage : WizardPage
	{
		private readonly ListBox lbFirmwares;
		private readonly Label lblError;

		public SelectRevisionPage()
			: base(Resources.SelectRevisionPage_PageTitle, Resources.SelectRevisionPage_PageDescription)
		{
			lbFirmwares = Add(new ListBox { Height = 200 });
			lblError = Add(new Label { Height = 60, ForeColor = System.Drawing.Color.DarkRed });
			lbFirmwares.SelectedIndexChanged += FirmwareSelected;
		}

		public override void OnBeforeShow()
		{
			// The list is rebuilt on every visit, so an earlier pick is not kept.
			lbFirmwares.Items.Clear();
			lbFirmwares.Items.AddRange(Formatter.Current.Firmwares.Cast<object>().ToArray());
			lblError.Text = string.Empty;
		}

		public override void OnShown()
		{
			// Next stays off until a firmware is picked, even on a return visit.
			RaiseDone(false);
		}

		private void FirmwareSelected(object sender, EventArgs e)
		{
			// The as cast yields null with no selection, for example right after the list is
			// cleared, and then nothing changes.
			var firmware = lbFirmwares.SelectedItem as Firmware;
			if (firmware == null)
			{
				return;
			}
			try
			{
				Formatter.Current.OverrideCameraModel(firmware.Model, firmware.Revision);
				// The warning text replaces any error left from an earlier pick.
				lblError.Text = Formatter.Current.GetWarning();
				RaiseDone(true);
			}
			catch (ApplicationException ex)
			{
				lblError.Text = ex.Message;
				RaiseDone(false);
			}
		}
	}
}
