namespace IFlow {
    using FCollector.DataStruct;
    using FCollector.Functions;
    using FDeviceDriver;
    using FSurvey;
    using FSurvey.Controls;
    using FSurvey.Controls.SamplingDataForm;
    using HCollector.DataSturct;
    using HCollector.FunctionClass;
    using SingleSurvey.Controls;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;

    public partial class MainForm : Form {
        /// <summary>
        /// Every helper here takes plain object arguments and casts them. A wrong type throws
        /// InvalidCastException before any member runs. A null reference passes the cast and then
        /// throws NullReferenceException when the member is used.
        /// </summary>
        internal static void SetYawFormEndDistance(object form, double value) {
            ((YawForm) form).EndDistance = value;
        }

        internal static void WriteConsoleLine(object text) {
            // Console.WriteLine with a null string writes only a line break. In a Windows Forms
            // process with no attached console the text is discarded unless output is redirected.
            Console.WriteLine((string) text);
        }

        internal static bool WriteFlowInfoToSurveyFile(object surveyFile, object flowInfo) {
            return ((FSurveyFile) surveyFile).Write1((iFlowInfo) flowInfo);
        }

        internal static object GetAdpGnss(object adpInfo) {
            return ((ADPInfo) adpInfo).GNSS;
        }

        internal static object GetAsciiEncoding() {
            // Encoding.ASCII is a shared static instance, so callers reuse it instead of creating
            // one per message.
            return Encoding.ASCII;
        }

        internal static object GetGnssMessage(object gnss) {
            return ((ADPDS_GNSS) gnss).Message;
        }

        internal static object EncodeStringToBytes(object encoding, object text) {
            // ASCII encoding writes one byte per character and replaces anything outside 0–127
            // with '?'. For example, "12°N" becomes the 4 bytes 31 32 3F 4E. A null string throws
            // ArgumentNullException.
            return ((Encoding) encoding).GetBytes((string) text);
        }

        internal static object ListBytesToArray(object bytes) {
            // ToArray copies the list. Later Add or RemoveRange on the list does not change the
            // returned array, and an empty list gives an empty array.
            return ((List<byte>) bytes).ToArray();
        }

        internal static bool WriteGnssFile(object gnssFile, uint pingNum, object buffer) {
            // The second argument is passed through unchanged as a uint, and the third must be a
            // byte array or null.
            return ((FGNSSFile) gnssFile).Write(pingNum, (byte[]) buffer);
        }

        internal static object ClonePdData(object adpInfo) {
            return ((ADPInfo) adpInfo).ClonePD();
        }

        internal static object GetPd3Data(object adpInfo) {
            return ((ADPInfo) adpInfo).PD3Data;
        }

        internal static void SetLinePdData(object line, object pdData) {
            ((FSurveyLine) line).PDData = pdData;
        }

        internal static object GetPd4Data(object adpInfo) {
            return ((ADPInfo) adpInfo).PD4Data;
        }

        internal static object GetPd5Data(object adpInfo) {
            return ((ADPInfo) adpInfo).PD5Data;
        }

        internal static object GetPd10Data(object adpInfo) {
            return ((ADPInfo) adpInfo).PD10Data;
        }

        internal static object GetPd22Data(object adpInfo) {
            return ((ADPInfo) adpInfo).PD22Data;
        }

        internal static object GetPdStrData(object adpInfo) {
            return ((ADPInfo) adpInfo).PDStrData;
        }

        internal static object GetOriData(object adpInfo) {
            return ((ADPInfo) adpInfo).OriData;
        }

        internal static void WritePdDataFile(object lineManager, object data, object filePath) {
            ((FSurveyLib.FSurveyLineManager) lineManager).WritePDData((byte[]) data, (string) filePath);
        }

        internal static object GetLinePdData(object line) {
            return ((FSurveyLine) line).PDData;
        }

