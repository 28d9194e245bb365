using System;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;

namespace FSurvey
{
    /// <summary>
    /// Accessors the flow-record refresh (SurveyLine_OnCurIflowInfoChange) reads its rows through.
    /// The current record is the line's iFlowInfo; its raw ensemble (OriADPData) carries the
    /// variable leader (system info), the fixed leader (instrument parameter set), the surface
    /// leader and the GNSS fixes.
    /// </summary>
    public partial class ParameterForm
    {
        // Hidden-string lookup: the encoded texts are not in the repository. This stand-in decodes
        // nothing and returns the id's own digits (no decoded text), so the row keys stay distinct.
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ResString(int id)
        {
            return id.ToString();
        }

        /// <summary>
        /// Each accessor takes object and casts it. A value of another type throws
        /// InvalidCastException, and a null argument throws NullReferenceException at the member
        /// access.
        /// </summary>
        internal static object GetCurrentValue(object line) => ((FSurveyLine)line).CurIflowInfo;
        internal static object GetResult(object info) => ((iFlowInfo)info).CurSingleData;
        internal static object GetAdpds(object info) => ((iFlowInfo)info).OriADPData;
        /// <summary>
        /// Only the type is checked here; the same instance comes back, and a null argument returns
        /// null.
        /// </summary>
        internal static object GetAdpInfo(object adpds) => (ADPInfo)adpds;
        internal static object GetGnssArray(object adpds) => ((ADPInfo)adpds).GNSS;
        /// <summary>
        /// This returns the same whole GNSS array as GetGnssArray, not a single fix.
        /// </summary>
        internal static object GetGpsInfo(object adpds) => ((ADPInfo)adpds).GNSS;
        internal static SurveyStatusType GetSurveyStatus(object task) => ((iFlowTask)task).SurveyStatus;

        // system info: the variable leader of the ensemble
        internal static object GetSystemInfo(object adpds) => ((ADPInfo)adpds).VariableLeader;
        /// <summary>
        /// The ping number of the variable leader is what serves as the record number.
        /// </summary>
        internal static uint GetRecordNumber(object leader) => ((ADPDS_Fix_VariableLeader)leader).PingNum;
        internal static float GetCompassHeading(object leader) => GetHeadingInner(leader);
        internal static float GetExternalHeading(object leader) => GetHeadingOuter(leader);
        internal static float GetTransducerDepth(object leader) => GetTransducerDraft(leader);

        // surface info: the surface leader
        internal static object GetSurfaceInfo(object adpds) => ((ADPInfo)adpds).SurfaceLeader;
        internal static int GetSurfaceCount(object surface) => ((ADPDS_SurfaceLeader)surface).CellCount;
        internal static float GetSurfaceValue(object surface) => ((ADPDS_SurfaceLeader)surface).KPNum;
        internal static float GetSurfaceDepth(object surface) => ((ADPDS_SurfaceLeader)surface).TopDistance;
        internal static float GetSurfaceDistance(object surface) => GetKPBR(surface);

        // parameter set: the instrument's fixed leader
        internal static object GetParaSet(object adpds) => ((ADPInfo)adpds).FixedLeader;
        /// <summary>
        /// GetAdpSystem and GetParaSet both hand back the fixed leader.
        /// </summary>
        internal static object GetAdpSystem(object adpds) => ((ADPInfo)adpds).FixedLeader;
        /// <summary>
        /// Status comes from the ensemble header, not the fixed leader. GetStatusCode reads that
        /// header's output byte count.
        /// </summary>
        internal static object GetAdpStatus(object adpds) => ((ADPInfo)adpds).Header;
        internal static SystemModeStruct GetFrequencyInfo(object leader) => GetSystemMode(leader);
        internal static iFlowWorkMode GetFrequencyMode(object leader) => ((ADPDS_Fix_FixLeader)leader).WorkMode;
        internal static short GetFrequencyBand(object leader) => ((ADPDS_Fix_FixLeader)leader).SystemBandwidth;
        internal static object GetParaSetVersion(object leader) => GetDspVersion(leader);
        internal static int GetParaSetCount(object leader) => GetWaterLayerCount(leader);
        internal static float GetParaSetDepth(object leader) => GetBlindRange(leader);
        internal static long GetParaSetSerial(object leader) => GetSerialNumber(leader);
        internal static object GetParaSetName(object leader) => ((ADPDS_Fix_FixLeader)leader).Device;
        internal static float GetParaSetSpeed(object leader) => GetAmbiguityVelocity(leader);
        internal static float GetParaSetDistance(object leader) => ((ADPDS_Fix_FixLeader)leader).FirstLayerDistance;
        internal static object GetParaSetText(object leader) => GetPingCount(leader);
        /// <summary>
        /// Quality is passed on as its ToString text.
        /// </summary>
        internal static object GetSystemText(object leader) => ((ADPDS_Fix_FixLeader)leader).SystemQuality.ToString();
        internal static int GetStatusCode(object header) => GetOutByteCount(header);
        /// <summary>The fixed leader carries no angle: the task's parameter set holds it.</summary>
        internal static float GetParaSetAngle(object leader) => IFlowSys.IFowTask.ParaSet.Angle;

