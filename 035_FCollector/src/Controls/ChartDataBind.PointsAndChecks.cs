using FCollector.DataStruct;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

namespace FCollector.Controls
{
    public partial class ChartDataBind
    {
        /// <summary>
        /// 绑定1个点
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void BindPoint(float PX, float PY, Chart chart, Color c, bool isModifyImage)
        {
            // Points are accepted only when X is below 32.7 and Y is above -32.7; any NaN also
            // fails these comparisons, so the later NaN, infinity and 327.6 checks cannot reject
            // anything this one passed.
            if (!(PX < 32.7f) || !(PY > -32.7f))
            {
                return;
            }
            if (float.IsNaN(PX) || float.IsNaN(PY))
            {
                return;
            }
            if (float.IsInfinity(PX) || float.IsInfinity(PY))
            {
                return;
            }
            if (!(PX < 327.6f) || !(PY > -327.6f))
            {
                return;
            }

            // Each accepted point gets its own series, so the chart's series count grows by one
            // per call.
            Series series = new Series();
            series.Color = c;
            series.IsVisibleInLegend = false;
            chart.Series.Add(series);
            chart.Series[chart.Series.Count - 1].ChartType = SeriesChartType.Point;
            chart.Series[chart.Series.Count - 1].MarkerStyle = MarkerStyle.Triangle;
            chart.Series[chart.Series.Count - 1].Points.AddXY(PX, PY);
        }

