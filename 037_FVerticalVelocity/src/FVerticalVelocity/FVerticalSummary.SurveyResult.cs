/*
 * Builds a survey-summary Excel workbook from the verticals selected on the current survey line,
 * using NPOI on a template kept in the application's configs folder. The click handler first gets
 * a target file name and a non-empty selection of indices into surveyLine.VerticalDataList. It
 * then fills the header rows (site, time span, weather, frequency) and inserts and styles two rows
 * per selected vertical. Next it writes each vertical's own values and the values of the interval
 * that follows it, then the totals below the table. At the end it passes the workbook to
 * SaveXlsxWorkbookWithCompatFix, which builds the whole file in memory before writing it to disk,
 * and opens the saved file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using FCollector.DataStruct;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using System.IO;

namespace FVerticalVelocity
{
    public partial class FVerticalSummary : DockContent
    {
        /// <summary>
        /// Exports the selected verticals into a copy of the summary template, saves it under the
        /// chosen name and opens it. Any exception is shown in a message box; a failure part way
        /// may leave no file.
        /// </summary>
        private void tsbServeyResult_Click(object sender, EventArgs e)
        {
            try
            {
                //保存调查小结到excel中
                SaveFileDialog saveDialog = new SaveFileDialog();
                // The filter limits the dialog to .xlsx files; FileName only seeds the default
                // name; RestoreDirectory puts the process's current directory back once the dialog
                // closes.
                saveDialog.Filter = "xlsx|*.xlsx";
                saveDialog.FileName = "测验小结";
                saveDialog.RestoreDirectory = true;
                DataTable vertData = new DataTable();

                // On cancel nothing else runs: no template is opened and no file is written.
                if (saveDialog.ShowDialog() == DialogResult.OK)
                {
                    // These are positions in surveyLine.VerticalDataList, and every later lookup
                    // goes through them. Their order sets the row order, the start and end times
                    // and which vertical counts as first or last in the selection.
                    List<int> selectedVerticals = GetSelectedVerticalIndices();
                    if (selectedVerticals.Count == 0)
                    {
                        MessageBox.Show("请先选择要输出的垂线！");
                        return;
                    }
                    
                    FileStream fi;
                    // The same test appears again at the time-span line further down, and both
                    // places must stay in step. The first template goes with the date layout that
                    // uses 至 between the times; the other goes with the shorter slash layout.
                    if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.安长江 || IFlowSys.CurrentLanguage == 1)
                        fi = new FileStream(Path.Combine(Application.StartupPath, "configs", "测验小结.xlsx"), FileMode.Open, FileAccess.Read);
                    else
                        fi = new FileStream(Path.Combine(Application.StartupPath, "configs", "Survey Summary.xlsx"), FileMode.Open, FileAccess.Read);
                    // The template is opened read-only and all edits stay in the in-memory
                    // workbook, so the template on disk is never modified by the export.
                    XSSFWorkbook hssfworkbook = new XSSFWorkbook(fi,false);
                    ISheet sheet = hssfworkbook.GetSheetAt(0);
                    ADPInfo adpInfo = new ADPInfo();

                    // The instrument details come from the first selected vertical whose info holds
                    // the profiler's data (a vertical taken from its pings). Verticals loaded from the
                    // project file hold none (it stores no instrument fields): if none has, adpInfo
                    // stays a fresh ADPInfo and the frequency line shows whatever its defaults give.
                    foreach (int i in selectedVerticals)
                    {
                        if (surveyLine.VerticalDataList[i].info != null && surveyLine.VerticalDataList[i].info.OriADPData != null)
                        {
                            adpInfo = surveyLine.VerticalDataList[i].info.OriADPData;
                            break;
                        }
                    }
                    // Taking the row from cell A1 gives the same row as sheet.GetRow(0); the
                    // template text in A1 is replaced by the site name.
                    IRow row = sheet.GetRow(0).GetCell(0).Row;
                    row.GetCell(0).SetCellValue(IFlowSys.IFowTask.measureSiteInfo.SiteName);
                    // A new DateTime is 0001-01-01 00:00. If no selected vertical has a non-zero
                    // StartTime, both ends keep that value and the header shows year 1.
                    DateTime startTime = new DateTime();
                    DateTime endTime = new DateTime();
                    foreach (int i in selectedVerticals)
                    {
                        // A StartTime of 0 is treated as "no time recorded", so the search moves
                        // on to the next selected vertical.
                        if (surveyLine.VerticalDataList[i].StartTime != 0)
                        {
                            startTime = SecondsToDateTime(surveyLine.VerticalDataList[i].StartTime);
                            break;
                        }
                    }
                    for (int i = selectedVerticals.Count - 1; i >= 0; i--)
                    {
                        int idx = selectedVerticals[i];
                        if (surveyLine.VerticalDataList[idx].StartTime != 0)
                        {
                            endTime = SecondsToDateTime(surveyLine.VerticalDataList[idx].StartTime);
                            break;
                        }
                    }
                    TimeSpan diff = endTime - startTime;
                    // The midpoint is the start time plus half the span, cut to whole seconds.
                    // Example: start 10:00:00 and end 10:31:15 give 1875 s, half is 937.5,
                    // truncated to 937, so the average is 10:15:37.
                    double avgSecondDiff = DateTimeToSeconds(startTime) + (int)(diff.TotalSeconds / 2);
                    DateTime avgTime = SecondsToDateTime1(avgSecondDiff);

                    row = sheet.GetRow(2).GetCell(0).Row;
                    // The cell keeps the template's own label (trimmed) and appends the times. In
                    // the shorter layout the end and average times show only day, hour and minute,
                    // not year and month.
                    if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.安长江 || IFlowSys.CurrentLanguage == 1)
                        row.GetCell(0).SetCellValue(row.GetCell(0).ToString().Trim()
                            + ":" + startTime.Year.ToString() + "-" + startTime.Month.ToString("00") + "-" + startTime.Day.ToString("00") + " " + startTime.Hour.ToString("00") + ":" + startTime.Minute.ToString("00")
                            + " 至 " + endTime.Year.ToString() + "-" + endTime.Month.ToString("00") + "-" + endTime.Day.ToString("00") + " " + endTime.Hour.ToString("00") + ":" + endTime.Minute.ToString("00")
                            + " 平均时间:" + avgTime.Year.ToString() + "-" + avgTime.Month.ToString("00") + "-" + avgTime.Day.ToString("00") + " " + avgTime.Hour.ToString("00") + ":" + avgTime.Minute.ToString("00"));
                    else
                        row.GetCell(0).SetCellValue(row.GetCell(0).ToString().Trim()
                            + ":" + startTime.Year.ToString() + "/" + startTime.Month.ToString("00") + "/" + startTime.Day.ToString("00") + "-" + startTime.Hour.ToString("00") + ":" + startTime.Minute.ToString("00")
                            + "," + endTime.Day.ToString("00") + "-" + endTime.Hour.ToString("00") + ":" + endTime.Minute.ToString("00")
                            + "," + avgTime.Day.ToString("00") + "-" + avgTime.Hour.ToString("00") + ":" + avgTime.Minute.ToString("00"));
                    
                    // Weather is appended to whatever label the template cell already holds.
                    row.GetCell(1).SetCellValue(row.GetCell(1).ToString() + IFlowSys.IFowTask.measureEnvironment.Weather);
                    row = sheet.GetRow(3).GetCell(0).Row;
                    // The frequency text is built from the fixed leader of adpInfo, so it depends
                    // on which vertical the earlier search picked.
                    row.GetCell(0).SetCellValue(row.GetCell(0).ToString() + " " + Frequency(adpInfo.FixedLeader.SystemMode.WorkFrequency, adpInfo.FixedLeader.WaterMode, adpInfo.FixedLeader.Frequency));

                    //按照测量垂线的数量确定输出模板的行数。模板自带2条垂线及表头信息和汇总信息。
                    int datastartRow = 6;
                    // Row index 6 is zero-based, so it is the seventh sheet row. InsertRow is
                    // asked for two rows per selected vertical, starting there and running to the
                    // sheet's last row.
                    InsertRow(sheet, datastartRow, sheet.LastRowNum, selectedVerticals.Count * 2, true, true);
                    for (int i = 0; i < selectedVerticals.Count; i++)
                    {
                        // Index 1 is skipped because the i == 0 pass below also styles and merges
                        // rows 8 and 9 for the vertical columns. For the interval columns, the i
                        // == 0 block already spans rows 6 to 8.
                        if (i != 1)
                        {
                            SetCellStyle(sheet.GetRow(datastartRow + 2 * i), 9); //编号行
                            SetCellStyle(sheet.GetRow(datastartRow + 2 * i + 1), 9); //数据行
                            if (i == 0)
                            {
                                SetCellStyle(sheet.GetRow(datastartRow + 2 * i + 2), 9); //编号行
                                SetCellStyle(sheet.GetRow(datastartRow + 2 * i + 3), 9); //数据行
                            }
                            int firstRow = datastartRow + 2 * i;
                            int lastRow = datastartRow + 2 * i + 1;
                            // Columns 0 to 35 are walked one at a time. The listed columns are
                            // paired with their right neighbour (7-8, 12-13, 14-15, 19-20, 23-24,
                            // 25-26, 31-32), and j skips ahead so the pair is handled once.
                            for (int j = 0; j < 36; j++)
                            {
                                int firstCol = j;
                                int lastCol = j;
                                if (j == 7 || j == 12 || j == 14 || j == 19 || j == 23 || j == 25 || j == 31)
                                {
                                    lastCol = j + 1;
                                    j++;
                                }
                                //最后以下的两行汇总信息
                                if (j > 28)
                                {
                                    // Interval columns (29 and up) get blocks offset from the
                                    // vertical rows. For four verticals: i = 0 covers rows 6-8, i
                                    // = 2 covers 9-10, and the last, i = 3, covers 11-13. Once
                                    // changed, firstRow and lastRow keep these values for the rest
                                    // of the j loop.
                                    if (i == 0)
                                        lastRow = datastartRow + 2 * i + 2;
                                    else if (i == selectedVerticals.Count - 1)
                                    {
                                        firstRow = datastartRow + 2 * i - 1;
                                        lastRow = datastartRow + 2 * i + 1;
                                    }
                                    else
                                    {
                                        firstRow = datastartRow + 2 * i - 1;
                                        lastRow = datastartRow + 2 * i;
                                    }
                                }

                                for (int r = firstRow; r <= lastRow; r++)
                                {
                                    for (int c = firstCol; c <= lastCol; c++)
                                    {
                                        // CreateCell puts a fresh cell at this position even if
                                        // the template already had one there, so StyleCell has to
                                        // restyle it.
                                        sheet.GetRow(r).CreateCell(c);
                                        StyleCell(sheet, r, c);
                                    }
                                }
                                MergeColumnVertically(sheet, firstRow, lastRow, firstCol, lastCol);
                                // Only for the first vertical, and only for the per-vertical
                                // columns, the same column block is built again two rows lower for
                                // the second vertical.
                                if (i == 0 && j <= 28)
                                {
                                    for (int r = firstRow + 2; r <= lastRow + 2; r++)
                                    {
                                        for (int c = firstCol; c <= lastCol; c++)
                                        {
                                            sheet.GetRow(r).CreateCell(c);
                                            StyleCell(sheet, r, c);
                                        }
                                    }
                                    MergeColumnVertically(sheet, firstRow + 2, lastRow + 2, firstCol, lastCol);
                                }
                            }
                        }
                    }

                    // These gather each selected vertical's own figures for the totals; WindList
                    // holds the Wide values.
                    List<double> FlowList = new List<double>();
                    List<double> AreaList = new List<double>();
                    List<double> DeaphList = new List<double>();
                    List<double> WindList = new List<double>();

                    //使用表头汇总信息，垂线信息
                    for (int order = 0; order < selectedVerticals.Count; order++)
                    {
                        int i = selectedVerticals[order];
                        string vertexSerialNum = "";
                        string vertexNum = "";

                        // Labels depend on the vertical's position in the whole list, not in the
                        // selection. Leftstart values other than 1 or 0 leave both labels empty.
                        if (IFlowSys.IFowTask.ParaSet.Leftstart == 1)
                        {
                            if (i == 0)
                            {
                                vertexSerialNum = (char)(byte)'A' + "";
                                vertexNum = "左";
                            }
                            else if (i == surveyLine.VerticalDataList.Count - 1)
                            {
                                // The last vertical gets the letter 'A' plus the list count minus
                                // one; with 5 verticals, index 4 is labelled E. With more than 26
                                // verticals the letter runs past Z.
                                vertexSerialNum = (char)('A' + surveyLine.VerticalDataList.Count - 1) + "";
                                vertexNum = "右";
                            }
                            else
                            {
                                vertexSerialNum = i + "";
                                vertexNum = i + "";
                            }
                        }
                        else if (IFlowSys.IFowTask.ParaSet.Leftstart == 0)
                        {
                            if (i == 0)
                            {
                                vertexSerialNum = (char)('A' + surveyLine.VerticalDataList.Count - 1) + "";
                                vertexNum = "右";
                            }
                            else if (i == surveyLine.VerticalDataList.Count - 1)
                            {
                                vertexSerialNum = (char)(byte)'A' + "";
                                vertexNum = "左";
                            }
                            else
                            {
                                vertexSerialNum = i + "";
                                vertexNum = i + "";
                            }
                        }
                        // Each selected vertical's number row is at 6 + 2 × its order in the
                        // selection, so the third selected vertical lands on row 10.
                        sheet.GetRow(datastartRow + 2 * order).GetCell(0).SetCellValue(vertexSerialNum);
                        sheet.GetRow(datastartRow + 2 * order).GetCell(1).SetCellValue(vertexNum);
                        // ToString("F2") rounds to two decimals using the current culture's
                        // decimal separator before the string goes to the processing helper.
                        sheet.GetRow(datastartRow + 2 * order).GetCell(3).SetCellValue(DepthProcess(surveyLine.VerticalDataList[i].IP.ToString("F2")));
                        sheet.GetRow(datastartRow + 2 * order).GetCell(6).SetCellValue(surveyLine.VerticalDataList[i].Level.ToString("F2"));
                        sheet.GetRow(datastartRow + 2 * order).GetCell(7).SetCellValue(DepthProcess(surveyLine.VerticalDataList[i].Depth.ToString("F2")));
                        // Depth is written twice, once under column 7 and once under column 14.
                        sheet.GetRow(datastartRow + 2 * order).GetCell(14).SetCellValue(DepthProcess(surveyLine.VerticalDataList[i].Depth.ToString("F2")));
                        sheet.GetRow(datastartRow + 2 * order).GetCell(18).SetCellValue(surveyLine.VerticalDataList[i].Dadcp.ToString("F2"));
                        sheet.GetRow(datastartRow + 2 * order).GetCell(21).SetCellValue(surveyLine.VerticalDataList[i].PingNum);
                        sheet.GetRow(datastartRow + 2 * order).GetCell(28).SetCellValue(FlowSpeedProcess(surveyLine.VerticalDataList[i].Velocity.ToString("F2")));

                        //根据起点设置的情况显示左起点还是右起点的垂线信息。垂线信息和左起点和右起点有关。
                        if (order != selectedVerticals.Count - 1)
                        {
                            // The figures for the interval after this vertical are read from the
                            // next selected vertical's AvgVelocity, DepthMean, Wide, Area and
                            // FlowData fields, not from this one.
                            int nextVertical = selectedVerticals[order + 1];
                            // The interval after the first selected vertical is written on that
                            // vertical's own number row, to match the merge that starts at row 6 for the
                            // first interval. Other intervals go on the data row.
                            if (order == 0)
                            {
                                float AvgVelocity = 0;
                                float DepthMean = 0;
                                float Wide = 0;
                                float Area = 0;
                                float FlowData = 0;
                                if (selectedVerticals.Count > 1)
                                {
                                    AvgVelocity = surveyLine.VerticalDataList[nextVertical].AvgVelocity;
                                    DepthMean = surveyLine.VerticalDataList[nextVertical].DepthMean;
                                    Wide = surveyLine.VerticalDataList[nextVertical].Wide;
                                    Area = surveyLine.VerticalDataList[nextVertical].Area;
                                    FlowData = surveyLine.VerticalDataList[nextVertical].FlowData;
                                }
                                sheet.GetRow(datastartRow + 2 * order).GetCell(29).SetCellValue(FlowSpeedProcess(AvgVelocity.ToString("F2")));
                                sheet.GetRow(datastartRow + 2 * order).GetCell(30).SetCellValue(DepthProcess(DepthMean.ToString("F2")));
                                sheet.GetRow(datastartRow + 2 * order).GetCell(31).SetCellValue(DepthProcess(Wide.ToString("F2")));
                                string S = DischargeProcess(Area.ToString("F2"));
                                // The same processed area text is written into both column 33 and
                                // column 34.
                                sheet.GetRow(datastartRow + 2 * order).GetCell(33).SetCellValue(S);
                                sheet.GetRow(datastartRow + 2 * order).GetCell(34).SetCellValue(S);
                                sheet.GetRow(datastartRow + 2 * order).GetCell(35).SetCellValue(DischargeProcess(FlowData.ToString("F2")));
                            }
                            else if (nextVertical == surveyLine.VerticalDataList.Count - 1)
                            {
                                float AvgVelocity = surveyLine.VerticalDataList[nextVertical].AvgVelocity;
                                // Later intervals go on the data row (number row + 1), which is
                                // the top row of the interval block built for that position.
                                sheet.GetRow(datastartRow + 2 * order + 1).GetCell(29).SetCellValue(FlowSpeedProcess(AvgVelocity.ToString("F2")));
                                float Depth = surveyLine.VerticalDataList[nextVertical].DepthMean;
                                sheet.GetRow(datastartRow + 2 * order + 1).GetCell(30).SetCellValue(DepthProcess(Depth.ToString("F2")));
                                float Wide = surveyLine.VerticalDataList[nextVertical].Wide;
                                sheet.GetRow(datastartRow + 2 * order + 1).GetCell(31).SetCellValue(DepthProcess(Wide.ToString("F2")));
                                float Area = surveyLine.VerticalDataList[nextVertical].Area;
                                string S = DischargeProcess(Area.ToString("F2"));
                                sheet.GetRow(datastartRow + 2 * order + 1).GetCell(33).SetCellValue(S);
                                sheet.GetRow(datastartRow + 2 * order + 1).GetCell(34).SetCellValue(S);
                                float FlowData = surveyLine.VerticalDataList[nextVertical].FlowData;
                                sheet.GetRow(datastartRow + 2 * order + 1).GetCell(35).SetCellValue(DischargeProcess(FlowData.ToString("F2")));
                            }
                            else
                            {
                                float AvgVelocity = surveyLine.VerticalDataList[nextVertical].AvgVelocity;
                                sheet.GetRow(datastartRow + 2 * order + 1).GetCell(29).SetCellValue(FlowSpeedProcess(AvgVelocity.ToString("F2")));
                                float Depth = surveyLine.VerticalDataList[nextVertical].DepthMean;
                                sheet.GetRow(datastartRow + 2 * order + 1).GetCell(30).SetCellValue(DepthProcess(Depth.ToString("F2")));
                                float Wide = surveyLine.VerticalDataList[nextVertical].Wide;
                                sheet.GetRow(datastartRow + 2 * order + 1).GetCell(31).SetCellValue(DepthProcess(Wide.ToString("F2")));
                                float Area = surveyLine.VerticalDataList[nextVertical].Area;
                                string S = DischargeProcess(Area.ToString("F2"));
                                sheet.GetRow(datastartRow + 2 * order + 1).GetCell(33).SetCellValue(S);
                                sheet.GetRow(datastartRow + 2 * order + 1).GetCell(34).SetCellValue(S);
                                float FlowData = surveyLine.VerticalDataList[nextVertical].FlowData;
                                sheet.GetRow(datastartRow + 2 * order + 1).GetCell(35).SetCellValue(DischargeProcess(FlowData.ToString("F2")));
                            }
                        }
                    }

                    // The totals add every selected vertical's own fields, including the first
                    // one's, whose fields never appear in an interval cell.
                    foreach (int i in selectedVerticals)
                    {
                        FlowList.Add(surveyLine.VerticalDataList[i].FlowData);
                        AreaList.Add(surveyLine.VerticalDataList[i].Area);
                        DeaphList.Add(surveyLine.VerticalDataList[i].Depth);
                        WindList.Add(surveyLine.VerticalDataList[i].Wide);
                    }
                    double TotalFlow = FlowList.Sum();
                    double TotalArea = AreaList.Sum();
                    double TotalWind = WindList.Sum();
                    // Mean depth is area over width, and mean velocity is flow over area; a zero
                    // divisor gives 0. Example: area 120 and width 40 give 3.00; flow 60 over area
                    // 120 gives 0.50.
                    double AVGV = TotalWind == 0 ? 0 : TotalArea / TotalWind;
                    double AVGAV = TotalArea == 0 ? 0 : TotalFlow / TotalArea;
                    // The summary block starts four rows below the inserted vertical rows: with 3
                    // verticals it starts at row 6 + 6 + 4 = 16. The next four rows follow in
                    // fixed order.
                    datastartRow = datastartRow + 2 * selectedVerticals.Count + 4;

                    //使用表头汇总信息，垂线信息
                    sheet.GetRow(datastartRow).GetCell(4).SetCellValue($"{DischargeProcess(TotalFlow.ToString("F2"))}" + sheet.GetRow(datastartRow).GetCell(4));
                    // Each summary value is placed in front of the cell's existing template text,
                    // because the cell object is turned into a string and appended after it.
                    sheet.GetRow(datastartRow).GetCell(8).SetCellValue($"{DepthProcess(TotalWind.ToString("F2"))}" + sheet.GetRow(datastartRow).GetCell(8));
                    datastartRow++;
                    sheet.GetRow(datastartRow).GetCell(4).SetCellValue($"{DischargeProcess(TotalArea.ToString("F2"))}" + sheet.GetRow(datastartRow).GetCell(4));
                    sheet.GetRow(datastartRow).GetCell(8).SetCellValue($"{DepthProcess(AVGV.ToString("F2"))}" + sheet.GetRow(datastartRow).GetCell(8));
                    datastartRow++;
                    // Max cannot fail on an empty list here, because an empty selection has
                    // already returned.
                    sheet.GetRow(datastartRow).GetCell(8).SetCellValue($"{DepthProcess(DeaphList.Max().ToString("F2"))}" + sheet.GetRow(datastartRow).GetCell(8));
                    datastartRow++;
                    sheet.GetRow(datastartRow).GetCell(4).SetCellValue($"{FlowSpeedProcess(AVGAV.ToString("F2"))}" + sheet.GetRow(datastartRow).GetCell(4));
                    datastartRow++;
                    // The maximum is taken over the selected verticals' own AvgVelocity values.
                    sheet.GetRow(datastartRow).GetCell(4).SetCellValue($"{FlowSpeedProcess(selectedVerticals.Select(i => surveyLine.VerticalDataList[i].AvgVelocity).Max().ToString("F2"))}" + sheet.GetRow(datastartRow).GetCell(4));
                    // The result reads as selected count over total verticals on the line, for
                    // example 3/7.
                    sheet.GetRow(datastartRow).GetCell(14).SetCellValue(selectedVerticals.Count.ToString() + "/" + surveyLine.VerticalDataList.Count.ToString());

                    // The whole workbook is written in one step; any failure goes to the catch
                    // block below.
                    SaveXlsxWorkbookWithCompatFix(hssfworkbook, saveDialog.FileName);
                    // The success message is shown before the file's existence is checked.
                    MessageBox.Show("写入成功");
                    if (File.Exists(saveDialog.FileName))
                    {
                        // The saved file is opened with the program the shell associates with
                        // .xlsx.
                        System.Diagnostics.Process.Start(saveDialog.FileName);
                        Singleton.Instance.messageReport(this);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is shown, and the export stops with nothing further
                // written.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Serializes any object that has a public Write(Stream, bool) method into a memory buffer
        /// and then writes the bytes to path in one call, replacing an existing file. Because
        /// nothing is written until serialization has finished, a failure leaves no partial file. A
        /// missing method gives a NullReferenceException, and a failure inside Write arrives
        /// wrapped in a TargetInvocationException, so the caller's message box shows only the
        /// wrapper's text.
        /// </summary>
        static void SaveXlsxWorkbookWithCompatFix(object workbook, object path)
        {
            MemoryStream stream = null;
            try {
                stream = new MemoryStream();
                // The method is looked up by reflection with the exact parameter types Stream and
                // bool, and false is passed as the second argument.
                workbook.GetType()
                    .GetMethod("Write", new Type[] { typeof(Stream), typeof(bool) })
                    .Invoke(workbook, new object[] { stream, false });
                // ToArray copies the buffer's contents, so the stream can be disposed afterwards
                // without losing the bytes.
                var bytes = stream.ToArray();
                File.WriteAllBytes((string)path, bytes);
            } finally {
                // stream is null only if creating the MemoryStream itself failed.
                if (stream != null) stream.Dispose();
            }
        }
    }
}
