/*
 * Saves a set of 29 show/hide flags for display items to an INI file and reads them back.
 * LoadParam reads each flag from the "DIS" section of the file at displayfilePath. SaveParam
 * empties that file and writes every flag back under the same keys, and ParamStatusReset turns all
 * of them off. The three methods list the same keys in the same order, so a flag added to one must
 * also be added to the other two to survive a save and load round trip.
 */
using System;
using FCollector.Functions;

namespace iHCollector.DataStruct
{
    /// <summary>
    /// Fills in the DisplayConfig load, save and reset overrides with one fixed key per status
    /// flag; each key is the flag's own name followed by ".isShow".
    /// </summary>
    public class HDisplayConfig : DisplayConfig
    {
        /// <summary>
        /// Returns true only when the file exists and every key parses as a boolean. On false the
        /// flags may already be partly changed, because each flag is set as soon as its key is read
        /// and nothing is rolled back.
        /// </summary>
        public override bool LoadParam()
        {
            try
            {
                // A missing file returns false before any flag is touched, so the flags keep
                // whatever values they had.
                if (!System.IO.File.Exists(displayfilePath))
                    return false;
                HCollector.FunctionClass.INIClass app = new HCollector.FunctionClass.INIClass(displayfilePath);
                string section;
                // Every key lives in this one section, and SaveParam writes to the same section
                // name, so the two must match.
                section = "DIS";
                // Boolean.Parse accepts "True" or "False" in any case, with surrounding white
                // space, and throws on anything else, including null. A throw skips every later
                // flag and lands in the catch below. For example, if the value for HmeanStatus
                // were "1", the first five flags would hold the new values and the remaining 24
                // would keep their old ones.
                OrigPingNumStatus.isShow = Boolean.Parse(app.ReadString(section, "OrigPingNumStatus.isShow"));
                PingNumStatus.isShow = Boolean.Parse(app.ReadString(section, "PingNumStatus.isShow"));
                CurTimeStatus.isShow = Boolean.Parse(app.ReadString(section, "CurTimeStatus.isShow"));
                TimeStatus.isShow = Boolean.Parse(app.ReadString(section, "TimeStatus.isShow"));
                StartTimeStatus.isShow = Boolean.Parse(app.ReadString(section, "StartTimeStatus.isShow"));
                HmeanStatus.isShow = Boolean.Parse(app.ReadString(section, "HmeanStatus.isShow"));
                AvgIntervalStatus.isShow = Boolean.Parse(app.ReadString(section, "AvgIntervalStatus.isShow"));
                CurQTotalStatus.isShow = Boolean.Parse(app.ReadString(section, "CurQTotalStatus.isShow"));
                CurVelStatus.isShow = Boolean.Parse(app.ReadString(section, "CurVelStatus.isShow"));
                PitchStatus.isShow = Boolean.Parse(app.ReadString(section, "PitchStatus.isShow"));
                RollStatus.isShow = Boolean.Parse(app.ReadString(section, "RollStatus.isShow"));
                TemperatureStatus.isShow = Boolean.Parse(app.ReadString(section, "TemperatureStatus.isShow"));
                DadcpStatus.isShow = Boolean.Parse(app.ReadString(section, "DadcpStatus.isShow"));
                BlankStatus.isShow = Boolean.Parse(app.ReadString(section, "BlankStatus.isShow"));
                BinsNumStatus.isShow = Boolean.Parse(app.ReadString(section, "BinsNumStatus.isShow"));
                CellSizeStatus.isShow = Boolean.Parse(app.ReadString(section, "CellSizeStatus.isShow"));
                FuzzySpeedStatus.isShow = Boolean.Parse(app.ReadString(section, "FuzzySpeedStatus.isShow"));
                ImpulseNumToWaterStatus.isShow = Boolean.Parse(app.ReadString(section, "ImpulseNumToWaterStatus.isShow"));
                PingNumOfFifthBeamStatus.isShow = Boolean.Parse(app.ReadString(section, "PingNumOfFifthBeamStatus.isShow"));
                TimeBetPingsStatus.isShow = Boolean.Parse(app.ReadString(section, "TimeBetPingsStatus.isShow"));
                GroupBytesStatus.isShow = Boolean.Parse(app.ReadString(section, "GroupBytesStatus.isShow"));
                SumAreaStatus.isShow = Boolean.Parse(app.ReadString(section, "SumAreaStatus.isShow"));
                DeviceModelStatus.isShow = Boolean.Parse(app.ReadString(section, "DeviceModelStatus.isShow"));
                DeviceSerialNumStatus.isShow = Boolean.Parse(app.ReadString(section, "DeviceSerialNumStatus.isShow"));
                VoltageStatus.isShow = Boolean.Parse(app.ReadString(section, "VoltageStatus.isShow"));
                XVelStatus.isShow = Boolean.Parse(app.ReadString(section, "XVelStatus.isShow"));
                YVelStatus.isShow = Boolean.Parse(app.ReadString(section, "YVelStatus.isShow"));
                PressureStatus.isShow = Boolean.Parse(app.ReadString(section, "PressureStatus.isShow"));
                DspVersionStatus.isShow = Boolean.Parse(app.ReadString(section, "DspVersionStatus.isShow"));
            }
            catch
            {
                // Any exception, from the INI reader or from parsing, becomes a plain false that
                // does not say which key failed.
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns true once all 29 keys are written. It returns false if emptying the file or any
        /// write throws, which can leave the file empty or holding only the keys written so far.
        /// </summary>
        public override bool SaveParam()
        {
            try
            {
                // Writing an empty string creates the file if it is missing and clears it if it
                // exists. Afterwards nothing but the "DIS" keys written below remains. The folder
                // must already exist, or this throws and the method returns false.
                System.IO.File.WriteAllText(displayfilePath, "");
                // The reader is opened on the freshly emptied file, so no earlier key or section
                // is present when the writes start.
                HCollector.FunctionClass.INIClass app = new HCollector.FunctionClass.INIClass(displayfilePath);
                string section;
                section = "DIS";
                // bool.ToString gives "True" or "False", which Boolean.Parse in LoadParam reads
                // back unchanged.
                app.WriteValue(section, "OrigPingNumStatus.isShow", OrigPingNumStatus.isShow.ToString());
                app.WriteValue(section, "PingNumStatus.isShow", PingNumStatus.isShow.ToString());
                app.WriteValue(section, "CurTimeStatus.isShow", CurTimeStatus.isShow.ToString());
                app.WriteValue(section, "TimeStatus.isShow", TimeStatus.isShow.ToString());
                app.WriteValue(section, "StartTimeStatus.isShow", StartTimeStatus.isShow.ToString());
                app.WriteValue(section, "HmeanStatus.isShow", HmeanStatus.isShow.ToString());
                app.WriteValue(section, "AvgIntervalStatus.isShow", AvgIntervalStatus.isShow.ToString());
                app.WriteValue(section, "CurQTotalStatus.isShow", CurQTotalStatus.isShow.ToString());
                app.WriteValue(section, "CurVelStatus.isShow", CurVelStatus.isShow.ToString());
                app.WriteValue(section, "PitchStatus.isShow", PitchStatus.isShow.ToString());
                app.WriteValue(section, "RollStatus.isShow", RollStatus.isShow.ToString());
                app.WriteValue(section, "TemperatureStatus.isShow", TemperatureStatus.isShow.ToString());
                app.WriteValue(section, "DadcpStatus.isShow", DadcpStatus.isShow.ToString());
                app.WriteValue(section, "BlankStatus.isShow", BlankStatus.isShow.ToString());
                app.WriteValue(section, "BinsNumStatus.isShow", BinsNumStatus.isShow.ToString());
                app.WriteValue(section, "CellSizeStatus.isShow", CellSizeStatus.isShow.ToString());
                app.WriteValue(section, "FuzzySpeedStatus.isShow", FuzzySpeedStatus.isShow.ToString());
                app.WriteValue(section, "ImpulseNumToWaterStatus.isShow", ImpulseNumToWaterStatus.isShow.ToString());
                app.WriteValue(section, "PingNumOfFifthBeamStatus.isShow", PingNumOfFifthBeamStatus.isShow.ToString());
                app.WriteValue(section, "TimeBetPingsStatus.isShow", TimeBetPingsStatus.isShow.ToString());
                app.WriteValue(section, "GroupBytesStatus.isShow", GroupBytesStatus.isShow.ToString());
                app.WriteValue(section, "SumAreaStatus.isShow", SumAreaStatus.isShow.ToString());
                app.WriteValue(section, "DeviceModelStatus.isShow", DeviceModelStatus.isShow.ToString());
                app.WriteValue(section, "DeviceSerialNumStatus.isShow", DeviceSerialNumStatus.isShow.ToString());
                app.WriteValue(section, "VoltageStatus.isShow", VoltageStatus.isShow.ToString());
                app.WriteValue(section, "XVelStatus.isShow", XVelStatus.isShow.ToString());
                app.WriteValue(section, "YVelStatus.isShow", YVelStatus.isShow.ToString());
                app.WriteValue(section, "PressureStatus.isShow", PressureStatus.isShow.ToString());
                app.WriteValue(section, "DspVersionStatus.isShow", DspVersionStatus.isShow.ToString());
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Sets every flag to false, which hides all display items in memory only. The file stays
        /// unchanged until SaveParam is called, and that call would then write "False" for all 29
        /// keys.
        /// </summary>
        public override void ParamStatusReset()
        {
            OrigPingNumStatus.isShow = false;
            PingNumStatus.isShow = false;
            CurTimeStatus.isShow = false;
            TimeStatus.isShow = false;
            StartTimeStatus.isShow = false;
            HmeanStatus.isShow = false;
            AvgIntervalStatus.isShow = false;
            CurQTotalStatus.isShow = false;
            CurVelStatus.isShow = false;
            PitchStatus.isShow = false;
            RollStatus.isShow = false;
            TemperatureStatus.isShow = false;
            DadcpStatus.isShow = false;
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
            DspVersionStatus.isShow = false;
        }
    }
}
