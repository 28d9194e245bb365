using System.Collections.Generic;

namespace FCollector.DataStruct
{
    /// <summary>
    /// Commands and settings the parameter screens (ParamManager) keep in the command set besides
    /// the two-letter device commands: each is the command text as last set ("" until set), saved
    /// and read by the screens themselves.
    /// </summary>
    public partial class iFlowSendCMD
    {
        public string SensorDriver { get; set; } = "";
        public string SystemConfig { get; set; } = "";
        public string DataConfig { get; set; } = "";
        public string Magnification { get; set; } = "";
        public string Discar { get; set; } = "";
        public string ExpSyste { get; set; } = "";
        public string Depth { get; set; } = "";
        public string Phase { get; set; } = "";
        public string RollOff { get; set; } = "";
        public string Output { get; set; } = "";
        public string T { get; set; } = "";
        public string F { get; set; } = "";
        public string Mode { get; set; } = "";
        public string Simrate { get; set; } = "";
        public string ADCPForecastDistance { get; set; } = "";
        public string ADCPUnitLayerHeight { get; set; } = "";
        public string ADCPBlankDistance { get; set; } = "";
        public string ADCPTrackDepth { get; set; } = "";
        public string SystemConfigOne { get; set; } = "";
        public string SetSynTime { get; set; } = "";
        public string GetSynTime { get; set; } = "";
        public string ADVManAliasDis { get; set; } = "";
        public string PluseMode { get; set; } = "";
        public string DockingPlace { get; set; } = "";
        public string TransducerCenterSpacing { get; set; } = "";
        public string StartingDistance { get; set; } = "";
        public string Department { get; set; } = "";
        public string Config { get; set; } = "";
        public string Salinity { get; set; } = "";
        public string LB { get; set; } = "";
        public string LD { get; set; } = "";
        public string EAString { get; set; } = "";
        public string EAS { get; set; } = "";
        public string SB { get; set; } = "";
        public string Z0 { get; set; } = "";
        public string E0 { get; set; } = "";
        public string KA { get; set; } = "";
        public string DM { get; set; } = "";
        public string VH { get; set; } = "";
        public string ST { get; set; } = "";
        public string BE { get; set; } = "";
        public string SD { get; set; } = "";
        public string Temperature { get; set; } = "";
        public string Pitch { get; set; } = "";
        public string Roll { get; set; } = "";
        public string Heading { get; set; } = "";
        public string SoundFreq { get; set; } = "";
        public string EAAngle { get; set; } = "";
        public string GaussOrientations { get; set; } = "";
        public string EcNowater { get; set; } = "";

        /// <summary>
        /// Output-selection flags ("WD" plus twelve 0/1 digits, see the WD command) the screens
        /// change one digit at a time.
        /// </summary>
        public string btmselect1 { get; set; } = "WD000000000000";
        public string noCheckBottomDistance { get; set; } = "WD000000000000";
        /// <summary>
        /// Switches of the satellite (surface/water/salinity) measurements, one 0/1 digit each.
        /// </summary>
        public string SatelliteswitchData { get; set; } = "00000000";

        // Working values set by the basic parameter screen, by name; a value never set reads "".
        private readonly Dictionary<string, string> workingValues = new Dictionary<string, string>();

        private string GetWorkingValue(string name)
        {
            string value;
            return workingValues.TryGetValue(name, out value) ? value : "";
        }

