// Stand-in for the exiftool.exe that CardSetup carries as a resource: a managed exe that runs
// Debian's exiftool (libimage-exiftool-perl) with the same arguments and passes on its output
// and exit code.
using System;
using System.Diagnostics;
using System.Linq;

namespace ExifToolStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            var arguments = string.Join(" ", args.Select(a => "\"" + a.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\""));
            var info = new ProcessStartInfo("exiftool", arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (var process = Process.Start(info))
            {
                Console.Out.Write(process.StandardOutput.ReadToEnd());
                process.WaitForExit();
                return process.ExitCode;
            }
        }
    }
}
