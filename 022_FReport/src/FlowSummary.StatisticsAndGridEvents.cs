/*
 * Computes the summary statistics and handles the grid events of a docked flow summary window.
 * GetAverage and GetStandardDeviation give the mean and sample standard deviation of a list of
 * doubles, and can skip values that FMath.IsValid rejects. GetListSummary reads the survey lines
 * whose checklist entry is true, converts each line's results into the current output units, and
 * appends them to per-quantity lists; ListClear empties those lists. The grid handlers keep
 * checklist, the header checkbox and the last three statistics rows of dataGridView1 in step:
 * clicks change selection, and the first paint rebuilds the statistics rows through
 * DataGrid_Average.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using FCollector.DataStruct;
using FCollector.Functions;
using System.Linq;

namespace FReport
{
    public partial class FlowSummary : DockContent
    {
        //获取List的平均值
        public double GetAverage(List<double> arr, bool check)
        {
            // An empty list returns 0 instead of dividing by zero; with check set and no value
            // passing the test, n stays 0 and the result is 0/0, which is NaN.
            if (arr.Count > 0)
            {
                double sum = 0;
                int n = 0;
                for (int i = 0; i < arr.Count; i++)
                {
                    if (check)
                    {
                        // Each value is cast to float for the validity test, but the sum uses the
                        // original double.
                        if (FMath.IsValid((float)arr[i]))
                        {
                            sum += arr[i];
                            n++;
                        }
                    }
                    else
                    {
                        sum += arr[i];
                        n++;
                    }

                }
                // Example without check: [2, 4, 9] gives sum 15 and n 3, so 5.
                return (sum / n);
            }
            else
                return 0;
        }

        //计算标准差
        public double GetStandardDeviation(List<double> arr, double average, bool check)
        {
            double sum = 0;
            double validCount = 0;
            // The average is taken as given and not recomputed, so the result measures spread
            // around whatever average the caller passes.
            for (int i = 0; i < arr.Count; i++)
            {
                if (check)
                {
                    if (FMath.IsValid((float)(arr[i])))
                    {
                        sum += Math.Pow((arr[i] - average), 2);
                        validCount++;
                    }
                }
                else
                {
                    sum += Math.Pow((arr[i] - average), 2);
                    validCount++;
                }
            }
            // Fewer than two counted values give 0; otherwise the sum is divided by validCount -
            // 1. Example: [2, 4, 9] with average 5 gives 9 + 1 + 16 = 26, 26 / 2 = 13, and a
            // square root of about 3.606.
            if (validCount <= 1)
                return 0;
            else
                return Math.Sqrt(sum / (validCount - 1));
        }

        //清空链表
        private void ListClear()
        {
            // These twenty lists are the ones GetListSummary appends to; because it only adds,
            // they must be cleared before it runs again, or each line would appear twice.
            ratioArea.Clear();
            tracklength.Clear();
            areaa.Clear();
            areawide.Clear();
            boatspeed.Clear();
            depth.Clear();
            maxspeed.Clear();
            rightdis.Clear();
            flowright.Clear();
            area.Clear();
            speed.Clear();
            maxdepth.Clear();
            linelength.Clear();
            flow.Clear();
            flowleft.Clear();
            flowrate.Clear();
            flowtop.Clear();
            riverwide.Clear();
            flowbtm.Clear();
            leftdis.Clear();
        }

        //点击选中状态框时触发
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            //全选
            if (e.RowIndex == -1)
            {
                // A header click clears the header state and rebuilds the statistics rows;
                // checklist is left as it is.
                cbHeader.checkState = false;
                DataGrid_Average(dataGridView1);
                return;
            }
            //平均值行
            if (e.RowIndex == dataGridView1.RowCount - 3)
            {
                // Clicks on the average row are ignored.
                return;
            }
            // Nothing happens when no checklist entry is false, that is, when every line is
            // already selected, or when the row index is negative.
            if ((checklist.Contains(false) == false) || e.RowIndex < 0)
            {
                return;
            }
            
            switch (e.ColumnIndex)
            {
                // Column 6 holds the line type; for a row whose text matches the localized
                // DepthLine string, every row's column 6 value is set to false before this row is
                // marked selected in checklist and in column 0.
                case 6:
                    string s = dataGridView1[6, e.RowIndex].Value.ToString();
                    //如果为测深线则只能勾选一条
                    if (s.Equals(CorrectStringDatas("DepthLine")))
                    {
                        for (int i = 0; i < dataGridView1.RowCount; i++)
                        {
                            dataGridView1[6, i].Value = false;
                        }
                    }
                    checklist[e.RowIndex] = true;
                    dataGridView1[0, e.RowIndex].Value = true;
                    break;
                // A click in column 0 deselects the row and turns off the header box.
                case 0:
                    checklist[e.RowIndex] = false;
                    dataGridView1[0, e.RowIndex].Value = false;
                    cbHeader.checkState = false;
                    break;
            }
            // The header box turns back on only when every checklist entry is true.
            if (checklist.Contains(false) == false)
            {
                cbHeader.checkState = true;
            }
            // The line status is updated first, then the grid is redrawn, then the count of
            // selected lines is recomputed.
            UpdateLineSelectStatus(e.RowIndex, checklist[e.RowIndex]);
            dataGridView1.Refresh();
            UpdateSelectLinesNum();
        }

        /// <summary>
        /// 获取流量list
        /// </summary>
        private void GetListSummary(DataGridView dv)
        {
            // checklist is read by the same index as surveyLines, so it needs at least lineCount
            // entries.
            int lineCount = surveyLines.Count;
            int i;
            bool check;
            FSurveyLine surveyline;
            float tl, l, ar, a, s, mxs, w, d, mxd, rw, trkl, tp, b, left, right, pn;
            double ld, rd, riverdis;

            // The mean is taken over every line's QTotal, selected or not, without the validity
            // test and before unit conversion.
            QTotalMean = GetAverage(GetQTotalList(), false);
            for (i = 0; i < lineCount; i++)
            {
                check = checklist[i];
                if (check)
                {
                    surveyline = surveyLines[i];

                    tl = surveyline.summaryResult.result.QTotal;
                    l = surveyline.summaryResult.result.QPerS;
                    tl = (float)iFlowUnit.ChangeFlowUnit(tl, FReport.CommonFunctions.GetFlowOutputCurSetting());
                    l = (float)iFlowUnit.ChangeVelocityUnit(l, FReport.CommonFunctions.GetVelocityOutputCurSetting());
                    // The area ratio is stored with no unit conversion.
                    pn = surveyline.summaryResult.result.RatioArea;
                    ar = surveyline.summaryResult.result.SArea;
                    ar = (float)iFlowUnit.ChangeAreaUnit(ar, FReport.CommonFunctions.GetAreaOutputCurSetting());
                    a = surveyline.summaryResult.result.VelMean;
                    s = surveyline.summaryResult.VelWaterMax;
                    mxs = surveyline.summaryResult.result.VboatMean;
                    a = (float)iFlowUnit.ChangeVelocityUnit(a, FReport.CommonFunctions.GetVelocityOutputCurSetting());
                    s = (float)iFlowUnit.ChangeVelocityUnit(s, FReport.CommonFunctions.GetVelocityOutputCurSetting());
                    mxs = (float)iFlowUnit.ChangeVelocityUnit(mxs, FReport.CommonFunctions.GetVelocityOutputCurSetting());
                    // Area divided by width, in raw units, and then converted as a length; for
                    // example 120 / 60 gives 2.
                    w = surveyline.summaryResult.result.SArea / surveyline.summaryResult.result.Wide;
                    w = (float)iFlowUnit.ChangeLengthUnit(w, FReport.CommonFunctions.GetLengthOutputCurSetting());
                    d = surveyline.summaryResult.WaterDepthMean;
                    mxd = surveyline.summaryResult.WaterDepthMax;
                    d = (float)iFlowUnit.ChangeLengthUnit(d, FReport.CommonFunctions.GetLengthOutputCurSetting());
                    mxd = (float)iFlowUnit.ChangeLengthUnit(mxd, FReport.CommonFunctions.GetLengthOutputCurSetting());
                    // When Leftstart is 1, Dist[0] is the left bank distance; otherwise the two
                    // entries are swapped.
                    if (surveyline.BackPara.Leftstart == 1)
                    {
                        ld = surveyline.BackPara.Dist[0];
                        rd = surveyline.BackPara.Dist[1];
                    }
                    else
                    {
                        ld = surveyline.BackPara.Dist[1];
                        rd = surveyline.BackPara.Dist[0];
                    }
                    ld = iFlowUnit.ChangeLengthUnit(ld, FReport.CommonFunctions.GetLengthOutputCurSetting());
                    rd = iFlowUnit.ChangeLengthUnit(rd, FReport.CommonFunctions.GetLengthOutputCurSetting());
                    rw = surveyline.summaryResult.result.Wide;
                    rw = (float)iFlowUnit.ChangeLengthUnit(rw, FReport.CommonFunctions.GetLengthOutputCurSetting());
                    tp = surveyline.summaryResult.result.QTop;
                    tp = (float)iFlowUnit.ChangeFlowUnit(tp, FReport.CommonFunctions.GetFlowOutputCurSetting());
                    b = surveyline.summaryResult.result.QBottom;
                    b = (float)iFlowUnit.ChangeFlowUnit(b, FReport.CommonFunctions.GetFlowOutputCurSetting());
                    // QStart and QEnd are mapped to left and right bank flow by the same Leftstart
                    // rule as the distances.
                    if (surveyline.BackPara.Leftstart == 1)
                    {
                        left = surveyline.summaryResult.result.QStart;
                        right = surveyline.summaryResult.result.QEnd;
                    }
                    else
                    {
                        left = surveyline.summaryResult.result.QEnd;
                        right = surveyline.summaryResult.result.QStart;
                    }
                    left = (float)iFlowUnit.ChangeFlowUnit(left, FReport.CommonFunctions.GetFlowOutputCurSetting());
                    right = (float)iFlowUnit.ChangeFlowUnit(right, FReport.CommonFunctions.GetFlowOutputCurSetting());
                    // Both QTotal and QTotalMean are in raw units, so the ratio has no unit; for
                    // example 105 / 100 gives 1.05.
                    flowrate.Add(surveyline.summaryResult.result.QTotal / QTotalMean);
                    riverdis = surveyline.summaryResult.result.Disline;
                    riverdis = (float)iFlowUnit.ChangeLengthUnit(riverdis, FReport.CommonFunctions.GetLengthOutputCurSetting());
                    trkl = surveyline.summaryResult.result.Distrack;
                    trkl = (float)iFlowUnit.ChangeLengthUnit(trkl, FReport.CommonFunctions.GetLengthOutputCurSetting());
                    // Each list gets one entry per selected line, in surveyLines order, so index k
                    // means the same line in every list.
                    area.Add(ar);
                    areaa.Add(l);
                    speed.Add(a);
                    boatspeed.Add(mxs);
                    areawide.Add(w);
                    depth.Add(d);
                    maxdepth.Add(mxd);
                    leftdis.Add(ld);
                    rightdis.Add(rd);
                    riverwide.Add(rw);
                    flow.Add(tl);
                    linelength.Add(riverdis);
                    tracklength.Add(trkl);
                    flowleft.Add(left);
                    flowright.Add(right);
                    flowtop.Add(tp);
                    flowbtm.Add(b);
                    maxspeed.Add(s);
                    ratioArea.Add(pn);
                }
            }
        }

        private void FlowSummary_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close, including the one from btnClose, reports OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            //首次绘制时重新生成统计行
            if (paintFlag == 0)
            {
                // Each Remove shrinks RowCount, so with 10 rows the three calls remove index 7,
                // then index 7 again (the old 8), then index 7 again (the old 9); paintFlag keeps
                // this from running on later paints.
                dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 3]);
                dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 2]);
                dataGridView1.Rows.Remove(dataGridView1.Rows[dataGridView1.RowCount - 1]);
                DataGrid_Average(dataGridView1);
                paintFlag = 1;
            }
            // Only data cells in column 0 go on.
            if (e.ColumnIndex != 0 || e.RowIndex <= -1)
            {
                return;
            }
            // Cells whose value is DBNull are painted normally.
            if (dataGridView1.Rows[e.RowIndex].Cells[0].Value == DBNull.Value)
            {
                return;
            }
            // Rows above the last three keep their usual checkbox.
            if (e.RowIndex < this.dataGridView1.RowCount - 3)
            {
                return;
            }
            //统计行不显示选中框
            e.Paint(e.CellBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
            // Marking the cell handled stops the default painting, so only the background and
            // border drawn just above appear and no checkbox is shown.
            e.Handled = true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which sets DialogResult.
            Close();
        }
    }
}
