/*
 * Decides whether a newly received GPS fix may be recorded, and gathers alarm messages about
 * position quality, device data, speed and vessel attitude. Recording is allowed only when both
 * the new fix and the previous fix in lastPositionInfo meet the quality rule chosen by the current
 * task's record limit. Device and attitude checks read shared SurveyInfo state, whose Flag fields
 * hold an Environment.TickCount stamp; data stamped more than 2000 ms away from now counts as
 * stale. Collected messages are written to SurveyInfo.AlarmTexts at most once per 2000 ms.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;

using HCollector.DataSturct;

using Survey;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool UpdateAlarmInfo(GPSInfo newGpsInfo)
        {
            StringBuilder builder = new StringBuilder();
            List<string> alarms = new List<string>();

            // Without a previous fix the method returns false at once, so nothing is recorded and
            // AlarmTexts is left unchanged.
            if (lastPositionInfo == null)
            {
                if (alarm.RecordErrorAlarm)
                {
                    alarms.Add("※※定位无效，暂停记录");
                }
                return false;
            }

            // Stays false when the GPS time check fails or when Limit matches none of the cases
            // below.
            bool doOutput = false;

            // A fix whose time is not later than this fixed reference time is treated as having
            // invalid GPS time. For example, a default DateTime gives a negative span, so
            // recording is refused.
            TimeSpan span = newGpsInfo.Time.Subtract(new DateTime(2015, 03, 01));

            if (span.TotalDays > 0)
            {
                switch (currentTask.RecordParam.Limit)
                {
                    // Accepts any quality except Invalid, checked for both the new and the
                    // previous fix.
                    case RecordLimit.None:
                        doOutput = newGpsInfo.Quality != GPSInfo.GPSQuality.Invalid
                            && lastPositionInfo.Quality != GPSInfo.GPSQuality.Invalid;
                        if (!doOutput)
                        {
                            builder.AppendLine("※※定位无效，暂停记录");
                        }
                        break;
                    // Both fixes must be Differential. Any other quality pauses recording.
                    case RecordLimit.Exact:
                        doOutput = newGpsInfo.Quality == GPSInfo.GPSQuality.Differential
                            && lastPositionInfo.Quality == GPSInfo.GPSQuality.Differential;
                        if (!doOutput)
                        {
                            builder.AppendLine("※※非差分定位，暂停记录");
                        }
                        break;
                    // Rejects Invalid and Autonomous for both fixes.
                    case RecordLimit.High:
                        doOutput = newGpsInfo.Quality != GPSInfo.GPSQuality.Invalid
                            && newGpsInfo.Quality != GPSInfo.GPSQuality.Autonomous
                            && lastPositionInfo.Quality != GPSInfo.GPSQuality.Invalid
                            && lastPositionInfo.Quality != GPSInfo.GPSQuality.Autonomous;
                        if (!doOutput)
                        {
                            builder.AppendLine("※※定位精度不足，暂停记录");
                        }
                        break;
                    // The new fix is held to a stricter rule than the previous one: it also must
                    // not be Fixed, while a Fixed previous fix still passes.
                    case RecordLimit.Range:
                        doOutput = newGpsInfo.Quality != GPSInfo.GPSQuality.Invalid
                            && newGpsInfo.Quality != GPSInfo.GPSQuality.Autonomous
                            && newGpsInfo.Quality != GPSInfo.GPSQuality.Fixed
                            && lastPositionInfo.Quality != GPSInfo.GPSQuality.Invalid
                            && lastPositionInfo.Quality != GPSInfo.GPSQuality.Autonomous;
                        if (!doOutput)
                        {
                            builder.AppendLine("※※定位精度不在范围内，暂停记录");
                        }
                        break;
                }
            }
            else
            {
                builder.AppendLine("※※GPS时间无效");
            }

            // The quality message from the builder is reported only when device alarms are on, and
            // then as a single entry.
            if (alarm.DeviceErrorAlarm)
            {
                if (builder.Length > 0)
                {
                    alarms.Add(builder.ToString());
                }
                // The absolute difference means a stamp more than 2000 ms away in either direction
                // is treated as stale.
                if (Math.Abs(Environment.TickCount - SurveyInfo.RPH.Flag) > 2000)
                {
                    alarms.Add("※※RAM数据失效");
                }
                if (SurveyInfo.Heading.Quality == HeadingInfo.HeadingQuality.Invalid
                    || Math.Abs(Environment.TickCount - SurveyInfo.Heading.Flag) > 2000)
                {
                    alarms.Add("※※船艏向状态无效");
                }
                // PPS data is checked only while PPS is open, so a closed PPS source raises no
                // alarm.
                if (SurveyInfo.PPSOpened)
                {
                    if (!SurveyInfo.PPS.Valid
                        || Math.Abs(Environment.TickCount - SurveyInfo.PPS.Flag) > 2000)
                    {
                        alarms.Add("※※RTK无效");
                    }
                }
            }

            // Speed is graded by its ratio to the limit. With SpeedLimit 10: speed 10.5 gives
            // 1.05, reported as slightly fast; 12 gives 1.2, reported as moderately fast; 14 gives
            // 1.4, reported as too fast. A ratio from 1.1 to 1.3 inclusive falls into the middle
            // band.
            if (alarm.SpeedAlarm && Math.Abs(Environment.TickCount - lastUpdateSpeedAlarm) > 2000)
            {
                if (newGpsInfo.Speed > alarm.SpeedLimit)
                {
                    double ratio = newGpsInfo.Speed / alarm.SpeedLimit;
                    if (ratio > 1 && ratio < 1.1)
                    {
                        alarms.Add("※※航速略快");
                    }
                    else if (ratio > 1.3)
                    {
                        alarms.Add("※※航速过快");
                    }
                    else
                    {
                        alarms.Add("※※航速偏快");
                    }
                }
            }

            // Here only the timestamp is refreshed; no message is added.
            if (alarm.ShallowAlarm && Math.Abs(Environment.TickCount - lastUpdateDepthAlarm) > 2000)
            {
                lastUpdateDepthAlarm = Environment.TickCount;
            }

            // Attitude limits are only checked when the RPH data is no older than 2000 ms. When
            // device alarms are on, the invalid-data case adds the RAM warning.
            if (Math.Abs(Environment.TickCount - SurveyInfo.RPH.Flag) <= 2000)
            {
                if (SurveyInfo.RPH.Quality == RPHInfo.RPHQuality.Invalid)
                {
                    if (alarm.DeviceErrorAlarm)
                    {
                        alarms.Add("※※RAM数据失效");
                    }
                }
                else
                {
                    if (alarm.RollAlarm)
                    {
                        // The limit is compared with the absolute angle, so tilt to either side
                        // trips the alarm, and a value equal to the limit counts.
                        if (alarm.RollLimit <= Math.Abs(SurveyInfo.RPH.Roll))
                        {
                            alarms.Add("※※船的左右摇摆角度过大");
                        }
                    }

                    if (alarm.PitchAlarm)
                    {
                        if (alarm.PitchLimit <= Math.Abs(SurveyInfo.RPH.Pitch))
                        {
                            alarms.Add("※※船的前倾后仰角度过大");
                        }
                    }

                    if (alarm.HeaveAlarm)
                    {
                        // Heave is multiplied by 100 and compared with RollLimit. For example, a
                        // heave of 0.15 becomes 15.
                        if (alarm.RollLimit <= Math.Abs(SurveyInfo.RPH.Heave * 100))
                        {
                            alarms.Add("※※船的起伏幅度过大");
                        }
                    }
                }
            }

            // Uses a 300000 ms window, and only the timestamp is refreshed.
            if (alarm.RAMAlarm && Math.Abs(Environment.TickCount - lastRAMUpdateAlarm) > 300000)
            {
                lastRAMUpdateAlarm = Environment.TickCount;
            }

            // The timestamp is reset even when the list is empty. In that case the previous
            // AlarmTexts stays in place, and the next update has to wait another 2000 ms.
            if (Math.Abs(Environment.TickCount - lastUpdateAlarmTexts) > 2000)
            {
                if (alarms.Count > 0)
                {
                    SurveyInfo.AlarmTexts = alarms.ToArray();
                }
                lastUpdateAlarmTexts = Environment.TickCount;
            }
            return doOutput;
        }
    }
}