        /// <summary>
        /// 最大最小值
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ExamineMM(Chart chart)
        {
            if (BeamXMax > BeamXMin)
            {
                // The axis is tightened only when the slack exceeds a tenth of the data span; e.g.
                // with data from 10 to 20 and a maximum of 25, slack 5 exceeds 1, so the maximum
                // becomes 20.
                if (chart.ChartAreas[0].AxisX.Maximum - BeamXMax > (BeamXMax - BeamXMin) / 10d)
                {
                    chart.ChartAreas[0].AxisX.Maximum = Math.Ceiling(BeamXMax);
                }
                if (BeamXMin - chart.ChartAreas[0].AxisX.Minimum > (BeamXMax - BeamXMin) / 10d)
                {
                    chart.ChartAreas[0].AxisX.Minimum = Math.Floor(BeamXMin);
                }
                // The extremes are reset after each check, so the next check sees only values
                // gathered since this call; when the condition is false they are kept.
                BeamXMax = double.MinValue;
                BeamXMin = double.MaxValue;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ExamineENUMM(Chart chart)
        {
            if (ENUXMax > ENUXMin)
            {
                if (chart.ChartAreas[0].AxisX.Maximum - ENUXMax > (ENUXMax - ENUXMin) / 10d)
                {
                    chart.ChartAreas[0].AxisX.Maximum = Math.Ceiling(ENUXMax);
                }
                if (ENUXMin - chart.ChartAreas[0].AxisX.Minimum > (ENUXMax - ENUXMin) / 10d)
                {
                    chart.ChartAreas[0].AxisX.Minimum = Math.Floor(ENUXMin);
                }
                ENUXMax = double.MinValue;
                ENUXMin = double.MaxValue;
            }
        }

        /// <summary>
        /// 初始化变量
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InitVariable()
        {
            displayCount = 0;
            displayCount2 = 0;
            SetAxiesX2Count = 0;
            BeamXMax = double.MinValue;
            BeamXMin = double.MaxValue;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddSeriesNew(bool isSortByX, float[] varX,
                                     float[] varY,
                                     int index, Color c, string legendText, Chart chart)
        {
            // The whole X array is checked first; if it counts as exception data, only an empty
            // placeholder series is drawn.
            if (IsExceptionData(varX))
            {
                DisplayNull(chart, c, index, legendText);
                return;
            }

            List<List<Velocity>> list = new List<List<Velocity>>();
            List<Velocity> isolatedPoints = new List<Velocity>();

            // Every sample compares against its neighbours, so at least two samples are needed to
            // split runs; a single sample gets the empty placeholder.
            if (varX.Length > 1)
            {
                for (int i = 0; i < varX.Length; i++)
                {
                    if (i == 0)
                    {
                        // A run is opened only when a valid sample is followed by another valid
                        // one; a valid sample whose neighbours are both invalid goes to isolatedPoints and
                        // is shown as a marker.
                        if (!IsExceptionData(varX[i]) && !IsExceptionData(varX[i + 1]))
                        {
                            list.Add(new List<Velocity>());
                            list[list.Count - 1].Add(new Velocity { X = varX[i], Y = varY[i] });
                        }
                    }
                    else if (i != varX.Length - 1)
                    {
                        if (!IsExceptionData(varX[i - 1]) && !IsExceptionData(varX[i]))
                        {
                            // Continuing a run assumes one is open; this holds because a valid
                            // pair at i-1 and i means a run was opened at or before i-1.
                            list[list.Count - 1].Add(new Velocity { X = varX[i], Y = varY[i] });
                        }
                        else if (IsExceptionData(varX[i - 1]) && !IsExceptionData(varX[i]) && !IsExceptionData(varX[i + 1]))
                        {
                            list.Add(new List<Velocity>());
                            list[list.Count - 1].Add(new Velocity { X = varX[i], Y = varY[i] });
                        }
                        else if (IsExceptionData(varX[i - 1]) && !IsExceptionData(varX[i]) && IsExceptionData(varX[i + 1]))
                        {
                            // A lone valid sample between two invalid ones is kept as an isolated
                            // marker rather than a one-point line.
                            isolatedPoints.Add(new Velocity { X = varX[i], Y = varY[i] });
                        }
                    }
                    else
                    {
                        if (!IsExceptionData(varX[i - 1]) && !IsExceptionData(varX[i]))
                        {
                            list[list.Count - 1].Add(new Velocity { X = varX[i], Y = varY[i] });
                        }
                        else if (IsExceptionData(varX[i - 1]) && !IsExceptionData(varX[i]))
                        {
                            // A valid last sample after an invalid one is isolated, since nothing
                            // follows it.
                            isolatedPoints.Add(new Velocity { X = varX[i], Y = varY[i] });
                        }
                    }
                }

                // Nothing valid to draw, so a placeholder series stands in for this index.
                if (list.Count == 0 && isolatedPoints.Count == 0)
                {
                    DisplayNull(chart, c, index, legendText);
                }
            }
            else
            {
                DisplayNull(chart, c, index, legendText);
            }

            // Each run is sorted on its own by X or by Y, so lines are never joined across gaps.
            if (isSortByX)
            {
                for (int numlistCount = 0; numlistCount < list.Count; numlistCount++)
                {
                    list[numlistCount] = list[numlistCount].OrderBy(x => x.X).ToList();
                }
            }
            else
            {
                for (int numlistIndex = 0; numlistIndex < list.Count; numlistIndex++)
                {
                    list[numlistIndex] = list[numlistIndex].OrderBy(x => x.Y).ToList();
                }
            }

            for (int k = 0; k < list.Count; k++)
            {
                Series series2 = new Series();
                series2.ChartType = SeriesChartType.Line;
                series2.Color = c;
                NameByIndex(chart, series2, index);
                series2.LegendText = legendText;
                series2.IsVisibleInLegend = false;
                series2.MarkerSize = 10;
                chart.Series.Add(series2);
                for (int j = 0; j < list[k].Count; j++)
                {
                    chart.Series[chart.Series.Count - 1].Points.AddXY(list[k][j].X, list[k][j].Y);
                }
            }

            // The marker series is added even when isolatedPoints is empty, so each call ends with one
            // point series.
            Series series = new Series();
            series.ChartType = SeriesChartType.Point;
            series.MarkerStyle = MarkerStyle.Circle;
            series.BorderWidth = 3;
            series.Color = c;
            NameByIndex(chart, series, index);
            series.LegendText = legendText;
            series.IsVisibleInLegend = false;
            series.MarkerSize = 10;
            chart.Series.Add(series);
            for (int p = 0; p < isolatedPoints.Count; p++)
            {
                chart.Series[chart.Series.Count - 1].Points.AddXY(isolatedPoints[p].X, isolatedPoints[p].Y);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DisplayNull(Chart chart, Color c, int index, string legendText)
        {
            Series series = new Series();
            series.ChartType = SeriesChartType.Line;
            series.Color = c;
            NameByIndex(chart, series, index);
            series.LegendText = legendText;
            series.IsVisibleInLegend = false;
            series.MarkerSize = 10;
            chart.Series.Add(series);
        }

        /// <summary>
        /// Series names must be unique, so only the first series for an index takes the
        /// index-based name; later ones keep the name the chart assigns.
        /// </summary>
        private static void NameByIndex(Chart chart, Series series, int index)
        {
            string name = string.Concat("1-2", index.ToString());
            if (chart.Series.FindByName(name) == null)
            {
                series.Name = name;
            }
        }
    }
}
