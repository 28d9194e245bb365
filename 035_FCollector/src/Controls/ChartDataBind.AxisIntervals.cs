/*
 * Picks the chart's axis settings and legend entries. SetYMaxAndInterval rounds the largest data
 * value up and divides it by 3, 4, 5 and 6. It keeps the whole-number results and, through the
 * helper checks, chooses one as the left Y-axis interval, so the axis splits into 3 to 6 equal
 * parts. Other methods move one particular series onto the secondary Y axis, attach a legend entry
 * to one series of a given colour, and split the X axis into five intervals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace FCollector.Controls
{
    public partial class ChartDataBind
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void setSeriesAxiesType(Chart chart, Series series, string legendText)
        {
            // Only the series whose legend text matches this one label is changed. Every other
            // series keeps its axis type.
            if (!legendText.Equals("风力F(kN)"))
            {
                return;
            }

            series.YAxisType = AxisType.Secondary;
            chart.ChartAreas[0].AxisY2.Enabled = AxisEnabled.True;
            // The counter is a shared field that goes up on each matching call, so the widening
            // below happens only on the first matching call.
            SetAxiesX2Count++;

            if (SetAxiesX2Count == 1 && chart.ChartAreas[0].AxisY.IsStartedFromZero)
            {
                chart.ChartAreas[0].AxisX2.MaximumAutoSize = chart.ChartAreas[0].AxisX2.MaximumAutoSize + 4f;
            }

            chart.ChartAreas[0].AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.NotSet;
            chart.ChartAreas[0].AxisY2.IntervalAutoMode = IntervalAutoMode.FixedCount;
            chart.ChartAreas[0].AxisY2.IsStartedFromZero = true;
            chart.ChartAreas[0].AxisY2.LabelAutoFitStyle = LabelAutoFitStyles.None;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void setLegend(Chart chart, System.Drawing.Color color, int index, string legendText)
        {
            // Line series are searched before point series. The legend goes to the first line
            // series with the colour, or, if there is none, to the first point series with it.
            int lineSeriesCount = 0;
            int count = 0;

            foreach (Series series in chart.Series)
            {
                if (!series.Color.Equals(color) || series.ChartType != SeriesChartType.Line)
                {
                    continue;
                }

                lineSeriesCount++;
                if (lineSeriesCount == 1)
                {
                    series.Legend = "Test" + index.ToString();
                    series.LegendText = legendText;
                    series.IsVisibleInLegend = true;
                    break;
                }
            }

            if (lineSeriesCount != 0)
            {
                return;
            }

            foreach (Series series in chart.Series)
            {
                if (!series.Color.Equals(color) || series.ChartType != SeriesChartType.Point)
                {
                    continue;
                }

                count++;
                if (count == 1)
                {
                    series.Legend = "Test" + index.ToString();
                    series.LegendText = legendText;
                    series.IsVisibleInLegend = true;
                    return;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private float[] TryDivision(float f)
        {
            // The slots hold f/3, f/4, f/5 and f/6 in that order. For example, 60 gives 20, 15,
            // 12, 10.
            float[] interval_Y1_Array = new float[4];

            for (int i = 3; i <= 6; i++)
            {
                interval_Y1_Array[i - 3] = f / i;
            }
            return interval_Y1_Array;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int IntegerCount(float[] Arr)
        {
            int count = 0;
            for (int i = 0; i < Arr.Length; i++)
            {
                // A value is whole when it equals its truncation. For 12 the divisions 4, 3, 2.4,
                // 2 count as 3.
                if ((Arr[i] - (int)Arr[i]) == 0)
                {
                    count++;
                }
            }

            return count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private float[] FindInteger(float[] Arr)
        {
            // Whole values keep the divisor order of TryDivision, so larger intervals (fewer
            // parts) come first.
            List<float> intArray = new List<float>();
            for (int i = 0; i < Arr.Length; i++)
            {
                if ((Arr[i] - (int)Arr[i]) == 0)
                {
                    intArray.Add(Arr[i]);
                }
            }

            return intArray.ToArray();
        }

        //验证是否全部不大于10
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsBelowTen(float[] Arr)
        {
            for (int i = 0; i < Arr.Length; i++)
            {
                if (Arr[i] > 10)
                {
                    return false;
                }
            }

            return true;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private float GetOptimumPartInterval(float[] arr, float maxY)
        {
            // Each element came from maxY divided by 3 to 6, so its ratio matches one of the four
            // checks. In practice the first element is returned. With 12 and [4, 3, 2], it returns
            // 4, giving three parts. It returns 0 when nothing matches.
            for (int i = 0; i < arr.Length; i++)
            {
                if (maxY / arr[i] == 5)
                {
                    return arr[i];
                }
                if (maxY / arr[i] == 4)
                {
                    return arr[i];
                }
                if (maxY / arr[i] == 6)
                {
                    return arr[i];
                }
                if (maxY / arr[i] == 3)
                {
                    return arr[i];
                }
            }

            return 0;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private float ContainFive(float[] arr)
        {
            // Returns the first multiple of 5, or 0 if there is none. Callers treat 0 as "none
            // found".
            for (int i = 0; i < arr.Length; i++)
            {
                if (arr[i] % 5 == 0)
                {
                    return arr[i];
                }
            }

            return 0;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetXInterval(Chart chart)
        {
            // Always gives five equal X intervals across the current minimum and maximum.
            chart.ChartAreas[0].AxisX.Interval = (chart.ChartAreas[0].AxisX.Maximum - chart.ChartAreas[0].AxisX.Minimum) / 5d;
        }

        //根据数据集的最大值设置y(默认为左)轴标准
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetYMaxAndInterval(Chart chart, float maxYValue)
        {
            float maxy = (float)Math.Ceiling(maxYValue);
            chart.ChartAreas[0].AxisY.Minimum = 0d;

            // Small maxima use fixed ranges. Values of 0 or below, and values above 3 but below 4,
            // set only the minimum and leave the maximum and interval as they were.
            if (maxYValue < 4)
            {
                if (maxYValue > 0 && maxYValue <= 1)
                {
                    chart.ChartAreas[0].AxisY.Maximum = 1d;
                    chart.ChartAreas[0].AxisY.Interval = 0.2;
                    return;
                }

                if (maxYValue > 1 && maxYValue <= 2)
                {
                    chart.ChartAreas[0].AxisY.Maximum = 2d;
                    chart.ChartAreas[0].AxisY.Interval = 0.5;
                    return;
                }

                if (maxYValue > 2 && maxYValue <= 3)
                {
                    chart.ChartAreas[0].AxisY.Maximum = 3d;
                    chart.ChartAreas[0].AxisY.Interval = 0.5;
                }
                return;
            }

            float[] interval_Y1_Array = TryDivision(maxy);
            float[] int_IntervalY1_Array = FindInteger(interval_Y1_Array);

            // No divisor splits the value evenly, so it retries with the next integer. For 7 the
            // divisions 2.33, 1.75, 1.4, 1.17 are not whole, so 8 is tried, giving maximum 8 and
            // interval 2.
            if (int_IntervalY1_Array.Length == 0)
            {
                SetYMaxAndInterval(chart, maxy + 1);
                return;
            }

            if (int_IntervalY1_Array.Length == 1)
            {
                chart.ChartAreas[0].AxisY.Maximum = maxy;
                chart.ChartAreas[0].AxisY.Interval = int_IntervalY1_Array[0];
                return;
            }

            // A multiple of 5 wins. For 60 the whole intervals are [20, 15, 12, 10], so the
            // interval is 20 with three parts.
            if (ContainFive(int_IntervalY1_Array) != 0)
            {
                chart.ChartAreas[0].AxisY.Maximum = maxy;
                chart.ChartAreas[0].AxisY.Interval = ContainFive(int_IntervalY1_Array);
                return;
            }

            // When all whole intervals are 10 or less, the first one is used. For 12 this gives
            // interval 4.
            if (IsBelowTen(int_IntervalY1_Array))
            {
                chart.ChartAreas[0].AxisY.Maximum = maxy;
                chart.ChartAreas[0].AxisY.Interval = GetOptimumPartInterval(int_IntervalY1_Array, maxy);
                return;
            }

            // Otherwise the last, smallest whole interval is used. For 36 the list is [12, 9, 6];
            // 12 is above ten and none is a multiple of 5, so the interval is 6 with six parts.
            chart.ChartAreas[0].AxisY.Maximum = maxy;
            chart.ChartAreas[0].AxisY.Interval = int_IntervalY1_Array[int_IntervalY1_Array.Length - 1];
        }
    }
}
