using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using FCollector.DataStruct;
using FCollector.Functions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace FReport
{
    public partial class FlowResult : Form
    {
        
        /// <summary>
        /// Fills the report sheet from the loaded survey lines and form fields, then writes the
        /// same data as JSON beside the project file. Each block has its own try so a failure in
        /// one part leaves the rest of the sheet filled; lines must hold at least one entry, since
        /// the JSON part indexes lines[0] outside any try.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ISheet AssignmentValue1(IWorkbook hssfWorkbook, ISheet sheet, bool isDSG = false)
        {
            Functions.ExportJson eJson = new Functions.ExportJson();
            Functions.Basic basic = new Functions.Basic();
            try
            {
                try
                {
                    string taskPath = IFlowSys.CurProjectPath;
                    string extension = Path.GetExtension(taskPath).ToLower();
#if OTHER_REPORT_VERSION // reload of the task by another version's iFlowTask.LoadXml/LoadJson, which 035's iFlowTask does not hold (the program has loaded the task already)
                    if (extension == ".xml")
                    {
                        IFlowSys.IFowTask.LoadXml(taskPath);
                    }
                    else if (extension == ".json")
                    {
                        IFlowSys.IFowTask.LoadJson(taskPath);
                    }
#endif
                    // Convert.ToDateTime throws on an empty date before hasDate is checked, so an
                    // empty date falls to the catch, which blanks only cells 3 and 9 of row 1.
                    DateTime measureDate = Convert.ToDateTime(IFlowSys.IFowTask.measureSiteInfo.MeasureDate);
                    bool hasDate = IFlowSys.IFowTask.measureSiteInfo.MeasureDate != "";
                    // Three layouts of the date cells: online or language 1 puts month-day in cell
                    // 3 and year in cell 9, DSG puts the full date in cell 6, and the default puts
                    // year in cell 3 and month-day in cell 9.
                    if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.在线 || IFlowSys.CurrentLanguage == 1)
                    {
                        sheet.GetRow(1).GetCell(3).SetCellValue(hasDate ? measureDate.Month.ToString() + "-" + measureDate.Day.ToString() + " " : "");
                        sheet.GetRow(1).GetCell(9).SetCellValue(hasDate ? measureDate.Year.ToString() : "");
                    }
                    else if (isDSG)
                    {
                        sheet.GetRow(1).GetCell(6).SetCellValue(hasDate ? measureDate.Year.ToString() + "年" + measureDate.Month.ToString() + "月" + measureDate.Day.ToString() + "日" : "");
                    }
                    else
                    {
                        sheet.GetRow(1).GetCell(3).SetCellValue(hasDate ? measureDate.Year.ToString() : "");
                        sheet.GetRow(1).GetCell(9).SetCellValue(hasDate ? measureDate.Month.ToString() + "月" + measureDate.Day.ToString() + "日" : "");
                    }
                }
                catch
                {
                    sheet.GetRow(1).GetCell(3).SetCellValue("");
                    sheet.GetRow(1).GetCell(9).SetCellValue("");
                }

                try
                {
                    sheet.GetRow(3).GetCell(6).SetCellValue(lines[0].StartRecordTime.ToString("yyyy年MM月dd日 HH:mm:ss"));
                    sheet.GetRow(3).GetCell(22).SetCellValue(lines[lines.Count - 1].EndRecordTime.ToString("yyyy年MM月dd日 HH:mm:ss"));
                    TimeSpan recordTime = lines[lines.Count - 1].EndRecordTime - lines[0].StartRecordTime;
                    // Midpoint time is the first start plus half the total span, truncated to
                    // whole seconds; for example a 601 s span adds 300 s.
                    double midSeconds = DateTimeToSeconds(lines[0].StartRecordTime) + (int)(recordTime.TotalSeconds / 2.0);
                    sheet.GetRow(3).GetCell(38).SetCellValue(SecondsToDateTime(midSeconds).ToString("yyyy年MM月dd日 HH:mm:ss"));
                }
                catch
                {
                }

                try
                {
                    sheet.GetRow(6).GetCell(8).SetCellValue(projectPath);
                    string[] strArr = projectPath.Split('\\');
                    // The second-to-last path segment is the folder holding the project file; a
                    // path with no backslash throws and both cells are blanked.
                    sheet.GetRow(6).GetCell(32).SetCellValue(strArr[strArr.Length - 2]);
                }
                catch
                {
                    sheet.GetRow(6).GetCell(8).SetCellValue("");
                    sheet.GetRow(6).GetCell(32).SetCellValue("");
                }
                sheet.GetRow(7).GetCell(7).SetCellValue(IFlowSys.IFowTask.ParaSet.Dadcp);
                // When the send list contains this command, the frequency, cylinder and flag cells
                // are written empty instead of the current line's settings.
#if OTHER_REPORT_VERSION // receive/transmit frequency, cylinder, data flag, send info and flow mode of another version's ParaSet (and FDevices.DeviceType.CMD_xzbm): 035's ParaSet holds none of them
                if (!IFlowSys.SendCMD.Contains(FDevices.DeviceType.CMD_xzbm))
                {
                    sheet.GetRow(7).GetCell(19).SetCellValue(curLine.CurParaSet.Rx_Freq + "kHz");
                    sheet.GetRow(7).GetCell(32).SetCellValue(curLine.CurParaSet.Tx_Freq);
                    sheet.GetRow(7).GetCell(43).SetCellValue(curLine.CurParaSet.Cylinder);
                    sheet.GetRow(8).GetCell(20).SetCellValue(curLine.BackPara.DataFlag);
                    sheet.GetRow(8).GetCell(32).SetCellValue(curLine.BackPara.Send_Info);
                }
                else
                {
                    sheet.GetRow(7).GetCell(19).SetCellValue("");
                    sheet.GetRow(7).GetCell(32).SetCellValue("");
                    sheet.GetRow(7).GetCell(43).SetCellValue("");
                    sheet.GetRow(8).GetCell(20).SetCellValue("");
                    sheet.GetRow(8).GetCell(32).SetCellValue("");
                }
                sheet.GetRow(8).GetCell(5).SetCellValue(curLine.BackPara.Flow_Mode);
#endif
                sheet.GetRow(8).GetCell(43).SetCellValue(curLine.BackPara.CoeffTop);
                int count = lines.Count;
                maxDepthList.Clear();
                meanDepthList.Clear();
                maxSpeedList.Clear();
                SpeedList.Clear();
                float maxSpeed = 0;
                float meanDepth = 0;
                float maxDepth = 0;
                // The sheet has room for at most six lines; extra lines are left out of the
                // per-line rows but are still passed by count to AverageLineData1.
                int linecount = count >= 6 ? 6 : count;
                for (int i = 0; i < linecount; i++)
                {
                    FCollector.DataStruct.FSurveyLine line = lines[i];
                    sheet.GetRow(12 + i).GetCell(16).SetCellValue(line.FileName);
                    
                    IDataFormat dataFormat = hssfWorkbook.CreateDataFormat();
                    // The format is set on the cell's shared style object, so other cells using
                    // the same style also take this number format.
                    sheet.GetRow(12 + i).GetCell(8).CellStyle.DataFormat = dataFormat.GetFormat("0.0000_ ");
                    string stemp = DischargeProcess(line.summaryResult.result.QTotal.ToString("0.000"));
                    string stemp1 = DischargeProcess(line.summaryResult.result.SArea.ToString("0.000"));
                    // Start and end distances swap with direction: a left start puts Dist[0] as
                    // the start distance, otherwise Dist[1].
                    sheet.GetRow(12 + i).GetCell(8).SetCellValue(DepthProcess((line.BackPara.Leftstart == 1 ? line.BackPara.Dist[0] : line.BackPara.Dist[1]).ToString("0.000")));
                    sheet.GetRow(12 + i).GetCell(12).SetCellValue(DepthProcess((line.BackPara.Leftstart == 1 ? line.BackPara.Dist[1] : line.BackPara.Dist[0]).ToString("0.000")));
                    sheet.GetRow(21).GetCell(13 + i * 4).SetCellValue(stemp);
                    sheet.GetRow(22).GetCell(13 + i * 4).SetCellValue(stemp1);
                    // Mean velocity is discharge over area, with zero area giving 0 instead of a
                    // division by zero; for example 120.000 / 60.000 = 2.000.
                    float VAvg = (Convert.ToSingle(stemp1) > 0 ? Convert.ToSingle(stemp) / Convert.ToSingle(stemp1) : 0);
                    string VAvg1 = FlowSpeedProcess(VAvg.ToString("0.000"));
                    sheet.GetRow(23).GetCell(13 + i * 4).SetCellValue(VAvg1);
                    SpeedList.Add(VAvg1.ToDouble());
                    try
                    {
                        maxSpeed = line.summaryResult.VelWaterMax;
                        sheet.GetRow(24).GetCell(13 + i * 4).SetCellValue(FlowSpeedProcess(maxSpeed.ToString("0.000")));
                        string res2 = WidthProcess(line.summaryResult.result.Wide.ToString("0.000"));
                        sheet.GetRow(27).GetCell(13 + i * 4).SetCellValue(res2);
                        // Mean depth is area over width; any exception here resets the max speed,
                        // mean depth and max depth for this line to 0, and those zeros are what
                        // get added to the lists below.
                        meanDepth = Convert.ToSingle(stemp1) / Convert.ToSingle(res2);
                        sheet.GetRow(25).GetCell(13 + i * 4).SetCellValue(DepthProcess(meanDepth.ToString("0.000")));
                        if (line.summaryResult.WaterDepthMax > 0)
                        {
                            maxDepth = (float)line.summaryResult.WaterDepthMax;
                            sheet.GetRow(26).GetCell(13 + i * 4).SetCellValue(DepthProcess(line.summaryResult.WaterDepthMax.ToString("0.000")));
                        }
                        else
                        {
                            // A non-positive maximum depth is shown as "/" instead of a number.
                            maxDepth = 0;
                            sheet.GetRow(26).GetCell(13 + i * 4).SetCellValue("/");
                        }
                    }
                    catch (Exception ex)
                    {
                        // On failure the depth lists receive 0 for this line.
                        maxSpeed = 0;
                        meanDepth = 0;
                        maxDepth = 0;
                        Helper.LogError(ex);
                    }
                    string direction = line.BackPara.Leftstart == 1 ? Properties.Resources.LeftToRight : Properties.Resources.RightToLeft;
                    sheet.GetRow(12 + i).GetCell(4).SetCellValue(direction);

                    sheet.GetRow(12 + i).GetCell(25).SetCellValue(DischargeProcess(line.summaryResult.result.QTotal.ToString("0.000")));

                    switch (i)
                    {
                        case 0:
                            float ofolw1 = DischargeProcess(line.summaryResult.result.QTotal.ToString("0.000")).ToFloat();
                            sheet.GetRow(12).GetCell(34).SetCellValue(DischargeProcess(ofolw1.ToString("0.000")));
                            sheet.GetRow(12).GetCell(0).SetCellValue("第1次");
                            break;
                        case 1:
                            // The running pair average is read back from the cell written for line
                            // 0, so case 0 must run before case 1 on the same sheet; the same
                            // holds for cases 2/3 and 4/5.
                            float oflow11 = sheet.GetRow(12).GetCell(34).ToString().ToFloat();
                            float ofolw12 = (float)SignificantFigure(line.summaryResult.result.QTotal, 5);
                            float ofolw13 = DischargeProcess(ofolw12.ToString("0.000")).ToFloat();
                            // Average of the pair's two rounded discharges, for example (12.345 +
                            // 12.355) / 2 = 12.35; with an odd line count the last pair's cell
                            // keeps the single line's value.
                            float oflowa = (ofolw13 + oflow11) / 2f;
                            sheet.GetRow(12).GetCell(34).SetCellValue(DischargeProcess(oflowa.ToString("0.000")));
                            break;
                        case 2:
                            float ofolw2 = DischargeProcess(line.summaryResult.result.QTotal.ToString("0.000")).ToFloat();
                            sheet.GetRow(14).GetCell(34).SetCellValue(DischargeProcess(ofolw2.ToString("0.000")));
                            sheet.GetRow(14).GetCell(0).SetCellValue("第2次");
                            break;
                        case 3:
                            float oflow21 = sheet.GetRow(14).GetCell(34).ToString().ToFloat();
                            float ofolw22 = (float)SignificantFigure(line.summaryResult.result.QTotal, 5);
                            float ofolw23 = DischargeProcess(ofolw22.ToString("0.000")).ToFloat();
                            float oflowb = (ofolw23 + oflow21) / 2f;
                            sheet.GetRow(14).GetCell(34).SetCellValue(DischargeProcess(oflowb.ToString("0.000")));
                            break;
                        case 4:
                            float ofolw3 = DischargeProcess(line.summaryResult.result.QTotal.ToString("0.000")).ToFloat();
                            sheet.GetRow(16).GetCell(34).SetCellValue(DischargeProcess(ofolw3.ToString("0.000")));
                            sheet.GetRow(16).GetCell(0).SetCellValue("第3次");
                            break;
                        case 5:
                            float oflow31 = sheet.GetRow(16).GetCell(34).ToString().ToFloat();
                            float ofolw32 = (float)SignificantFigure(line.summaryResult.result.QTotal, 5);
                            float ofolw33 = DischargeProcess(ofolw32.ToString("0.000")).ToFloat();
                            float oflowc = (ofolw33 + oflow31) / 2f;
                            sheet.GetRow(16).GetCell(34).SetCellValue(DischargeProcess(oflowc.ToString("0.000")));
                            break;
                    }
                    maxSpeedList.Add(maxSpeed);
                    meanDepthList.Add(meanDepth);
                    maxDepthList.Add(maxDepth);

                }

                // Must run before the summary column is written, since the meanData fields read
                // next are expected to come from it.
                AverageLineData1(sheet, count);

                sheet.GetRow(21).GetCell(37).SetCellValue(DischargeProcess((meanData.meanFlow).ToString()));
                sheet.GetRow(22).GetCell(37).SetCellValue(DischargeProcess((meanData.meanArea).ToString()));
                sheet.GetRow(23).GetCell(37).SetCellValue(FlowSpeedProcess((meanData.meanVel).ToString()));
                sheet.GetRow(24).GetCell(37).SetCellValue(FlowSpeedProcess((meanData.maxVel).ToString()));
                sheet.GetRow(25).GetCell(37).SetCellValue(DepthProcess((meanData.meanDepth).ToString("0.000")));
                sheet.GetRow(26).GetCell(37).SetCellValue(DepthProcess((meanData.maxDepth).ToString("0.000")));
                sheet.GetRow(27).GetCell(37).SetCellValue(WidthProcess((meanData.width).ToString()));

            }
            catch (Exception ex)
            {
                Helper.LogError(ex);
            }

            sheet.GetRow(0).GetCell(0).SetCellValue(txtStation.Text);
            sheet.GetRow(1).GetCell(20).SetCellValue(txtWeather.Text);
            sheet.GetRow(1).GetCell(38).SetCellValue(txtWind.Text);
            sheet.GetRow(2).GetCell(20).SetCellValue(txtBoat.Text);
            sheet.GetRow(2).GetCell(6).SetCellValue(txtNum.Text);
            sheet.GetRow(2).GetCell(38).SetCellValue(txtComputerName.Text);
            sheet.GetRow(4).GetCell(7).SetCellValue(txtSpeed.Text + " " + txtEquipNo.Text);
            sheet.GetRow(4).GetCell(22).SetCellValue(txtFirmVer.Text);
            sheet.GetRow(4).GetCell(38).SetCellValue(txtSoftVer.Text);
            sheet.GetRow(5).GetCell(6).SetCellValue(txtGPS.Text);
            sheet.GetRow(5).GetCell(22).SetCellValue(txtHDT.Text);
            sheet.GetRow(5).GetCell(39).SetCellValue(txtDepthVer.Text);

            try
            {
                float startLevel = Convert.ToSingle(numStartWaterLevel.Value);
                // Water levels are converted into the task's current length unit before display;
                // the JSON below stores the raw, unconverted control values.
                startLevel = (float)iFlowUnit.ChangeLengthUnit(startLevel, IFlowSys.IFowTask.CurUnit.Lengthunit);
                sheet.GetRow(28).GetCell(6).SetCellValue(startLevel.ToString("0.00"));
                float correctLevel = Convert.ToSingle(numCorrectWaterLevel.Value);
                correctLevel = (float)iFlowUnit.ChangeLengthUnit(correctLevel, IFlowSys.IFowTask.CurUnit.Lengthunit);
                sheet.GetRow(28).GetCell(42).SetCellValue(correctLevel.ToString("0.00"));
                float endLevel = Convert.ToSingle(numEndWaterLevel.Value);
                endLevel = (float)iFlowUnit.ChangeLengthUnit(endLevel, IFlowSys.IFowTask.CurUnit.Lengthunit);
                sheet.GetRow(28).GetCell(19).SetCellValue(endLevel.ToString("0.00"));
                // Summing through decimal before halving keeps float-to-double noise out of the
                // two-decimal rounding; for example (10.25 + 10.30) / 2 = 10.275, rounded to 10.28
                // under away-from-zero rounding, or to the even neighbor 10.28 under Math.Round's
                // default banker's rounding.
                double averageLevel = Math.Round((double)((decimal)startLevel + (decimal)endLevel) / 2.0, 2);
                sheet.GetRow(28).GetCell(30).SetCellValue(averageLevel.ToString("0.00"));
                sheet.GetRow(30).GetCell(8).SetCellValue(txtOperator.Text);
                sheet.GetRow(30).GetCell(24).SetCellValue(txtExamination.Text);
                sheet.GetRow(30).GetCell(38).SetCellValue(txtAuthorize.Text);
                sheet.GetRow(29).GetCell(4).SetCellValue(txtRemark.Text);
            }
            catch (Exception ex)
            {
                Helper.LogError(ex);
            }

#if OTHER_REPORT_VERSION // the JSON record of another version of FReport.Functions.ExportJson (Basic.siteName/rxFreq..., Oblist.start/avgRow..., Reslist.name/line1...): 022's ExportJson classes hold other fields (id, stcd, taskid...)
            basic.siteName = "";
            basic.riverName = "";
            basic.measureNum = "";
            basic.beginTime = lines[0].StartRecordTime.ToString("yyyy年MM月dd日 HH:mm");
            basic.endTime = lines[lines.Count - 1].EndRecordTime.ToString("yyyy年MM月dd日 HH:mm");
            basic.stationCode = "";
            basic.measureMethod = "";
            basic.instrument = "";
            basic.authorize = "";
            basic.boat = txtBoat.Text;
            basic.recorder = txtComputerName.Text;
            basic.flowSpeed = txtSpeed.Text + " " + txtEquipNo.Text;
            basic.firmVersion = txtFirmVer.Text;
            basic.deviceVersion = txtSoftVer.Text;
            basic.gps = txtGPS.Text;
            basic.temperature = txtHDT.Text;
            basic.depthVersion = txtDepthVer.Text;
            string[] pathParts = projectPath.Split('\\');
            basic.siteFolder = pathParts[pathParts.Length - 2];
            basic.scanPath = projectPath;
            basic.dadcp = curLine.CurParaSet.Dadcp.ToString();
            basic.rxFreq = curLine.CurParaSet.Rx_Freq.ToString();
            basic.txFreq = curLine.CurParaSet.Tx_Freq.ToString();
            basic.cylinder = curLine.CurParaSet.Cylinder.ToString();
            basic.flowMode = curLine.BackPara.Flow_Mode.ToString();
            basic.dataFlag = curLine.BackPara.DataFlag.ToString();
            basic.sendInfo = curLine.BackPara.Send_Info.ToString();
            basic.coeffTop = curLine.BackPara.CoeffTop.ToString();
            basic.startWaterLevel = numStartWaterLevel.Value.ToString();
            basic.endWaterLevel = numEndWaterLevel.Value.ToString();
            // Reads the formatted average back from the sheet so the JSON matches the displayed
            // text exactly.
            basic.averageWaterLevel = sheet.GetRow(28).GetCell(30).ToString();
            basic.correctWaterLevel = numCorrectWaterLevel.Value.ToString();
            basic.weather = txtWeather.Text;
            basic.wind = txtWind.Text;
            TimeSpan totalTime = lines[lines.Count - 1].EndRecordTime - lines[0].StartRecordTime;
            double fp_S = DateTimeToSeconds(lines[0].StartRecordTime) + (int)(totalTime.TotalSeconds / 2.0);
            basic.measureTimeStr = SecondsToDateTime(fp_S).ToString("yyyy年MM月dd日 HH:mm");
            basic.operatr = txtOperator.Text;
            basic.remark = txtRemark.Text;
            basic.assessor = "";
            eJson.basic = basic;

            List<Functions.Oblist> f = new List<Functions.Oblist>();
            for (int i = 0; i < (lines.Count < 6 ? lines.Count : 6); i++)
            {
                Functions.Oblist obl = new Functions.Oblist();
                // Lines are paired two per average row: i = 0,1 map to row 12, i = 2,3 to row 14,
                // i = 4,5 to row 16, because integer division drops the remainder before the
                // multiply.
                int averageRow = 12 + i / 2 * 2;
                obl.start = "";
                obl.end = "";
                obl.avgRow = averageRow.ToString();
                obl.startler = lines[i].BackPara.Leftstart.ToString();
                obl.lineNum = lines[i].FileName;
                obl.flow = sheet.GetRow(12 + i).GetCell(25).ToString();
                obl.avgFlow = sheet.GetRow(averageRow).GetCell(34).ToString();
                obl.costTime = "";
                obl.disStart = sheet.GetRow(12 + i).GetCell(8).ToString();
                obl.disEnd = sheet.GetRow(12 + i).GetCell(12).ToString();
                f.Add(obl);
            }
            eJson.obList = f;

            List<Functions.Reslist> g = new List<Functions.Reslist>();
            // Seven summary rows, 21 to 27, each with six line columns spaced four apart starting
            // at 13 and the average in column 37.
            for (int i = 0; i < 7; i++)
            {
                Functions.Reslist res = new Functions.Reslist();
                res.name = "";
                res.unit = "";
                res.num = (i + 1).ToString();
                res.line1 = sheet.GetRow(21 + i).GetCell(13).ToString();
                res.line2 = sheet.GetRow(21 + i).GetCell(17).ToString();
                res.line3 = sheet.GetRow(21 + i).GetCell(21).ToString();
                res.line4 = sheet.GetRow(21 + i).GetCell(25).ToString();
                res.line5 = sheet.GetRow(21 + i).GetCell(29).ToString();
                res.line6 = sheet.GetRow(21 + i).GetCell(33).ToString();
                res.average = sheet.GetRow(21 + i).GetCell(37).ToString();
                g.Add(res);
            }
            eJson.resList = g;

            string json = JsonConvert.SerializeObject(eJson, Formatting.Indented);
            DirectoryInfo currentDir = new DirectoryInfo(Directory.GetCurrentDirectory());
            // The JSON file is named after the current working directory's folder name but placed
            // in the project file's directory, overwriting any existing file of that name.
            File.WriteAllText(Path.GetDirectoryName(Path.GetFullPath(IFlowSys.CurProjectPath)) + "\\" + Path.GetFileName(currentDir.FullName) + ".json", json);
#endif

            return sheet;

        }
    }

}
