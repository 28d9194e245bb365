/*
 * Handles mouse-wheel zoom on the charts and the menu that shows or hides one series layer. The
 * wheel handler narrows or widens one axis's visible scale view around the cursor, halving or
 * doubling the span, and each chart's Tag decides whether the shifts are rounded. The menu handler
 * turns the clicked item's position in tsmiLayer into a series index shared by chartVel and
 * chartDir. It toggles that series in both charts and keeps their Y ranges in step with
 * velMaxMinValue and dirMaxMinValue. Both handlers rely on state set elsewhere: a bool in each
 * chart's Tag, and dropdown items ordered like the series.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using FCollector.Controls;
using iPCollector.DataStruct;

namespace iPDataProcess.Controls
{
    public partial class TimeSeriesForm : BaseWindow
    {
        private void chart_MouseWheel(object sender, MouseEventArgs e)
        {
            Chart chart = (Chart)sender;
            Axis axis;
            // chartVel zooms along its Y axis; every other chart zooms along X.
            if (chart.Name == "chartVel")
                axis = chart.ChartAreas[0].AxisY;
            else
                axis = chart.ChartAreas[0].AxisX;

            double change = 2;  //每次放大的倍数
            double zoomMin = axis.ScaleView.ViewMinimum;  //可见的最小值
            double zoomMax = axis.ScaleView.ViewMaximum;  //可见的最大值
            double cursor = axis.PixelPositionToValue(e.X); //鼠标位置对应的数值
            // Returning here avoids a division by zero in ratio when the cursor sits exactly on
            // the left edge of the view.
            if (cursor == zoomMin)
                return;
            // Ratio of the span right of the cursor to the span left of it, used so the cursor
            // keeps its relative place after zooming in.
            double ratio = (zoomMax - cursor) / (cursor - zoomMin);

            if (e.Delta > 0)
            {
                // The first test holds only when Size is above zero, and zooming in happens only
                // while the cursor is inside the current view.
                if (axis.ScaleView.Size + axis.Minimum > axis.Minimum && cursor >= zoomMin && cursor <= zoomMax)
                {
                    // Tag must hold a boxed bool, otherwise this cast throws.
                    bool round = (bool)chart.Tag;
                    // With change 2 this trims half the distance between the left edge and the
                    // cursor.
                    double left = (cursor - zoomMin) * (change - 1) / change;
                    if (round)
                        left = Math.Round(left);
                    // Example: view 0..100, cursor 20, ratio 4, left 10, right 80-4*10=40, giving
                    // view 10..60 with the cursor still at 20 percent. When left is rounded, right
                    // absorbs the difference to keep that ratio.
                    double right = zoomMax - cursor - ratio * (cursor - zoomMin - left);
                    if (round)
                        right = Math.Round(right);
                    axis.ScaleView.Size -= left + right;
                    axis.ScaleView.Position += left;
                }
            }
            else if (axis.ScaleView.Size + axis.Minimum < axis.Maximum)
            {
                // With change 2 each side grows by its own distance to the cursor, so the span
                // doubles; view 10..60 with cursor 20 becomes 0..100.
                double addLeft = (change - 1) * (cursor - zoomMin);
                double addRight = (change - 1) * (zoomMax - cursor);
                if ((bool)chart.Tag)
                {
                    addLeft = Math.Round(addLeft);
                    addRight = Math.Round(addRight);
                }

                if (axis.ScaleView.Size + axis.Minimum + addLeft + addRight < axis.Maximum)
                {
                    // If the widened view would start below zero, its left edge is pinned at zero
                    // and only the right side grows.
                    if (zoomMin - addLeft <= 0)
                    {
                        addLeft = zoomMin;
                        axis.ScaleView.Position = 0;
                        if (addRight + zoomMax >= axis.Maximum)
                            axis.ScaleView.Size = axis.Maximum - axis.ScaleView.Position;
                        else
                            axis.ScaleView.Size += addLeft + addRight;
                    }
                    else if (addRight + zoomMax >= axis.Maximum)
                    {
                        axis.ScaleView.Position -= addLeft;
                        axis.ScaleView.Size = axis.Maximum - axis.ScaleView.Position;
                    }
                    else
                    {
                        axis.ScaleView.Size += addLeft + addRight;
                        axis.ScaleView.Position -= addLeft;
                    }
                }
                else
                {
                    // When the widened span would reach the full axis range, the view resets to
                    // show the whole axis.
                    axis.ScaleView.Size = axis.Maximum - axis.Minimum;
                    axis.ScaleView.Position = axis.Minimum;
                }
            }

            // Final clamp keeps Size between zero and the axis Maximum.
            if (axis.ScaleView.Size < 0)
            {
                axis.ScaleView.Size = 0;
            }
            else if (axis.ScaleView.Size > axis.Maximum)
            {
                axis.ScaleView.Size = axis.Maximum;
            }
        }

        private void tsmi_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmiHeader = (ToolStripMenuItem)sender;
            // k counts the items before the clicked one and serves as the series index in both
            // charts.
            int k = 0;
            foreach (ToolStripMenuItem item in tsmiLayer.DropDownItems)
            {
                if (item == tsmiHeader)
                    break;
                k++;
            }
            if (tsmiHeader.Checked)
            {
                tsmiHeader.Checked = false;
                if (data.resultData.Count > 0)
                {
                    chartVel.Series[k].Enabled = false;
                    chartDir.Series[k].Enabled = false;
                    //去除最大值、最小值设置
                    velMaxMinValue.Remove(chartVel.Series[k].LegendText + "速度");
                    velMaxMinValue.Remove(chartVel.Series[k].LegendText + "角度");
                    dirMaxMinValue.Remove(chartVel.Series[k].LegendText + "速度");
                    dirMaxMinValue.Remove(chartVel.Series[k].LegendText + "角度");
                    //速度比例图背景设置
                    if (velMaxMinValue.Count != 0)
                    {
                        // The Y range becomes the smallest and largest values still stored for
                        // visible layers.
                        chartVel.ChartAreas[0].AxisY.Minimum = velMaxMinValue.Values.Min();
                        chartVel.ChartAreas[0].AxisY.Maximum = velMaxMinValue.Values.Max();
                    }
                    // An empty dictionary or a flat range falls back to ChartTempSerie.
                    if (velMaxMinValue.Count == 0 || chartVel.ChartAreas[0].AxisY.Minimum == chartVel.ChartAreas[0].AxisY.Maximum)
                    {
                        ChartTempSerie(this.chartVel);
                    }
                    //角度比例图背景设置
                    if (dirMaxMinValue.Count != 0)
                    {
                        chartDir.ChartAreas[0].AxisY.Minimum = dirMaxMinValue.Values.Min();
                        chartDir.ChartAreas[0].AxisY.Maximum = dirMaxMinValue.Values.Max();
                    }
                    if (dirMaxMinValue.Count == 0 || chartDir.ChartAreas[0].AxisY.Minimum == chartDir.ChartAreas[0].AxisY.Maximum)
                    {
                        ChartTempSerie(this.chartDir);
                    }
                }
            }
            else
            {
                tsmiHeader.Checked = true;
                if (data.resultData.Count > 0)
                {
                    // The series named "--时间--" is removed from both charts before the chosen
                    // layer is enabled.
                    chartVel.Series.Remove(chartVel.Series.FindByName("--时间--"));
                    chartDir.Series.Remove(chartDir.Series.FindByName("--时间--"));
                    this.chartVel.Series[k].Enabled = true;
                    this.chartDir.Series[k].Enabled = true;
                    // SetMaxMin is called with the index of the layer that was just shown.
                    SetMaxMin(k);
                }
            }
        }
    }
}
