using FCollector.DataStruct;
using FCollector.Functions;
using FSurveyLib;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Spire.Xls;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;


namespace FReport
{
    public partial class FlowResult : Form
    {

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnExportPdf_Click(object sender, EventArgs e)
            {
#if OTHER_REPORT_VERSION // the cross-section report of another program (Spire template under ReportTemplet, Lang texts, vFlowfix3 sections, RateList, txtBasicName/dTPStart... controls, SET_REPORTACCESS): none of these exists in any part or on this form
            try
            {



                // Stop before any dialog when no result folder is configured (null or empty).
                if (GETResultFiles() == null || GETResultFiles() == "")
                {
                    MessageBox.Show(Lang.GetText("_533"), Lang.GetText("_1467"));
                    return;
                }
                DirectoryInfo directoryInfo = new DirectoryInfo(GETResultFiles());
                FileInfo[] textFileInfos = directoryInfo.GetFiles();
                // Without loaded lines there is nothing to report, so the user is told before
                // choosing a file.
                if (lines.Count <= 0)
                {
                    MessageBox.Show(Lang.GetText("LBS_FLOW_FILES"), Lang.GetText("_1467"));
                    return;
                }


                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Excel Files |*.xlsx";
                saveFileDialog.FilterIndex = 1;
                saveFileDialog.FileName = $"{txtReportName.Text}";
                saveFileDialog.CheckPathExists = true;


                Workbook workbook = new Workbook();
                bool isWrite = false;

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    workbook.MaxDirectXColumns = 50000;

                    //判断是不是34多波束类型数据
                    if (dataFormat == 3003)
                    {

                        // Data format 3003 needs its own system-information writer. If either
                        // writer returns false, the export stops before any template is loaded.
                        isWrite = WriteInformationTCHES(GETPath() + @"\系统信息\", false);

                    }
                    else
                    {
                        isWrite = WriteInformation(GETPath() + @"\系统信息\", false);
                    }

                    if (isWrite == false)
                    {
                        MessageBox.Show(Lang.GetText("LBS_REPORT_CONFIG_FILE"));
                        return;
                    }


                    #region 报表头部基本信息

                    // The template folder name comes from the first row of the stored report
                    // setting. Without that row, the fixed default folder is used. Either way the
                    // template file name is FlowResult.xlsx.
                    DataTable reporttempletdt = SET_REPORTACCESS.Query(SET_REPORTACCESS.KeyName, SET_REPORTACCESS.TableName);
                    if (reporttempletdt.Rows.Count > 0)
                    {
                        workbook.LoadFromFile(Application.StartupPath + @"\ReportTemplet\" + reporttempletdt.Rows[0]["Value"] + @"\FlowResult.xlsx");
                    }
                    else
                    {
                        workbook.LoadFromFile(Application.StartupPath + @"\ReportTemplet\横断面报表模板\FlowResult.xlsx");
                    }


                    // Placeholder texts from the language table are replaced with the form values.
                    // All placeholders have to be replaced before the data sheets are filled, so
                    // that no data cell containing the same text gets altered.
                    workbook.Replace(Lang.GetText("_1934"), this.txtBasicName.Text, false, false);
                    workbook.Replace(Lang.GetText("_2"), txtInstrument.Text, false, false);
                    workbook.Replace(Lang.GetText("_1033"), this.txtChannelName.Text, false, false);
                    workbook.Replace(Lang.GetText("_1932"), this.txtPileNum.Text, false, false);
                    workbook.Replace(Lang.GetText("_270"), this.txtTestData.Text, false, false);
                    workbook.Replace(Lang.GetText("_1935"), this.dTPStart.Value.ToString("yyyy-MM-dd HH:mm:ss"), false, false);
                    workbook.Replace(Lang.GetText("_1936"), this.dTPEnd.Value.ToString("yyyy-MM-dd HH:mm:ss"), false, false);
                    workbook.Replace(Lang.GetText("_31"), this.txtWeather.Text, false, false);
                    workbook.Replace(Lang.GetText("_1030"), this.txtSurveyTeam.Text, false, false);
                    workbook.Replace(Lang.GetText("_4900"), this.numStartWaterLevel.Value.ToString(), false, false);
                    workbook.Replace(Lang.GetText("_34"), this.numEndWaterLevel.Value.ToString(), false, false);
                    workbook.Replace(Lang.GetText("_1937"), this.numAveragerWaterLevel.Value.ToString(), false, false);
                    workbook.Replace(Lang.GetText("_629"), this.numCorrectWaterLevel.Value.ToString(), false, false);
                    workbook.Replace(Lang.GetText("_1933"), this.txtFileName.Text, false, false);
                    workbook.Replace(Lang.GetText("_4021"), this.txtEquipmentPlat.Text, false, false);
                    workbook.Replace(Lang.GetText("_4922"), this.txtWaterVelocity.Text, false, false);
                    workbook.Replace(Lang.GetText("_4923"), this.txtFlowDischarge.Text, false, false);
                    //替换相关的测验表名
                    workbook.Replace(Lang.GetText("_30"), this.txtReportName.Text, false, false);



                    #endregion


                    #region 填充测验结果表格数据，基本信息表未测量部分已经删除

                    if (textFileInfos.Length > 0 && lines.Count > 0)
                    {
                        Worksheet measuredInfoDataSheet = workbook.Worksheets[Lang.GetText("_4129")];
                        int rowIndex = 1;
                        foreach (FileInfo textFileInfo in textFileInfos)
                        {

                            List<ResultData> infoList = DataConvert(File.ReadAllBytes(textFileInfo.FullName));
                            double maxV = 0;
                            maxV = CaculateMaxVelocity(infoList);
                            measuredInfoDataSheet.Range[rowIndex + 1, 3].Text = textFileInfo.Name;
                            // Lines are matched to the maximum velocity by exact floating-point
                            // equality, and the first match supplies both the ID and the ship
                            // speed. rowIndex advances only on a match, so unmatched files leave
                            // the next file writing to the same row.
                            if (lines.Any(p => p.VtrailFlowVelocity == (double)maxV || p.CalculateVtrailFlowVelocity(2) == maxV))
                            {
                                var flowid = lines.Where(p => p.VtrailFlowVelocity == (double)maxV || p.CalculateVtrailFlowVelocity(2) == maxV).FirstOrDefault().ID;
                                // An ID of 0 is skipped without advancing rowIndex, so the file
                                // name written above can be overwritten by the next file.
                                if (flowid.ToString() == "0" || flowid.ToString() == "")
                                    continue;
                                measuredInfoDataSheet.Range[rowIndex + 1, 15].Text = flowid.ToString();
                                measuredInfoDataSheet.Range[rowIndex + 1, 15].Style.Borders[BordersLineType.EdgeLeft].LineStyle = LineStyleType.Thin;
                                measuredInfoDataSheet.Range[rowIndex + 1, 15].Style.Borders[BordersLineType.EdgeTop].LineStyle = LineStyleType.Thin;
                                measuredInfoDataSheet.Range[rowIndex + 1, 15].Style.Borders[BordersLineType.EdgeRight].LineStyle = LineStyleType.Thin;
                                measuredInfoDataSheet.Range[rowIndex + 1, 15].Style.Borders[BordersLineType.EdgeBottom].LineStyle = LineStyleType.Thin;

                                measuredInfoDataSheet.Range[rowIndex + 1, 13].Text = lines.Where(p => p.VtrailFlowVelocity == (double)maxV || p.CalculateVtrailFlowVelocity(2) == maxV).FirstOrDefault().T1MKVBasShipSpeed.ToString();
                                ////修改合并单元格边框
                                measuredInfoDataSheet.Range[rowIndex + 1, 13].Style.Borders[BordersLineType.EdgeLeft].LineStyle = LineStyleType.Thin;
                                measuredInfoDataSheet.Range[rowIndex + 1, 13].Style.Borders[BordersLineType.EdgeTop].LineStyle = LineStyleType.Thin;
                                measuredInfoDataSheet.Range[rowIndex + 1, 13].Style.Borders[BordersLineType.EdgeRight].LineStyle = LineStyleType.Thin;
                                measuredInfoDataSheet.Range[rowIndex + 1, 13].Style.Borders[BordersLineType.EdgeBottom].LineStyle = LineStyleType.Thin;
                                rowIndex = rowIndex + 1;

                            }



                        }
                        string lastID = "";
                        // Five further rows are considered after the last matched one, but only
                        // those with an even index are filled. Each filled row takes the first
                        // line with a nonzero IDD whose ID differs from the ID written just before
                        // it, so at most two distinct IDs alternate.
                        for (int i = rowIndex; i < rowIndex + 5; i++)
                        {
                            if (lines.Count > 0)
                            {
                                if (i % 2 == 0)
                                {
                                    foreach (var mmm in lines.Where(p => p.IDD != 0))
                                    {
                                        if (mmm.ID.ToString() == lastID)
                                            continue;

                                        measuredInfoDataSheet.Range[i + 1, 15].Text = mmm.ID.ToString();
                                        measuredInfoDataSheet.Range[i + 1, 15].Style.Borders[BordersLineType.EdgeLeft].LineStyle = LineStyleType.Thin;
                                        measuredInfoDataSheet.Range[i + 1, 15].Style.Borders[BordersLineType.EdgeTop].LineStyle = LineStyleType.Thin;
                                        measuredInfoDataSheet.Range[i + 1, 15].Style.Borders[BordersLineType.EdgeRight].LineStyle = LineStyleType.Thin;
                                        measuredInfoDataSheet.Range[i + 1, 15].Style.Borders[BordersLineType.EdgeBottom].LineStyle = LineStyleType.Thin;

                                        measuredInfoDataSheet.Range[i + 1, 13].Text = mmm.T1MKVBasShipSpeed.ToString();
                                        ////修改合并单元格边框
                                        measuredInfoDataSheet.Range[i + 1, 13].Style.Borders[BordersLineType.EdgeLeft].LineStyle = LineStyleType.Thin;
                                        measuredInfoDataSheet.Range[i + 1, 13].Style.Borders[BordersLineType.EdgeTop].LineStyle = LineStyleType.Thin;
                                        measuredInfoDataSheet.Range[i + 1, 13].Style.Borders[BordersLineType.EdgeRight].LineStyle = LineStyleType.Thin;
                                        measuredInfoDataSheet.Range[i + 1, 13].Style.Borders[BordersLineType.EdgeBottom].LineStyle = LineStyleType.Thin;
                                        lastID = mmm.ID.ToString();
                                        break;
                                    }
                                }
                            }
                        }

                    }
                    #endregion

                    #region 夹点数据输出
                    Worksheet DiaphramPointSheet = workbook.Worksheets[Lang.GetText("_1099")];
                    var vDInfo = this.vFlowfix3.Sections[0];
                    DataTable tempDt = new DataTable();
                    tempDt.Columns.Add(Lang.GetText("_192"));
                    tempDt.Columns.Add(Lang.GetText("_189"));
                    tempDt.Columns.Add(Lang.GetText("_225"));
                    tempDt.Columns.Add(Lang.GetText("_252"));
                    foreach (var vvv in vDInfo.VerticalMeanVelocityList)
                    {
                        // The distance is taken as an absolute offset, so verticals on either side
                        // of the reference point come out positive.
                        double originalDistance = Math.Abs(vvv.Distance - vvv.VerticalLocation);

                        tempDt.Rows.Add(new object[] { originalDistance, vvv.DataGroupInfo.EndDepth, vvv.TowardV, vvv.DataGroupInfo.AverageVelocity });
                    }
                    // The rows are sorted on the average-velocity column before writing, so the
                    // sheet order is not the vertical order.
                    DataSorting.SetValue(tempDt, Lang.GetText("_252"), true, Excel.CompareType.ValueCompare);

                    int rowsTempCount = tempDt.Rows.Count;
                    // Row 1 of the sheet holds the headings, so data rows start at row 2. The
                    // average velocity goes to column 11, not column 4.
                    for (int i = 1; i <= rowsTempCount; i++)
                    {
                        DiaphramPointSheet.Range[i + 1, 1].RichText.Text = tempDt.Rows[i - 1][0].ToString();
                        DiaphramPointSheet.Range[i + 1, 2].Text = tempDt.Rows[i - 1][1].ToString();
                        DiaphramPointSheet.Range[i + 1, 3].Text = tempDt.Rows[i - 1][2].ToString();
                        DiaphramPointSheet.Range[i + 1, 11].Text = tempDt.Rows[i - 1][3].ToString();
                    }

                    #endregion




                    #region  变化率数据输出
                    Worksheet RatioSheet = workbook.Worksheets[Lang.GetText("_36")];

                    // Row 0 holds the headings. Each ratio is written as text with two decimals,
                    // so 0.456 becomes "0.46".
                    for (int dataListIndex = 0; dataListIndex < RateList.Count; dataListIndex++)
                    {

                        RatioSheet.Rows[dataListIndex + 1].Cells[0].RichText.Text = RateList[dataListIndex].SampleNumber;
                        RatioSheet.Rows[dataListIndex + 1].Cells[1].Text = string.Format("{0:F2}", RateList[dataListIndex].HorizontalRatio);
                        RatioSheet.Rows[dataListIndex + 1].Cells[2].Text = string.Format("{0:F2}", RateList[dataListIndex].VerticalRatio);
                        RatioSheet.Rows[dataListIndex + 1].Cells[3].Text = string.Format("{0:F2}", RateList[dataListIndex].RadialRatio);
                        RatioSheet.Rows[dataListIndex + 1].Cells[4].Text = string.Format("{0:F2}", RateList[dataListIndex].CurlRatio);
                        RatioSheet.Rows[dataListIndex + 1].Cells[5].Text = string.Format("{0:F2}", RateList[dataListIndex].TotalRatio);

                    }


                    #endregion

                    #region  变化率数据统计
                    Worksheet RatioAverageSheet = workbook.Worksheets[Lang.GetText("_37")];

                    RatioAverageSheet.Range["B3"].Text = this.lb_AverageHorizontal.Text;
                    RatioAverageSheet.Range["B4"].Text = this.lb_AverageVertical.Text;
                    RatioAverageSheet.Range["B5"].Text = this.lb_AverageRadial.Text;
                    RatioAverageSheet.Range["B6"].Text = this.lb_AverageCurl.Text;
                    RatioAverageSheet.Range["B7"].Text = this.lb_AverageTotal.Text;

                    #endregion
                    #region  测速历时数据统计
                    Worksheet EarnessSheet = workbook.Worksheets[Lang.GetText("_38")];

                    Excel.WrapDataToRowsByEvery(EarnessSheet, tempFrameNumber, 35, 2, 2, true);

                    #endregion
                    #region  多点位流速大小分布展示

                    int columnLineNumber = 2;
                    int rowLineNumber = 2;
                    int floorStartLineNumber = 2;
                    if (vFlowfix3.Sections.Count > 0)
                    {

                        Worksheet FrameSheet = workbook.Worksheets[Lang.GetText("_1754")];

                        // Whether a water-top point exists is decided once, from the first result
                        // set and the first section's ice thickness, and that answer is applied to
                        // every section.
                        bool haveWaterTopVV = vFlowfix3.ResultData[0].Results.Exists(p => p.Depth == vFlowfix3.Sections[0].DataGroupInfo.IceThickness);
                        foreach (var ss in vFlowfix3.Sections)
                        {
                            FrameSheet.SetCellText(rowLineNumber, 1, ss.VerticalMeanVelocityList[0].SectionID);
                            // The columns list is consumed front to back, one entry per vertical
                            // whose ROCSU and ROCSD are both nonzero. Such verticals beyond the
                            // available entries are not written.
                            List<int> columns = new List<int>();
                            if (vFlowfix3.ResultData[0].Results.Exists(p => p.Depth == vFlowfix3.Sections[0].DataGroupInfo.IceThickness))
                                //mudline
                                columns.Add(175);
                            //floor
                            columns.Add(columnLineNumber);
                            // 如果不为0
                            if (ss.SectionStartingDistance != 0)


                                //startingEdge
                                columns.Add(columnLineNumber + 20);
                            // 如果不为0
                            if (ss.SectionEndingDistance != 0)

                                //terminalEdge
                                columns.Add(columnLineNumber + 21);

                            foreach (VMInfo vm in ss.VerticalMeanVelocityList)
                            {
                                if (vm.ROCSU == 0 || vm.ROCSD == 0 || columns.Count == 0)
                                    continue;

                                FrameSheet.SetCellText(rowLineNumber, columns[0], Convert.ToInt16(UtilsBasic.GetBottomDepth(vm.DataGroupInfo.EndDepth, vFlowfix3)));
                                columns.RemoveAt(0);
                            }

                            // Each section restarts at column 2, so sections are laid out one
                            // below another rather than side by side.
                            columnLineNumber = 2;

                            FrameSheet.SetCellText(rowLineNumber, columnLineNumber, ss.DataGroupInfo.AverageVelocity);

                            if (haveWaterTopVV == true)
                            {
                                // The water-top vertical is the one whose end depth equals the
                                // first section's ice thickness exactly. The values that follow
                                // are written to the shared row floorStartLineNumber, so each
                                // section overwrites the previous one.
                                var waterTop = ss.VerticalMeanVelocityList.Find(p => p.DataGroupInfo.EndDepth == vFlowfix3.Sections[0].DataGroupInfo.IceThickness);


                                //Upstream;
                                if (waterTop?.OriginalUpstreamV != null && waterTop.OriginalUpstreamV.Direction != 0)
                                {
                                    if (waterTop.OriginalUpstreamV.AccordFlag == true)
                                        FrameSheet.SetCellText(floorStartLineNumber, 175, ConvertVectorToStringA(waterTop.OriginalUpstreamV, vFlowfix3.PlumLineDirect));
                                    else
                                        FrameSheet.SetCellText(floorStartLineNumber, 175, ConvertVectorToStringB(waterTop.OriginalUpstreamV, vFlowfix3.PlumLineDirect));
                                }

                                //Downstream;
                                if (waterTop?.OriginalDownstreamV != null && waterTop.OriginalDownstreamV.Direction != 0)
                                {
                                    if (waterTop.OriginalDownstreamV.AccordFlag == true)
                                        FrameSheet.SetCellText(floorStartLineNumber, 176, ConvertVectorToStringA(waterTop.OriginalDownstreamV, vFlowfix3.PlumLineDirect));
                                    else
                                        FrameSheet.SetCellText(floorStartLineNumber, 176, ConvertVectorToStringB(waterTop.OriginalDownstreamV, vFlowfix3.PlumLineDirect));
                                }




                            }



                            //floor
                            if (ss.DataGroupInfo.PointMeanVelocity != null && ss.DataGroupInfo.PointMeanVelocity.Direction != 0)
                            {
                                if (ss.DataGroupInfo.PointMeanVelocity.AccordFlag == true)
                                    FrameSheet.SetCellText(floorStartLineNumber, columnLineNumber + 1, ConvertVectorToStringA(ss.DataGroupInfo.PointMeanVelocity, vFlowfix3.PlumLineDirect));
                                else
                                    FrameSheet.SetCellText(floorStartLineNumber, columnLineNumber + 1, ConvertVectorToStringB(ss.DataGroupInfo.PointMeanVelocity, vFlowfix3.PlumLineDirect));
                            }


                            foreach (VMInfo vm in ss.VerticalMeanVelocityList)
                            {
                                // A vertical with a NaN average velocity is skipped before
                                // rowLineNumber++, so it takes no output row and the next vertical
                                // moves up into its place.
                                if (float.IsNaN(vm.DataGroupInfo.AverageVelocity))
                                    continue;
                                if (vm.OriginalUpstreamV != null && vm.OriginalUpstreamV.Direction != 0)


                                {
                                    if (vm.OriginalUpstreamV.AccordFlag == true)
                                        FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 2, ConvertVectorToStringA(vm.OriginalUpstreamV, vFlowfix3.PlumLineDirect));
                                    else
                                        FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 2, ConvertVectorToStringB(vm.OriginalUpstreamV, vFlowfix3.PlumLineDirect));
                                }
                                if (vm.OriginalDownstreamV != null && vm.OriginalDownstreamV.Direction != 0)

                                {
                                    if (vm.OriginalDownstreamV.AccordFlag == true)
                                        FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 3, ConvertVectorToStringA(vm.OriginalDownstreamV, vFlowfix3.PlumLineDirect));
                                    else
                                        FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 3, ConvertVectorToStringB(vm.OriginalDownstreamV, vFlowfix3.PlumLineDirect));
                                }
                                if (vm.OriginalRightV != null && vm.OriginalRightV.Direction != 0)
                                {
                                    if (vm.OriginalRightV.AccordFlag == true)
                                        FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 4, ConvertVectorToStringA(vm.OriginalRightV, vFlowfix3.PlumLineDirect));
                                    else
                                        FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 4, ConvertVectorToStringB(vm.OriginalRightV, vFlowfix3.PlumLineDirect));
                                }

                                if (vm.OriginalLeftV != null && vm.OriginalLeftV.Direction != 0)
                                {
                                    if (vm.OriginalLeftV.AccordFlag == true)
                                        FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 5, ConvertVectorToStringA(vm.OriginalLeftV, vFlowfix3.PlumLineDirect));
                                    else
                                        FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 5, ConvertVectorToStringB(vm.OriginalLeftV, vFlowfix3.PlumLineDirect));
                                }



