/*
 * Defines ADCP device kinds, data-file name constants, file-splitting and file-naming options,
 * velocity coefficient kinds and an AllParam index for the displayed parameters. HDisplayConfig
 * decides which of those parameters are shown and keeps one visibility flag per parameter.
 * ParamStatusReset clears every flag, and LoadParam and SaveParam move the flags to and from the
 * "StatusKey" section of an INI file through INIClass. Load and save use the same key strings, so
 * a saved file can be read back. iHFlowFileSaveSetting holds process-wide static save options that
 * any code can read or change.
 */
using System.IO;
using FCollector.Functions;
using HCollector.FunctionClass;

namespace iHCollector.DataStruct {
    /// <summary>
    /// 设备类型
    /// </summary>
    public enum DeviceType {
        IFlow,
        IFlowH,
        SelfContained,
        Sounder
    }

    /// <summary>
    /// Two member names also appear in DeviceType but with different numbers: IFlowH is 0 here and
    /// 1 there, and SelfContained is 1 here and 2 there. Casting one enum to the other through int
    /// therefore gives a different member.
    /// </summary>
    public enum HDeviceType {
        IFlowH,
        SelfContained,
        USB, 直读, DL, HADCP, HIFlowDirect
    }

    /// <summary>
    /// Constants beginning with a dot are file extensions that include the separator. RecordData
    /// and Navigation have no dot.
    /// </summary>
    public static class IHFlowFileSys {
        /// <summary>
        /// xAdcp数据文件默认扩展名
        /// </summary>     
        public const string RecordData = "Data";

        public const string RecordDataExtPD0 = ".PD0";
        public const string RecordDataExtpd19 = ".PD19";
        public const string RecordDataExtpd23 = ".PD23";
        public const string RecordDataAdp = ".adp";
        public const string RecordDataMea = ".mea";
        public const string Navigation = "Navigation";
        public const string RecordDataMMT = ".mmt";
        public const string Projectxpgm = ".xpgm";
    }

    /// <summary>
    /// 文件存储规则 
    /// </summary>
    public enum FileDivide {
        None,
        Second,
        Day,
        Month,
        Year
    }
    public enum FileNameType {
        NoDate,
        ShortDate,
        LongDate
    }
    /// <summary>
    /// These are static fields with no locking, so every reader in the process sees the last
    /// assignment. Before any assignment they hold the language defaults: FileDivide.None, 0,
    /// FileNameType.NoDate and false.
    /// </summary>
    public static class iHFlowFileSaveSetting {
        public static FileDivide fileDivide;
        public static int divideSecond;
        public static FileNameType fileNameType;
        public static bool AVGOutput;
    }

    /// <summary>
    /// 流速系数类型
    /// </summary>
    public enum VelCoffType {
        LinearOne,
        Quadratic,
        LinearTwo
    }

    /// <summary>
    /// Members count up from 0 except where a value is set explicitly. OrigPingNum through Hmean
    /// are 0 to 5.
    /// </summary>
    public enum AllParam {
        OrigPingNum = 0,
        PingNum,
        CurTime,
        Time,
        StartTime,
        Hmean,
        /// <summary>
        /// Setting this to 8 leaves 6 and 7 unassigned and moves every later member up by two, so
        /// CurQTotal is 9, QTotal is 10, and DspVersion and FpgaVersion are 31 and 32.
        /// </summary>
        GroupBytes = 8,
        CurQTotal,
        QTotal,
        SumArea,
        CurVel,
        Pitch,
        Roll,
        Temperature,
        Dadcp,
        Blank,
        BinsNum,
        CellSize,
        FuzzySpeed,
        TimeBetPings,
        TimeOfDataArray,
        ImpulseNumToWater,
        ImpulseNumToEarth,
        PingNumOfFifthBeam,
        Voltage,
        XVel,
        YVel,
        Pressure,
        AvgInterval,
        DeviceModel,
        DeviceSerialNum,
        DspVersion,
        FpgaVersion
    }

    /// <summary>
    /// <para>HDisplayConfig类用于更新参数的显示配置</para>
    /// </summary>
    public class HDisplayConfig : DisplayConfig {
        /// <summary>
        /// The path goes unchanged to the DisplayConfig base constructor; LoadParam and SaveParam
        /// both use displayfilePath.
        /// </summary>
        public HDisplayConfig(string filepath) : base(filepath) { }

        #region 成员方法

