/*
 * Builds the flow-summary grid as a DataTable of strings, one row per survey line that has valid
 * records, followed by three label-only statistics rows. Column headers carry the current unit,
 * and each numeric value is converted to that same unit before formatting. For each line, the
 * per-record results at the line's reference index feed the row, mostly from the last valid
 * record. The converted numbers also go into per-column lists for checked lines, or for every line
 * when Init is true, so those lists only hold lines the user has included.
 */
using FCollector.DataStruct;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace FReport
{
    public partial class FlowSummary_old : WeifenLuo.WinFormsUI.Docking.DockContent
    {   
        /// <summary>
        /// Bind Data
        /// </summary>
        private DataTable BindDataTable(bool Init)
        {
            // The unit setting is read once here, so the headers and every conversion below use
            // the same unit even if the setting changes during the call.
            var unit = FCollector.DataStruct.IFlowSys.IFowTask.CurUnit;
            // Appends the unit in parentheses, so a header becomes name + "(" +
            // unitKind.ToString() + ")".
            Func<string, object, string> withUnit = (name, unitKind) => name + "(" + unitKind.ToString() + ")";

            // A new table replaces the dataTable field on every call, and the rows below are added
            // to it in this column order.
            dataTable = new DataTable();
            #region Set Format
            dataTable.Columns.Add(IndexText, typeof(string));
            dataTable.Columns.Add(FileNameText, typeof(string));
            dataTable.Columns.Add(StartBankText, typeof(string));
            dataTable.Columns.Add(EnsembleCountText, typeof(string));
            dataTable.Columns.Add(DateText, typeof(string));
            dataTable.Columns.Add(withUnit(TotalDischargeText, GetDischargeUnit(unit)), typeof(string));
            dataTable.Columns.Add(withUnit(AreaText, GetAreaUnit(unit)), typeof(string));
            dataTable.Columns.Add(withUnit(FlowVelocityText, GetSpeedUnit(unit)), typeof(string));
            dataTable.Columns.Add(withUnit(MeanVelocityText, GetSpeedUnit(unit)), typeof(string));
            // Direction columns append DegreeUnitText directly, without withUnit's parentheses,
            // and take no unit conversion.
            dataTable.Columns.Add(FlowDirectionText + DegreeUnitText, typeof(string));
            dataTable.Columns.Add(withUnit(MaxVelocityText, GetSpeedUnit(unit)), typeof(string));
            dataTable.Columns.Add(withUnit(BoatSpeedText, GetBoatSpeedUnit(unit)), typeof(string));
            dataTable.Columns.Add(BoatDirectionText + DegreeUnitText, typeof(string));
            dataTable.Columns.Add(withUnit(AreaWidthText, GetLengthUnit(unit)), typeof(string));
            dataTable.Columns.Add(RatioAreaText, typeof(string));
            dataTable.Columns.Add(DeviationText, typeof(string));
            dataTable.Columns.Add(withUnit(MeanDepthText, GetLengthUnit(unit)), typeof(string));
            dataTable.Columns.Add(withUnit(MaxDepthText, GetLengthUnit(unit)), typeof(string));
            dataTable.Columns.Add(withUnit(WidthText, GetLengthUnit(unit)), typeof(string));
            dataTable.Columns.Add(withUnit(TrackLengthText, GetLengthUnit(unit)), typeof(string));
            dataTable.Columns.Add(withUnit(LineLengthText, GetLengthUnit(unit)), typeof(string));
            dataTable.Columns.Add(ReferenceText, typeof(string));
            dataTable.Columns.Add(BadlineText, typeof(string));
            #endregion

            // The mean discharge is computed once, before the loop, so every line's deviation is
            // measured against the same value.
            QTotalMean = GetAverage(GetQTotalList(), false);
            int lineIndex = 0;
            // ListClear runs before any of the per-column lists below are appended to.
            ListClear();
            foreach (FSurveyLine item in surveyLines)
            {   
                // Only records passing IsValidRecord count toward RecCount and all statistics, so
                // a line with no valid records produces no row.
                List<iFlowInfo> validRecords = item.iFlowRecordList.Where(IsValidRecord).ToList();
                List<ResultData> results = new List<ResultData>();
                // The line's Reference value picks which entry of each record's Results array is
                // used.
                int reference = item.BackPara.Reference;
                foreach (iFlowInfo record in validRecords)
                {
                    // results stays index-aligned with validRecords, so results[RecCount - 1]
                    // below is the last valid record's result.
                    results.Add(record.Results[reference]);
                }
                RecCount = validRecords.Count;

                if (RecCount > 0)
                {
                    ResultData last = results[RecCount - 1];
                    // Leftstart equal to 1 means a left-bank start, and any other value is
                    // reported as a right-bank start.
                    string startBank = item.BackPara.Leftstart == 1 ? LeftStartText : RightStartText;
                    float maxVelocity = (float)CaculateMaxVelocity(results);
                    // Max depth scans all valid results, while most other row values come from the
                    // last result only.
                    float maxDepth = results.Max(x => x.Maxdepth);
                    string badline = item.CurParaSet.Badline.ToString();
                    // Area divided by width, taken from the last result. With float division a
                    // zero Wide gives infinity or NaN rather than an exception.
                    float areaWide = last.SArea / last.Wide;

                    List<double> depthList = new List<double>();
                    for (int k = 0; k < RecCount; k++)
                    {
                        depthList.Add(results[k].Hmean);
                    }

                    double deviation = 0;
                    // If the mean is within 0.001 of zero, the deviation stays 0 instead of
                    // dividing by a near-zero mean.
                    if (QTotalMean != 0 && Math.Abs(QTotalMean) > 0.001)
                    {
                        // Relative deviation of this line's discharge from the mean, e.g. QTotal
                        // 112 with a mean of 100 gives 0.12.
                        deviation = (last.QTotal - QTotalMean) / QTotalMean;
                    }
                    string deviationText;
                    double percent = deviation * 100;
                    // Picks the format by size. 0.12 becomes 12 percent and uses formatPercent,
                    // while 0.05 becomes 5 percent and uses formatLen.
                    if (Math.Abs(percent) >= 10)
                    {
                        deviationText = percent.ToString(formatPercent);
                    }
                    else
                    {
                        deviationText = percent.ToString(formatLen);
                    }
                    // checklist is indexed by position in surveyLines, which is why lineIndex also
                    // advances for lines without a row. Unchecked lines still get a row, but their
                    // deviation text is replaced.
                    if (!Init && !checklist[lineIndex])
                    {
                        deviationText = UncheckedText;
                    }

                    float discharge = (float)ConvertDischarge(last.QTotal, GetDischargeUnit(unit));
                    float sArea = (float)ConvertArea(last.SArea, GetAreaUnit(unit));
                    float flowVelocity = (float)ConvertSpeed(last.QPerS, GetSpeedUnit(unit));
                    float meanVelocity = (float)ConvertSpeed(last.VelMean, GetSpeedUnit(unit));
                    // maxVelocity is found from the raw results first, then converted like the
                    // other speeds.
                    maxVelocity = (float)ConvertSpeed(maxVelocity, GetSpeedUnit(unit));
                    float boatSpeed = (float)ConvertBoatSpeed(last.VboatMean, GetBoatSpeedUnit(unit));
                    areaWide = (float)ConvertLength(areaWide, GetLengthUnit(unit));
                    // Mean depth averages Hmean over all valid results, not just the last one.
                    double meanDepth = GetAverage(depthList, true);
                    meanDepth = ConvertLength(meanDepth, GetLengthUnit(unit));
                    maxDepth = (float)ConvertLength(maxDepth, GetLengthUnit(unit));
                    float wide = (float)ConvertLength(last.Wide, GetLengthUnit(unit));
                    float distrack = (float)ConvertLength(last.Distrack, GetLengthUnit(unit));
                    float distLine = (float)ConvertLength(last.Disline, GetLengthUnit(unit));

                    // Values must follow the column order above. The index cell is left empty, and
                    // the date comes from the last record's start time.
                    dataTable.Rows.Add("", item.FileName, startBank, RecCount.ToString(), SecondsToDateTime(last.StartTime).ToString("yyyy-MM-dd"),
                        CorrectStringDatas(discharge.ToString(formatQ)), CorrectStringDatas(sArea.ToString(formatLen)), CorrectStringDatas(flowVelocity.ToString(formatQ)),
                        CorrectStringDatas(meanVelocity.ToString(formatQ)), CorrectStringDatas(last.DirMean.ToString(formatLen)), CorrectStringDatas(maxVelocity.ToString(formatQ)),
                        CorrectStringDatas(boatSpeed.ToString(formatQ)), CorrectStringDatas(last.Drtrack.ToString(formatLen)), CorrectStringDatas(areaWide.ToString(formatLen)),
                        CorrectStringDatas(last.RatioArea.ToString(formatLen)), CorrectStringDatas(deviationText), CorrectStringDatas(meanDepth.ToString(formatLen)),
                        CorrectStringDatas(maxDepth.ToString(formatLen)), CorrectStringDatas(wide.ToString(formatLen)), CorrectStringDatas(distrack.ToString(formatLen)),
                        CorrectStringDatas(distLine.ToString(formatLen)), GetReferenceName((int)last.Reference), badline);

                    // The record count is stored for every line with valid records, whether or not
                    // it is checked, unlike the lists below.
                    pingNumList.Add((double)RecCount);
                    // Only checked lines, or all lines when Init is true, feed the statistics
                    // lists. The deviation stored is the raw ratio, not the percent text.
                    if (Init || checklist[lineIndex])
                    {
                        flow.Add((double)discharge);
                        area.Add((double)sArea);
                        areaa.Add((double)flowVelocity);
                        speed.Add((double)meanVelocity);
                        speeddir.Add((double)last.DirMean);
                        maxspeed.Add((double)maxVelocity);
                        boatspeed.Add((double)boatSpeed);
                        heading.Add((double)last.Drtrack);
                        areawide.Add((double)areaWide);
                        ratioArea.Add((double)last.RatioArea);
                        flowrate.Add(deviation);
                        depth.Add(meanDepth);
                        maxdepth.Add((double)maxDepth);
                        riverwide.Add((double)wide);
                        tracklength.Add((double)distrack);
                        linelength.Add((double)distLine);
                    }
                }
                // Incremented outside the RecCount check so lineIndex keeps matching the line's
                // position in surveyLines.
                lineIndex++;
            }

            // The three closing rows carry only a label in the file-name column, and all their
            // other cells are empty here.
            dataTable.Rows.Add("", OverAllStatistic, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "");
            dataTable.Rows.Add("", AverageStatistic, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "");
            dataTable.Rows.Add("", FilterSum, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "");
            return dataTable;
        }
    }
}
