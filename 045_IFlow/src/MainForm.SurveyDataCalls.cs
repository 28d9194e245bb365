using System;
using System.Drawing;
using System.Windows.Forms;
using FCollector.DataStruct;

using SingleSurvey.Controls;
using FCollector.Functions;
using System.Collections.Generic;
using QUADATIA.CommunicationLibrary;
using System.Text;
using WeifenLuo.WinFormsUI.Docking;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using FSurveyLib;
using DeviceDriver.GpsDriver;
namespace IFlow
{
    public partial class MainForm : Form, IDriverPlug
    {
        internal static void ShowDockContent(object content, object dockPanel, Rectangle bounds)
        {
            ((DockContent)content).Show((DockPanel)dockPanel, bounds);
        }

        internal static void SetDockState(object content, DockState state)
        {
            ((DockContent)content).DockState = state;
        }

        internal static void SetYawBoatHeading(object form, double value)
        {
            ((YawForm)form).BoatHeading = value;
        }

        internal static void SetYawPLineHeading(object form, double value)
        {
            ((YawForm)form).PLineHeading = value;
        }

        internal static void SetYawAngleOffset(object form, double value)
        {
            ((YawForm)form).AngleOffset = value;
        }

        internal static void SetYawCurrentDistance(object form, double value)
        {
            ((YawForm)form).CurrentDistance = value;
        }

        internal static void SetYawStartDistance(object form, double value)
        {
            ((YawForm)form).StartDistance = value;
        }

        internal static void SetYawEndDistance(object form, double value)
        {
            ((YawForm)form).EndDistance = value;
        }

#if REPEAT_OF_FULLER_COPY // CloneAdpInfo, GetAdpGnss, GetAsciiEncoding, GetGnssMessage: the fuller copy in 010 MainForm.SurveyDataCalls.cs is built
        internal static object CloneAdpInfo(object info)
        {
            return ((ADPInfo)info).Clone();
        }

        internal static object GetAdpGnss(object info)
        {
            return ((ADPInfo)info).GNSS;
        }

        internal static object GetAsciiEncoding()
        {
            return Encoding.ASCII;
        }

        internal static object GetGnssMessage(object gnss)
        {
            return ((ADPDS_GNSS)gnss).Message;
        }
#endif

        internal static object EncodeAscii(object encoding, object text)
        {
            return ((Encoding)encoding).GetBytes((string)text);
        }

        internal static void InvokeSendSerialPortData(object handler, object data)
        {
            ((SendSerialPortDatas)handler).Invoke((byte[])data);
        }

        internal static void SetOuterGnss(object info, object data)
        {
            ((iFlowInfo)info).SetOuterGNSS((byte[])data);
        }

#if REPEAT_OF_FULLER_COPY // HeadingListToArray: the fuller copy in 010 MainForm.SurveyDataCalls.cs is built
        internal static object HeadingListToArray(object list)
        {
            return ((List<HeadingInfo>)list).ToArray();
        }
#endif

        internal static void SetOuterHeading2(object info, object headings)
        {
            ((iFlowInfo)info).SetOuterHeading((HeadingInfo[])headings);
        }

        internal static void SetOuterDepth2(object info, object depths)
        {
            ((iFlowInfo)info).SetOuterDepth((double[])depths);
        }

#if REPEAT_OF_FULLER_COPY // GetCurSingleData: the fuller copy in 010 MainForm.SurveyDataCalls.cs is built
        internal static object GetCurSingleData(object info)
        {
            return ((iFlowInfo)info).CurSingleData;
        }
#endif

        internal static void AddSurveyLineInfo(object line, object info)
        {
            ((FSurveyLine)line).Add((iFlowInfo)info);
        }

        internal static bool WriteSurveyFileInfo(object file, object info)
        {
            return ((FSurveyFile)file).Write1((iFlowInfo)info);
        }

        internal static object GetOriAdpData(object info)
        {
            return ((iFlowInfo)info).OriADPData;
        }

