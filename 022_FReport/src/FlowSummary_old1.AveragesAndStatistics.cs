/*
 * Builds the statistics rows of a flow summary grid and keeps them current when lines are ticked
 * or unticked. For each measured quantity, DataGrid_Average appends three rows to dataTable: the
 * mean, the sample standard deviation and the deviation-to-mean ratio. It reads these values from
 * lists that the class shares, such as flow, area and speed. It then colours each ticked line
 * whose total flow is more than 5% away from the mean. A click on a checkbox in column 0 clears
 * those lists, refills the summary, drops the three old statistics rows and recomputes them, in
 * that order. The remaining methods map codes to display text, convert line flows to the current
 * flow unit and compute the mean and standard deviation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using FCollector;
using FCollector.DataStruct.IFlowSys;
using FCollector.DataStruct;
using FCollector.Functions;

namespace FReport
{
    //	汇总 统计
    public partial class FlowSummary_old1 : DockContent
    {
        private string CorrectStringDatas(string str)
        {
            if (str == TextById(7320))
                return TextById(7330);

            double value = Convert.ToDouble(str);
            if (value == 32767d || value == -32768d || value == -32.768 || value == 32.767 || value == 327.67 || value == -327.68)
                return TextById(7330);

            return str;
        }

        /// <summary>
        /// Maps 0, 1 and 2 to their own texts; every other value, including negatives, falls
        /// through to ReferenceTextOther.
        /// </summary>
        public static string ReferenceToString(int para)
        {
            if (para == 0)
                return ReferenceTextZero();
            if (para == 1)
                return TextById(7340);
            if (para == 2)
                return TextById(7360);
            return ReferenceTextOther();
        }

        /// <summary>
        /// Maps 0 and 1 to their own texts and every other value to BadlineTextOther.
        /// </summary>
        public static string BadlineToString(int para)
        {
            if (para == 0)
                return BadlineTextZero();
            if (para == 1)
                return BadlineTextOne();
            return BadlineTextOther();
        }

        private void DataGrid_Average(DataGridView dv)
        {
            // With no survey lines nothing is added and no row is recoloured.
            int count = surveyLines.Count();
            if (count <= 0)
                return;

            // The true flag makes GetAverage skip entries that FMath.IsValid rejects; only the
            // speed, direction, boat speed and heading lists use it.
            double avgFlow = GetAverage(flow, false);
            double avgArea = GetAverage(area, false);
            double avgAreaa = GetAverage(areaa, false);
            double avgSpeed = GetAverage(speed, true);
            double avgSpeedDir = GetAverage(speeddir, true);
            double avgMaxSpeed = GetAverage(maxspeed, true);
            double avgBoatSpeed = GetAverage(boatspeed, true);
            double avgHeading = GetAverage(heading, true);
            double avgAreaWide = GetAverage(areawide, false);
            double avgRatioArea = GetAverage(ratioArea, false);
            double avgDepth = GetAverage(depth, false);
            double avgMaxDepth = GetAverage(maxdepth, false);
            double avgRiverWide = GetAverage(riverwide, false);
            double avgTrackLength = GetAverage(tracklength, false);
            double avgLineLength = GetAverage(linelength, false);

            // Each statistics row has 23 cells: 5 leading cells that hold the row label, 10
            // values, a fixed TextById(7330) cell, 5 more values and 2 empty trailing cells. This
            // order must match the grid's columns.
            dataTable.Rows.Add(new object[] { "", AverageText(), "", "", "",
                CorrectStringDatas(avgFlow.ToString(TextById(7296))),
                CorrectStringDatas(avgArea.ToString(TextById(7296))),
                CorrectStringDatas(avgAreaa.ToString(TextById(7296))),
                CorrectStringDatas(avgSpeed.ToString(TextById(7296))),
                CorrectStringDatas(avgSpeedDir.ToString(TextById(2872))),
                CorrectStringDatas(avgMaxSpeed.ToString(TextById(7296))),
                CorrectStringDatas(avgBoatSpeed.ToString(TextById(7296))),
                CorrectStringDatas(avgHeading.ToString(TextById(2872))),
                CorrectStringDatas(avgAreaWide.ToString(TextById(7296))),
                CorrectStringDatas(avgRatioArea.ToString(TextById(2872))),
                TextById(7330),
                CorrectStringDatas(avgDepth.ToString(TextById(2872))),
                CorrectStringDatas(avgMaxDepth.ToString(TextById(2872))),
                CorrectStringDatas(avgRiverWide.ToString(TextById(2872))),
                CorrectStringDatas(avgTrackLength.ToString(TextById(2872))),
                CorrectStringDatas(avgLineLength.ToString(TextById(2872))),
                "", "" });

            // Each deviation is passed the average computed above with the same check flag, so
            // both use the same subset of entries.
            double sdFlow = GetStandardDeviation(flow, avgFlow, false);
            double sdArea = GetStandardDeviation(area, avgArea, false);
            double sdAreaa = GetStandardDeviation(areaa, avgAreaa, false);
            double sdSpeed = GetStandardDeviation(speed, avgSpeed, true);
            double sdSpeedDir = GetStandardDeviation(speeddir, avgSpeedDir, true);
            double sdMaxSpeed = GetStandardDeviation(maxspeed, avgMaxSpeed, true);
            double sdBoatSpeed = GetStandardDeviation(boatspeed, avgBoatSpeed, true);
            double sdHeading = GetStandardDeviation(heading, avgHeading, true);
            double sdAreaWide = GetStandardDeviation(areawide, avgAreaWide, false);
            double sdRatioArea = GetStandardDeviation(ratioArea, avgRatioArea, false);
            double sdDepth = GetStandardDeviation(depth, avgDepth, false);
            double sdMaxDepth = GetStandardDeviation(maxdepth, avgMaxDepth, false);
            double sdRiverWide = GetStandardDeviation(riverwide, avgRiverWide, false);
            double sdTrackLength = GetStandardDeviation(tracklength, avgTrackLength, false);
            double sdLineLength = GetStandardDeviation(linelength, avgLineLength, false);

            dataTable.Rows.Add(new object[] { "", StandardDeviationText(), "", "", "",
                CorrectStringDatas(sdFlow.ToString(TextById(7296))),
                CorrectStringDatas(sdArea.ToString(TextById(7296))),
                CorrectStringDatas(sdAreaa.ToString(TextById(7296))),
                CorrectStringDatas(sdSpeed.ToString(TextById(7296))),
                CorrectStringDatas(sdSpeedDir.ToString(TextById(2872))),
                CorrectStringDatas(sdMaxSpeed.ToString(TextById(7296))),
                CorrectStringDatas(sdBoatSpeed.ToString(TextById(7296))),
                CorrectStringDatas(sdHeading.ToString(TextById(2872))),
                CorrectStringDatas(sdAreaWide.ToString(TextById(7296))),
                CorrectStringDatas(sdRatioArea.ToString(TextById(2872))),
                TextById(7330),
                CorrectStringDatas(sdDepth.ToString(TextById(2872))),
                CorrectStringDatas(sdMaxDepth.ToString(TextById(2872))),
                CorrectStringDatas(sdRiverWide.ToString(TextById(2872))),
                CorrectStringDatas(sdTrackLength.ToString(TextById(2872))),
                CorrectStringDatas(sdLineLength.ToString(TextById(2872))),
                "", "" });

            // The ratio is standard deviation over mean. For example, a deviation of 2 with a mean
            // of 40 gives 0.05. This is double division, so a zero mean yields infinity or NaN
            // instead of throwing.
            double cvFlow = sdFlow / avgFlow;
            double cvArea = sdArea / avgArea;
            double cvAreaa = sdAreaa / avgAreaa;
            double cvSpeed = sdSpeed / avgSpeed;
            double cvSpeedDir = sdSpeedDir / avgSpeedDir;
            double cvMaxSpeed = sdMaxSpeed / avgMaxSpeed;
            double cvBoatSpeed = sdBoatSpeed / avgBoatSpeed;
            double cvHeading = sdHeading / avgHeading;
            double cvAreaWide = sdAreaWide / avgAreaWide;
            double cvRatioArea = sdRatioArea / avgRatioArea;
            double cvDepth = sdDepth / avgDepth;
            double cvMaxDepth = sdMaxDepth / avgMaxDepth;
            double cvRiverWide = sdRiverWide / avgRiverWide;
            double cvTrackLength = sdTrackLength / avgTrackLength;
            double cvLineLength = sdLineLength / avgLineLength;

            string format = TextById(7296);
            dataTable.Rows.Add(new object[] { "", VariationText(), "", "", "",
                CorrectStringDatas(cvFlow.ToString(format)),
                CorrectStringDatas(cvArea.ToString(format)),
                CorrectStringDatas(cvAreaa.ToString(format)),
                CorrectStringDatas(cvSpeed.ToString(format)),
                CorrectStringDatas(cvSpeedDir.ToString(format)),
                CorrectStringDatas(cvMaxSpeed.ToString(format)),
                CorrectStringDatas(cvBoatSpeed.ToString(format)),
                CorrectStringDatas(cvHeading.ToString(format)),
                CorrectStringDatas(cvAreaWide.ToString(format)),
                CorrectStringDatas(cvRatioArea.ToString(TextById(2872))),
                TextById(7330),
                CorrectStringDatas(cvDepth.ToString(format)),
                CorrectStringDatas(cvMaxDepth.ToString(format)),
                CorrectStringDatas(cvRiverWide.ToString(format)),
                CorrectStringDatas(cvTrackLength.ToString(format)),
                CorrectStringDatas(cvLineLength.ToString(format)),
                "", "" });

            // Grid row i is assumed to show surveyLines[i]. Only ticked lines can be highlighted;
            // all others are reset to the normal colour.
            for (int i = 0; i < count; i++)
            {
                bool isChecked = checklist[i];
                if (isChecked.ToString() == TextById(7380))
                {
                    // The flow is formatted with the display format and parsed back, so the
                    // comparison uses the displayed, rounded value.
                    double lineFlow = Convert.ToDouble(surveyLines[i].summaryResult.result.QTotal.ToString(TextById(7296)));
                    double meanFlow = avgFlow;
                    // Relative deviation from the mean. For example, with a mean of 100, a line at
                    // 106 gives 0.06 and is highlighted, while 104 gives 0.04 and is not.
                    if (Math.Abs((lineFlow - meanFlow) / meanFlow) > 0.05)
                        dv.Rows[i].DefaultCellStyle.BackColor = HighlightRowColor();
                    else
                        dv.Rows[i].DefaultCellStyle.BackColor = NormalRowColor();
                }
                else
                {
                    dv.Rows[i].DefaultCellStyle.BackColor = NormalRowColor();
                }
            }
        }

        /// <summary>
        /// Collects each line's total flow, converted to the current flow unit; lines without a
        /// result are skipped.
        /// </summary>
        private List<double> GetQTotalList()
        {
            List<double> list = new List<double>();
            for (int i = 0; i < surveyLines.Count(); i++)
            {
                // The tick state filters lines only when checklist has exactly one entry per
                // survey line. Otherwise every line that has a result is included.
                if (checklist.Count > 0 && checklist.Count == surveyLines.Count())
                {
                    if (checklist[i].ToString() == TextById(7380) && surveyLines[i].summaryResult.result != null)
                    {
                        float qTotal = surveyLines[i].summaryResult.result.QTotal;
                        // The converted value is cast back to float before it is stored, so it
                        // carries float precision in the double list.
                        qTotal = (float)iFlowUnit.ChangeFlowUnit(qTotal, IFowTask.CurUnit.Flowunit);
                        list.Add(qTotal);
                    }
                }
                else if (surveyLines[i].summaryResult.result != null)
                {
                    float qTotal = surveyLines[i].summaryResult.result.QTotal;
                    qTotal = (float)iFlowUnit.ChangeFlowUnit(qTotal, IFowTask.CurUnit.Flowunit);
                    list.Add(qTotal);
                }
            }
            return list;
        }

        /// <summary>
        /// Arithmetic mean; an empty list returns 0. With check set, invalid entries are ignored.
        /// For example, [1, invalid, 3] gives 2. If every entry is invalid, count stays 0 and 0/0
        /// gives NaN.
        /// </summary>
        public double GetAverage(List<double> arr, bool check)
        {
            if (arr.Count > 0)
            {
                double sum = 0d;
                int count = 0;
                for (int i = 0; i < arr.Count; i++)
                {
                    if (check)
                    {
                        if (FMath.IsValid((float)arr[i]))
                        {
                            sum += arr[i];
                            count++;
                        }
                    }
                    else
                    {
                        sum += arr[i];
                        count++;
                    }
                }
                return sum / count;
            }
            return 0d;
        }

        /// <summary>
        /// Sample standard deviation around the supplied average, dividing by n-1. For example, [2,
        /// 4, 6] with average 4 gives squares 4+0+4=8, then 8/2=4, then √4=2.
        /// </summary>
        public double GetStandardDeviation(List<double> arr, double average, bool check)
        {
            double sum = 0d;
            double count = 0d;
            double result = 0d;
            for (int i = 0; i < arr.Count; i++)
            {
                if (check)
                {
                    if (FMath.IsValid((float)arr[i]))
                    {
                        sum += Math.Pow(arr[i] - average, 2d);
                        count++;
                    }
                }
                else
                {
                    sum += Math.Pow(arr[i] - average, 2d);
                    count++;
                }
            }
            // With zero or one counted entry the result is 0, which avoids dividing by zero.
            if (count <= 1d)
                result = 0d;
            else
                result = Math.Sqrt(sum / (count - 1d));
            return result;
        }

        /// <summary>
        /// Empties all sixteen per-quantity lists, including flowrate, which the statistics here do
        /// not read, so the next summary pass starts from empty lists.
        /// </summary>
        private void ListClear()
        {
            flow.Clear();
            flowrate.Clear();
            area.Clear();
            areaa.Clear();
            speed.Clear();
            speeddir.Clear();
            maxspeed.Clear();
            boatspeed.Clear();
            heading.Clear();
            areawide.Clear();
            ratioArea.Clear();
            depth.Clear();
            maxdepth.Clear();
            riverwide.Clear();
            tracklength.Clear();
            linelength.Clear();
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores header clicks and any column other than the checkbox column 0.
            if (e.RowIndex < 0 || e.ColumnIndex != 0)
                return;

            string value = dataGridView1[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString();
            // The last three grid rows are the statistics rows, so clicks on them change nothing.
            if (e.RowIndex < dataGridView1.RowCount - 3)
            {
                // EditedFormattedValue holds the state that is being committed. The cell is set to
                // true only when it matches TextById(7392).
                if (value == TextById(7392))
                    dataGridView1[e.ColumnIndex, e.RowIndex].Value = true;
                else
                    dataGridView1[e.ColumnIndex, e.RowIndex].Value = false;

                // The order matters: the lists are cleared before GetListSummary runs, and the old
                // statistics rows are removed before DataGrid_Average appends new ones.
                dataGridView1.Refresh();
                ListClear();
                GetListSummary(dataGridView1);
                // Each removal recomputes the index from the current RowCount, so all three calls
                // hit the same position. For example, with 10 rows the calls remove index 7, then
                // 9-2=7, then 8-1=7, which takes out the original last three rows.
                dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 3]);
                dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 2]);
                dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 1]);
                DataGrid_Average(dataGridView1);
            }
        }
    }
}
