// Stand-ins for the Windows format and diskpart tools, acting on a MemoryCard named by its folder.
// The scripts in path/ run them as `format` and `diskpart`.
using System;
using System.IO;
using System.Linq;

namespace CardReader
{
    static class Tools
    {
        /// <summary>format VOLUME /FS:fs /V:label [/A:size] /Q /Y</summary>
        public static int Format(string[] args)
        {
            var card = new MemoryCard(args[0]);
            Func<string, string> option = name => args.Where(a => a.StartsWith(name, StringComparison.OrdinalIgnoreCase))
                .Select(a => a.Substring(name.Length)).FirstOrDefault();
            string fileSystem = option("/FS:");
            if (!card.IsReady)
                return Fail("The device is not ready.", 2);
            if (!card.IsWritable)
                return Fail("The media is write protected.", 3);
            // Only FAT and FAT32 are accepted; Windows format also takes NTFS and exFAT, which
            // this stub rejects with code 4.
            if (fileSystem != "FAT" && fileSystem != "FAT32")
                return Fail("Unsupported file system " + fileSystem + ".", 4);
            if (fileSystem == "FAT" && card.TotalSize > 0x100000000)
                return Fail("The volume is too big for FAT.", 4);
            card.Format(fileSystem == "FAT" ? "FAT16" : "FAT32", option("/V:") ?? "", option("/A:") ?? "");
            Console.WriteLine("Format complete.");
            return 0;
        }

        /// <summary>diskpart /s SCRIPT: select volume, delete volume, create partition primary size=MB, assign, exit.</summary>
        public static int Diskpart(string[] args)
        {
            MemoryCard card = null;
            foreach (var line in File.ReadAllLines(args[1]).Select(l => l.Trim()).Where(l => l.Length > 0))
            {
                var words = line.Split(' ');
                if (line.StartsWith("select volume "))
                {
                    card = new MemoryCard(line.Substring("select volume ".Length));
                    if (!card.IsReady)
                        return Fail("There is no volume selected.", 2);
                }
                else if (line.StartsWith("assign") || line == "exit")
                {
                }
                else if (card == null)
                {
                    return Fail("There is no volume selected.", 2);
                }
                else if (line == "delete volume")
                {
                    // Deleting only empties the files folder and sets the size to 0. Here assign
                    // and exit do nothing, whereas diskpart's assign gives the volume a drive
                    // letter.
                    Directory.Delete(card.RootDirectoryPath, true);
                    card.Set("size", "0");
                }
                else if (line.StartsWith("create partition primary size="))
                {
                    long size = long.Parse(line.Substring("create partition primary size=".Length)) * 1024 * 1024;
                    card.Set("size", Math.Min(size, long.Parse(card.Get("disksize"))).ToString());
                    Directory.CreateDirectory(card.RootDirectoryPath);
                    File.WriteAllBytes(card.BootSectorPath, new byte[MemoryCard.SectorBytes]);
                    card.Set("filesystem", "RAW");
                }
                else
                {
                    return Fail("Unknown command: " + words[0], 1);
                }
            }
            Console.WriteLine("DiskPart successfully completed the script.");
            return 0;
        }

        static int Fail(string message, int code)
        {
            Console.Error.WriteLine(message);
            return code;
        }
    }
}
