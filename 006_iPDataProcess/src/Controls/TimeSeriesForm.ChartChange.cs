/*
 * Builds and rescales the velocity and direction time-series charts from data.resultData.
 * ChangeChart can rebuild one FastLine series per checked layer menu item. It then sets the X axis
 * to either record sequence numbers or observation times and refills every series through
 * SetSeriesPoints. SetMaxMin reads, by reflection, the record field named after a series in each
 * chart and styles that series pair. It also stores padded bounds in velMaxMinValue and
 * dirMaxMinValue, so each chart's Y range covers every series registered so far.
 */
using FCollector.Controls;
using iPCollector.DataStruct;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace iPDataProcess.Controls
{
    public partial class TimeSeriesForm : BaseWindow
    {
        /// <summary>
        /// Needs at least one record, since Min and Max throw on an empty list, and each named
        /// field must hold a float because the boxed value is unboxed directly. Dictionary.Add
        /// throws on an existing key, so a second call for the same series fails unless the
        /// dictionaries are cleared first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetMaxMin(int serieIndex)
        {
            List<float> x = new List<float>();
            List<float> y = new List<float>();
            foreach (PostResultData item in data.resultData)
            {
                // Series at the same index in both charts are read from the same record, and each
                // series name doubles as the field name.
                x.Add((float)item.GetType().GetField(chartVel.Series[serieIndex].Name).GetValue(item));
                y.Add((float)item.GetType().GetField(chartDir.Series[serieIndex].Name).GetValue(item));
            }
            chartVel.Series[serieIndex].ToolTip = string.Format(CultureInfo.CurrentCulture, "{0}" + chartVel.Series[serieIndex].Name, Environment.NewLine);
            chartDir.Series[serieIndex].ToolTip = string.Format(CultureInfo.CurrentCulture, "{0}" + chartDir.Series[serieIndex].Name, Environment.NewLine);
            chartVel.Series[serieIndex].BorderWidth = 2;
            chartDir.Series[serieIndex].BorderWidth = 2;
            if (chartVel.Series[serieIndex].Name.Contains("NX"))
            {
                chartVel.Series[serieIndex].Color = Color.Red;
            }
            if (chartDir.Series[serieIndex].Name.Contains("Cell"))
            {
                chartDir.Series[serieIndex].Color = Color.Blue;
            }

            // Velocity bounds are padded by one unit: values from 2.3 to 7.8 give 1.3 and 8.8.
            velMaxMinValue.Add(chartVel.Series[serieIndex].Name + "_Min", Convert.ToDouble(x.Min()) - 1);
            velMaxMinValue.Add(chartVel.Series[serieIndex].Name + "_Max", Convert.ToDouble(x.Max()) + 1);
            // Direction bounds are rounded outward, so 12.4 to 87.6 gives 12 and 88.
            dirMaxMinValue.Add(chartVel.Series[serieIndex].Name + "_Min", Math.Floor(y.Min()));
            dirMaxMinValue.Add(chartVel.Series[serieIndex].Name + "_Max", Math.Ceiling(y.Max()));

            // Min and Max over all stored values make the axis span every series added so far, not
            // only this one.
            chartVel.ChartAreas[0].AxisY.Minimum = velMaxMinValue.Values.Min();
            chartVel.ChartAreas[0].AxisY.Maximum = velMaxMinValue.Values.Max();
            chartDir.ChartAreas[0].AxisY.Minimum = dirMaxMinValue.Values.Min();
            chartDir.ChartAreas[0].AxisY.Maximum = dirMaxMinValue.Values.Max();

            if (chartVel.ChartAreas[0].AxisY.Minimum == chartVel.ChartAreas[0].AxisY.Maximum)
            {
                chartVel.ChartAreas[0].AxisY.Minimum -= 1;
                chartVel.ChartAreas[0].AxisY.Maximum += 1;
            }
            // Floor and Ceiling give equal bounds when all directions are one whole number, so all
            // 90 gives 90..90, which is widened here to 89..91.
            if (chartDir.ChartAreas[0].AxisY.Minimum == chartDir.ChartAreas[0].AxisY.Maximum)
            {
                chartDir.ChartAreas[0].AxisY.Minimum -= 1;
                chartDir.ChartAreas[0].AxisY.Maximum += 1;
            }
        }

        /// <summary>
        /// Rebuilds the chart's series on first open, then replots every record against either
        /// sequence number or observation time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ChangeChart(Chart getChart, bool isGroupId, bool isInit)
        {
            Chart newChart = getChart;
            Axis axisX = newChart.ChartAreas[0].AxisX;
            // When the chart name contains this text, the secondary X axis is the one configured
            // and plotted against.
            if (newChart.Name.Contains("速度"))
            {
                axisX = newChart.ChartAreas[0].AxisX2;
            }

            //是否第一次打开
            if (isInit && data.resultData.Count > 0)
            {
                // Runs only when records exist. Series are named SingleValue1, SingleValue2 and so
                // on in order of the checked items, so series indexes follow checked items, not
                // menu positions.
                newChart.Series.Clear();
                int seriesIndex = 0;
                for (int i = 0; i < tsmiLayer.DropDownItems.Count; i++)
                {
                    if (((ToolStripMenuItem)tsmiLayer.DropDownItems[i]).Checked)
                    {
                        newChart.Series.Add("SingleValue" + (seriesIndex + 1).ToString());
                        newChart.Series[seriesIndex].ChartArea = "ChartArea1";
                        newChart.Series[seriesIndex].ChartType = SeriesChartType.FastLine;
                        seriesIndex++;
                    }
                }
            }

            if (isGroupId)
            {
                // Resetting zoom first keeps a zoom from the other axis mode from carrying over.
                axisX.ScaleView.ZoomReset();
                for (int index = 0; index < newChart.Series.Count; index++)
                {
                    newChart.Series[index].XValueType = ChartValueType.Int32;
                }
                axisX.IntervalType = DateTimeIntervalType.Auto;
                axisX.Interval = 0;
                axisX.LabelStyle.Format = "";
                axisX.Minimum = 0;
                axisX.Maximum = 100;
                axisX.LineColor = Color.Gray;
                axisX.ScaleView.Size = axisX.Maximum - axisX.Minimum;
                if (data.resultData.Count > 0)
                {
                    // With 250 records the axis runs 0..250 and points sit at x = 1..250. Old
                    // points are cleared first so a repeated call does not append duplicates.
                    axisX.Maximum = data.resultData.Count;
                    axisX.ScaleView.Size = data.resultData.Count;
                    foreach (Series aa in newChart.Series)
                    {
                        aa.Points.Clear();
                    }
                    for (int i = 0; i < data.resultData.Count; i++)
                    {
                        SetSeriesPoints(newChart, i + 1, data.resultData[i]);
                    }
                }
            }
            else
            {
                axisX.ScaleView.ZoomReset();
                // Without records, a 100-second window from midnight, 1 January 1970, with
                // 10-second ticks is shown.
                DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                for (int index = 0; index < newChart.Series.Count; index++)
                {
                    newChart.Series[index].XValueType = ChartValueType.DateTime;
                }
                axisX.IntervalType = DateTimeIntervalType.Seconds;
                axisX.Interval = 10;
                axisX.Minimum = startTime.ToOADate();
                axisX.Maximum = startTime.AddSeconds(100).ToOADate();
                axisX.LineColor = Color.Black;
                axisX.LabelStyle.Format = "HH:mm:ss";
                axisX.ScaleView.Size = axisX.Maximum - axisX.Minimum;
                if (data.resultData.Count > 0)
                {
                    // A zero interval lets the chart pick ticks. The axis spans the first to the
                    // last record's ObserveTime as OLE Automation dates.
                    axisX.Interval = 0;
                    axisX.Minimum = data.resultData[0].ObserveTime.ToOADate();
                    axisX.Maximum = data.resultData[data.resultData.Count - 1].ObserveTime.ToOADate();
                    axisX.ScaleView.Size = data.resultData[data.resultData.Count - 1].ObserveTime.ToOADate() - data.resultData[0].ObserveTime.ToOADate();
                    foreach (Series aa in newChart.Series)
                    {
                        aa.Points.Clear();
                    }
                    for (int i = 0; i < data.resultData.Count; i++)
                    {
                        double observeTime = data.resultData[i].ObserveTime.ToOADate();
                        // A record whose time falls outside the first-to-last span is skipped
                        // rather than plotted.
                        if (observeTime > axisX.Maximum || observeTime < axisX.Minimum)
                        {
                            continue;
                        }
                        SetSeriesPoints(newChart, data.resultData[i].ObserveTime.ToOADate(), data.resultData[i]);
                    }
                }
            }
        }
    }
}