        internal static object GetAdpVariableLeader(object info)
        {
            return ((ADPInfo)info).VariableLeader;
        }

        internal static uint GetPingNum(object leader)
        {
            return ((ADPDS_Fix_VariableLeader)leader).PingNum;
        }

        internal static object ByteListToArray(object list)
        {
            return ((List<byte>)list).ToArray();
        }

#if REPEAT_OF_FULLER_COPY // WriteGnssFile: the fuller copy in 010 MainForm.SurveyDataCalls.cs is built
        internal static bool WriteGnssFile(object file, uint pingNum, object data)
        {
            return ((FGNSSFile)file).Write(pingNum, (byte[])data);
        }
#endif

        internal static object ClonePdAdpInfo(object info)
        {
            return ((ADPInfo)info).ClonePD();
        }

#if REPEAT_OF_FULLER_COPY // GetPd3Data: the fuller copy in 010 MainForm.SurveyDataCalls.cs is built
        internal static object GetPd3Data(object info)
        {
            return ((ADPInfo)info).PD3Data;
        }
#endif

        internal static void SetSurveyLinePdData(object line, object data)
        {
            ((FSurveyLine)line).PDData = data;
        }

#if REPEAT_OF_FULLER_COPY // GetPd4Data, GetPd5Data, GetPd10Data, GetPd22Data, GetPdStrData, GetOriData, WritePdData...: the fuller copy in 010 MainForm.SurveyDataCalls.cs is built
        internal static object GetPd4Data(object info)
        {
            return ((ADPInfo)info).PD4Data;
        }

        internal static object GetPd5Data(object info)
        {
            return ((ADPInfo)info).PD5Data;
        }

        internal static object GetPd10Data(object info)
        {
            return ((ADPInfo)info).PD10Data;
        }

        internal static object GetPd22Data(object info)
        {
            return ((ADPInfo)info).PD22Data;
        }

        internal static object GetPdStrData(object info)
        {
            return ((ADPInfo)info).PDStrData;
        }

        internal static object GetOriData(object info)
        {
            return ((ADPInfo)info).OriData;
        }

        internal static void WritePdDataFile(object manager, object data, object fileName)
        {
            ((FSurveyLineManager)manager).WritePDData((byte[])data, (string)fileName);
        }
#endif

        internal static object GetSurveyLinePdData(object line)
        {
            return ((FSurveyLine)line).PDData;
        }

        internal static void WritePdDataFileByName(object manager, object data, object fileName)
        {
            ((FSurveyLineManager)manager).WritePDData1((string)data, (string)fileName);
        }

#if REPEAT_OF_FULLER_COPY // CloneRphInfo, GetHeadingCount, RemoveHeadingRange: the fuller copy in 010 MainForm.SurveyDataCalls.cs is built
        internal static object CloneRphInfo(object info)
        {
            return ((RPHInfo)info).Clone();
        }

        internal static int GetHeadingCount(object list)
        {
            return ((List<HeadingInfo>)list).Count;
        }

        internal static void RemoveHeadingRange(object list, int index, int count)
        {
            ((List<HeadingInfo>)list).RemoveRange(index, count);
        }
#endif

        internal static bool WriteHeading(object file, object heading)
        {
            return ((SurveyFile)file).Write((HeadingInfo)heading);
        }

        internal static bool GetIsNew(object data)
        {
            return ((RealTimeDataEx<double>)data).GetNew;
        }

#if REPEAT_OF_FULLER_COPY // GetHorizontalRms, GetTickCount, WriteGpsInfo, RemoveByteRange: the fuller copy in 010 MainForm.SurveyDataCalls.cs is built
        internal static double GetHorizontalRms(object point)
        {
            return ((GpsPoint)point).HorizontalRms;
        }

        internal static int GetTickCount()
        {
            return Environment.TickCount;
        }

        internal static bool WriteGpsInfo(object file, object gps)
        {
            return ((SurveyFile)file).Write((GPSInfo)gps);
        }

