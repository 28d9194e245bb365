using Collector;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using Survey;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        /// <summary>
        /// 系统标记
        /// </summary>
        /// <param name="outUdpItem"></param>
        private void OutPutUdpMarkStr(Controls.OutPortFormat outUdpItem)
        {
            byte[] markStrGG = Encoding.ASCII.GetBytes(HiMaxSys.CurrentDisplayConfig.transmitParas.markStr1 + "\r\n");
            byte[] markStrHD = Encoding.ASCII.GetBytes(HiMaxSys.CurrentDisplayConfig.transmitParas.markStr2 + "\r\n");
            byte[] markStrHD11 = Encoding.ASCII.GetBytes(HiMaxSys.CurrentDisplayConfig.transmitParas.markStr3 + "\r\n");
            // Each marker is sent only if it is configured. An empty marker is skipped instead of
            // sending a bare CRLF. The three markers are always sent in order 1, 2, 3.
            if (HiMaxSys.CurrentDisplayConfig.transmitParas.markStr1.Length != 0)
            {
                outUdpItem.UdpClient.Send(markStrGG, markStrGG.Length, outUdpItem.SendPoint);
            }
            if (HiMaxSys.CurrentDisplayConfig.transmitParas.markStr2.Length != 0)
            {
                outUdpItem.UdpClient.Send(markStrHD, markStrHD.Length, outUdpItem.SendPoint);
            }
            if (HiMaxSys.CurrentDisplayConfig.transmitParas.markStr3.Length != 0)
            {
                outUdpItem.UdpClient.Send(markStrHD11, markStrHD11.Length, outUdpItem.SendPoint);
            }
        }

        /// <summary>
        /// 根据gps偏移量计算偏移后的gga数据
        /// </summary>
        /// <param name="oriGGA">原始gga</param>
        /// <returns>偏移后gga数据</returns>
        private string getGGAOffset(string oriGGA)
        {
            String[] parse = oriGGA.Split(new char[] { ',' });
            // NMEA gives latitude as ddmm.mmmm. For example, 3130.5000 gives 31 degrees plus
            // 30.5/60, which is 31.508333 decimal degrees.
            double northDeg = Math.Floor(Convert.ToDouble(parse[2]) / 100.0);
            double oldNorth = northDeg + ((Convert.ToDouble(parse[2]) - northDeg * 100) / 60.0);
            // Longitude arrives as dddmm.mmmm and is parsed the same way. The N/S and E/W fields
            // are never read, so the value is always treated as positive.
            double eastDeg = Math.Floor(Convert.ToDouble(parse[4]) / 100.0);
            double oldEast = eastDeg + ((Convert.ToDouble(parse[4]) - eastDeg * 100) / 60.0);

            // The projection is built from this fix's own longitude, so the forward and inverse
            // Gauss projections below use the same zone.
            CoordConvert cc = new CoordConvert(oldEast);
            PointXY pt0 = cc.BLtoxy(oldNorth, oldEast);
            DevicePosition position = HiMaxSys.ProjectTask.DevicePositionParam;
            // Y is the across-ship axis (starboard) and X the along-ship axis (forward). The
            // difference between antenna and transducer is turned by the heading (clockwise from
            // north) by NavFlag.GetWorkPositionA and subtracted in projected metres.
            double offAntHorDist = position.GpsPosY - position.TransducerPosY;
            double offAntForDist= position.GpsPosX - position.TransducerPosX;
            SurveyLib.NavFlag.XYH transducer = SurveyLib.NavFlag.GetWorkPositionA(-offAntForDist, -offAntHorDist, 0, pt0.dNorth, pt0.dEast, 0, SurveyInfo.Heading.Heading / 180 * Math.PI, 0, 0);
            pt0.dNorth = transducer.X;
            pt0.dEast = transducer.Y;
            PointXY newPos = cc.xyToBL(pt0.dNorth, pt0.dEast);

            double nx = Math.Floor(newPos.dNorth);
            double ex = Math.Floor(newPos.dEast);
            // This converts decimal degrees back to ddmm format. For example, 31.508333 gives 3100
            // + 0.508333*60, which is 3130.49998. The format pads the integer part to four digits,
            // so longitude is written as dddmm when it has three degree digits.
            parse[2] = (nx * 100.0+ (newPos.dNorth - nx)*60).ToString("0000.0000000");
            parse[4] = (ex * 100.0 + (newPos.dEast - ex) * 60).ToString("0000.0000000");

            String ggaMsg = "";
            // The sentence is rejoined with commas and the trailing comma is then removed. All
            // fields except the two coordinates keep their original text.
            for (int index = 0; index < parse.Length; index++)
            {
                ggaMsg = ggaMsg + parse[index] + ",";
            }
            ggaMsg = ggaMsg.Remove(ggaMsg.Length - 1);

            String[] data = ggaMsg.Split("$*".ToCharArray());
            byte[] bytes = Encoding.Default.GetBytes(data[1]);
            byte checksum = GetChecksum(bytes, 0, bytes.Length);
            return "$" + data[1] + "*" + checksum.ToString("X2") + "\r\n";
        }

        /// <summary>
        /// 原始获取校验和
        /// </summary>
        private byte GetChecksum(byte[] data, int start,int len)
        {
            // This is seeded with the first byte, so len must be at least 1. An empty array throws
            // an exception here.
            Byte xorVal = data[start];
            for (int i = 1; i < len; i++)
            {
                xorVal = (byte)(xorVal ^ data[i + start]);
            }
            return xorVal;
        }

        /// <summary>
        /// 检查蓝牙
        /// </summary>
        /// <param name="data"></param>
        /// <param name="blutoothAdress"></param>
        private void CheckBlutooth(string data, string blutoothAdress)
        {
            // readCount holds the link status code from AnalysisBlutoothConnect, not a count. A
            // status query is sent for every code except 0 (disconnected), which includes
            // connected, failed and connecting.
            int readCount = 0;
            AnalysisBlutoothConnect(data, out readCount);
            if (readCount != 0)
            {
                gps.Port.SendMessage("+BTSTATE:" + blutoothAdress + Environment.NewLine);
            }
        }

        /// <summary>
        /// 获取蓝牙连接
        /// </summary>
        /// <param name="allString"></param>
        /// <param name="status"> 0 未连接 1 连接成功 2 连接失败 3 连接中</param>
        private void AnalysisBlutoothConnect(string allString, out int status)
        {
            string stateTag = "+BTSTATE:";
            string connectTag = "\r\nCONNECT\r\n";
            string disconnectTag = "\r\n DISCONNECT\r\n";

            int tagIndex = -1;

            // CONNECT and DISCONNECT are only searched for after the first "+BTSTATE:". If the
            // marker is missing, the result is 2. If the marker is present but neither reply
            // follows it, the result is 3.
            tagIndex = allString.IndexOf(stateTag);
            if (tagIndex != -1)
            {
                if (allString.IndexOf(connectTag, tagIndex) != -1)
                {
                    status = 1;
                    return;
                }
                if (allString.IndexOf(disconnectTag, tagIndex) != -1)
                {
                    status = 0;
                    return;
                }
                status = 3;
                return;
            }
            status = 2;
        }

        /// <summary>
        /// GetGpsMessageAcsII
        /// </summary>
        private string GetGpsMessageAcsII(byte[] commData)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(Encoding.ASCII.GetString(commData));
            return stringBuilder.ToString();
        }