        internal static void WritePdDataTextFile(object lineManager, object pdData, object filePath) {
            ((FSurveyLib.FSurveyLineManager) lineManager).WritePDData1((string) pdData, (string) filePath);
        }

        internal static object CloneAdpInfo(object adpInfo) {
            return ((ADPInfo) adpInfo).Clone();
        }

        internal static void InvokeSendSerialPortDatas(object handler, object data) {
            ((SendSerialPortDatas) handler).Invoke((byte[]) data);
        }

        internal static void ApplyOuterGnss(object flowInfo, object data) {
            ((iFlowInfo) flowInfo).SetOuterGNSS((byte[]) data);
        }

        internal static object HeadingListToArray(object headings) {
            // Copies the headings list the same way, so later removals from the list leave the
            // array intact.
            return ((List<HeadingInfo>) headings).ToArray();
        }

        internal static void ApplyOuterHeading(object flowInfo, object headings) {
            ((iFlowInfo) flowInfo).SetOuterHeading((HeadingInfo[]) headings);
        }

        internal static void ApplyOuterDepth(object flowInfo, object depths) {
            ((iFlowInfo) flowInfo).SetOuterDepth((double[]) depths);
        }

        internal static object GetCurSingleData(object flowInfo) {
            return ((iFlowInfo) flowInfo).CurSingleData;
        }

        internal static void AddFlowInfoToLine(object line, object flowInfo) {
            ((FSurveyLine) line).Add((iFlowInfo) flowInfo);
        }

        internal static object CloneRphInfo(object rphInfo) {
            return ((RPHInfo) rphInfo).Clone();
        }

        internal static int GetHeadingCount(object headings) {
            return ((List<HeadingInfo>) headings).Count;
        }

        /// <summary>
        /// RemoveRange shifts the remaining items down. With 10 items, RemoveRange(0, 4) leaves 6,
        /// and the old item 4 becomes item 0. A count of 0 changes nothing. A negative argument, or
        /// an index plus count beyond Count, throws.
        /// </summary>
        internal static void RemoveHeadingRange(object headings, int index, int count) {
            ((List<HeadingInfo>) headings).RemoveRange(index, count);
        }

        internal static bool WriteHeadingToSurveyFile(object surveyFile, object heading) {
            return ((SurveyFile) surveyFile).Write((HeadingInfo) heading);
        }

        internal static bool IsNewData(object realTimeData) {
            return ((DeviceDriver.GpsDriver.RealTimeDataEx<double>) realTimeData).GetNew;
        }

        internal static double GetHorizontalRms(object point) {
            return ((QUADATIA.CommunicationLibrary.GpsPoint) point).HRms;
        }

        internal static int GetTickCount() {
            // Environment.TickCount counts milliseconds since system start in an int. After
            // 2147483647 ms (about 24.9 days) it wraps to negative values. Compare ticks by
            // subtracting them, not with < or >, so intervals shorter than that survive the wrap.
            return Environment.TickCount;
        }

        internal static bool WriteGpsInfo(object surveyFile, object gpsInfo) {
            return ((SurveyFile) surveyFile).Write((GPSInfo) gpsInfo);
        }

        /// <summary>
        /// Same range rules as the heading list. With 100 bytes, RemoveRange(0, 100) empties it,
        /// and RemoveRange(0, 101) throws.
        /// </summary>
        internal static void RemoveByteRange(object bytes, int index, int count) {
            ((List<byte>) bytes).RemoveRange(index, count);
        }

        /// <summary>
        /// Each notifier casts to its own form type. Passing a different docked form throws instead
        /// of refreshing it.
        /// </summary>
        internal static void NotifyVerticalSpeedLineChanged(object form, object line) {
            ((VerticalSpeedContourForm) form).CurrentLineChange((FSurveyLine) line);
        }

        internal static void NotifySpeedContourLineChanged(object form, object line) {
            ((SpeedContourForm) form).CurrentLineChange((FSurveyLine) line);
        }

