/*
 * Keeps the latest position, heading, pitch/roll/heave and PPS readings, with a history buffer for
 * GPS, heading and pitch/roll/heave samples, and turns them into track records placed at a device
 * point. Producers push samples through the AddBuffer overloads, which update the current value
 * and trim the matching buffer under its own lock. The GetTarget methods copy a buffer into a
 * snapshot array and interpolate a value at a given time from the two samples nearest that time.
 * The two track-record methods read the current heading and pitch/roll/heave. They apply the
 * project's mounting offsets, antenna height and heave correction, then convert the result through
 * the shared coordinate system in HiMaxSys.
 */
namespace SurveyLib
{
    using HCollector.DataSturct;
    using HCollector.FunctionClass;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public class BaseSurveyInfo
    {
        /// <summary>
        /// Largest Flag span a history buffer keeps. Each AddBuffer call compares the new sample's
        /// Flag with the oldest entry's Flag against this value, and subclasses can change it.
        /// </summary>
        protected int DelayBufferTime = 0x1d4c0;
        public bool Recording;
        public string SurveyLineName = string.Empty;
        /// <summary>
        /// Starts as an empty GPSInfo, so Position returns an object until the setter is given
        /// null. The heading, rph and pps fields below follow the same pattern.
        /// </summary>
        private GPSInfo position = new GPSInfo();
        public bool GpsOpened;
        private List<GPSInfo> gpsInfoBuffer = new List<GPSInfo>();
        /// <summary>
        /// Each buffer has its own lock object, so adding heading samples never waits on a thread
        /// that is adding GPS samples.
        /// </summary>
        private object gpsInfoBufferLock = new object();
        public bool AssistDeviceOpened;
        public int AssistFlag;
        public bool AssistDevice2Opened;
        public int Assist2Flag;
        public bool IntegratedDeviceOpened;
        public int IntegratedFlag;
        public float Temp;
        private HeadingInfo heading = new HeadingInfo();
        private List<HeadingInfo> headingInfoBuffer = new List<HeadingInfo>();
        private object headingInfoBufferLock = new object();
        private RPHInfo rph = new RPHInfo();
        private List<RPHInfo> rphBuffer = new List<RPHInfo>();
        private object rphBufferLock = new object();
        private PPSInfo pps = new PPSInfo();
        public bool PPSOpened;
        public bool IsHD680 = false;
        /// <summary>
        /// An empty array rather than null, so callers can read AlarmTexts before it is ever set.
        /// </summary>
        private string[] alarmTexts = new string[0];

        /// <summary>
        /// Clears each buffer under its own lock, one after another. The current heading, rph and
        /// position values are not touched, so the properties keep returning the last sample.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ClearBuffer()
        {
            lock (this.headingInfoBufferLock)
            {
                this.headingInfoBuffer.Clear();
            }
            lock (this.rphBufferLock)
            {
                this.rphBuffer.Clear();
            }
            lock (this.gpsInfoBufferLock)
            {
                this.gpsInfoBuffer.Clear();
            }
        }

        /// <summary>
        /// Builds a HeaveCorrect from the given heave and angles. It passes the motion-sensor mount
        /// position with its X and Y signs flipped and its height unchanged. The track-record
        /// methods subtract the returned value from the computed height.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected double CorrectHeave(double heave, double pitch, double roll)
        {
            DevicePosition devicePositionParam = HiMaxSys.ProjectTask.DevicePositionParam;
            return new HeaveCorrect { 
                Heave = heave,
                Pitch = pitch,
                Roll = roll
            }.Correct(-devicePositionParam.PRHPosX, -devicePositionParam.PRHPosY, devicePositionParam.PRHPosH);
        }

        /// <summary>
        /// Works like GetTrackRecord, but with a zero horizontal lever arm: only the antenna height
        /// moves the point. Its SampleB and SampleL hold the raw antenna latitude and longitude.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TrackRecord GetCTrackRecord(GPSInfo curPos)
        {
            double pitch = 0.0;
            double roll = 0.0;
            double heave = 0.0;
            RPHInfo rPH = this.RPH;
            // A sample supplies pitch and roll only when both the Pitch and Roll quality bits are
            // set.
            RPHInfo.RPHQuality pitchRoll = RPHInfo.RPHQuality.Pitch | RPHInfo.RPHQuality.Roll;
            // A sample more than 2000 ms from the fix leaves pitch, roll and heave at zero.
            if (Math.Abs(rPH.Time.Subtract(curPos.Time).TotalMilliseconds) < 2000.0)
            {
                if ((rPH.Quality & pitchRoll) == pitchRoll)
                {
                    pitch = (rPH.Pitch / 180.0) * Math.PI;
                    roll = (rPH.Roll / 180.0) * Math.PI;
                }
                if ((rPH.Quality & RPHInfo.RPHQuality.Heave) == RPHInfo.RPHQuality.Heave)
                {
                    heave = rPH.Heave;
                }
            }
            double heading = 0.0;
            HeadingInfo headingInfo = this.Heading;
            if ((Math.Abs(headingInfo.Time.Subtract(curPos.Time).TotalMilliseconds) < 2000.0) && (headingInfo.Quality != HeadingInfo.HeadingQuality.Invalid))
            {
                heading = (headingInfo.Heading / 180.0) * Math.PI;
            }
            TrackRecord record = new TrackRecord {
                Time = curPos.Time
            };
            double gpsHeight = curPos.Heigh;
            CoordConvert convert = new CoordConvert(curPos.Longitude);
            Collector.PointXY xy = convert.BLtoxy(curPos.Latitude, curPos.Longitude);
            DevicePosition positionParam = HiMaxSys.ProjectTask.DevicePositionParam;
            // The offsets are added even when the attitude data was too old. In that case the
            // angle is just the offset, for example a HeadingOffset of 1.5 gives 1.5° ≈ 0.0262
            // rad.
            heading += (positionParam.HeadingOffset / 180f) * Math.PI;
            pitch += (positionParam.PitchOffset / 180f) * Math.PI;
            roll += (positionParam.RollOffset / 180f) * Math.PI;
            double antennaHeight = HiMaxSys.ProjectTask.BoatShape.AntennaHeight;
            // The point is shifted straight down by the antenna height, rotated by heading, pitch
            // and roll, from the antenna's plane coordinates.
            NavFlag.XYH gpsxyh = NavFlag.GetWorkPositionA(0.0, 0.0, -antennaHeight, xy.dNorth, xy.dEast, gpsHeight, heading, pitch, roll);
            Collector.PointXY workXY = new Collector.PointXY {
                dNorth = gpsxyh.X,
                dEast = gpsxyh.Y
            };
            double height = gpsxyh.H;
            height -= this.CorrectHeave(heave, pitch, roll);
            Collector.PointXY coord = convert.xyToBL(workXY.dNorth, workXY.dEast);
            // The shifted point goes back to latitude and longitude. The shared CurrentCoord then
            // fills the north, east and water-height fields of the record.
            HCollector.DataSturct.HiMaxSys.CurrentCoord.BLHtoxyh(coord.dNorth, coord.dEast, height, ref record.SampleNorth, ref record.SampleEast, ref record.WaterHeight);
            record.Height = height;
            record.SampleB = curPos.Latitude;
            record.SampleL = curPos.Longitude;
            return record;
        }

        /// <summary>
        /// Projects a GPS fix to the transducer point. It takes the current heading and
        /// pitch/roll/heave when each lies within 2000 ms of the fix, adds the mounting offsets,
        /// applies the lever arm and antenna height, and removes the heave correction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TrackRecord GetTrackRecord(GPSInfo curPos)
        {
            double pitch = 0.0;
            double roll = 0.0;
            double heave = 0.0;
            RPHInfo rPH = this.RPH;
            RPHInfo.RPHQuality pitchRoll = RPHInfo.RPHQuality.Pitch | RPHInfo.RPHQuality.Roll;
            if (Math.Abs(rPH.Time.Subtract(curPos.Time).TotalMilliseconds) < 2000.0)
            {
                if ((rPH.Quality & pitchRoll) == pitchRoll)
                {
                    pitch = (rPH.Pitch / 180.0) * Math.PI;
                    roll = (rPH.Roll / 180.0) * Math.PI;
                }
                if ((rPH.Quality & RPHInfo.RPHQuality.Heave) == RPHInfo.RPHQuality.Heave)
                {
                    heave = rPH.Heave;
                }
            }
            double heading = 0.0;
            HeadingInfo headingInfo = this.Heading;
            if ((Math.Abs(headingInfo.Time.Subtract(curPos.Time).TotalMilliseconds) < 2000.0) && (headingInfo.Quality != HeadingInfo.HeadingQuality.Invalid))
            {
                heading = (headingInfo.Heading / 180.0) * Math.PI;
            }
            TrackRecord record = new TrackRecord {
                Time = curPos.Time
            };
            double gpsHeight = curPos.Heigh;
            CoordConvert convert = new CoordConvert(curPos.Longitude);
            Collector.PointXY xy = convert.BLtoxy(curPos.Latitude, curPos.Longitude);
            DevicePosition positionParam = HiMaxSys.ProjectTask.DevicePositionParam;
            // The lever arm is the GPS position minus the transducer position. For example,
            // GpsPosX 2.0 and TransducerPosX 0.5 give 1.5, which is passed on as -1.5.
            double leverArmY = positionParam.GpsPosY - positionParam.TransducerPosY;
            double leverArmX = positionParam.GpsPosX - positionParam.TransducerPosX;
            double antennaHeight = HiMaxSys.ProjectTask.BoatShape.AntennaHeight;
            heading += (positionParam.HeadingOffset / 180f) * Math.PI;
            pitch += (positionParam.PitchOffset / 180f) * Math.PI;
            roll += (positionParam.RollOffset / 180f) * Math.PI;
            NavFlag.XYH gpsxyh = NavFlag.GetWorkPositionA(-leverArmX, -leverArmY, -antennaHeight, xy.dNorth, xy.dEast, gpsHeight, heading, pitch, roll);
            Collector.PointXY workXY = new Collector.PointXY {
                dNorth = gpsxyh.X,
                dEast = gpsxyh.Y
            };
            double height = gpsxyh.H;
            height -= this.CorrectHeave(heave, pitch, roll);
            Collector.PointXY coord = convert.xyToBL(workXY.dNorth, workXY.dEast);
            HCollector.DataSturct.HiMaxSys.CurrentCoord.BLHtoxyh(coord.dNorth, coord.dEast, height, ref record.SampleNorth, ref record.SampleEast, ref record.WaterHeight);
            record.Height = height;
            // Unlike GetCTrackRecord, the stored latitude and longitude are those of the shifted
            // work point, not the antenna fix.
            record.SampleB = coord.dNorth;
            record.SampleL = coord.dEast;
            return record;
        }

        /// <summary>
        /// Copies the list under the lock and returns the new array. Callers can then iterate it
        /// while other threads keep adding samples.
        /// </summary>
        public GPSInfo[] GPSInfoBuffer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                GPSInfo[] infoArray;
                lock (this.gpsInfoBufferLock)
                {
                    infoArray = this.gpsInfoBuffer.ToArray();
                }
                return infoArray;
            }
        }

        public HeadingInfo[] HeadingInfoBuffer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                HeadingInfo[] infoArray;
                lock (this.headingInfoBufferLock)
                {
                    infoArray = this.headingInfoBuffer.ToArray();
                }
                return infoArray;
            }
        }

        /// <summary>
        /// Read-only. It is replaced only by AddBuffer(HeadingInfo), which raises no event, so
        /// listeners hear of a new heading only when OnHeadingChanged is called.
        /// </summary>
        public HeadingInfo Heading
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.heading;
            }
        }

        public event EventHandler HeadingChanged;

        /// <summary>
        /// The setter raises AlarmChanged on every assignment, even when the same array is assigned
        /// again.
        /// </summary>
        public string[] AlarmTexts
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.alarmTexts;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.alarmTexts = value;
                if (this.AlarmChanged != null)
                {
                    this.AlarmChanged(this, new EventArgs());
                }
            }
        }

        public event EventHandler AlarmChanged;

        /// <summary>
        /// Separate from the GPS history: AddBuffer(GPSInfo) does not update this property, and
        /// only this setter raises PositionChanged.
        /// </summary>
        public GPSInfo Position
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.position;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.position = value;
                if (this.PositionChanged != null)
                {
                    this.PositionChanged(this, new EventArgs());
                }
            }
        }

        public event EventHandler PositionChanged;

        public PPSInfo PPS
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.pps;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.pps = value;
                if (this.PPSChanged != null)
                {
                    this.PPSChanged(this, new EventArgs());
                }
            }
        }

        public event EventHandler PPSChanged;

        /// <summary>
        /// Like Heading, this is replaced only by AddBuffer(RPHInfo) and is announced only through
        /// OnRPHChanged.
        /// </summary>
        public RPHInfo RPH
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.rph;
            }
        }

        public event EventHandler RPHChanged;

        public RPHInfo[] RPHInfoBuffer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                RPHInfo[] infoArray;
                lock (this.rphBufferLock)
                {
                    infoArray = this.rphBuffer.ToArray();
                }
                return infoArray;
            }
        }

        /// <summary>
        /// Stores the sample as the current heading, then appends it. Entries are appended in call
        /// order, so index 0 is the oldest. The list is never empty at the trim check. For example,
        /// with a span of 0x1d4c0, an oldest Flag of 1000 and a new Flag 121500 over 1000 beyond
        /// the span, the oldest entry is dropped. Only one entry is removed per call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddBuffer(HeadingInfo value)
        {
            this.heading = value;
            object headingInfoBufferLock = this.headingInfoBufferLock;
            lock (headingInfoBufferLock)
            {
                this.headingInfoBuffer.Add(this.heading);
                if ((value.Flag - this.headingInfoBuffer[0].Flag) > this.DelayBufferTime)
                {
                    this.headingInfoBuffer.RemoveAt(0);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddBuffer(RPHInfo value)
        {
            this.rph = value;
            object rphBufferLock = this.rphBufferLock;
            lock (rphBufferLock)
            {
                this.rphBuffer.Add(this.rph);
                if ((value.Flag - this.rphBuffer[0].Flag) > this.DelayBufferTime)
                {
                    this.rphBuffer.RemoveAt(0);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddBuffer(GPSInfo value)
        {
            object gpsInfoBufferLock = this.gpsInfoBufferLock;
            lock (gpsInfoBufferLock)
            {
                this.gpsInfoBuffer.Add(value);
                if (Math.Abs(value.Flag - this.gpsInfoBuffer[0].Flag) > this.DelayBufferTime)
                {
                    this.gpsInfoBuffer.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// Interpolates from a fresh snapshot of the heading buffer. The result is in radians.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetTargetHeading(DateTime time, ref double head)
        {
            return this.GetTargetHeading(this.HeadingInfoBuffer, time, ref head);
        }

        /// <summary>
        /// Returns false when the buffer is empty, when it holds no valid sample, or when only one
        /// side of the target has a sample and that sample is more than 2000 ms away. On false,
        /// head is left unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetTargetHeading(HeadingInfo[] buffer, DateTime time, ref double head)
        {
            if (buffer.Length < 1)
            {
                return false;
            }
            HeadingInfo earlierInfo = null;
            HeadingInfo laterInfo = null;
            // Scans from the newest sample backwards and skips invalid ones. It stops at the first
            // sample before the target, which is the nearest one on that side. The later bracket
            // keeps being replaced until then, so it ends up as the sample nearest the target on
            // that side.
            for (int index = buffer.Length - 1; index >= 0; index--)
            {
                if (buffer[index].Quality == HeadingInfo.HeadingQuality.Invalid)
                {
                    continue;
                }
                if (buffer[index].Time.Subtract(time).TotalMilliseconds >= 0.0)
                {
                    laterInfo = buffer[index];
                }
                else
                {
                    earlierInfo = buffer[index];
                }
                if (earlierInfo != null)
                {
                    break;
                }
            }
            if ((earlierInfo == null) && (laterInfo == null))
            {
                return false;
            }
            // Every valid sample scanned lies at or after the target, so the nearest later one is
            // used unchanged.
            if (earlierInfo == null)
            {
                TimeSpan span = laterInfo.Time.Subtract(time);
                if (Math.Abs(span.TotalMilliseconds) > 2000.0)
                {
                    return false;
                }
                head = (laterInfo.Heading * Math.PI) / 180.0;
                return true;
            }
            if (laterInfo == null)
            {
                TimeSpan span = earlierInfo.Time.Subtract(time);
                if (Math.Abs(span.TotalMilliseconds) > 2000.0)
                {
                    return false;
                }
                head = (earlierInfo.Heading * Math.PI) / 180.0;
                return true;
            }
            // msToLater is the time from the target to the later sample and msSinceEarlier the time from the
            // earlier sample to the target. Both are zero or positive, so their sum is the gap
            // between the two samples.
            double msToLater = laterInfo.Time.Subtract(time).TotalMilliseconds;
            double msSinceEarlier = time.Subtract(earlierInfo.Time).TotalMilliseconds;
            // When the two samples are at most 1 ms apart, the earlier one is used as is and no
            // division by a near-zero gap happens.
            if ((msToLater + msSinceEarlier) <= 1.0)
            {
                head = (earlierInfo.Heading * Math.PI) / 180.0;
                return true;
            }
            // The two headings are 180° or more apart, so the larger one is shifted down by 360°
            // and the blend takes the short way across north. For example, 350° and 10° at equal
            // distances become -10° and 10°, which average to 0°.
            if (Math.Abs(earlierInfo.Heading - laterInfo.Heading) >= 180.0)
            {
                double heading = earlierInfo.Heading;
                double laterHeading = laterInfo.Heading;
                if (heading > laterHeading)
                {
                    heading -= 360.0;
                }
                else
                {
                    laterHeading -= 360.0;
                }
                // Each heading is weighted by the time to the other sample. For example, 10° and
                // 350° with msToLater 750 and msSinceEarlier 250 give (750·10 + 250·(-10))/1000 =
                // 5°. A negative result is brought back into 0–360.
                head = ((msToLater * heading) + (msSinceEarlier * laterHeading)) / (msToLater + msSinceEarlier);
                if (head < 0.0)
                {
                    head += 360.0;
                }
            }
            else
            {
                // For example, 90° 200 ms before and 100° 800 ms after give (800·90 +
                // 200·100)/1000 = 92°.
                head = ((msToLater * earlierInfo.Heading) + (msSinceEarlier * laterInfo.Heading)) / (msToLater + msSinceEarlier);
            }
            head = (head * Math.PI) / 180.0;
            return true;
        }

        /// <summary>
        /// Interpolates a position from a fresh snapshot of the GPS buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetTargetPosition(DateTime time, ref GPSInfo pos)
        {
            return this.GetTargetPosition(this.GPSInfoBuffer, time, ref pos);
        }

        /// <summary>
        /// Needs at least two entries and a valid sample on each side of the target time. It never
        /// extrapolates, and on false pos is left unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetTargetPosition(GPSInfo[] buffer, DateTime time, ref GPSInfo pos)
        {
            if (buffer.Length < 2)
            {
                return false;
            }
            GPSInfo earlierInfo = null;
            GPSInfo laterInfo = null;
            // The scan runs from the newest entry backwards, skipping invalid fixes. It stops only
            // once both sides are filled, so the later sample is the one nearest the target from
            // above.
            for (int index = buffer.Length - 1; index >= 0; index--)
            {
                if (buffer[index].Quality == GPSInfo.GPSQuality.Invalid)
                {
                    continue;
                }
                if (buffer[index].Time.Subtract(time).TotalMilliseconds >= 0.0)
                {
                    laterInfo = buffer[index];
                }
                else
                {
                    earlierInfo = buffer[index];
                }
                if ((earlierInfo != null) && (laterInfo != null))
                {
                    break;
                }
            }
            if ((earlierInfo == null) || (laterInfo == null))
            {
                return false;
            }
            TimeSpan span = laterInfo.Time.Subtract(earlierInfo.Time);
            // Two bracketing fixes more than 5000 ms apart are not interpolated.
            if (span.TotalMilliseconds > 5000.0)
            {
                return false;
            }
            double msSinceEarlier = time.Subtract(earlierInfo.Time).TotalMilliseconds;
            double msToLater = laterInfo.Time.Subtract(time).TotalMilliseconds;
            if ((msSinceEarlier + msToLater) < 1.0)
            {
                // When the fixes are under 1 ms apart, pos is given a copy of the earlier fix made
                // with Clone.
                pos = earlierInfo.Clone() as GPSInfo;
                return true;
            }
            // Both fixes are projected into plane coordinates centred on the earlier fix's
            // longitude. The blend is done there and then converted back to latitude and
            // longitude.
            CoordConvert convert = new CoordConvert(earlierInfo.Longitude);
            Collector.PointXY coord = convert.BLtoxy(earlierInfo.Latitude, earlierInfo.Longitude);
            Collector.PointXY laterXY = convert.BLtoxy(laterInfo.Latitude, laterInfo.Longitude);
            // The same time weighting applies to height: 10 m 300 ms before and 12 m 100 ms after
            // give (10·100 + 12·300)/400 = 11.5 m.
            double height = ((earlierInfo.Heigh * msToLater) + (laterInfo.Heigh * msSinceEarlier)) / (msSinceEarlier + msToLater);
            Collector.PointXY xy = new Collector.PointXY {
                dNorth = ((coord.dNorth * msToLater) + (laterXY.dNorth * msSinceEarlier)) / (msSinceEarlier + msToLater),
                dEast = ((coord.dEast * msToLater) + (laterXY.dEast * msSinceEarlier)) / (msSinceEarlier + msToLater)
            };
            xy = convert.xyToBL(xy.dNorth, xy.dEast);
            pos = new GPSInfo();
            pos.Time = time;
            // Quality, speed, satellite count and PDOP are copied from the later fix, and the time
            // is the requested one.
            pos.Quality = laterInfo.Quality;
            pos.Speed = laterInfo.Speed;
            pos.StarNum = laterInfo.StarNum;
            pos.PDOP = laterInfo.PDOP;
            // The later Flag is moved back by msToLater, made non-negative, and truncated to an
            // int.
            pos.Flag = (int) Math.Abs(laterInfo.Flag - msToLater);
            pos.Latitude = xy.dNorth;
            pos.Longitude = xy.dEast;
            pos.Heigh = height;
            return true;
        }

        /// <summary>
        /// Interpolates pitch and roll in radians, and heave, from a fresh snapshot of the
        /// pitch/roll/heave buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetTargetRPH(DateTime time, ref double pitch, ref double roll, ref double heave)
        {
            return this.GetTargetRPH(this.RPHInfoBuffer, time, ref pitch, ref roll, ref heave);
        }

        /// <summary>
        /// Only samples that have both the Pitch and Roll bits count. A one-sided match is accepted
        /// only within 1000 ms, half the heading limit. If no bracketing sample qualifies, false is
        /// returned and pitch and roll stay as passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetTargetRPH(RPHInfo[] buffer, DateTime time, ref double pitch, ref double roll, ref double heave)
        {
            if (buffer.Length < 1)
            {
                return false;
            }
            RPHInfo.RPHQuality pitchRoll = RPHInfo.RPHQuality.Pitch | RPHInfo.RPHQuality.Roll;
            RPHInfo earlierInfo = null;
            RPHInfo laterInfo = null;
            // The scan runs backwards in the same way as in GetTargetHeading and stops at the
            // first qualifying sample before the target.
            for (int index = buffer.Length - 1; index >= 0; index--)
            {
                if ((buffer[index].Quality & pitchRoll) != pitchRoll)
                {
                    continue;
                }
                if (buffer[index].Time.Subtract(time).TotalMilliseconds >= 0.0)
                {
                    laterInfo = buffer[index];
                }
                else
                {
                    earlierInfo = buffer[index];
                }
                if (earlierInfo != null)
                {
                    break;
                }
            }
            if ((earlierInfo == null) && (laterInfo == null))
            {
                return false;
            }
            if (earlierInfo == null)
            {
                TimeSpan span = laterInfo.Time.Subtract(time);
                if (Math.Abs(span.TotalMilliseconds) > 1000.0)
                {
                    return false;
                }
                pitch = (laterInfo.Pitch * Math.PI) / 180.0;
                roll = (laterInfo.Roll * Math.PI) / 180.0;
                // Heave is taken from the later sample only if that sample has the Heave bit.
                // Otherwise the caller's heave is kept.
                if ((laterInfo.Quality & RPHInfo.RPHQuality.Heave) == RPHInfo.RPHQuality.Heave)
                {
                    heave = laterInfo.Heave;
                }
                return true;
            }
            if (laterInfo == null)
            {
                heave = earlierInfo.Heave;
                TimeSpan span = time.Subtract(earlierInfo.Time);
                if (Math.Abs(span.TotalMilliseconds) > 1000.0)
                {
                    return false;
                }
                pitch = (earlierInfo.Pitch * Math.PI) / 180.0;
                roll = (earlierInfo.Roll * Math.PI) / 180.0;
                return true;
            }
            double msToLater = laterInfo.Time.Subtract(time).TotalMilliseconds;
            double msSinceEarlier = time.Subtract(earlierInfo.Time).TotalMilliseconds;
            // Heave availability is checked for each sample on its own, because a sample can carry
            // pitch and roll without heave.
            bool hasHeave = (earlierInfo.Quality & RPHInfo.RPHQuality.Heave) == RPHInfo.RPHQuality.Heave;
            bool hasHeave2 = (laterInfo.Quality & RPHInfo.RPHQuality.Heave) == RPHInfo.RPHQuality.Heave;
            if ((msToLater + msSinceEarlier) <= 1.0)
            {
                pitch = (earlierInfo.Pitch * Math.PI) / 180.0;
                roll = (earlierInfo.Roll * Math.PI) / 180.0;
                if (hasHeave)
                {
                    heave = earlierInfo.Heave;
                }
                return true;
            }
            // Pitch and roll use the same time weighting as heading but with no wraparound
            // handling. For example, a pitch of 2° 100 ms before and 4° 300 ms after gives (300·2
            // + 100·4)/400 = 2.5° before conversion to radians.
            pitch = ((((msToLater * earlierInfo.Pitch) + (msSinceEarlier * laterInfo.Pitch)) / (msToLater + msSinceEarlier)) * Math.PI) / 180.0;
            roll = ((((msToLater * earlierInfo.Roll) + (msSinceEarlier * laterInfo.Roll)) / (msToLater + msSinceEarlier)) * Math.PI) / 180.0;
            // Heave is blended only when both samples have it. When one does, that sample's value
            // is used as is. When neither does, heave keeps the value the caller passed in.
            if (hasHeave && hasHeave2)
            {
                heave = ((msToLater * earlierInfo.Heave) + (msSinceEarlier * laterInfo.Heave)) / (msToLater + msSinceEarlier);
            }
            else if (hasHeave)
            {
                heave = earlierInfo.Heave;
            }
            else if (hasHeave2)
            {
                heave = laterInfo.Heave;
            }
            return true;
        }

        /// <summary>
        /// The only place HeadingChanged is raised. Call it after AddBuffer(HeadingInfo) when
        /// listeners should react.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnHeadingChanged()
        {
            if (this.HeadingChanged != null)
            {
                this.HeadingChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// The only place RPHChanged is raised. Call it after AddBuffer(RPHInfo).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnRPHChanged()
        {
            if (this.RPHChanged != null)
            {
                this.RPHChanged(this, new EventArgs());
            }
        }
    }
}
