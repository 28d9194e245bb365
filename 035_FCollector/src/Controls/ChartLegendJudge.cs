/*
 * Converts fixed legend-item ratios into pixel boxes for one of two charts. chartInitializeSize
 * records both charts' pixel sizes, and getLocation scales a chosen pair of X ratios and the
 * shared Y ratios by those sizes. getLocation depends on chartInitializeSize having run first:
 * until then every size is 0, so every box comes back as zeros.
 */
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace FCollector.Controls
{
    public class ChartLegendJudge
    {
        /// <summary>
        /// ratio of Legend to Chart
        /// </summary>
        private double RatioMinY,
                       RatioMaxY,
                       RatioMinX1,
                       RatioMaxX1,
                       RatioMinX2,
                       RatioMaxX2,
                       RatioMinX3,
                       RatioMaxX3,
                       RatioMinX4,
                       RatioMaxX4,
                       RatioMinX5,
                       RatioMaxX5,
                       RatioMinX6,
                       RatioMaxX6,
                       RatioMinX7,
                       RatioMaxX7;
        /// <summary>
        /// Width and Height come from the first chart, Width1 and Height1 from the second; they
        /// stay 0 until chartInitializeSize is called.
        /// </summary>
        public int Width, Height, Width1, Height1;
        /// <summary>
        /// Sizes are copied at call time, so call this again after either chart is resized, or
        /// later boxes use the old sizes.
        /// </summary>
        public void chartInitializeSize(Chart Chart, Chart Chart1)  //chart chat:左（右）子图chart
        {
            Height1 = Chart1.Height;
            Width = Chart.Width;
            Width1 = Chart1.Width;
            Height = Chart.Height;
        }
        /// <summary>
        /// p[0] holds the smaller X and Y and p[1] the larger, both in the chart's own pixel
        /// coordinates; casting to int truncates each value toward zero.
        /// </summary>
        public Point[] getLocation(int mode, int ChartType)
        {
            Point[] p = new Point[2];
            Point Min = new Point(), Max = new Point();
            // ChartType 0 picks from ratio pairs 1 to 4 against Width; any other value picks from
            // pairs 5 to 7 against Width1.
            if (ChartType == 0)
            {
                switch (mode)
                {
                    case 1:
                        // With Width 1000, Min.X = (int)549.747 = 549 and Max.X = (int)595.278 =
                        // 595.
                        Min.X = (int)(RatioMinX1 * Width);
                        Max.X = (int)(RatioMaxX1 * Width);
                        break;
                    case 2:
                        Min.X = (int)(RatioMinX2 * Width);
                        Max.X = (int)(RatioMaxX2 * Width);
                        break;
                    case 3:
                        Min.X = (int)(RatioMinX3 * Width);
                        Max.X = (int)(RatioMaxX3 * Width);
                        break;
                    case 4:
                        Min.X = (int)(RatioMinX4 * Width);
                        Max.X = (int)(RatioMaxX4 * Width);
                        break;
                    // An unmatched mode leaves both X values at 0, while Y is still filled in
                    // below.
                    default:
                        break;
                }
            }
            else
            {
                switch (mode)
                {
                    case 1:
                        Min.X = (int)(RatioMinX5 * Width1);
                        Max.X = (int)(RatioMaxX5 * Width1);
                        break;
                    case 2:
                        Min.X = (int)(RatioMinX6 * Width1);
                        Max.X = (int)(RatioMaxX6 * Width1);
                        break;
                    case 3:
                        Min.X = (int)(RatioMinX7 * Width1);
                        Max.X = (int)(RatioMaxX7 * Width1);
                        break;
                    default:
                        break;
                }
            }

            // Y scales by Height for ChartType 0 and by Height1 otherwise, matching the width used for X.
            int h = ChartType == 0 ? Height : Height1;
            // With Height 500, Min.Y = (int)457.68 = 457 and Max.Y = (int)465.48 = 465; every mode
            // shares this Y band.
            Min.Y = (int)(RatioMinY * h);
            Max.Y = (int)(RatioMaxY * h);

            p[0] = Min;
            p[1] = Max;
            return p;
        }
        public ChartLegendJudge()
        {
            RatioMinY = 0.9153674832962138;

            RatioMaxY = 0.9309576837416481;

            RatioMinX1 = 0.5497470489038786;

            RatioMaxX1 = 0.5952782462057336;

            RatioMinX2 = 0.6610455311973018;

            RatioMaxX2 = 0.7032040472175379;

            RatioMinX3 = 0.7672849915682968;

            RatioMaxX3 = 0.8128161888701517;

            RatioMinX4 = 0.8819561551433389;

            RatioMaxX4 = 0.9258010118043845;

            RatioMinX5 = 0.428099173553719;

            RatioMaxX5 = 0.49586776859504134;

            RatioMinX6 = 0.5933884297520661;

            RatioMaxX6 = 0.6611570247933884;

            RatioMinX7 = 0.7586776859504132;

            RatioMaxX7 = 0.8264462809917356;
        }
    }
}