        /// <summary>Working frequency as "600kHz", "10MHz" (from the FrequencyType name), then mode and bandwidth.</summary>
        internal static object Frequency(FrequencyType frequency, iFlowWorkMode mode, short band)
        {
            // The first three characters of the FrequencyType member name are dropped before "Hz"
            // is appended. Every member name must therefore be at least three characters long, or
            // Substring throws ArgumentOutOfRangeException.
            return string.Format("{0}Hz {1} {2}", frequency.ToString().Substring(3), mode, band);
        }

        // GNSS fixes
        internal static NMEAType GetNmeaType(object gnss) => ((ADPDS_GNSS)gnss).Type;
        internal static double GetLatitude(object gnss) => ((ADPDS_GNSS)gnss).Latitude;
        internal static double GetLongitude(object gnss) => ((ADPDS_GNSS)gnss).Longitude;
        internal static double GetHeading(object gnss) => ((ADPDS_GNSS)gnss).Heading;
        /// <summary>Satellites of the last position fix (types 4 and 104, as the refresh reads them); 0 without one.</summary>
        internal static int GetSatelliteCount(object gnssArray)
        {
            // A null array gives 0 through the null-conditional operator, and a non-array argument
            // throws InvalidCastException. When several fixes match, the last one in array order
            // is used.
            ADPDS_GNSS fix = ((ADPDS_GNSS[])gnssArray)?.LastOrDefault(g => g.Type == (NMEAType)4 || g.Type == (NMEAType)104);
            return fix == null ? 0 : fix.SatellitesNumber;
        }

