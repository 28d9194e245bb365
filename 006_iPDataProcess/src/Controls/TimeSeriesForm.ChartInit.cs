/*
 * Styles the form's three time-series charts and seeds each with a "No Data" placeholder point,
 * then sets the checked state of five menu items from a stored setting. ChartInit first applies
 * shared axis and tick settings to every non-null entry in Charts. It then styles chartVel,
 * chartDir and chartDepth one by one with colors from LocalConfigure.Instance.LocalPalette,
 * overwriting some of the loop's values. TsmiInit maps bratezaManager.extractSet.CacuType values
 * 0, 1 and 2 to fixed check patterns; any other value leaves the items unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using iPCollector.DataStruct;
using FCollector.Controls;
using FCollector.DataStruct;
using System.Windows.Forms.DataVisualization.Charting;
using iPDataProcess.Utils;

namespace iPDataProcess.Controls
{
    public partial class TimeSeriesForm : BaseWindow
    {
        private void ChartInit()
        {
            foreach (Chart item in Charts)
            {
                // Charts may hold null entries; skipping them avoids a NullReferenceException, but
                // each chart present must have at least one ChartArea.
                if (item == null) continue;

                item.ChartAreas[0].AxisX.Interval = 100;
                item.ChartAreas[0].AxisX.MajorGrid.Interval = 1;
                item.ChartAreas[0].AxisX.MaximumAutoSize = 95;
                item.ChartAreas[0].AxisY.IsStartedFromZero = false;

                item.ChartAreas[0].AxisX.MajorTickMark.Size = 3;
                item.ChartAreas[0].AxisY.MajorTickMark.Size = 3;
                item.ChartAreas[0].AxisX.MajorTickMark.LineDashStyle = ChartDashStyle.Dash;

                // This grey stays on the Y ticks, but for chartVel, chartDir and chartDepth the X
                // tick color is overwritten by the palette color further down.
                item.ChartAreas[0].AxisX.MajorTickMark.LineColor = Color.FromArgb(0xcf, 0xcf, 0xcf);
                item.ChartAreas[0].AxisY.MajorTickMark.LineColor = Color.FromArgb(0xcf, 0xcf, 0xcf);
            }

            // The palette is read through the singleton on each assignment, so the charts show
            // whatever palette is loaded when ChartInit runs.
            chartVel.ChartAreas[0].AxisX.MajorGrid.LineColor = LocalConfigure.Instance.LocalPalette.ChartColor;
            chartDir.ChartAreas[0].AxisX.MajorGrid.LineColor = LocalConfigure.Instance.LocalPalette.ChartColor;
            chartDepth.ChartAreas[0].AxisX.MajorGrid.LineColor = LocalConfigure.Instance.LocalPalette.ChartColor;

            chartVel.BackColor = LocalConfigure.Instance.LocalPalette.ChartBackColor;
            chartDir.BackColor = LocalConfigure.Instance.LocalPalette.ChartBackColor;
            chartDepth.BackColor = LocalConfigure.Instance.LocalPalette.ChartBackColor;

            chartVel.ChartAreas[0].AxisX.LineColor = LocalConfigure.Instance.LocalPalette.ChartColor;
            chartDir.ChartAreas[0].AxisX.LineColor = LocalConfigure.Instance.LocalPalette.ChartColor;
            chartDepth.ChartAreas[0].AxisX.LineColor = LocalConfigure.Instance.LocalPalette.ChartColor;

            chartVel.ChartAreas[0].AxisX.MajorTickMark.LineColor = LocalConfigure.Instance.LocalPalette.ChartColor;
            chartDir.ChartAreas[0].AxisX.MajorTickMark.LineColor = LocalConfigure.Instance.LocalPalette.ChartColor;
            chartDepth.ChartAreas[0].AxisX.MajorTickMark.LineColor = LocalConfigure.Instance.LocalPalette.ChartColor;

            chartVel.ChartAreas[0].AxisY.MajorGrid.LineColor = LocalConfigure.Instance.LocalPalette.ChartColor;
            chartDir.ChartAreas[0].AxisY.MajorGrid.LineColor = LocalConfigure.Instance.LocalPalette.ChartColor;
            chartDepth.ChartAreas[0].AxisY.MajorGrid.LineColor = LocalConfigure.Instance.LocalPalette.ChartColor;

            chartVel.ChartAreas[0].AxisY.LineColor = LocalConfigure.Instance.LocalPalette.ChartColor;
            chartDir.ChartAreas[0].AxisY.LineColor = LocalConfigure.Instance.LocalPalette.ChartColor;
            chartDepth.ChartAreas[0].AxisY.LineColor = LocalConfigure.Instance.LocalPalette.ChartColor;

            // Only the velocity and direction charts get dashed Y tick marks; the depth chart
            // keeps the default style.
            chartVel.ChartAreas[0].AxisY.MajorTickMark.LineDashStyle = ChartDashStyle.Dash;
            chartDir.ChartAreas[0].AxisY.MajorTickMark.LineDashStyle = ChartDashStyle.Dash;

            chartDir.ChartAreas[0].AxisY.IsMarksNextToAxis = false;


            chartVel.ChartAreas[0].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
            chartDir.ChartAreas[0].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
            chartDepth.ChartAreas[0].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;

            // NaN leaves the velocity Y grid interval to the chart's automatic calculation, while
            // direction and depth use a fixed step of 20.
            chartVel.ChartAreas[0].AxisY.MajorGrid.Interval = Double.NaN;
            chartDir.ChartAreas[0].AxisY.MajorGrid.Interval = 20;
            chartDepth.ChartAreas[0].AxisY.MajorGrid.Interval = 20;

            chartVel.ChartAreas[0].AxisY.IsStartedFromZero = false;
            chartDir.ChartAreas[0].AxisY.IsStartedFromZero = false;
            chartDepth.ChartAreas[0].AxisY.IsStartedFromZero = false;

            // With these minimums, a direction axis starting at -20 and stepping by 20 draws grid
            // lines at -20, 0, 20 and so on, and a depth axis starting at 0 draws them at 0, 20,
            // 40. Velocity has no minimum, so its range is automatic.
            chartDir.ChartAreas[0].AxisY.Minimum = -20;
            chartDepth.ChartAreas[0].AxisY.Minimum = 0;


            if (true)
            {
                this.chartVel.Series[0].ChartType = SeriesChartType.FastLine;
                // A single point at (0, 0) labeled "No Data" keeps an empty chart from drawing
                // blank. ResetAutoValues then recomputes the automatic axis ranges around that
                // point.
                DataPoint dataPoint = new DataPoint();
                dataPoint.SetValueXY(0, 0);
                this.chartVel.Series[0].Points.Add(dataPoint);
                this.chartVel.Series[0].Points[0].Label = "No Data";
                this.chartVel.ResetAutoValues();
                // The X values of the velocity and depth series are typed as Int32; chartDir's
                // series does not get this setting.
                this.chartVel.Series[0].XValueType = ChartValueType.Int32;

                DataPoint dataPoint1 = new DataPoint();
                dataPoint1.SetValueXY(0, 0);
                this.chartDir.Series[0].Points.Add(dataPoint1);
                this.chartDir.Series[0].Points[0].Label = "No Data";
                this.chartDir.ResetAutoValues();
                this.chartDir.Series[0].ChartType = SeriesChartType.FastLine;

                DataPoint dataPoint2 = new DataPoint();
                dataPoint2.SetValueXY(0, 0);
                this.chartDepth.Series[0].Points.Add(dataPoint2);
                this.chartDepth.Series[0].Points[0].Label = "No Data";
                this.chartDepth.ResetAutoValues();
                this.chartDepth.Series[0].XValueType = ChartValueType.Int32;

                // The depth series is plotted against the secondary Y axis. The Minimum, grid
                // interval and dash settings made above on chartDepth's AxisY act on the primary
                // axis, not on this one.
                chartDepth.Series[0].YAxisType = AxisType.Secondary;

                chartDepth.ChartAreas[0].AxisY2.Enabled = AxisEnabled.True;
                // The secondary axis is shown without its own grid, so only the primary axis's
                // dashed grid lines appear.
                chartDepth.ChartAreas[0].AxisY2.MajorGrid.Enabled = false;

                chartVel.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
                chartDir.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
                chartDepth.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;

                // Y tick marks are hidden on the velocity and depth charts and drawn outside the
                // plot area on the direction chart.
                chartVel.ChartAreas[0].AxisY.MajorTickMark.TickMarkStyle = TickMarkStyle.None;
                chartDir.ChartAreas[0].AxisY.MajorTickMark.TickMarkStyle = TickMarkStyle.OutsideArea;
                chartDepth.ChartAreas[0].AxisY.MajorTickMark.TickMarkStyle = TickMarkStyle.None;

            }

        }

        private void TsmiInit()
        {
            // With CacuType 0, tsmiVel0_5 is the only item checked.
            if (bratezaManager.extractSet.CacuType == 0)
            {
                tsmiVel0_2.Checked = false;
                tsmiVel0_4.Checked = false;
                tsmiVel0_5.Checked = true;
                tsmiVel0_6.Checked = false;
                tsmiVel0_8.Checked = false;
            }
            else if (bratezaManager.extractSet.CacuType == 1)
            {
                // With CacuType 1, tsmiVel0_2, tsmiVel0_6 and tsmiVel0_8 are checked.
                tsmiVel0_2.Checked = true;
                tsmiVel0_4.Checked = false;
                tsmiVel0_5.Checked = false;
                tsmiVel0_6.Checked = true;
                tsmiVel0_8.Checked = true;
            }
            else if (bratezaManager.extractSet.CacuType == 2)
            {
                // With CacuType 2, every item except tsmiVel0_5 is checked.
                tsmiVel0_2.Checked = true;
                tsmiVel0_4.Checked = true;
                tsmiVel0_5.Checked = false;
                tsmiVel0_6.Checked = true;
                tsmiVel0_8.Checked = true;
            }
        }
    }
}
