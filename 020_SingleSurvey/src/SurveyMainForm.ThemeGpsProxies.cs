using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using QUADATIA.CommunicationLibrary;

namespace SingleSurvey
{
    using Collector;
    using ControlLib;
    using DeviceDriver;
    using DeviceDriver.GpsDriver;
    using HCollector;
    using HCollector.Controls;
    using HCollector.DataSturct;
    using HCollector.FunctionClass;
    using MapImport;
    using SingleSurveyLib;
    using Survey;
    using SurveyLib;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Text;

    public partial class SurveyMainForm : BaseForm
    {
        /// <summary>
        /// Every helper here takes its arguments as object and casts them to the real type. A wrong
        /// runtime type throws InvalidCastException at the cast. A null argument passes the cast
        /// but fails on the member access that follows.
        /// </summary>
        internal static object GetChartLayerList(object viewer)
        {
            return ((LayerViewer)viewer).MyChartLayerList;
        }

        internal static int GetLayerId(object layer)
        {
            return ((ChartLayer)layer).IdLayer;
        }

        /// <summary>
        /// This returns null for a root path or a null path.
        /// </summary>
        internal static object GetDirectoryName(object path)
        {
            return Path.GetDirectoryName((string)path);
        }

        /// <summary>
        /// string.Concat treats a null part as empty, so the result is never null.
        /// </summary>
        internal static object ConcatStrings(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        internal static bool LoadBoatShape(object shipLayer, object fileName)
        {
            return ((ShipLayer)shipLayer).LoadBoatShape((string)fileName);
        }

        /// <summary>
        /// Resource texts are looked up in the current UI culture, so the language follows the
        /// thread's culture.
        /// </summary>
        internal static object GetReadShipErrorText()
        {
            return Properties.Resources.StringReadShipErr;
        }

        internal static void SetToolStripItemEnabled(object item, bool enabled)
        {
            ((ToolStripItem)item).Enabled = enabled;
        }

        /// <summary>
        /// The handler must be exactly an EventHandler, and another delegate type fails the cast.
        /// Calling this twice subscribes the handler twice, so it fires twice per change.
        /// </summary>
        internal static void AddAlarmChangedHandler(object surveyInfo, object handler)
        {
            ((BaseSurveyInfo)surveyInfo).AlarmChanged += (EventHandler)handler;
        }

        internal static object GetNightThemeText()
        {
            return Properties.Resources.StringNightTheme;
        }

        internal static object GetDayThemeText()
        {
            return Properties.Resources.StringDayTheme;
        }

        internal static object GetDayThemeStyle()
        {
            return ThemeStyle.GetDayThemeStyle();
        }

        /// <summary>
        /// Each read of an image resource property builds a new Image object. Callers that read it
        /// repeatedly create a new one every time.
        /// </summary>
        internal static object GetDayImage()
        {
            return Properties.Resources.day;
        }

        internal static void InvokeMyOwn(object callback)
        {
            ((MyOwn)callback).Invoke();
        }

        internal static bool HasHandle(object control)
        {
            return ((Control)control).IsHandleCreated;
        }

        /// <summary>
        /// Control.Invoke blocks the calling thread until the delegate has run on the control's UI
        /// thread. It throws if the window handle does not exist yet, so HasHandle should be
        /// checked first. The delegate must take no arguments here, since none are passed.
        /// </summary>
        internal static object InvokeOnControl(object control, object method)
        {
            return ((Control)control).Invoke((Delegate)method);
        }

        internal static object GetNightThemeStyle()
        {
            return ThemeStyle.GetNightThemeStyle();
        }

        internal static object GetNightImage()
        {
            return Properties.Resources.night;
        }

        /// <summary>
        /// The generic cast must match the type argument exactly. A RealTimeDataEx of another type
        /// argument fails even if it holds a similar value.
        /// </summary>
        internal static void SetPositionGetNew(object data, bool value)
        {
            ((RealTimeDataEx<GpsPoint>)data).GetNew = value;
        }

        internal static void SetTimeGetNew(object data, bool value)
        {
            ((RealTimeDataEx<DateTime>)data).GetNew = value;
        }

        internal static void SetDoubleGetNew(object data, bool value)
        {
            ((RealTimeDataEx<double>)data).GetNew = value;
        }

        internal static bool IsNewPosition(object data)
        {
            return ((RealTimeDataEx<GpsPoint>)data).GetNew;
        }

        internal static bool IsNewTime(object data)
        {
            return ((RealTimeDataEx<DateTime>)data).GetNew;
        }

        /// <summary>
        /// This is the local date at midnight and follows any change of the system clock.
        /// </summary>
        internal static DateTime GetToday()
        {
            return DateTime.Today;
        }

        /// <summary>
        /// Environment.TickCount counts milliseconds since system start and wraps to a negative
        /// value after about 24.9 days. Elapsed time must be taken as now minus start in unchecked
        /// int arithmetic. For example, start 2147483000 and now -2147483000 give 1296 ms.
        /// </summary>
        internal static int GetTickCount()
        {
            return Environment.TickCount;
        }

        internal static int GetPositionDelay(object conditions)
        {
            return ((RecordConditions)conditions).PositionDelay;
        }

        internal static void SetPpsValid(object pps, bool valid)
        {
            ((PPSInfo)pps).Valid = valid;
        }

        internal static void SetSurveyPps(object surveyInfo, object pps)
        {
            ((BaseSurveyInfo)surveyInfo).PPS = (PPSInfo)pps;
        }

        internal static bool SetLocalDateTime(DateTime dateTime)
        {
            return TimeSynchronizeHelp.SetLocalDateTime(dateTime);
        }

        internal static bool IsNewDouble(object data)
        {
            return ((RealTimeDataEx<double>)data).GetNew;
        }

#if OTHER_MAP_ENGINE // GetHorizontalRms: uncalled; written against members this build's classes lack
        internal static double GetHorizontalRms(object point)
        {
            return ((GpsPoint)point).HorizontalRms;
        }
#endif

        internal static GPSInfo.GPSQuality ConvertQualityOf(object form, QUADATIA.CommunicationLibrary.GpsPositionType positionType)
        {
            return ((SurveyMainForm)form).ConvertQuality(positionType);
        }

        internal static double DistanceOf(object form, double x1, double y1, double x2, double y2)
        {
            return ((SurveyMainForm)form).Distance(x1, y1, x2, y2);
        }

        internal static object GetSurveyHeading(object surveyInfo)
        {
            return ((BaseSurveyInfo)surveyInfo).Heading;
        }

        internal static double AzimuthOf(object form, double x1, double y1, double x2, double y2)
        {
            return ((SurveyMainForm)form).Azimuth(x1, y1, x2, y2);
        }

        internal static void AddHeadingBuffer(object surveyInfo, object heading)
        {
            ((BaseSurveyInfo)surveyInfo).AddBuffer((HeadingInfo)heading);
        }

        internal static bool AddHeadingRecord(object lineManager, object heading)
        {
            return ((SurveyLineManager)lineManager).AddRecord((HeadingInfo)heading);
        }

        /// <summary>
        /// Unlike InvokeOnControl, this returns at once without waiting for the delegate to run.
        /// The caller's data may still change before the UI thread uses it.
        /// </summary>
        internal static object BeginInvokeOnControl(object control, object method)
        {
            return ((Control)control).BeginInvoke((Delegate)method);
        }

        internal static bool AddGpsRecord(object lineManager, object gps)
        {
            return ((SurveyLineManager)lineManager).AddRecord((GPSInfo)gps);
        }

        internal static void AddGpsBuffer(object surveyInfo, object gps)
        {
            ((BaseSurveyInfo)surveyInfo).AddBuffer((GPSInfo)gps);
        }

        internal static object GetCTrackRecordOf(object surveyInfo, object gps)
        {
            return ((BaseSurveyInfo)surveyInfo).GetCTrackRecord((GPSInfo)gps);
        }

        /// <summary>
        /// This requires the form to be a SurveyMainForm itself. The BaseForm helpers accept any
        /// subclass.
        /// </summary>
        internal static void CallGetRecordData(object form, object data)
        {
            ((SurveyMainForm)form).GetRecordData(data);
        }

        internal static object GetAlarmGpsStatus3Text()
        {
            return Properties.Resources.StrAlarmGPSStatus3;
        }

        internal static object GetAlarmGpsStatus2Text()
        {
            return Properties.Resources.StrAlarmGPSStatus2;
        }

        internal static object GetAlarmGpsStatus1Text()
        {
            return Properties.Resources.StrAlarmGPSStatus1;
        }

        internal static object GetAlarmGpsStatus4Text()
        {
            return Properties.Resources.StrAlarmGPSStatus4;
        }

        internal static object GetRecordsBetween(object surveyInfo, object start, object end)
        {
            return ((SingleSurveyInfo)surveyInfo).GetRecords((GPSInfo)start, (GPSInfo)end);
        }

        internal static object GetAlarmGpsOutput2Text()
        {
            return Properties.Resources.StrAlarmGPSOutput2;
        }

        internal static object GetGpsInfoBuffer(object surveyInfo)
        {
            return ((BaseSurveyInfo)surveyInfo).GPSInfoBuffer;
        }

        internal static bool AddSingleRecord(object lineManager, object record)
        {
            return ((SingleSurveyLineManager)lineManager).AddRecord((SingleRecord)record);
        }

        internal static object GetRecordSaveErrorText()
        {
            return Properties.Resources.StringRecordSaveErr;
        }

        internal static object GetCurrentLineName(object lineManager)
        {
            return ((SurveyLineManager)lineManager).CurrentLineName;
        }

        internal static int GetMarkNumber(object lineManager)
        {
            return ((SingleSurveyLineManager)lineManager).MarkNumber;
        }

        internal static object GetAlarmAcquireText()
        {
            return Properties.Resources.StrAlarmAcquire;
        }

        internal static bool AddTrackRecord(object lineManager, object record)
        {
            return ((SingleSurveyLineManager)lineManager).AddRecord((TrackRecord)record);
        }

        internal static object GetAlarmGpsOutput1Text()
        {
            return Properties.Resources.StrAlarmGPSOutput1;
        }

        internal static object GetStartText()
        {
            return Properties.Resources.StrStart;
        }

        internal static object GetAlarmVelocity3Text()
        {
            return Properties.Resources.StrAlarmVelocity3;
        }

        internal static object GetAlarmVelocity1Text()
        {
            return Properties.Resources.StrAlarmVelocity1;
        }

        internal static object GetAlarmVelocity2Text()
        {
            return Properties.Resources.StrAlarmVelocity2;
        }

        internal static object GetSingleSounder(object surveyInfo)
        {
            return ((SingleSurveyInfo)surveyInfo).SingleSounder;
        }

        internal static object GetAlarmDepth1Text()
        {
            return Properties.Resources.StrAlarmDepth1;
        }

        internal static object GetAlarmDepth2Text()
        {
            return Properties.Resources.StrAlarmDepth2;
        }

        internal static object GetAlarmDepth3Text()
        {
            return Properties.Resources.StrAlarmDepth3;
        }

        internal static object ListToArray(object list)
        {
            // ToArray copies the list, so later changes to the list are not seen in the array.
            return ((List<string>)list).ToArray();
        }

        /// <summary>
        /// A null handler passes the cast and then throws NullReferenceException on Invoke.
        /// </summary>
        internal static void InvokeTrackRecordHandler(object handler, object sender, object record)
        {
            ((TrackRecordHandler)handler).Invoke(sender, (TrackRecord)record);
        }

        internal static object CloneGpsInfo(object gps)
        {
            return ((GPSInfo)gps).Clone();
        }

#if OTHER_MAP_ENGINE // CloneRphInfo: uncalled; written against members this build's classes lack
        internal static object CloneRphInfo(object rph)
        {
            return ((RPHInfo)rph).Clone();
        }
#endif

        internal static void CallCompassDeviceMessage(object form, object compass)
        {
            ((SurveyMainForm)form).compassDeviceMessage((CompassInfo)compass);
        }

        internal static void CallHeadingGpsMessage(object form, object gpsData)
        {
            ((SurveyMainForm)form).HeadingGPSMessage((GpsDataEx)gpsData);
        }

        internal static object GetAsciiEncoding()
        {
            return Encoding.ASCII;
        }

        /// <summary>
        /// Encoding.ASCII turns every byte above 0x7F into '?', so non-ASCII device output does not
        /// survive this decode.
        /// </summary>
        internal static object DecodeBytes(object encoding, object buffer)
        {
            return ((Encoding)encoding).GetString((byte[])buffer);
        }

        /// <summary>
        /// This returns the same builder so calls can be chained. Appending null adds nothing.
        /// </summary>
        internal static object AppendText(object builder, object text)
        {
            return ((StringBuilder)builder).Append((string)text);
        }

#if OTHER_MAP_ENGINE // CloneSounderInfo: uncalled; written against members this build's classes lack
        internal static object CloneSounderInfo(object sounder)
        {
            return ((SounderInfo)sounder).Clone();
        }
#endif

        internal static object GetSurveyPps(object surveyInfo)
        {
            return ((BaseSurveyInfo)surveyInfo).PPS;
        }

        internal static bool IsPpsValid(object pps)
        {
            return ((PPSInfo)pps).Valid;
        }

        internal static void AddSounderBuffer(object surveyInfo, object sounder)
        {
            ((SingleSurveyInfo)surveyInfo).AddBuffer((SounderInfo)sounder);
        }

        internal static bool AddSounderRecord(object lineManager, object sounder)
        {
            return ((SurveyLineManager)lineManager).AddRecord((SounderInfo)sounder);
        }

        /// <summary>
        /// This reads four bytes from startIndex in the machine's byte order, which is
        /// little-endian on Windows PCs. startIndex must leave at least four bytes, so an 8-byte
        /// buffer allows starts 0 to 4; a larger start throws.
        /// </summary>
        internal static float ToSingle(object buffer, int startIndex)
        {
            return BitConverter.ToSingle((byte[])buffer, startIndex);
        }

        /// <summary>
        /// For a double this never throws; NaN stays NaN.
        /// </summary>
        internal static double AbsoluteValue(double value)
        {
            return Math.Abs(value);
        }

        internal static object GetTrackRecordOf(object surveyInfo, object gps)
        {
            return ((BaseSurveyInfo)surveyInfo).GetTrackRecord((GPSInfo)gps);
        }

        internal static void SetSurveyPosition(object surveyInfo, object gps)
        {
            ((BaseSurveyInfo)surveyInfo).Position = (GPSInfo)gps;
        }

        internal static int GetBuilderLength(object builder)
        {
            return ((StringBuilder)builder).Length;
        }

        internal static object GetSurveyRph(object surveyInfo)
        {
            return ((BaseSurveyInfo)surveyInfo).RPH;
        }

        internal static object GetAlarmType2Text()
        {
            return Properties.Resources.StrAlarmType2;
        }

        internal static object GetStartupPath()
        {
            return Application.StartupPath;
        }

        /// <summary>
        /// This returns -1 when the character is absent. Check for that before using the result as
        /// a SubstringOf length or start, which would otherwise throw ArgumentOutOfRangeException.
        /// </summary>
        internal static int IndexOfChar(object text, char value)
        {
            return ((string)text).IndexOf(value);
        }

        /// <summary>
        /// This throws when startIndex plus length runs past the end of the text.
        /// </summary>
        internal static object SubstringOf(object text, int startIndex, int length)
        {
            return ((string)text).Substring(startIndex, length);
        }

        internal static int GetListCount(object list)
        {
            return ((List<string>)list).Count;
        }

        internal static void SetAlarmTexts(object surveyInfo, object texts)
        {
            ((BaseSurveyInfo)surveyInfo).AlarmTexts = (string[])texts;
        }

        internal static void SetLayerCatchPlanLine(object layer, object line)
        {
            ((PLineLayer)layer).CatchPlanLine = (Line)line;
        }

        internal static void SetAntennaPos(object shipLayer, PointXY position)
        {
            ((ShipLayer)shipLayer).AntennaPos = position;
        }

        internal static void SetShipHeading(object shipLayer, double heading)
        {
            ((ShipLayer)shipLayer).Heading = heading;
        }

        internal static Size GetControlSize(object control)
        {
            return ((Control)control).Size;
        }

        internal static Point GetClientCenter(object viewer)
        {
            return ((LayerViewer)viewer).ClientCenter;
        }

        internal static object GetLayerCatchPlanLine(object layer)
        {
            return ((PLineLayer)layer).CatchPlanLine;
        }

        internal static PointXY ConvertBLToXY(object converter, double latitude, double longitude)
        {
            return ((CoordConvert)converter).BLtoxy(latitude, longitude);
        }

        internal static PointXY GetLinePoint(object line, int index)
        {
            return ((Line)line)[index];
        }

        internal static double DistancePointToSegment(double x, double y, double x1, double y1, double x2, double y2)
        {
            return FunctionOfLine.msDistancePointToSegment(x, y, x1, y1, x2, y2);
        }

        internal static int GetLinePointCount(object line)
        {
            return ((Line)line).Count;
        }

        internal static void BeginViewerInvalidate(object viewer)
        {
            ((LayerViewer)viewer).BeginInvalidate();
        }

        internal static int GetCurrentScale(object layer)
        {
            return ((CoordinateLayer)layer).CurrentScale;
        }

        internal static void FlyViewerTo(object viewer, double x, double y, int scale, double angle)
        {
            ((LayerViewer)viewer).FlyTo(x, y, scale, angle);
        }

        internal static void PanViewer(object viewer, Point from, Point to)
        {
            ((LayerViewer)viewer).PanView(from, to);
        }

        internal static void EndViewerInvalidate(object viewer)
        {
            ((LayerViewer)viewer).EndInvalidate();
        }

        internal static void RotateViewer(object viewer, double angle, Point center)
        {
            ((LayerViewer)viewer).RotateView(angle, center);
        }

#if OTHER_MAP_ENGINE // RedrawLayer: uncalled; written against members this build's classes lack
        internal static void RedrawLayer(object layer)
        {
            ((ChartLayer)layer).OnRedraw();
        }
#endif

#if OTHER_MAP_ENGINE // ToCompassInfoOf: uncalled; written against members this build's classes lack
        internal static object ToCompassInfoOf(object integrated)
        {
            return ((IntegratedInfo)integrated).ToCompassInfo();
        }
#endif

        internal static void CallCompassDeviceOnData(object form, object compass, object buffer)
        {
            ((SurveyMainForm)form).compassDevice_OnData((CompassInfo)compass, (byte[])buffer);
        }
    }
}
