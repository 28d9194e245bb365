/*
 * Declares option enums for coordinate mode, display mode, operation mode, ruler placement and
 * tick-mark kind, plus one struct of four doubles. No member has an explicit value, so each code
 * is its position in its enum counting from zero, and the members after each first group carry on
 * that count. Inserting a member anywhere but the end shifts every later code.
 */
using System;

namespace FCollector.Controls
{
    /// <summary>
    /// Codes run PixelL 0, Geo 1, Math 2, PixelR 3, MathR 4, then UserCoord 5 onward. VERTICAL here
    /// has no tie to OperationModeType.VERTICAL, since each enum counts on its own.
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
        MathR,
        // names the callers use
        UserCoord,
        Linear,
        Vector360,
        Rule,
        Relative,
        LeftTop,
        RightTop,
        LeftBottom,
        VERTICAL,
        NORMAL_RIGHT_DOWN,
        Plotline,
        MinToMax,
        MaxToMin,
        Origin,
        RightBottom,
        COORD_CUSTOM,
        ANGLE,
        原点,
        UserDef,
        Virtual,
        DirectMode,
        Default,
        Pixel,
        Normal,
        VelNormal,
        Edge,
        VelEdge,
        DOWN,
        UP,
        DOWN_MIRROR,
        UP_MIRROR
    }

    public enum DisplayModeType
    {
        Linear,
        Histogram,
        LinearAndHistogram,
        AreaChart,
        // names the callers use
        Line,
        Other,
        SymbolLine,
        DisplayLine
    }

    public enum OperationModeType
    {
        None,
        Measure,
        Pan,
        ZoomH,
        ZoomV,
        ZoomBoth,
        // names the callers use
        ZoomIn,
        RotationMove,
        MouseRegionParameter,
        Normal,
        VERTICAL,
        拖拽,
        Edit,
        RectZoom,
        Zoom,
        Select,
        ReSizeMode,
        // names the callers use
        MeasureMode,
        Show,
        ToolTip,
        Cursor
    }

    /// <summary>
    /// Both and BOTH are separate members: Both is 3 and BOTH is 15, so a value tested against one
    /// never equals the other.
    /// </summary>
    public enum HRulerType
    {
        None,
        Top,
        Bottom,
        Both,
        // names the callers use
        Decimal,
        Attatch,
        MeasureRuler,
        TopoutByLineUnit,
        ScaleA,
        UP,
        数值,
        OnBotton,
        HORIZ_ON,
        Strip,
        Center,
        BOTH,
        RulerBottom,
        Down,
        Horizonal,
        // names the callers use
        Position2,
        Time
    }

    /// <summary>
    /// As in HRulerType, case variants carry different codes: Right is 2 but RIGHT is 9, and Both
    /// is 3 but BOTH is 13.
    /// </summary>
    public enum VRulerType
    {
        None,
        Left,
        Right,
        Both,
        // names the callers use
        Decimal,
        Full,
        Attatch,
        MeasureRuler,
        Fliperight,
        RIGHT,
        数值,
        OnLeft,
        VERT_ON_RIGHT,
        BOTH,
        RulerLeft,
        Vertical,
        // names the callers use
        Position1,
        Local
    }

    public enum MarkType
    {
        MainScale,
        NormalSubscale,
        MidSubscale
    }

    /// <summary>
    /// A default AxisValue holds zero in all four fields.
    /// </summary>
    public struct AxisValue
    {
        public double X;
        public double Y;
        public double XInterval;
        public double YInterval;
    }
}
