/*
 * Adds line series to WinForms charts and adjusts the first chart area's axis ranges, tick
 * intervals and label formats so the plotted data fits. Callers pass parallel X and Y float arrays
 * to displaySeries or BindSeries; both append series to the chart and size the axes from getMM,
 * which finds the data's minimum and maximum while skipping the ±32.768 marker values, infinities
 * and NaN at the ends of the sorted data. Axis bounds mostly only widen, so repeated calls for
 * several devices on one chart build up a shared range. Counters on the instance decide whether a
 * Y range is set fresh or widened, and InitData resets them. The removeSerieses overloads and
 * copySerieses find series by colour, so a caller can blank, hide or swap back every series of one
 * colour.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Runtime.CompilerServices;

using FCollector.Controls;
using FCollector.DataStruct;

namespace FCollector.Functions
{
    /// <summary>
    /// Fields persist between calls on the same instance, so series added for several devices share
    /// axis state until InitData resets the counters.
    /// </summary>
    public class OChartDataBind
    {
        /// <summary>
        /// Counts displaySeries calls whose chart name matches the chartName argument; only when it
        /// equals 1 is the Y axis centred on the first data point.
        /// </summary>
        private int displayCount = 0;
        /// <summary>
        /// Last display count seen by SetAxisXMM(Chart, int); the X window only shifts when a
        /// different count arrives.
        /// </summary>
        private int DisplayCount = 0;
        /// <summary>
        /// These four counters are incremented by SetAxisXMM in its chart-specific branches and
        /// read by SetAxisYMM, where a value of 1 means the first series for that chart and sets
        /// fresh bounds instead of widening.
        /// </summary>
        public int setHeadingChartAxiesMMCount = 0;
        public int setSpeedCompareXAxiesMMCount = 0;
        public int setSpeedCompareYAxiesMMCount = 0;
        public int setShipPostureAxiesMMCount = 0;

        /// <summary>
        /// Created on the first read of Instance and returned unchanged on every later read.
        /// </summary>
        private ChartDataBind instance = null;
        private int testCount = 0;

        public ChartDataBind Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (instance == null)
                {
                    instance = new ChartDataBind();
                }

                return instance;
            }
        }

        /// <summary>
        /// axisType 0–3 picks the axis pair: bit 1 chooses AxisX or AxisX2, bit 0 chooses AxisY or
        /// AxisY2. The Y range is centred on yValue with a margin of a tenth of its magnitude, e.g.
        /// yValue 20 gives 18..22 and, for case 0, an interval of 0.4. A yValue of 0 gives a
        /// Minimum equal to Maximum.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void initialAxisValue(int axisType, float xValue, float yValue, Chart chart)
        {
            double defaultValue = Math.Abs(yValue) / 10d;
            // Turns off the secondary Y grid so only the primary grid lines are drawn whatever
            // axisType is chosen.
            chart.ChartAreas[0].AxisY2.MajorGrid.Enabled = false;

            switch (axisType)
            {
                case 0:
                    chart.ChartAreas[0].AxisX.Maximum = xValue;
                    chart.ChartAreas[0].AxisY.Maximum = yValue + defaultValue;
                    chart.ChartAreas[0].AxisY.Minimum = yValue - defaultValue;
                    chart.ChartAreas[0].AxisY.Interval = (chart.ChartAreas[0].AxisY.Maximum - chart.ChartAreas[0].AxisY.Minimum) / 10;
                    chart.ChartAreas[0].AxisY.LabelStyle.Format = "#0.00";
                    break;
                case 1:
                    chart.ChartAreas[0].AxisX.Maximum = xValue;
                    chart.ChartAreas[0].AxisY2.Maximum = yValue + defaultValue;
                    chart.ChartAreas[0].AxisY2.Minimum = yValue - defaultValue;
                    chart.ChartAreas[0].AxisY2.LabelStyle.Format = "#0.00";
                    break;
                case 2:
                    chart.ChartAreas[0].AxisX2.Maximum = xValue;
                    chart.ChartAreas[0].AxisY.Maximum = yValue + defaultValue;
                    chart.ChartAreas[0].AxisY.Minimum = yValue - defaultValue;
                    chart.ChartAreas[0].AxisY.Interval = (chart.ChartAreas[0].AxisY2.Maximum - chart.ChartAreas[0].AxisY2.Minimum) / 10;
                    chart.ChartAreas[0].AxisY.LabelStyle.Format = "#0.00";
                    break;
                case 3:
                    chart.ChartAreas[0].AxisX2.Maximum = xValue;
                    chart.ChartAreas[0].AxisY2.Maximum = yValue + defaultValue;
                    chart.ChartAreas[0].AxisY2.Minimum = yValue - defaultValue;
                    chart.ChartAreas[0].AxisY2.Interval = (chart.ChartAreas[0].AxisY2.Maximum - chart.ChartAreas[0].AxisY2.Minimum) / 10;
                    chart.ChartAreas[0].AxisY2.LabelStyle.Format = "#0.00";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns {X axis type, Y axis type} for the given axisType and widens the matching axes
        /// to include the point. Example for case 0: X max 50 and xValue 60 give max 60 and
        /// interval (60 − min)/10; Y range 0..10 and yValue 12 give deltaY 0.1, so max becomes 12.1
        /// and min stays 0. Unknown axisType values return Primary for both without changing the
        /// chart.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AxisType[] setAxiesType(int axisType, float xValue, float yValue, Chart chart)//设置Axies类型
        {
            AxisType[] types = new AxisType[2];
            double deltaY = 0;
            double tickInterval = 0;

            chart.ChartAreas[0].AxisX.IntervalOffset = 0;

            switch (axisType)
            {
                case 0:
                    types[0] = AxisType.Primary;
                    chart.ChartAreas[0].AxisX.Maximum = chart.ChartAreas[0].AxisX.Maximum > xValue ? chart.ChartAreas[0].AxisX.Maximum : xValue;
                    tickInterval = (chart.ChartAreas[0].AxisX.Maximum - chart.ChartAreas[0].AxisX.Minimum) / 10;
                    chart.ChartAreas[0].AxisX.Interval = tickInterval;
                    chart.ChartAreas[0].AxisX.LabelStyle.Format = "";

                    types[1] = AxisType.Primary;
                    // deltaY is 1% of the Y range read before either bound moves, so the padding
                    // does not depend on which bound changes first.
                    deltaY = (chart.ChartAreas[0].AxisY.Maximum - chart.ChartAreas[0].AxisY.Minimum) / 100;
                    chart.ChartAreas[0].AxisY.Maximum = chart.ChartAreas[0].AxisY.Maximum > yValue ? chart.ChartAreas[0].AxisY.Maximum : yValue + deltaY;
                    chart.ChartAreas[0].AxisY.Minimum = chart.ChartAreas[0].AxisY.Minimum > yValue ? yValue - deltaY : chart.ChartAreas[0].AxisY.Minimum;
                    break;
                case 1:
                    types[0] = AxisType.Primary;
                    chart.ChartAreas[0].AxisX.Maximum = chart.ChartAreas[0].AxisX.Maximum > xValue ? chart.ChartAreas[0].AxisX.Maximum : xValue;
                    tickInterval = (chart.ChartAreas[0].AxisX.Maximum - chart.ChartAreas[0].AxisX.Minimum) / 10;
                    chart.ChartAreas[0].AxisX.Interval = tickInterval;
                    chart.ChartAreas[0].AxisX.LabelStyle.Format = "";

                    types[1] = AxisType.Secondary;
                    deltaY = (chart.ChartAreas[0].AxisY2.Maximum - chart.ChartAreas[0].AxisY2.Minimum) / 100;
                    chart.ChartAreas[0].AxisY2.Maximum = chart.ChartAreas[0].AxisY2.Maximum > yValue ? chart.ChartAreas[0].AxisY2.Maximum : yValue + deltaY;
                    chart.ChartAreas[0].AxisY2.Minimum = chart.ChartAreas[0].AxisY2.Minimum > yValue ? yValue - deltaY : chart.ChartAreas[0].AxisY2.Minimum;
                    break;
                case 2:
                    types[0] = AxisType.Secondary;
                    chart.ChartAreas[0].AxisX2.Maximum = chart.ChartAreas[0].AxisX2.Maximum > xValue ? chart.ChartAreas[0].AxisX2.Maximum : xValue;
                    tickInterval = (chart.ChartAreas[0].AxisX2.Maximum - chart.ChartAreas[0].AxisX2.Minimum) / 10;
                    chart.ChartAreas[0].AxisX2.Interval = tickInterval;
                    chart.ChartAreas[0].AxisX2.LabelStyle.Format = "";

                    types[1] = AxisType.Primary;
                    deltaY = (chart.ChartAreas[0].AxisY.Maximum - chart.ChartAreas[0].AxisY.Minimum) / 100;
                    chart.ChartAreas[0].AxisY.Maximum = chart.ChartAreas[0].AxisY.Maximum > yValue ? chart.ChartAreas[0].AxisY.Maximum : yValue + deltaY;
                    chart.ChartAreas[0].AxisY.Minimum = chart.ChartAreas[0].AxisY.Minimum > yValue ? yValue - deltaY : chart.ChartAreas[0].AxisY.Minimum;
                    break;
                case 3:
                    types[0] = AxisType.Secondary;
                    chart.ChartAreas[0].AxisX2.Maximum = chart.ChartAreas[0].AxisX2.Maximum > xValue ? chart.ChartAreas[0].AxisX2.Maximum : xValue;
                    tickInterval = (chart.ChartAreas[0].AxisX2.Maximum - chart.ChartAreas[0].AxisX2.Minimum) / 10;
                    chart.ChartAreas[0].AxisX2.Interval = tickInterval;
                    chart.ChartAreas[0].AxisX2.LabelStyle.Format = "";

                    types[1] = AxisType.Secondary;
                    deltaY = (chart.ChartAreas[0].AxisY2.Maximum - chart.ChartAreas[0].AxisY2.Minimum) / 100;
                    chart.ChartAreas[0].AxisY2.Maximum = chart.ChartAreas[0].AxisY2.Maximum > yValue ? chart.ChartAreas[0].AxisY2.Maximum : yValue + deltaY;
                    chart.ChartAreas[0].AxisY2.Minimum = chart.ChartAreas[0].AxisY2.Minimum > yValue ? yValue - deltaY : chart.ChartAreas[0].AxisY2.Minimum;
                    break;
                default:
                    break;
            }

            return types;
        }

        /// <summary>
        /// Adds a line series with no points, which gives the colour and legendText a legend entry
        /// without plotting any data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void displayNullSeries(Color c, Chart chart, int index, string legendText)
        {
            Series series = new Series();
            series.ChartType = SeriesChartType.Line;
            series.Color = c;
            series.Legend = "Series" + index;
            series.LegendText = legendText;

            chart.Series.Add(series);
        }

        /// <summary>
        /// Sorts the points by X, widens the primary axes around the data by one tick on each side,
        /// then adds the points as one or more line series that break at marker X values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void displaySeries(float[] varX, float[] varY, Color c, Chart chart, int index, string legendText, string chartName)
        {
            // Only calls for the named chart advance the counter, so the centring below happens
            // once, on the first matching call; if the name never matches it is skipped.
            if (chart.Name == chartName)
            {
                displayCount++;
            }

            if (displayCount == 1)
            {
                // Uses axisType 0, so it sets AxisX.Maximum to the first X value and centres AxisY
                // on the first Y value before the widening below.
                initialAxisValue(0, varX[0], varY[0], chart);
            }

            // Points are paired by index over varY.Length, so varX must be at least as long as
            // varY.
            List<Velocity> lstVelocity = new List<Velocity>();
            for (int i = 0; i < varY.Length; i++)
            {
                Velocity velocity = new Velocity();
                velocity.X = varX[i];
                velocity.Y = varY[i];
                lstVelocity.Add(velocity);
            }

            // Sorting by X lets the line be drawn left to right and moves -32.768 to the front and
            // 32.768 towards the end.
            lstVelocity = lstVelocity.OrderBy(p => p.X).ToList();

            // Ticks are a tenth of the current range, read before the bounds are changed, and
            // serve as the padding added around the data.
            double chartTickInterval = (chart.ChartAreas[0].AxisX.Maximum - chart.ChartAreas[0].AxisX.Minimum) / 10;
            double minMaxTickInterval = (chart.ChartAreas[0].AxisY.Maximum - chart.ChartAreas[0].AxisY.Minimum) / 10;//获得方格间隔

            // Each bound only grows outward: the current minimum is kept unless the data minimum
            // minus a tick is smaller, and likewise for the maximum. Bounds are snapped outward to
            // whole numbers, e.g. a data max of 9.4 with a tick of 0.5 gives 9.9, raised to 10.
            chart.ChartAreas[0].AxisX.Minimum = Math.Floor(getMM(varX)[0] - chartTickInterval > chart.ChartAreas[0].AxisX.Minimum ? chart.ChartAreas[0].AxisX.Minimum : getMM(varX)[0] - chartTickInterval);
            chart.ChartAreas[0].AxisX.Maximum = Math.Ceiling(getMM(varX)[1] + chartTickInterval > chart.ChartAreas[0].AxisX.Maximum ? getMM(varX)[1] + chartTickInterval : chart.ChartAreas[0].AxisX.Maximum);
            chart.ChartAreas[0].AxisY.Minimum = Math.Floor(getMM(varY)[0] - minMaxTickInterval > chart.ChartAreas[0].AxisY.Minimum ? chart.ChartAreas[0].AxisY.Minimum : getMM(varY)[0] - minMaxTickInterval);
            chart.ChartAreas[0].AxisY.Maximum = Math.Ceiling(getMM(varY)[1] + minMaxTickInterval > chart.ChartAreas[0].AxisY.Maximum ? getMM(varY)[1] + minMaxTickInterval : chart.ChartAreas[0].AxisY.Maximum);
            chart.ChartAreas[0].AxisX.LabelStyle.Format = "#0.00";
            chart.ChartAreas[0].AxisY.LabelStyle.Format = "#0.00";

            Series series = new Series();
            series.ChartType = SeriesChartType.Line;
            series.Color = c;
            series.Legend = "Series" + index;
            series.LegendText = legendText;

            // For the "风速及风向图" legend the series is plotted against the secondary X axis, which is
            // turned on with a fixed tick count here.
            if (legendText == "风速及风向图")
            {
                series.XAxisType = AxisType.Secondary;
                chart.ChartAreas[0].AxisX2.Enabled = AxisEnabled.True;
                chart.ChartAreas[0].AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.NotSet;
                chart.ChartAreas[0].AxisX2.IntervalAutoMode = IntervalAutoMode.FixedCount;
                chart.ChartAreas[0].AxisX2.IsLabelAutoFit = true;
                chart.ChartAreas[0].AxisX2.LabelAutoFitStyle = LabelAutoFitStyles.None;
            }

            chart.Series.Add(series);

            // Every point goes into the chart's last series. A marker X appends a new,
            // legend-hidden series, so later points start a separate line and no segment joins
            // across the gap. Example: sorted X {-32.768, 1, 2} appends a break series first, so
            // points 1 and 2 land in it and the named series stays empty but keeps the legend
            // entry.
            for (int j = 0; j < lstVelocity.Count; j++)
            {
                if (lstVelocity[j].X == 32.768f || lstVelocity[j].X == -32.768f)
                {
                    //异常数据点不显示，断开连线
                    Series breakSeries = new Series();
                    breakSeries.ChartType = SeriesChartType.Line;
                    chart.Series.Add(breakSeries);
                    breakSeries.Color = c;

                    if (legendText == "风速及风向图")
                    {
                        breakSeries.XAxisType = AxisType.Secondary;
                        chart.ChartAreas[0].AxisX2.Enabled = AxisEnabled.True;
                        chart.ChartAreas[0].AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.NotSet;
                        chart.ChartAreas[0].AxisX2.IntervalAutoMode = IntervalAutoMode.FixedCount;
                        chart.ChartAreas[0].AxisX2.IsLabelAutoFit = true;
                        chart.ChartAreas[0].AxisX2.LabelAutoFitStyle = LabelAutoFitStyles.None;
                    }

                    breakSeries.IsVisibleInLegend = false;
                    continue;
                }

                // The last series is either the series added above or the latest break series;
                // this depends on nothing else adding series to the chart during the loop.
                chart.Series[chart.Series.Count - 1].Points.AddXY(lstVelocity[j].X, lstVelocity[j].Y);
            }

            // Only the chart's first series gets this label angle, whichever call created it.
            chart.Series[0].LabelAngle = 10;
        }

        /// <summary>
        /// Returns {min, max} of the array. An empty array gives {0, 0} and a one-element array
        /// gives that element twice, even if it is a marker. Otherwise, after sorting, marker,
        /// infinite and NaN values are removed from both ends. Example: {NaN, -32.768, 1.5, 4,
        /// 32.768} gives {1.5, 4}. If every value is invalid the list empties and the last invalid
        /// values removed are returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private float[] getMM(float[] arr)
        {
            float[] retArr = new float[2];
            if (arr.Length == 0)
            {
                return retArr;
            }

            ArrayList al = new ArrayList(arr);
            // ArrayList sorts the boxed floats with float.CompareTo, which puts NaN first, so NaN
            // is removed by the low-end loop.
            al.Sort();

            retArr[0] = (float)al[0];
            retArr[1] = (float)al[al.Count - 1];
            if (arr.Length <= 1)
            {
                return retArr;
            }

            //去掉最小端的异常值
            while (al.Count > 0 && (retArr[0] == 32.768f || retArr[0] == -32.768f || float.IsInfinity(retArr[0]) || float.IsNaN(retArr[0])))
            {
                al.RemoveAt(0);
                if (al.Count > 0)
                {
                    retArr[0] = (float)al[0];
                }
            }

            //去掉最大端的异常值
            while (al.Count > 0 && (retArr[1] == 32.768f || retArr[1] == -32.768f || float.IsInfinity(retArr[1]) || float.IsNaN(retArr[1])))
            {
                al.RemoveAt(al.Count - 1);
                if (al.Count > 0)
                {
                    retArr[1] = (float)al[al.Count - 1];
                }
            }

            // Reads both ends again from the trimmed list. When the list has emptied, the values
            // set inside the loops are kept.
            if (al.Count > 0)
            {
                retArr[0] = (float)al[0];
                retArr[1] = (float)al[al.Count - 1];
            }

            return retArr;
        }

        /// <summary>
        /// 复制指定颜色的统计线条数据
        /// </summary>
        /// <param name="color"></param>
        /// <param name="chart"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<Series> copySerieses(Color color, Chart chart)
        {
            // copySeries returns the object it is given, so the list holds the chart's own Series
            // objects, and changing them changes the chart. Color equality in System.Drawing also
            // compares how a colour was created, so a named colour does not match the same ARGB
            // value built with FromArgb.
            List<Series> serieses = new List<Series>();
            for (int i = 0; i < chart.Series.Count; i++)
            {
                if (chart.Series[i].Color == color)
                {
                    serieses.Add(copySeries(chart.Series[i]));
                }

            }

            return serieses;
        }

        /// <summary>
        /// The freshly constructed Series is replaced by the argument straight away, so the result
        /// is the same reference as s.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Series copySeries(Series s)
        {
            Series s1 = new Series();
            s1 = s;

            return s1;
        }

        /// <summary>
        /// 在Series数组中，将指定颜色的Series对象替换为空序列，仅第一个序列显示图例
        /// </summary>
        /// <param name="color"></param>
        /// <param name="chart"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void removeSerieses(Color color, int index, string legendText, Chart chart)
        {
            // Each series of the colour is swapped in place for an empty series of the same
            // colour. Remove followed by Insert at i keeps every other series at its index, so the
            // loop simply goes on to i + 1. Only the first replacement gets the line type and the
            // legend entry; the rest are hidden from the legend.
            int j = 0;
            for (int i = 0; i < chart.Series.Count; i++)
            {
                if (chart.Series[i].Color != color)
                {
                    continue;
                }

                chart.Series.Remove(chart.Series[i]);
                chart.Series.Insert(i, new Series());
                chart.Series[i].Color = color;
                j++;

                if (j == 1)
                {
                    chart.Series[i].ChartType = SeriesChartType.Line;
                    chart.Series[i].Legend = "Series" + index;
                    chart.Series[i].LegendText = legendText;
                    chart.Series[i].IsVisibleInLegend = true;
                    continue;
                }

                chart.Series[i].IsVisibleInLegend = false;
            }
        }

        /// <summary>
        /// 在Series数组中，移除所有指定颜色的Series对象，用于清除界面原有统计序列
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void removeSerieses(Color color, Chart chart)
        {
            // Matching series are replaced in place by empty, legend-hidden series. The new series
            // carry no colour, so a later call with the same colour does not match them again.
            for (int i = 0; i < chart.Series.Count; i++)
            {
                if (chart.Series[i].Color == color)
                {
                    chart.Series.Remove(chart.Series[i]);
                    chart.Series.Insert(i, new Series());
                    chart.Series[i].IsVisibleInLegend = false;
                }

            }
        }

        /// <summary>
        /// 在Series数组中，移除指定颜色的Series对象,需插入数组被移除的所有的Series，移除与插入的Series数组顺序不一致
        /// </summary>
        /// <param name="color"></param>
        /// <param name="serieses"></param>
        /// <param name="chart"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void removeSerieses(Color color, int index, Series[] serieses, string LegendText, Chart chart)
        {
            // The j-th matching series is replaced by serieses[j], in chart order, so the array
            // needs at least as many entries as there are matching series or the indexer throws.
            // Only the first inserted series is recoloured and given the legend; later ones keep
            // their own colour and are hidden from the legend.
            int j = 0;
            for (int i = 0; i < chart.Series.Count; i++)
            {
                if (chart.Series[i].Color != color)
                {
                    continue;
                }

                chart.Series.Remove(chart.Series[i]);
                chart.Series.Insert(i, serieses[j]);
                j++;

                if (j == 1)
                {
                    chart.Series[i].ChartType = SeriesChartType.Line;
                    chart.Series[i].Legend = "Series" + index;
                    chart.Series[i].LegendText = LegendText;
                    chart.Series[i].IsVisibleInLegend = true;
                    chart.Series[i].Color = color;
                    continue;
                }

                chart.Series[i].IsVisibleInLegend = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetAxisInterval(Chart chart)
        {
            // Y labels always show two decimals, whatever the chart name.
            chart.ChartAreas[0].AxisY.LabelStyle.Format = "#0.00";

            if (chart.Name == "")
            {
                chart.ChartAreas[0].AxisX.LabelStyle.Format = "#0.00";
                return;
            }

            if (chart.Name == "")
            {
                chart.ChartAreas[0].AxisX.LabelStyle.Format = "";
                chart.ChartAreas[0].AxisX2.LabelStyle.Format = "";
            }
        }

        /// <summary>
        /// For the "头向均值" legend and for a few named charts, the matching counter is incremented
        /// and the X bounds are reset to the whole numbers around the data, e.g. data 0.3..9.6
        /// gives 0..10. All charts then pass the widening below, which keeps any wider existing
        /// bound.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetAxisXMM(float[] varX, Chart chart, string legendText)
        {
            if (legendText == "头向均值" || legendText == "")
            {
                setHeadingChartAxiesMMCount++;
                chart.ChartAreas[0].AxisX.Minimum = Math.Floor(getMM(varX)[0]);
                chart.ChartAreas[0].AxisX.Maximum = Math.Ceiling(getMM(varX)[1]);
            }
            else if (chart.Name == "aspUserDisplayZtqxlltdChart1")
            {
                setSpeedCompareXAxiesMMCount++;
                chart.ChartAreas[0].AxisX.Minimum = Math.Floor(getMM(varX)[0]);
                chart.ChartAreas[0].AxisX.Maximum = Math.Ceiling(getMM(varX)[1]);
            }
            else if (chart.Name == "")
            {
                setSpeedCompareYAxiesMMCount++;
                chart.ChartAreas[0].AxisX.Minimum = Math.Floor(getMM(varX)[0]);
                chart.ChartAreas[0].AxisX.Maximum = Math.Ceiling(getMM(varX)[1]);
            }
            else if (chart.Name == "")
            {
                setShipPostureAxiesMMCount++;
                chart.ChartAreas[0].AxisX.Minimum = Math.Floor(getMM(varX)[0]);
                chart.ChartAreas[0].AxisX.Maximum = Math.Ceiling(getMM(varX)[1]);
            }

            chart.ChartAreas[0].AxisX.Minimum = Math.Floor(getMM(varX)[0] > chart.ChartAreas[0].AxisX.Minimum ? chart.ChartAreas[0].AxisX.Minimum : getMM(varX)[0]);
            chart.ChartAreas[0].AxisX.Maximum = Math.Ceiling(getMM(varX)[1] > chart.ChartAreas[0].AxisX.Maximum ? getMM(varX)[1] : chart.ChartAreas[0].AxisX.Maximum);
        }

        /// <summary>
        /// When a new count exceeds the X maximum, the window slides right by one while keeping its
        /// width, e.g. 0..10 with count 11 becomes 1..11. A repeated count leaves the axis
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetAxisXMM(Chart chart, int displayCount)
        {
            if (displayCount == DisplayCount) { }
            else
            {
                if (displayCount > chart.ChartAreas[0].AxisX.Maximum)
                {
                    chart.ChartAreas[0].AxisX.Maximum = chart.ChartAreas[0].AxisX.Maximum + 1;
                    chart.ChartAreas[0].AxisX.Minimum = chart.ChartAreas[0].AxisX.Minimum + 1;
                }

                DisplayCount = displayCount;
            }
        }

        /// <summary>
        /// Must run after SetAxisXMM in the same call, because that method increments the counters
        /// read here. On a chart's first series (counter 1) the bounds are set from the data; later
        /// series only widen them. The named-chart branches round to tenths, e.g. data 1.23..4.56
        /// gives 1.2..4.6. Other charts widen to whole numbers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetAxisYMM(float[] varY, Chart chart, string legendText)
        {
            if (legendText == "头向均值" || legendText == "")
            {
                if (setHeadingChartAxiesMMCount == 1)
                {
                    chart.ChartAreas[0].AxisY.Minimum = Math.Floor(getMM(varY)[0]);
                    chart.ChartAreas[0].AxisY.Maximum = Math.Ceiling(getMM(varY)[1]);
                    return;
                }

                chart.ChartAreas[0].AxisY.Minimum = Math.Floor(getMM(varY)[0] > chart.ChartAreas[0].AxisY.Minimum ? chart.ChartAreas[0].AxisY.Minimum : getMM(varY)[0]);
                chart.ChartAreas[0].AxisY.Maximum = Math.Ceiling(getMM(varY)[1] > chart.ChartAreas[0].AxisY.Maximum ? getMM(varY)[1] : chart.ChartAreas[0].AxisY.Maximum);
                return;
            }

            if (chart.Name == "aspUserDisplayZtqxlltdChart1")
            {
                if (setSpeedCompareXAxiesMMCount == 1)
                {
                    chart.ChartAreas[0].AxisY.Minimum = Math.Floor(getMM(varY)[0] * 10f) / 10;
                    chart.ChartAreas[0].AxisY.Maximum = Math.Ceiling(getMM(varY)[1] * 10f) / 10;
                    return;
                }

                chart.ChartAreas[0].AxisY.Minimum = Math.Floor(10 * (getMM(varY)[0] > chart.ChartAreas[0].AxisY.Minimum ? chart.ChartAreas[0].AxisY.Minimum : getMM(varY)[0])) / 10;
                chart.ChartAreas[0].AxisY.Maximum = Math.Ceiling(10 * (getMM(varY)[1] > chart.ChartAreas[0].AxisY.Maximum ? getMM(varY)[1] : chart.ChartAreas[0].AxisY.Maximum)) / 10;
                return;
            }

            if (chart.Name == "")
            {
                if (setSpeedCompareYAxiesMMCount == 1)
                {
                    chart.ChartAreas[0].AxisY.Minimum = Math.Floor(getMM(varY)[0] * 10f) / 10;
                    chart.ChartAreas[0].AxisY.Maximum = Math.Ceiling(getMM(varY)[1] * 10f) / 10;
                    return;
                }

                chart.ChartAreas[0].AxisY.Minimum = Math.Floor(10 * (getMM(varY)[0] > chart.ChartAreas[0].AxisY.Minimum ? chart.ChartAreas[0].AxisY.Minimum : getMM(varY)[0])) / 10;
                chart.ChartAreas[0].AxisY.Maximum = Math.Ceiling(10 * (getMM(varY)[1] > chart.ChartAreas[0].AxisY.Maximum ? getMM(varY)[1] : chart.ChartAreas[0].AxisY.Maximum)) / 10;
                return;
            }

            if (chart.Name == "")
            {
                if (setShipPostureAxiesMMCount == 1)
                {
                    chart.ChartAreas[0].AxisY.Minimum = Math.Floor(getMM(varY)[0] * 10f) / 10;
                    chart.ChartAreas[0].AxisY.Maximum = Math.Ceiling(getMM(varY)[1] * 10f) / 10;
                    return;
                }

                chart.ChartAreas[0].AxisY.Minimum = Math.Floor(10 * (getMM(varY)[0] > chart.ChartAreas[0].AxisY.Minimum ? chart.ChartAreas[0].AxisY.Minimum : getMM(varY)[0])) / 10;
                chart.ChartAreas[0].AxisY.Maximum = Math.Ceiling(10 * (getMM(varY)[1] > chart.ChartAreas[0].AxisY.Maximum ? getMM(varY)[1] : chart.ChartAreas[0].AxisY.Maximum)) / 10;
                return;
            }

            chart.ChartAreas[0].AxisY.Minimum = Math.Floor(getMM(varY)[0] > chart.ChartAreas[0].AxisY.Minimum ? chart.ChartAreas[0].AxisY.Minimum : getMM(varY)[0]);
            chart.ChartAreas[0].AxisY.Maximum = Math.Ceiling(getMM(varY)[1] > chart.ChartAreas[0].AxisY.Maximum ? getMM(varY)[1] : chart.ChartAreas[0].AxisY.Maximum);
        }

        /// <summary>
        /// X ticks default to 1, and Y ticks to 0.1, unless that would give more than ten ticks;
        /// then the range is split into ten, e.g. X 0..25 gets ticks of 2.5 and Y 0..3 gets 0.3,
        /// while Y 0..0.8 keeps 0.1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetAxiesInterval(Chart chart, string legendText)
        {
            chart.ChartAreas[0].AxisX.IntervalOffset = 0;
            chart.ChartAreas[0].AxisX.Interval = 1;
            if ((chart.ChartAreas[0].AxisX.Maximum - chart.ChartAreas[0].AxisX.Minimum) / chart.ChartAreas[0].AxisX.Interval > 10)
            {
                double xinterval = (chart.ChartAreas[0].AxisX.Maximum - chart.ChartAreas[0].AxisX.Minimum) / 10;
                chart.ChartAreas[0].AxisX.Interval = xinterval;
                chart.ChartAreas[0].AxisX.LabelStyle.Format = "#0.00";
            }

            chart.ChartAreas[0].AxisY.IntervalOffset = 0;
            chart.ChartAreas[0].AxisY.Interval = 0.1;
            if ((chart.ChartAreas[0].AxisY.Maximum - chart.ChartAreas[0].AxisY.Minimum) / chart.ChartAreas[0].AxisY.Interval > 10)
            {
                double yinterval = (chart.ChartAreas[0].AxisY.Maximum - chart.ChartAreas[0].AxisY.Minimum) / 10;
                chart.ChartAreas[0].AxisY.Interval = yinterval;
            }

            chart.ChartAreas[0].AxisY.LabelStyle.Format = "#0.00";
        }

        /// <summary>
        /// Appends a legend-hidden line series bound with DataBindXY, so marker values are not
        /// filtered here. setLegend decides which series of the colour shows in the legend.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddSeries(bool isSortByX, float[] varX, float[] varY, int index, Color c, string legendText, Chart chart)
        {
            Series series = new Series();
            series.ChartType = SeriesChartType.Line;
            series.Color = c;
            series.Legend = "Series" + index;
            series.LegendText = legendText;
            series.IsVisibleInLegend = false;
            series.LabelAngle = 10;

            chart.Series.Add(series);
            // DataBindXY takes the Y values as an array of arrays, one per Y value of a point, so
            // varY is wrapped as the only Y set.
            chart.Series[chart.Series.Count - 1].Points.DataBindXY(varX, new float[][] { varY });
        }

        /// <summary>
        /// 此方法是利用最后一个series实现同类型的所有设备在同一个chart中输出
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BindSeries(bool isSortByX, float[] varX, float[] varY, Color c, Chart chart, int index, string legendText, string chartName, bool isModifyImage,
            int displayCount)
        {
            // Draws one device's series into a chart that may already hold others. Empty X or Y
            // arrays return before the chart is touched.
            if (varX.Length == 0)
            {
                return;
            }

            if (varY.Length == 0)
            {
                return;
            }

            // Axes are only resized when both arrays hold at least one non-marker value and
            // isModifyImage is false. Order matters: the X step increments the counters the Y step
            // reads, and the interval step uses the bounds just set.
            if (!IsExceptionData(varX) && !IsExceptionData(varY) && !isModifyImage)
            {
                SetAxisXMM(varX, chart, legendText);
                SetAxisYMM(varY, chart, legendText);
                SetAxiesInterval(chart, legendText);
            }

            AddSeries(isSortByX, varX, varY, index, c, legendText, chart);
            // Runs after AddSeries, so the new series of this colour is included when the first
            // line series of that colour is chosen for the legend.
            setLegend(chart, c, index, legendText);

            // The chart is enabled only for a display count below 2; later counts leave Enabled as
            // it is.
            if (displayCount >= 2)
            {
                return;
            }

            chart.Enabled = true;
        }

        /// <summary>
        /// True when every value is +32.768 or -32.768, and also for an empty array, because the
        /// loop never runs. Example: {32.768, 5} returns false at 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsExceptionData(float[] varX)
        {
            bool ret;

            for (int j = 0; j < varX.Length; j++)
            {
                if (varX[j] == 32.768f)
                {
                    continue;
                }

                if (varX[j] == -32.768f)
                {
                    continue;
                }

                ret = false;
                return ret;
            }

            ret = true;
            return ret;
        }

        /// <summary>
        /// Builds three points at X = -1, 0 and 1, all with NaN Y, and appends a bordered line
        /// series for them, so the chart has an axis range and series even when nothing is
        /// selected. The chart's last series is then hidden from the legend.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddInvalidSeries(Chart chart)
        {
            Dictionary<int, List<Velocity>> dictionary = new Dictionary<int, List<Velocity>>();

            List<Velocity> lstVelocity = new List<Velocity>();
            for (int i = -1; i < 2; i++)
            {
                Velocity velocity = new Velocity();
                velocity.X = i;
                velocity.Y = float.NaN;
                lstVelocity.Add(velocity);
            }

            lstVelocity = lstVelocity.OrderBy(p => p.X).ToList();
            dictionary.Add(0, lstVelocity);

            for (int i = 0; i < dictionary.Count; i++)
            {
                Series series = new Series();
                series.BackGradientStyle = GradientStyle.DiagonalRight;
                series.BorderColor = Color.Black;
                series.BorderWidth = 1;
                series.ChartType = SeriesChartType.Line;
                chart.Series.Insert(chart.Series.Count, series);

                foreach (var item in dictionary[i])
                {
                    chart.Series[i].Points.AddXY(item.X, item.Y);
                }

                chart.Series[i].LabelAngle = 10;
            }

            chart.Series[chart.Series.Count - 1].IsVisibleInLegend = false;
        }

        /// <summary>
        /// True when no CheckBox child of the chart is checked, including when it has no CheckBox
        /// children at all. The exact full type name is compared, so subclasses of CheckBox are not
        /// counted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsCheckFalse(Chart chart)
        {
            bool ret = true;

            foreach (Control c in chart.Controls)
            {
                if (!c.GetType().ToString().Equals("System.Windows.Forms.CheckBox"))
                {
                    continue;
                }

                if ((c as CheckBox).Checked)//此信号显示
                {
                    ret = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// When every signal's check box is cleared, the NaN placeholder series is added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void JudgeCheck(Chart chart)
        {
            if (IsCheckFalse(chart))
            {
                AddInvalidSeries(chart);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void setSeriesAxiesType(Chart chart, Series series, string legendText)
        {

        }

        /// <summary>
        /// Gives the legend entry to the first line series of this colour. Only when there is no
        /// such line series does the first point series of the colour get it. Other series of the
        /// colour keep their current legend visibility.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void setLegend(Chart chart, Color color, int index, string legendText)
        {
            int noLegendTextSeris = 0;
            int noPointsSeris = 0;

            foreach (Series series in chart.Series)
            {
                if (series.Color != color || series.ChartType != SeriesChartType.Line)
                {
                    continue;
                }

                noLegendTextSeris++;
                if (noLegendTextSeris != 1)
                {
                    continue;
                }

                series.Legend = "Series" + index;
                series.LegendText = legendText;
                series.IsVisibleInLegend = true;
                break;
            }

            if (noLegendTextSeris != 0)
            {
                return;
            }

            foreach (Series series in chart.Series)
            {
                if (series.Color != color || series.ChartType != SeriesChartType.Point)
                {
                    continue;
                }

                noPointsSeris++;
                if (noPointsSeris != 1)
                {
                    continue;
                }

                series.Legend = "Series" + index;
                series.LegendText = legendText;
                series.IsVisibleInLegend = true;
                return;
            }
        }

        /// <summary>
        /// Zeroes the four axis counters, so the next series for each chart kind sets its Y bounds
        /// fresh instead of widening. displayCount and DisplayCount are left as they are.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitData()
        {
            setSpeedCompareXAxiesMMCount = 0;
            setSpeedCompareYAxiesMMCount = 0;
            setShipPostureAxiesMMCount = 0;
            setHeadingChartAxiesMMCount = 0;
        }
    }
}
