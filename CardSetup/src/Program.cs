using System;
using System.Windows.Forms;
using CardSetup.UI;

namespace CardSetup
{
	public static class Program
	{
		/// <summary>--fat16-2gb: a 2 GB FAT16 volume whatever the card and firmware.</summary>
		public static bool Fat16Volume2Gb { get; set; }

		/// <summary>--cluster-size=SIZE: the cluster size for the format, such as 16K.</summary>
		public static string ClusterSize { get; set; }

		/// <summary>--no-format: the card keeps its file system; files are written over it.</summary>
		public static bool NoFormat { get; set; }

		[STAThread]
		public static void Main(string[] args)
		{
			ParseArguments(args);

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			var form = new MasterForm();
			ApplicationController.Initialize(form);
			Application.Run(form);
		}

		public static void ParseArguments(string[] args)
		{
			foreach (string arg in args)
			{
				if (arg == "--fat16-2gb")
				{
					Fat16Volume2Gb = true;
				}
				else if (arg == "--no-format")
				{
					NoFormat = true;
				}
				else if (arg.StartsWith("--cluster-size="))
				{
					ClusterSize = arg.Substring("--cluster-size=".Length);
				}
			}
		}
	}
}
