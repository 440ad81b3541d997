/*
 * Fills a drop-down with the drives returned by the static Drives function. By default these are
 * the ready removable drives, each shown by name and volume label. RefreshDrives rebuilds the list
 * and picks the first entry. That selection, like any later one, raises SelectedDriveChanged,
 * whose handlers read SelectedDrive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CardSetup.Properties;

namespace CardSetup.UI
{
	/// <summary>
	/// Lists the cards in the machine's card readers: its ready removable drives.
	/// </summary>
	public class SelectDiskControl : UserControl
	{
		/// <summary>
		/// Where the cards come from.
		/// </summary>
		public static Func<IEnumerable<IDriveInfo>> Drives = () =>
			DriveInfo.GetDrives().Where(d => d.DriveType == DriveType.Removable && d.IsReady).Select(d => (IDriveInfo)new DriveInfoAdapter(d));

		private readonly Label lblText = new Label { Dock = DockStyle.Top, Height = 20 };
		private readonly ComboBox cbDrives = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };

		public SelectDiskControl()
		{
			Height = 50;
			cbDrives.SelectedIndexChanged += (s, e) => SelectedDriveChanged?.Invoke(this, EventArgs.Empty);
			Controls.Add(cbDrives);
			Controls.Add(lblText);
		}

		public event EventHandler SelectedDriveChanged;

		public IDriveInfo SelectedDrive
		{
			// Null when nothing is selected, as when no card was found or RefreshDrives has not
			// yet run.
			get { return cbDrives.SelectedItem == null ? null : ((DriveItem)cbDrives.SelectedItem).Drive; }
		}

		/// <summary>
		/// Lists the cards anew, the first one chosen.
		/// </summary>
		public void RefreshDrives()
		{
			cbDrives.Items.Clear();
			cbDrives.Items.AddRange(Drives().Select(d => new DriveItem { Drive = d }).ToArray());
			bool found = cbDrives.Items.Count > 0;
			lblText.Text = found ? Resources.SelectDiskControl_CardFoundText : Resources.SelectDiskControl_CardNotFoundText;
			// The drop-down is hidden when the list is empty, so only the not-found text shows.
			cbDrives.Visible = found;
			if (found)
			{
				// Going from no selection to index 0 raises SelectedDriveChanged for the first
				// card.
				cbDrives.SelectedIndex = 0;
			}
		}

		private class DriveItem
		{
			public IDriveInfo Drive;

			public override string ToString()
			{
				// A drive named E:\ with label CARD is shown as "E:\ (CARD)".
				return string.Format("{0} ({1})", Drive.Name, Drive.VolumeLabel);
			}
		}
	}
}
