using System;
using System.Drawing;
using Collector;

namespace Survey
{
    /// <summary>Plane geometry of a point and a segment; points hold north in dNorth, east in dEast.</summary>
    internal static class CCTMath
    {
        /// <summary>
        /// Where the foot of the perpendicular from p falls along a→b: 0 at a, 1 at b, outside
        /// 0..1 beyond the ends. A segment of no length gives 0.
        /// </summary>
        public static double ProjectionRatio(PointXY p, PointXY a, PointXY b)
        {
            double dn = b.dNorth - a.dNorth, de = b.dEast - a.dEast;
            double len2 = dn * dn + de * de;
            if (len2 == 0)
                return 0;
            return ((p.dNorth - a.dNorth) * dn + (p.dEast - a.dEast) * de) / len2;
        }

        /// <summary>The foot of the perpendicular from p on the line through a and b.</summary>
        public static PointXY FootPoint(PointXY a, PointXY b, PointXY p)
        {
            double t = ProjectionRatio(p, a, b);
            return new PointXY(a.dNorth + t * (b.dNorth - a.dNorth), a.dEast + t * (b.dEast - a.dEast));
        }

        /// <summary>Distance from (x, y) to the segment (x1, y1)-(x2, y2).</summary>
        public static double PointToSegDist(double x, double y, double x1, double y1, double x2, double y2)
        {
            double t = ProjectionRatio(new PointXY(x, y), new PointXY(x1, y1), new PointXY(x2, y2));
            t = Math.Max(0, Math.Min(1, t));
            double dx = x1 + t * (x2 - x1) - x, dy = y1 + t * (y2 - y1) - y;
            return Math.Sqrt(dx * dx + dy * dy);
        }
    }

    /// <summary>Texts of the plan-line editing tips in the status bar.</summary>
    internal static class Global
    {
        internal sealed class ProductTexts
        {
            public string badCatchPoint = "点击要删除的点";
            public string canCatchPoint = "点击要增加点的位置";
            public string canCatchPort = "拖动要移动的点";
        }

        public static readonly ProductTexts plcProduct = new ProductTexts();
    }

    /// <summary>Texts of the mark editing tips in the status bar.</summary>
    internal static class ConstResource
    {
        internal static class Info
        {
            public const string ChooseOper = "请选择操作";
            public const string ChoosePointToDeleteIt = "请选择要删除的点";
            public const string ChoosePointPosition = "请选择点的位置";
        }
    }

    /// <summary>
    /// The chart cursors' images. The image files are not in the first commit: each is a blank
    /// 32x32 placeholder, so the cursors built from them show nothing.
    /// </summary>
    internal static class Resource1
    {
        private static Bitmap Blank() { return new Bitmap(32, 32); }

        public static Bitmap Arrow24 { get { return Blank(); } }
        public static Bitmap Pan { get { return Blank(); } }
        public static Bitmap Measure45 { get { return Blank(); } }
        public static Bitmap Measure135 { get { return Blank(); } }
        public static Bitmap Draw { get { return Blank(); } }
        public static Bitmap Query { get { return Blank(); } }
        public static Bitmap Delete { get { return Blank(); } }
        public static Bitmap CrossHair { get { return Blank(); } }
        public static Bitmap NoDrop { get { return Blank(); } }
        public static Bitmap ZoomArrow { get { return Blank(); } }
    }

    /// <summary>The tool strip's background image: not in the first commit, a blank placeholder.</summary>
    internal static class Resource
    {
        public static Bitmap background { get { return new Bitmap(16, 16); } }
    }
}
