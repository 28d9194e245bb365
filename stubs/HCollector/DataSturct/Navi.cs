// Stand-ins for outside code (HCollector) that 021's navigation screen calls: the track colour of the
// display settings and the radian-to-degree conversion of Functions.
using System.Drawing;

namespace HCollector.DataSturct
{
    public partial class DisplayConfig
    {
        /// <summary>Colour of the boat's track on the chart.</summary>
        public Color TrackLineColor = Color.Blue;
    }
}

namespace HCollector.FunctionClass
{
    public static partial class Functions
    {
        /// <summary>An angle in radians as degrees: pi gives 180.</summary>
        public static double RadToAngle(double rad)
        {
            return rad * 180.0 / System.Math.PI;
        }
    }
}