        internal static void NotifyProfileLineChanged(object form, object line) {
            ((ProfileForm) form).CurrentLineChange((FSurveyLine) line);
        }

        internal static void NotifyBottomLineChanged(object form, object line) {
            ((BottomForm) form).CurrentLineChange((FSurveyLine) line);
        }

        internal static void NotifyStickShipLineChanged(object form, object line) {
            ((StickShipForm) form).CurrentLineChange((FSurveyLine) line);
        }

        internal static void NotifySpeedProfileLineChanged(object form, object line) {
            ((SpeedProfileForm) form).CurrentLineChange((FSurveyLine) line);
        }

        internal static void NotifyStratifiedVelocityLineChanged(object form, object line) {
            ((StratifiedVelocityForm) form).CurrentLineChange((FSurveyLine) line);
        }

        internal static void NotifyParameterLineChanged(object form, object line) {
            ((ParameterForm) form).CurrentLineChange((FSurveyLine) line);
        }

        internal static void NotifySinglePingLineChanged(object form, object line) {
            ((SinglePingTableForm) form).CurrentLineChange((FSurveyLine) line);
        }

        internal static void NotifySequentialLineChanged(object form, object line) {
            ((SequentialForm) form).CurrentLineChange((FSurveyLine) line);
        }

        internal static void NotifyGpsTableLineChanged(object form, object line) {
            ((GPSTableForm) form).CurrentLineChange((FSurveyLine) line);
        }

        internal static void NotifyProfileAverageLineChanged(object form, object line) {
            ((ProfileAverageForm) form).CurrentLineChange((FSurveyLine) line);
        }

        internal static void ShowNmeaSurveyLine(object form, object line) {
            ((ShowNMEAForm) form).SetSurveyLine((FSurveyLine) line);
        }

        internal static void NotifyTimeSeriesLineChanged(object form, object line) {
            ((TimeSeriesesForm) form).CurrentLineChange((FSurveyLine) line);
        }

        internal static void NotifyNavigationLineChanged(object form, object line) {
            ((FormNavi) form).CurrentLineChange((FSurveyLine) line);
        }

        internal static void NotifyEdgePromptLineChanged(object form, object line) {
            ((ParamManager.EdgePrompt) form).CurrentLineChange((FSurveyLine) line);
        }

        internal static void NotifyBottomTrackLineChanged(object form, object line) {
            ((BottomTrackForm) form).CurrentLineChange((FSurveyLine) line);
        }

        /// <summary>
        /// Unlike the other views, this one receives the whole FSurveyLib.FSurveyLineManager rather
        /// than a single FSurveyLine.
        /// </summary>
        internal static void NotifyCompassCorrectLineManagerChanged(object form, object lineManager) {
            ((CompassCorrectForm) form).CurrentLineChange((FSurveyLib.FSurveyLineManager) lineManager);
        }

        internal static void NotifyBtmDownSamplingLineChanged(object form, object line) {
            ((BtmDownSamplingForm) form).CurrentLineChange((FSurveyLine) line);
        }

        internal static void NotifyProfileDownSamplingLineChanged(object form, object line) {
            ((ProfileDownSamplingForm) form).CurrentLineChange((FSurveyLine) line);
        }

        internal static void NotifyVelSamplingLineChanged(object form, object line) {
            ((VelSamplingForm) form).CurrentLineChange((FSurveyLine) line);
        }

        internal static void NotifySurSamplingLineChanged(object form, object line) {
            ((SurSamplingForm) form).CurrentLineChange((FSurveyLine) line);
        }

        internal static void ShowBeamCorrectSurveyLine(object form, object line) {
            ((BeamCorrectMatrix) form).SetSurveyLine((FSurveyLine) line);
        }

        internal static void NotifyPdDataLineChanged(object form, object line) {
            ((PDDataForm) form).CurrentLineChange((FSurveyLine) line);
        }