        internal static void RemoveByteRange(object list, int index, int count)
        {
            ((List<byte>)list).RemoveRange(index, count);
        }
#endif

        internal static void SetSpeedContourLine(object form, object line)
        {
            ((FSurvey.SpeedContourForm)form).CurrentLineChange((FSurveyLine)line);
        }

        internal static void ProfileFormLineChanged(object form, object line)
        {
            ((FSurvey.ProfileForm)form).CurrentLineChange((FSurveyLine)line);
        }

        internal static void BottomFormLineChanged(object form, object line)
        {
            ((FSurvey.BottomForm)form).CurrentLineChange((FSurveyLine)line);
        }

        internal static void StickShipFormLineChanged(object form, object line)
        {
            ((FSurvey.StickShipForm)form).CurrentLineChange((FSurveyLine)line);
        }

        internal static void SpeedProfileFormLineChanged(object form, object line)
        {
            ((FSurvey.SpeedProfileForm)form).CurrentLineChange((FSurveyLine)line);
        }

        internal static void StratifiedVelocityFormLineChanged(object form, object line)
        {
            ((FSurvey.StratifiedVelocityForm)form).CurrentLineChange((FSurveyLine)line);
        }

        internal static void ParameterFormLineChanged(object form, object line)
        {
            ((FSurvey.ParameterForm)form).CurrentLineChange((FSurveyLine)line);
        }

        internal static void SinglePingTableFormLineChanged(object form, object line)
        {
            ((FSurvey.SinglePingTableForm)form).CurrentLineChange((FSurveyLine)line);
        }

        internal static void SequentialFormLineChanged(object form, object line)
        {
            ((FSurvey.SequentialForm)form).CurrentLineChange((FSurveyLine)line);
        }

        internal static void GpsTableFormLineChanged(object form, object line)
        {
            ((FSurvey.GPSTableForm)form).CurrentLineChange((FSurveyLine)line);
        }

        internal static void ProfileAverageFormLineChanged(object form, object line)
        {
            ((FSurvey.ProfileAverageForm)form).CurrentLineChange((FSurveyLine)line);
        }

        internal static void ShowNmeaSetSurveyLine(object form, object line)
        {
            ((FSurvey.ShowNMEAForm)form).SetSurveyLine((FSurveyLine)line);
        }

        internal static void TimeSeriesFormLineChanged(object form, object line)
        {
            ((FSurvey.TimeSeriesesForm)form).CurrentLineChange((FSurveyLine)line);
        }

        internal static void FormNaviLineChanged(object form, object line)
        {
            ((FSurvey.FormNavi)form).CurrentLineChange((FSurveyLine)line);
        }

        internal static void EdgePromptLineChanged(object form, object line)
        {
            ((ParamManager.EdgePrompt)form).CurrentLineChange((FSurveyLine)line);
        }

        internal static void BottomTrackFormLineChanged(object form, object line)
        {
            ((FSurvey.Controls.BottomTrackForm)form).CurrentLineChange((FSurveyLine)line);
        }

        internal static void CompassCorrectFormLineChanged(object form, object manager)
        {
            ((FSurvey.CompassCorrectForm)form).CurrentLineChange((FSurveyLineManager)manager);
        }

        internal static void BtmDownSamplingFormLineChanged(object form, object line)
        {
            ((FSurvey.Controls.SamplingDataForm.BtmDownSamplingForm)form).CurrentLineChange((FSurveyLine)line);
        }

        internal static void ProfileDownSamplingFormLineChanged(object form, object line)
        {
            ((FSurvey.Controls.SamplingDataForm.ProfileDownSamplingForm)form).CurrentLineChange((FSurveyLine)line);
        }

        internal static void VelSamplingFormLineChanged(object form, object line)
        {
            ((FSurvey.Controls.SamplingDataForm.VelSamplingForm)form).CurrentLineChange((FSurveyLine)line);
        }

