using System;
using Collector;

namespace PlanLine.FunctionClass
{
    /// <summary>
    /// 半圆（往返）布线的绘制类
    /// </summary>
    public class SemiBaselineRender : SurveyLib.LineRender
    {
        private SemiParBaseLine semiLine;
        public SemiBaselineRender(SemiParBaseLine line)
        {
            // Keeps the typed line beside the base-class line field.
            this.line = semiLine = line;
        }

        /// <summary>
        /// 绘制布设出的各条线，用整条布线的选中状态、线宽和颜色
        /// </summary>
        public override bool DrawLineObject(IntPtr hdc, CoordinateLayer coord, int lineWidth, int lineColor)
        {
            // Nothing to draw, but still reports success.
            if (semiLine == null)
            {
                return true;
            }
            SurveyLib.Line[] lineset = this.semiLine.Lines;
            for (int lineNum = 0; lineNum < lineset.Length; lineNum++)
            {
                lineset[lineNum].DrawLine(hdc, coord, semiLine.Selected, (int)semiLine.LineWidth, semiLine.LineColor);
            }
            // Set only after every sub-line is drawn, and never when semiLine is null.
            semiLine.IsOnScreen = true;
            return true;
        }
    }
}
