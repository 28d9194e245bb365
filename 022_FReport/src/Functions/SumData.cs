/*
 * Writes one plain-text .sum file per survey line into a target folder, built from the line's
 * summary result, its back-processing parameters and a shared system configuration. For each line
 * it clones the summary result and converts its start and end seconds into local times with
 * SecondsToDateTime. It then appends one label-plus-value row per field, with labels taken from
 * the resource strings, and writes the text to a newly created file. Fields that come as start/end
 * pairs are turned into left/right values according to the line's Leftstart flag.
 */
using System;
using FCollector.DataStruct;
using System.Text;
using System.IO;

namespace FReport.Functions
{
    /// <summary>
    /// Holds no fields, so each call to SaveSumDataFile stands on its own.
    /// </summary>
    public class SumData
    {
        //export Sum File
        /// <summary>
        /// 为每条测线生成汇总(.sum)文件
        /// </summary>
        public void SaveSumDataFile(FSurveyLine[] lines, string savePath)
        {
            FSurveyLine[] surveyLines = lines;
            int _iLoop = 0;
            FSurveyLine surveyLine;
            StringBuilder sbForStr;

            // The loop stops at the first null entry, so any lines after it are never written,
            // even if they are not null.
            for (_iLoop = 0; _iLoop < surveyLines.Length; _iLoop++)
            {
                surveyLine = surveyLines[_iLoop];

                if (null == surveyLine)
                {
                    break;
                }
                else
                {
                    // A fresh builder for each line keeps one file's text out of the next.
                    sbForStr = new StringBuilder();

                    int _totalRecordCount = surveyLine.iFlowRecordList.Count;
                    // Clone returns object, so the cast is needed; all per-line results below are
                    // read from this clone.
                    ResultData _rData = (ResultData)surveyLine.summaryResult.result.Clone();

                    // Every row ends with a bare "\n" rather than CRLF; the header shows FilePath,
                    // while the output name further down uses FileName.
                    sbForStr.Append(FReport.Properties.Resources.strSumFilename + surveyLine.FilePath + "\n");

                    //开始时间
                    DateTime _startTime = SecondsToDateTime(_rData.StartTime);
                    //结束时间
                    DateTime _endTime = SecondsToDateTime(_rData.CurTime);

                    // Convert.ToString formats the DateTime in the current culture, and the start
                    // time is written twice under two different labels.
                    sbForStr.Append(FReport.Properties.Resources.strSumTime + Convert.ToString(_startTime) + "\n"); ;//开始时间
                    sbForStr.Append(FReport.Properties.Resources.strSumBeginTime + Convert.ToString(_startTime) + "\n");
                    sbForStr.Append(FReport.Properties.Resources.strSumEndTime + Convert.ToString(_endTime) + "\n");//结束时间
                    // OrigPingNum slot 0 is reported as the first number and slot 1 as the last.
                    sbForStr.Append(FReport.Properties.Resources.strSumFirstNum + Convert.ToString(surveyLine.summaryResult.OrigPingNum[0]) + "\n");
                    sbForStr.Append(FReport.Properties.Resources.strSumLastNum + Convert.ToString(surveyLine.summaryResult.OrigPingNum[1]) + "\n");
                    sbForStr.Append(FReport.Properties.Resources.strSumCount + _totalRecordCount + "\n"); ;//记录条数
                    sbForStr.Append(FReport.Properties.Resources.strSumStraightlineDistance + _rData.Disline + "\n");
                    sbForStr.Append(FReport.Properties.Resources.strSumCurveDistance + _rData.Distrack + "\n");
                    sbForStr.Append(FReport.Properties.Resources.strSumCrosssectionTime + _rData.Time + "\n");
                    sbForStr.Append(FReport.Properties.Resources.strSumMaxDepth + surveyLine.summaryResult.WaterDepthMax + "\n");//最大水深
                    sbForStr.Append(FReport.Properties.Resources.strSumCrosssectionalArea + _rData.SArea + "\n");
                    sbForStr.Append(FReport.Properties.Resources.strSumRiverWidth + _rData.Wide + "\n");
                    sbForStr.Append(FReport.Properties.Resources.strSumAvgBoatSpeed + _rData.VboatMean + "\n");
                    sbForStr.Append(FReport.Properties.Resources.strSumAvgHeading + _rData.Drtrack + "\n");
                    sbForStr.Append(FReport.Properties.Resources.strSumAvgWaterSpeed + _rData.VelMean + "\n");
                    sbForStr.Append(FReport.Properties.Resources.strSumFlowDirection + _rData.DirMean + "\n");
                    sbForStr.Append(FReport.Properties.Resources.strSumTotalFlow + _rData.QTotal + "\n");
                    sbForStr.Append(FReport.Properties.Resources.strSumUpperFlow + _rData.QTop + "\n");
                    sbForStr.Append(FReport.Properties.Resources.strSumMeasureFlow + _rData.QReal + "\n");
                    sbForStr.Append(FReport.Properties.Resources.strSumBottomFlow + _rData.QBottom + "\n");
                    // Slot "Start" belongs to the shore where the line began: with Leftstart 1 the
                    // left flow is QStart, and with Leftstart 0 it is QEnd.
                    sbForStr.Append(FReport.Properties.Resources.strSumLeftFlow + (surveyLine.BackPara.Leftstart == 1 ? _rData.QStart : _rData.QEnd) + "\n");
                    // This tests for 0 rather than 1, so a Leftstart of any other value, such as
                    // 2, makes both the left and right rows take QEnd.
                    sbForStr.Append(FReport.Properties.Resources.strSumRightFlow + (surveyLine.BackPara.Leftstart == 0 ? _rData.QStart : _rData.QEnd) + "\n");
                    // Any Leftstart other than 1 is labelled as a right-shore start.
                    sbForStr.Append(FReport.Properties.Resources.strSumStartShore + (surveyLine.BackPara.Leftstart == 1 ? FReport.Properties.Resources.strLeft1 : FReport.Properties.Resources.strRight1) + "\n");
                    // Index 0 of Dist, SideSpeed, SideDepth and SideArea is the start shore, so
                    // with Leftstart 0 the left value comes from index 1.
                    sbForStr.Append(FReport.Properties.Resources.strSumLeftShoreDistance + (surveyLine.BackPara.Leftstart == 1 ? surveyLine.BackPara.Dist[0] : surveyLine.BackPara.Dist[1]) + "\n");
                    sbForStr.Append(FReport.Properties.Resources.strSumRightShoreDistance + (surveyLine.BackPara.Leftstart == 0 ? surveyLine.BackPara.Dist[0] : surveyLine.BackPara.Dist[1]) + "\n");
                    sbForStr.Append(FReport.Properties.Resources.StrSumLeftShoreSpeed + (surveyLine.BackPara.Leftstart == 1 ? (_rData.SideSpeed[0] + "\n") : (_rData.SideSpeed[1] + "\n")));
                    sbForStr.Append(FReport.Properties.Resources.strSumRightShoreSpeed + (surveyLine.BackPara.Leftstart == 0 ? _rData.SideSpeed[0] + "\n" : _rData.SideSpeed[1] + "\n"));
                    sbForStr.Append(FReport.Properties.Resources.strSumLeftShoreDepth + (surveyLine.BackPara.Leftstart == 1 ? _rData.SideDepth[0] + "\n" : _rData.SideDepth[1] + "\n"));
                    sbForStr.Append(FReport.Properties.Resources.strSumRightShoreDepth + (surveyLine.BackPara.Leftstart == 0 ? _rData.SideDepth[0] + "\n" : _rData.SideDepth[1] + "\n"));
                    sbForStr.Append(FReport.Properties.Resources.strSumLeftArea + (surveyLine.BackPara.Leftstart == 1 ? _rData.SideArea[0] + "\n" : _rData.SideArea[1] + "\n"));
                    sbForStr.Append(FReport.Properties.Resources.strSumRightArea + (surveyLine.BackPara.Leftstart == 0 ? _rData.SideArea[0] + "\n" : _rData.SideArea[1] + "\n"));
                    // These rows, through the measure-model row, are written as labels with no
                    // value.
                    sbForStr.Append(FReport.Properties.Resources.strSumWinRiverVersion + "\n");
                    sbForStr.Append(FReport.Properties.Resources.strSumFirmwareVersion + "\n");
                    sbForStr.Append(FReport.Properties.Resources.strSumBeamAngle + "\n");
                    sbForStr.Append(FReport.Properties.Resources.strSumBottomTracking + "\n");
                    sbForStr.Append(FReport.Properties.Resources.strSumMeasureModel + "\n");
                    // The fixed-leader layer thickness is multiplied by 100 before output, so 0.25
                    // is written as 25.
                    sbForStr.Append(FReport.Properties.Resources.strSumLayerThickness + Convert.ToString(surveyLine.CurIflowInfo.OriADPData.FixedLeader.WaterLayerThickness * 100f) + "\n");

                    sbForStr.Append(FReport.Properties.Resources.strSumADCPWater + surveyLine.BackPara.Dadcp + "\n");
                    // An empty Declination string writes a blank value; any other text goes
                    // through float.Parse, which uses the current culture and throws
                    // FormatException on non-numeric text.
                    sbForStr.Append(FReport.Properties.Resources.strSumMagneticDeclinationAngle + (FCollector.DataStruct.IFlowSys.IFowTask.meaSystemConfig.Declination != "" ? float.Parse(FCollector.DataStruct.IFlowSys.IFowTask.meaSystemConfig.Declination) + "\n" : "\n"));
                    sbForStr.Append(FReport.Properties.Resources.strSumInstallationAngle + Convert.ToString(surveyLine.BackEA) + "\n");

                    // The compass and sound-velocity rows are written as labels only.
                    sbForStr.Append(FReport.Properties.Resources.strSumCompassFirst + "\n");
                    sbForStr.Append(FReport.Properties.Resources.strSumCompassFirstOffset + "\n");
                    sbForStr.Append(FReport.Properties.Resources.strSumCompassSecond + "\n");
                    sbForStr.Append(FReport.Properties.Resources.strSumCompassSecondOffset + "\n");
                    sbForStr.Append(FReport.Properties.Resources.strSumSoundVelocity + "\n");
                    sbForStr.Append(FReport.Properties.Resources.strSumProjectionAngle + Convert.ToDecimal(surveyLine.BackPara.Angle) + "\n");
                    sbForStr.Append(FReport.Properties.Resources.strSumSectionCalculationType + "\n");
                    // Topmethod 0 selects the power-function label, 1 the three-point extension
                    // label, and any other value the constant label.
                    sbForStr.Append(FReport.Properties.Resources.strSumUpperEstimationMethod + (surveyLine.BackPara.Topmethod == 0 ? FReport.Properties.Resources.strSumPowerFunction : (surveyLine.BackPara.Topmethod == 1 ? FReport.Properties.Resources.strSumThreePointsExtension : FReport.Properties.Resources.strSumConstant)) + "\n");
                    // Btmmethod 0 selects the power-function label, and any other value the
                    // do-not-slide label.
                    sbForStr.Append(FReport.Properties.Resources.strSumBottomEstimationMethod + (surveyLine.BackPara.Btmmethod == 0 ? FReport.Properties.Resources.strSumPowerFunction : FReport.Properties.Resources.strSumDoNotSlide) + "\n");
                    // Decimal Math.Round uses banker's rounding by default, so 0.123456 becomes
                    // 0.1235 and 0.12345 becomes 0.1234.
                    sbForStr.Append(FReport.Properties.Resources.strSumPowerFunctionCoefficient + Math.Round(Convert.ToDecimal(surveyLine.BackPara.CoeffTop), 4) + "\n");
                    // Converting to decimal prints the cell counts without float formatting
                    // artifacts.
                    sbForStr.Append(FReport.Properties.Resources.strSumDeleteUpperCount + Convert.ToDecimal(surveyLine.BackPara.Deltopcell) + "\n");
                    sbForStr.Append(FReport.Properties.Resources.strSumDeleteBottomCount + Convert.ToDecimal(surveyLine.BackPara.Delbtmcell) + "\n");
                    // Alpha follows the same start-shore indexing as Dist.
                    sbForStr.Append(FReport.Properties.Resources.strSumLeftAreaCoefficient + (surveyLine.BackPara.Leftstart == 1 ? surveyLine.BackPara.Alpha[0] : surveyLine.BackPara.Alpha[1]) + "\n");
                    sbForStr.Append(FReport.Properties.Resources.strSumRightAreaCoefficient + (surveyLine.BackPara.Leftstart == 0 ? surveyLine.BackPara.Alpha[0] : surveyLine.BackPara.Alpha[1]) + "\n");
                    sbForStr.Append(FReport.Properties.Resources.strSumShoreAvgCount + surveyLine.BackPara.Sidenum + "\n");
                    // The velocity and depth reference rows carry no value.
                    sbForStr.Append(FReport.Properties.Resources.strFlowVelocityReference + "\n");
                    sbForStr.Append(FReport.Properties.Resources.strReferenceOfWaterDepth + "\n");

                    //生成文件
                    FileStream _fileStreamForSum = new FileStream(savePath + "\\" + surveyLine.FileName + ".sum", FileMode.Create);
                    // FileMode.Create truncates any existing file, so Length is 0 here and the
                    // seek leaves the position at the start.
                    _fileStreamForSum.Seek(_fileStreamForSum.Length, SeekOrigin.Begin);
                    // StreamWriter defaults to UTF-8 without a byte-order mark.
                    StreamWriter _writer = new StreamWriter(_fileStreamForSum);
                    _writer.Write(sbForStr.ToString());
                    _writer.Flush();
                    // Closing the writer also closes the underlying stream, so the following
                    // stream Close has nothing left to release.
                    _writer.Close();
                    _fileStreamForSum.Close();
                }
            }
        }

        /// <summary>
        /// 通过秒计算时间
        /// </summary>
        /// <param name="second"></param>
        /// <returns></returns>
        private DateTime SecondsToDateTime(double second)
        {
            // The base is the Unix epoch, 1970-01-01 00:00:00, and its Kind is Unspecified.
            DateTime _baseTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // ToLocalTime treats an Unspecified value as UTC, so 0 seconds becomes 1970-01-01
            // 08:00 on a machine set to UTC+8.
            return _baseTime.AddSeconds(second).ToLocalTime();
        }
    }
}
