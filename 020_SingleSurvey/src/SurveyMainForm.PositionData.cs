using System;
using System.Collections.Generic;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;

using SingleSurveyLib;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using DeviceDriver.GpsDriver;
using DeviceDriver.IntegratedDriver;
using QUADATIACore;
using Survey;
using SingleSurvey.Properties;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        //GPS定位显示
#if OTHER_MAP_ENGINE // Position_GetNewData(GpsPoint): only InitDevices/integratedDevice_OnData (out) call it; written against another survey library (PositionInfos, AddTrackRecord, CurrentLineMarkCount, MarkInterval.Time...)
        protected void Position_GetNewData(GpsPoint m)
        {
            GpsDataEx bd = null;
            if (HiMaxSys.ProjectTask.IsIntegratedDeviece)
                bd = ToGpsData(((Protocol<IntegratedProtocol>)((ReceiveEx<IntegratedDriver, IntegratedProtocol>)integratedDevice).DataAnalyzer).Msg);
            else
                bd = ((Protocol<GpsDataEx>)((ReceiveEx<ProtocolGpsEx, GpsDataEx>)gps).DataAnalyzer).Msg;

            if (bd == null)
                return;

            if (bd.Position.Data.PositionType == QUADATIA.GpsPositionType.None)
                return;

            if (!bd.Position.Valid || !bd.Time.Valid)
                return;

            // The receiver time is shifted into the display time zone before any comparison. The
            // lost date check uses the receiver's own date.
            DateTime time = bd.Time.Data.AddHours(HiMaxSys.CurrentDisplayConfig.TimeZone);
            //如果直接读取卫星发送的日期时间信息,可受到周跳影响
            //返回的日期为19810101,而不是实际的日期
            DateTime date = time.Date;
            // A lost date shows up as 1981-01-01, so today's date is kept and the time of day is
            // moved onto it. For example, 1981-01-01 08:30:05 becomes today at 08:30:05.
            if (bd.Time.Data.Date.Equals(new DateTime(1981, 1, 1)))
            {
                date = DateTime.Today;
                time = date.Add(time.TimeOfDay);
            }

            // The receiver can send the same epoch more than once. Processing it again would give
            // a zero time span and record duplicate samples.
            if (lastPositionInfo != null && lastPositionInfo.Time.Equals(time))
                return;

            if (!SurveyInfo.PPSOpened)
            {
                PPSInfo ppsInfo = new PPSInfo();
                ppsInfo.Time = time;
                ppsInfo.Flag = Math.Abs(Environment.TickCount - currentTask.RecordParam.PpsDelay);
                ppsInfo.Valid = true;
                SurveyInfo.PPSInfo = ppsInfo;
            }

            // The clock is set once, from the first usable fix. If setting it fails, the next fix
            // tries again.
            if (IsNeedSynchronizedClock && !SurveyInfo.PPSOpened)
            {
                try
                {
                    SetSystemTime(time);
                    IsNeedSynchronizedClock = false;
                }
                catch (Exception)
                {
                }
            }

            // The culture is set on the receiving thread so that resource strings and number
            // formats follow the configured language.
            Thread.CurrentThread.CurrentCulture = currentCultureInfo;
            Thread.CurrentThread.CurrentUICulture = currentUICultureInfo;

            GPSInfo newGpsInfo = new GPSInfo();
            // Latitude and longitude arrive in radians. For example, π/4 becomes 45 degrees.
            newGpsInfo.Latitude = bd.Position.Data.Blh84.B * 180 / Math.PI;
            newGpsInfo.Longitude = bd.Position.Data.Blh84.L * 180 / Math.PI;
            newGpsInfo.Heigh = bd.Position.Data.Blh84.H;
            newGpsInfo.Time = time;
            newGpsInfo.LOG = bd.Position.Data.log;
            if (bd.Pdop.Valid)
                newGpsInfo.PDOP = bd.Pdop.Data;
            else
                newGpsInfo.PDOP = bd.Position.Data.Pdop;
            newGpsInfo.Quality = GpsInfoQuality(bd.Position.Data.PositionType);
            newGpsInfo.Speed = bd.Velocity.Data.dVel;
            newGpsInfo.StarNum = (uint)bd.Position.Data.TrackNum[0];//卫星数目
            newGpsInfo.Flag = Environment.TickCount;

            if (lastPositionInfo != null)
            {
                double distance = GetDistance(lastPositionInfo.Latitude, lastPositionInfo.Longitude,
                                                newGpsInfo.Latitude, newGpsInfo.Longitude);
                TimeSpan span = newGpsInfo.Time.Subtract(lastPositionInfo.Time);
                // Spans of 0.01 s or less keep the receiver's own speed, which avoids dividing by
                // a near-zero time. For example, 5 units of distance over 1 s gives a speed of 5
                // per second.
                if (span.TotalSeconds > 0.01)
                    newGpsInfo.Speed = distance / span.TotalSeconds;
                // The line length only grows while recording, so gaps between lines are not
                // counted.
                if (SurveyInfo.Recording)
                    dsLine += distance;
            }
            dspeed = newGpsInfo.Speed;

            bool headingUpdated = false;
            // A sensor heading stamped within 2000 ms of this fix takes priority. Once it is this
            // fresh, no other heading source is computed below.
            if (SurveyInfo.Heading.Quality == HeadingInfo.HeadingQuality.Sensor
                && Math.Abs(newGpsInfo.Flag - SurveyInfo.Heading.Flag) < 2000)
                headingUpdated = true;

            // A dual-antenna heading needs the stored heading fix to fall in the same whole second
            // as this fix. The bearing is taken from this fix toward that stored fix.
            if (!headingUpdated
                && lastHeadingInfo != null
                && newGpsInfo.Quality != GPSInfo.GPSQuality.NoPositioning
                && lastHeadingInfo.Quality != GPSInfo.GPSQuality.NoPositioning
                && lastHeadingInfo.Time.Hour == newGpsInfo.Time.Hour
                && lastHeadingInfo.Time.Minute == newGpsInfo.Time.Minute
                && lastHeadingInfo.Time.Second == newGpsInfo.Time.Second)
            {
                HeadingInfo antennaHeading = new HeadingInfo();
                antennaHeading.Quality = HeadingInfo.HeadingQuality.DualAntenna;
                antennaHeading.Heading = GetBearing(newGpsInfo.Latitude, newGpsInfo.Longitude, lastHeadingInfo.Latitude, lastHeadingInfo.Longitude);
                antennaHeading.Time = newGpsInfo.Time;
                antennaHeading.Flag = newGpsInfo.Flag;
                SurveyInfo.AddBuffer(antennaHeading);
                if (SurveyInfo.Recording)
                    surveyLineManager.AddHeading(antennaHeading);
                if (IsHandleCreated)
                    BeginInvoke(new EventHandler(delegate { UpdateHeadingDisplay(newGpsInfo); }));
                headingUpdated = true;
            }

            // A dual-antenna heading still under 2000 ms old is kept rather than replaced by a
            // track heading.
            if (!headingUpdated
                && SurveyInfo.Heading.Quality == HeadingInfo.HeadingQuality.DualAntenna
                && Math.Abs(newGpsInfo.Flag - SurveyInfo.Heading.Flag) < 2000)
                headingUpdated = true;

            // The track heading is the fallback, used when the current heading is already a track
            // heading, is unset, or is over 2000 ms stale. It needs a previous fix to take a
            // bearing along the course made good.
            if (!headingUpdated
                && lastPositionInfo != null
                && (SurveyInfo.Heading.Quality == HeadingInfo.HeadingQuality.Track
                    || SurveyInfo.Heading.Quality == HeadingInfo.HeadingQuality.None
                    || Math.Abs(newGpsInfo.Flag - SurveyInfo.Heading.Flag) > 2000))
            {
                HeadingInfo trackHeading = new HeadingInfo();
                trackHeading.Time = newGpsInfo.Time;
                trackHeading.Flag = newGpsInfo.Flag;
                trackHeading.Quality = HeadingInfo.HeadingQuality.Track;
                trackHeading.Heading = GetBearing(lastPositionInfo.Latitude, lastPositionInfo.Longitude, newGpsInfo.Latitude, newGpsInfo.Longitude);
                SurveyInfo.AddBuffer(trackHeading);
                if (SurveyInfo.Recording)
                    surveyLineManager.AddHeading(trackHeading);
                if (IsHandleCreated)
                    BeginInvoke(new EventHandler(delegate { UpdateHeadingDisplay(newGpsInfo); }));
            }

            if (SurveyInfo.Recording)
            {
                surveyLineManager.AddPosition(newGpsInfo);
                if (HiMaxSys.SoftwareType == HiMaxType.Integrated)
                    SurveyInfo.AddPositionInfo(newGpsInfo);
            }

            string recordError = "";
            string qualityAlarm = string.Empty;
            string[] alarmInfo = null;
            // markEvent records whether any record in this epoch was marked, so the track record
            // can be marked too.
            bool markEvent = false;
            SingleRecord lastRecord = null;
            TrackRecord trackPos = (TrackRecord)SurveyInfo.CreateTrackRecord(newGpsInfo);
            DisplayRecord(trackPos);

            // This check raises a quality alarm whether or not recording is on, so the operator
            // sees a poor fix before starting a line.
            switch (currentTask.RecordParam.Limit)
            {
                case RecordLimit.Any:
                    if (newGpsInfo.Quality == GPSInfo.GPSQuality.NoPositioning)
                        qualityAlarm = Resources.PositioningQualityLow;
                    break;
                case RecordLimit.Fixed:
                    if (newGpsInfo.Quality == GPSInfo.GPSQuality.NoPositioning
                        || newGpsInfo.Quality == GPSInfo.GPSQuality.OnlyGps)
                        qualityAlarm = Resources.NotFixedSolution;
                    break;
                case RecordLimit.Differential:
                    if (newGpsInfo.Quality != GPSInfo.GPSQuality.Differential)
                        qualityAlarm = Resources.NotDifferentialSolution;
                    break;
                case RecordLimit.Float:
                    if (newGpsInfo.Quality == GPSInfo.GPSQuality.NoPositioning
                        || newGpsInfo.Quality == GPSInfo.GPSQuality.OnlyGps)
                        qualityAlarm = Resources.PositioningQualityLow;
                    break;
            }

            if (lastPositionInfo != null && SurveyInfo.Recording)
            {
                TimeSpan span = newGpsInfo.Time.Subtract(new DateTime(2013, 6, 30));
                if (span.TotalDays > 0d)
                {
                    bool allowRecord = newGpsInfo.Quality != GPSInfo.GPSQuality.NoPositioning;
                    // While recording, this switch decides whether the epoch may be stored and
                    // overwrites the alarm set above. Fixed accepts only qualities other than
                    // none, GPS-only, differential and float. Float additionally rejects
                    // differential.
                    switch (currentTask.RecordParam.Limit)
                    {
                        case RecordLimit.Any:
                            if (newGpsInfo.Quality == GPSInfo.GPSQuality.NoPositioning)
                                qualityAlarm = Resources.PositioningQualityLow;
                            break;
                        case RecordLimit.Fixed:
                            allowRecord = !(newGpsInfo.Quality == GPSInfo.GPSQuality.NoPositioning
                                            || newGpsInfo.Quality == GPSInfo.GPSQuality.OnlyGps
                                            || newGpsInfo.Quality == GPSInfo.GPSQuality.Differential
                                            || newGpsInfo.Quality == GPSInfo.GPSQuality.Float);
                            if (!allowRecord)
                                qualityAlarm = Resources.NotFixedSolution;
                            break;
                        case RecordLimit.Differential:
                            allowRecord = !(newGpsInfo.Quality == GPSInfo.GPSQuality.NoPositioning
                                            || newGpsInfo.Quality == GPSInfo.GPSQuality.OnlyGps);
                            if (newGpsInfo.Quality != GPSInfo.GPSQuality.Differential)
                                qualityAlarm = Resources.NotDifferentialSolution;
                            break;
                        case RecordLimit.Float:
                            allowRecord = !(newGpsInfo.Quality == GPSInfo.GPSQuality.NoPositioning
                                            || newGpsInfo.Quality == GPSInfo.GPSQuality.OnlyGps
                                            || newGpsInfo.Quality == GPSInfo.GPSQuality.Differential);
                            if (!allowRecord)
                                qualityAlarm = Resources.NotFloatSolution;
                            break;
                    }

                    if (allowRecord)
                    {
                        // In track mode only positions are stored. Otherwise sounder depth records
                        // between the two fixes are paired with positions.
                        if (trackRecordMode)
                        {
                            bool markTrack = false;
                            // A manual mark is consumed by the first record it lands on, and the
                            // interval rule is skipped for that record.
                            if (bPressManualMark)
                            {
                                markTrack = true;
                                bPressManualMark = false;
                            }
                            else
                            {
                                switch (currentTask.RecordParam.Interval)
                                {
                                    case MarkInterval.Distance:
                                        // The first record after a reset has no previous event to
                                        // measure from, so it is always marked.
                                        if (lastEventTrackRecord != null)
                                            markTrack = GetDistance(trackPos.SampleB, trackPos.SampleL, lastEventTrackRecord.SampleB, lastEventTrackRecord.SampleL) >= currentTask.RecordParam.DistanceInterval;
                                        else
                                            markTrack = true;
                                        break;
                                    case MarkInterval.Time:
                                        if (lastEventTrackRecord != null)
                                            markTrack = trackPos.Time.Subtract(lastEventTrackRecord.Time).TotalMilliseconds >= currentTask.RecordParam.TimeInterval * 1000d;
                                        else
                                            markTrack = true;
                                        break;
                                }
                            }

                            if (markTrack)
                            {
                                trackPos.SampleQuality |= TrackRecord.TrackQuality.Mark;
                                lastEventTrackRecord = trackPos;
                                markEvent = true;
                                if (IsHandleCreated)
                                    Invoke(new EventHandler(delegate { ShowMarkEvent(trackPos); }));
                            }

                            if (((SingleSurveyLineManager)surveyLineManager).AddTrackRecord(trackPos))
                                DisplayRecord(trackPos);
                            else
                                recordError = Resources.RecordSaveFailed;

                            SurveyInfo.SurveyLineName = surveyLineManager.CurrentLineName;
                            ((SingleSurveyInfo)SurveyInfo).RecordCount = ((SingleSurveyLineManager)surveyLineManager).CurrentLineRecordCount;
                            ((SingleSurveyInfo)SurveyInfo).MarkNumber = ((SingleSurveyLineManager)surveyLineManager).CurrentLineMarkCount;
                        }
                        else
                        {
                            // In Integrated mode the depth window starts at startGpsInfo rather
                            // than the previous fix. It is seeded from the previous fix on first
                            // use.
                            if (startGpsInfo == null)
                                startGpsInfo = lastPositionInfo;

                            SingleRecord[] records;
                            if (HiMaxSys.SoftwareType == HiMaxType.Integrated)
                                records = ((SingleSurveyInfo)SurveyInfo).GetSingleRecords(startGpsInfo, newGpsInfo);
                            else
                                records = ((SingleSurveyInfo)SurveyInfo).GetSingleRecords(lastPositionInfo, newGpsInfo);

                            if (records.Length == 0)
                            {
                                recordError = Resources.NoSounderRecord;
                            }
                            else
                            {
                                // A gap of 1.5 to 3 s between fixes is reported as an
                                // interruption. Gaps outside that range are not flagged here.
                                TimeSpan gap = newGpsInfo.Time.Subtract(lastPositionInfo.Time);
                                if (gap.TotalMilliseconds > 1500d && gap.TotalMilliseconds < 3000d)
                                    recordError = Resources.PositionInterrupted;

                                // Only the last record of the batch is flagged as synchronised
                                // with the position. Its time sets where the next batch's window
                                // begins.
                                lastRecord = records[records.Length - 1];
                                if (SurveyInfo.PositionInfos.Length == 0)
                                    startGpsInfo = lastPositionInfo;
                                else
                                    startGpsInfo = GetTargetPosition(SurveyInfo.PositionInfos, lastRecord.Time);
                                lastRecord.SampleQuality |= SingleRecord.DepthQuality.PositionSynchronized;

                                // Each record is marked and saved in time order, so
                                // lastEventRecord always holds the most recent mark when the next
                                // record is measured.
                                for (int index = 0; index < records.Length; index++)
                                {
                                    SingleRecord record = records[index];
                                    bool markRecord = false;
                                    if (bPressManualMark)
                                    {
                                        markRecord = true;
                                        bPressManualMark = false;
                                    }
                                    else
                                    {
                                        switch (currentTask.RecordParam.Interval)
                                        {
                                            case MarkInterval.Distance:
                                                if (lastEventRecord != null)
                                                    markRecord = GetDistance(record.SampleB, record.SampleL, lastEventRecord.SampleB, lastEventRecord.SampleL) >= currentTask.RecordParam.DistanceInterval;
                                                else
                                                    markRecord = true;
                                                break;
                                            case MarkInterval.Time:
                                                if (lastEventRecord != null)
                                                    markRecord = record.Time.Subtract(lastEventRecord.Time).TotalMilliseconds >= currentTask.RecordParam.TimeInterval * 1000d;
                                                else
                                                    markRecord = true;
                                                break;
                                        }
                                    }

                                    if (markRecord)
                                    {
                                        record.SampleQuality |= SingleRecord.DepthQuality.Mark;
                                        lastEventRecord = record;
                                        markEvent = true;
                                        if (IsHandleCreated)
                                            Invoke(new EventHandler(delegate { ShowMarkEvent(record); }));
                                    }

                                    // A failed save does not stop the loop. It only sets the error
                                    // that may be raised as an alarm below.
                                    if (((SingleSurveyLineManager)surveyLineManager).AddSingleRecord(record))
                                        DisplayRecord(record);
                                    else
                                        recordError = Resources.RecordSaveFailed;

                                    // The counters are refreshed after every record so the display
                                    // matches the line manager.
                                    SurveyInfo.SurveyLineName = surveyLineManager.CurrentLineName;
                                    ((SingleSurveyInfo)SurveyInfo).RecordCount = ((SingleSurveyLineManager)surveyLineManager).CurrentLineRecordCount;
                                    ((SingleSurveyInfo)SurveyInfo).MarkNumber = ((SingleSurveyLineManager)surveyLineManager).CurrentLineMarkCount;
                                }
                            }
                        }
                    }
                }
                else
                {
                    recordError = Resources.GpsTimeError;
                }
            }

            // While the stop button shows Restart, the window start follows each fix. This keeps
            // depths from the paused period out of the first batch after restarting.
            if (lastPositionInfo != null && toolStripButtonStop.Text == Resources.Restart)
                startGpsInfo = lastPositionInfo;

            //报警信息
            List<string> alarmList = new List<string>();
            if (qualityAlarm != string.Empty)
                alarmList.Add(qualityAlarm);

            if (alarm.RecordErrorAlarm && recordError != string.Empty)
                alarmList.Add(recordError);

            // The ratio is against the limit. With a limit of 10, a speed of 10.5 (1.05) is
            // slight, 12 (1.2) is plain exceeding, and 14 (1.4) is serious.
            if (alarm.SpeedAlarm && newGpsInfo.Speed > alarm.SpeedLimit)
            {
                double speedRatio = newGpsInfo.Speed / alarm.SpeedLimit;
                if (speedRatio > 1d && speedRatio < 1.1)
                    alarmList.Add(Resources.SpeedSlightlyExceeding);
                else if (speedRatio > 1.3)
                    alarmList.Add(Resources.SpeedSeriouslyExceeding);
                else
                    alarmList.Add(Resources.SpeedExceeding);
            }

            if (alarm.ShallowAlarm)
            {
                SounderInfo sounderInfo = (SounderInfo)((SingleSurveyInfo)SurveyInfo).GetCurSounderInfo();
                // Only a depth read within the last 1000 ms is checked, so an old sounding cannot
                // raise or hide a shallow alarm.
                if (Math.Abs(Environment.TickCount - sounderInfo.Flag) < 1000 && sounderInfo.Depth.Length != 0)
                {
                    // A depth at or below the limit is danger. With a limit of 5, a depth of 5.4
                    // (1.08) is near, 5.8 (1.16) is approaching, and 6.5 gives no alarm.
                    if (alarm.ShallowLimit >= sounderInfo.Depth[0])
                    {
                        alarmList.Add(Resources.DangerDepth);
                    }
                    else
                    {
                        double depthRatio = sounderInfo.Depth[0] / alarm.ShallowLimit;
                        if (depthRatio > 1d && depthRatio < 1.1)
                            alarmList.Add(Resources.ShallowDepthNear);
                        else if (depthRatio < 1.2)
                            alarmList.Add(Resources.ShallowDepthApproaching);
                    }
                }
            }

            alarmInfo = alarmList.ToArray();

            // In Hydrographic and Integrated modes, outside track record mode, a marked track record
            // takes the last depth event's position, time and numbers, so the mark lines up with the
            // sounding.
            if (markEvent)
            {
                trackPos.SampleQuality |= TrackRecord.TrackQuality.Mark;
                if (!trackRecordMode && (HiMaxSys.SoftwareType == HiMaxType.Hydrographic || HiMaxSys.SoftwareType == HiMaxType.Integrated))
                {
                    trackPos.SampleB = lastEventRecord.SampleB;
                    trackPos.SampleL = lastEventRecord.SampleL;
                    trackPos.Time = lastEventRecord.Time;
                    trackPos.MarkNumber = lastEventRecord.MarkNumber;
                    trackPos.RecordNumber = lastEventRecord.RecordNumber;
                    trackPos.Height = lastEventRecord.Height;
                }
            }

            if (TrackRecordReceived != null)
                TrackRecordReceived(this, trackPos);

            // Display updates are limited to one per 100 ms and skipped while updateGPSFlag is
            // set. Math.Abs keeps the test working after the tick count wraps to negative.
            if (Math.Abs(Environment.TickCount - lastUpdatePos) > 100 && !updateGPSFlag)
            {
                lastUpdatePos = Environment.TickCount;
                if (IsHandleCreated)
                    BeginInvoke(new EventHandler(new GpsUpdateContext { owner = this, newGpsInfo = newGpsInfo, trackPos = trackPos, alarmInfo = alarmInfo, bMarkEvent = markEvent, lastRecord = lastRecord }.OnPositionUpdated));
            }

            // A copy is stored so later changes to newGpsInfo, including those from queued display
            // calls, cannot alter the previous fix.
            lastPositionInfo = (GPSInfo)newGpsInfo.Clone();
        }
#endif
    }
}
