using System.Drawing;

namespace Mars.Common.Tools
{
    public static class ResizingUtils
    {
        /// <summary>True when an image of this size fits inside the box without shrinking.</summary>
        public static bool FillsIn(Size size, Size box)
        {
            return size.Width <= box.Width && size.Height <= box.Height;
        }
    }
}
