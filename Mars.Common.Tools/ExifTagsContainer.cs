using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Mars.Common.Tools
{
    /// <summary>
    /// Keeps a JPEG's EXIF (its APP1 segments) so that they can be put back into the file after it
    /// has been rewritten by a program that drops them.
    /// </summary>
    public class ExifTagsContainer
    {
        string fileName;
        readonly List<byte[]> segments = new List<byte[]>();

        public void LoadTags(string file)
        {
            fileName = file;
            segments.Clear();
            int headerEnd;
            segments.AddRange(Segments(File.ReadAllBytes(file), out headerEnd).Where(x => x[1] == 0xE1));
        }

        /// <summary>
        /// Writes the kept segments into the file after its APP0, in place of any APP1 it has now.
        /// The file must still be a JPEG.
        /// </summary>
        public void RestoreTags()
        {
            if (fileName == null || segments.Count == 0)
            {
                return;
            }
            var data = File.ReadAllBytes(fileName);
            int headerEnd;
            var header = Segments(data, out headerEnd);
            var app0 = header.Where(x => x[1] == 0xE0);
            var others = header.Where(x => x[1] != 0xE0 && x[1] != 0xE1);
            using (var output = new MemoryStream())
            {
                output.Write(data, 0, 2);
                foreach (var segment in app0.Concat(segments).Concat(others))
                {
                    output.Write(segment, 0, segment.Length);
                }
                output.Write(data, headerEnd, data.Length - headerEnd);
                File.WriteAllBytes(fileName, output.ToArray());
            }
        }

        static bool IsJpeg(byte[] data)
        {
            return data.Length >= 4 && data[0] == 0xFF && data[1] == 0xD8;
        }

        /// <summary>
        /// The marker segments between the start of image and the start of scan (FFDA), each from
        /// its FF and marker byte on; headerEnd is where they end.
        /// </summary>
        static List<byte[]> Segments(byte[] data, out int headerEnd)
        {
            var found = new List<byte[]>();
            headerEnd = 2;
            if (!IsJpeg(data))
            {
                return found;
            }
            while (headerEnd + 4 <= data.Length && data[headerEnd] == 0xFF && data[headerEnd + 1] != 0xDA)
            {
                int length = ((data[headerEnd + 2] << 8) | data[headerEnd + 3]) + 2;
                var segment = new byte[length];
                System.Array.Copy(data, headerEnd, segment, 0, length);
                found.Add(segment);
                headerEnd += length;
            }
            return found;
        }
    }
}