        internal static void SurSamplingFormLineChanged(object form, object line)
        {
            ((FSurvey.Controls.SamplingDataForm.SurSamplingForm)form).CurrentLineChange((FSurveyLine)line);
        }

        internal static void BeamCorrectMatrixSetLine(object form, object line)
        {
            ((FSurvey.Controls.BeamCorrectMatrix)form).SetSurveyLine((FSurveyLine)line);
        }

        internal static void PdDataFormLineChanged(object form, object line)
        {
            ((FSurvey.Controls.PDDataForm)form).CurrentLineChange((FSurveyLine)line);
        }

        internal static void RateOfFlowTableLineChanged(object form, object line)
        {
            ((FSurvey.RateOfFlowTable)form).CurrentLineChange((FSurveyLine)line);
        }

        internal static void CompassCorrect1FormLineChanged(object form, object line)
        {
            ((FSurvey.Controls.CompassCorrect1Form)form).CurrentLineChange((FSurveyLine)line);
        }

        internal static object GetPd8FormatData(object info)
        {
            return OutPutDataFormat.GetPD8FormatData((iFlowInfo)info);
        }

        internal static object GetPd7FormatData(object info)
        {
            return OutPutDataFormat.GetPD7FormatData((iFlowInfo)info);
        }

        internal static void InvokeSaveIFlowInfo(object handler, object data)
        {
            ((SaveiFlowInfoDatas)handler).Invoke((byte[])data);
        }

        internal static void SetSerialPortName(object output, object portName)
        {
            ((FDeviceDriver.SerialOutput)output).PortName = (string)portName;
        }

        internal static void SetSerialBoundRate(object output, int rate)
        {
            ((FDeviceDriver.SerialOutput)output).BoundRate = rate;
        }

        internal static void LoadMeaFiles2(object manager)
        {
            ((FSurveyLineManager)manager).LoadMeaFiles();
        }

        internal static void LoadMmtFiles(object manager)
        {
            ((FSurveyLineManager)manager).LoadMMTFiles();
        }

        internal static void LoadSurveyFiles2(object manager)
        {
            ((FSurveyLineManager)manager).LoadSurveyFiles("*.ADP");
        }

        internal static object GetDataLostInfo()
        {
            return IFlow.Properties.Resources.strDataLostInfo;
        }

        private sealed class ErrorLogger
        {
            public string loaction;
            public Exception info;

            internal void HandleRunningError(object sender, EventArgs e)
            {
                WriteRunningError(loaction, info);
            }

            internal static void WriteRunningError(object location, object exception)
            {
                LogFunction.WriteRunningErrInfo((string)location, (Exception)exception);
            }
        }

        private sealed partial class ColorHelpers
        {
            public ReferType obj;
            public MainForm OwnerForm;

            internal void HandleReferenceClick(object sender, EventArgs e)
            {
                switch (obj)
                {
                    case ReferType.None:
                        SetItemText(OwnerForm.tssReference, GetResourceText(13022));
                        SetForeColor(OwnerForm.tssReference, GetErrorColor());
                        break;
                    case ReferType.Bottom:
                        SetItemText(OwnerForm.tssReference, GetResourceText(13032));
                        SetForeColor(OwnerForm.tssReference, GetGreenColor());
                        break;
                    case ReferType.GGA:
                        SetItemText(OwnerForm.tssReference, GetResourceText(13042));
                        SetForeColor(OwnerForm.tssReference, GetOrangeColor());
                        break;
                    case ReferType.VTG:
                        SetItemText(OwnerForm.tssReference, GetResourceText(13052));
                        SetForeColor(OwnerForm.tssReference, GetBlackColor());
                        break;
                }
            }

            internal static object GetResourceText(int id)
            {
                return ResourceHelperHost.ResourceKeyLookup.GetString(id);
            }

            internal static void SetItemText(object item, object text)
            {
                ((ToolStripItem)item).Text = (string)text;
            }

            internal static Color GetErrorColor()
            {
                return Color.Red;
            }
        }
    }
}
