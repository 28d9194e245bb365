using System;
using System.Text;
using System.Windows.Forms;
using Collector;
using Crom.Controls.Docking;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using SurveyLib;
using Survey;
using SingleSurveyLib;
using DeviceDriver.GpsDriver;
using WeifenLuo.WinFormsUI.Docking;
using System.Linq;
using QUADATIA.CommunicationLibrary;
using System.Threading;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        #region 配置和开关控制
        protected virtual void GetRecordData(object data)
        {
        }
        #endregion
        #region 数据处理及显示

        HCollector.DataSturct.GPSInfo GetGpsInfo(SingleRecord lastRecord)
        {
            return new HCollector.DataSturct.GPSInfo()
            {
                Latitude = lastRecord.SampleB,
                Longitude = lastRecord.SampleL,
                Heigh = lastRecord.Height,
                Time = lastRecord.Time
            };
        }

      
        protected virtual void compassDevice_OnData(HCollector.DataSturct.CompassInfo m, byte[] commData)
        {
            if (m != null)
            {
                CompassInfo newInfo = (CompassInfo)m.Clone();
                // The heading is accepted if either the heading flag is set or the quality is not
                // Bad.
                if (newInfo.HeadingValid || newInfo.Quality != RPHInfo.RPHQuality.Bad)
                {
                    compassDeviceMessage(newInfo);
                    SurveyInfo.AssistFlag = newInfo.Flag;
                }
            }
        }

#if OTHER_MAP_ENGINE // compassDevice2_OnData: only InitDevices/DevicesDispose/OpenPPS (out) bind it
        protected void compassDevice2_OnData(HCollector.DataSturct.CompassInfo m, byte[] commData)
        {
            if (m != null)
            {
                CompassInfo newInfo = (CompassInfo)m.Clone();
                if (newInfo.HeadingValid || newInfo.Quality != RPHInfo.RPHQuality.Bad)
                {
                    UpdateHeadingInfo(newInfo);
                    SurveyInfo.Assist2Flag = newInfo.Flag;
                }
            }
        }
#endif

#if OTHER_MAP_ENGINE // HeadingPosition_GetNewData: only InitDevices/DevicesDispose (out) bind it
        protected void HeadingPosition_GetNewData(QUADATIA.CommunicationLibrary.GpsPoint m)
        {
            if (!headingGps.Port.IsOpen)
                return;
            GpsDataEx gpsData = headingGps.DataAnalyzer.Msg;
            if (gpsData != null && lastPositionInfo != null)
            {
                if (!GpsDataEx.VailData(gpsData.Position))
                    return;
                // Fixes whose time is more than 20 seconds from the current time are ignored as
                // stale.
                if (Global.TimeSubSeconds(gpsData.Time) > 20)
                {
                    return;
                }
                if (gpsData.Position.Data.PositionType == QUADATIA.GpsPositionType.QuadatiaGeoEx)
                    return;
                UpdateHeadingInfo(gpsData);
                SurveyInfo.AssistFlag = Environment.TickCount;
            }
        }
#endif

#if OTHER_MAP_ENGINE // HeadingPosition2_GetNewData: only InitDevices/DevicesDispose (out) bind it
        protected void HeadingPosition2_GetNewData(QUADATIA.CommunicationLibrary.GpsPoint m)
        {
            if (!headingGps2.Port.IsOpen)
                return;
            GpsDataEx gpsData = headingGps2.DataAnalyzer.Msg;
            if (gpsData != null && lastPositionInfo != null)
            {
                if (!GpsDataEx.VailData(gpsData.Position))
                    return;
                if (Global.TimeSubSeconds(gpsData.Time) > 20)
                {
                    return;
                }
                if (gpsData.Position.Data.PositionType == QUADATIA.GpsPositionType.QuadatiaGeoEx)
                    return;
                UpdateHeadingInfo(gpsData);
                SurveyInfo.Assist2Flag = Environment.TickCount;
            }
        }
#endif

#if OTHER_MAP_ENGINE // sounderDevice_WavaData: uncalled
        protected void sounderDevice_WavaData(byte[] commData)
        {
            if (commData != null && IsHandleCreated)
            {
                BeginInvoke(new EventHandler((d, e) =>
                {
                    if (commData != null)
                    {
                        (chartLayersViewer.GetLayer(1) as ChartLayer).Diagram.SetDayaDepthData(commData, span, false);
                    }
                }));
            }
        }
