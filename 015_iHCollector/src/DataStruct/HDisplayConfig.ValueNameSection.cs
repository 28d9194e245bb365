/*
 * Reads, writes and clears the show/hide flags for a fixed set of display values. Each flag is
 * stored as one true/false key under the ValueName section of the INI file at displayfilePath.
 * LoadParam copies each key into the matching field's isShow. SaveParam rewrites the file from
 * scratch with the current flags. ParamStatusReset turns every flag off in memory only. Load and
 * save use identical key names, each matching its field, so adding a flag means editing all three
 * methods together.
 */
using HCollector.FunctionClass;
using System.IO;
using System.Windows.Forms;

namespace iHCollector.DataStruct
{
    /// <summary>
    /// Inherits the displayfilePath setting and the flag fields from the base display
    /// configuration, and overrides only how they are loaded, saved and reset.
    /// </summary>
    public class HDisplayConfig : FCollector.Functions.DisplayConfig
    {
        /// <summary>
        /// Returns false only when the file is missing; a malformed entry throws instead of
        /// returning false.
        /// </summary>
        public override bool LoadParam()
        {
            INIClass ini;
            string root;
            // A missing file leaves every flag unchanged, so callers keep whatever state they
            // already had.
            if (File.Exists(displayfilePath))
            {
                ini = new INIClass(displayfilePath);
                root = "";
            }
            else
                return false;

            root = ("ValueName");
            // bool.Parse accepts only text equal to true or false, ignoring case and surrounding
            // whitespace. Any other value throws and aborts the load partway, so flags read before
            // the bad key keep their new values and later ones keep their old values.
            OrigPingNumStatus.isShow = bool.Parse(ini.ReadString(root, ("OrigPingNumStatus")));
            PingNumStatus.isShow = bool.Parse(ini.ReadString(root, ("PingNumStatus")));
            CurTimeStatus.isShow = bool.Parse(ini.ReadString(root, ("CurTimeStatus")));
            TimeStatus.isShow = bool.Parse(ini.ReadString(root, ("TimeStatus")));
            StartTimeStatus.isShow = bool.Parse(ini.ReadString(root, ("StartTimeStatus")));
            HmeanStatus.isShow = bool.Parse(ini.ReadString(root, ("HmeanStatus")));
            AvgIntervalStatus.isShow = bool.Parse(ini.ReadString(root, ("AvgIntervalStatus")));
            CurQTotalStatus.isShow = bool.Parse(ini.ReadString(root, ("CurQTotalStatus")));
            CurVelStatus.isShow = bool.Parse(ini.ReadString(root, ("CurVelStatus")));
            PitchStatus.isShow = bool.Parse(ini.ReadString(root, ("PitchStatus")));
            RollStatus.isShow = bool.Parse(ini.ReadString(root, ("RollStatus")));
            TemperatureStatus.isShow = bool.Parse(ini.ReadString(root, ("TemperatureStatus")));
            DadcpStatus.isShow = bool.Parse(ini.ReadString(root, ("DadcpStatus")));
            BlankStatus.isShow = bool.Parse(ini.ReadString(root, ("BlankStatus")));
            BinsNumStatus.isShow = bool.Parse(ini.ReadString(root, ("BinsNumStatus")));
            CellSizeStatus.isShow = bool.Parse(ini.ReadString(root, ("CellSizeStatus")));
            FuzzySpeedStatus.isShow = bool.Parse(ini.ReadString(root, ("FuzzySpeedStatus")));
            ImpulseNumToWaterStatus.isShow = bool.Parse(ini.ReadString(root, ("ImpulseNumToWaterStatus")));
            PingNumOfFifthBeamStatus.isShow = bool.Parse(ini.ReadString(root, ("PingNumOfFifthBeamStatus")));
            TimeBetPingsStatus.isShow = bool.Parse(ini.ReadString(root, ("TimeBetPingsStatus")));
            GroupBytesStatus.isShow = bool.Parse(ini.ReadString(root, ("GroupBytesStatus")));
            SumAreaStatus.isShow = bool.Parse(ini.ReadString(root, ("SumAreaStatus")));
            DeviceModelStatus.isShow = bool.Parse(ini.ReadString(root, ("DeviceModelStatus")));
            DeviceSerialNumStatus.isShow = bool.Parse(ini.ReadString(root, ("DeviceSerialNumStatus")));
            VoltageStatus.isShow = bool.Parse(ini.ReadString(root, ("VoltageStatus")));
            XVelStatus.isShow = bool.Parse(ini.ReadString(root, ("XVelStatus")));
            YVelStatus.isShow = bool.Parse(ini.ReadString(root, ("YVelStatus")));
            PressureStatus.isShow = bool.Parse(ini.ReadString(root, ("PressureStatus")));
            DspVersionStatus.isShow = bool.Parse(ini.ReadString(root, ("DspVersionStatus")));
            // Reaching this line means all 29 keys were present and parsed.
            return true;
        }

