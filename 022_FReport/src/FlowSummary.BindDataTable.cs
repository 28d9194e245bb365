/*
 * Builds the summary grid for a set of survey lines, with one row of formatted measurement results
 * for each line that has a computed result. Column headers take their unit labels from the current
 * unit settings, and each value is converted to those same units, so header and value always
 * agree. The method works through shared form state: it reads surveyLines and checklist, writes
 * dataTable and QTotalMean, and appends selected lines' values to the per-quantity lists. The flow
 * mean is computed first, then the lists are cleared, then the loop fills both the table and the
 * lists.
 */
using System;
using System.Data;
using System.Linq;
using WeifenLuo.WinFormsUI.Docking;
using FCollector.DataStruct;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace FReport
{
    public partial class FlowSummary : DockContent
    {
        /// <summary>
        /// Keeps the JIT from inlining this method into its callers, so it always runs as its own
        /// stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataTable BindDataTable()
        {
            // A new table is created on every call and stored in the field as well as returned, so
            // earlier rows are never carried over.
            dataTable = new DataTable();
            dataTable.Columns.Add("选择", typeof(bool));
            dataTable.Columns.Add("文件名", typeof(string));
            dataTable.Columns.Add("起点岸", typeof(string));
            dataTable.Columns.Add("数据个数", typeof(string));
            dataTable.Columns.Add("开始时间", typeof(string));
            dataTable.Columns.Add($"流量({IFlowSys.IFowTask.CurUnit.Flowunit})", typeof(string));
            dataTable.Columns.Add($"超差比率(%)", typeof(string));
            dataTable.Columns.Add($"断面面积({IFlowSys.IFowTask.CurUnit.Areaunit})", typeof(string));
            dataTable.Columns.Add($"平均流速(S)({IFlowSys.IFowTask.CurUnit.Velocityunit})", typeof(string));
            dataTable.Columns.Add($"平均速度({IFlowSys.IFowTask.CurUnit.Velocityunit})", typeof(string));
            dataTable.Columns.Add($"平均流向(°)", typeof(string));
            dataTable.Columns.Add($"最大速度({IFlowSys.IFowTask.CurUnit.Velocityunit})", typeof(string));
            dataTable.Columns.Add($"平均船速({IFlowSys.IFowTask.CurUnit.Speedunit})", typeof(string));
            dataTable.Columns.Add($"轨迹流向(°)", typeof(string));
            dataTable.Columns.Add($"断面平均水深({IFlowSys.IFowTask.CurUnit.Lengthunit})", typeof(string));
            dataTable.Columns.Add($"面积比", typeof(string));
            dataTable.Columns.Add($"平均水深({IFlowSys.IFowTask.CurUnit.Lengthunit})", typeof(string));
            dataTable.Columns.Add($"最大水深({IFlowSys.IFowTask.CurUnit.Lengthunit})", typeof(string));
            dataTable.Columns.Add($"水面宽({IFlowSys.IFowTask.CurUnit.Lengthunit})", typeof(string));
            dataTable.Columns.Add($"轨迹线长({IFlowSys.IFowTask.CurUnit.Lengthunit})", typeof(string));
            dataTable.Columns.Add($"线长({IFlowSys.IFowTask.CurUnit.Lengthunit})", typeof(string));
            dataTable.Columns.Add($"左距离({IFlowSys.IFowTask.CurUnit.Lengthunit})", typeof(string));
            dataTable.Columns.Add($"右距离({IFlowSys.IFowTask.CurUnit.Lengthunit})", typeof(string));
            dataTable.Columns.Add($"参考", typeof(string));
            dataTable.Columns.Add($"无效数据", typeof(string));
            dataTable.Columns.Add($"上部流量({IFlowSys.IFowTask.CurUnit.Flowunit})", typeof(string));
            dataTable.Columns.Add($"底部流量({IFlowSys.IFowTask.CurUnit.Flowunit})", typeof(string));
            dataTable.Columns.Add($"断面左流量({IFlowSys.IFowTask.CurUnit.Flowunit})", typeof(string));
            dataTable.Columns.Add($"右断面流量({IFlowSys.IFowTask.CurUnit.Flowunit})", typeof(string));

            // Fixed-point formats: F2 prints two decimals (12.345 becomes "12.35"), F3 three and
            // F4 four.
            string twoDecimals = "F2";
            string threeDecimals = "F3";
            string fourDecimals = "F4";

            // When no selection state has been recorded, it is seeded from each line's IsSelect in
            // surveyLines order.
            if (checklist == null || !checklist.Any())
            {
                foreach (FSurveyLine line in surveyLines)
                {
                    checklist.Add(line.IsSelect);
                }
            }

            // The mean total flow must be taken before ListClear and before the loop, because
            // every row's deviation below is measured against it.
            QTotalMean = GetAverage(GetQTotalList(), false);
            ListClear();

            foreach (FSurveyLine item in surveyLines)
            {
                bool isSelect = item.IsSelect;
                // Lines without a computed result produce neither a table row nor list entries.
                if (item.summaryResult.result == null)
                {
                    continue;
                }

                // Leftstart equal to 1 marks a survey that began at the left bank; any other value
                // is shown as a right-bank start.
                string startBank = "右岸";
                if (item.BackPara.Leftstart == 1)
                {
                    startBank = "左岸";
                }
                string badline = BadlineToString(item.CurParaSet.Badline);
                // Cross-section area divided by width, computed in the raw result units before
                // conversion; a zero width gives infinity or NaN under float division rather than
                // an exception.
                float meanDepthByArea = item.summaryResult.result.SArea / item.summaryResult.result.Wide;

                // Relative deviation of this line's raw total flow from the mean, for example
                // QTotal 105 against a mean of 100 gives rate 0.05. When the mean is within 0.001
                // of zero the division is skipped and rate stays 0.
                double rate = 0.0;
                string rateText = "";
                if (QTotalMean != 0.0 && Math.Abs(QTotalMean) > 0.001)
                {
                    rate = (item.summaryResult.result.QTotal - QTotalMean) / QTotalMean;
                }
                // Deviations of 10 percent or more get four decimals and smaller ones three, so
                // 0.05 prints "5.000" and 0.12 prints "12.0000".
                double ratePercent = rate * 100.0;
                if (Math.Abs(ratePercent) >= 10.0)
                {
                    rateText = ratePercent.ToString(fourDecimals);
                }
                else
                {
                    rateText = ratePercent.ToString(threeDecimals);
                }
                // Unselected lines keep an empty deviation cell, because they take no part in the
                // comparison.
                if (!isSelect)
                {
                    rateText = "";
                }

                // Each value is converted from its stored unit to the unit shown in its column
                // header; the double results are narrowed to float before formatting.
                float qTotal = (float)iFlowUnit.ChangeFlowUnit(item.summaryResult.result.QTotal, IFlowSys.IFowTask.CurUnit.Flowunit);
                float sArea = (float)iFlowUnit.ChangeAreaUnit(item.summaryResult.result.SArea, IFlowSys.IFowTask.CurUnit.Areaunit);
                float qPerS = (float)iFlowUnit.ChangeVelocityUnit(item.summaryResult.result.QPerS, IFlowSys.IFowTask.CurUnit.Velocityunit);
                float velMean = (float)iFlowUnit.ChangeVelocityUnit(item.summaryResult.result.VelMean, IFlowSys.IFowTask.CurUnit.Velocityunit);
                float velMax = (float)iFlowUnit.ChangeVelocityUnit(item.summaryResult.VelWaterMax, IFlowSys.IFowTask.CurUnit.Velocityunit);
                float boatSpeed = (float)iFlowUnit.ChangeSpeedUnit(item.summaryResult.result.VboatMean, IFlowSys.IFowTask.CurUnit.Speedunit);
                meanDepthByArea = (float)iFlowUnit.ChangeLengthUnit(meanDepthByArea, IFlowSys.IFowTask.CurUnit.Lengthunit);
                double depthMean = iFlowUnit.ChangeLengthUnit(item.summaryResult.WaterDepthMean, IFlowSys.IFowTask.CurUnit.Lengthunit);
                float depthMax = (float)iFlowUnit.ChangeLengthUnit(item.summaryResult.WaterDepthMax, IFlowSys.IFowTask.CurUnit.Lengthunit);
                float wide = (float)iFlowUnit.ChangeLengthUnit(item.summaryResult.result.Wide, IFlowSys.IFowTask.CurUnit.Lengthunit);
                float trackLength = (float)iFlowUnit.ChangeLengthUnit(item.summaryResult.result.Distrack, IFlowSys.IFowTask.CurUnit.Lengthunit);
                float lineLength = (float)iFlowUnit.ChangeLengthUnit(item.summaryResult.result.Disline, IFlowSys.IFowTask.CurUnit.Lengthunit);

                // Dist[0] belongs to the starting bank and Dist[1] to the ending bank, so the pair
                // is swapped into left and right according to where the survey started.
                double leftDistance = item.BackPara.Dist[1];
                double rightDistance = item.BackPara.Dist[0];
                if (item.BackPara.Leftstart == 1)
                {
                    leftDistance = item.BackPara.Dist[0];
                    rightDistance = item.BackPara.Dist[1];
                }
                leftDistance = iFlowUnit.ChangeLengthUnit(leftDistance, IFlowSys.IFowTask.CurUnit.Lengthunit);
                rightDistance = iFlowUnit.ChangeLengthUnit(rightDistance, IFlowSys.IFowTask.CurUnit.Lengthunit);

                // The float cast rounds these flows to single precision, matching the other
                // float-converted values.
                double qTop = (float)iFlowUnit.ChangeFlowUnit(item.summaryResult.result.QTop, IFlowSys.IFowTask.CurUnit.Flowunit);
                double qBottom = (float)iFlowUnit.ChangeFlowUnit(item.summaryResult.result.QBottom, IFlowSys.IFowTask.CurUnit.Flowunit);

                // QStart is the starting-bank edge flow and QEnd the ending-bank one. For a
                // left-bank start the left flow is QStart and the right is QEnd; otherwise they
                // swap.
                float edgeFlow = item.summaryResult.result.QEnd;
                if (item.BackPara.Leftstart == 1)
                {
                    edgeFlow = item.summaryResult.result.QStart;
                }
                double qLeft = (float)iFlowUnit.ChangeFlowUnit(edgeFlow, IFlowSys.IFowTask.CurUnit.Flowunit);
                edgeFlow = item.summaryResult.result.QStart;
                if (item.BackPara.Leftstart == 1)
                {
                    edgeFlow = item.summaryResult.result.QEnd;
                }
                double qRight = (float)iFlowUnit.ChangeFlowUnit(edgeFlow, IFlowSys.IFowTask.CurUnit.Flowunit);

                // Values are matched to columns by position, so this argument order must follow
                // the Columns.Add order above, 29 entries in both.
                dataTable.Rows.Add(
                    isSelect,
                    item.FileName,
                    startBank,
                    item.DataCount.ToString(),
                    SecondsToDateTime(item.summaryResult.result.StartTime).ToString("yyyy-MM-dd HH:mm:ss"),
                    CorrectStringDatas(qTotal.ToString(twoDecimals)),
                    CorrectStringDatas(rateText),
                    CorrectStringDatas(sArea.ToString(twoDecimals)),
                    CorrectStringDatas(qPerS.ToString(twoDecimals)),
                    CorrectStringDatas(velMean.ToString(twoDecimals)),
                    CorrectStringDatas(item.summaryResult.result.DirMean.ToString(threeDecimals)),
                    CorrectStringDatas(velMax.ToString(twoDecimals)),
                    CorrectStringDatas(boatSpeed.ToString(twoDecimals)),
                    CorrectStringDatas(item.summaryResult.result.Drtrack.ToString(threeDecimals)),
                    CorrectStringDatas(meanDepthByArea.ToString(twoDecimals)),
                    CorrectStringDatas(item.summaryResult.result.RatioArea.ToString(threeDecimals)),
                    CorrectStringDatas(depthMean.ToString(threeDecimals)),
                    CorrectStringDatas(depthMax.ToString(threeDecimals)),
                    CorrectStringDatas(wide.ToString(threeDecimals)),
                    CorrectStringDatas(trackLength.ToString(threeDecimals)),
                    CorrectStringDatas(lineLength.ToString(threeDecimals)),
                    CorrectStringDatas(leftDistance.ToString(threeDecimals)),
                    CorrectStringDatas(rightDistance.ToString(threeDecimals)),
                    ReferenceToString(Convert.ToInt32(item.summaryResult.result.Reference)),
                    badline,
                    CorrectStringDatas(qTop.ToString(twoDecimals)),
                    CorrectStringDatas(qBottom.ToString(twoDecimals)),
                    CorrectStringDatas(qLeft.ToString(twoDecimals)),
                    CorrectStringDatas(qRight.ToString(twoDecimals)));

                // Unselected lines appear in the grid but are left out of the per-quantity lists,
                // so only selected lines feed any statistics built from them.
                if (!isSelect)
                {
                    continue;
                }

                flow.Add(qTotal);
                area.Add(sArea);
                // These lists store the converted values, except ratioArea, which stores the raw
                // ratio.
                areaa.Add(qPerS);
                speed.Add(velMean);
                maxspeed.Add(velMax);
                boatspeed.Add(boatSpeed);
                areawide.Add(meanDepthByArea);
                ratioArea.Add(item.summaryResult.result.RatioArea);
                // rate is stored as a fraction such as 0.05, not as the percentage shown in the
                // grid.
                flowrate.Add(rate);
                depth.Add(depthMean);
                maxdepth.Add(depthMax);
                riverwide.Add(wide);
                tracklength.Add(trackLength);
                linelength.Add(lineLength);
                leftdis.Add(leftDistance);
                rightdis.Add(rightDistance);
                flowtop.Add(qTop);
                flowbtm.Add(qBottom);
                flowleft.Add(qLeft);
                flowright.Add(qRight);
            }

            // The returned table is the same instance held in the dataTable field.
            return dataTable;
        }

    }
}
