using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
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
            segments.AddRange(Segments(File.ReadAllBytes(file), 0xE1));
        }

        /// <summary>Writes the kept segments into the file after its APP0, in place of any APP1 it has now.</summary>
        public void RestoreTags()
        {
            if (fileName == null || segments.Count == 0)
            {
                return;
            }
            var data = File.ReadAllBytes(fileName);
            if (data.Length < 4 || data[0] != 0xFF || data[1] != 0xD8)
            {
                // The tags belong to a JPEG: a file rewritten in another format becomes a JPEG again.
                using (var image = new Bitmap(new MemoryStream(data)))
                using (var jpeg = new MemoryStream())
                {
                    image.Save(jpeg, ImageFormat.Jpeg);
                    data = jpeg.ToArray();
                }
            }
            var app0 = Segments(data, 0xE0);
            var others = Segments(data, -1);
            int headerEnd = 2 + app0.Concat(others).Concat(Segments(data, 0xE1)).Sum(x => x.Length);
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

        /// <summary>
        /// The marker segments between the start of image and the start of scan (FFDA) with this
        /// marker, or with any marker but APP0 and APP1 when marker is -1.
        /// </summary>
        static List<byte[]> Segments(byte[] data, int marker)
        {
            var found = new List<byte[]>();
            if (data.Length < 4 || data[0] != 0xFF || data[1] != 0xD8)
            {
                return found;
            }
            for (int i = 2; i + 4 <= data.Length && data[i] == 0xFF && data[i + 1] != 0xDA; )
            {
                int length = ((data[i + 2] << 8) | data[i + 3]) + 2;
                if (data[i + 1] == marker || (marker == -1 && data[i + 1] != 0xE0 && data[i + 1] != 0xE1))
                {
                    var segment = new byte[length];
                    System.Array.Copy(data, i, segment, 0, length);
                    found.Add(segment);
                }
                i += length;
            }
            return found;
        }
    }
}
