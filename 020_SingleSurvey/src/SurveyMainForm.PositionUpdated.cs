/*
 * Handles each incoming position fix for the survey main form. It publishes the fix as the current
 * survey position, throttles alarm-text and boat-symbol refreshes against Environment.TickCount
 * timestamps kept on the owner form, and sends a depth mark to the sounder. It also starts or
 * stops recording as the vessel reaches or leaves a planned line. All shared state lives on the
 * owner form, so the handler reads and rewrites the owner's timers, caught line and record
 * controls, with updateGPSFlag true for the whole run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Microsoft.Win32;


using QUADATIA.CommunicationLibrary;

using Collector;
using DeviceDriver;
using HCollector;
using Survey;
using PlanLine;
using HCameraFuction;
using SCollector;
using QUADATIACore;
using SurveyLib;
using SingleSurveyLib;

using HCollector.DataSturct;


namespace SingleSurvey
{
    /// <summary>
    /// 外业主窗体
    /// </summary>
    public partial class SurveyMainForm : BaseForm
    {
        #region 外业事件

        /// <summary>
        /// 定位数据到达后的界面与记录处理
        /// </summary>
        private sealed partial class GpsUpdateContext
        {
            /// <summary>
            /// Steps run in a fixed order: position, alarms, redraw interval, boat redraw, mark,
            /// then line catching. The interval must be clamped before it is compared with the time
            /// since the last redraw.
            /// </summary>
            internal void OnPositionUpdated(object sender, EventArgs e)
            {
                this.owner.updateGPSFlag = true;

                // The clone, not newGpsInfo, takes the track sample coordinates, so newGpsInfo
                // keeps the raw latitude and longitude that the boat redraw and line catching
                // below still read.
                HCollector.DataSturct.GPSInfo newGps = (HCollector.DataSturct.GPSInfo)this.newGpsInfo.Clone();
                newGps.Latitude = this.trackPos.SampleB;
                newGps.Longitude = this.trackPos.SampleL;
                newGps.Heigh = this.trackPos.Height;
                this.owner.SurveyInfo.Position = newGps;

                #region 报警信息
                // Alarm texts are pushed at most about once per 5000 ms. The timestamp is reset
                // even when alarmInfo is null, so a missing alarm also restarts the wait.
                if (Math.Abs(Environment.TickCount - this.owner.lastUpdateAlarm) > 5000)
                {
                    if (this.alarmInfo != null)
                    {
                        this.owner.SurveyInfo.AlarmTexts = this.alarmInfo;
                    }
                    this.owner.lastUpdateAlarm = Environment.TickCount;
                }
                #endregion

                #region 船位刷新间隔
                // The interval is only raised here, never lowered. When the boat is locked or the
                // chart is north-up the floor is 200 ms; otherwise the floor is the chart viewer's
                // refresh time.
                if (this.owner.LockBoat || this.owner.IsNorthUp)
                {
                    if (this.owner.updateBoatSpace < 200)
                    {
                        this.owner.updateBoatSpace = 200;
                    }
                }
                else if (this.owner.updateBoatSpace < this.owner.chartLayersViewer.RefreshTime)
                {
                    this.owner.updateBoatSpace = this.owner.chartLayersViewer.RefreshTime;
                }
                #endregion

                #region 计算中心偏移数据
                if (Math.Abs(Environment.TickCount - this.owner.lastUpdateBoat) > this.owner.updateBoatSpace)
                {
                    int startTick = Environment.TickCount;
                    // A nonzero center deviation on either axis selects the overload that applies
                    // it; with both parts zero the plain position is drawn.
                    if (this.owner.CenterDeviation.dEast != 0 || this.owner.CenterDeviation.dNorth != 0)
                    {
                        this.owner.UpdateBoatPos(new Collector.PointXY(this.newGpsInfo.Latitude, this.newGpsInfo.Longitude), this.owner.SurveyInfo.Heading.Heading, this.owner.CenterDeviation);
                    }
                    else
                    {
                        this.owner.UpdateBoatPos(new Collector.PointXY(this.newGpsInfo.Latitude, this.newGpsInfo.Longitude), this.owner.SurveyInfo.Heading.Heading);
                    }
                    // The next interval becomes the time this redraw took, and the floor is
                    // applied again on the next fix. For example, a 50 ms redraw in north-up mode
                    // gives 50, which is lifted to 200; a 350 ms redraw keeps 350, so slow redraws
                    // space themselves out.
                    this.owner.updateBoatSpace = Math.Abs(Environment.TickCount - startTick);
                    this.owner.lastUpdateBoat = Environment.TickCount;
                }
                #endregion

                #region 标记处理
                // A mark is built only when the sounder is open, a mark event is set and a last
                // record exists to supply its time and depth.
                if ((((SingleSurveyInfo)this.owner.SurveyInfo).SounderOpened & this.bMarkEvent) && this.lastRecord != null)
                {
                    try
                    {
                        // Any exception from the hex conversion through the port write is
                        // swallowed by the empty catch below, so that fix sends no mark.
                        byte[] markByteArray = HCollector.FunctionClass.ConvertTools.HexStrToBytes(this.owner.currentTask.DeviceSounder.MarkOrder);
                        if (markByteArray != null)
                        {
                            List<byte> markByteArrayList = new List<byte>();

                            markByteArrayList.AddRange(markByteArray);
                            //添加编号
                            int recordPos = markByteArrayList.FindIndex(delegate(byte recordByte)
                            {
                                return recordByte == 0;
                            });

                            // The first zero byte in the mark order marks where the text goes.
                            // With no zero byte, the order is written unchanged.
                            if (recordPos >= 0)
                            {
                                int markNumber = ((SingleSurveyLineManager)this.owner.surveyLineManager).MarkNumber;
                                // The text is the mark number, the last record's time as a
                                // date-time, a hyphen and the depth to one decimal. For example,
                                // mark 12 at depth 5.27 gives "12", the time, then "-5.3".
                                string curDataString = markNumber.ToString() + HCollector.DataSturct.Units.ToDateTime(this.lastRecord.Time) + "-" + this.lastRecord.SampleDepthH.ToString("0.0");

                                // The ASCII text is inserted in front of the zero byte, so that
                                // byte still follows it in the written command.
                                markByteArrayList.InsertRange(recordPos, Encoding.ASCII.GetBytes(curDataString));
                            }

                            // The command reaches the sounder port only when the task's record
                            // parameters ask for mark data to be returned.
                            if (this.owner.currentTask.RecordParam.IsReturnMarkData == true)
                            {
                                this.owner.sounder.Comm.Write(markByteArrayList.ToArray(), 0, markByteArrayList.Count);
                            }
                        }
                    }
                    catch { }
                }
                #endregion

                #region 抓线
                if (HiMaxSys.CurrentDisplayConfig.AutoOnline.IsAutoOnLine)
                {
                    ToolStripButton recordButton = this.owner.toolStripButtonRecord;

                    // CatchLine may replace CatchPlanLine through the ref argument. A true result
                    // is taken as a planned line caught within the gate.
                    if (this.owner.planLineLayer.CatchLine(new Collector.PointXY(this.newGpsInfo.Latitude, this.newGpsInfo.Longitude), HiMaxSys.CurrentDisplayConfig.AutoOnline.Gate,
                        ref this.owner.CatchPlanLine) == true) //抓到核查线
                    {
                        Collector.PointXY curPos = new Collector.PointXY(this.newGpsInfo.Latitude, this.newGpsInfo.Longitude);
                        double distance = 0;

                        // If no line came back, or it has fewer than two points, distance stays 0
                        // and passes the gate test below whenever Gate is positive.
                        if (this.owner.CatchPlanLine != null)
                        {
                            double minDistance = 0;
                            // Each segment is projected to plane coordinates with a converter
                            // built from the current position's east value. The smallest
                            // point-to-segment distance is kept, and the first segment seeds the
                            // minimum.
                            for (int i = 1; i < this.owner.CatchPlanLine.Count; i++)
                            {
                                HCollector.FunctionClass.CoordConvert convert =
                                    new HCollector.FunctionClass.CoordConvert(curPos.dEast);
                                Collector.PointXY peakPosXY = convert.BLtoxy(curPos.dNorth, curPos.dEast);
                                Collector.PointXY beginPos = convert.BLtoxy(this.owner.CatchPlanLine[i - 1].dNorth, this.owner.CatchPlanLine[i - 1].dEast);
                                Collector.PointXY endPos = convert.BLtoxy(this.owner.CatchPlanLine[i].dNorth, this.owner.CatchPlanLine[i].dEast);
                                double segmentDistance = FunctionOfLine.msDistancePointToSegment(peakPosXY.dNorth, peakPosXY.dEast, beginPos.dNorth, beginPos.dEast, endPos.dNorth, endPos.dEast);

                                if (i == 1 || minDistance > segmentDistance)
                                {
                                    minDistance = segmentDistance;
                                }
                            }
                            distance = minDistance;
                        }

                        if (Math.Abs(distance) < HiMaxSys.CurrentDisplayConfig.AutoOnline.Gate) //满足条件
                        {
                            #region 压记录
                            this.owner.SurveyInfo.Recording = true;

                            recordButton.Image = SingleSurvey.Properties.Resources.StopRecord;
                            recordButton.Text = Properties.Resources.StringPauseRecord;
                            recordButton.ForeColor = Color.Lime;
                            this.owner.tsslRecordStatus.Text = Properties.Resources.StringRecording;
                            this.owner.tsslRecordStatus.BackColor = Color.Lime;
                            this.owner.surveyLineLayer.Tag = false;
                            // The old font is disposed only after the button holds the new one, so
                            // the button never refers to a disposed font.
                            Font oriFont = recordButton.Font;
                            recordButton.Font = new Font("Arial", 9F, FontStyle.Bold);
                            oriFont.Dispose();

                            this.owner.toolStripButtonSwitchLine.Enabled = true;
                            #endregion
                        }
                        else
                        {
                            // Outside the gate, the caught line is cleared on both the form and
                            // the plan line layer, and recording is left as it was.
                            this.owner.CatchPlanLine = null;
                            this.owner.planLineLayer.CatchPlanLine = this.owner.CatchPlanLine;
                        }
                    }
                    else if (this.owner.isNormalOnlineRecord == false)
                    {
                        // When no line is caught, recording stops only if isNormalOnlineRecord is
                        // false. The line manager's buffer is flushed before the controls are
                        // reset to the idle look.
                        this.owner.SurveyInfo.Recording = false;
                        ((SingleSurveyLineManager)this.owner.surveyLineManager).FlushBuffer();

                        recordButton.Image = SingleSurvey.Properties.Resources.survey;
                        recordButton.Text = Properties.Resources.StringStartRecord;
                        recordButton.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                        this.owner.tsslRecordStatus.Text = Properties.Resources.StringNoRecord;
                        this.owner.tsslRecordStatus.BackColor = Color.Red;
                        Font oriFont = recordButton.Font;
                        this.owner.surveyLineLayer.Tag = true;
                        recordButton.Font = new Font("Arial", 9F, FontStyle.Regular);
                        oriFont.Dispose();

                        // dsLine is cleared and line switching is disabled, because no line is
                        // being recorded any more.
                        this.owner.dsLine = 0;
                        this.owner.toolStripButtonSwitchLine.Enabled = false;
                    }
                }
                #endregion

                // The fix time is stored before the in-progress flag is cleared.
                this.owner.lastUpdatePos = Environment.TickCount;
                this.owner.updateGPSFlag = false;
            }
        }

        #endregion
    }
}
