/*
 * Builds a calibration fit from two data grids when the calculate button is clicked. Rows from the
 * left and right grids are matched by the text of their first cell. Matched pairs get a weighted
 * sum of their third cells, and unmatched rows from either side pass through as they are. The
 * merged rows are sorted by their fourth cell and passed through FlowSpeedProcess to give two
 * coordinate lists plus a list of second-cell values. HAreaCaculate.MultiLine then fits them in
 * one of three modes picked by radio buttons, and the coefficients and helper statistics go into
 * numeric controls while the chart is redrawn with a scatter series and a fitted line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using NPOI.XWPF.UserModel;

namespace solviRio.SystemSet
{
    public partial class CalibrationForm : Form
    {
        /// <summary>
        /// Any exception that escapes the inner steps ends the whole calculation and shows its
        /// message in a box. Examples are a NumericUpDown rejecting a value outside its
        /// Minimum–Maximum range, Convert.ToDecimal overflowing on NaN or infinity, or a
        /// coefficient array shorter than expected. Controls set before the failure keep their new
        /// values.
        /// </summary>
        private void btCaculate_Click(object sender, EventArgs e)
        {
            {
                try
                {
                    {

                        // These are parallel lists filled row by row. alist and allist become the
                        // x and y inputs of the fit and the scatter plot, and avgvel holds each
                        // row's second cell for the helper statistics.
                        var alist = new List<double>();
                        var allist = new List<double>();
                        var avgvel = new List<double>();
                        // rowlist is a form field, so it is rebuilt on every click and still holds
                        // the merged rows after the method ends.
                        rowlist = new List<DataGridViewRow>();
                        DataGridViewRow row = new DataGridViewRow();
                        double[] calcibration = new double[] { };
                        // Left rows drive the merge. Rows with an empty key cell and the grid's
                        // new-row placeholder are ignored.
                        foreach (DataGridViewRow rowl in dgvDataLeft.Rows)
                        {
                            if (rowl.Cells[0].Value != null)
                            {
                                var same = false;
                                if (!rowl.IsNewRow)
                                {
                                    // Every right row with the same key text is paired, so
                                    // duplicate keys on the right produce one merged row each.
                                    foreach (DataGridViewRow rowr in dgvDataRight.Rows)
                                    {
                                        try
                                        {
                                            if (rowr.IsNewRow)
                                            {
                                                continue;
                                            }
                                            if (rowr.Cells[0].Value == null)
                                            {
                                                continue;
                                            }
                                            // Keys are compared as text, so values such as 1 and
                                            // 1.0 do not match.
                                            if (rowl.Cells[0].Value.ToString() != rowr.Cells[0].Value.ToString())
                                            {
                                                continue;
                                            }
                                            // Clone gives a row shaped like the left one, and the
                                            // cell values are copied explicitly below.
                                            row = (DataGridViewRow)rowl.Clone();
                                            row.Cells[0].Value = rowl.Cells[0].Value;
                                            row.Cells[1].Value = rowl.Cells[1].Value;
                                            // This is a weighted sum of the two third cells: left
                                            // 2.0, right 4.0, numLeft 0.5 and numRight 0.5 give
                                            // 3.0. A value that fails to convert throws into the
                                            // empty catch, and that pair is skipped.
                                            row.Cells[2].Value = Convert.ToDouble(rowl.Cells[2].Value) * (double)numLeft.Value + Convert.ToDouble(rowr.Cells[2].Value) * (double)numRight.Value;
                                            row.Cells[3].Value = rowl.Cells[3].Value;
                                            rowlist.Add(row);
                                            same = true;
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    // When no right row matched, the left row itself is added
                                    // unchanged.
                                    if (!same)
                                    {
                                        row = (DataGridViewRow)rowl.Clone();
                                        row.Cells[0].Value = rowl.Cells[0].Value;
                                        row.Cells[1].Value = rowl.Cells[1].Value;
                                        row.Cells[2].Value = rowl.Cells[2].Value;
                                        row.Cells[3].Value = rowl.Cells[3].Value;
                                        rowlist.Add(rowl);
                                    }
                                }
                            }
                        }
                        // Right rows whose key has no entry yet are appended as they are. The
                        // reference check also skips rows that were already added.
                        foreach (DataGridViewRow rowr in dgvDataRight.Rows)
                        {
                            if (rowr.IsNewRow)
                            {
                                continue;
                            }
                            if (rowr.Cells[0].Value == null)
                            {
                                continue;
                            }
                            if (rowlist.Any(ro => rowr == ro || rowr.Cells[0].Value.ToString() == ro.Cells[0].Value.ToString()))
                            {
                                continue;
                            }
                            rowlist.Add(rowr);
                        }
                        // An empty merge shows a prompt and leaves the results and the chart
                        // untouched.
                        if (rowlist.Count == 0)
                        {
                            MessageBox.Show("请检查界面右侧文件名称");
                        }
                        else
                        {
                            // Sorting by the fourth cell sets the order of every list below and of
                            // the fitted line's points. A null fourth cell converts to 0, while a
                            // non-numeric one throws to the outer handler.
                            rowlist = rowlist.OrderBy(d => Convert.ToDouble(d.Cells[3].Value)).ToList();
                            foreach (DataGridViewRow r in rowlist)
                            {
                                try
                                {
                                    // A null third cell throws here, and the empty catch drops the
                                    // row.
                                    if (!string.IsNullOrEmpty(r.Cells[2].Value.ToString()))
                                    {
                                        {

                                            // Both coordinates go through FlowSpeedProcess and are
                                            // rounded to six decimals by a format-and-parse round
                                            // trip, so 1.23456789 becomes 1.234568. Both steps use
                                            // the current culture, so the text parses back.
                                            alist.Add(Convert.ToDouble(Convert.ToDouble(FlowSpeedProcess(Convert.ToDouble(r.Cells[2].Value).ToString())).ToString("0.000000")));
                                            allist.Add(Convert.ToDouble(Convert.ToDouble(FlowSpeedProcess(Convert.ToDouble(r.Cells[3].Value).ToString())).ToString("0.000000")));
                                            avgvel.Add(Convert.ToDouble(r.Cells[1].Value));
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                            // pos and neg are filled through ref by signTest and LineTest. vellist
                            // is filled through ref by stdDevCaculate and later becomes the
                            // plotted line.
                            double pos = 0;
                            double neg = 0;
                            List<double> vellist = new List<double>();
                            // The three modes differ in the MultiLine call and in which
                            // coefficient controls receive the result. Each helper gets the mode
                            // index 0, 1 or 2 as its first argument.
                            if (rbCondition1.Checked)
                            {
                                calcibration = iHDataProcess.HAreaCaculate.MultiLine(alist.ToArray(), allist.ToArray(), alist.Count, 1);
                                for (int i = 0; i < calcibration.Length; i++)
                                {
                                    // Coefficients are rounded to six decimals before display and
                                    // before the helpers use them, so the statistics describe the
                                    // rounded curve.
                                    calcibration[i] = Convert.ToDouble(calcibration[i].ToString("0.000000"));
                                }
                                // Mode 0 reads two coefficients, and a shorter returned array
                                // throws to the outer handler.
                                numA.Value = Convert.ToDecimal(calcibration[0]);
                                numB.Value = Convert.ToDecimal(calcibration[1]);
                                numstd.Value = Convert.ToDecimal(stdDevCaculate(0, alist.ToArray(), allist.ToArray(), avgvel.ToArray(), calcibration, ref vellist));
                                // randomCaculate reads back the value just stored in numstd. A std
                                // outside that control's range therefore throws before this line
                                // is reached.
                                numRandom.Value = Convert.ToDecimal(randomCaculate((double)numstd.Value));
                                numError.Value = Convert.ToDecimal(error(0, alist.ToArray(), allist.ToArray(), avgvel.ToArray(), calcibration));
                                numSigntest.Value = Convert.ToDecimal(signTest(0, alist.ToArray(), allist.ToArray(), avgvel.ToArray(), calcibration, ref pos));
                                numLine.Value = Convert.ToDecimal(LineTest(0, alist.ToArray(), allist.ToArray(), avgvel.ToArray(), calcibration, ref neg));
                                numDeviation.Value = Convert.ToDecimal(valueTest(0, alist.ToArray(), allist.ToArray(), avgvel.ToArray(), calcibration));
                                numR2.Value = Convert.ToDecimal(coefficientCaculate(0, alist.ToArray(), allist.ToArray(), avgvel.ToArray(), calcibration));
                                numTotal.Value = Convert.ToDecimal(alist.Count());
                                numPositive.Value = Convert.ToDecimal(pos);
                                numSign.Value = Convert.ToDecimal(neg);
                            }
                            else if (rbCondition2.Checked)
                            {
                                // Mode 1 passes 2 as the last argument and reads three
                                // coefficients into numC, numD and numE.
                                calcibration = iHDataProcess.HAreaCaculate.MultiLine(alist.ToArray(), allist.ToArray(), alist.Count, 2);
                                for (int i = 0; i < calcibration.Length; i++)
                                {
                                    calcibration[i] = Convert.ToDouble(calcibration[i].ToString("0.000000"));
                                }
                                numC.Value = Convert.ToDecimal(calcibration[0]);
                                numD.Value = Convert.ToDecimal(calcibration[1]);
                                numE.Value = Convert.ToDecimal(calcibration[2]);
                                numstd.Value = Convert.ToDecimal(stdDevCaculate(1, alist.ToArray(), allist.ToArray(), avgvel.ToArray(), calcibration, ref vellist));
                                numRandom.Value = Convert.ToDecimal(randomCaculate((double)numstd.Value));
                                numError.Value = Convert.ToDecimal(error(1, alist.ToArray(), allist.ToArray(), avgvel.ToArray(), calcibration));
                                numSigntest.Value = Convert.ToDecimal(signTest(1, alist.ToArray(), allist.ToArray(), avgvel.ToArray(), calcibration, ref pos));
                                numLine.Value = Convert.ToDecimal(LineTest(1, alist.ToArray(), allist.ToArray(), avgvel.ToArray(), calcibration, ref neg));
                                numDeviation.Value = Convert.ToDecimal(valueTest(1, alist.ToArray(), allist.ToArray(), avgvel.ToArray(), calcibration));
                                numR2.Value = Convert.ToDecimal(coefficientCaculate(1, alist.ToArray(), allist.ToArray(), avgvel.ToArray(), calcibration));
                                numTotal.Value = Convert.ToDecimal(alist.Count());
                                numPositive.Value = Convert.ToDecimal(pos);
                                numSign.Value = Convert.ToDecimal(neg);
                            }
                            else
                            {
                                // The third mode uses the overload that also takes avgvel and
                                // reads three coefficients into numF, numG and numH.
                                calcibration = iHDataProcess.HAreaCaculate.MultiLine(alist.ToArray(), allist.ToArray(), avgvel.ToArray(), alist.Count, 1);//多项式
                                for (int i = 0; i < calcibration.Length; i++)
                                {
                                    calcibration[i] = Convert.ToDouble(calcibration[i].ToString("0.000000"));
                                }
                                numF.Value = Convert.ToDecimal(calcibration[0]);
                                numG.Value = Convert.ToDecimal(calcibration[1]);
                                numH.Value = Convert.ToDecimal(calcibration[2]);
                                numstd.Value = Convert.ToDecimal(stdDevCaculate(2, alist.ToArray(), allist.ToArray(), avgvel.ToArray(), calcibration, ref vellist));
                                numRandom.Value = Convert.ToDecimal(randomCaculate((double)numstd.Value));
                                numError.Value = Convert.ToDecimal(error(2, alist.ToArray(), allist.ToArray(), avgvel.ToArray(), calcibration));
                                numSigntest.Value = Convert.ToDecimal(signTest(2, alist.ToArray(), allist.ToArray(), avgvel.ToArray(), calcibration, ref pos));
                                numLine.Value = Convert.ToDecimal(LineTest(2, alist.ToArray(), allist.ToArray(), avgvel.ToArray(), calcibration, ref neg));
                                numDeviation.Value = Convert.ToDecimal(valueTest(2, alist.ToArray(), allist.ToArray(), avgvel.ToArray(), calcibration));
                                numR2.Value = Convert.ToDecimal(coefficientCaculate(2, alist.ToArray(), allist.ToArray(), avgvel.ToArray(), calcibration));
                                numTotal.Value = Convert.ToDecimal(alist.Count());
                                numPositive.Value = Convert.ToDecimal(pos);
                                numSign.Value = Convert.ToDecimal(neg);
                            }
                            // Old series are removed before new ones are added because chart
                            // series names must be unique. Adding a second Scatter Plot or Line
                            // series would throw.
                            foreach (var s in chart1.Series)
                            {
                                s.Points.Clear();
                            }
                            chart1.Series.Clear();
                            AddScatterPlot(alist.ToArray(), allist.ToArray());
                            // The line uses the same x values with vellist as y, in the sorted row
                            // order. The spline is therefore drawn in that order rather than by
                            // increasing x.
                            AddLinePlot(alist.ToArray(), vellist.ToArray());
                            // The fitted values from stdDevCaculate stay in the avgvellist field
                            // after the method ends.
                            avgvellist = vellist;
                            // The output button appears only when a calculation reaches this point
                            // without an exception.
                            btOutput.Visible = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }


        /// <summary>
        /// Adds a blue point series with one circle marker and tooltip per (x, y) pair. arrY must
        /// be at least as long as arrX; otherwise the loop throws, and the empty catch keeps only
        /// the points added so far.
        /// </summary>
        private void AddScatterPlot(double[] arrX, double[] arrY)
        {
            try
            {
                {
                    Series srsScatterPlot = new Series("Scatter Plot");
                    srsScatterPlot.ChartType = SeriesChartType.Point;
                    srsScatterPlot.Color = Color.Blue;
                    srsScatterPlot.MarkerSize = 4;
                    srsScatterPlot.MarkerStyle = MarkerStyle.Circle;
                    srsScatterPlot.IsValueShownAsLabel = false;
                    chart1.Series.Add(srsScatterPlot);
                    for (int i = 0; i < arrX.Length; i++)
                    {
                        {

                            DataPoint dp = new DataPoint(arrX[i], arrY[i]);
                            // The tooltip shows the raw coordinates with default double
                            // formatting.
                            dp.ToolTip = "X: " + arrX[i].ToString() + " Y: " + arrY[i].ToString();
                            srsScatterPlot.Points.Add(dp);
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Adds a red spline series through the (x, y) pairs in array order. As with the scatter
        /// plot, a shorter arrY stops the loop silently and leaves a partial series.
        /// </summary>
        private void AddLinePlot(double[] arrX, double[] arrY)
        {
            try
            {
                {

                    // The local name repeats the one in the scatter method, but this series is
                    // named Line and drawn as a spline.
                    Series srsScatterPlot = new Series("Line");
                    srsScatterPlot.ChartType = SeriesChartType.Spline;
                    srsScatterPlot.BorderDashStyle = ChartDashStyle.Solid;
                    srsScatterPlot.Color = Color.Red;
                    srsScatterPlot.MarkerSize = 2;
                    srsScatterPlot.IsValueShownAsLabel = false;
                    chart1.Series.Add(srsScatterPlot);
                    for (int i = 0; i < arrX.Length; i++)
                    {
                        {

                            srsScatterPlot.Points.AddXY(arrX[i], arrY[i]);
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }
}
