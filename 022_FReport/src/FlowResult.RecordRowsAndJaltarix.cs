using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using FCollector;
using FCollector.DataStruct;
using FCollector.Functions;
using FReport.Functions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;


namespace FReport
{
    /// <summary>
    ///     流量结果页
    /// </summary>
    public partial class FlowResult : Form
    {
        #region Methods

#if OTHER_REPORT_VERSION // AssignmentValue1() (only WriteInformation1, itself unused, calls it): record rows of another version (curLine.Enz ensemble header, ReportType texts) that no part holds
        /// <summary>
        ///     赋值通用部分
        /// </summary>
        /// <returns>通用部分string的list</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string[] AssignmentValue1()
        {
            // Returns an empty array when there are no transects or no current transect. Every
            // later step indexes lines[0], lines[lines.Count - 1] and curLine, so this guard must
            // stay first.
            var list = new List<string>();
            if (lines.Count <= 0 || curLine == null)
                return list.ToArray();

            #region 统计

            list.AddRange(StationInfo(curLine.StartRecordTime.ToString(ReportType.formatYMd), txtWeather.Text, txtStation.Text,
                IFlowSys.IFowTask.measureSiteInfo.SiteNumber));
            list.AddRange(CalInfos(txtWind.Text, txtNum.Text, IFlowSys.IFowTask.measureSiteInfo.InstallationMethod,
                txtComputerName.Text));

            // Half of the span from the first transect's start to the last transect's end, added
            // to the first start, gives the middle time. Example: a start at 10:00:00 and an end
            // at 10:40:10 give a span of 2410 s; half is 1205 s after truncation to int, so the
            // middle time is 10:20:05.
            var datetimenow = lines[lines.Count - 1].EndRecordTime.Subtract(lines[0].StartRecordTime);
            var seconds = DateTimeToSeconds(lines[0].StartRecordTime) + (int)(datetimenow.TotalSeconds / 2);
            var middleTime = SecondsToDateTime(seconds);

            string modName;
            // A Beamflag of 0 selects one mode name; any other value selects the other.
            if (IFlowSys.IFowTask.SysPara.Beamflag == 0) modName = ReportType.barzh;
            else modName = ReportType.basin;

            list.AddRange(TimeInfo(modName, lines[0].StartRecordTime.ToString(ReportType.aplusbt),
                lines[lines.Count - 1].EndRecordTime.ToString(ReportType.aplusbt), middleTime.ToString(ReportType.aplusbt)));

            var softVer = txtSoftVer.Text;
            // When the version text has at least two matches, it is cut at the second one. With
            // fewer matches, or a null result, the full text is kept.
            var indexes = FMath.AllIndexesOf(softVer, "");
            if (indexes != null && indexes.Count >= 2)
                softVer = softVer.Substring(0, indexes[1]);
            list.AddRange(VersionInfo("", txtFirmVer.Text, softVer, txtGPS.Text));
            list.AddRange(CDTab(txtHDT.Text, txtDepthVer.Text, txtSpeed.Text, ""));

            // Each value is a transect's end time minus its start time, in milliseconds. Average
            // throws on an empty sequence, which the guard at the top rules out.
            var values = lines.Select(line => line.EndRecordTime.Subtract(line.StartRecordTime).TotalMilliseconds).ToArray();
            var projectFile = new FileInfo(IFlowSys.CurProjectPath);
            var average = values.Average();
            list.AddRange(FileInfos(average.ToString(), projectFile.Length.ToString(), projectFile.Name, ""));

            list.AddRange(SurveyCondition("", IFlowSys.IFowTask.ReferType.ToString(),
                IFlowSys.IFowTask.ParaSet.DepthFlag.ToString(), IFlowSys.IFowTask.ParaSet.Dadcp.ToString()));
            list.AddRange(AttitudeInfo(curLine.Enz.Header.Sensor.pitch.ToString(), curLine.Enz.Header.Sensor.roll.ToString(),
                curLine.Enz.Header.Sensor.heading.ToString(), curLine.summaryResult.Salinity.ToString()));
            list.AddRange(ParamInfo(curLine.Enz.Header.Sensor.Temperature, curLine.Enz.Header.Setting.BlankDistance,
                IFlowSys.IFowTask.ParaSet.CoeffTop.ToString(), numStartWaterLevel.Value.ToString()));
            list.AddRange(StaffGauge(numEndWaterLevel.Value.ToString(), numAveragerWaterLevel.Value.ToString(),
                numCorrectWaterLevel.Value.ToString(), ""));

            #endregion 统计

            #region 其他字段

            list.AddRange(SaveSection(IFlowSys.IFowTask.measureSiteInfo.MeasureLocation, "",
                txtOperator.Text, txtExamination.Text)); //操作员 审核员
            list.AddRange(SurveyInfo(txtAuthorize.Text, txtRemark.Text));  //施测单位， 备注
            list.AddRange(DefaultInfo());

            #endregion 其他字段

            #region 数据段

            #region 操作流量信息的数据

            for (var j = 0; j < lines.Count; j++)
            {
                string r;
                if (j == 0)
                    r = "";
                else if (j == lines.Count - 1)
                    r = "";
                else
                    r = "";

                // Transects are numbered in pairs: indexes 0 and 1 give "1", and 2 and 3 give "2".
                // The parity of j + 1 decides which suffix is added.
                var t = ((int)Math.Ceiling((j + 1) / 2f)).ToString();
                if ((j + 1) % 2 == 0)
                    t += "";
                else
                    t += "";

                // Mean velocity is discharge over area, and it is forced to 0 when the area is not
                // positive so there is no division by zero. Example: QTotal 12.5 and SArea 25 give
                // 0.50.
                var velMean = lines[j].summaryResult.result.SArea > 0f
                    ? lines[j].summaryResult.result.QTotal / lines[j].summaryResult.result.SArea
                    : 0f;

                list.AddRange(LineResult(r, t,
                    lines[j].BackPara.Leftstart == 1 ? ReportType.ROM : ReportType.LFTZ,
                    DepthProcess(lines[j].BackPara.Dist[0].ToString("F2")),
                    DepthProcess(lines[j].BackPara.Dist[1].ToString("F2")),
                    lines[j].FileName,
                    DischargeProcess(lines[j].summaryResult.result.QTotal.ToString("F2")),
                    DischargeProcess(lines[j].summaryResult.result.SArea.ToString("F2")),
                    FlowSpeedProcess(velMean.ToString("F2")),
                    FlowSpeedProcess(lines[j].summaryResult.VelWaterMax.ToString("F2")),
                    DepthProcess(lines[j].summaryResult.WaterDepthMean1.ToString("F2")),
                    DepthProcess(lines[j].summaryResult.WaterDepthMax.ToString("F2")),
                    DepthProcess(lines[j].summaryResult.result.Wide.ToString("F2")),
                    ""));
            }

            #endregion 操作流量信息的数据

            #region 统计总结果用的数据的添加

            // Setting, check and pack run in this order, and each one takes the previous step's
            // output. The list is rebuilt after each step so that the next one sees only that
            // result.
            var result = ResultSetting(list.ToArray());
            list.Clear();
            list.AddRange(result);

            result = ResultCheck(list.ToArray());
            list.Clear();
            list.AddRange(result);

            result = ResultPack(list.ToArray());
            list.Clear();
            // The two header entries go in ahead of the packed result, so they are never passed
            // through setting, check or pack.
            list.Add(XMLFormatData.AnnounceInfo);
            list.Add(XMLFormatData.AppFile);
            list.AddRange(result);

            #endregion 统计总结果用的数据的添加

            #endregion 数据段

            return list.ToArray();
        }
#endif