                                FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 10, vm.Direction);
                                if (float.IsNaN(vm.DataGroupInfo.AverageVelocity))
                                    continue;

                                FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 11, vm.DataGroupInfo.AverageVelocity);
                                if (vm.DataGroupInfo.PointMeanVelocity != null && vm.DataGroupInfo.PointMeanVelocity.Direction != 0)
                                {
                                    if (vm.DataGroupInfo.PointMeanVelocity.AccordFlag == true)
                                        FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 12, ConvertVectorToStringA(vm.DataGroupInfo.PointMeanVelocity, vFlowfix3.PlumLineDirect));
                                    else
                                        FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 12, ConvertVectorToStringB(vm.DataGroupInfo.PointMeanVelocity, vFlowfix3.PlumLineDirect));
                                }
                                if (vm.DataGroupInfo.DirectionValue != null)
                                {


                                    if (vm.DataGroupInfo.DirectionValue.Xvalue != 0 && vm.DataGroupInfo.DirectionValue.Yvalue != 0)
                                    {
                                        // Atan returns -90..90 degrees. For example, X=1 and Y=1
                                        // gives 45. The check above skips a zero X, which avoids
                                        // the division by zero, and it also skips a zero Y.
                                        double ScgBearingDegree = Math.Atan(vm.DataGroupInfo.DirectionValue.Yvalue / vm.DataGroupInfo.DirectionValue.Xvalue) * 180 / Math.PI;

                                        if (vm.DataGroupInfo.VerticalVelocity > 0)
                                            FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 13, Math.Round(ScgBearingDegree, 4));
                                        else
                                        {

                                            // When the vertical velocity is not positive, the
                                            // angle is shifted into the other half-turn. A
                                            // negative angle maps to 360 minus its size, so -30
                                            // becomes 330. A positive angle gets 180 added, so 45
                                            // becomes 225. An angle of exactly 0 is written
                                            // unchanged.
                                            if (ScgBearingDegree < 0)
                                                ScgBearingDegree = 360 - Math.Abs(ScgBearingDegree);
                                            else if (ScgBearingDegree > 0)
                                                ScgBearingDegree = 180 + ScgBearingDegree;




                                            FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 13, Math.Round(ScgBearingDegree, 4));
                                        }

                                    }

                                }

                                // With Distance 0 the position, rest-time, velocity-component and
                                // depth columns stay blank, but the row is still used because
                                // rowLineNumber++ follows.
                                if (vm.Distance != 0)
                                {

                                    FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 14, vm.VerticalLocation);
                                    FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 15, vm.Distance - vm.VerticalLocation);
                                    FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 16, vm.Distance);
                                    FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 17, vm.RestTimeStart);
                                    FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 18, vm.RestTimeEnd);
                                    FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 19, vm.DataGroupInfo.TowardV.V0);
                                    FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 20, vm.DataGroupInfo.TowardV.V0);
                                    FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 21, vm.DataGroupInfo.TowardV.V1);
                                    FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 22, vm.DataGroupInfo.TowardV.V2);
                                    FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 23, vm.DataGroupInfo.TowardV.V3);
                                    FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 24, vm.DataGroupInfo.TowardV.V4);
                                    //剖面水深需要在输出之前判断有冰和没冰两种情况
                                    //有冰情况一一
                                    if (Regex.IsMatch(vFlowfix3.Info.DepthMark, @"SignDepthModel[^0]"))
                                    {
                                        FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 25, ss.InitDepth);

                                        if (haveWaterTopVV == true)
                                        {
                                            //首先是0.8   特殊参数，冰下没有测量  断面水深 和 水下深度 的 差值 = 冰厚+冰下空腔
                                            if (ss.DataGroupInfo.Position == 2 && ss.DataGroupInfo.AverageVelocity == (float)0.8)
                                            {
                                                FrameSheet.SetCellText(
                                                    rowLineNumber, columnLineNumber + 26, ss.Cave);
                                                FrameSheet.SetCellText(
                                                    rowLineNumber, columnLineNumber + 27, ss.DataGroupInfo.IceThickness);
                                            }
                                            else
                                            {
                                                FrameSheet.SetCellText(
                                                    rowLineNumber, columnLineNumber + 26, ss.Cave);

                                                FrameSheet.SetCellText(
                                                    rowLineNumber, columnLineNumber + 27, ss.DataGroupInfo.IceThickness);
                                            }
                                        }
                                        else
                                        {
                                            //冰下无测量点   冰厚 = 空腔+水深
                                            FrameSheet.SetCellText(
                                                rowLineNumber, columnLineNumber + 26, ss.Cave);

                                            if (vFlowfix3.ResultData[0].Results.Exists(p => p.Depth == vFlowfix3.Sections[0].DataGroupInfo.IceThickness))
                                                FrameSheet.SetCellText(
                                                rowLineNumber, columnLineNumber + 27, ss.Depth - vFlowfix3.Sections[0].DataGroupInfo.IceThickness - ss.Cave);
                                            else
                                                FrameSheet.SetCellText(
                                                rowLineNumber, columnLineNumber + 27, vFlowfix3.Info.SurveyIceThickness);
                                        }

                                        FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 28, ss.Depth - ss.Cave);
                                    }
                                    else
                                    {
                                        FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 25, ss.Depth);
                                        FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 26, ss.InitDepth);
                                    }
                                    // MeasueredModel 1 writes 否 and every other value writes 是.
                                    if (vFlowfix3.Info.MeasueredModel == 1)
                                    {
                                        FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 29, "否");
                                    }
                                    else
                                    {
                                        FrameSheet.SetCellText(rowLineNumber, columnLineNumber + 29, "是");
                                    }


                                }
                                rowLineNumber++;



                            }
                            // Leave two empty rows between sections. WrapDataToRowsByEverys is
                            // passed rowLineNumber - 2 so that the trailing gap is not counted.
                            rowLineNumber += 2;


                        }



                        Excel.WrapDataToRowsByEverys(FrameSheet, vFlowfix3.Sections.Count,
                        80, 10, 1, 120, rowLineNumber - 2, 34, true);



                    }





                    #endregion
                    #region  变化率数据统计
                    Worksheet ExtremeWorksheet = workbook.Worksheets[Lang.GetText("_1014")];
                    List<int> RowIndex = new List<int>();
                    int RowCount = 1;
                    foreach (ResultData FrameDatas in vFlowfix3.ResultData)
                    {
                        RowIndex = new List<int> { 0, 1, 2 };
                        int sum2 = 0;
                        int sum4 = 0;
                        int sum6 = 0;
                        int sum8 = 0;
                        int sum10 = 0;
                        int sum12 = 0;
                        int sum14 = 0;
                        int temp0 = 0;
                        int temp2 = 0;
                        int temp4 = 0;
                        int temp6 = 0;
                        int temp8 = 0;
                        int temp10 = 0;
                        int temp12 = 0;


                        // Results are read in groups of three, starting at indices 0, 1 and 2,
                        // with all three indices advancing by 3 per pass. The number of passes is
                        // Count / 3 using integer division.
                        for (int i = 0; i < FrameDatas.Results.Count / 3; i++)
                        {
                            VelocityVector vvv = FrameDatas.Results[RowIndex[0]];
                            VelocityVector vvv2 = FrameDatas.Results[RowIndex[1]];
                            VelocityVector vvv3 = FrameDatas.Results[RowIndex[2]];

                            sum2 = sum2 + vvv.SignalNoiseRatio2;
                            sum4 = sum4 + vvv.SignalNoiseRatio4;
                            sum6 = sum6 + vvv.SignalNoiseRatio6;
                            sum8 = sum8 + vvv.SignalNoiseRatio8;
                            sum10 = sum10 + vvv.SignalNoiseRatio10;
                            sum12 = sum12 + vvv.SignalNoiseRatio12;
                            sum14 = sum14 + vvv.SignalNoiseRatio14;

                            temp0 = vvv.SignalNoiseRatio2;
                            temp2 = vvv2.SignalNoiseRatio4;
                            temp4 = vvv3.SignalNoiseRatio6;
                            temp6 = vvv2.SignalNoiseRatio8;
                            temp8 = vvv2.SignalNoiseRatio10;
                            temp10 = vvv.SignalNoiseRatio12;
                            temp12 = vvv.SignalNoiseRatio14;





                            RowIndex = new List<int> { RowIndex[0] + 3, RowIndex[1] + 3, RowIndex[2] + 3 };



                        }

                        // The average uses integer division. For example, sums of 100 over 3
                        // passes give 33. The value after the slash comes from the last pass only.
                        // With fewer than three results the divisor is zero, which throws into the
                        // outer catch.
                        ExtremeWorksheet.SetCellText(RowCount + 2, 1, (sum2 / (FrameDatas.Results.Count / 3)).ToString() + "/" + temp0);

                        ExtremeWorksheet.SetCellText(RowCount + 2, 2, (sum4 / (FrameDatas.Results.Count / 3)).ToString() + "/" + temp2);

                        ExtremeWorksheet.SetCellText(RowCount + 2, 3, (sum6 / (FrameDatas.Results.Count / 3)).ToString() + "/" + temp4);

                        ExtremeWorksheet.SetCellText(RowCount + 2, 4, (sum8 / (FrameDatas.Results.Count / 3)).ToString() + "/" + temp6);

                        ExtremeWorksheet.SetCellText(RowCount + 2, 5, (sum10 / (FrameDatas.Results.Count / 3)).ToString() + "/" + temp8);

                        ExtremeWorksheet.SetCellText(RowCount + 2, 6, (sum12 / (FrameDatas.Results.Count / 3)).ToString() + "/" + temp10);

                        ExtremeWorksheet.SetCellText(RowCount + 2, 7, (sum14 / (FrameDatas.Results.Count / 3)).ToString() + "/" + temp12);
                        RowCount++;
                    }
                    #endregion
                    // The optional sheets below are removed only when no line uses the 1.0H point
                    // method.
                    bool isHave10Dot = lines.Where(p => p.PointMethod == "1.0H").Any();

                    #region 输出断面图

                    // The offset Distance - VerticalLocation + ROCSU is rounded and then truncated
                    // to an int. mp_1 matches offsets 171..184 and mp_2 matches offsets 371..384.
                    // The first matching vertical decides which sheet is moved to the front.
                    var mp_1 = vFlowfix3.Sections[0].VerticalMeanVelocityList.Where(p => (int)Math.Round((p.Distance - p.VerticalLocation + p.ROCSU) * 1.0F, 2) > 170 && (int)Math.Round((p.Distance - p.VerticalLocation + p.ROCSU) * 1.0F, 2) < 185).FirstOrDefault();
                    var mp_2 = vFlowfix3.Sections[0].VerticalMeanVelocityList.Where(p => (int)Math.Round((p.Distance - p.VerticalLocation + p.ROCSU) * 1.0F, 2) > 370 && (int)Math.Round((p.Distance - p.VerticalLocation + p.ROCSU) * 1.0F, 2) < 385).FirstOrDefault();
                    {
                        // The empty sheet is appended before the moves, so the indices used by
                        // Move and Remove below count it.
                        Worksheet worksheet = workbook.CreateEmptySheet();
                        if (mp_1 != null)
                            workbook.Worksheets[1].Move(workbook.Worksheets[0] as Worksheet);
                        else if (mp_2 != null)
                            workbook.Worksheets[2].Move(workbook.Worksheets[0] as Worksheet);
                        else
                            workbook.Worksheets[2].Move(workbook.Worksheets[0] as Worksheet);
                        if (workbook.Worksheets.Count >= 3)
                            workbook.Worksheets.Remove(2);
                    }

                    // Sheets are removed by position, and each removal shifts every later sheet
                    // down by one. The indices in each group therefore only hold in exactly this
                    // order, and only for the template layout of that data format.
                    if (dataFormat == 3003)
                    {
                        if (isHave10Dot == false)
                        {
                            if (workbook.Worksheets.Count >= 3)
                                workbook.Worksheets.Remove(2);

                            workbook.Worksheets.Remove(4);

                            workbook.Worksheets.Remove(5);

                            workbook.Worksheets.Remove(10);
                        }
                    }
                    else
                    {

                        if (isHave10Dot == false)
                        {
                            if (workbook.Worksheets.Count >= 3)
                                workbook.Worksheets.Remove(2);
                            workbook.Worksheets.Remove(5);

                            workbook.Worksheets.Remove(7);

                            workbook.Worksheets.Remove(8);
                        }
                    }
                    #endregion
                    // 保存 Excel 文件

                    try
                    {
                        // The workbook is disposed only after a successful save. On failure the
                        // exception text is shown and nothing is opened.
                        workbook.SaveToFile(saveFileDialog.FileName, Spire.Xls.FileFormat.Version2007);
                        workbook.Dispose();
                    }
                    catch (Exception ae)
                    {
                        MessageBox.Show(ae.ToString());
                        return;
                    }
                    // The export is logged and the folder is opened only when the file really
                    // exists on disk.
                    if (File.Exists(saveFileDialog.FileName) == true)
                    {
                        WriteLog.Write($"横断面报表已生成【{saveFileDialog.FileName }】", GetLogPath());

                        OpenOrOnlyShowFloderPath(Path.GetDirectoryName(saveFileDialog.FileName));
                    }



                }
            }
            catch (Exception ex)
            {
                // Any failure in the export is only written to the log, and the user sees no
                // message.
                WriteLog.Write($"横断面报表生成失败【{ ex.ToString()}】", GetLogPath());
            }
