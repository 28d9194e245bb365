/*
 * Maps a start and an end pixel point in one chart area to axis values, filling four ref results:
 * start and end on the primary X/Y axes, then on the secondary X2/Y2 axes.
 */
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;
using System.Windows.Forms;

namespace FCollector.Controls
{
    /// <summary>
    /// 像素坐标到坐标轴值的转换
    /// </summary>
    public static class ProcessAxis
    {
        // 定义一个方法，用于处理鼠标按下状态下的点范围选择
        public static void ProcessLocationAxis(
            ref AxisValue StartChartAxis,  // 主轴开始坐标
            ref AxisValue EndChartAxis,    // 主轴结束坐标
            ref AxisValue StartChartAxis2, // 副轴开始坐标
            ref AxisValue EndChartAxis2,   // 副轴结束坐标
            ChartArea ChartArea,           // 图表区域对象
            System.Drawing.Point StartPoint, // 开始点坐标
            System.Drawing.Point EndPoint)   // 结束点坐标
        {
            // If any conversion throws, the empty catch ends the method at that step: results
            // assigned before it keep their new values, and the rest keep the caller's old ones.
            try
            {
                StartChartAxis.X = ChartArea.AxisX.PixelPositionToValue(StartPoint.X);  //返回图表坐标，并向对象赋给一个X坐标的属性
                StartChartAxis.Y = ChartArea.AxisY.PixelPositionToValue(StartPoint.Y);

                EndChartAxis.X = ChartArea.AxisX.PixelPositionToValue(EndPoint.X);   // X轴主轴结束值
                EndChartAxis.Y = ChartArea.AxisY.PixelPositionToValue(EndPoint.Y);      //返回图表坐标，并向对象赋给一个Y坐标的属性

                // The same pixel coordinates are read against the secondary axes, whose scale can
                // differ from the primary axes.
                StartChartAxis2.X = ChartArea.AxisX2.PixelPositionToValue(StartPoint.X);
                StartChartAxis2.Y = ChartArea.AxisY2.PixelPositionToValue(StartPoint.Y);

                EndChartAxis2.X = ChartArea.AxisX2.PixelPositionToValue(EndPoint.X);    // X轴副轴结束值
                EndChartAxis2.Y = ChartArea.AxisY2.PixelPositionToValue(EndPoint.Y);

            }
            catch
            {

            }
        }

    }
}