        // rows, colours, units
        internal static void SetContent(object info, object content) => ((InfoDataStruct)info).Value = content?.ToString();
        /// <summary>
        /// Content colour and name colour both go through SetTextColor, so whichever is set last
        /// wins for the row.
        /// </summary>
        internal static void SetContentColor(object info, Color color) => SetTextColor(info, color);
        /// <summary>An entry holds one text colour for its row, so the heading source colours the whole row.</summary>
        internal static void SetNameColor(object info, Color color) => SetTextColor(info, color);
        internal static void SetContentFont(object info, Font font) => SetTextFont(info, font);
        internal static Color ValidColor() => GetBlackColor();
        internal static Color InvalidColor() => GetRedColor();
        /// <summary>
        /// Heading rows are coloured by source: grey for a zero heading, black for the internal
        /// compass, blue for an external heading.
        /// </summary>
        internal static Color ZeroHeadingColor() => Color.Gray;
        internal static Color InternalHeadingColor() => GetBlackColor();
        internal static Color ExternalHeadingColor() => Color.Blue;
        /// <summary>
        /// Convert.ToInt32 gives 0 for null and throws FormatException for non-numeric text. It
        /// rounds fractions half to even, so 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        internal static int ToInt32Value(object value) => Convert.ToInt32(value);
        internal static object FormatDegree(double value) => FormatLatLon(value);
        internal static FlowUnit FlowUnit(object units) => GetFlowUnit(units);
        internal static double ConvertFlow(double value, FlowUnit unit) => ToFlowUnit(value, unit);
        internal static SpeedUnit SpeedUnit(object units) => GetSpeedUnit(units);
        internal static double ConvertSpeed(double value, SpeedUnit unit) => ToSpeedUnit(value, unit);
        internal static AreaUnit AreaUnit(object units) => GetAreaUnit(units);
        internal static double ConvertArea(double value, AreaUnit unit) => ToAreaUnit(value, unit);
        /// <summary>
        /// Length is the one unit read straight from the UnitSystem field; the others go through
        /// helpers.
        /// </summary>
        internal static LengthUnit DistanceUnit(object units) => ((UnitSystem)units).Lengthunit;
        internal static double ConvertDistance(double value, LengthUnit unit) => ToLengthUnit(value, unit);
        internal static VelocityUnit BoatSpeedUnit(object units) => GetVelocityUnit(units);
        internal static double ConvertBoatSpeed(double value, VelocityUnit unit) => ToVelocityUnit(value, unit);
        /// <summary>
        /// Set once the display configuration has been attempted; it is never reset.
        /// </summary>
        bool loaded;
        /// <summary>Reads the saved display configuration the first time the form loads.</summary>
        void loadOnce()
        {
            // The flag is set before LoadParam runs, so a LoadParam that throws is not retried on
            // later loads.
            if (loaded) return;
            loaded = true;
            // With no current configuration nothing is loaded. Because the flag is already set, a
            // configuration that appears later is not picked up either.
            IFlowSys.CurrentDispalyConfig?.LoadParam();
        }

        /// <summary>One row per selected parameter, in SelectedInfo's order, so infoList[i] shows SelectedInfo[i].</summary>
        void DataSet()
        {
            // Rows are appended, and neither infoViewer1 nor infoList is cleared here. A second
            // call adds a second set of rows.
            foreach (BaseStruct item in SelectedInfo)
            {
                // A null ViewValue is shown as an empty cell rather than left null.
                InfoDataStruct info = new InfoDataStruct(item.Text, item.ViewValue ?? "");
                // Viewer and list are filled in the same pass, so list index i and viewer row i
                // stay the same entry.
                infoViewer1.AddData(info);
                infoList.Add(info);
            }
        }

        /// <summary>
        /// Showing and hiding the surface both rebuild the rows, since the row set differs between
        /// the two.
        /// </summary>
        void OnShowSurfaceInvoked(object sender, EventArgs e) => RefrashPramsInfos();
        void OnHideSurfaceInvoked(object sender, EventArgs e) => RefrashPramsInfos();

        /// <summary>Unit change: the rows are rebuilt so their labels follow the new units.</summary>
        void Updatewight(object sender, EventArgs e)
        {
            // Without a current line nothing is rebuilt; the new units take effect at the next
            // refresh.
            if (surveyLine != null) RefrashPramsInfos();
        }

        /// <summary>Puts the configure item on the viewer's context menu.</summary>
        static void ConfigToolsMenu(ContextMenuStrip menu, ToolStripItem item) => menu.Items.Add(item);
        /// <summary>Shows the toolbar on the form.</summary>
        static void RegisterMenu(Control owner, ToolStrip strip) => owner.Controls.Add(strip);
    }

