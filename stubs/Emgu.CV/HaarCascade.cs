// Stand-in for the Emgu.CV image library: a Haar cascade read from OpenCV's cascade XML (stump
// stages, upright features) and run over integral images of a shrinking pyramid.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Emgu.CV.Structure;

namespace Emgu.CV
{
    /// <summary>
    /// Unlike the library, this reads only single-split stumps and upright rectangles: a feature's
    /// tilted flag is ignored, and each weak classifier uses just its first node.
    /// </summary>
    public class HaarCascade : IDisposable
    {
        class Stump { public int Feature; public double Threshold, Left, Right; }
        class Stage { public double Threshold; public Stump[] Stumps; }
        class Feature { public int[][] Rects; public double[] Weights; }

        readonly Size window;
        readonly Stage[] stages;
        readonly Feature[] features;

        public HaarCascade(string fileName)
        {
            var cascade = XDocument.Load(fileName).Root.Element("cascade");
            window = new Size(Int(cascade.Element("width").Value), Int(cascade.Element("height").Value));
            stages = cascade.Element("stages").Elements("_").Select(s => new Stage
            {
                Threshold = Num(s.Element("stageThreshold").Value),
                Stumps = s.Element("weakClassifiers").Elements("_").Select(w =>
                {
                    var node = Nums(w.Element("internalNodes").Value);
                    var leaves = Nums(w.Element("leafValues").Value);
                    return new Stump { Feature = (int)node[2], Threshold = node[3], Left = leaves[0], Right = leaves[1] };
                }).ToArray()
            }).ToArray();
            features = cascade.Element("features").Elements("_").Select(f =>
            {
                var rects = f.Element("rects").Elements("_").Select(r => Nums(r.Value)).ToArray();
                return new Feature
                {
                    Rects = rects.Select(r => new[] { (int)r[0], (int)r[1], (int)r[2], (int)r[3] }).ToArray(),
                    Weights = rects.Select(r => r[4]).ToArray()
                };
            }).ToArray();
        }

        static int Int(string s) { return int.Parse(s.Trim(), CultureInfo.InvariantCulture); }
        static double Num(string s) { return double.Parse(s.Trim(), CultureInfo.InvariantCulture); }

        static double[] Nums(string s)
        {
            return s.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Select(Num).ToArray();
        }

        /// <summary>
        /// Scans windows of growing size (by scaleFactor, from minSize) by shrinking the picture so the
        /// window stays the cascade's size; hits are grouped, and groups with at least minNeighbors
        /// neighbours are returned.
        /// </summary>
        internal MCvAvgComp[] Detect(byte[,] gray, double scaleFactor, int minNeighbors, Size minSize)
        {
            int height = gray.GetLength(0), width = gray.GetLength(1);
            var hits = new List<Rectangle>();
            for (double scale = Math.Max(1.0, Math.Max((double)minSize.Width / window.Width, (double)minSize.Height / window.Height));
                 width / scale >= window.Width && height / scale >= window.Height; scale *= scaleFactor)
            {
                int w = (int)(width / scale), h = (int)(height / scale);
                long[,] sum, sqsum;
                Integral(gray, scale, w, h, out sum, out sqsum);
                int step = scale > 2 ? 1 : 2;
                for (int y = 0; y + window.Height <= h; y += step)
                    for (int x = 0; x + window.Width <= w; x += step)
                        if (Passes(sum, sqsum, x, y))
                            hits.Add(new Rectangle((int)Math.Round(x * scale), (int)Math.Round(y * scale),
                                (int)Math.Round(window.Width * scale), (int)Math.Round(window.Height * scale)));
            }
            return Group(hits, minNeighbors);
        }

        /// <summary>Integral and squared integral of the picture shrunk to w x h (nearest neighbour).</summary>
        static void Integral(byte[,] gray, double scale, int w, int h, out long[,] sum, out long[,] sqsum)
        {
            sum = new long[h + 1, w + 1];
            sqsum = new long[h + 1, w + 1];
            for (int y = 0; y < h; y++)
            {
                long row = 0, sqrow = 0;
                int sy = Math.Min(gray.GetLength(0) - 1, (int)(y * scale));
                for (int x = 0; x < w; x++)
                {
                    int v = gray[sy, Math.Min(gray.GetLength(1) - 1, (int)(x * scale))];
                    row += v;
                    sqrow += v * v;
                    sum[y + 1, x + 1] = sum[y, x + 1] + row;
                    sqsum[y + 1, x + 1] = sqsum[y, x + 1] + sqrow;
                }
            }
        }

        static long Area(long[,] s, int x, int y, int w, int h)
        {
            return s[y + h, x + w] - s[y, x + w] - s[y + h, x] + s[y, x];
        }

        bool Passes(long[,] sum, long[,] sqsum, int x, int y)
        {
            // Thresholds are in units of the window's standard deviation, taken inside a 1-pixel border.
            int nw = window.Width - 2, nh = window.Height - 2;
            double valsum = Area(sum, x + 1, y + 1, nw, nh);
            double nf = (double)nw * nh * Area(sqsum, x + 1, y + 1, nw, nh) - valsum * valsum;
            nf = nf > 0 ? Math.Sqrt(nf) : 1;
            foreach (var stage in stages)
            {
                double total = 0;
                foreach (var stump in stage.Stumps)
                {
                    var f = features[stump.Feature];
                    double value = 0;
                    for (int i = 0; i < f.Rects.Length; i++)
                    {
                        var r = f.Rects[i];
                        value += f.Weights[i] * Area(sum, x + r[0], y + r[1], r[2], r[3]);
                    }
                    total += value < stump.Threshold * nf ? stump.Left : stump.Right;
                }
                if (total < stage.Threshold)
                    return false;
            }
            return true;
        }

        /// <summary>Joins hits that lie within 20% of each other's size; a group's rectangle is their average.</summary>
        static MCvAvgComp[] Group(List<Rectangle> hits, int minNeighbors)
        {
            var label = Enumerable.Range(0, hits.Count).ToArray();
            Func<int, int> find = null;
            find = i => label[i] == i ? i : (label[i] = find(label[i]));
            for (int i = 0; i < hits.Count; i++)
                for (int j = i + 1; j < hits.Count; j++)
                    if (Similar(hits[i], hits[j]))
                        label[find(i)] = find(j);
            return Enumerable.Range(0, hits.Count).GroupBy(find)
                .Where(g => g.Count() - 1 >= minNeighbors)
                .Select(g => new MCvAvgComp
                {
                    neighbors = g.Count() - 1,
                    rect = new Rectangle((int)g.Average(i => hits[i].X), (int)g.Average(i => hits[i].Y),
                        (int)g.Average(i => hits[i].Width), (int)g.Average(i => hits[i].Height))
                }).ToArray();
        }

        static bool Similar(Rectangle a, Rectangle b)
        {
            double delta = 0.2 * (Math.Min(a.Width, b.Width) + Math.Min(a.Height, b.Height)) * 0.5;
            return Math.Abs(a.X - b.X) <= delta && Math.Abs(a.Y - b.Y) <= delta &&
                   Math.Abs(a.Right - b.Right) <= delta && Math.Abs(a.Bottom - b.Bottom) <= delta;
        }

        /// <summary>
        /// Does nothing here, whereas Emgu.CV's cascade releases its native data on Dispose.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
