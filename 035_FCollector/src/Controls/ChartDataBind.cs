/*
 * Plots float X/Y arrays as line series on Windows Forms charts, one call per series.
 * displaySeries widens the first chart area's axes to fit each new batch and splits a series into
 * segments at marker X values. BindSeries delegates axis limits, formatting, series creation and
 * legends to helpers in that order. bindNullSeries appends one point at a time to a series looked
 * up by name. displayCount is shared by both public methods and counts calls whose chart name
 * matches the given name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using FCollector.DataStruct;
using System.Windows.Forms.DataVisualization.Charting;

namespace FCollector.Controls
{
    public partial class ChartDataBind
    {
        int displayCount;
        int displayCount2;


        int SetAxiesX2Count;

        double BeamXMax;
        double BeamXMin;
        double ENUXMax;
        double ENUXMin;

        /// <summary>
        /// Backing field for Instance; it is held per object, so each ChartDataBind gets its own
        /// lazily created instance.
        /// </summary>
        ChartDataBind instance;

        /// <summary>
        /// Creates a ChartDataBind on the first read and returns that same object on later reads
        /// from this object.
        /// </summary>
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
        /// Adds the single point (xArray, yArray) to the series named seriesName, creating the
        /// series first if the chart has none by that name. The legend name is the full series name
        /// on "TrendChart" and the name without its first character on other charts. Element 0 of
        /// setAxiesType's result sets the X axis type and element 1 sets the Y axis type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void bindNullSeries(float xArray
                                                ,float yArray
                                                ,string seriesName
                                                ,Color seriesColor
                                                ,int axisType
                                                ,Chart Chart)
        { 
            if(Chart.Series.IndexOf(seriesName) < 0)
            {
                var varSeries = new Series(seriesName);

                varSeries.Color = seriesColor;
                varSeries.LegendText = seriesName + "Series";
                Chart.Series.Add(varSeries);

                if (Chart.Name == "TrendChart")
                {
                    varSeries.Legend = seriesName.Substring(0);
                }
                else
                {
                    varSeries.Legend = seriesName.Substring(1);
                }
            }

            Chart.Series[Chart.Series.IndexOf(seriesName)].ChartType = SeriesChartType.Line;
            Chart.Series[Chart.Series.IndexOf(seriesName)].XAxisType = setAxiesType(axisType, xArray, yArray, Chart)[0];
            Chart.Series[Chart.Series.IndexOf(seriesName)].YAxisType = setAxiesType(axisType, xArray, yArray, Chart)[1];
            Chart.Series[Chart.Series.IndexOf(seriesName)].Points.AddXY(xArray, yArray);
        }



        #region 绘制图形

        /// <summary>
        /// Draws varX/varY as a new line series whose points are sorted by X. The first call
        /// counted by displayCount seeds the axes from the first point, so both arrays must then be
        /// non-empty. varY's length sets the point count, so varX needs at least that many
        /// elements.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void displaySeries(float[] varX
                     , float[] varY
                     , Color c
                     , Chart chart
                     , int index
                     , string legendText
                     , String chartName)
        {

            List<Velocity> lstVelocity;

            if (chart.Name == chartName)
            {
                displayCount++;
            }

            // Only the first matching call seeds the axes; later calls only widen them.
            if (displayCount == 1)
            {
                initialAxisValue(0, varX[0], varY[0], chart);
            }

            Series varSeries, varSeries3;


            int j;

            lstVelocity = new List<Velocity>();
            for (j = 0; j < varY.Length; ++j)
            {
                Velocity velocity = new Velocity();
                velocity.X = varX[j];
                velocity.Y = varY[j];
                lstVelocity.Add(velocity);
            }

            // Sorting by X lets the line run left to right whatever order the samples arrive in.
            lstVelocity = lstVelocity.OrderBy(v => v.X).ToList();

            // The margin is a tenth of the current span; for X from 0 to 100 it is 10.
            var differX = (chart.ChartAreas[0].AxisX.Maximum - chart.ChartAreas[0].AxisX.Minimum) / 10d;
            var differY = (chart.ChartAreas[0].AxisY.Maximum - chart.ChartAreas[0].AxisY.Minimum) / 10d;

            // Each limit only grows. With X at 0..100 and data from 5 to 95, the minimum becomes
            // 5-10=-5, which is below 0, so -5 is used. The maximum becomes 95+10=105, which is
            // above 100, so 105 is used. Element 0 of getMM is the lower bound and element 1 the
            // upper. Each result passes through CommWrap.calculateInput.
            chart.ChartAreas[0].AxisX.Minimum = CommWrap.calculateInput(
                                                                    getMM(varX)[0] - differX > chart.ChartAreas[0].AxisX.Minimum ?
                                                                    chart.ChartAreas[0].AxisX.Minimum :
                                                                    getMM(varX)[0] - differX);

            chart.ChartAreas[0].AxisX.Maximum = CommWrap.calculateInput(
                                                                    getMM(varX)[1] + differX > chart.ChartAreas[0].AxisX.Maximum ?
                                                                    getMM(varX)[1] + differX :
                                                                    chart.ChartAreas[0].AxisX.Maximum);

            chart.ChartAreas[0].AxisY.Minimum = CommWrap.calculateInput(
                                                                    getMM(varY)[0] - differY > chart.ChartAreas[0].AxisY.Minimum ?
                                                                    chart.ChartAreas[0].AxisY.Minimum :
                                                                    getMM(varY)[0] - differY);

            chart.ChartAreas[0].AxisY.Maximum = CommWrap.calculateInput(
                                                                    getMM(varY)[1] + differY > chart.ChartAreas[0].AxisY.Maximum ?
                                                                    getMM(varY)[1] + differY :
                                                                    chart.ChartAreas[0].AxisY.Maximum);

            chart.ChartAreas[0].AxisX.LabelStyle.Format = "0.0";
            chart.ChartAreas[0].AxisY.LabelStyle.Format = "0.0";

            varSeries = new Series();
            varSeries.ChartType = SeriesChartType.Line;
            varSeries.Color = c;
            varSeries.LegendText = "Series" + index.ToString();
            varSeries.Legend = legendText;

            // An "HAOffset" series is plotted against the secondary X axis, which is switched on
            // with a fixed interval count.
            if (legendText == "HAOffset")
            {
                varSeries.XAxisType = AxisType.Secondary;

                chart.ChartAreas[0].AxisX2.Enabled = AxisEnabled.True;
                chart.ChartAreas[0].AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.NotSet;
                chart.ChartAreas[0].AxisX2.IntervalAutoMode = IntervalAutoMode.FixedCount;
                chart.ChartAreas[0].AxisX2.IsLabelAutoFit = true;
                chart.ChartAreas[0].AxisX2.LabelAutoFitStyle = LabelAutoFitStyles.None;
            }

            chart.Series.Add(varSeries);

            for (j = 0; j < lstVelocity.Count; ++j)
            {
                // A point at exactly ±32.768 is not plotted. It starts a new, unlabeled series in
                // the same color, so the drawn line has a gap there.
                if (lstVelocity[j].X == 32.768f || lstVelocity[j].X == -32.768f)
                {
                    varSeries3 = new Series();
                    varSeries3.ChartType = SeriesChartType.Line;
                    chart.Series.Add(varSeries3);
                    varSeries3.Color = c;

                    if (legendText == "HAOffset")
                    {
                        varSeries3.XAxisType = AxisType.Secondary;

                        chart.ChartAreas[0].AxisX2.Enabled = AxisEnabled.True;
                        chart.ChartAreas[0].AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.NotSet;
                        chart.ChartAreas[0].AxisX2.IntervalAutoMode = IntervalAutoMode.FixedCount;
                        chart.ChartAreas[0].AxisX2.IsLabelAutoFit = true;
                        chart.ChartAreas[0].AxisX2.LabelAutoFitStyle = LabelAutoFitStyles.None;
                    }

                    varSeries3.IsVisibleInLegend = false;
                }
                else
                {
                    // Points always go to the chart's last series. That is varSeries until a
                    // marker point adds a segment after it.
                    chart.Series[chart.Series.Count - 1].Points.AddXY(lstVelocity[j].X, lstVelocity[j].Y);
                }
            }

            // This widens the chart's first series, which is not necessarily the one just added.
            chart.Series[0].BorderWidth = 10;

            varSeries.ChartType = SeriesChartType.Line;
        }

        /// <summary>
        /// Sets the Y labels to one decimal. X labels depend on the chart name: one decimal on
        /// "TimeChart", whole numbers on both X axes of "DisplayChart", and unchanged on any other
        /// chart.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetAxisInterval(Chart chart)
        {
            chart.ChartAreas[0].AxisY.LabelStyle.Format = "0.0";

            if (chart.Name == "TimeChart")
            {
                chart.ChartAreas[0].AxisX.LabelStyle.Format = "0.0";
            }
            else if (chart.Name == "DisplayChart")
            {
                chart.ChartAreas[0].AxisX.LabelStyle.Format = "0";
                chart.ChartAreas[0].AxisX2.LabelStyle.Format = "0";
            }
        }

        #endregion 绘制图形



        /// <summary>
        /// Set the axis limits before the label formats, and add the series before its legend,
        /// since setLegend reads the index and color used by AddSeries. Unlike displaySeries, this
        /// does not seed the axes from the first point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BindSeries(float[] varX, float[] varY, Color c,
            Chart chart, int index, string legendText, String chartName)
        {
            if (chart.Name == chartName)
            {
                displayCount++;
            }

            SetAxisMM(varX, varY, chart, legendText);

            SetAxisInterval(chart);

            AddSeries(varX, varY, index, c, legendText, chart);

            setLegend(chart, c, index, legendText);
        }//Add and Display series and legends

    }
}