#if OTHER_MAP_ENGINE // OpenPPS: uncalled; written against another device library (PPSDevice.GetPPSDeviceInstanceDefine, SetDeviceParams, AutoReconnect)
        public bool OpenPPS()
        {
            bool result;
            try
            {
                // If ZDA time arrives on the GNSS port, the time comes from the GNSS driver's own
                // PPS messages. Otherwise a separate ZDA device is opened below.
                if (currentTask.DevicePPS.ZDAPort == ((GpsDevice)currentTask.DeviceGPS).PortName)
                {
                    gps.DataAnalyzer.Msg.PPS.GetNewData += new DeviceDriver.GpsDriver.RealTimeDataEx<PPSInfo>.GetNewDataHandler(PPSZDADevice_GetNewData);
                    // An empty PPSPort means the pulse arrives on the ring line of the port that
                    // is already open, so no extra port is needed.
                    if (currentTask.DevicePPS.PPSPort != "")
                    {
                        PPSPulseDevcie = new SerialPort();
                        // The handler is attached before Open so that no pulse edge is missed.
                        PPSPulseDevcie.PinChanged += new SerialPinChangedEventHandler(PPSPulseDevcie_PinChanged);
                        PPSPulseDevcie.PortName = currentTask.DevicePPS.PPSPort;
                        PPSPulseDevcie.BaudRate = currentTask.DevicePPS.PPSBaudRate;
                        PPSPulseDevcie.Open();
                        if (PPSPulseDevcie.IsOpen)
                        {
                            result = true;
                        }
                        else
                        {
                            if (HiMaxSys.CurrentDisplayConfig.AlarmsParam.DeviceErrorAlarm)
                            {
                                MessageBox.Show("打开PPS驱动失败");
                            }
                            result = false;
                        }
                    }
                    else
                    {
                        ((SystemSerialPort)gps.Port)._innerComm.PinChanged += new SerialPinChangedEventHandler(PPSPulseDevcie_PinChanged);
                        result = true;
                    }
                }
                else if (currentTask.DevicePPS.ZDAPort != "")
                {
                    PPSZDADevice = (DeviceDriver.PPS.PPSZDADevice)DeviceDriver.PPS.PPSDevice.GetPPSDeviceInstanceDefine(PPSType.ZDA);
                    PPSZDADevice.SetDeviceParams(currentTask.DevicePPS.ZDAPort + "," + currentTask.DevicePPS.ZDABaudRate.ToString());
                    // Reconnecting is turned off so that a failed Open is reported at once.
                    PPSZDADevice.AutoReconnect = false;
                    if (!PPSZDADevice.Open())
                    {
                        if (HiMaxSys.CurrentDisplayConfig.AlarmsParam.DeviceErrorAlarm)
                        {
                            MessageBox.Show("打开ZDA端口，出现错误");
                        }
                        result = false;
                    }
                    else
                    {
                        PPSZDADevice.DataAnalyzer.Msg.GetNewData += new DeviceDriver.PPS.PPSZDAProtocol.GetNewDataHandle(PPSZDADevice_GetNewData);
                        if (currentTask.DevicePPS.PPSPort != "")
                        {
                            PPSPulseDevcie = new SerialPort();
                            PPSPulseDevcie.PinChanged += new SerialPinChangedEventHandler(PPSPulseDevcie_PinChanged);
                            PPSPulseDevcie.PortName = currentTask.DevicePPS.PPSPort;
                            PPSPulseDevcie.BaudRate = currentTask.DevicePPS.PPSBaudRate;
                            PPSPulseDevcie.Open();
                            if (PPSPulseDevcie.IsOpen)
                            {
                                result = true;
                            }
                            else
                            {
                                if (HiMaxSys.CurrentDisplayConfig.AlarmsParam.DeviceErrorAlarm)
                                {
                                    MessageBox.Show("打开PPS驱动失败");
                                }
                                result = false;
                            }
                        }
                        else
                        {
                            ((SystemSerialPort)PPSZDADevice.Port)._innerComm.PinChanged += new SerialPinChangedEventHandler(PPSPulseDevcie_PinChanged);
                            result = true;
                        }
                    }
                }
                else
                {
                    // If there is no ZDA port, PPS cannot be used and nothing is opened.
                    result = false;
                }
            }
            catch
            {
                if (HiMaxSys.CurrentDisplayConfig.AlarmsParam.DeviceErrorAlarm)
                {
                    MessageBox.Show("打开PPS驱动失败");
                }
                result = false;
            }
            return result;
        }
