// Stand-in for plugging memory cards into a card reader: `CardReader.exe CARD_FOLDER... [CardSetup
// switches]` puts the cards in CardSetup's list of drives, puts the format and diskpart stand-ins on
// PATH and runs CardSetup's own Program.Main with the other arguments. Called as
// `CardReader.exe format ...` or `... diskpart ...` it runs those stand-ins (see Tools.cs).
using System;
using System.IO;
using System.Linq;
using CardSetup;
using CardSetup.UI;

namespace CardReader
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length > 0 && args[0] == "format")
                return Tools.Format(args.Skip(1).ToArray());
            if (args.Length > 0 && args[0] == "diskpart")
                return Tools.Diskpart(args.Skip(1).ToArray());

            var cards = args.Where(a => File.Exists(Path.Combine(a, "card.txt"))).Select(a => (IDriveInfo)new MemoryCard(a)).ToList();
            SelectDiskControl.Drives = () => cards.Where(c => c.IsReady);
            var tools = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "path"));
            Environment.SetEnvironmentVariable("PATH", tools + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            CardSetup.Program.Main(args.Where(a => !File.Exists(Path.Combine(a, "card.txt"))).ToArray());
            return 0;
        }
    }
}
