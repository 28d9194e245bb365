/*
 * Adds points to line series on a Windows Forms Chart and sets the starting axis ranges of its
 * first chart area. bindSeries creates a series the first time a name is seen. On every call it
 * then resets that series' chart type and axis types and appends one point. initialAxisValue picks
 * which X and Y axes to size from axisType: 0 is X with Y, 1 is X with Y2, 2 is X2 with Y, and 3
 * is X2 with Y2.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms.DataVisualization.Charting;

namespace FCollector.Controls
{
    /// <summary>
    /// 图表数据绑定
    /// </summary>
    public partial class ChartDataBind
    {
        /// <summary>
        /// The chart area for a new series comes from getChartAreaName, called with 0 when the
        /// chart's Name is empty and 1 otherwise. setAxiesType is called twice, using element 0 of
        /// its result for the Y axis type and element 1 for the X axis type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void bindSeries(float xArray, float yArray, string seriesName, Color seriesColor, int axisType, Chart Chart)
        {
            // IndexOf gives -1 when no series has this name, so a repeated name reuses the
            // existing series and keeps its first color and legend.
            if (Chart.Series.IndexOf(seriesName) < 0)
            {
                Series s1 = new Series(seriesName);
                s1.Color = seriesColor;
                s1.LegendText = seriesName + ".用途";
                Chart.Series.Add(s1);
                if (Chart.Name == "")
                {
                    s1.ChartArea = getChartAreaName(seriesName, 0);
                }
                else
                {
                    s1.ChartArea = getChartAreaName(seriesName, 1);
                }
            }
            // These lines run for new and existing series alike, so every call overwrites the
            // chart type and axis types before the single point is added.
            Chart.Series[seriesName].ChartType = SeriesChartType.Line;
            Chart.Series[seriesName].YAxisType = setAxiesType(axisType, xArray, yArray, Chart)[0];
            Chart.Series[seriesName].XAxisType = setAxiesType(axisType, xArray, yArray, Chart)[1];
            Chart.Series[seriesName].Points.AddXY(xArray, yArray);
        }

        /// <summary>
        /// Only ChartAreas[0] is changed. Any axisType outside 0 to 3 matches no case, so only the
        /// Y2 grid change takes effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void initialAxisValue(int axisType, float xValue, float yValue, Chart chart)
        {
            // The Y range is centred on yValue with 10% either side, e.g. yValue 50 gives 45 to 55
            // with interval 1. A negative yValue uses its magnitude for diffValue, so Maximum stays
            // above Minimum; a zero yValue gives an empty range.
            double diffValue = System.Math.Abs(yValue) / 10d;
            // This runs before the switch, so the Y2 major grid is turned off whatever axisType
            // is.
            chart.ChartAreas[0].AxisY2.MajorGrid.Enabled = false;
            switch (axisType)
            {
                case 0:
                    // The X axis only gets a Maximum here; its Minimum is not changed.
                    chart.ChartAreas[0].AxisX.Maximum = xValue;
                    chart.ChartAreas[0].AxisY.Maximum = yValue + diffValue;
                    chart.ChartAreas[0].AxisY.Minimum = yValue - diffValue;
                    chart.ChartAreas[0].AxisY.Interval = (chart.ChartAreas[0].AxisY.Maximum - chart.ChartAreas[0].AxisY.Minimum) / 10d;
                    chart.ChartAreas[0].AxisY.LabelStyle.Format = "";
                    break;
                case 1:
                    chart.ChartAreas[0].AxisX.Maximum = xValue;
                    chart.ChartAreas[0].AxisY2.Maximum = yValue + diffValue;
                    chart.ChartAreas[0].AxisY2.Minimum = yValue - diffValue;
                    chart.ChartAreas[0].AxisY2.LabelStyle.Format = "";
                    break;
                case 2:
                    chart.ChartAreas[0].AxisX2.Maximum = xValue;
                    chart.ChartAreas[0].AxisY.Maximum = yValue + diffValue;
                    chart.ChartAreas[0].AxisY.Minimum = yValue - diffValue;
                    chart.ChartAreas[0].AxisY.Interval = (chart.ChartAreas[0].AxisY.Maximum - chart.ChartAreas[0].AxisY.Minimum) / 10d;
                    chart.ChartAreas[0].AxisY.LabelStyle.Format = "";
                    break;
                case 3:
                    chart.ChartAreas[0].AxisX2.Maximum = xValue;
                    chart.ChartAreas[0].AxisY2.Maximum = yValue + diffValue;
                    chart.ChartAreas[0].AxisY2.Minimum = yValue - diffValue;
                    chart.ChartAreas[0].AxisY2.Interval = (chart.ChartAreas[0].AxisY2.Maximum - chart.ChartAreas[0].AxisY2.Minimum) / 10d;
                    chart.ChartAreas[0].AxisY2.LabelStyle.Format = "";
                    break;
            }
        }
    }
}
