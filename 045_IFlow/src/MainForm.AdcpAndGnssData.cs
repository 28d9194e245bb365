using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

using WeifenLuo.WinFormsUI.Docking;

using QUADATIA.CommunicationLibrary;

using FCollector.Functions;
using FCollector.DataStruct;

using DeviceDriver.GpsDriver;

using FDeviceDriver;
using FDeviceConnect;

using FReport;

using HCollector.DataSturct;



namespace IFlow
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Msgs the liuyuan new data.
        /// </summary>
        /// <param name="Info">The info.</param>
        private void Msg_ADCPGetNewData(ADPInfo Info)
        {
            try
            {
                if (IFlowSys.PDType == PDT.SonTek)
                {
                    iFlowInfo info = new iFlowInfo((ADPInfo)CloneAdpInfo(Info));

                    info.UseOuterGNSS = IFlowSys.IFowTask.GNSSEnable;
                    info.UseOuterHeading = IFlowSys.IFowTask.MRUEnable;
                    // Outer depth is used only when DepthFlag is exactly 0x01.
                    info.UseOuterDepth = (IFlowSys.IFowTask.ParaSet.DepthFlag == 0x01) ? true : false;

                    if (GetAdpGnss(Info) != null && ((Array)GetAdpGnss(Info)).Length != 0)
                    {
                        ADPDS_GNSS[] ADPDS_GNSSs = (ADPDS_GNSS[])GetAdpGnss(Info);

                        for (int i = 0; i < ADPDS_GNSSs.Length; i++)
                        {
                            ADPDS_GNSS ADGNSS = ADPDS_GNSSs[i];
                            byte[] cmdBytes = (byte[])EncodeAscii(GetAsciiEncoding(), GetGnssMessage(ADGNSS));

                            // The handler is copied to a local first, so a concurrent unsubscribe
                            // between the null check and the call cannot make the call fail.
                            SendSerialPortDatas handler = primarySerialSender;
                            if (handler != null)
                                InvokeSendSerialPortData(handler, cmdBytes);
                        }
                    }

                    if (info.UseOuterGNSS)
                    {
                        byte[] gnssBytes = GetGnssDeviceEffectValue();
                        SetOuterGnss(info, gnssBytes);
                    }

                    if (info.UseOuterHeading)
                    {
                        SetOuterHeading2(info, HeadingListToArray(headingBuffer));
                    }

                    if (info.UseOuterDepth)
                    {
                        SetOuterDepth2(info, GetSounderDepthEffectValue());
                    }

                    // Profiler data is forwarded only when the ping index check passes, before the
                    // sequence check below.
                    if (CheckPingIndex(info, pingIndex))
                    {
                        ForwardingiFlowInfoBySerialPort(info);

                        // A record is added only when the ping numbers arrive in order. For
                        // example, with pingIndex 3 a PingNum of 4 is added and pingIndex becomes
                        // 4. A PingNum of 7 is not added and pingIndex resets to 0, so the
                        // sequence restarts.
                        if (((ResultData)GetCurSingleData(info)).PingNum - 1 == pingIndex)
                        {
                            AddSurveyLineInfo(surveyLine, info);
                            pingIndex++;
                        }
                        else
                        {
                            pingIndex = 0;
                        }
                    }

                    // Survey and GNSS file writes start only once the survey line already has at
                    // least one record.
                    if ((GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.ssSurveying) && surveyLine.iFlowRecordList.Count > 0)
                    {
                        info.IsRecord = true;
                        // Setting writeKey lets the trailing branch below keep writing after
                        // surveying ends.
                        writeKey = true;
                        WriteSurveyFileInfo(surveyFile, info);

                        if (IFlowSys.IFowTask.GNSSEnable && gnssFile != null
                            && GetAdpGnss(GetOriAdpData(info)) != null
                            && ((Array)GetAdpGnss(GetOriAdpData(info))).Length != 0)
                        {
                            List<byte> list = new List<byte>();
                            ADPDS_GNSS[] oriGnssArray = (ADPDS_GNSS[])GetAdpGnss(GetOriAdpData(info));

                            for (int i = 0; i < oriGnssArray.Length; i++)
                            {
                                ADPDS_GNSS ADGNSS = oriGnssArray[i];
                                list.AddRange((byte[])EncodeAscii(GetAsciiEncoding(), GetGnssMessage(ADGNSS)));
                            }

                            // The profiler's own GNSS sentences come first, then the external GNSS
                            // buffer, all stored under one ensemble number.
                            list.AddRange(info.GNSSBuffer);
                            WriteGnssFile(gnssFile, GetEnsembleNumber(GetAdpVariableLeader(GetOriAdpData(info))), ByteListToArray(list));
                        }
                    }
                    else if (writeKey
                        && surveyLine.OriFlowRecordList.Count > 0
                        && IFlowSys.CurPing > 0
                        && surveyLine.OriFlowRecordList.Count <= IFlowSys.CurPing + 1)
                    {
                        info.IsRecord = true;

                        if (WriteSurveyFileInfo(surveyFile, info))
                            UpdateSurveyLineRecord(surveyLine, GetLastFlowRecord(surveyLine));

                        if (IFlowSys.IFowTask.GNSSEnable && gnssFile != null
                            && GetAdpGnss(GetOriAdpData(info)) != null
                            && ((Array)GetAdpGnss(GetOriAdpData(info))).Length != 0)
                        {
                            List<byte> list = new List<byte>();
                            ADPDS_GNSS[] oriGnssArray = (ADPDS_GNSS[])GetAdpGnss(GetOriAdpData(info));

                            for (int i = 0; i < oriGnssArray.Length; i++)
                            {
                                ADPDS_GNSS ADGNSS = oriGnssArray[i];
                                list.AddRange((byte[])EncodeAscii(GetAsciiEncoding(), GetGnssMessage(ADGNSS)));
                            }

                            list.AddRange(info.GNSSBuffer);
                            WriteGnssFile(gnssFile, GetEnsembleNumber(GetAdpVariableLeader(GetOriAdpData(info))), ByteListToArray(list));
                        }

                        // Clearing writeKey here ends the trailing writes once the last expected
                        // ping is recorded.
                        if (surveyLine.OriFlowRecordList.Count == IFlowSys.CurPing + 1)
                        {
                            writeKey = false;
                        }

                        SetLineManagerCurrentLine(surveyManager, surveyLine);
                    }
                }
                else
                {
                    iFlowInfo info = new iFlowInfo((ADPInfo)ClonePdAdpInfo(Info));

                    if (IFlowSys.PDType == PDT.Sontek_2019B)
                    {
                        SetSurveyLinePdData(surveyLine, GetPd3Data(Info));
                    }
                    else if (IFlowSys.PDType == PDT.ORTEX)
                    {
                        SetSurveyLinePdData(surveyLine, GetPd4Data(Info));
                    }
                    else if (IFlowSys.PDType == PDT.RiverPro)
                    {
                        SetSurveyLinePdData(surveyLine, GetPd5Data(Info));
                    }
                    else if (IFlowSys.PDType == PDT.Signature)
                    {
                        SetSurveyLinePdData(surveyLine, GetPd10Data(Info));
                    }
                    else if (IFlowSys.PDType == PDT.HCE_UVM)
                    {
                        SetSurveyLinePdData(surveyLine, GetPd22Data(Info));
                    }
                    else if (IFlowSys.PDType == PDT.FlowTracker
                        || IFlowSys.PDType == PDT.StreamPro
                        || IFlowSys.PDType == PDT.RioGrande
                        || IFlowSys.PDType == PDT.RiverRay
                        || IFlowSys.PDType == PDT.ChannelMaster)
                    {
                        SetSurveyLinePdData(surveyLine, GetPdStrData(Info));
                    }

                    // The profiler data is already set on the survey line, so a bad data path
                    // skips only the file writes.
                    if (!IsPdDataPathValid(IFlowSys.PDDataPath))
                        return;

                    // These profiler types write their original raw data. All other types write
                    // the string form of the survey line's profiler data.
                    bool writeOriData = IFlowSys.PDType == PDT.Sontek_2019B
                        || IFlowSys.PDType == PDT.ORTEX
                        || IFlowSys.PDType == PDT.RiverPro
                        || IFlowSys.PDType == PDT.Signature
                        || IFlowSys.PDType == PDT.HCE_UVM;

                    // This branch starts on ssStart, whereas the branch above starts on
                    // ssSurveying.
                    if (GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.ssStart)
                    {
                        info.IsRecord = true;
                        writeKey = true;

                        if (writeOriData)
                            WritePdDataFile(surveyManager, GetOriData(Info), IFlowSys.PDDataPath);
                        else
                            WritePdDataFileByName(surveyManager, GetSurveyLinePdData(surveyLine).ToString(), IFlowSys.PDDataPath);
                    }
                    else if (writeKey
                        && surveyLine.OriFlowRecordList.Count > 0
                        && IFlowSys.CurPing > 0
                        && surveyLine.OriFlowRecordList.Count <= IFlowSys.CurPing + 1)
                    {
                        info.IsRecord = true;

                        if (writeOriData)
                            WritePdDataFile(surveyManager, GetOriData(Info), IFlowSys.PDDataPath);
                        else
                            WritePdDataFileByName(surveyManager, GetSurveyLinePdData(surveyLine).ToString(), IFlowSys.PDDataPath);

                        // Same end condition as the branch above: stop once the count reaches
                        // CurPing + 1.
                        if (surveyLine.OriFlowRecordList.Count == IFlowSys.CurPing + 1)
                        {
                            writeKey = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported with the namespace, type and method name and are not
                // rethrown, so one bad reading does not stop later ones.
                System.Reflection.MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();

                String errorSource = $"{method.DeclaringType.Namespace} {method.DeclaringType.FullName} {method.Name}";

                IFlowSys.SendCurRunnningErrInfo?.Invoke(errorSource, ex);
            }
        }

        /// <summary>
        /// Msgs the mru new data.
        /// </summary>
        /// <param name="compInfo">The comp information.</param>
#if REPEAT_OF_FULLER_COPY // Msg_MRUGetNewData, Position_GetNewData: the fuller copy in 010 MainForm.FormStates.cs, 010 MainForm.PositionAndSurveyEvents.cs is built
        private void Msg_MRUGetNewData(CompassInfo compInfo)
        {
            CompassInfo compassInfo;
            HeadingInfo headingInfo;
            if (compInfo != null)
            {
                compassInfo = (CompassInfo)CloneRphInfo(compInfo);
                // Readings with an invalid heading are dropped and never enter the buffer.
                if (compassInfo.HeadingValid)
                {
                    headingInfo = new HeadingInfo();
                    headingInfo.Heading = compassInfo.Heading;
                    headingInfo.Flag = ((RPHInfo)compassInfo).Flag;
                    headingInfo.Quality = HeadingInfo.HeadingQuality.MRU;
                    headingInfo.Time = DateTime.Now;

                    // Trims the buffer to 10 entries before the add, so it holds at most 11. For
                    // example, with 14 entries 4 are removed and the new one makes 11.
                    if (GetHeadingCount(headingBuffer) > 10)
                        RemoveHeadingRange(headingBuffer, 0, GetHeadingCount(headingBuffer) - 10);

                    headingBuffer.Add(headingInfo);

                    // The heading is buffered in every state, but written to the file only while
                    // surveying.
                    if (GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.ssSurveying)
                    {
                        WriteHeading(surveyFile, headingInfo);
                    }
                }
            }
        }

        /// <summary>
        /// GNSS设备发送过来的数据
        /// </summary>
        /// <param name="m">The m.</param>
        private void Position_GetNewData(GpsPoint m)
        {
            GpsDataEx data;
            GPSInfo info;

            data = gnssDevice.DataAnalyzer.Msg;

            info = new GPSInfo();

            // Blh84 angles are in radians and are converted to degrees. For example, π/4 becomes
            // 45.
            info.Latitude = data.Position.Data.Blh84.B * 180 / Math.PI;
            info.Longitude = data.Position.Data.Blh84.L * 180 / Math.PI;
            info.Heigh = data.Position.Data.Blh84.H;

            info.LOG = data.Position.Data.log;

            // Only the first TrackNum entry is used as the satellite count.
            info.StarNum = (int)(data.Position.Data.TrackNum[0]);

            info.Flag = GetTickCount();

            info.Speed = data.Velocity.Data.dVel;

            // When no new PDOP is available, the horizontal RMS of the position is stored in the
            // PDOP field.
            if (GetIsNew(data.Pdop))
            {
                info.PDOP = data.Pdop.Data;
            }
            else
            {
                info.PDOP = GetHorizontalRms(data.Position.Data);
            }

            info.Time = DateTime.Now;

            // GPS info is written to the survey file only while surveying. Outside surveying it is
            // built and then discarded.
            if ((GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.ssSurveying))
                WriteGpsInfo(surveyFile, info);
        }
#endif

        private void GnssDevice_OnData(GpsDataEx m, byte[] commData)
        {
            // Raw bytes are forwarded to the serial port on every call, whether or not they are
            // buffered.
            if (primarySerialSender != null)
                InvokeSendSerialPortData(primarySerialSender, commData);

            // Once the buffer exceeds 4096 bytes, only the newest 1024 bytes are kept before the
            // append. For example, with 5000 bytes the first 3976 are dropped.
            if (GetByteListCount(gnssBuffer) > 4096)
            {
                RemoveByteRange(gnssBuffer, 0, GetByteListCount(gnssBuffer) - 1024);
            }

            gnssBuffer.AddRange(commData);
        }


    }
}
