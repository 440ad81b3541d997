using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CardSetup.Utils;

namespace CardSetup
{
	/// <summary>
	/// The supported firmwares, read from the SupportedModels resource: one line a firmware,
	/// "model;revision;bundle;large volume;FAT16 below 4 GB;warning", yes or no for the two
	/// flags, lines starting with # left out. Each bundle is a zip resource of the bundle's name.
	/// </summary>
	public class FirmwareManager : IFirmwareManager
	{
		private readonly List<Firmware> firmwares = new List<Firmware>();

		public FirmwareManager()
		{
			string table = Properties.Resources.SupportedModels;
			if (string.IsNullOrWhiteSpace(table))
			{
				throw Exceptions.CantLoadSupportedModels();
			}

			using (var reader = new StringReader(table))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					line = line.Trim();
					if (line.Length == 0 || line.StartsWith("#"))
					{
						continue;
					}
					string[] fields = line.Split(';');
					if (fields.Length < 6 || fields[1].Trim().Length == 0)
					{
						throw Exceptions.CantLoadRevisionsForModel(fields[0]);
					}
					firmwares.Add(new Firmware
					{
						Model = fields[0].Trim(),
						Revision = fields[1].Trim(),
						BundleName = fields[2].Trim(),
						SupportsLargeVolume = fields[3].Trim() == "yes",
						UseFat16For4GbVolume = fields[4].Trim() == "yes",
						Warning = fields[5].Trim()
					});
				}
			}
		}

		public IEnumerable<Firmware> Firmwares
		{
			get { return firmwares; }
		}

		private Firmware Find(string model, string revision)
		{
			return firmwares.FirstOrDefault(f => f.Model == model && f.Revision == revision);
		}

		private Firmware Get(string model, string revision)
		{
			Firmware firmware = Find(model, revision);
			Guard.NotNull(firmware, () => Exceptions.FirmwareIsUnsupported(model, revision));
			return firmware;
		}

		public bool IsFirmwareSupported(string model, string revision)
		{
			return Find(model, revision) != null;
		}

		public string GetBundleName(string model, string revision)
		{
			return Get(model, revision).BundleName;
		}

		public bool SupportsLargeVolume(string model, string revision)
		{
			return Get(model, revision).SupportsLargeVolume;
		}

		public bool UseFat16For4GbVolume(string model, string revision)
		{
			return Get(model, revision).UseFat16For4GbVolume;
		}

		/// <summary>
		/// The bundle's zip, or null when the program carries none for it.
		/// </summary>
		public byte[] ReadBundleData(string model, string revision)
		{
			Firmware firmware = Find(model, revision);
			if (firmware == null)
			{
				return null;
			}
			return Properties.Resources.ResourceManager.GetObject(firmware.BundleName, Properties.Resources.Culture) as byte[];
		}

		/// <summary>
		/// The warning for this firmware; empty when it has none or isn't supported.
		/// </summary>
		public string GetWarning(string model, string revision)
		{
			Firmware firmware = Find(model, revision);
			return firmware == null ? string.Empty : firmware.Warning;
		}
	}
}
