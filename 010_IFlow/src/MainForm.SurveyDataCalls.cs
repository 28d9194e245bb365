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
        internal static void SetYawFormEndDistance(object a, double e) {
            ((YawForm) a).EndDistance = e;
        }

        internal static void WriteConsoleLine(object a) {
            // Console.WriteLine with a null string writes only a line break. In a Windows Forms
            // process with no attached console the text is discarded unless output is redirected.
            Console.WriteLine((string) a);
        }

        internal static bool WriteFlowInfoToSurveyFile(object a, object e) {
            return ((FSurveyFile) a).Write1((iFlowInfo) e);
        }

        internal static object GetAdpGnss(object a) {
            return ((ADPInfo) a).GNSS;
        }

        internal static object GetAsciiEncoding() {
            // Encoding.ASCII is a shared static instance, so callers reuse it instead of creating
            // one per message.
            return Encoding.ASCII;
        }

        internal static object GetGnssMessage(object a) {
            return ((ADPDS_GNSS) a).Message;
        }

        internal static object EncodeStringToBytes(object a, object e) {
            // ASCII encoding writes one byte per character and replaces anything outside 0–127
            // with '?'. For example, "12°N" becomes the 4 bytes 31 32 3F 4E. A null string throws
            // ArgumentNullException.
            return ((Encoding) a).GetBytes((string) e);
        }

        internal static object ListBytesToArray(object a) {
            // ToArray copies the list. Later Add or RemoveRange on the list does not change the
            // returned array, and an empty list gives an empty array.
            return ((List<byte>) a).ToArray();
        }

        internal static bool WriteGnssFile(object a, uint e, object i) {
            // The second argument is passed through unchanged as a uint, and the third must be a
            // byte array or null.
            return ((FGNSSFile) a).Write(e, (byte[]) i);
        }

        internal static object ClonePdData(object a) {
            return ((ADPInfo) a).ClonePD();
        }

        internal static object GetPd3Data(object a) {
            return ((ADPInfo) a).PD3Data;
        }

        internal static void SetLinePdData(object a, object e) {
            ((FSurveyLine) a).PDData = e;
        }

        internal static object GetPd4Data(object a) {
            return ((ADPInfo) a).PD4Data;
        }

        internal static object GetPd5Data(object a) {
            return ((ADPInfo) a).PD5Data;
        }

        internal static object GetPd10Data(object a) {
            return ((ADPInfo) a).PD10Data;
        }

        internal static object GetPd22Data(object a) {
            return ((ADPInfo) a).PD22Data;
        }

        internal static object GetPdStrData(object a) {
            return ((ADPInfo) a).PDStrData;
        }

        internal static object GetOriData(object a) {
            return ((ADPInfo) a).OriData;
        }

        internal static void WritePdDataFile(object a, object e, object i) {
            ((FSurveyLib.FSurveyLineManager) a).WritePDData((byte[]) e, (string) i);
        }

        internal static object GetLinePdData(object a) {
            return ((FSurveyLine) a).PDData;
        }

        internal static void WritePdDataTextFile(object a, object e, object i) {
            ((FSurveyLib.FSurveyLineManager) a).WritePDData1((string) e, (string) i);
        }

        internal static object CloneAdpInfo(object a) {
            return ((ADPInfo) a).Clone();
        }

        internal static void InvokeSendSerialPortDatas(object a, object e) {
            ((SendSerialPortDatas) a).Invoke((byte[]) e);
        }

        internal static void ApplyOuterGnss(object a, object e) {
            ((iFlowInfo) a).SetOuterGNSS((byte[]) e);
        }

        internal static object HeadingListToArray(object a) {
            // Copies the headings list the same way, so later removals from the list leave the
            // array intact.
            return ((List<HeadingInfo>) a).ToArray();
        }

        internal static void ApplyOuterHeading(object a, object e) {
            ((iFlowInfo) a).SetOuterHeading((HeadingInfo[]) e);
        }

        internal static void ApplyOuterDepth(object a, object e) {
            ((iFlowInfo) a).SetOuterDepth((double[]) e);
        }

        internal static object GetCurSingleData(object a) {
            return ((iFlowInfo) a).CurSingleData;
        }

        internal static void AddFlowInfoToLine(object a, object e) {
            ((FSurveyLine) a).Add((iFlowInfo) e);
        }

        internal static object CloneRphInfo(object a) {
            return ((RPHInfo) a).Clone();
        }

        internal static int GetHeadingCount(object a) {
            return ((List<HeadingInfo>) a).Count;
        }

        /// <summary>
        /// RemoveRange shifts the remaining items down. With 10 items, RemoveRange(0, 4) leaves 6,
        /// and the old item 4 becomes item 0. A count of 0 changes nothing. A negative argument, or
        /// an index plus count beyond Count, throws.
        /// </summary>
        internal static void RemoveHeadingRange(object a, int e, int i) {
            ((List<HeadingInfo>) a).RemoveRange(e, i);
        }

        internal static bool WriteHeadingToSurveyFile(object a, object e) {
            return ((SurveyFile) a).Write((HeadingInfo) e);
        }

        internal static bool IsNewData(object a) {
            return ((DeviceDriver.GpsDriver.RealTimeDataEx<double>) a).GetNew;
        }

        internal static double GetHorizontalRms(object a) {
            return ((QUADATIA.CommunicationLibrary.GpsPoint) a).HRms;
        }

        internal static int GetTickCount() {
            // Environment.TickCount counts milliseconds since system start in an int. After
            // 2147483647 ms (about 24.9 days) it wraps to negative values. Compare ticks by
            // subtracting them, not with < or >, so intervals shorter than that survive the wrap.
            return Environment.TickCount;
        }

        internal static bool WriteGpsInfo(object a, object e) {
            return ((SurveyFile) a).Write((GPSInfo) e);
        }

        /// <summary>
        /// Same range rules as the heading list. With 100 bytes, RemoveRange(0, 100) empties it,
        /// and RemoveRange(0, 101) throws.
        /// </summary>
        internal static void RemoveByteRange(object a, int e, int i) {
            ((List<byte>) a).RemoveRange(e, i);
        }

        /// <summary>
        /// Each notifier casts to its own form type. Passing a different docked form throws instead
        /// of refreshing it.
        /// </summary>
        internal static void NotifyVerticalSpeedLineChanged(object a, object e) {
            ((VerticalSpeedContourForm) a).CurrentLineChange((FSurveyLine) e);
        }

        internal static void NotifySpeedContourLineChanged(object a, object e) {
            ((SpeedContourForm) a).CurrentLineChange((FSurveyLine) e);
        }

        internal static void NotifyProfileLineChanged(object a, object e) {
            ((ProfileForm) a).CurrentLineChange((FSurveyLine) e);
        }

        internal static void NotifyBottomLineChanged(object a, object e) {
            ((BottomForm) a).CurrentLineChange((FSurveyLine) e);
        }

        internal static void NotifyStickShipLineChanged(object a, object e) {
            ((StickShipForm) a).CurrentLineChange((FSurveyLine) e);
        }

        internal static void NotifySpeedProfileLineChanged(object a, object e) {
            ((SpeedProfileForm) a).CurrentLineChange((FSurveyLine) e);
        }

        internal static void NotifyStratifiedVelocityLineChanged(object a, object e) {
            ((StratifiedVelocityForm) a).CurrentLineChange((FSurveyLine) e);
        }

        internal static void NotifyParameterLineChanged(object a, object e) {
            ((ParameterForm) a).CurrentLineChange((FSurveyLine) e);
        }

        internal static void NotifySinglePingLineChanged(object a, object e) {
            ((SinglePingTableForm) a).CurrentLineChange((FSurveyLine) e);
        }

        internal static void NotifySequentialLineChanged(object a, object e) {
            ((SequentialForm) a).CurrentLineChange((FSurveyLine) e);
        }

        internal static void NotifyGpsTableLineChanged(object a, object e) {
            ((GPSTableForm) a).CurrentLineChange((FSurveyLine) e);
        }

        internal static void NotifyProfileAverageLineChanged(object a, object e) {
            ((ProfileAverageForm) a).CurrentLineChange((FSurveyLine) e);
        }

        internal static void ShowNmeaSurveyLine(object a, object e) {
            ((ShowNMEAForm) a).SetSurveyLine((FSurveyLine) e);
        }

        internal static void NotifyTimeSeriesLineChanged(object a, object e) {
            ((TimeSeriesesForm) a).CurrentLineChange((FSurveyLine) e);
        }

        internal static void NotifyNavigationLineChanged(object a, object e) {
            ((FormNavi) a).CurrentLineChange((FSurveyLine) e);
        }

        internal static void NotifyEdgePromptLineChanged(object a, object e) {
            ((ParamManager.EdgePrompt) a).CurrentLineChange((FSurveyLine) e);
        }

        internal static void NotifyBottomTrackLineChanged(object a, object e) {
            ((BottomTrackForm) a).CurrentLineChange((FSurveyLine) e);
        }

        /// <summary>
        /// Unlike the other views, this one receives the whole FSurveyLib.FSurveyLineManager rather
        /// than a single FSurveyLine.
        /// </summary>
        internal static void NotifyCompassCorrectLineManagerChanged(object a, object e) {
            ((CompassCorrectForm) a).CurrentLineChange((FSurveyLib.FSurveyLineManager) e);
        }

        internal static void NotifyBtmDownSamplingLineChanged(object a, object e) {
            ((BtmDownSamplingForm) a).CurrentLineChange((FSurveyLine) e);
        }

        internal static void NotifyProfileDownSamplingLineChanged(object a, object e) {
            ((ProfileDownSamplingForm) a).CurrentLineChange((FSurveyLine) e);
        }

        internal static void NotifyVelSamplingLineChanged(object a, object e) {
            ((VelSamplingForm) a).CurrentLineChange((FSurveyLine) e);
        }

        internal static void NotifySurSamplingLineChanged(object a, object e) {
            ((SurSamplingForm) a).CurrentLineChange((FSurveyLine) e);
        }

        internal static void ShowBeamCorrectSurveyLine(object a, object e) {
            ((BeamCorrectMatrix) a).SetSurveyLine((FSurveyLine) e);
        }

        internal static void NotifyPdDataLineChanged(object a, object e) {
            ((PDDataForm) a).CurrentLineChange((FSurveyLine) e);
        }

        internal static void NotifyRateOfFlowLineChanged(object a, object e) {
            ((RateOfFlowTable) a).CurrentLineChange((FSurveyLine) e);
        }

        internal static void NotifyCompassCorrect1LineChanged(object a, object e) {
            ((CompassCorrect1Form) a).CurrentLineChange((FSurveyLine) e);
        }

        internal static bool IsToolStripItemDisposed(object a) {
            // A disposed ToolStripItem must not be touched further, so callers test this before
            // updating menu or toolbar items.
            return ((ToolStripItem) a).IsDisposed;
        }

        internal static object FormatPd8Data(object a) {
            return OutPutDataFormat.GetPD8FormatData((iFlowInfo) a);
        }

        internal static object FormatPd7Data(object a) {
            return OutPutDataFormat.GetPD7FormatData((iFlowInfo) a);
        }

        internal static void InvokeSaveFlowInfoDatas(object a, object e) {
            ((SaveiFlowInfoDatas) a).Invoke((byte[]) e);
        }

