/*
 * Panel of two labels. lblInfo lists the facts from the analysis, and lblMessages collects
 * warnings. ShowResults reads a finished Formatter and decides whether the wizard may go on.
 * ShowText and ShowError clear the facts and put a single text in the message area.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CardSetup.Properties;

namespace CardSetup.UI
{
	/// <summary>
	/// The results of a card analysis: what is known of the camera, and what the user should know
	/// before writing the card.
	/// </summary>
	internal class CardInfoControl : UserControl
	{
		private readonly Label lblInfo = new Label { Dock = DockStyle.Top, Height = 110 };
		private readonly Label lblMessages = new Label { Dock = DockStyle.Fill };

		public CardInfoControl()
		{
			Height = 240;
			// Both labels are docked. The Fill label is added first, so the Top label, added last,
			// docks first and takes the top 110 pixels.
			Controls.Add(lblMessages);
			Controls.Add(lblInfo);
		}

		public void ShowText(string text)
		{
			lblInfo.Text = string.Empty;
			lblMessages.Text = text;
		}

		public void ShowError(Exception e)
		{
			ShowText(Resources.CardAnalizationErrorCaption + Environment.NewLine + e.Message);
		}

		/// <summary>
		/// Shows the results and returns whether the card can be written.
		/// </summary>
		public bool ShowResults(Formatter formatter)
		{
			lblInfo.Text = string.Join(Environment.NewLine, new[]
			{
				Resources.Camera_information,
				"Camera model: " + Known(formatter.CameraModel),
				"Firmware: " + Known(formatter.FirmwareRevision),
				"Supported: " + YesNo(formatter.IsFirmwareSupported),
				"Bootable: " + YesNo(formatter.IsPSmodBootable),
				"Other files: " + YesNo(formatter.DriveHasExtraFiles)
			});

			var messages = new List<string>();
			bool ready = true;
			// For example, a camera that wasn't detected shows both messages but leaves ready
			// true. A detected camera whose firmware is unsupported sets ready to false.
			if (!formatter.IsCameraDetected || !formatter.IsFirmwareSupported)
			{
				messages.Add(Resources.CardInfoControl_CameraIsNotSupportedOrNotDetected);
				messages.Add(Resources.CardInfoControl_PromptForDumpCard);
				// Formatter takes a hand-picked model only when detection failed.
				ready = !formatter.IsCameraDetected;
			}
			if (!formatter.IsCardWriteable)
			{
				messages.Add(Resources.CardInfoControl_DriveIsNotWriteable);
				ready = false;
			}
			if (formatter.DriveSizeCheckResult == Formatter.SizeCheckResult.NotEnoughSize)
			{
				messages.Add(Resources.CardInfoControl_NotEnoughSizeWarning);
				ready = false;
			}
			// This warning is shown but doesn't block, and it appears only when the Formatter will
			// create a volume.
			if (formatter.DriveSizeCheckResult == Formatter.SizeCheckResult.Large && formatter.CreateVolume)
			{
				messages.Add(Resources.CardInfoControl_LargeDriveWarning);
			}
			if (!string.IsNullOrEmpty(formatter.GetWarning()))
			{
				messages.Add(formatter.GetWarning());
			}
			// The go-ahead message comes last, after every warning. It appears only when no check
			// above cleared ready.
			if (ready)
			{
				messages.Add(Resources.CardInfoControl_CanProceed);
			}
			lblMessages.Text = string.Join(Environment.NewLine + Environment.NewLine, messages);
			return ready;
		}

		private static string Known(string value)
		{
			return string.IsNullOrEmpty(value) ? Resources.No_information : value;
		}

		private static string YesNo(bool value)
		{
			return value ? Resources.Yes : Resources.No;
		}
	}
}
