using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using HCollector;
using System.Collections;
using System.Windows.Forms.DataVisualization.Charting;

namespace FCollector.Controls
{
    public partial class ChartDataBind
    {
        public System.Windows.Forms.DataVisualization.Charting.AxisType[] setAxiesType(int axisType, float xValue, float yValue, System.Windows.Forms.DataVisualization.Charting.Chart chart)
        {
            AxisType[] type = new AxisType[2];
            ChartArea area = chart.ChartAreas[0];
            area.AxisX.IntervalOffset = 0.0;
            Axis xAxis;
            Axis yAxis;
            // The two bits choose the axes: 1 moves the value axis to Y2, 2 moves the category
            // axis to X2, and 3 uses both secondary axes.
            switch (axisType)
            {
                case 0:
                    type[0] = AxisType.Primary;
                    type[1] = AxisType.Primary;
                    xAxis = area.AxisX;
                    yAxis = area.AxisY;
                    break;

                case 1:
                    type[0] = AxisType.Primary;
                    type[1] = AxisType.Secondary;
                    xAxis = area.AxisX;
                    yAxis = area.AxisY2;
                    break;

                case 2:
                    type[0] = AxisType.Secondary;
                    type[1] = AxisType.Primary;
                    xAxis = area.AxisX2;
                    yAxis = area.AxisY;
                    break;

                case 3:
                    type[0] = AxisType.Secondary;
                    type[1] = AxisType.Secondary;
                    xAxis = area.AxisX2;
                    yAxis = area.AxisY2;
                    break;

                default:
                    // Any other code leaves the axes untouched and returns both entries as
                    // Primary, which is the enum default.
                    return type;
            }

            // The category axis only grows to reach xValue and never shrinks.
            xAxis.Maximum = (xAxis.Maximum > xValue ? xAxis.Maximum : xValue);
            // This gives ten label intervals over the current span. For example, 0 to 200 gives an
            // interval of 20.
            double xInterval = (xAxis.Maximum - xAxis.Minimum) / 10.0;
            xAxis.Interval = xInterval;
            xAxis.LabelStyle.Format = "";

            // The margin is one hundredth of the value axis span before widening. For example,
            // with 0 to 50 the margin is 0.5, and a point of 60 raises the maximum to 60.5.
            double yMargin = (yAxis.Maximum - yAxis.Minimum) / 100.0;
            yAxis.Maximum = (yAxis.Maximum > yValue ? yAxis.Maximum : yValue + yMargin);
            yAxis.Minimum = (yAxis.Minimum > yValue ? yValue - yMargin : yAxis.Minimum);
            return type;
        }
        //显示数据为空的曲线
        public void displayNullSeries(Color c, Chart chart, int index, string legendText)
        {
            Series series = new Series();
            series.ChartType = SeriesChartType.Line;
            series.Color = c;
            // The index keeps the names unique, because Series.Add rejects a duplicate name.
            series.Name = "InvisibleSeries" + index;
            series.LegendText = legendText;
            chart.Series.Add(series);
            series.ChartType = SeriesChartType.Line;
        }
        private float[] getMM(float[] arr)
        {
            float[] vals = new float[2];
            // An empty input returns {0, 0} without sorting.
            if (arr.Length == 0)
            {
                return vals;
            }
            ArrayList arrFloat = new ArrayList(arr);
            arrFloat.Sort();
            vals[0] = (float)arrFloat[0];
            vals[1] = (float)arrFloat[arrFloat.Count - 1];
            // Sorted ascending, so skipping from the front drops values equal to 32.768 or
            // -32.768, NaN or infinity until a usable minimum is found. NaN's place in the sort
            // order depends on ArrayList.Sort.
            while ((vals[0] == 32.768f) || (vals[0] == -32.768f) || float.IsNaN(vals[0]) || float.IsInfinity(vals[0]))
            {
                if (arrFloat.Count > 0)
                {
                    arrFloat.RemoveAt(0);
                }
                if (arrFloat.Count > 0)
                {
                    vals[0] = (float)arrFloat[0];
                }
                else
                {
                    // If every entry is skipped, both results are 32.768, so callers cannot tell
                    // this from a real reading of 32.768.
                    vals[0] = 32.768f;
                    vals[1] = 32.768f;
                    return vals;
                }
            }
            // The same skipping runs from the back for the maximum, over what the first loop left.
            while ((vals[1] == 32.768f) || (vals[1] == -32.768f) || float.IsNaN(vals[1]) || float.IsInfinity(vals[1]))
            {
                if (arrFloat.Count > 0)
                {
                    arrFloat.RemoveAt(arrFloat.Count - 1);
                }
                if (arrFloat.Count > 0)
                {
                    vals[1] = (float)arrFloat[arrFloat.Count - 1];
                }
                else
                {
                    vals[0] = 32.768f;
                    vals[1] = 32.768f;
                    return vals;
                }
            }
            vals[0] = (float)arrFloat[0];
            vals[1] = (float)arrFloat[arrFloat.Count - 1];
            return vals;
        }

        /// <summary>
        /// 拷贝给定的曲线
        /// </summary>
        /// <param name="color">需要拷贝的曲线</param>
        /// <param name="chart">曲线容器</param>
        /// <returns>拷贝得到的曲线</returns>
        public List<Series> copySerieses(Color color, Chart chart)
        {
            List<Series> copySerieses = new List<Series>();
            // Every series whose colour equals the given one is collected, in chart order.
            for (int i = 0; i < chart.Series.Count; i++)
            {
                if (chart.Series[i].Color == color)
                {
                    copySerieses.Add(copySeries(chart.Series[i]));
                }
            }
            return copySerieses;
        }

        /// <summary>
        /// 拷贝给定的曲线
        /// </summary>
        /// <param name="s">需要拷贝的曲线</param>
        /// <returns>拷贝得到的曲线</returns>
        private Series copySeries(Series s)
        {
            Series newSeries = new Series();
            return s;
        }
    }


}
