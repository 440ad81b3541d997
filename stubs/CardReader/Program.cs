// Stand-in for plugging a memory card into a card reader; also runs the format and diskpart
// stand-ins (see Tools.cs) when called as `CardReader.exe format ...` or `... diskpart ...`.
using System;
using System.Linq;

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
            return 0;
        }
    }
}