#endif

#if OTHER_MAP_ENGINE // PPSPulseDevcie_PinChanged: only InitDevices/DevicesDispose/OpenPPS (out) bind it
        private void PPSPulseDevcie_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
            // Only the Ring line carries the pulse. The pulse's tick count is stored so that the
            // next ZDA message can be matched to it.
            if (e.EventType == SerialPinChange.Ring)
            {
                currentPPS.Flag = Environment.TickCount;
                currentPPS.NewD = true;
            }
        }
#endif

#if OTHER_MAP_ENGINE // PPSZDADevice_GetNewData: only InitDevices/DevicesDispose/OpenPPS (out) bind it
        private void PPSZDADevice_GetNewData(PPSInfo Info)
        {
            if (!currentPPS.NewD || !Info.NewD)
            {
                return;
            }
            int GPSFlagDis = Info.Flag - currentPPS.Flag;
            // A time message counts only if it arrives within one second after the latest pulse.
            // Older or earlier ticks are ignored, and so is a pulse from the previous second.
            // TickCount wraps around, which shows up here as a negative difference.
            if (GPSFlagDis < 0 || GPSFlagDis >= 1000)
            {
                return;
            }
            PPSInfo ppsInfo = new PPSInfo();
            ppsInfo.NewD = true;
            // ZDA time is UTC and is shifted by the configured time-zone hours before it is
            // stored.
            ppsInfo.Time = Info.Time.AddHours(HiMaxSys.CurrentDisplayConfig.TimeZone);
            ppsInfo.Flag = currentPPS.Flag;
            SurveyInfo.PPS = ppsInfo;
            if (IsNeedSynchronizedClock)
            {
                try
                {
                    // The clock is set to the pulse time plus the milliseconds that passed before
                    // the ZDA message arrived. The flag is cleared only if the call succeeds, so a
                    // failure is retried on the next message.
                    SystemHelper.SetLocalTime(SurveyInfo.PPS.Time.AddMilliseconds((double)GPSFlagDis));
                    IsNeedSynchronizedClock = false;
                }
                catch (Exception)
                {
                }
            }
        }
#endif

    }
}
