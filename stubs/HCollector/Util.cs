// Stands in for the outside HCollector library's Util.cvtJpg2Mst, which the survey window uses to
// fit a tool-strip icon to the non-HiMax editions' button size: the image redrawn at size x size.
using System.Drawing;
using System.Globalization;

namespace HCollector
{
    public static partial class Util
    {
        /// <summary>The image scaled to a square of the given side in pixels (text); the image itself when the size is no number.</summary>
        public static Image cvtJpg2Mst(Image image, string size)
        {
            int side;
            if (image == null || !int.TryParse(size, NumberStyles.Integer, CultureInfo.InvariantCulture, out side) || side <= 0)
                return image;
            return new Bitmap(image, new Size(side, side));
        }
    }
}