        /// <summary>
        ///     填写测站 日期 站号
        /// </summary>
        /// <param name="xssfWorkbook"></param>
        /// <param name="sheet"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ISheet AssignmentValueJaltarix(HSSFWorkbook xssfWorkbook, ISheet sheet)
        {
            try
            {
                // Each block below has its own try. A failure in the header fields still lets the
                // transect rows be written, and the outer catch means this method always returns
                // the sheet.
                var datamap = new Dictionary<string, string[]>();
                #region  填写测站 日期 站号
                try
                {
                    string savePath = IFlowSys.CurProjectPath;
                    //存储dat文件到工程目录，提供解析数据
                    string filetype = new FileInfo(savePath).Extension;
                    // Row data is saved next to the project file before anything is filled in.
                    // Only the two listed extensions trigger a save, and any other extension skips
                    // it.
#if OTHER_REPORT_VERSION // another version's iFlowTask.PITstRow/MtrlptRow row-data files, which 035's iFlowTask does not hold
                    if (filetype == ".jlpset")
                    {
                        IFlowSys.IFowTask.PITstRow.SaveRowData(savePath);
                    }
                    else if (filetype == ".jlpdata")
                    {
                        IFlowSys.IFowTask.MtrlptRow.SaveRowData(savePath);
                    }
#endif
                    var zwstationname =
                            IFlowSys.IFowTask.measureSiteInfo.RiverName + " / " + IFlowSys.IFowTask.measureSiteInfo.SiteName + " 断面";

                    SetCellValue(sheet.GetRow(0).GetCell(0), zwstationname);

                    #region 日期

                    try
                    {
                        // If the measure date does not parse, only the year cell is left blank.
                        // The station number below is still written.
                        var Mdate =
                            Convert.ToDateTime(IFlowSys.IFowTask.measureSiteInfo.MeasureDate);

                        SetCellValue(sheet.GetRow(1).GetCell(2), Mdate.Year.ToString());
                    }
                    catch
                    {
                        // ignored
                    }

                    #endregion 日期

                    SetCellValue(sheet.GetRow(1).GetCell(6), IFlowSys.IFowTask.measureSiteInfo.SiteNumber);
                }
                catch
                {
                    // ignored
                }
                #endregion  填写测站 日期 站号

                #region 替换流量结果数据

                try
                {
                    {
                        var lineCount = lines.Count;
                        for (var i = 0; i < lineCount; i++)
                        {
                            var flowLine = lines[i];
                            // Transect rows start at sheet row 5, which assumes the template
                            // already contains rows 5 through 5 + lines.Count - 1. A missing row
                            // throws, and the outer catch stops filling the rest.
                            SetCellValue(sheet.GetRow(5 + i).GetCell(0), (i + 1).ToString());


                            try
                            {
                                // Month and day are written only on the first row or when they
                                // differ from the previous transect. Repeated values stay blank,
                                // so a date appears once per group of rows.
                                if (i == 0 || flowLine.StartRecordTime.Month != lines[i - 1].StartRecordTime.Month)
                                    SetCellValue(sheet.GetRow(5 + i).GetCell(1),
                                        flowLine.StartRecordTime.Month.ToString());
                                if (i == 0 || flowLine.StartRecordTime.Day != lines[i - 1].StartRecordTime.Day)
                                    SetCellValue(sheet.GetRow(5 + i).GetCell(2), flowLine.StartRecordTime.Day.ToString());
                            }
                            catch
                            {
                            }

                            SetCellValue(sheet.GetRow(5 + i).GetCell(3),
                                flowLine.StartRecordTime.ToString("HH:mm:ss"));
                            SetCellValue(sheet.GetRow(5 + i).GetCell(4), flowLine.EndRecordTime.ToString("HH:mm:ss"));
                            try
                            {
                                var floatennnt = flowLine.ResultReport
                                    .Split(',');
                                // The report string is split on commas, and the first three fields
                                // fill columns 5 to 7. Fewer than three fields leaves those cells
                                // empty.
                                if (floatennnt.Length >= 3)
                                {
                                    SetCellValue(sheet.GetRow(5 + i).GetCell(5), floatennnt[0]);
                                    SetCellValue(sheet.GetRow(5 + i).GetCell(6), floatennnt[1]);
                                    SetCellValue(sheet.GetRow(5 + i).GetCell(7), floatennnt[2]);
                                }
                            }
                            catch
                            {
                            }

                            SetCellValue(sheet.GetRow(5 + i).GetCell(8), DischargeProcess(flowLine.summaryResult.result.QTotal.ToString("F2")));
                            SetCellValue(sheet.GetRow(5 + i).GetCell(9), DischargeProcess(flowLine.summaryResult.result.SArea.ToString("F2")));
                            // This column takes VelMean straight from the result rather than the
                            // QTotal / SArea ratio used in the report text.
                            SetCellValue(sheet.GetRow(5 + i).GetCell(10), FlowSpeedProcess(flowLine.summaryResult.result.VelMean.ToString("F2")));
                            SetCellValue(sheet.GetRow(5 + i).GetCell(11), FlowSpeedProcess(flowLine.summaryResult.VelWaterMax.ToString("F2")));
                            SetCellValue(sheet.GetRow(5 + i).GetCell(12), WidthProcess(flowLine.summaryResult.result.Wide.ToString("F2")));
                            SetCellValue(sheet.GetRow(5 + i).GetCell(13), DepthProcess(flowLine.summaryResult.WaterDepthMean1.ToString("F2")));
                            SetCellValue(sheet.GetRow(5 + i).GetCell(14), DepthProcess(flowLine.summaryResult.WaterDepthMax.ToString("F2")));
                            SetCellValue(sheet.GetRow(5 + i).GetCell(15), "");
                            SetCellValue(sheet.GetRow(5 + i).GetCell(16), "");
                            SetCellValue(sheet.GetRow(5 + i).GetCell(17), txtRemark.Text);
                        }
                    }
                }
                catch
                {
                    // ignored
                }

                #endregion 替换流量结果数据
            }
            catch
            {
            }

            return sheet;
        }

        /// <summary>
        ///     根据命令行获取瞬时流量
        /// </summary>
        /// <returns>瞬时流量</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetCommandValue(string[] customCMD, string cmd)
        {
            var aInstFlw = "";
            // An empty command array gives an empty string, and so does having no matching
            // command.
            if (customCMD.Length == 0) return aInstFlw;
            foreach (var command in customCMD)
            {
                // Only the first matching command is used; any later matches are ignored.
                if (!IsMatchCommand(command, cmd)) continue;
                var aq = GetNumFromCommand(command);

                aInstFlw = aq.ToString();
                return aInstFlw;
            }

            return aInstFlw;
        }

        #endregion Methods
    }
}
