// Stand-in for a memory card in a card reader (a device). A card is a folder: card.txt holds its
// size, disk size, label, file system, cluster size, write lock and whether it is inserted;
// bootsector.bin is its first sector; files/ holds what is on the card. Its name is the folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using CardSetup;

namespace CardReader
{
    public class MemoryCard : IDriveInfo
    {
        public const int SectorBytes = 512;
        readonly string folder;

        public MemoryCard(string folder)
        {
            this.folder = Path.GetFullPath(folder).TrimEnd('/');
        }

        /// <summary>Makes a card of this size, formatted with this file system, and inserts it.</summary>
        public static MemoryCard Create(string folder, long size, string label, string fileSystem)
        {
            var card = new MemoryCard(folder);
            Directory.CreateDirectory(card.RootDirectoryPath);
            card.Save(new Dictionary<string, string>
            {
                { "size", size.ToString() }, { "disksize", size.ToString() }, { "label", label },
                { "filesystem", fileSystem }, { "cluster", "" }, { "locked", "false" }, { "ready", "true" }
            });
            card.Format(fileSystem, label, "");
            return card;
        }

        string PropertiesPath { get { return Path.Combine(folder, "card.txt"); } }
        internal string BootSectorPath { get { return Path.Combine(folder, "bootsector.bin"); } }

        public Dictionary<string, string> Load()
        {
            return File.ReadAllLines(PropertiesPath).Select(l => l.Split(new[] { '=' }, 2))
                .ToDictionary(p => p[0], p => p.Length > 1 ? p[1] : "");
        }

        public void Save(Dictionary<string, string> properties)
        {
            File.WriteAllLines(PropertiesPath, properties.Select(p => p.Key + "=" + p.Value));
        }

        public void Set(string key, string value)
        {
            var properties = Load();
            properties[key] = value;
            Save(properties);
        }

        public string Get(string key)
        {
            string value;
            return Load().TryGetValue(key, out value) ? value : "";
        }

        public string Name { get { return folder; } }
        public bool IsReady { get { return File.Exists(PropertiesPath) && Get("ready") == "true"; } }
        public bool IsWritable { get { return Get("locked") != "true"; } }
        public long TotalSize { get { return long.Parse(Get("size")); } }
        public ulong SectorSize { get { return SectorBytes; } }
        public string VolumeLabel { get { return Get("label"); } }
        public string FileSystem { get { return Get("filesystem"); } }
        public string RootDirectoryPath { get { return Path.Combine(folder, "files"); } }

        public FileInfo[] GetFiles(string mask, SearchOption searchOption)
        {
            // FAT matches names whatever their case.
            var pattern = new Regex("^" + Regex.Escape(mask).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase);
            // The mask becomes a regular expression, so "*.*" here matches only names that contain
            // a dot, unlike Windows, where "*.*" matches every file.
            return new DirectoryInfo(RootDirectoryPath).GetFiles("*", searchOption).Where(f => pattern.IsMatch(f.Name)).ToArray();
        }

        public string GetPathOnDrive(params string[] parts)
        {
            return Path.Combine(new[] { RootDirectoryPath }.Concat(parts).ToArray());
        }

        public byte[] ReadBootSector()
        {
            if (!IsReady)
                throw new IOException("The device is not ready.");
            return File.ReadAllBytes(BootSectorPath);
        }

        public void WriteBootSector(byte[] sector)
        {
            if (!IsReady || !IsWritable)
                throw new IOException("The media is write protected.");
            if (sector.Length != SectorBytes)
                throw new ArgumentException("A sector is " + SectorBytes + " bytes.");
            File.WriteAllBytes(BootSectorPath, sector);
        }

        /// <summary>Empties the card and gives it a fresh boot sector, label and file system.</summary>
        public void Format(string fileSystem, string label, string clusterSize)
        {
            if (Directory.Exists(RootDirectoryPath))
                Directory.Delete(RootDirectoryPath, true);
            Directory.CreateDirectory(RootDirectoryPath);
            bool fat32 = fileSystem == "FAT32";
            // Only the jump, OEM name, bytes per sector, label, file-system type and 55 AA
            // signature are written, and the rest stays zero; a real FAT format also fills in
            // sectors per cluster, reserved sectors, FAT count and volume size.
            var sector = new byte[SectorBytes];
            new byte[] { 0xEB, (byte)(fat32 ? 0x58 : 0x3C), 0x90 }.CopyTo(sector, 0);
            System.Text.Encoding.ASCII.GetBytes("MSWIN4.1").CopyTo(sector, 3);
            BitConverter.GetBytes((ushort)SectorBytes).CopyTo(sector, 0x0B);
            System.Text.Encoding.ASCII.GetBytes(label.PadRight(11).Substring(0, 11)).CopyTo(sector, fat32 ? 0x47 : 0x2B);
            System.Text.Encoding.ASCII.GetBytes(fat32 ? "FAT32   " : "FAT16   ").CopyTo(sector, fat32 ? 0x52 : 0x36);
            sector[0x1FE] = 0x55;
            sector[0x1FF] = 0xAA;
            File.WriteAllBytes(BootSectorPath, sector);
            var properties = Load();
            properties["filesystem"] = fileSystem;
            properties["label"] = label;
            // The cluster size is only stored in card.txt; nothing on the card is laid out by it.
            properties["cluster"] = clusterSize;
            Save(properties);
        }
    }
}