        /// <summary>
        /// Returns false on any exception from creating, writing or emptying the file, and true
        /// once all 29 keys are written.
        /// </summary>
        public override bool SaveParam()
        {
            try
            {
                // Truncating the file first, or creating it if absent, makes the saved file hold
                // only the keys written below; any other sections or keys in it are discarded.
                File.WriteAllText(displayfilePath, "");
                INIClass ini = new INIClass(displayfilePath);

                string Sec = "";
                Sec = ("ValueName");

                // bool.ToString writes True or False, which LoadParam's bool.Parse reads back
                // unchanged, so the two methods round-trip.
                ini.WriteValue(Sec, ("OrigPingNumStatus"), OrigPingNumStatus.isShow.ToString());
                ini.WriteValue(Sec, ("PingNumStatus"), PingNumStatus.isShow.ToString());
                ini.WriteValue(Sec, ("CurTimeStatus"), CurTimeStatus.isShow.ToString());
                ini.WriteValue(Sec, ("TimeStatus"), TimeStatus.isShow.ToString());
                ini.WriteValue(Sec, ("StartTimeStatus"), StartTimeStatus.isShow.ToString());
                ini.WriteValue(Sec, ("HmeanStatus"), HmeanStatus.isShow.ToString());
                ini.WriteValue(Sec, ("AvgIntervalStatus"), AvgIntervalStatus.isShow.ToString());
                ini.WriteValue(Sec, ("CurQTotalStatus"), CurQTotalStatus.isShow.ToString());
                ini.WriteValue(Sec, ("CurVelStatus"), CurVelStatus.isShow.ToString());
                ini.WriteValue(Sec, ("PitchStatus"), PitchStatus.isShow.ToString());
                ini.WriteValue(Sec, ("RollStatus"), RollStatus.isShow.ToString());
                ini.WriteValue(Sec, ("TemperatureStatus"), TemperatureStatus.isShow.ToString());
                ini.WriteValue(Sec, ("DadcpStatus"), DadcpStatus.isShow.ToString());
                ini.WriteValue(Sec, ("BlankStatus"), BlankStatus.isShow.ToString());
                ini.WriteValue(Sec, ("BinsNumStatus"), BinsNumStatus.isShow.ToString());
                ini.WriteValue(Sec, ("CellSizeStatus"), CellSizeStatus.isShow.ToString());
                ini.WriteValue(Sec, ("FuzzySpeedStatus"), FuzzySpeedStatus.isShow.ToString());
                ini.WriteValue(Sec, ("ImpulseNumToWaterStatus"), ImpulseNumToWaterStatus.isShow.ToString());
                ini.WriteValue(Sec, ("PingNumOfFifthBeamStatus"), PingNumOfFifthBeamStatus.isShow.ToString());
                ini.WriteValue(Sec, ("TimeBetPingsStatus"), TimeBetPingsStatus.isShow.ToString());
                ini.WriteValue(Sec, ("GroupBytesStatus"), GroupBytesStatus.isShow.ToString());
                ini.WriteValue(Sec, ("SumAreaStatus"), SumAreaStatus.isShow.ToString());
                ini.WriteValue(Sec, ("DeviceModelStatus"), DeviceModelStatus.isShow.ToString());
                ini.WriteValue(Sec, ("DeviceSerialNumStatus"), DeviceSerialNumStatus.isShow.ToString());
                ini.WriteValue(Sec, ("VoltageStatus"), VoltageStatus.isShow.ToString());
                ini.WriteValue(Sec, ("XVelStatus"), XVelStatus.isShow.ToString());
                ini.WriteValue(Sec, ("YVelStatus"), YVelStatus.isShow.ToString());
                ini.WriteValue(Sec, ("PressureStatus"), PressureStatus.isShow.ToString());
                ini.WriteValue(Sec, ("DspVersionStatus"), DspVersionStatus.isShow.ToString());
            }
            catch
            {
                // A failure partway through leaves an emptied or partly written file, which a
                // later LoadParam may fail to parse.
                return false;
            }
            return true;
        }
        /// <summary>
        /// Clears all 29 flags to false without touching the file, so a later SaveParam would
        /// persist the all-off state and LoadParam would restore the saved flags. The order differs
        /// from load and save, but the set of flags is the same.
        /// </summary>
        public override void ParamStatusReset()
        {
            OrigPingNumStatus.isShow = false;
            PingNumStatus.isShow = false;
            CurTimeStatus.isShow = false;
            TimeStatus.isShow = false;
            StartTimeStatus.isShow = false;
            AvgIntervalStatus.isShow = false;
            PitchStatus.isShow = false;
            RollStatus.isShow = false;
            TemperatureStatus.isShow = false;
            DadcpStatus.isShow = false;
            CurVelStatus.isShow = false;
            HmeanStatus.isShow = false;
            BlankStatus.isShow = false;
            BinsNumStatus.isShow = false;
            CellSizeStatus.isShow = false;
            FuzzySpeedStatus.isShow = false;
            ImpulseNumToWaterStatus.isShow = false;
            PingNumOfFifthBeamStatus.isShow = false;
            TimeBetPingsStatus.isShow = false;
            GroupBytesStatus.isShow = false;
            SumAreaStatus.isShow = false;
            DeviceModelStatus.isShow = false;
            DeviceSerialNumStatus.isShow = false;
            VoltageStatus.isShow = false;
            XVelStatus.isShow = false;
            YVelStatus.isShow = false;
            PressureStatus.isShow = false;
            CurQTotalStatus.isShow = false;
            DspVersionStatus.isShow = false;
        }
    }
}
