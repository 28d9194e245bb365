/*
 * Keeps a set of on/off display flags, the isShow value on each *Status member, in step with the
 * "Display" section of an INI file at displayfilePath. LoadParam reads one key per flag and parses
 * it as a bool, SaveParam empties the file and writes every flag back, and ParamStatusReset
 * switches all flags off in memory only. Load and save use the same key-to-member pairing, so a
 * file written by SaveParam reads back into the same members. Flags changed by ParamStatusReset
 * reach the file only when SaveParam is called afterwards.
 */
using FCollector.Functions;
using HCollector.FunctionClass;

namespace iHCollector.DataStruct
{
    public class HDisplayConfig : DisplayConfig
    {
        /// <summary>
        /// Shared by LoadParam and SaveParam; renaming it would leave files written under the old
        /// name out of step with what LoadParam looks for.
        /// </summary>
        private const string IniSection = "Display";

        /// <summary>
        /// Loads the configuration from the display file path.
        /// </summary>
        /// <returns>true if the configuration was successfully loaded; otherwise, false.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool LoadParam()
        {
            // When the file is absent, every flag keeps its current in-memory value and the caller
            // gets false.
            if (!System.IO.File.Exists(displayfilePath))
            {
                return false;
            }

            // All reads below go through this one INIClass instance bound to displayfilePath.
            INIClass iNIFile = new INIClass(displayfilePath);
            string ini_section = "";
            ini_section = IniSection;
            // bool.Parse accepts only "True" or "False", in any letter case and with surrounding
            // whitespace, and throws on any other text. That exception is not caught here, so it
            // propagates out of LoadParam, and flags assigned on earlier lines keep their new
            // values. Note that the key "OriginalPingNumStatus" is longer than the member name
            // OrigPingNumStatus.
            OrigPingNumStatus.isShow = bool.Parse(iNIFile.ReadString(ini_section, "OriginalPingNumStatus"));
            PingNumStatus.isShow = bool.Parse(iNIFile.ReadString(ini_section, "PingNumStatus"));
            CurTimeStatus.isShow = bool.Parse(iNIFile.ReadString(ini_section, "CurTimeStatus"));
            TimeStatus.isShow = bool.Parse(iNIFile.ReadString(ini_section, "TimeStatus"));
            StartTimeStatus.isShow = bool.Parse(iNIFile.ReadString(ini_section, "StartTimeStatus"));
            HmeanStatus.isShow = bool.Parse(iNIFile.ReadString(ini_section, "HmeanStatus"));
            AvgIntervalStatus.isShow = bool.Parse(iNIFile.ReadString(ini_section, "AvgIntervalStatus"));
            CurQTotalStatus.isShow = bool.Parse(iNIFile.ReadString(ini_section, "CurQTotalStatus"));
            CurVelStatus.isShow = bool.Parse(iNIFile.ReadString(ini_section, "CurVelStatus"));
            PitchStatus.isShow = bool.Parse(iNIFile.ReadString(ini_section, "PitchStatus"));
            RollStatus.isShow = bool.Parse(iNIFile.ReadString(ini_section, "RollStatus"));
            TemperatureStatus.isShow = bool.Parse(iNIFile.ReadString(ini_section, "TemperatureStatus"));
            DadcpStatus.isShow = bool.Parse(iNIFile.ReadString(ini_section, "DadcpStatus"));
            BlankStatus.isShow = bool.Parse(iNIFile.ReadString(ini_section, "BlankStatus"));
            BinsNumStatus.isShow = bool.Parse(iNIFile.ReadString(ini_section, "BinsNumStatus"));
            CellSizeStatus.isShow = bool.Parse(iNIFile.ReadString(ini_section, "CellSizeStatus"));
            FuzzySpeedStatus.isShow = bool.Parse(iNIFile.ReadString(ini_section, "FuzzySpeedStatus"));
            ImpulseNumToWaterStatus.isShow = bool.Parse(iNIFile.ReadString(ini_section, "ImpulseNumToWaterStatus"));
            PingNumOfFifthBeamStatus.isShow = bool.Parse(iNIFile.ReadString(ini_section, "PingNumOfFifthBeamStatus"));
            TimeBetPingsStatus.isShow = bool.Parse(iNIFile.ReadString(ini_section, "TimeBetPingsStatus"));
            GroupBytesStatus.isShow = bool.Parse(iNIFile.ReadString(ini_section, "GroupBytesStatus"));
            SumAreaStatus.isShow = bool.Parse(iNIFile.ReadString(ini_section, "SumAreaStatus"));
            DeviceModelStatus.isShow = bool.Parse(iNIFile.ReadString(ini_section, "DeviceModelStatus"));
            DeviceSerialNumStatus.isShow = bool.Parse(iNIFile.ReadString(ini_section, "DeviceSerialNumStatus"));
            VoltageStatus.isShow = bool.Parse(iNIFile.ReadString(ini_section, "VoltageStatus"));
            XVelStatus.isShow = bool.Parse(iNIFile.ReadString(ini_section, "XVelStatus"));
            YVelStatus.isShow = bool.Parse(iNIFile.ReadString(ini_section, "YVelStatus"));
            PressureStatus.isShow = bool.Parse(iNIFile.ReadString(ini_section, "PressureStatus"));
            DspVersionStatus.isShow = bool.Parse(iNIFile.ReadString(ini_section, "DspVersionStatus"));
            // Reached only after all 29 keys have parsed, so true means every flag now mirrors the
            // file.
            return true;
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool SaveParam()
        {
            // Only this method wraps its work in try/catch; LoadParam lets parse errors escape
            // instead.
            try
            {
                // Writing an empty string truncates the file, or creates it if absent. Any stale
                // keys or other sections are gone before the INIClass below writes, so afterwards
                // the file holds only the Display keys written here.
                System.IO.File.WriteAllText(displayfilePath, "");
                INIClass iNIFile = new INIClass(displayfilePath);
                string ini_section = "";
                ini_section = IniSection;
                // bool.ToString yields "True" or "False", the exact forms bool.Parse in LoadParam
                // accepts. Each key name here must match its LoadParam counterpart, including
                // "OriginalPingNumStatus", or that flag will not round-trip.
                iNIFile.WriteValue(ini_section, "OriginalPingNumStatus", OrigPingNumStatus.isShow.ToString());
                iNIFile.WriteValue(ini_section, "PingNumStatus", PingNumStatus.isShow.ToString());
                iNIFile.WriteValue(ini_section, "CurTimeStatus", CurTimeStatus.isShow.ToString());
                iNIFile.WriteValue(ini_section, "TimeStatus", TimeStatus.isShow.ToString());
                iNIFile.WriteValue(ini_section, "StartTimeStatus", StartTimeStatus.isShow.ToString());
                iNIFile.WriteValue(ini_section, "HmeanStatus", HmeanStatus.isShow.ToString());
                iNIFile.WriteValue(ini_section, "AvgIntervalStatus", AvgIntervalStatus.isShow.ToString());
                iNIFile.WriteValue(ini_section, "CurQTotalStatus", CurQTotalStatus.isShow.ToString());
                iNIFile.WriteValue(ini_section, "CurVelStatus", CurVelStatus.isShow.ToString());
                iNIFile.WriteValue(ini_section, "PitchStatus", PitchStatus.isShow.ToString());
                iNIFile.WriteValue(ini_section, "RollStatus", RollStatus.isShow.ToString());
                iNIFile.WriteValue(ini_section, "TemperatureStatus", TemperatureStatus.isShow.ToString());
                iNIFile.WriteValue(ini_section, "DadcpStatus", DadcpStatus.isShow.ToString());
                iNIFile.WriteValue(ini_section, "BlankStatus", BlankStatus.isShow.ToString());
                iNIFile.WriteValue(ini_section, "BinsNumStatus", BinsNumStatus.isShow.ToString());
                iNIFile.WriteValue(ini_section, "CellSizeStatus", CellSizeStatus.isShow.ToString());
                iNIFile.WriteValue(ini_section, "FuzzySpeedStatus", FuzzySpeedStatus.isShow.ToString());
                iNIFile.WriteValue(ini_section, "ImpulseNumToWaterStatus", ImpulseNumToWaterStatus.isShow.ToString());
                iNIFile.WriteValue(ini_section, "PingNumOfFifthBeamStatus", PingNumOfFifthBeamStatus.isShow.ToString());
                iNIFile.WriteValue(ini_section, "TimeBetPingsStatus", TimeBetPingsStatus.isShow.ToString());
                iNIFile.WriteValue(ini_section, "GroupBytesStatus", GroupBytesStatus.isShow.ToString());
                iNIFile.WriteValue(ini_section, "SumAreaStatus", SumAreaStatus.isShow.ToString());
                iNIFile.WriteValue(ini_section, "DeviceModelStatus", DeviceModelStatus.isShow.ToString());
                iNIFile.WriteValue(ini_section, "DeviceSerialNumStatus", DeviceSerialNumStatus.isShow.ToString());
                iNIFile.WriteValue(ini_section, "VoltageStatus", VoltageStatus.isShow.ToString());
                iNIFile.WriteValue(ini_section, "XVelStatus", XVelStatus.isShow.ToString());
                iNIFile.WriteValue(ini_section, "YVelStatus", YVelStatus.isShow.ToString());
                iNIFile.WriteValue(ini_section, "PressureStatus", PressureStatus.isShow.ToString());
                // This is the last of the 29 keys, the same set and pairing LoadParam reads; a
                // flag added to one method needs the same key added to the other.
                iNIFile.WriteValue(ini_section, "DspVersionStatus", DspVersionStatus.isShow.ToString());
            }
            catch
            {
                // Any failure, whether during truncation or in any WriteValue call, yields false.
                // Because truncation runs first, the file may then be empty or hold only the keys
                // written before the failure, and a later LoadParam on it would throw on the
                // missing keys.
                return false;
            }
            // True is returned only once all 29 writes have completed without an exception.
            return true;
        }


        /// <summary>
        /// 参数设置状态重置
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void ParamStatusReset()
        {
            // Only the in-memory flags are touched here; the file stays as it was until SaveParam
            // runs. All 29 members are covered, the same set as load and save, though listed in a
            // different order; each assignment is independent, so the order has no effect.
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