        /// <summary>
        /// Hides all 29 parameters that LoadParam and SaveParam handle. It sets no flag to true, so
        /// after this call nothing is shown until flags are set again.
        /// </summary>
        public override void ParamStatusReset() {
            OrigPingNumStatus.isShow = false;

            SumAreaStatus.isShow = false;

            CellSizeStatus.isShow = false;

            PitchStatus.isShow = false;
            RollStatus.isShow = false;

            FuzzySpeedStatus.isShow = false;
            ImpulseNumToWaterStatus.isShow = false;

            GroupBytesStatus.isShow = false;
            BinsNumStatus.isShow = false;
            CurQTotalStatus.isShow = false;
            CurVelStatus.isShow = false;
            // Serial Number
            DeviceSerialNumStatus.isShow = false;

            DeviceModelStatus.isShow = false;

            XVelStatus.isShow = false;

            YVelStatus.isShow = false;

            PingNumStatus.isShow = false;
            TimeBetPingsStatus.isShow = false;

            TemperatureStatus.isShow = false;

            PingNumOfFifthBeamStatus.isShow = false;

            DadcpStatus.isShow = false;
            BlankStatus.isShow = false;

            VoltageStatus.isShow = false;

            PressureStatus.isShow = false;

            StartTimeStatus.isShow = false;

            CurTimeStatus.isShow = false;
            TimeStatus.isShow = false;

            AvgIntervalStatus.isShow = false;

            HmeanStatus.isShow = false;
            DspVersionStatus.isShow = false;
        }

        #region Save /Load Display Param

        /// <summary>
        /// 加载用户显示
        /// </summary>
        public override bool LoadParam() {
            // A missing file returns false and leaves every flag as it was, so the current
            // settings stay in effect.
            if (!File.Exists(displayfilePath))
                return false;

            // All keys are read from the one "StatusKey" section, which SaveParam also writes.
            INIClass iniFile = new INIClass(displayfilePath);

            const string key = "StatusKey";

            // bool.Parse accepts only "True" or "False", ignoring case and surrounding spaces. Any
            // other value throws out of this method, and there is no catch. Flags assigned before
            // the failing key keep their new values, so a partly loaded state can remain.
            OrigPingNumStatus.isShow   = bool.Parse(iniFile.ReadString(key, "OrigPingNum"));
            PingNumStatus.isShow       = bool.Parse(iniFile.ReadString(key, "PingNum"));
            CurTimeStatus.isShow       = bool.Parse(iniFile.ReadString(key, "CurTime"));
            TimeStatus.isShow          = bool.Parse(iniFile.ReadString(key, "Time"));
            StartTimeStatus.isShow     = bool.Parse(iniFile.ReadString(key, "StartTime"));
            HmeanStatus.isShow         = bool.Parse(iniFile.ReadString(key, "Hmean"));
            AvgIntervalStatus.isShow   = bool.Parse(iniFile.ReadString(key, "AvgInterval"));
            // The key name differs from the property name ("CurrentQTotal" for CurQTotalStatus,
            // and likewise "DADCP" and "DSPVersion"). It must stay identical to the key SaveParam
            // writes, or the saved value is not found.
            CurQTotalStatus.isShow     = bool.Parse(iniFile.ReadString(key, "CurrentQTotal"));
            CurVelStatus.isShow        = bool.Parse(iniFile.ReadString(key, "CurVel"));
            PitchStatus.isShow         = bool.Parse(iniFile.ReadString(key, "Pitch"));                   
            RollStatus.isShow          = bool.Parse(iniFile.ReadString(key, "Roll"));                
            TemperatureStatus.isShow   = bool.Parse(iniFile.ReadString(key, "Temperature"));
            DadcpStatus.isShow         = bool.Parse(iniFile.ReadString(key, "DADCP"));
            BlankStatus.isShow         = bool.Parse(iniFile.ReadString(key, "Blank"));
            BinsNumStatus.isShow       = bool.Parse(iniFile.ReadString(key, "BinsNum"));
            CellSizeStatus.isShow      = bool.Parse(iniFile.ReadString(key, "CellSize"));
            FuzzySpeedStatus.isShow    = bool.Parse(iniFile.ReadString(key, "FuzzySpeed"));
            ImpulseNumToWaterStatus.isShow   = bool.Parse(iniFile.ReadString(key, "ImpulseNumToWater"));
            PingNumOfFifthBeamStatus.isShow  = bool.Parse(iniFile.ReadString(key, "PingNumOfFifthBeam"));
            TimeBetPingsStatus.isShow  = bool.Parse(iniFile.ReadString(key, "TimeBetPings"));
            GroupBytesStatus.isShow    = bool.Parse(iniFile.ReadString(key, "GroupBytes"));
            SumAreaStatus.isShow       = bool.Parse(iniFile.ReadString(key, "SumArea"));
            DeviceModelStatus.isShow   = bool.Parse(iniFile.ReadString(key, "DeviceModel"));
            DeviceSerialNumStatus.isShow = bool.Parse(iniFile.ReadString(key, "DeviceSerialNum"));
            VoltageStatus.isShow       = bool.Parse(iniFile.ReadString(key, "Voltage"));
            XVelStatus.isShow          = bool.Parse(iniFile.ReadString(key, "XVel"));
            YVelStatus.isShow          = bool.Parse(iniFile.ReadString(key, "YVel"));
            PressureStatus.isShow      = bool.Parse(iniFile.ReadString(key, "Pressure"));
            DspVersionStatus.isShow    = bool.Parse(iniFile.ReadString(key, "DSPVersion"));              
            return true;
        }