        public string GetPingInterval() { return GetWorkingValue("PingInterval"); }
        public string GetBreakthroughCount() { return GetWorkingValue("BreakthroughCount"); }
        public string GetOffline() { return GetWorkingValue("Offline"); }
        public string GetMemOrdWatIntensity() { return GetWorkingValue("MemOrdWatIntensity"); }
        public string GetMemOrdWatMul() { return GetWorkingValue("MemOrdWatMul"); }
        public string GetFilterCoe() { return GetWorkingValue("FilterCoe"); }
        public string GetGetWaterSpeed() { return GetWorkingValue("GetWaterSpeed"); }
        public string GetImpulseNumToWater() { return GetWorkingValue("ImpulseNumToWater"); }
        public string GetVerticalMul() { return GetWorkingValue("VerticalMul"); }
        public string GetTMSAgeS() { return GetWorkingValue("TMSAgeS"); }
        public string GetCorAutoThreshold() { return GetWorkingValue("CorAutoThreshold"); }
        public string GetWideCorMinCor() { return GetWorkingValue("WideCorMinCor"); }
        public string GetHokuyoZeroHeight() { return GetWorkingValue("HokuyoZeroHeight"); }
        public string GetXOffsetDirSign() { return GetWorkingValue("XOffsetDirSign"); }
        public string GetWaterSpeedMode() { return GetWorkingValue("WaterSpeedMode"); }
        public string GetQueryAngle() { return GetWorkingValue("QueryAngle"); }
        public string GetBottomSmooth() { return GetWorkingValue("BottomSmooth"); }
        public string GetBottomProcessNumber() { return GetWorkingValue("BottomProcessNumber"); }
        public string GetWTCorMinCor() { return GetWorkingValue("WTCorMinCor"); }
        public string GetWTCorTime() { return GetWorkingValue("WTCorTime"); }
        public string GetBinHRatio() { return GetWorkingValue("BinHRatio"); }
        public string GetProfileNum() { return GetWorkingValue("ProfileNum"); }
        public string GetCellCountToSec() { return GetWorkingValue("CellCountToSec"); }
        public string GetCellSize() { return GetWorkingValue("CellSize"); }
        public string GetWorkingFuzzySpeed() { return GetWorkingValue("WorkingFuzzySpeed"); }
        public void SetPingInterval(string value) { workingValues["PingInterval"] = value; }
        public void SetWorkingBlindZone(string value) { workingValues["WorkingBlindZone"] = value; }
        public void SetWorkingCellSize(string value) { workingValues["WorkingCellSize"] = value; }
        public void SetCellCountToSec(string value) { workingValues["CellCountToSec"] = value; }
        public void SetWorkingFuzzySpeed(string value) { workingValues["WorkingFuzzySpeed"] = value; }
        public void SetPingNumOfFifthBeam(string value) { workingValues["PingNumOfFifthBeam"] = value; }

        /// <summary>
        /// U-disk storage: the storage mode command and the raw-data / result file commands.
        /// </summary>
        public string UDiskString { get; private set; } = "";
        public string UDiskOrigin { get; private set; } = "";
        public string UDiskResult { get; private set; } = "";

        public void UpdateString(string value) { UDiskString = value; }
        public void SetUDiskOrigin(string value) { UDiskOrigin = value; }
        public void SetUDiskResult(string value) { UDiskResult = value; }

        /// <summary>
        /// Puts a command into the command list, replacing the entry of the same command: the
        /// same text up to the first ',' (or the same first three characters when it has none).
        /// An empty command only removes nothing and adds nothing.
        /// </summary>
        public void SendCmd(string command)
        {
            if (string.IsNullOrEmpty(command))
                return;
            string key = CommandKey(command);
            sendKeys.RemoveAll(k => k != null && CommandKey(k) == key);
            sendKeys.Add(command);
        }

        /// <summary>
        /// A prefixed command ("#PDF,3"): with replace the earlier entry of the same command goes
        /// first; an empty command removes nothing and adds nothing.
        /// </summary>
        public void f(string prefix, string command, bool replace = false)
        {
            if (string.IsNullOrEmpty(command))
                return;
            string fullCommand = prefix + command;
            if (replace)
            {
                string key = CommandKey(fullCommand);
                sendKeys.RemoveAll(k => k != null && CommandKey(k) == key);
            }
            sendKeys.Add(fullCommand);
        }

        private static string CommandKey(string command)
        {
            int comma = command.IndexOf(',');
            if (comma >= 0)
                return command.Substring(0, comma);
            return command.Length > 3 ? command.Substring(0, 3) : command;
        }
    }
}
