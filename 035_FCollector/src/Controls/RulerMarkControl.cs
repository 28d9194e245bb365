/*
 * Declares three plain data holders: a min/max pair of doubles, a mark that ties a pixel offset
 * from the control edge to the value it stands for, and a record of three strings for a tooltip.
 */
using System;
using System.Windows.Forms;

namespace FCollector.Controls
{
    /// <summary>
    /// 范围
    /// </summary>
    public struct Range
    {
        public double Max;
        public double Min;
        /// <summary>
        /// Arguments come in min, max order, the reverse of the field order, and nothing checks
        /// that min does not exceed max.
        /// </summary>
        public Range(double min, double max)
        {
            Min = min;
            Max = max;
        }
    }

    /// <summary>
    /// 标记
    /// </summary>
    public struct RulerMark
    {
        /// <summary>
        /// 标记类型
        /// </summary>
        public MarkType Type;

        /// <summary>
        /// 坐标位置（相对于控件边缘）
        /// </summary>
        public int Offset;

        /// <summary>
        /// 代表数值
        /// </summary>
        public double Scale;

        public RulerMark(MarkType type, int offset, double scale)
        {
            Type = type;
            Offset = offset;
            Scale = scale;
        }
    }

    public class ToolTipData
    {
        public string Name { get; set; }
        public string Data { get; set; }
        public string Unit { get; set; }
        /// <summary>
        /// Starts each string as empty rather than null, so readers of a fresh instance never get
        /// null.
        /// </summary>
        public ToolTipData()
        {
            Name = "";
            Data = "";
            Unit = "";
        }
    }
}