        /// <summary>
        /// Returns true after all 29 keys are written. Any exception, such as an unwritable path,
        /// returns false instead of throwing.
        /// </summary>
        public override bool SaveParam() {
            // The file is first overwritten with empty text. This creates it if absent and removes
            // entries from earlier saves, so only the keys below remain.
            try {
                // 创建文件
                File.WriteAllText(displayfilePath, "");
                INIClass iniFile = new INIClass(displayfilePath);
                string   key;
                key = "StatusKey";
                // bool.ToString writes "True" or "False", which bool.Parse in LoadParam reads
                // back.
                iniFile.WriteValue(key, "OrigPingNum",       OrigPingNumStatus.isShow.ToString());
                iniFile.WriteValue(key, "PingNum",           PingNumStatus.isShow.ToString());
                iniFile.WriteValue(key, "CurTime",           CurTimeStatus.isShow.ToString());
                iniFile.WriteValue(key, "Time",              TimeStatus.isShow.ToString());
                iniFile.WriteValue(key, "StartTime",         StartTimeStatus.isShow.ToString());
                iniFile.WriteValue(key, "Hmean",             HmeanStatus.isShow.ToString());
                iniFile.WriteValue(key, "AvgInterval",       AvgIntervalStatus.isShow.ToString());
                iniFile.WriteValue(key, "CurrentQTotal",     CurQTotalStatus.isShow.ToString());
                iniFile.WriteValue(key, "CurVel",            CurVelStatus.isShow.ToString());
                iniFile.WriteValue(key, "Pitch",             PitchStatus.isShow.ToString());
                iniFile.WriteValue(key, "Roll",              RollStatus.isShow.ToString());
                iniFile.WriteValue(key, "Temperature",       TemperatureStatus.isShow.ToString());
                iniFile.WriteValue(key, "DADCP",             DadcpStatus.isShow.ToString());
                iniFile.WriteValue(key, "Blank",             BlankStatus.isShow.ToString());
                iniFile.WriteValue(key, "BinsNum",           BinsNumStatus.isShow.ToString());
                iniFile.WriteValue(key, "CellSize",          CellSizeStatus.isShow.ToString());
                iniFile.WriteValue(key, "FuzzySpeed",        FuzzySpeedStatus.isShow.ToString());
                iniFile.WriteValue(key, "ImpulseNumToWater", ImpulseNumToWaterStatus.isShow.ToString());
                iniFile.WriteValue(key, "PingNumOfFifthBeam", PingNumOfFifthBeamStatus.isShow.ToString());
                iniFile.WriteValue(key, "TimeBetPings",      TimeBetPingsStatus.isShow.ToString());
                iniFile.WriteValue(key, "GroupBytes",        GroupBytesStatus.isShow.ToString());
                iniFile.WriteValue(key, "SumArea",           SumAreaStatus.isShow.ToString());
                iniFile.WriteValue(key, "DeviceModel",       DeviceModelStatus.isShow.ToString());
                iniFile.WriteValue(key, "DeviceSerialNum",   DeviceSerialNumStatus.isShow.ToString());
                iniFile.WriteValue(key, "Voltage",           VoltageStatus.isShow.ToString());
                iniFile.WriteValue(key, "XVel",              XVelStatus.isShow.ToString());
                iniFile.WriteValue(key, "YVel",              YVelStatus.isShow.ToString());
                iniFile.WriteValue(key, "Pressure",          PressureStatus.isShow.ToString());
                iniFile.WriteValue(key, "DSPVersion",        DspVersionStatus.isShow.ToString());
                return true;
            } catch {
                // An error here can leave the file empty or holding only the keys written before
                // the failure. LoadParam would then throw or return a partial state on its next
                // read.
                return false;
            }
        }

        #endregion

        #endregion
    }
}
