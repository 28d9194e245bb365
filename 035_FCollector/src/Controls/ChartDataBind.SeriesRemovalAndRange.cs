/*
 * Replaces chart series that share a given color and sets the X and secondary-X axis ranges from
 * data and legend text. Both removeSerieses overloads walk the chart's series list and swap each
 * color match in place. Only the first match in each call becomes a visible legend entry.
 * SetAxisMM picks fixed ranges by substrings of the legend text, and for beam-related data calls
 * DealMM on both arrays, which sets or widens AxisX or AxisX2 and updates the running extremes
 * BeamXMax/BeamXMin and ENUXMax/ENUXMin. It finishes by limiting the X axis to about ten label
 * intervals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using System.Drawing;

namespace FCollector.Controls
{
    public partial class ChartDataBind
    {
        /// <summary>
        /// 根据不同的颜色从图上删除series
        /// </summary>
        public void removeSerieses(Color color, int index, string legendText, Chart chart)
        {
            // Counts color matches so the first one can be told apart from the rest.
            int count = 0;
            for (int i = 0; i < chart.Series.Count; i++)
            {
                if (!color.Equals(chart.Series[i].Color))
                {
                    continue;
                }
                // Removing and inserting at the same index keeps the series order and the list
                // length, so i stays valid and the loop neither skips nor repeats an entry.
                chart.Series.Remove(chart.Series[i]);
                chart.Series.Insert(i, new Series());
                chart.Series[i].Color = color;
                count++;
                // Only the first match gets the legend entry and the "Axis_index" tooltip; for
                // example, index 2 gives "Axis_2". Later matches keep the color but stay out of
                // the legend.
                if (count == 1)
                {
                    chart.Series[i].ChartType = SeriesChartType.Line;
                    chart.Series[i].LabelToolTip = "Axis" + "_" + index;
                    chart.Series[i].LegendText = legendText;
                    chart.Series[i].ChartType = SeriesChartType.Line;
                    chart.Series[i].IsVisibleInLegend = true;
                }
                else
                {
                    chart.Series[i].IsVisibleInLegend = false;
                }
            }
        }

        /// <summary>
        /// 根据不同的颜色从图上删除多个series
        /// </summary>
        public void removeSerieses(Color color, int index, Series[] serieses,  string LegendText, Chart chart)
        {
            // Replacements come from serieses in match order, so the array needs at least as many
            // entries as there are series of this color, or indexing past its end throws.
            int count = 0;
            for (int i = 0; i < chart.Series.Count; i++)
            {
                if (!color.Equals(chart.Series[i].Color))
                {
                    continue;
                }
                chart.Series.Remove(chart.Series[i]);
                chart.Series.Insert(i, serieses[count]);
                count++;
                if (count == 1)
                {
                    chart.Series[i].ChartType = SeriesChartType.Line;
                    chart.Series[i].LabelToolTip = "Axis" + "_" + index;
                    chart.Series[i].LegendText = LegendText;
                    chart.Series[i].ChartType = SeriesChartType.Line;
                    chart.Series[i].IsVisibleInLegend = true;
                    // Color is set only on the first replacement; later ones keep whatever color
                    // their Series object already had.
                    chart.Series[i].Color = color;
                }
                else
                {
                    chart.Series[i].IsVisibleInLegend = false;
                }
            }
        }

        /// <summary>
        /// 设置chart横坐标的值的范围
        /// </summary>
        private void SetAxisMM(float[] varX, float[] varY,  Chart chart, string legendText)
        {
            if (legendText.Contains(""))
            {
                chart.ChartAreas[0].AxisY2.Minimum = 0d;
                chart.ChartAreas[0].AxisY2.Maximum = 100d;
            }

            // X is fixed to 0 to 255 when the legend names V1 or V3.
            if (legendText.Contains("V1") || legendText.Contains("V3"))
            {
                chart.ChartAreas[0].AxisX.Minimum = 0d;
                chart.ChartAreas[0].AxisX.Maximum = 255;
            }

            if (legendText.Contains("PA")
                || legendText.Contains("CA")
                || legendText.Contains("EBCap")
                || legendText.Contains("EB - Capacitance & Beam co")
                || legendText.Contains("EB - Beam Center of Gravit")
                || legendText.Contains("EB - Capacitance & ENU")
                || legendText.Contains("BP")
                || legendText.Contains("Beam & ENU Position")
                || legendText.Contains("Plasma_Beam_Cap"))
            {
                // Each of the listed names centres the X axis on zero with a fixed span of 200.
                chart.ChartAreas[0].AxisX.Minimum = -100d;
                chart.ChartAreas[0].AxisX.Maximum = 100d;
            }

            if (legendText.Contains("Plasma_Beam")
                || legendText.Contains("beamEnergyData")
                || legendText.Contains("iset")
                || legendText.Contains("Electron_Gun_Iset"))
            {
                DealMM(varX, chart);
                DealMM(varY, chart, false);

                // Keeps the widest X extent seen across calls: the maximum only rises and the
                // minimum only falls.
                BeamXMax = BeamXMax > getMM(varX)[1] ? BeamXMax : getMM(varX)[1];
                BeamXMin = BeamXMin < getMM(varX)[0] ? BeamXMin : getMM(varX)[0];
            }

            if (chart.Name.Contains(""))
            {
                DealMM(varX, chart);
                DealMM(varY, chart, false);

                ENUXMax = ENUXMax > getMM(varX)[1] ? ENUXMax : getMM(varX)[1];
                ENUXMin = ENUXMin < getMM(varX)[0] ? ENUXMin : getMM(varX)[0];
            }

            // When the span holds more than ten intervals, the interval becomes a tenth of the
            // span. For example, a span of 200 with interval 5 gives 40 steps, so the interval
            // becomes 20. An Interval of 0 with a positive span makes the quotient infinite, so
            // this branch also runs then.
            if ((chart.ChartAreas[0].AxisX.Maximum - chart.ChartAreas[0].AxisX.Minimum) / chart.ChartAreas[0].AxisX.Interval > 10)
            {
                double dividVar = (chart.ChartAreas[0].AxisX.Maximum - chart.ChartAreas[0].AxisX.Minimum) / 10;
                chart.ChartAreas[0].AxisX.Interval = dividVar;
                chart.ChartAreas[0].AxisX.LabelStyle.Format = "";
            }
        }

        /// <summary>
        /// 处理横纵坐标的最大值和最小值
        /// </summary>
        private void DealMM(float[] varArr, Chart chart, bool isX = true)
        {
            // When every value is equal, the data has no span, so X gets a window from 3 below
            // to 3 above that value instead of a zero-width one.
            if (getMM(varArr)[1] == getMM(varArr)[0])
            {
                // On the X axis the ±3 window replaces the old range outright; for example, all
                // values 5 gives 2 to 8.
                if (isX)
                {
                    chart.ChartAreas[0].AxisX.Maximum = getMM(varArr)[1] + 3;
                    chart.ChartAreas[0].AxisX.Minimum = getMM(varArr)[0] - 3;
                    return;
                }
                // For AxisX2, equal values only widen the existing range to include that value,
                // rounded outward to whole numbers.
                chart.ChartAreas[0].AxisX2.Maximum = Math.Ceiling(getMM(varArr)[1] > chart.ChartAreas[0].AxisX2.Maximum ? getMM(varArr)[1] : chart.ChartAreas[0].AxisX2.Maximum);
                chart.ChartAreas[0].AxisX2.Minimum = Math.Floor(getMM(varArr)[0] > chart.ChartAreas[0].AxisX2.Minimum ? chart.ChartAreas[0].AxisX2.Minimum : getMM(varArr)[0]);
                return;
            }

            if (isX)
            {
                // The range only grows. The new maximum is the ceiling of the larger of the data
                // maximum and the current maximum, and the minimum is the floor of the smaller.
                // Current 0 to 10 with data 2.5 to 12.3 gives 0 to 13.
                chart.ChartAreas[0].AxisX.Maximum = Math.Ceiling(getMM(varArr)[1] > chart.ChartAreas[0].AxisX.Maximum ? getMM(varArr)[1] : chart.ChartAreas[0].AxisX.Maximum);
                chart.ChartAreas[0].AxisX.Minimum = Math.Floor(getMM(varArr)[0] > chart.ChartAreas[0].AxisX.Minimum ? chart.ChartAreas[0].AxisX.Minimum : getMM(varArr)[0]);
            }
            else
            {
                // The same widening is applied to AxisX2, which receives the array passed with isX
                // false.
                chart.ChartAreas[0].AxisX2.Maximum = Math.Ceiling(getMM(varArr)[1] > chart.ChartAreas[0].AxisX2.Maximum ? getMM(varArr)[1] : chart.ChartAreas[0].AxisX2.Maximum);
                chart.ChartAreas[0].AxisX2.Minimum = Math.Floor(getMM(varArr)[0] > chart.ChartAreas[0].AxisX2.Minimum ? chart.ChartAreas[0].AxisX2.Minimum : getMM(varArr)[0]);
            }
        }
    }
}
