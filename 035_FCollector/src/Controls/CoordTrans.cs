using System;

namespace FCollector.Controls
{
    /// <summary>
    /// Pixel modes count from the screen corner; the R variants run the horizontal axis the other
    /// way.
    /// </summary>
    public enum CoordModeType
    {
        PixelL,

        /// <summary>
        /// 地理坐标系，象限在左下角
        /// </summary>
        Geo,

        /// <summary>
        /// 数学坐标系，象限在左下角
        /// </summary>
        Math,

        PixelR,

        /// <summary>
        /// 横轴往左递增
        /// </summary>
        MathR
    }

    public enum DisplayModeType
    {
        Linear,
        Histogram,
        LinearAndHistogram,
        AreaChart
    }

    public enum OperationModeType
    {
        None,
        Measure,
        Pan,
        ZoomH,
        ZoomV,
        ZoomBoth
    }

    public enum HRulerType
    {
        None,
        Top,
        Bottom,
        Both
    }

    public enum VRulerType
    {
        None,
        Left,
        Right,
        Both
    }

    public enum MarkType
    {
        MainScale,
        NormalSubscale,
        MidSubscale
    }

    /// <summary>
    /// Holds a point and the tick spacing on each axis; intervals are in the same units as X and Y.
    /// </summary>
    public struct AxisValue
    {
        public double X;
        public double Y;
        public double XInterval;
        public double YInterval;
    }
}
