/*
 * Buffers echo-sounder readings and turns the ones that fall between two GPS fixes into positioned
 * sounding records. AddBuffer stores each reading in a bounded list under a lock and keeps the
 * latest reading of each kind, which the SingleSounder property merges into one view. GetRecords
 * pulls and removes the readings between the two fix times through GetSounderInfo. It pairs Single
 * and Interpolation readings less than a second apart and subtracts targetH from GetTargetRPH. It
 * then interpolates the position linearly in time, applies the device offsets and converts the
 * result to the current coordinate system.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Collector;
using SurveyLib;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using SingleRecord = HCollector.DataSturct.SingleRecord;

namespace SingleSurveyLib
{
    public class SingleSurveyInfo:BaseSurveyInfo
    {
        /// <summary>
        /// Latest Single or Diffrence reading, or the latest reading of any type when the software
        /// type is GS.
        /// </summary>
        SounderInfo singleSounder;
        /// <summary>
        /// Latest Interpolation reading; it is only updated outside GS mode.
        /// </summary>
        SounderInfo singleSounderL;
        public SounderInfo SingleSounder
        {
            get {
                // In GS mode the stored reading is returned as is, with no merging.
                if (HiMaxSys.SoftwareType == HiMaxType.GS)
                {
                    return singleSounder;
                }

                SounderInfo sinfoT = new SounderInfo ();

                // Both kinds are merged into one Diffrence view when their Flag values differ by
                // less than 1000, e.g. Flags 5000 and 5400 differ by 400, giving Depth {high, low}
                // with the Single reading's number, time and Flag.
                if (singleSounder.Type == SounderInfo.SounderDataType.Single && singleSounderL.Type == SounderInfo.SounderDataType.Interpolation && Math.Abs(singleSounder.Flag - singleSounderL.Flag) < 1000)
                {
                    sinfoT.Type = SounderInfo.SounderDataType.Diffrence;
                    sinfoT.Number = singleSounder.Number;
                    sinfoT.Time = singleSounder.Time;
                    sinfoT.Depth = new double[] { singleSounder.Depth[0], singleSounderL.Depth[0] };
                    sinfoT.Quality = new byte[] { singleSounder.Quality[0], singleSounderL.Quality[0] };
                    sinfoT.Flag = singleSounder.Flag;

                    return sinfoT;
                }
                else if (singleSounderL.Type == SounderInfo.SounderDataType.Interpolation && singleSounderL.Time >= singleSounder.Time)
                {
                    sinfoT.Type = SounderInfo.SounderDataType.Interpolation;
                    sinfoT.Number = singleSounderL.Number;
                    sinfoT.Time = singleSounderL.Time;
                    sinfoT.Depth =new double[] { singleSounderL.Depth[0] };
                    sinfoT.Quality = new byte[]{ singleSounderL.Quality[0] };
                    sinfoT.Flag = singleSounderL.Flag;
                    return sinfoT;
                }
                else {
                    // Otherwise the stored Single-side reading itself is returned, not a copy.
                    return singleSounder;
                }
            }
        }
        public bool SounderOpened=false;
        /// <summary>
        /// Raises SingleSounderChanged with empty arguments; with no subscribers nothing happens.
        /// </summary>
        public void OnSingleSounderChanged()
        {
            if (SingleSounderChanged != null)
            {
                this.SingleSounderChanged(this, new EventArgs());
            }
        }
        public event EventHandler SingleSounderChanged;

        /// <summary>
        /// Guards sounderInfoBuffer across AddBuffer, GetSounderInfo and ClearBuffer.
        /// </summary>
        object sounderInfoBufferLock;
        List<SounderInfo> sounderInfoBuffer;
        /// <summary>
        /// Outside GS mode, a reading of any type other than Diffrence, Single or Interpolation is
        /// neither stored nor kept as the latest reading.
        /// </summary>
        public void AddBuffer(SounderInfo value)
        {
            lock (sounderInfoBufferLock)
            {
                if (HiMaxSys.SoftwareType == HiMaxType.GS)
                {
                    singleSounder = value;
                    sounderInfoBuffer.Add(singleSounder);
                }
                else if (value.Type == SounderInfo.SounderDataType.Diffrence || value.Type == SounderInfo.SounderDataType.Single)
                {
                    singleSounder = value;
                    sounderInfoBuffer.Add(singleSounder);
                }
                else if (value.Type == SounderInfo.SounderDataType.Interpolation)
                {
                    singleSounderL = value;
                    sounderInfoBuffer.Add(singleSounderL);
                }
                // Only one item is added per call, so dropping the oldest once the count passes
                // 200 keeps the buffer at 200 readings at most.
                if (sounderInfoBuffer.Count > 200)
                {
                    this.sounderInfoBuffer.RemoveAt(0);
                }
            }
        }
        /// <summary>
        /// Both bounds are inclusive. Matching readings are returned in buffer order and removed,
        /// so a reading is handed out by at most one call.
        /// </summary>
        public SounderInfo[] GetSounderInfo(DateTime start, DateTime end)
        {

            List<SounderInfo> infoList = new List<SounderInfo>();
            System.TimeSpan span;
            SounderInfo[] infos;
            lock (sounderInfoBufferLock)
            {
                // Filtering runs on this snapshot so the lock is not held during the loop, and
                // readings added meanwhile stay in the buffer.
                infos = sounderInfoBuffer.ToArray();
            };

            for (int i = 0; i < infos.Length; i++)
            {

                SounderInfo info = infos[i];
                span = info.Time.Subtract(start);
                if (span.TotalMilliseconds < 0)
                {
                    continue;
                }
                span = info.Time.Subtract(end);
                if (span.TotalMilliseconds > 0)
                {
                    continue;
                }

                infoList.Add(info);
            }
            // Matches are removed only after the scan, under the lock again.
            lock (sounderInfoBufferLock)
            {
                for (int i=0;i<infoList.Count;i++)
                {
                    sounderInfoBuffer.Remove(infoList[i]);
                }
            }

            return infoList.ToArray();
        }
        public int RecordCount=0;
        public int MarkNumber=0;
        /// <summary>
        /// Empties the reading buffer before the base clear; the latest readings kept for
        /// SingleSounder are not reset.
        /// </summary>
        public override void ClearBuffer()
        {
            lock (sounderInfoBufferLock)
            {
                this.sounderInfoBuffer.Clear();
            };
            base.ClearBuffer();
        }
        public SingleRecord[] GetRecords(GPSInfo prePos, GPSInfo curPos)
        {
            List<SingleRecord> recordList;
            // Either fix missing yields an empty array, and no readings are taken from the buffer.
            if (prePos == null || curPos == null)
            {
                return new SingleRecord[0];
            }
            else
            {
                recordList = new List<SingleRecord>();
            }

            DateTime prePosTime = prePos.Time;
            DateTime curPosTime = curPos.Time;

            // The same converter, built from the earlier fix's longitude, does the forward and the
            // inverse conversion, so both use one projection.
            CoordConvert coord = new CoordConvert(prePos.Longitude);
            PointXY prePosXY = coord.BLtoxy(prePos.Latitude, prePos.Longitude);
            PointXY curPosXY = coord.BLtoxy(curPos.Latitude, curPos.Longitude);
            
            System.TimeSpan span;
            span = curPosTime.Subtract(prePosTime);
            // A gap of 600000 ms (10 minutes) or more yields no records, and its readings are not
            // fetched, so they stay buffered until the 200-item cap drops them.
            if (!(span.TotalMilliseconds < 600000.0))
            {
                return recordList.ToArray();
            }
            SounderInfo[] infos = this.GetSounderInfo(prePosTime, curPosTime);

            for (int i = 0; i < infos.Length; ++i)
            {
                SounderInfo info = infos[i];
                if (info.Type != SounderInfo.SounderDataType.Single && info.Type != SounderInfo.SounderDataType.Interpolation && info.Type != SounderInfo.SounderDataType.Diffrence)
                {
                    continue;
                }

                SingleRecord sRecord = new SingleRecord();
                sRecord.Time = info.Time;
                sRecord.RecordNumber = info.Number;

                double targetR = 0, targetP = 0, targetH = 0;
                // Attitude values at the reading's own time; targetH is subtracted from every
                // depth and from the final height.
                this.GetTargetRPH(info.Time, ref targetR, ref targetP, ref targetH);

                if (info.Type == SounderInfo.SounderDataType.Single)
                {
                    sRecord.SampleDepthH = info.Depth[0] - targetH;
                    sRecord.SampleQuality |= SingleRecord.DepthQuality.HighDepth;
                    if (info.Quality[0] == 0)
                    {
                        sRecord.SampleQuality |= SingleRecord.DepthQuality.HighInvalid;
                    }
                    // A Single reading followed within 1000 ms by an Interpolation reading becomes
                    // one record, e.g. readings 700 ms apart merge. The i++ skips the partner, and
                    // the record keeps the Single reading's time and number.
                    if (i + 1 < infos.Length && infos[i + 1].Type == SounderInfo.SounderDataType.Interpolation)
                    {
                        span = sRecord.Time.Subtract(infos[i + 1].Time);
                        if (Math.Abs(span.TotalMilliseconds) < 1000.0)
                        {
                            sRecord.SampleDepthL = infos[i + 1].Depth[0] - targetH;
                            sRecord.SampleQuality |= SingleRecord.DepthQuality.LowDepth;
                            if (infos[i + 1].Quality[0] == 0)
                            {
                                sRecord.SampleQuality |= SingleRecord.DepthQuality.LowInvalid;
                            }
                            i++;
                        }
                    }
                }
                else if (info.Type == SounderInfo.SounderDataType.Diffrence)
                {
                    // A Diffrence reading already carries both depths, index 0 for high and index
                    // 1 for low, each with its own quality byte.
                    sRecord.SampleDepthH = info.Depth[0] - targetH;
                    sRecord.SampleQuality |= SingleRecord.DepthQuality.HighDepth;
                    sRecord.SampleDepthL = info.Depth[1] - targetH;
                    sRecord.SampleQuality |= SingleRecord.DepthQuality.LowDepth;
                    if (info.Quality[0] == 0)
                    {
                        sRecord.SampleQuality |= SingleRecord.DepthQuality.HighInvalid;
                    }
                    if (info.Quality[1] == 0)
                    {
                        sRecord.SampleQuality |= SingleRecord.DepthQuality.LowInvalid;
                    }
                }
                else if (info.Type == SounderInfo.SounderDataType.Interpolation)
                {
                    sRecord.SampleDepthL = info.Depth[0] - targetH;
                    sRecord.SampleQuality |= SingleRecord.DepthQuality.LowDepth;
                    if (info.Quality[0] == 0)
                    {
                        sRecord.SampleQuality |= SingleRecord.DepthQuality.LowInvalid;
                    }
                    // Mirrors the Single case: the record keeps the Interpolation reading's time
                    // and takes the high depth from the following Single reading.
                    if (i + 1 < infos.Length && infos[i + 1].Type == SounderInfo.SounderDataType.Single)
                    {
                        span = sRecord.Time.Subtract(infos[i + 1].Time);
                        if (Math.Abs(span.TotalMilliseconds) < 1000.0)
                        {
                            sRecord.SampleDepthH = infos[i + 1].Depth[0] - targetH;
                            sRecord.SampleQuality |= SingleRecord.DepthQuality.HighDepth;
                            if (infos[i + 1].Quality[0] == 0)
                            {
                                sRecord.SampleQuality |= SingleRecord.DepthQuality.HighInvalid;
                            }
                            i++;
                        }
                    }
                }

                // ptTime is the time since the earlier fix and tpTime the time until the later
                // one; each weights the opposite fix.
                span = sRecord.Time.Subtract(prePosTime);
                double ptTime = span.TotalMilliseconds;
                span = curPosTime.Subtract(sRecord.Time);
                double tpTime = span.TotalMilliseconds;
                // When both fixes share a time (total under 1 ms), the weights would divide by
                // zero, so the reading is skipped.
                if (ptTime + tpTime < 1)
                {
                    continue;
                }
                PointXY posXY = new PointXY();
                // Linear interpolation in time, e.g. with fixes 1000 ms apart and a reading 250 ms
                // after the first, ptTime is 250 and tpTime is 750, giving 0.75 of the earlier fix
                // plus 0.25 of the later one.
                double height = (prePos.Heigh * tpTime + curPos.Heigh * ptTime) / (ptTime + tpTime);
                posXY.dNorth = (prePosXY.dNorth * tpTime + curPosXY.dNorth * ptTime) / (ptTime + tpTime);
                posXY.dEast = (prePosXY.dEast * tpTime + curPosXY.dEast * ptTime) / (ptTime + tpTime);
                double fHead = 0;

                this.GetTargetHeading(sRecord.Time, ref fHead);

                DevicePosition devicePos = HiMaxSys.ProjectTask.DevicePositionParam;

                // Horizontal offsets are GPS minus transducer, and the antenna height is used as
                // the vertical offset; all three are passed negated with the heading and the first
                // two attitude values.
                double x = devicePos.GpsPosX - devicePos.TransducerPosX ;
                double y = devicePos.GpsPosY - devicePos.TransducerPosY;
                double z = HiMaxSys.ProjectTask.BoatShape.AntennaHeight;
                NavFlag.XYH XYHPos = NavFlag.GetWorkPositionA(-x, -y, -z, posXY.dNorth, posXY.dEast, height, fHead, targetR, targetP);
                PointXY workXY = new PointXY();
                workXY.dNorth = XYHPos.X;
                workXY.dEast = XYHPos.Y;
                double workHeight = XYHPos.H;
                // Removes targetH from the computed height, as with the depths.
                workHeight -= targetH;

                // Back to latitude and longitude with the same converter, then into the project
                // grid through CurrentCoord, which fills the north, east and water height fields.
                PointXY workBL = coord.xyToBL(workXY.dNorth, workXY.dEast);
                HiMaxSys.CurrentCoord.BLHtoxyh(workBL.dNorth, workBL.dEast, workHeight, ref sRecord.SampleNorth, ref sRecord.SampleEast, ref sRecord.WaterHeight);
                sRecord.Height = workHeight;
                sRecord.SampleB = workBL.dNorth;
                sRecord.SampleL = workBL.dEast;

                recordList.Add(sRecord);
            }
            return recordList.ToArray();
        }
        /// <summary>
        /// Creates empty latest readings so SingleSounder has objects to compare, and the buffer
        /// and its lock before any AddBuffer call.
        /// </summary>
        public SingleSurveyInfo()
            : base()
        {
            singleSounder = new SounderInfo();
            singleSounderL = new SounderInfo();
            this.sounderInfoBuffer = new List<SounderInfo>();
            this.sounderInfoBufferLock = new object();
        }
    }
}
