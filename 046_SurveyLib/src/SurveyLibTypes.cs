using System.Drawing;
using System.IO;
using Collector;

namespace SurveyLib
{
    /// <summary>
    /// 线路对象的鼠标编辑操作：按下、移动、抬起。
    /// </summary>
    public interface MouseOperationH
    {
        bool MouseDownS(Point pos);

        bool MouseMoveS(PointXY pos);

        bool MouseUpS(PointXY pos);
    }

    /// <summary>
    /// 线路对象的文件读写：按自定义格式转换为字节流，或从流中读出。
    /// </summary>
    public interface IReaderWriter
    {
        byte[] ToFileStream(bool bBL);

        void FromFileStream(BinaryReader br, bool bBL);
    }

    /// <summary>
    /// 测线类型
    /// </summary>
    public enum LineType
    {
        None,
        DefaultLine,
        LineEnd,
        Path,
        Arc,
        Sector,
        CrossLine,
        CrossEnd,
        CrossRange,
        CrossSectionAssistLine,
        CrossIntervalAssistLine,
        VerticalLine,
        Verticle,
        ParralLine,
        ParalleLine,
        ParalleRange,
        LeftInterval,
        RightInterval,
        坝轴线,
        坝内平台线,
        坝内平台边线,
        断面线,
        开放线,
    }

    /// <summary>
    /// 编辑线路时鼠标按下的部位
    /// </summary>
    public enum PressingType
    {
        none,
        lineObject,
        baseLineCoord,
        Move,
        MoveAll,
        MoveIndex,
        MoveCenter,
        SelectedCenter,
        ParlineAngle,
        ParlineInternal,
        StartPoint,
        EndPoint,
        StartArrow,
        EndArrow,
        Cinterval,
        CleftWidth,
        CrightWidth,
        RleftWidth,
        RrightWidth,
        RleftInterval,
        RrigthInterval,
        SectorCenter,
        SectorInnerRadius,
        SectorOuterRadius,
        SectorInterval,
        SectorStartAngle,
        SectorEndAngle,
    }

    /// <summary>
    /// 剖面系列表的变动：添加、删除、修改
    /// </summary>
    public enum StatusRe
    {
        Add,
        Delete,
        Modify,
    }

    /// <summary>
    /// 标绘线的形状
    /// </summary>
    public enum MarkLineShape
    {
        Line,
        PolyLine,
        Curve,
        Circle,
        Arc,
        Polyline = PolyLine,
        POLYLINE = PolyLine,
        CURVE = Curve,
        CIRCLE = Circle,
    }

    /// <summary>
    /// 标绘区域的形状
    /// </summary>
    public enum MarkAreaShape
    {
        Polygon,
        Rectangle,
        Circle,
        MultiLine,
        POLYGON = Polygon,
        RECTANGLE = Rectangle,
        CIRCLE = Circle,
    }

    /// <summary>
    /// 标绘区域的填充风格
    /// </summary>
    public enum MarkAreaStyle
    {
        UnFill,
        Solid,
        Patten,
        ColorFill = Solid,
        CrossFill = Patten,
    }

    /// <summary>
    /// DrawText 格式标志（Win32 DT_*）
    /// </summary>
    [System.Flags]
    public enum DrawTextFlags : uint
    {
        DT_LEFT = 0x0,
        DT_CENTER = 0x1,
        DT_RIGHT = 0x2,
        DT_VCENTER = 0x4,
        DT_SINGLELINE = 0x20,
        DT_CALCRECT = 0x400,
    }

    /// <summary>
    /// 竖排文字的对齐标志（Win32 VTA_*）
    /// </summary>
    [System.Flags]
    public enum TextAlignFlags
    {
        VTA_TOP = 0,
        VTA_RIGHT = 0,
        VTA_BOTTOM = 2,
        VTA_CENTER = 6,
        VTA_LEFT = 8,
    }

    public partial class EditArgs
    {
        /// <summary>
        /// Obfuscator hook called at the end of the constructor; it does no work for any job.
        /// </summary>
        static void pWjBLJ7enr39YGMHVD8(object args)
        {
        }
    }

    public abstract partial class LineRender
    {
        /// <summary>
        /// Obfuscator hook called at the end of the constructor; it does no work for any job.
        /// </summary>
        static void LYjOUS78aWqHsMLNRkg(object render)
        {
        }
    }
}
