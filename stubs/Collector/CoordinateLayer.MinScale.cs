// Stands in for members of the outside chart-layer library (namespace Collector, not shipped) that
// the single-beam survey layers (019) use, beside ChartLayer.cs's and GridViewAndClipping.cs's: the smallest scale
// a view may take and a latitude/longitude-to-pixel call that writes into a point.
using System.Drawing;

namespace Collector
{
    public partial class CoordinateLayer
    {
        /// <summary>Smallest scale denominator the view may be zoomed to.</summary>
        public int MinScale = 1;

        /// <summary>Latitude (north) and longitude (east) to the layer pixel, written into pt.</summary>
        public void CoordToScreen(double north, double east, ref Point pt)
        {
            pt = CoordToScreen(new PointXY(north, east));
        }
    }
}