        internal static void NotifyRateOfFlowLineChanged(object form, object line) {
            ((RateOfFlowTable) form).CurrentLineChange((FSurveyLine) line);
        }

        internal static void NotifyCompassCorrect1LineChanged(object form, object line) {
            ((CompassCorrect1Form) form).CurrentLineChange((FSurveyLine) line);
        }

        internal static bool IsToolStripItemDisposed(object item) {
            // A disposed ToolStripItem must not be touched further, so callers test this before
            // updating menu or toolbar items.
            return ((ToolStripItem) item).IsDisposed;
        }

        internal static object FormatPd8Data(object flowInfo) {
            return OutPutDataFormat.GetPD8FormatData((iFlowInfo) flowInfo);
        }

        internal static object FormatPd7Data(object flowInfo) {
            return OutPutDataFormat.GetPD7FormatData((iFlowInfo) flowInfo);
        }

        internal static void InvokeSaveFlowInfoDatas(object handler, object data) {
            ((SaveiFlowInfoDatas) handler).Invoke((byte[]) data);
        }

#if REPEAT_OF_FULLER_COPY // SetSerialPortName, SetSerialBoundRate: the fuller copy in 045 MainForm.SurveyDataCalls.cs is built
        internal static void SetSerialPortName(object output, object portName) {
            ((SerialOutput) output).PortName = (string) portName;
        }

        internal static void SetSerialBoundRate(object output, int boundRate) {
            ((SerialOutput) output).BoundRate = boundRate;
        }
#endif

        internal static object GetAssemblyLocation(object assembly) {
            return ((Assembly) assembly).Location;
        }

        internal static DateTime GetFileLastWriteTime(object path) {
            // File.GetLastWriteTime does not throw for a missing file. It returns a fixed early
            // placeholder time, in local time rather than UTC.
            return File.GetLastWriteTime((string) path);
        }

        internal static void StartApplicationLog() {
            LogFunction.StartLog();
        }

        internal static bool IsCanNetAvailable() {
            return Program.isCanNet();
        }

        internal static object GetHardwareId() {
            return ResourceLibrary.Common.RegisterHelper.UserInfoHelper.GetHardID();
        }

        internal static object ReadWindowsVersion() {
            return Program.GetWindowsVersionFromRegistry();
        }

        internal static bool SendLogInfoToServer(object softName, object version, object userName, object info, object culture, object type, object isDev, object sysVer, object level) {
            // All nine arguments must be strings or null. Any other type throws
            // InvalidCastException before anything is sent.
            return Logger.SendInfo.SendInfoToServer((string) softName, (string) version, (string) userName, (string) info, (string) culture, (string) type, (string) isDev, (string) sysVer, (string) level);
        }

        internal static void LoadMeaFilesIntoLineManager(object lineManager) {
            ((FSurveyLib.FSurveyLineManager) lineManager).LoadMeaFiles();
        }

        internal static void LoadMmtFilesIntoLineManager(object lineManager) {
            ((FSurveyLib.FSurveyLineManager) lineManager).LoadMMTFiles();
        }

        internal static void LoadSurveyFilesIntoLineManager(object lineManager) {
            ((FSurveyLib.FSurveyLineManager) lineManager).LoadSurveyFiles("*.ADP");
        }

        internal static object GetDataLostInfoText() {
            return global::IFlow.Properties.Resources.strDataLostInfo;
        }

        internal static object GetDeviceNotInitMessage() {
            return global::FCollector.Properties.Resources.strMsg_DeviceNotInit;
        }

        internal static void InvalidateControl(object control) {
            ((Control) control).Invalidate();
        }

        internal static void InvalidateControlView(object control) {
            ((Control) control).Invalidate();
        }

        internal static void StopTimer2(object timer) {
            ((System.Windows.Forms.Timer) timer).Stop();
        }
    }
}
