using FCollector.DataStruct;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace FCollector.Controls
{
    public partial class ChartDataBind
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddSeries(float[] varX, float[] varY, int index, Color c, string legendText, Chart chart)
        {
            try
            {
                var list = new List<Velocity>();
                // The loop runs over varY.Length, so varX must be at least that long. An
                // IndexOutOfRangeException would be swallowed by the empty catch and leave a
                // partly built chart.
                for (int i = 0; i < varY.Length; i++)
                {
                    list.Add(new Velocity
                    {
                        X = varX[i],
                        Y = varY[i]
                    });
                }
                // Sorting by X makes each segment draw left to right. The split checks that follow
                // run on this sorted order.
                list = list.OrderBy(o => o.X).ToList();
                Series series = new Series();
                series.ChartType = SeriesChartType.Line;
                series.Color = c;
                series.ChartArea = index.ToString();
                series.LegendText = legendText;
                series.IsVisibleInLegend = false;
                series.MarkerSize = 10;
                setSeriesAxiesType(chart, series, legendText);
                chart.Series.Add(series);
                int segmentPoints = 0;
                for (int i = 0; i < list.Count; i++)
                {
                    // X values that round to 32.767, -32.768, 32767 or -32768, or are NaN or
                    // infinite, count as invalid. Each one closes the current series and opens a
                    // new one, so the line breaks there instead of joining across the gap.
                    if (Math.Round(list[i].X, 3) == 32.767 || Math.Round(list[i].X, 3) == -32.768 || Math.Round(list[i].X, 3) == -32768 || Math.Round(list[i].X, 3) == 32767 || double.IsNaN(list[i].X) || double.IsPositiveInfinity(list[i].X) || double.IsNegativeInfinity(list[i].X))
                    {
                        // If the closed segment holds exactly one valid point, it is drawn as a
                        // circle marker, since a one-point line would not show. The invalid point
                        // itself is also added to that series.
                        if (segmentPoints == 1)
                        {
                            chart.Series[chart.Series.Count - 1].ChartType = SeriesChartType.Point;
                            chart.Series[chart.Series.Count - 1].MarkerStyle = MarkerStyle.Circle;
                            chart.Series[chart.Series.Count - 1].Points.AddXY((double)list[i].X, (double)list[i].Y);
                        }
                        else
                        {
                            chart.Series[chart.Series.Count - 1].ChartType = SeriesChartType.Line;
                        }
                        segmentPoints = 0;
                        series = new Series();
                        series.ChartType = SeriesChartType.Line;
                        chart.Series.Add(series);
                        series.Color = c;
                        series.IsVisibleInLegend = false;
                        series.MarkerSize = 10;
                        setSeriesAxiesType(chart, series, legendText);
                    }
                    else
                    {
                        // A lone valid point at the very end of the list gets no later invalid
                        // value to close it, so it is switched to a circle marker here.
                        if (i == list.Count - 1 && segmentPoints == 0)
                        {
                            chart.Series[chart.Series.Count - 1].ChartType = SeriesChartType.Point;
                            chart.Series[chart.Series.Count - 1].MarkerStyle = MarkerStyle.Circle;
                        }
                        segmentPoints++;
                        chart.Series[chart.Series.Count - 1].Points.AddXY((double)list[i].X, (double)list[i].Y);
                    }
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BindSeries(float[] varX, float[] varY, Color c, Chart chart, int index, string legendText, string chartName, bool isModifyImage, float MaxY)
        {
            try
            {
                // Axis range and intervals are recomputed only when each array holds at least one
                // value that is not a sentinel, NaN or infinity, and the image is not being
                // modified.
                if (!IsExceptionData(varX) && !IsExceptionData(varY) && !isModifyImage)
                {
                    SetAxisMM(varX, varY, chart, legendText);
                    SetXInterval(chart);
                    SetYMaxAndInterval(chart, MaxY);
                }
                // For these temperature and output-current readings, an array made up entirely of
                // values outside (-32768, 32768), NaN or infinity is shown as an empty series
                // rather than plotted.
                if (legendText == "变压器温度" || legendText == "发电机温度" || legendText == "激光器温度" || legendText == "内部温度" || legendText == "激光温度" || legendText == "风扇温度" || legendText == "DA温度" || legendText == "主引输出电流" || legendText == "副引输出电流")
                {
                    if (IsExceptionDatas(varX) || IsExceptionDatas(varY))
                    {
                        displayNullSeries(c, chart, index, legendText);
                    }
                    else
                    {
                        AddSeriesNew(false, varX, varY, index, c, legendText, chart);
                    }
                }
                else
                {
                    AddSeriesNew(false, varX, varY, index, c, legendText, chart);
                }
                setLegend(chart, c, index, legendText);
            }
            catch
            {
                displayNullSeries(c, chart, index, legendText);
                setLegend(chart, c, index, legendText);
            }
        }

        /// <summary>
        /// Returns true when every value is one of the sentinels ±32.767/±327.68-style values, NaN
        /// or infinity. An empty array also returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsExceptionData(float[] varX)
        {
            bool result = true;
            for (int i = 0; i < varX.Length; i++)
            {
                if (!(varX[i] == 32.767f || varX[i] == -32.768f || float.IsNaN(varX[i]) || float.IsInfinity(varX[i]) || varX[i] == 327.67f || varX[i] == -327.68f))
                {
                    result = false;
                    return result;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns true when every value is NaN, infinite or outside the open range (-32768,
        /// 32768). An empty array also returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsExceptionDatas(float[] varX)
        {
            bool result = true;
            for (int i = 0; i < varX.Length; i++)
            {
                if (!(!(varX[i] < 32768f) || !(varX[i] > -32768f) || float.IsNaN(varX[i]) || float.IsInfinity(varX[i])))
                {
                    result = false;
                    return result;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds one hidden series of three NaN points at X = -1, 0 and 1. It is used when no
        /// checkbox on the chart is ticked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddInvalidSeries(Chart chart)
        {
            Dictionary<int, List<Velocity>> dictionary = new Dictionary<int, List<Velocity>>();
            List<Velocity> list = new List<Velocity>();
            int x = -1;
            while (x < 2)
            {
                list.Add(new Velocity
                {
                    X = x,
                    Y = float.NaN
                });
                x++;
            }
            list = list.OrderBy(o => o.X).ToList();
            dictionary.Add(0, list);
            for (int seriesIndex = 0; seriesIndex < dictionary.Count; seriesIndex++)
            {
                Series series = new Series();
                series.BackGradientStyle = GradientStyle.DiagonalRight;
                series.Color = Color.Black;
                series.BorderWidth = 1;
                series.ChartType = SeriesChartType.Line;
                chart.Series.Insert(chart.Series.Count, series);
                foreach (Velocity velocity in dictionary[seriesIndex])
                {
                    // chart.Series[seriesIndex] picks the series by position from the start. It matches
                    // the series just inserted only when the chart had no series before.
                    chart.Series[seriesIndex].Points.AddXY((double)velocity.X, (double)velocity.Y);
                }
                chart.Series[seriesIndex].MarkerSize = 10;
            }
            chart.Series[chart.Series.Count - 1].IsVisibleInLegend = false;
        }

        /// <summary>
        /// Returns true unless at least one CheckBox among the chart's child controls is checked. A
        /// chart with no checkboxes returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsCheckFalse(Chart chart)
        {
            bool result = true;
            foreach (Control control in chart.Controls)
            {
                if (control.GetType().ToString() == "System.Windows.Forms.CheckBox" && (control as CheckBox).Checked)
                {
                    result = false;
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void JudgeCheck(Chart chart)
        {
            if (IsCheckFalse(chart))
            {
                AddInvalidSeries(chart);
            }
        }
    }
}