#endif
        }




        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool isNumeric(object value)
        {
            // Matches an optional minus sign, digits, an optional dot and more digits. "-12", "3."
            // and "3.5" pass; "+1", ".5" and "1e3" do not.
            return Regex.IsMatch(value.ToString(), @"^[-]?\d+[.]?\d*$");
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private double CaculateMaxVelocity(List<ResultData> infoList)
        {
            double maxV = 0.00;
            if (infoList == null || infoList.Count == 0)
            {
                return maxV;
            }
            List<float> SumV = new List<float>();
            List<float> ListAllV = new List<float>();
            // Cell numbers run from 1 up to the largest CellCount, but stop once they exceed the
            // cell count stored in the first record's Vcell (four values per cell). For cell i,
            // the fourth value at (i-1)*4+3 is read, so cell 2 uses index 7.
            int outCount = infoList.Max(s => s.CellNum);
            for (int i = 1; i <= outCount; i++)
            {
                if (i > infoList[0].Vcell.Length / 4)
                {
                    break;
                }
                ListAllV = infoList.Where(s => s.CellNum == i).Select(s => s.Vcell[(i - 1) * 4 + 3]).ToList();
                if (ListAllV.Count > 0)
                {
                    // Each cell's series is smoothed with a 30-sample moving average, and the
                    // maximum is taken over all smoothed values. If nothing is collected, 0 is
                    // returned.
                    if (FMath.GetMovingAverage(ListAllV, 30) != null)
                    {
                        SumV.AddRange(FMath.GetMovingAverage(ListAllV, 30));
                    }
                }
            }
            if (SumV.Count > 0)
            {
                maxV = SumV.Max();
            }
            return maxV;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void numericUpDownAveragerWaterLevel_Click(object sender, EventArgs e)
        {
            if (numStartWaterLevel.Text != "" && numEndWaterLevel.Text != "")
            {
                double average = 0;
                // The average is rounded to two decimals. For example, 10.10 and 10.30 give 10.20.
                // The result also overwrites the corrected water level.
                average = Math.Round(Convert.ToDouble(numStartWaterLevel.Value + numEndWaterLevel.Value) / 2.00, 2);
                this.numAveragerWaterLevel.Value = Convert.ToDecimal(average);
                numCorrectWaterLevel.Value = Convert.ToDecimal(average);
            }
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveWorkbookWithCompatFix(IWorkbook workbook, string path)
        {
            byte[] xlsxData;
            // Only an XSSF (xlsx) workbook is written to memory and passed through the
            // printer-settings stripping. Any other workbook type is written straight to the file
            // unchanged.
            if (workbook is XSSFWorkbook)
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    workbook.Write(stream, false);
                    xlsxData = stream.ToArray();
                }
                xlsxData = RemovePrinterSettingsFromXlsx(xlsxData);
                System.IO.File.WriteAllBytes(path, xlsxData);
            }
            else
            {
                using (FileStream xlsxStream = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    workbook.Write(xlsxStream, false);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static byte[] RemovePrinterSettingsFromXlsx(object xlsxData)
        {
            using (MemoryStream updatedStream = new MemoryStream())
            {
                // ZipArchive in Update mode needs a seekable stream it can both read and write, so
                // the bytes are first copied into a MemoryStream. leaveOpen is true so the stream
                // stays usable after the archive is disposed.
                updatedStream.Write((byte[])xlsxData, 0, ((Array)xlsxData).Length);
                using (ZipArchive archive = new ZipArchive(updatedStream, ZipArchiveMode.Update, true))
                {
                    // Materialize the matching entries with ToList before deleting, because
                    // deleting while enumerating archive.Entries directly would change the
                    // collection during the loop.
                    foreach (ZipArchiveEntry entry in archive.Entries.Where(entry => entry.FullName.StartsWith("xl/printerSettings/")).ToList())
                    {
                        entry.Delete();
                    }
                    RemovePrinterSettingsContentTypes(archive);
                    // The relationships part and the sheet part of every worksheet are cleaned
                    // here, matching the printerSettings parts already deleted above.
                    foreach (ZipArchiveEntry entry in archive.Entries.Where(entry =>
                        Regex.IsMatch(entry.FullName, @"/worksheets/_rels/sheet\d+\.xml\.rels$")).ToList())
                    {
                        RemovePrinterSettingsRelationships(archive, entry.FullName);
                    }
                    foreach (ZipArchiveEntry entry in archive.Entries.Where(entry =>
                        Regex.IsMatch(entry.FullName, @"/worksheets/sheet\d+\.xml$", RegexOptions.IgnoreCase)).ToList())
                    {
                        RemovePageSetupRelationshipId(archive, entry.FullName);
                    }
                }
                // This runs after the using block has disposed the archive, which is when Update
                // mode writes the changed entries and the central directory back into the stream.
                // Calling ToArray inside the block would return the unmodified package.
                return updatedStream.ToArray();
            }
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void RemovePrinterSettingsContentTypes(object archive)
        {
            ZipArchiveEntry entry = ((ZipArchive)archive).GetEntry("[Content_Types].xml");
            if (entry == null)
            {
                return;
            }
            // Parse [Content_Types].xml and drop every Default or Override entry whose Extension
            // or ContentType mentions printerSettings, so the package lists no content type for
            // the deleted parts. The file is rewritten only when at least one entry was removed.
            XDocument xDocument;
            using (Stream entryStream = entry.Open())
            {
                xDocument = XDocument.Load(entryStream);
            }
            XNamespace xNamespace = (XNamespace)"http://schemas.openxmlformats.org/package/2006/content-types";
            bool removed = false;
            foreach (XElement item in xDocument.Root.Elements().ToList())
            {
                string extension = item.Attributes("Extension").FirstOrDefault()?.Value ?? string.Empty;
                string contentType = item.Attributes("ContentType").FirstOrDefault()?.Value ?? string.Empty;
                string partName = item.Attributes("PartName").FirstOrDefault()?.Value ?? string.Empty;
                if (extension.IndexOf("printerSettings", StringComparison.OrdinalIgnoreCase) >= 0 ||
                    contentType.IndexOf("printerSettings", StringComparison.OrdinalIgnoreCase) >= 0 ||
                    (item.Name == xNamespace + "Default" && string.Equals(partName, "bin", StringComparison.OrdinalIgnoreCase) &&
                    contentType.IndexOf("printerSettings", StringComparison.OrdinalIgnoreCase) >= 0))
                {
                    item.Remove();
                    removed = true;
                }
            }
            if (removed)
            {
                SaveXmlEntry(archive, "[Content_Types].xml", xDocument);
            }
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void RemovePrinterSettingsRelationships(object archive, object entryName)
        {
            // Remove each Relationship whose Type or Target mentions printerSettings, so no
            // relationship points at the printerSettings parts deleted earlier. The part is saved
            // back only if something was removed.
            XDocument xDocument;
            using (Stream entryStream = ((ZipArchive)archive).GetEntry((string)entryName).Open())
            {
                xDocument = XDocument.Load(entryStream);
            }
            XNamespace relationshipsNamespace = (XNamespace)"http://schemas.openxmlformats.org/package/2006/relationships";
            bool removed = false;
            foreach (XElement item in xDocument.Root.Elements(relationshipsNamespace + "Relationship").ToList())
            {
                string type = item.Attributes("Type").FirstOrDefault()?.Value ?? string.Empty;
                string target = item.Attributes("Target").FirstOrDefault()?.Value ?? string.Empty;
                if (type.IndexOf("printerSettings", StringComparison.OrdinalIgnoreCase) >= 0 || target.IndexOf("printerSettings", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    item.Remove();
                    removed = true;
                }
            }
            if (removed)
            {
                SaveXmlEntry(archive, entryName, xDocument);
            }
        }
    }
}
