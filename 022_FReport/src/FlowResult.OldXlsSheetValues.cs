using FCollector.DataStruct;
using FSurveyLib;
using Newtonsoft.Json;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using static FCollector.DataStruct.IFlowSys;
using DataTable = System.Data.DataTable;
using ParameterDirection = System.Data.ParameterDirection;
using Task = System.Threading.Tasks.Task;

namespace FReport
{
    public partial class FlowResult : Form
    {
#if OTHER_REPORT_VERSION // AssignmentValue (nothing calls it): the .xls layout of another version (iFlowInfo.ResultData/SpeedH/ChangeAngle, ParaSet.BoatSpd/MMdist..., iFlowTask.SaveMutiTask, transfer) that no part holds
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ISheet AssignmentValue(HSSFWorkbook hssfWorkbook, ISheet sheet)
        {
            string maxWidthText = "";

            TimeSpan ts;
            List<float> curWidthList;

            try
            {
                try
                {
                    // The current task is saved in the format matching the project file extension
                    // before the report is filled; any other extension saves nothing.
                    string _pp = IFlowSys.CurProjectPath;
                    string ext = Path.GetExtension(_pp);
                    if (ext.Equals(".FMDAT"))
                    {
                        IFlowSys.IFowTask.SaveMutiTask(_pp);
                    }
                    else if (ext.Equals(".IFDAT"))
                    {
                        IFlowSys.IFowTask.SaveCurTask(_pp);
                    }

                    // An empty or malformed MeasureDate throws here; the catch below then blanks
                    // the year and month-day cells instead of failing the report.
                    var measureDT = Convert.ToDateTime(IFowTask.measureSiteInfo.MeasureDate);

                    sheet.GetRow(1).GetCell(3).SetCellValue(IFowTask.measureSiteInfo.MeasureDate == "" ? "" : measureDT.Year.ToString());  //年
                    sheet.GetRow(1).GetCell(9).SetCellValue(IFowTask.measureSiteInfo.MeasureDate == "" ? "" : measureDT.Month + "月" + measureDT.Day + "日"); //月日
                }
                catch
                {
                    sheet.GetRow(1).GetCell(3).SetCellValue("");  //年
                    sheet.GetRow(1).GetCell(9).SetCellValue("");  //月日
                }

                // Any missing pass or record skips all three time cells silently.
                try
                {
                    sheet.GetRow(3).GetCell(6).SetCellValue(SecondsToDateTime(lines[0].iFlowRecordList[0].ResultData.StartTime));
                    sheet.GetRow(3).GetCell(22).SetCellValue(SecondsToDateTime(lines[lines.Count - 1].iFlowRecordList[lines[lines.Count - 1].iFlowRecordList.Count - 1].ResultData.CurTime));
                    // Survey span runs from the first record's StartTime of the first pass to the
                    // last record's CurTime of the last pass. The middle time is start plus half
                    // the span in whole seconds; for example, a 601 s span gives start + 300.
                    ts = SecondsToDateTime(lines[lines.Count - 1].iFlowRecordList[lines[lines.Count - 1].iFlowRecordList.Count - 1].ResultData.CurTime) - SecondsToDateTime(lines[0].iFlowRecordList[0].ResultData.StartTime);
                    sheet.GetRow(3).GetCell(38).SetCellValue(SecondsToDateTime(lines[0].iFlowRecordList[0].ResultData.StartTime + (int)(ts.TotalSeconds / 2.0)));
                }
                catch
                {
                }

                sheet.GetRow(6).GetCell(8).SetCellValue(projectPath);
                // The second-to-last path segment is written as the folder name. A path with no
                // backslash makes the index -1 and throws, which the outer catch reports.
                string[] pp = projectPath.Split(new char[] { '\\' });
                sheet.GetRow(6).GetCell(32).SetCellValue(pp[pp.Length - 2]);
                sheet.GetRow(7).GetCell(7).SetCellValue(FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Dadcp);
                sheet.GetRow(7).GetCell(19).SetCellValue(Math.Round(curLine.BackPara.BoatSpd, 2));
                sheet.GetRow(7).GetCell(32).SetCellValue((int)Math.Round(curLine.BackPara.CoeffBottom, 0));
                sheet.GetRow(7).GetCell(43).SetCellValue(Math.Round(curLine.BackPara.MMdist, 2));
                sheet.GetRow(8).GetCell(5).SetCellValue(Math.Round(curLine.BackPara.MMangle, 2));
                sheet.GetRow(8).GetCell(20).SetCellValue(curLine.BackPara.MmgSite);
                sheet.GetRow(8).GetCell(32).SetCellValue(curLine.BackPara.MagnVar);
                sheet.GetRow(8).GetCell(43).SetCellValue(curLine.BackPara.CoeffTop);

                int count = lines.Count;
                maxDepthList.Clear();
                meanDepthList.Clear();
                maxSpeedList.Clear();

                float maxSpeed = 0.0f;
                float currentArea = 0.0f;
                float maxDepth = 0.0f;

                // At most six passes are written; the sheet has six pass rows (12..17) and six
                // four-column groups starting at column 13, so extra lines are ignored. Zero lines
                // leaves every pass cell untouched.
                for (int i = 0; i < (count < 6 ? count : 6); i++)
                {
                    FSurveyLine line = lines[i];

                    sheet.GetRow(12 + i).GetCell(16).SetCellValue(line.FileName);

                    // 设置日期格式
                    IDataFormat format = hssfWorkbook.CreateDataFormat();
                    // The date format is set on the cell's current style object, so every cell
                    // sharing that style gets the same format.
                    sheet.GetRow(12 + i).GetCell(8).CellStyle.DataFormat = format.GetFormat("yyyy年mm月dd日 hh时mm分ss秒");
                    //计算估计值
                    string QValue = DischargeProcess(line.iFlowRecordList[line.iFlowRecordList.Count - 1].ResultData.QTotal.ToString("f6"));
                    //计算Area
                    string AreaValue = DischargeProcess(line.iFlowRecordList[line.iFlowRecordList.Count - 1].ResultData.SArea.ToString("f6"));

                    // Near and far bank depths swap with the start bank: Leftstart 1 takes Dist[0]
                    // as near, otherwise Dist[1].
                    sheet.GetRow(12 + i).GetCell(8).SetCellValue(DepthProcess((line.BackPara.Leftstart == 1 ? line.BackPara.Dist[0] : line.BackPara.Dist[1]).ToString("f6")));      //近岸处深度
                    sheet.GetRow(12 + i).GetCell(12).SetCellValue(DepthProcess((line.BackPara.Leftstart == 1 ? line.BackPara.Dist[1] : line.BackPara.Dist[0]).ToString("f6")));     //远岸处深度
                    sheet.GetRow(21).GetCell(13 + i * 4).SetCellValue(QValue);      //流量
                    sheet.GetRow(22).GetCell(13 + i * 4).SetCellValue(AreaValue);      //Area

                    // Mean velocity is discharge over area, guarded so a zero or negative area
                    // gives 0 instead of a division by zero. For example, Q 150 and area 300 give
                    // 0.5.
                    float calcuVelociy = Convert.ToSingle(AreaValue) > 0.0f ? Convert.ToSingle(QValue) / Convert.ToSingle(AreaValue) : 0.0f;

                    string VelocityValue = FlowSpeedProcess(calcuVelociy.ToString("f6"));      //平均流速

                    sheet.GetRow(23).GetCell(13 + i * 4).SetCellValue(VelocityValue);      //平均流速

                    SpeedList.Add(Convert.ToDecimal(VelocityValue));

                    try
                    {
                        //计算最大流速
                        maxSpeed = (float)CaculateMaxVelocity(line.iFlowRecordList.Where(x => x.SpeedH <= 3840 && x.SpeedH >= -3840).Select(x => x.ResultData).ToList());
                        sheet.GetRow(24).GetCell(13 + i * 4).SetCellValue(FlowSpeedProcess(maxSpeed.ToString("f6")));      //最大流速

                        maxWidthText = WidthProcess(line.iFlowRecordList[line.iFlowRecordList.Count - 1].ResultData.Wide.ToString("f6"));      //宽
                        sheet.GetRow(27).GetCell(13 + i * 4).SetCellValue(maxWidthText);      //宽
                        // Mean depth is area divided by the width text. A zero width gives
                        // infinity or NaN as a float rather than an exception, and that text is
                        // then passed to DepthProcess.
                        sheet.GetRow(25).GetCell(13 + i * 4).SetCellValue(DepthProcess((Convert.ToSingle(AreaValue) / Convert.ToSingle(maxWidthText)).ToString("f6")));      //平均深度;

                        // Only records with ChangeAngle up to 1 are considered, and the largest
                        // mean depth (Hmean) among them goes to the maximum-depth cell. If none
                        // qualify, the cell is blanked.
                        curWidthList = line.iFlowRecordList.Where(item => item.ChangeAngle <= 1)
                                                                 .Select(item => item.ResultData.Hmean).ToList();

                        if (curWidthList.Count > 0)
                        {
                            maxDepth = curWidthList.Max();
                            sheet.GetRow(26).GetCell(13 + i * 4).SetCellValue(DepthProcess(maxDepth.ToString("f6")));      //最大深度
                        }
                        else
                        {
                            sheet.GetRow(26).GetCell(13 + i * 4).SetCellValue("");
                        }
                    }
                    catch (Exception ex)
                    {
                        maxSpeed = 0.0f;
                        currentArea = 0.0f;
                        maxDepth = 0.0f;

                        MessageBox.Show(ex.Message);
                    }

                    string curDir = line.BackPara.Leftstart == 1 ? LeftStart_1() : RightStart_1();
                    sheet.GetRow(12 + i).GetCell(4).SetCellValue(curDir);      //批次方式

                    sheet.GetRow(12 + i).GetCell(25).SetCellValue(DischargeProcess(line.iFlowRecordList[line.iFlowRecordList.Count - 1].ResultData.QTotal.ToString("f6")));

                    float totalFlow = 0.00f;

                    // Passes are paired: even i writes the first value into the group row (12, 14,
                    // 16), odd i reads it back from that cell and overwrites it with the mean of
                    // the two. This relies on the even pass running first in the same call; an odd
                    // pass alone would parse whatever the template holds in that cell.
                    switch (i)
                    {
                        case 0:
                            totalFlow = Convert.ToSingle(DischargeProcess(line.iFlowRecordList[line.iFlowRecordList.Count - 1].ResultData.QTotal.ToString("f6")));
                            sheet.GetRow(12).GetCell(34).SetCellValue(DischargeProcess(totalFlow.ToString("f6")));
                            sheet.GetRow(12).GetCell(0).SetCellValue("怀化1#垂线");
                            break;
                        case 1:
                            // The previous value is read back from the cell text, so it carries
                            // the rounding already applied by DischargeProcess. For example, 120.4
                            // and 121.0 give (120.4 + 121.0) / 2 = 120.7 before rounding again.
                            float preVal = Convert.ToSingle(sheet.GetRow(12).GetCell(34).ToString());
                            totalFlow = Convert.ToSingle(DischargeProcess(Convert.ToSingle(SignificantFigure(line.iFlowRecordList[line.iFlowRecordList.Count - 1].ResultData.QTotal, 5)).ToString("f6")));
                            totalFlow = (totalFlow + preVal) / 2;
                            sheet.GetRow(12).GetCell(34).SetCellValue(DischargeProcess(totalFlow.ToString("f6")));
                            break;
                        case 2:
                            totalFlow = Convert.ToSingle(DischargeProcess(line.iFlowRecordList[line.iFlowRecordList.Count - 1].ResultData.QTotal.ToString("f6")));
                            sheet.GetRow(14).GetCell(34).SetCellValue(DischargeProcess(totalFlow.ToString("f6")));
                            sheet.GetRow(14).GetCell(0).SetCellValue("怀化2#垂线");
                            break;
                        case 3:
                            preVal = Convert.ToSingle(sheet.GetRow(14).GetCell(34).ToString());
                            totalFlow = Convert.ToSingle(DischargeProcess(Convert.ToSingle(SignificantFigure(line.iFlowRecordList[line.iFlowRecordList.Count - 1].ResultData.QTotal, 5)).ToString("f6")));
                            totalFlow = (totalFlow + preVal) / 2;
                            sheet.GetRow(14).GetCell(34).SetCellValue(DischargeProcess(totalFlow.ToString("f6")));
                            break;
                        case 4:
                            totalFlow = Convert.ToSingle(DischargeProcess(line.iFlowRecordList[line.iFlowRecordList.Count - 1].ResultData.QTotal.ToString("f6")));
                            sheet.GetRow(16).GetCell(34).SetCellValue(DischargeProcess(totalFlow.ToString("f6")));
                            sheet.GetRow(16).GetCell(0).SetCellValue("怀化3#垂线");
                            break;
                        case 5:
                            preVal = Convert.ToSingle(sheet.GetRow(16).GetCell(34).ToString());
                            totalFlow = Convert.ToSingle(DischargeProcess(Convert.ToSingle(SignificantFigure(line.iFlowRecordList[line.iFlowRecordList.Count - 1].ResultData.QTotal, 5)).ToString("f6")));
                            totalFlow = (totalFlow + preVal) / 2;
                            sheet.GetRow(16).GetCell(34).SetCellValue(DischargeProcess(totalFlow.ToString("f6")));
                            break;
                    }

                    // These three lists are cleared before the loop and filled once per pass, so
                    // their count equals the number of passes written, at most six.
                    maxSpeedList.Add(maxSpeed);

                    // currentArea is never set inside the loop, so this list gets 0 for every
                    // pass.
                    meanDepthList.Add(currentArea);

                    maxDepthList.Add(maxDepth);
                }

                // AverageLineData runs after all passes, so the row 21-27 means written next come
                // from meanData as it fills it for this pass count.
                AverageLineData(sheet, count);

                sheet.GetRow(21).GetCell(37).SetCellValue(DischargeProcess(meanData.meanFlow.ToString()));      //平均流量
                sheet.GetRow(22).GetCell(37).SetCellValue(DischargeProcess(meanData.meanArea.ToString()));      //平均断面面积
                sheet.GetRow(23).GetCell(37).SetCellValue(FlowSpeedProcess(meanData.meanVel.ToString()));      //平均断面流速
                sheet.GetRow(24).GetCell(37).SetCellValue(FlowSpeedProcess(meanData.maxVel.ToString()));      //最大断面流速
                sheet.GetRow(25).GetCell(37).SetCellValue(DepthProcess(meanData.meanDepth.ToString()));      //平均深度
                sheet.GetRow(26).GetCell(37).SetCellValue(DepthProcess(meanData.maxDepth.ToString()));      //最大深度
                sheet.GetRow(27).GetCell(37).SetCellValue(WidthProcess(meanData.width.ToString()));      //宽度
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // Form fields are written after the outer catch, so they still appear when the survey
            // data part fails.
            sheet.GetRow(0).GetCell(0).SetCellValue(txtStation.Text);

            sheet.GetRow(5).GetCell(6).SetCellValue(txtGPS.Text);
            sheet.GetRow(2).GetCell(20).SetCellValue(txtBoat.Text);
            sheet.GetRow(5).GetCell(22).SetCellValue(txtHDT.Text);
            sheet.GetRow(1).GetCell(20).SetCellValue(txtWeather.Text);
            sheet.GetRow(4).GetCell(7).SetCellValue($"{txtSpeed.Text}m/s {txtEquipNo.Text}");
            sheet.GetRow(5).GetCell(39).SetCellValue(txtDepthVer.Text);
            sheet.GetRow(2).GetCell(6).SetCellValue(txtNum.Text);
            sheet.GetRow(2).GetCell(38).SetCellValue(txtComputerName.Text);
            sheet.GetRow(1).GetCell(38).SetCellValue(txtWind.Text);
            sheet.GetRow(4).GetCell(22).SetCellValue(txtFirmVer.Text);
            sheet.GetRow(4).GetCell(38).SetCellValue(txtSoftVer.Text);

            try
            {
                float startWater = Convert.ToSingle(numStartWaterLevel.Value);
                float endWater = Convert.ToSingle(numEndWaterLevel.Value);
                float correctWater = Convert.ToSingle(numCorrectWaterLevel.Value);

                // Levels are entered in metres and converted to the task's current unit before
                // writing. A value of 0 means not entered and leaves a blank cell.
                startWater = (float)transfer.From_m_To(startWater, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit);
                endWater = (float)transfer.From_m_To(endWater, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit);
                correctWater = (float)transfer.From_m_To(correctWater, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit);

                sheet.GetRow(28).GetCell(6).SetCellValue(startWater == 0 ? "" : startWater.ToString());
                sheet.GetRow(28).GetCell(19).SetCellValue(endWater == 0 ? "" : endWater.ToString());

                // An explicit average level wins. Otherwise, when both start and end levels are
                // given, their mean is rounded to 2 places and shown with 3 decimals, e.g. 10.0
                // and 10.25 give 10.13, shown as "10.130".
                if (numAveragerWaterLevel.Value != 0)
                {
                    float averageWater = Convert.ToSingle(numAveragerWaterLevel.Value);
                    averageWater = (float)transfer.From_m_To(averageWater, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit);
                    sheet.GetRow(28).GetCell(30).SetCellValue(averageWater.ToString());
                }
                else if (startWater != 0 && endWater != 0)
                {
                    double averageWater = Math.Round((startWater + endWater) / 2, 2);
                    sheet.GetRow(28).GetCell(30).SetCellValue(averageWater == 0 ? "" : averageWater.ToString("f3"));
                }
                else
                {
                    sheet.GetRow(28).GetCell(30).SetCellValue("");
                }

                sheet.GetRow(28).GetCell(42).SetCellValue(correctWater == 0 ? "" : correctWater.ToString());

                sheet.GetRow(30).GetCell(24).SetCellValue(txtExamination.Text);      //检查日期
                sheet.GetRow(30).GetCell(8).SetCellValue(txtOperator.Text);      //操作者
                sheet.GetRow(30).GetCell(38).SetCellValue(txtAuthorize.Text);      //审查者

                sheet.GetRow(29).GetCell(4).SetCellValue(txtRemark.Text);      //备注
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            return sheet;
        }
#endif
    }
}
