/*
 * Buffers readings from the depth sounder, GNSS receiver and compass, and hands them out as
 * snapshots. The depth and quality lists and the GNSS byte buffer are filled elsewhere and drained
 * by the two getter methods, which copy and then clear them. The compass and position handlers
 * build heading and GPS records and write them to the survey file only while the task status is
 * fsSurveyBegin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeviceDriver.GpsDriver;
using DeviceDriver.SoundDriver;
using DeviceDriver.DeviceInterface;
using FCollector.DataStruct;
using FCollector.Functions;
using HCollector.DataSturct;
using QUADATIA.CommunicationLibrary;

namespace IFlow
{
    /// <summary>
    /// 垂直流速定点功能
    /// </summary>
    public partial class FixedPointOfVerticalForm : Form
    {
        /// <summary>
        /// 获取深度仪的有效数据（10个）
        /// </summary>
        private double[] GetSounderDepthEffectValue()
        {
            // Returns exactly ten values; mismatched or empty depth and quality lists give ten
            // zeros.
            List<double> TemporaryBuffer = new List<double>();
            if (depthList.Count != quality.Count || depthList.Count <= 0)
            {
                for (int i = 0; i < 10; i++)
                    TemporaryBuffer.Add(0);
            }
            else if (depthList.Count > 10)
            {
                // With more than ten samples, up to ten with quality 1 are taken first, in order.
                for (int i = 0; i < depthList.Count; i++)
                {
                    if (quality != null && quality.Count > 0 && quality[i] == 1)
                        TemporaryBuffer.Add(depthList[i]);
                    if (TemporaryBuffer.Count == 10)
                        break;
                }

                if (TemporaryBuffer.Count < 10)
                {
                    // Padding restarts at the head of depthList whatever the quality, so a value
                    // can appear twice; with 12 samples of which 7 are good, the result is those 7
                    // plus the first 3 raw samples.
                    for (int i = 0; i < depthList.Count; i++)
                    {
                        TemporaryBuffer.Add(depthList[i]);
                        if (TemporaryBuffer.Count == 10)
                            break;
                    }
                }

                if (TemporaryBuffer.Count > 10)
                    TemporaryBuffer.RemoveRange(0, TemporaryBuffer.Count - 10);
            }
            else
            {
                // One to ten samples are taken regardless of quality and padded with zeros; for
                // example, 6 samples give 6 values followed by 4 zeros.
                TemporaryBuffer.AddRange(depthList);

                int iSize = 10 - depthList.Count;
                for (int i = 0; i < iSize; i++)
                    TemporaryBuffer.Add(0);

                if (TemporaryBuffer.Count > 10)
                    TemporaryBuffer.RemoveRange(0, TemporaryBuffer.Count - 10);
            }

            // Both lists are cleared on every call, so each call uses only the samples gathered
            // since the previous one.
            depthList.Clear();
            quality.Clear();
            return TemporaryBuffer.ToArray();
        }

        /// <summary>
        /// 获取GNSS设备缓存的数据
        /// </summary>
        private byte[] GetGnssDeviceEffectValue()
        {
            List<byte> GpsBuffer = new List<byte>();
            // Copies and clears the shared buffer; returns an empty array when nothing has
            // arrived.
            if (gnssBuffer != null && gnssBuffer.Count > 0)
            {
                GpsBuffer.AddRange(gnssBuffer);
                gnssBuffer.Clear();
            }
            return GpsBuffer.ToArray();
        }
        /// <summary>
        /// 获取罗盘数据
        /// </summary>
        /// <param name="compInfo"></param>
        private void Msg_GetNewData(CompassInfo compInfo)
        {
            if (compInfo == null)
                return;

            // A cloned copy is used, and a reading with an invalid heading is dropped before any
            // buffering.
            CompassInfo info = (CompassInfo)compInfo.Clone();
            if (!info.HeadingValid)
                return;

            HeadingInfo headInfo = new HeadingInfo();
            headInfo.Heading = info.Heading;
            headInfo.Flag = info.Flag;
            headInfo.Quality = HeadingInfo.HeadingQuality.Nominal;

            headInfo.Time = DateTime.Now;
            // Trimming happens before the add, so the buffer can hold 11 entries; 12 entries
            // become 10, then 11.
            if (headingBuffer.Count > 10)
                headingBuffer.RemoveRange(0, headingBuffer.Count - 10);
            headingBuffer.Add(headInfo);

            // The heading buffer is updated in every status; the file write happens only during a
            // survey.
            if (IFlowSys.IFowTask.IFlowStatus != SurveyStatusType.fsSurveyBegin)
                return;

            surveyFile.WriteNewHeadingData(headInfo);
        }

        /// <summary>
        /// 获取GPS设备的数据事件处理函数
        /// </summary>
        /// <param name="m"></param>
        private void Position_GetNewData(GpsPoint m)
        {
            // The parameter m is unused; the values come from the analyzer's current message.
            GpsDataEx gpsdata = gnssDevice.DataAnalyzer.Msg;
            GPSInfo info = new GPSInfo();
            info.Time = DateTime.Now;

            info.Flag = gpsdata.RTKStatus;
            // B and L are converted from radians to degrees.
            info.Latitude = gpsdata.Position.Data.Blh84.B * 180 / Math.PI;
            info.Longitude = gpsdata.Position.Data.Blh84.L * 180 / Math.PI;
            info.Heigh = gpsdata.Position.Data.Blh84.H;
            info.Speed = gpsdata.Velocity.Data.dVel;
            info.StarNum = gpsdata.Position.Data.TrackNum[0];
            info.LOG = gpsdata.Position.Data.log;
            // The dedicated PDOP value is preferred; the position record's PDOP is used when it is
            // NaN.
            if (!double.IsNaN(gpsdata.Pdop.Data))
                info.PDOP = gpsdata.Pdop.Data;
            else
                info.PDOP = gpsdata.Position.Data.PDOP;

            if (IFlowSys.IFowTask.IFlowStatus == FCollector.Functions.SurveyStatusType.fsSurveyBegin)
            {
                surveyFile.WriteNewGpsData(info);
            }
        }
        /// <summary>
        /// 收到GPS数据
        /// </summary>
        /// <param name="m"></param>
        /// <param name="commData"></param>
        private void GnssDevice_OnData(GpsDataEx m, byte[] commData)
        {
            // The optional callback gets the raw bytes before they are buffered.
            if (at != null)
                at(commData);

            // Once the buffer exceeds 4096 bytes, only the newest 1024 are kept before appending.
            if (gnssBuffer.Count > 4096)
            {
                gnssBuffer.RemoveRange(0, gnssBuffer.Count - 1024);
            }

            gnssBuffer.AddRange(commData);
        }

        private void tsmiConnect_Click(object sender, EventArgs e)
        {
            // The menu item reuses the toolbar connect button's click handling.
            tsbDeviceConnect.PerformClick();
        }
    }
}
