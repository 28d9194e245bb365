using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using FCollector;
using FCollector.DataStruct;
using FSurveyLib;


namespace FReport
{
    public partial class FlowResult : Form
    {
        /// <summary>
        /// Fills the summary template in place and returns the same sheet. Labels already in the
        /// template cells are kept and the values are appended after them, so running it twice on
        /// one sheet would append the values a second time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ISheet AssignmentValueNew(XSSFWorkbook xssfWorkbook, ISheet sheet)
        {
            string txt;
            string title;
            XSSFRichTextString richTextString;
            XSSFFont fontNormal;
            XSSFFont fontWithUnderLine;
            TimeSpan flowtime;
            double timesec;
            DateTime dateTime;
            try
            {
                try
                {
                    string curProjectPath = FCollector.DataStruct.IFlowSys.CurProjectPath;
                    string ext = Path.GetExtension(curProjectPath).ToUpper();
#if OTHER_REPORT_VERSION // reload of the task by another version's readers (LoadFromXml, LoadFromGns), which no part holds (the program has loaded the task already)
                    if (ext == ".XML")
                    {
                        LoadFromXml(FCollector.DataStruct.IFlowSys.IFowTask, curProjectPath);
                    }
                    else if (ext == ".GNS")
                    {
                        LoadFromGns(FCollector.DataStruct.IFlowSys.IFowTask, curProjectPath);
                    }
#endif
                    // An empty date string makes Convert throw before anything is written, so the
                    // date cell keeps its template text.
                    DateTime MDate = Convert.ToDateTime(FCollector.DataStruct.IFlowSys.IFowTask.measureSiteInfo.MeasureDate);
                    // Both the XnAdcp device and language 1 use the plain Y/M/D form, and every
                    // other case uses the labelled Chinese form.
                    if (FCollector.DataStruct.IFlowSys.iFlowTypeDsg == iFlowTypeDsg.XnAdcp || FCollector.DataStruct.IFlowSys.CurrentLanguage == 1)
                    {
                        sheet.GetRow(1).GetCell(0).SetCellValue((FCollector.DataStruct.IFlowSys.IFowTask.measureSiteInfo.MeasureDate == "" ? "" : (MDate.Year + "/" + MDate.Month + "/" + MDate.Day)));

                    }
                    else
                    {
                        sheet.GetRow(1).GetCell(0).SetCellValue((FCollector.DataStruct.IFlowSys.IFowTask.measureSiteInfo.MeasureDate == "" ? "" : ("施测时间：" + MDate.Year + "年" + MDate.Month + "月" + MDate.Day + "日")));
                    }
                }
                catch
                {
                }
                try
                {
                    // This uses the first crossing's start time and the last crossing's end time.
                    // With no crossings, the indexing throws and the catch leaves all three times
                    // blank.
                    sheet.GetRow(3).GetCell(0).SetCellValue((sheet.GetRow(3).GetCell(0)) + lines[0].StartRecordTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    sheet.GetRow(3).GetCell(3).SetCellValue(sheet.GetRow(3).GetCell(3) + lines[lines.Count() - 1].EndRecordTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    flowtime = lines[lines.Count() - 1].EndRecordTime - lines[0].StartRecordTime;
                    // The midpoint time is the start time plus half the total span, truncated to
                    // whole seconds. Example: 10:00:00 to 10:30:45 gives 10:15:22.
                    timesec = DateTimeToSeconds(lines[0].StartRecordTime) + (int)(flowtime.TotalSeconds / 2);
                    dateTime = SecondsToDateTime(timesec);
                    sheet.GetRow(3).GetCell(6).SetCellValue((sheet.GetRow(3).GetCell(6)) + dateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                catch
                {
                }
                sheet.GetRow(6).GetCell(0).SetCellValue(sheet.GetRow(6).GetCell(0) + projectPath);
                // Takes the parent folder name of the project path. A path with no backslash
                // throws here, which aborts the rest of the outer try, including all crossing
                // data.
                string[] xmlname = projectPath.Split('\\');
                sheet.GetRow(6).GetCell(5).SetCellValue(sheet.GetRow(6).GetCell(5) + " " + xmlname[xmlname.Length - 2]);
                // In this command mode, the instrument and geometry values are blanked while each
                // cell's label is kept.
                if (FCollector.DataStruct.IFlowSys.SendCMD.Contains("SetSummaryXmlPathName"))
                {
                    sheet.GetRow(7).GetCell(0).SetCellValue((sheet.GetRow(7).GetCell(0)).ToString().Split(':')[0] + ":" + string.Empty);
                    sheet.GetRow(7).GetCell(2).SetCellValue((sheet.GetRow(7).GetCell(2)).ToString().Split(':')[0] + ":" + string.Empty);
                    sheet.GetRow(7).GetCell(4).SetCellValue((sheet.GetRow(7).GetCell(4)).ToString().Split(':')[0] + ":" + string.Empty);
                    sheet.GetRow(7).GetCell(6).SetCellValue(sheet.GetRow(7).GetCell(6) + " " + string.Empty);
                    sheet.GetRow(8).GetCell(0).SetCellValue(sheet.GetRow(8).GetCell(0) + " " + string.Empty);
                    sheet.GetRow(8).GetCell(2).SetCellValue(sheet.GetRow(8).GetCell(2) + " " + string.Empty);
                    sheet.GetRow(8).GetCell(4).SetCellValue(sheet.GetRow(8).GetCell(4) + " " + string.Empty);
                }
                else
                {
                    // The value is rounded to 2 places but formatted with 3, so the third decimal
                    // is always 0.
                    sheet.GetRow(7).GetCell(0).SetCellValue((sheet.GetRow(7).GetCell(0)).ToString().Split(' ')[0] + " " + Math.Round(FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Dadcp, 2).ToString("0.000 ") + "m");
                    // Channel width and mean water and boat speeds of the line's result (the flow solution's FlowPara.Wide,
                    // WaterPara.VMean, BoatPara.VboatMean, in m and m/s).
                    sheet.GetRow(7).GetCell(2).SetCellValue((sheet.GetRow(7).GetCell(2)).ToString().Split(' ')[0] + " " + Math.Round(curLine.summaryResult.result.Wide / 2, 2).ToString("0.000 ") + "m");
                    sheet.GetRow(7).GetCell(4).SetCellValue((sheet.GetRow(7).GetCell(4)).ToString().Split(' ')[0] + " " + Math.Round(curLine.summaryResult.result.Wide / 2, 2).ToString("0.000 ") + "m");
                    sheet.GetRow(7).GetCell(6).SetCellValue((sheet.GetRow(7).GetCell(6)) + " " + curLine.summaryResult.result.VelMean.ToString());
                    sheet.GetRow(8).GetCell(0).SetCellValue((sheet.GetRow(8).GetCell(0)) + " " + curLine.summaryResult.result.VboatMean.ToString("0.000 ") + "m/s");
#if OTHER_REPORT_VERSION // the line distances of another version's DataFileReadWriteManager, which no part holds
                    sheet.GetRow(8).GetCell(2).SetCellValue((sheet.GetRow(8).GetCell(2)) + " " + DataFileReadWriteManager.Calculateline1line2dist(curLine));
                    sheet.GetRow(8).GetCell(4).SetCellValue((sheet.GetRow(8).GetCell(4)) + " " + DataFileReadWriteManager.CalculatelineLine3dist(curLine));
#endif
                }
                sheet.GetRow(8).GetCell(6).SetCellValue((sheet.GetRow(8).GetCell(6)) + " " + curLine.BackPara.CoeffTop.ToString());

                // The lists are cleared so that an earlier report run does not leak values into
                // the averages.
                int fileNameLength = lines.Count();
                // MaxDepth / MeanDepth / MaxSpeed / MeanVelocity 先清
                maxDepthList.Clear();
                meanDepthList.Clear();
                maxSpeedList.Clear();
                SpeedList.Clear();

                float maxSpeed = 0f;
                float meanDepthV = 0f;
                float maxDepth = 0f;
                float flow_ref = 0f;
                float flowAvgStd = 0f;
                float flowAvgCom = 0f;
                float flowOffset = 0f;
                // At most six crossings are reported, and any beyond the sixth are ignored. Rows
                // 11-16 hold per-crossing details, and columns 2-7 of rows 20-26 hold per-crossing
                // statistics.
                for (int i = 0; i < (fileNameLength < 6 ? fileNameLength : 6); i++)
                {//如果测验文件少于6 无错误
                    FSurveyLine survey = lines[i];
                    sheet.GetRow(11 + i).GetCell(4).SetCellValue(survey.FileName);
                    XSSFDataFormat format = (XSSFDataFormat)xssfWorkbook.CreateDataFormat();
                    sheet.GetRow(11 + i).GetCell(2).CellStyle.DataFormat = format.GetFormat("0.000 ");
                    string SQ = DischargeProcess(survey.summaryResult.result.QTotal.ToString("#0.000"));
                    string sarea = DischargeProcess(survey.summaryResult.result.SArea.ToString("#0.000"));
                    // The start and end distances are swapped according to the starting bank, so
                    // column 2 always holds the starting-bank distance.
                    sheet.GetRow(11 + i).GetCell(2).SetCellValue(DepthProcessNew((survey.BackPara.Leftstart == 1 ? survey.BackPara.Dist[0] : survey.BackPara.Dist[1]).ToString("#0.000")));
                    sheet.GetRow(11 + i).GetCell(3).SetCellValue(DepthProcessNew((survey.BackPara.Leftstart == 1 ? survey.BackPara.Dist[1] : survey.BackPara.Dist[0]).ToString("#0.000")));

                    sheet.GetRow(20).GetCell(2 + i).SetCellValue(SQ);
                    sheet.GetRow(21).GetCell(2 + i).SetCellValue(sarea);
                    // Mean velocity is discharge divided by area, computed from the already
                    // rounded strings so the sheet stays consistent with what it shows. Example:
                    // 120.0 / 60.0 = 2.000. Zero area gives 0 instead of dividing.
                    float FlowSpeed = Convert.ToSingle(sarea) > 0 ? Convert.ToSingle(SQ) / Convert.ToSingle(sarea) : 0;


                    string speed = FlowSpeedProcess(FlowSpeed.ToString("#0.000"));//非修约

                    sheet.GetRow(22).GetCell(2 + i).SetCellValue(speed);
                    SpeedList.Add(Convert.ToSingle(speed));
                    // If reading the per-crossing maxima fails, the zeroed values are still added
                    // to the lists below, which keeps the lists aligned with the crossing index.
                    try
                    {
                        maxSpeed = survey.summaryResult.VelWaterMax;
                        sheet.GetRow(23).GetCell(2 + i).SetCellValue(FlowSpeedProcess(maxSpeed.ToString("#0.000")));
                        string width = WidthProcess(survey.summaryResult.result.Wide.ToString("#0.000"));
                        sheet.GetRow(26).GetCell(2 + i).SetCellValue(width);
                        // Mean depth is area divided by width. A zero width makes the float
                        // division infinite rather than throwing.
                        sheet.GetRow(24).GetCell(2 + i).SetCellValue(DepthProcess((Convert.ToSingle(sarea) / Convert.ToSingle(width)).ToString("#0.000")));
                        if (survey.summaryResult.WaterDepthMax > 0)
                        {
                            sheet.GetRow(25).GetCell(2 + i).SetCellValue(DepthProcess(survey.summaryResult.WaterDepthMax.ToString("#0.000")));
                        }
                        else
                        {
                            sheet.GetRow(25).GetCell(2 + i).SetCellValue("--");
                        }
                    }
                    catch (Exception ex)
                    {
                        // meanDepthV and maxDepth are never set elsewhere, so the lists receive
                        // zeros for them.
                        maxSpeed = 0;
                        meanDepthV = 0;
                        maxDepth = 0;
                        LogPrint.ErrorLog(ex);
                    }
                    string chanelroad = survey.BackPara.Leftstart == 1 ? (DFileLiterals.TXT_DESIGNATIONLEFT_SHORT + "-" + DFileLiterals.TXT_DESIGNATIONRIGHT_SHORT) : (DFileLiterals.TXT_DESIGNATIONRIGHT_SHORT + "-" + DFileLiterals.TXT_DESIGNATIONLEFT_SHORT);
                    sheet.GetRow(11 + i).GetCell(1).SetCellValue(chanelroad);
                    sheet.GetRow(11 + i).GetCell(6).SetCellValue(DischargeProcess(survey.summaryResult.result.QTotal.ToString("#0.000")));

                    //二次13-15修约
                    float numone1 = 0.0f;
                    // Crossings are paired 0-1, 2-3 and 4-5 onto rows 11, 13 and 15. An odd count
                    // leaves the last pair showing only its single rounded discharge, with no
                    // deviation check.
                    switch (i)
                    {
                        case 0:

                            flow_ref = Convert.ToSingle(DischargeProcess(survey.summaryResult.result.QTotal.ToString("#0.000")));
                            sheet.GetRow(11).GetCell(7).SetCellValue(DischargeProcess(flow_ref.ToString("#0.000")));
                            sheet.GetRow(11).GetCell(0).SetCellValue("1-2-1");
                            flowAvgStd = Convert.ToSingle(survey.summaryResult.result.QTotal.ToString("#0.000"));//原始测次的未修约流量
                            break;
                        case 1:
                            // Reads back the value the previous iteration wrote, so crossings must
                            // be processed in order and the even case must run before the odd one.
                            numone1 = Convert.ToSingle(sheet.GetRow(11).GetCell(7).ToString());//已经修约了
                            var temp = (float)survey.summaryResult.result.QTotal.SignificantFigure(5);//5:指定要保留的有效数字位数
                            flow_ref = Convert.ToSingle(DischargeProcess(temp.ToString("#0.000")));
                            // Averages the rounded first crossing, read back from the sheet, with
                            // the second crossing rounded to 5 significant figures. For example,
                            // 123.456 and 124.444 are averaged into column 7 of the pair's row.
                            // The first crossing's value is overwritten by this average.
                            flow_ref = (flow_ref + numone1) / 2;//修约后的流量--平均值
                            sheet.GetRow(11).GetCell(7).SetCellValue(DischargeProcess(flow_ref.ToString("#0.000")));//修约后的平均流量

                            flowAvgCom = Convert.ToSingle(survey.summaryResult.result.QTotal.ToString("#0.000"));//第二次原始测次的流量

                            flowOffset = (flowAvgStd + flowAvgCom) / 2;
                            // Each crossing's relative deviation from the pair mean, using
                            // unrounded discharges. Example: 100.000 and 110.000 give a mean of
                            // 105, so each deviates by 5/105 ≈ 0.0476 and no flag is set. For 100
                            // and 112 each deviates by 6/106 ≈ 0.0566 and the pair is flagged. A
                            // zero pair mean divides by zero and gives NaN or infinity instead of
                            // throwing.
                            float flow1 = Convert.ToSingle(Math.Abs((flowAvgStd - flowOffset) / flowOffset));
                            float flow2 = Convert.ToSingle(Math.Abs((flowAvgCom - flowOffset) / flowOffset));
                            if (flow1 > 0.05 || flow2 > 0.05)//超过0.05 出对比失败
                            {
                                sheet.GetRow(11).GetCell(8).SetCellValue(mAnonymousClassTextFile1.AnonymousClassString(8));
                            }
                            break;
                        case 2:
                            flow_ref = Convert.ToSingle(DischargeProcess(survey.summaryResult.result.QTotal.ToString("#0.000")));
                            sheet.GetRow(13).GetCell(7).SetCellValue(DischargeProcess(flow_ref.ToString("#0.000")));
                            sheet.GetRow(13).GetCell(0).SetCellValue("2-3-2");
                            flowAvgStd = Convert.ToSingle(survey.summaryResult.result.QTotal.ToString("#0.000"));//原始测次的未修约流量
                            break;
                        case 3:
                            numone1 = Convert.ToSingle(sheet.GetRow(13).GetCell(7).ToString());//已经修约了
                            var temp1 = (float)survey.summaryResult.result.QTotal.SignificantFigure(5);//5:指定要保留的有效数字位数
                            flow_ref = Convert.ToSingle(DischargeProcess(temp1.ToString("#0.000")));
                            flow_ref = (flow_ref + numone1) / 2;//修约后的流量--平均值
                            sheet.GetRow(13).GetCell(7).SetCellValue(DischargeProcess(flow_ref.ToString("#0.000")));//修约后的平均流量
                            flowAvgCom = Convert.ToSingle(survey.summaryResult.result.QTotal.ToString("#0.000"));//第二次原始测次的流量

                            flowOffset = (flowAvgStd + flowAvgCom) / 2;
                            float flow12 = Convert.ToSingle(Math.Abs((flowAvgStd - flowOffset) / flowOffset));
                            float flow22 = Convert.ToSingle(Math.Abs((flowAvgCom - flowOffset) / flowOffset));
                            if (flow12 > 0.05 || flow22 > 0.05)//超过0.05 出对比失败
                            {
                                sheet.GetRow(13).GetCell(8).SetCellValue(mAnonymousClassTextFile1.AnonymousClassString(8));
                            }
                            break;
                        case 4:
                            flow_ref = Convert.ToSingle(DischargeProcess(survey.summaryResult.result.QTotal.ToString("#0.000")));
                            sheet.GetRow(15).GetCell(7).SetCellValue(DischargeProcess(flow_ref.ToString("#0.000")));
                            sheet.GetRow(15).GetCell(0).SetCellValue("3-4-1");
                            flowAvgStd = Convert.ToSingle(survey.summaryResult.result.QTotal.ToString("#0.000"));//原始测次的未修约流量
                            break;
                        case 5:
                            numone1 = Convert.ToSingle(sheet.GetRow(15).GetCell(7).ToString());//已经修约了
                            var temp2 = (float)survey.summaryResult.result.QTotal.SignificantFigure(5);//5:指定要保留的有效数字位数
                            flow_ref = Convert.ToSingle(DischargeProcess(temp2.ToString("#0.000")));
                            flow_ref = (flow_ref + numone1) / 2;//修约后的流量--平均值
                            sheet.GetRow(15).GetCell(7).SetCellValue(DischargeProcess(flow_ref.ToString("#0.000")));//修约后的平均流量
                            flowAvgCom = Convert.ToSingle(survey.summaryResult.result.QTotal.ToString("#0.000"));//第二次原始测次的流量

                            flowOffset = (flowAvgStd + flowAvgCom) / 2;
                            float flow13 = Convert.ToSingle(Math.Abs((flowAvgStd - flowOffset) / flowOffset));
                            float flow23 = Convert.ToSingle(Math.Abs((flowAvgCom - flowOffset) / flowOffset));
                            if (flow13 > 0.05 || flow23 > 0.05)//超过0.05 出对比失败
                            {
                                sheet.GetRow(15).GetCell(8).SetCellValue(mAnonymousClassTextFile1.AnonymousClassString(8));
                            }
                            break;
                    }
                    maxSpeedList.Add(maxSpeed);
                    meanDepthList.Add(meanDepthV);
                    maxDepthList.Add(maxDepth);
                }


                // This is expected to fill meanData from all crossings. Its fields are then
                // rounded with the same helpers as the per-crossing columns.
                AverageLineDataNew(sheet, fileNameLength);
                sheet.GetRow(20).GetCell(8).SetCellValue(DischargeProcess(meanData.meanFlow.ToString()));
                sheet.GetRow(21).GetCell(8).SetCellValue(DischargeProcess(meanData.meanArea.ToString()));
                sheet.GetRow(22).GetCell(8).SetCellValue(FlowSpeedProcess(meanData.meanVel.ToString()));
                sheet.GetRow(23).GetCell(8).SetCellValue(FlowSpeedProcess(meanData.maxVel.ToString()));
                sheet.GetRow(25).GetCell(8).SetCellValue(DepthProcess(meanData.maxDepth.ToString()));
                sheet.GetRow(26).GetCell(8).SetCellValue(WidthProcess(meanData.width.ToString()));
                // Mean depth is recomputed from the rounded area and width on the sheet, so the
                // displayed ratio matches. With zero width, the value left by AverageLineDataNew
                // is kept.
                if (Convert.ToSingle(sheet.GetRow(26).GetCell(8).ToString()) != 0)
                {
                    meanData.meanDepth = Convert.ToSingle(sheet.GetRow(21).GetCell(8).ToString()) / Convert.ToSingle(sheet.GetRow(26).GetCell(8).ToString());
                }
                sheet.GetRow(24).GetCell(8).SetCellValue(DepthProcess(meanData.meanDepth.ToString()));
            }
            catch (Exception ex)
            {
                LogPrint.ErrorLog(ex);
            }

            // The title runs outside the try, so it is styled even if data filling failed. The
            // padded station name gets underlined 16-point 宋体, and the template title after it
            // keeps the same font without the underline.
            txt = " " + txtStation.Text + " ";
            title = sheet.GetRow(0).GetCell(0).ToString();
            richTextString = new XSSFRichTextString(txt + title);
            fontNormal = (XSSFFont)xssfWorkbook.CreateFont();
            fontNormal.FontHeightInPoints = 16;
            fontNormal.FontName = "宋体";
            // The ranges split at txt.Length, with the station name covering [0, len) and the
            // title covering [len, end), so the two fonts never overlap.
            richTextString.ApplyFont(txt.Length, richTextString.Length, fontNormal);
            fontWithUnderLine = (XSSFFont)xssfWorkbook.CreateFont();
            fontWithUnderLine.FontHeightInPoints = 16;
            fontWithUnderLine.FontName = "宋体";
            fontWithUnderLine.Underline = FontUnderlineType.Single;
            richTextString.ApplyFont(0, txt.Length, fontWithUnderLine);
            sheet.GetRow(0).GetCell(0).SetCellValue(richTextString);

            sheet.GetRow(1).GetCell(3).SetCellValue(sheet.GetRow(1).GetCell(3) + " " + txtWeather.Text);
            sheet.GetRow(1).GetCell(6).SetCellValue(sheet.GetRow(1).GetCell(6) + " " + txtWind.Text);
            sheet.GetRow(2).GetCell(0).SetCellValue(sheet.GetRow(2).GetCell(0) + " " + txtNum.Text);
            sheet.GetRow(2).GetCell(3).SetCellValue(sheet.GetRow(2).GetCell(3) + " " + txtBoat.Text);
            sheet.GetRow(2).GetCell(6).SetCellValue(sheet.GetRow(2).GetCell(6) + " " + txtComputerName.Text);
            sheet.GetRow(4).GetCell(0).SetCellValue(sheet.GetRow(4).GetCell(0) + txtSpeed.Text + " " + txtEquipNo.Text);
            sheet.GetRow(4).GetCell(3).SetCellValue(sheet.GetRow(4).GetCell(3) + " " + txtFirmVer.Text);
            sheet.GetRow(4).GetCell(6).SetCellValue(sheet.GetRow(4).GetCell(6) + " " + txtSoftVer.Text);
            sheet.GetRow(5).GetCell(0).SetCellValue(sheet.GetRow(5).GetCell(0) + txtGPS.Text);
            sheet.GetRow(5).GetCell(3).SetCellValue(sheet.GetRow(5).GetCell(3) + txtHDT.Text);
            sheet.GetRow(5).GetCell(6).SetCellValue(sheet.GetRow(5).GetCell(6) + txtDepthVer.Text);

            try
            {
                // Water levels are converted to the task's current unit. A zero value means the
                // level was not entered and its cell keeps its template text.
                float startLevel = Convert.ToSingle(numStartWaterLevel.Value);
                startLevel = (float)startLevel.GetValueByUnit(FCollector.DataStruct.IFlowSys.IFowTask.CurUnit);
                if (startLevel != 0)
                {
                    // Only the label before the first space is kept, replacing any earlier value
                    // in the cell.
                    sheet.GetRow(27).GetCell(0).SetCellValue(((sheet.GetRow(27).GetCell(0)).ToString().Split(' '))[0] + startLevel.ToString() + "m");
                }
                float correctLevel = Convert.ToSingle(numCorrectWaterLevel.Value);
                correctLevel = (float)correctLevel.GetValueByUnit(FCollector.DataStruct.IFlowSys.IFowTask.CurUnit);
                if (correctLevel != 0)
                {
                    sheet.GetRow(27).GetCell(6).SetCellValue(((sheet.GetRow(27).GetCell(6)).ToString().Split(' '))[0] + Math.Round(correctLevel, 2).ToString("0.000 ") + "m");
                }
                float endLevel = Convert.ToSingle(numEndWaterLevel.Value);
                endLevel = (float)endLevel.GetValueByUnit(FCollector.DataStruct.IFlowSys.IFowTask.CurUnit);
                if (endLevel != 0)
                {
                    sheet.GetRow(27).GetCell(2).SetCellValue(((sheet.GetRow(27).GetCell(2)).ToString().Split(' '))[0] + endLevel.ToString() + "m");
                }
                // An entered average takes precedence. Otherwise the average is computed only when
                // both start and end levels are set. Example: 12.34 and 12.50 give 12.42.
                if (numAveragerWaterLevel.Value != 0)
                {
                    float averageLevel = Convert.ToSingle(numAveragerWaterLevel.Value);
                    averageLevel = (float)averageLevel.GetValueByUnit(FCollector.DataStruct.IFlowSys.IFowTask.CurUnit);
                    sheet.GetRow(27).GetCell(4).SetCellValue(((sheet.GetRow(27).GetCell(4)).ToString().Split(' '))[0] + Math.Round(averageLevel, 2).ToString("#0.00") + "m");
                }
                else if (startLevel != 0 && endLevel != 0)
                {
                    double averagezero = Math.Round(((startLevel + endLevel) / 2f), 2);
                    if (averagezero != 0)
                    {
                        sheet.GetRow(27).GetCell(4).SetCellValue(((sheet.GetRow(27).GetCell(4)).ToString().Split(' '))[0] + averagezero.ToString("#0.00") + "m");
                    }
                }
                sheet.GetRow(29).GetCell(0).SetCellValue(sheet.GetRow(29).GetCell(0) + txtOperator.Text);
                sheet.GetRow(29).GetCell(3).SetCellValue(sheet.GetRow(29).GetCell(3) + txtExamination.Text);
                sheet.GetRow(29).GetCell(6).SetCellValue(sheet.GetRow(29).GetCell(6) + txtAuthorize.Text);
                sheet.GetRow(28).GetCell(0).SetCellValue(sheet.GetRow(28).GetCell(0) + txtRemark.Text);
            }
            catch (Exception ex)
            {
                LogPrint.ErrorLog(ex);
            }

            return sheet;
        }
    }
}