#endif

#if OTHER_MAP_ENGINE // sounderDevice_USVData: uncalled
        protected void sounderDevice_USVData(byte[] commData)
        {
            if (commData != null && IsHandleCreated)
            {
                BeginInvoke(new EventHandler((d, e) =>
                {
                    if (commData != null)
                    {
                        (chartLayersViewer.GetLayer(1) as ChartLayer).Diagram.SetDayaDepthData(commData, span, true);
                    }
                }));
            }
        }
#endif
        string GetWaveDataMessageAcsII(byte[] commData)
        {
            var sb = new StringBuilder();
            sb.Append(System.Text.Encoding.ASCII.GetString(commData));
            return sb.ToString();
        }
#if OTHER_MAP_ENGINE // sounderDevice_OnData: only InitDevices/DevicesDispose/OpenPPS (out) bind it
        protected void sounderDevice_OnData(HCollector.DataSturct.SounderInfo m, byte[] commData)
        {
            if (m != null)
            {
                SounderInfo sounderData = (SounderInfo)m.Clone();
                if (sounderData.Type == SounderInfo.SounderDataType.Indeterminate)
                    return;
                if (SurveyInfo.PPS.IsValid && HCollector.DataSturct.HiMaxSys.SoftwareType != HiMaxType.MY85)
                {
                    try
                    {
                        // The sounder's Flag counter is taken as milliseconds relative to the PPS
                        // Flag, so a sounder Flag 250 above the PPS Flag gets the PPS time plus
                        // 250 ms.
                        sounderData.Time = SurveyInfo.PPS.Time.AddMilliseconds(sounderData.Flag - SurveyInfo.PPS.Flag);
                    }
                    catch//不在同一时钟时可能出现这个问题
                    {
                    }
                }
                ((SingleSurveyInfo)SurveyInfo).UpdateSounderInfo(sounderData);
                if (SurveyInfo.Recording && SurveyInfo.PPS.IsValid)
                {
                    surveyLineManager.UpdateSounder(sounderData);
                }
                // A 4-byte payload is read as a 16-bit temperature from its first two bytes and
                // marks the sounder as HD680; other lengths leave both values unchanged.
                if (commData.Length == 4)
                {
                    SurveyInfo.Temp = BitConverter.ToInt16(commData, 0);
                    SurveyInfo.IsHD680 = true;
                }
                // Display refresh is throttled to one per 100 ms of GPS server time; the reading
                // is still stored and recorded above before this check.
                if (Math.Abs(Environment.TickCount - lastUpdateSounder) <= 100)
                    return;
                // Skips the refresh while a previous sounder display update is flagged as running.
                if (updateSoundeFlag)
                {
                    return;
                }
                lastUpdateSounder = Environment.TickCount;
                if (IsHandleCreated)
                {
                    Invoke(new EventHandler(UpdateSounderDisplay));
                }
            }
        }
