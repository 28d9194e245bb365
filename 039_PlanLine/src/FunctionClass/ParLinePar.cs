using Collector;
using HCollector;
using System.Windows.Forms;
using Crom.Controls.Docking;
using PlanLine;
namespace PlanLine.FunctionClass
{
    /// <summary>
    /// 平行线类别
    /// </summary>
    public class ParLinePar
    {
        /// <summary>
        /// 是否启用平行线设置
        /// </summary>
        public bool Enable;
        /// <summary>
        /// 左侧垂线线宽,单位米
        /// </summary>
        public double leftWidth;
        /// <summary>
        /// 右 侧垂线线宽,单位米
        /// </summary>
        public double rightWidth;
        /// <summary>
        /// 右侧平移距离,单位米
        /// </summary>
        public double RightInterval;
        /// <summary>
        /// 左侧平移距离,单位米
        /// </summary>
        public double LeftInterval;
        /// <summary>
        /// 垂距起点
        /// </summary>
        public double start;
        /// <summary>
        /// 垂距终点
        /// </summary>
        public double end;
        /// <summary>
        /// 起点坐标
        /// </summary>
        public PointXY StartCoord;
        /// <summary>
        /// 终点坐标
        /// </summary>
        public PointXY EndCoord;
        /// <summary>
        /// 左侧垂线末尾坐标
        /// </summary>
        public PointXY leftWidthCoord;
        /// <summary>
        /// 右侧垂线末尾坐标
        /// </summary>
        public PointXY rightWidthCoord;
        /// <summary>
        /// 左侧平移线末尾坐标
        /// </summary>
        public PointXY leftIntervalCoord;
        /// <summary>
        /// 右侧平移线末尾坐标
        /// </summary>
        public PointXY rightIntervalCoord;

        /// <summary>
        /// Stroke width used when the offset lines are drawn, defaulting to 1; its unit is not
        /// stated here, unlike the distances above which are in metres.
        /// </summary>
        public double LineWidth;
        /// <summary>
        /// Colour stored as an int and left at 0 by the constructor, so a new instance draws with
        /// whatever colour index 0 maps to.
        /// </summary>
        public int LineColor;
        /// <summary>
        /// Only the enable flag, the widths, the offsets and the line width get defaults; start,
        /// end and every coordinate keep their field defaults until they are set.
        /// </summary>
        public ParLinePar()
        {
            Enable = true;
            leftWidth = 20;
            // The sides default to different widths, 20 m on the left and 15 m on the right, so
            // swapping left and right changes the drawing.
            rightWidth = 15;
            RightInterval = 6;
            LeftInterval = 6;
            LineWidth = 1;
        }

    }

}
