/*
 * Gives the parameter form a set of static helpers that take loosely typed object arguments, cast
 * them to the concrete instrument, unit, control and display types, and then return one field,
 * convert one value or fetch one resource string. The ADPInfo getters return the header, fixed
 * leader, vertical-beam leader and bottom-track objects, and those objects are passed on to the
 * per-field getters. The UnitSystem getters pick the target unit that the matching To...Unit
 * converter applies. Display helpers set the name, font and color of InfoDataStruct entries and
 * add them to an InfoViewer. The handle and Invoke helpers run work on a control's UI thread, and
 * no helper keeps state of its own.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using FCollector;
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FSurvey.Properties;
namespace FSurvey
{
    public partial class ParameterForm : BaseInfoViewer
    {
        /// <summary>
        /// iFlowUnit.ChangeLengthUnit does the whole conversion; this helper only forwards the
        /// value and the target unit.
        /// </summary>
        internal static double ToLengthUnit(double value, LengthUnit unit)
        {
            return iFlowUnit.ChangeLengthUnit(value, unit);
        }

        /// <summary>
        /// The cast to Control means any object not derived from Control throws
        /// InvalidCastException, and a null control throws NullReferenceException when Font is
        /// read.
        /// </summary>
        internal static object GetControlFont(object control)
        {
            return ((Control)control).Font;
        }

        /// <summary>
        /// The font replaces the entry's TextFont reference as it is; a non-Font argument fails the
        /// cast before anything is assigned.
        /// </summary>
        internal static void SetTextFont(object info, object font)
        {
            ((InfoDataStruct)info).TextFont = (Font)font;
        }

        /// <summary>
        /// Returns the fixed leader as object so it can be passed straight to the fixed-leader
        /// getters below, such as GetSystemMode and GetBlindRange.
        /// </summary>
        internal static object GetFixedLeader(object adpInfo)
        {
            return ((ADPInfo)adpInfo).FixedLeader;
        }

        /// <summary>
        /// Each leader getter casts to one leader type: fixed-leader fields need
        /// ADPDS_Fix_FixLeader, so passing any other leader object throws InvalidCastException.
        /// </summary>
        internal static SystemModeStruct GetSystemMode(object leader)
        {
            return ((ADPDS_Fix_FixLeader)leader).SystemMode;
        }

        internal static int GetWaterMode(object leader)
        {
            return ((ADPDS_Fix_FixLeader)leader).WaterMode;
        }

        internal static int GetFrequency(object leader)
        {
            return ((ADPDS_Fix_FixLeader)leader).Frequency;
        }

        internal static long GetSerialNumber(object leader)
        {
            return ((ADPDS_Fix_FixLeader)leader).SerialNumber;
        }

        internal static object GetDspVersion(object leader)
        {
            return ((ADPDS_Fix_FixLeader)leader).DSPVertion;
        }

        internal static object GetFpgaVersion(object leader)
        {
            return ((ADPDS_Fix_FixLeader)leader).FpgaVertion;
        }

        /// <summary>
        /// Unlike the getters above, this one reads ADPDS_Fix_VariableLeader, not the object that
        /// GetFixedLeader returns, and so do the heading, pitch, roll, temperature and draft
        /// getters.
        /// </summary>
        internal static float GetVoltage(object leader)
        {
            return ((ADPDS_Fix_VariableLeader)leader).Voltage;
        }

        /// <summary>
        /// Pair this with ToFlowUnit: ToFlowUnit(q, GetFlowUnit(units)) converts a discharge into
        /// the flow unit chosen in that UnitSystem.
        /// </summary>
        internal static FlowUnit GetFlowUnit(object units)
        {
            return ((UnitSystem)units).Flowunit;
        }

        internal static double ToFlowUnit(double value, FlowUnit unit)
        {
            return iFlowUnit.ChangeFlowUnit(value, unit);
        }

        internal static VelocityUnit GetVelocityUnit(object units)
        {
            return ((UnitSystem)units).Velocityunit;
        }

        internal static double ToVelocityUnit(double value, VelocityUnit unit)
        {
            return iFlowUnit.ChangeVelocityUnit(value, unit);
        }

        internal static Color GetBlackColor()
        {
            return Color.Black;
        }

        internal static Color GetRedColor()
        {
            return Color.Red;
        }

        /// <summary>
        /// With GetBlackColor and GetRedColor, this lets the caller switch an entry between the two
        /// text colors without touching its font or name.
        /// </summary>
        internal static void SetTextColor(object info, Color color)
        {
            ((InfoDataStruct)info).TextColor = color;
        }

        internal static SpeedUnit GetSpeedUnit(object units)
        {
            return ((UnitSystem)units).Speedunit;
        }

        internal static double ToSpeedUnit(double value, SpeedUnit unit)
        {
            return iFlowUnit.ChangeSpeedUnit(value, unit);
        }

        /// <summary>
        /// FMath.BLtoString formats the latitude or longitude; the result is returned as object,
        /// like the other text helpers.
        /// </summary>
        internal static object FormatLatLon(double value)
        {
            return FMath.BLtoString(value);
        }

        /// <summary>
        /// MethodBase.GetCurrentMethod reports the method that is running, which here is this
        /// helper itself, so GetDeclaringType and GetMemberName on its result give ParameterForm
        /// and GetCurrentMethod, not the caller.
        /// </summary>
        internal static object GetCurrentMethod()
        {
            return MethodBase.GetCurrentMethod();
        }

        internal static Type GetDeclaringType(object member)
        {
            return ((MemberInfo)member).DeclaringType;
        }

        internal static object GetMemberName(object member)
        {
            return ((MemberInfo)member).Name;
        }

        /// <summary>
        /// string.Concat treats null elements as empty strings, so {"A", null, "B"} gives "AB"; a
        /// null array throws ArgumentNullException, and a non-string[] argument throws
        /// InvalidCastException.
        /// </summary>
        internal static object ConcatStrings(object parts)
        {
            return string.Concat((string[])parts);
        }

        internal static object GetCompassText()
        {
            return Resources.strCompass;
        }

        internal static void SetInfoName(object info, object name)
        {
            ((InfoDataStruct)info).Name = (string)name;
        }

        /// <summary>
        /// The outer and inner headings come from separate variable-leader fields, and each is
        /// paired with its own compass-type label getter below.
        /// </summary>
        internal static float GetHeadingOuter(object leader)
        {
            return ((ADPDS_Fix_VariableLeader)leader).HeadingOuter;
        }

        internal static object GetOutCompassTypeText()
        {
            return Resources.strOutCompassType;
        }

        internal static float GetHeadingInner(object leader)
        {
            return ((ADPDS_Fix_VariableLeader)leader).HeadingInner;
        }

        internal static object GetInnerCompassTypeText()
        {
            return Resources.strInnerCompassType;
        }

        internal static float GetPitch(object leader)
        {
            return ((ADPDS_Fix_VariableLeader)leader).Pitch;
        }

        internal static float GetRoll(object leader)
        {
            return ((ADPDS_Fix_VariableLeader)leader).Roll;
        }

        internal static float GetTemperature(object leader)
        {
            return ((ADPDS_Fix_VariableLeader)leader).Temperature;
        }

        internal static float GetTransducerDraft(object leader)
        {
            return ((ADPDS_Fix_VariableLeader)leader).TransducerDraft;
        }

        /// <summary>
        /// KPBR, CellThickness and KPNum are read from ADPDS_SurfaceLeader rather than the fixed
        /// leader, so callers must pass the surface leader object here.
        /// </summary>
        internal static float GetKPBR(object leader)
        {
            return ((ADPDS_SurfaceLeader)leader).KPBR;
        }

        internal static float GetBlindRange(object leader)
        {
            return ((ADPDS_Fix_FixLeader)leader).BlindRange;
        }

        /// <summary>
        /// The count is returned as ushort, so it is never negative and cannot exceed 65535.
        /// </summary>
        internal static ushort GetWaterLayerCount(object leader)
        {
            return ((ADPDS_Fix_FixLeader)leader).WaterLayerCount;
        }

        internal static float GetWaterLayerThickness(object leader)
        {
            return ((ADPDS_Fix_FixLeader)leader).WaterLayerThickness;
        }

        internal static float GetCellThickness(object leader)
        {
            return ((ADPDS_SurfaceLeader)leader).CellThickness;
        }

        internal static float GetAmbiguityVelocity(object leader)
        {
            return ((ADPDS_Fix_FixLeader)leader).AmbiguityVelocity;
        }

        internal static object GetPingCount(object leader)
        {
            return ((ADPDS_Fix_FixLeader)leader).PingCount;
        }

        /// <summary>
        /// int.Parse uses the current culture and throws on bad input: "42" gives 42, "4.2" throws
        /// FormatException, "3000000000" throws OverflowException and null throws
        /// ArgumentNullException.
        /// </summary>
        internal static int ParseInt(object text)
        {
            return int.Parse((string)text);
        }

        internal static object GetBottom(object adpInfo)
        {
            return ((ADPInfo)adpInfo).Bottom;
        }

        /// <summary>
        /// Takes the object returned by GetBottom, not the ADPInfo itself.
        /// </summary>
        internal static object GetBottomNum(object bottom)
        {
            return ((ADPDS_Bottom_Track)bottom).Num;
        }

        internal static object GetVerLeader(object adpInfo)
        {
            return ((ADPInfo)adpInfo).VerLeader;
        }

        /// <summary>
        /// Takes the object returned by GetVerLeader; the cast requires ADPDS_VerticalBeam_Leader.
        /// </summary>
        internal static int GetVerticalPingNum(object leader)
        {
            return ((ADPDS_VerticalBeam_Leader)leader).PingNum;
        }

        internal static float GetKPNum(object leader)
        {
            return ((ADPDS_SurfaceLeader)leader).KPNum;
        }

        internal static float GetPingInterval(object leader)
        {
            return ((ADPDS_Fix_FixLeader)leader).PingInterval;
        }

        internal static object GetHeader(object adpInfo)
        {
            return ((ADPInfo)adpInfo).Header;
        }

        /// <summary>
        /// Takes the object returned by GetHeader, not the ADPInfo itself.
        /// </summary>
        internal static int GetOutByteCount(object header)
        {
            return ((ADPDS_Fix_Header)header).OutByteCount;
        }

        internal static AreaUnit GetAreaUnit(object units)
        {
            return ((UnitSystem)units).Areaunit;
        }

        internal static double ToAreaUnit(double value, AreaUnit unit)
        {
            return iFlowUnit.ChangeAreaUnit(value, unit);
        }

        /// <summary>
        /// The cast needs exactly List&lt;BaseStruct&gt;; any other collection type throws
        /// InvalidCastException, even one holding the same items.
        /// </summary>
        internal static int GetBaseStructCount(object list)
        {
            return ((List<BaseStruct>)list).Count;
        }

        /// <summary>
        /// RefreshData runs on the calling thread; to run it on the control's UI thread, wrap the
        /// call in a delegate for InvokeOnControl.
        /// </summary>
        internal static void RefreshViewer(object viewer)
        {
            ((InfoViewer)viewer).RefreshData();
        }

        /// <summary>
        /// Check this before InvokeOnControl, because Control.Invoke throws
        /// InvalidOperationException when the control has no window handle.
        /// </summary>
        internal static bool HasHandle(object control)
        {
            return ((Control)control).IsHandleCreated;
        }

        /// <summary>
        /// Control.Invoke blocks until the delegate has run, with no arguments, on the thread that
        /// owns the control's handle. It returns the delegate's return value, or null for a void
        /// delegate.
        /// </summary>
        internal static object InvokeOnControl(object control, object method)
        {
            return ((Control)control).Invoke((Delegate)method);
        }

        /// <summary>
        /// Like GetBaseStructCount, this needs exactly List&lt;InfoDataStruct&gt;; any other
        /// collection type fails the cast.
        /// </summary>
        internal static int GetInfoListCount(object list)
        {
            return ((List<InfoDataStruct>)list).Count;
        }

        /// <summary>
        /// The label getters read the Resources strings at each call, so the text follows the
        /// resource culture in effect at that moment.
        /// </summary>
        internal static object GetEnsNmbText()
        {
            return Resources.strEnsNmb;
        }

        internal static object GetBaseParaText()
        {
            return Resources.strBasePara;
        }

        /// <summary>
        /// The entry is passed to InfoViewer.AddBasic together with its group and unit strings; a
        /// non-string group or unit fails the cast before anything is added.
        /// </summary>
        internal static void AddBasicInfo(object viewer, object info, object group, object unit)
        {
            ((InfoViewer)viewer).AddBasic((InfoDataStruct)info, (string)group, (string)unit);
        }

        internal static object GetPingNum1Text()
        {
            return Resources.strPingNum1;
        }

        internal static object GetEffectivePingText()
        {
            return Resources.strEffectivePing;
        }

        internal static object GetBadPingText()
        {
            return Resources.strBadPing;
        }

        internal static object GetValidCellText()
        {
            return Resources.strValidCell;
        }

        internal static object GetCurTimeText()
        {
            return Resources.strCurTime;
        }

        internal static object GetDurationText()
        {
            return Resources.strDuration;
        }

        /// <summary>
        /// UnitSystem.GetUnitName supplies the display name of the unit object, and ConcatFour can
        /// join that name to a label text.
        /// </summary>
        internal static object GetUnitNameText(object unit)
        {
            return UnitSystem.GetUnitName(unit);
        }

        /// <summary>
        /// Null arguments count as empty, so ("Flow", "(", null, ")") gives "Flow()"; a non-string
        /// argument throws InvalidCastException.
        /// </summary>
        internal static object ConcatFour(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        internal static object GetStartTimeText()
        {
            return Resources.strStartTime;
        }

        internal static object GetVerticalDepthText()
        {
            return Resources.strverticalDepth;
        }

        internal static object GetModelText()
        {
            return Resources.strModel;
        }

        internal static object GetDeviceSerialNumText()
        {
            return Resources.strDeviceSerialNum;
        }

        internal static object GetDspVersionText()
        {
            return Resources.strDspVersion;
        }

        internal static object GetFpgaVersionText()
        {
            return Resources.strFpgaVersion;
        }

        internal static object GetWaterlevelText()
        {
            return Resources.strWaterlevel;
        }

        internal static object GetVoltageText()
        {
            return Resources.strVoltage;
        }

        internal static object GetFlowParaText()
        {
            return Resources.strFlowPara;
        }

        internal static object GetRealQText()
        {
            return Resources.strRealQ;
        }

        internal static object GetBtmQText()
        {
            return Resources.strBtmQ;
        }

        internal static object GetCurWaterVelText()
        {
            return Resources.strCurWaterVel;
        }

        internal static object GetNavigaParaText()
        {
            return Resources.strNavigaPara;
        }

        internal static object GetCurWaterDirText()
        {
            return Resources.strCurWaterDir;
        }

        internal static object GetCurBoatVelText()
        {
            return Resources.strCurBoatVel;
        }

        internal static object GetCurBoatDirText()
        {
            return Resources.strCurBoatDir;
        }

        internal static object GetTrackDirText()
        {
            return Resources.strTrackDir;
        }

        internal static object GetPitch2Text()
        {
            return Resources.strPitch2;
        }

        internal static object GetRoll2Text()
        {
            return Resources.strRoll2;
        }

        internal static object GetTemperature1Text()
        {
            return Resources.strTemperature1;
        }

        internal static object GetDadcpText()
        {
            return Resources.strDadcp;
        }

        internal static object GetBlankText()
        {
            return Resources.strBlank;
        }

        internal static object GetAcousticText()
        {
            return Resources.strAcoustic;
        }

        internal static object GetCellSizeText()
        {
            return Resources.strCellSize;
        }

        internal static object GetBinsNumText()
        {
            return Resources.strBinsNum;
        }

        internal static object GetFuzzySpeedText()
        {
            return Resources.strFuzzySpeed;
        }

        internal static object GetImpulseNumToWaterText()
        {
            return Resources.strImpulseNumToWater;
        }

        internal static object GetImpulseNumToEarthText()
        {
            return Resources.strImpulseNumToEarth;
        }

        internal static object GetPingNumOfFifthBeamText()
        {
            return Resources.strPingNumOfFifthBeam;
        }

        internal static object GetPingSurfaceText()
        {
            return Resources.strPingSurface;
        }

        internal static object GetTimeBetPingsText()
        {
            return Resources.strTimeBetPings;
        }

        internal static object GetGroupBytesText()
        {
            return Resources.strGroupBytes;
        }

        internal static object GetWideText()
        {
            return Resources.strWide;
        }

        internal static object GetSumAreaText()
        {
            return Resources.strSumArea;
        }

        internal static object GetQPerSText()
        {
            return Resources.strQPerS;
        }

        /// <summary>
        /// Like the other label getters, this returns the resource string as object, and the caller
        /// casts it back to string.
        /// </summary>
        internal static object GetLeftDistanceText()
        {
            return Resources.strLeftDistance;
        }
    }
}
