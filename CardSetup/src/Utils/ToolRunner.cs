using System.Diagnostics;
using NLog;

namespace CardSetup.Utils
{
	/// <summary>
	/// Runs a system tool without a window and waits for it.
	/// </summary>
	public static class ToolRunner
	{
		private static readonly Logger logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Returns the tool's exit code; its output goes to the log.
		/// </summary>
		public static int Run(string fileName, string arguments)
		{
			logger.Info("Running {0} {1}", fileName, arguments);
			var info = new ProcessStartInfo(fileName, arguments)
			{
				UseShellExecute = false,
				CreateNoWindow = true,
				RedirectStandardOutput = true,
				RedirectStandardError = true
			};
			using (Process process = Process.Start(info))
			{
				process.ErrorDataReceived += (s, e) => logger.Info(e.Data);
				process.BeginErrorReadLine();
				logger.Info(process.StandardOutput.ReadToEnd());
				process.WaitForExit();
				logger.Info("{0} exited with {1}", fileName, process.ExitCode);
				return process.ExitCode;
			}
		}
	}
}