    /// <summary>
    /// Names of the selectable parameters as SelectedInfo holds them (AllParams names), for the
    /// display-status switch of RefrashPramsInfos.
    /// </summary>
    internal static class ParameterString
    {
        /// <summary>
        /// nameof makes each value the AllParams member's own name, e.g.
        /// "AllParams_PingCollectNum", checked at compile time. Renaming a member changes its
        /// string, and any name stored under the old text then stops matching.
        /// </summary>
        public const string OrigPingNum = nameof(AllParams.AllParams_PingCollectNum);
        public const string PingNum = nameof(AllParams.AllParams_PingNum1);
        public const string ValidPing = nameof(AllParams.AllParams_EffectivePing);
        public const string BadPing = nameof(AllParams.AllParams_BadPing);
        public const string ValidCell = nameof(AllParams.AllParams_ValidaCell);
        public const string CurTime = nameof(AllParams.AllParams_CurTime);
        public const string Time = nameof(AllParams.AllParams_SectionTime);
        public const string StartTime = nameof(AllParams.AllParams_StartTime);
        public const string HmeanStatus = nameof(AllParams.AllParams_WaterDepth1);
        public const string VerticalDepth = nameof(AllParams.AllParams_VerticalDepth);
        public const string QTT = nameof(AllParams.AllParams_TotalQ1);
        public const string QT = nameof(AllParams.AllParams_TopQ1);
        public const string QR = nameof(AllParams.AllParams_qReal);
        public const string QB = nameof(AllParams.AllParams_BottomQ);
        public const string QS = nameof(AllParams.AllParams_LeftQ1);
        public const string QE = nameof(AllParams.AllParams_RightQ1);
        public const string CurVel = nameof(AllParams.AllParams_CurWaterVel);
        public const string CurDir = nameof(AllParams.AllParams_CurWaterDir);
        public const string Vb = nameof(AllParams.AllParams_CurBoatVel);
        public const string DirVboat = nameof(AllParams.AllParams_CurBoatDir);
        public const string Distrack = nameof(AllParams.AllParams_PathLength1);
        public const string Disline = nameof(AllParams.AllParams_LineDis);
        public const string Drtrack = nameof(AllParams.AllParams_Drtrack);
        public const string Longitude = nameof(AllParams.AllParams_Longitude1);
        public const string Latitude = nameof(AllParams.AllParams_Latitude1);
        public const string Heading = nameof(AllParams.AllParams_Head);
        public const string Pitch = nameof(AllParams.AllParams_Pitch);
        public const string Roll = nameof(AllParams.AllParams_Roll);
        public const string Temperature = nameof(AllParams.AllParams_Temperature);
        public const string Dadcp = nameof(AllParams.AllParams_Dadcp);
        public const string Blank = nameof(AllParams.AllParams_Blank);
        public const string BinsNum = nameof(AllParams.AllParams_BinsNum);
        public const string CellSize = nameof(AllParams.AllParams_CellSize);
        public const string FuzzySpeed = nameof(AllParams.AllParams_FuzzySpeed);
        public const string ImpulseNumToWater = nameof(AllParams.AllParams_ImpulseNumToWater);
        public const string ImpulseNumToEarth = nameof(AllParams.AllParams_ImpulseNumToEarth);
        public const string PingNumOfFifthBeam = nameof(AllParams.AllParams_PingNumOfFifthBeam);
        public const string PingSurface = nameof(AllParams.AllParams_PingSurface);
        public const string TimeBetPings = nameof(AllParams.AllParams_TimeBetPings);
        public const string GroupBytes = nameof(AllParams.AllParams_MiddleGroupBytes);
        public const string WidthSectionTotal = nameof(AllParams.AllParams_MiddleWide);
        public const string SumArea = nameof(AllParams.AllParams_MiddleSumArea);
        public const string QP = nameof(AllParams.AllParams_MiddleQPerS);
        public const string StartDis = nameof(AllParams.AllParams_BankLeftDistance);
        public const string StartVel = nameof(AllParams.AllParams_BankLeftVelocity);
        public const string StartDepth = nameof(AllParams.AllParams_BankLeftDepth);
        public const string StartArea = nameof(AllParams.AllParams_BankLeftArea);
        public const string EndDis = nameof(AllParams.AllParams_BankRightDistance);
        public const string EndVel = nameof(AllParams.AllParams_BankRightVelocity);
        public const string EndDepth = nameof(AllParams.AllParams_BankRightDepth);
        public const string EndArea = nameof(AllParams.AllParams_BankRightArea);
        public const string DeviceModel = nameof(AllParams.AllParams_Model);
        public const string DeviceSerialNum = nameof(AllParams.AllParams_DeviceSerialNum);
        public const string Voltage = nameof(AllParams.AllParams_Voltage);
        public const string SurfaceBinsNum = nameof(AllParams.AllParams_MiddleSurfaceBinsNum);
        public const string SurfaceCellSize = nameof(AllParams.AllParams_MiddleSurfaceCellSize);
    }
}