#if REPEAT_OF_FULLER_COPY // SetSerialPortName, SetSerialBoundRate: the fuller copy in 045 MainForm.SurveyDataCalls.cs is built
        internal static void SetSerialPortName(object a, object e) {
            ((SerialOutput) a).PortName = (string) e;
        }

        internal static void SetSerialBoundRate(object a, int e) {
            ((SerialOutput) a).BoundRate = e;
        }
#endif

        internal static object GetAssemblyLocation(object a) {
            return ((Assembly) a).Location;
        }

        internal static DateTime GetFileLastWriteTime(object a) {
            // File.GetLastWriteTime does not throw for a missing file. It returns a fixed early
            // placeholder time, in local time rather than UTC.
            return File.GetLastWriteTime((string) a);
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

        internal static bool SendLogInfoToServer(object a, object e, object i, object m, object o, object s, object t, object x, object @as) {
            // All nine arguments must be strings or null. Any other type throws
            // InvalidCastException before anything is sent.
            return Logger.SendInfo.SendInfoToServer((string) a, (string) e, (string) i, (string) m, (string) o, (string) s, (string) t, (string) x, (string) @as);
        }

        internal static void LoadMeaFilesIntoLineManager(object a) {
            ((FSurveyLib.FSurveyLineManager) a).LoadMeaFiles();
        }

        internal static void LoadMmtFilesIntoLineManager(object a) {
            ((FSurveyLib.FSurveyLineManager) a).LoadMMTFiles();
        }

        internal static void LoadSurveyFilesIntoLineManager(object a) {
            ((FSurveyLib.FSurveyLineManager) a).LoadSurveyFiles("*.ADP");
        }

        internal static object GetDataLostInfoText() {
            return global::IFlow.Properties.Resources.strDataLostInfo;
        }

        internal static object GetDeviceNotInitMessage() {
            return global::FCollector.Properties.Resources.strMsg_DeviceNotInit;
        }

        internal static void InvalidateControl(object a) {
            ((Control) a).Invalidate();
        }

        internal static void InvalidateControlView(object a) {
            ((Control) a).Invalidate();
        }

        internal static void StopTimer2(object a) {
            ((System.Windows.Forms.Timer) a).Stop();
        }
    }
}