#endif
        public void Position_GetNewData(HCollector.DataSturct.GPSInfo newGpsInfo)
        {
            Thread.CurrentThread.CurrentCulture = currentCultureInfo;
            Thread.CurrentThread.CurrentUICulture = currentUICultureInfo;
            // Shifts the fix time by the configured display time zone before any comparison, so
            // all stored times are local display times.
            newGpsInfo.Time = newGpsInfo.Time.AddHours(HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.TimeZone);
            if (lastPositionInfo != null)
            {
                // A fix with the same time stamp as the last accepted one is dropped, so speed is
                // never computed over a zero interval.
                if (lastPositionInfo.Time.Equals(newGpsInfo.Time))
                    return;

                // A jump of more than one degree in latitude or longitude from the last fix marks
                // the fix Bad; it still goes on to speed and heading updates.
                if (Math.Abs(newGpsInfo.Latitude - lastPositionInfo.Latitude) > 1)
                {
                    newGpsInfo.Quality = HCollector.DataSturct.GPSInfo.GPSQuality.Bad;
                }
                else if (Math.Abs(newGpsInfo.Longitude - lastPositionInfo.Longitude) > 1)
                {
                    newGpsInfo.Quality = HCollector.DataSturct.GPSInfo.GPSQuality.Bad;
                }
                UpdateSpeedInfo(newGpsInfo);
                UpdateHeadingInfo(newGpsInfo);

                // Position-dependent work runs at most once per 100 ms of GPS server time; fixes
                // in between update only speed and heading.
                if (Math.Abs(Environment.TickCount - lastUpdatePos) > 100)
                {
                    lastUpdatePos = Environment.TickCount;
                    updateGPSFlag = true;
                    if (UpdateAlarmInfo(newGpsInfo))
                    {
                        UpdateShipPositionInfo(newGpsInfo);

                        RecordData(newGpsInfo);

                        UpdateTrackPosInfo(newGpsInfo);

                        // lastPositionInfo advances only when the alarm check passes, so speed for
                        // later fixes is measured from the last accepted fix.
                        lastPositionInfo = (GPSInfo)newGpsInfo.Clone();
                    }
                    lastUpdatePos = Environment.TickCount;
                    updateGPSFlag = false;
                }
            }
            // The first fix only seeds lastPositionInfo; nothing is drawn or recorded until a
            // second fix arrives.
            if (lastPositionInfo == null)
            {
                lastPositionInfo = (GPSInfo)newGpsInfo.Clone();
            }
        }

        private void UpdateTrackPosInfo(HCollector.DataSturct.GPSInfo newGpsInfo)
        {
            // The track uses the boat position derived from the fix, not the raw antenna position.
            var sampleBL = SurveyInfo.GetTrackRecord(newGpsInfo);
            GPSInfo newTrackGpsInfo = (GPSInfo)newGpsInfo.Clone();
            newTrackGpsInfo.Latitude = sampleBL.SampleB;
            newTrackGpsInfo.Longitude = sampleBL.SampleL;
            newTrackGpsInfo.Heigh = sampleBL.Height;
            SurveyInfo.Position = newTrackGpsInfo;
        }

        private void RecordData(HCollector.DataSturct.GPSInfo newGpsInfo)
        {
            if (SurveyInfo.Recording)
            {
                // Only fixes arriving while recording is on are stored for the survey line; the
                // map manager and line name are updated either way.
                surveyLineManager.AddRecord(newGpsInfo);
            }

            SurveyInfo.AddBuffer(newGpsInfo);

            SurveyInfo.SurveyLineName = surveyLineManager.CurrentLineName;
        }

        private void UpdateShipPositionInfo(HCollector.DataSturct.GPSInfo newGpsInfo)
        {
            // The redraw interval has a floor of 500 ms in locked or north-up mode, otherwise the
            // chart refresh time, and a ceiling of 2000 ms.
            if (LockBoat || IsNorthUp)
            {
                if (updateBoatSpace < 500)
                    updateBoatSpace = 500;
            }
            else
            {
                if (updateBoatSpace < chartLayersViewer.RefreshTime)
                    updateBoatSpace = chartLayersViewer.RefreshTime;
            }
            if (updateBoatSpace > 2000)
                updateBoatSpace = 2000;
            if (Math.Abs(Environment.TickCount - lastUpdateBoat) > updateBoatSpace)
            {
                int start = Environment.TickCount;
                PointXY curBoatPos = new PointXY(newGpsInfo.Latitude, newGpsInfo.Longitude);
                UpdateBoatPos(curBoatPos, SurveyInfo.Heading.Heading);
                if (currentToolForm != null)
                {
                    UpdateBoatPos(curBoatPos, SurveyInfo.Heading.Heading, CatchPlanLine);
                }
                // The next interval is four times what this redraw took, e.g. a 150 ms redraw
                // gives 600 ms, then clamped on the next call.
                updateBoatSpace = Math.Abs(Environment.TickCount - start) * 4;
                lastUpdateBoat = Environment.TickCount;
            }
        }

        private void UpdateSpeedInfo(HCollector.DataSturct.GPSInfo newGpsInfo)
        {
            TimeSpan span;
            double distance;

            if (lastPositionInfo != null)
            {
                span = newGpsInfo.Time.Subtract(lastPositionInfo.Time);

                // Intervals of 10 ms or less leave Speed unchanged to avoid dividing by a
                // near-zero time.
                if (span.TotalSeconds > 0.01)
                {
                    distance = HiMaxSys.CurrentCoord.Distance(lastPositionInfo.Latitude, lastPositionInfo.Longitude, newGpsInfo.Latitude, newGpsInfo.Longitude);

                    // Speed is distance per second of fix time, e.g. 12 over a 4 s interval gives
                    // 3.
                    newGpsInfo.Speed = distance / span.TotalSeconds;
                }
            }
        }
        #endregion
    }
}
