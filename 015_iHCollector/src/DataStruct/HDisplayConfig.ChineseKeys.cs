/*
 * Records which readings the depth-sounder screen shows, as one boolean isShow flag on each status
 * member inherited from DisplayConfig. LoadParam reads every flag from the "DisplayConfig" section
 * of the INI file at displayfilePath. SaveParam empties that file and writes each flag back under
 * the same Chinese key. ParamStatusReset turns every flag off in memory only. The two file methods
 * pair each member with the same key, so a key renamed in one method must be renamed in the other,
 * or saved settings will not be read back.
 */
using System.IO;

namespace iHCollector.DataStruct
{
    /// <summary>
    /// 水深测量仪屏幕显示配置类
    /// </summary>
    public class HDisplayConfig : FCollector.Functions.DisplayConfig
    {
        /// <summary>
        /// 加载显示配置文件里的参数，并转换成类成员变量，
        /// 配置文件存在时才加载
        /// </summary>
        /// <returns>加载成功返回true，否则返回false</returns>
        public override bool LoadParam()
        {
            //1. 加载状态值
            if (File.Exists(displayfilePath))
            {
                // The reader is created only after the existence check. When the file is absent
                // the method returns false without touching any member, so the flags keep whatever
                // values they already had.
                HCollector.FunctionClass.INIClass ini = new HCollector.FunctionClass.INIClass(displayfilePath);
                string type = "";
                // Both LoadParam and SaveParam use this section name; changing it in only one of
                // them separates what is saved from what is loaded.
                type = "DisplayConfig";
                //1.1 加载各状态成员的值

                OrigPingNumStatus.isShow = bool.Parse(ini.ReadString(type, "原始回波数"));
                // bool.Parse accepts only "True" or "False", ignoring case and surrounding spaces,
                // which is the form SaveParam writes through ToString. Any other text throws
                // FormatException, and this method has no catch, so the exception reaches the
                // caller. Flags assigned before the failing key keep their new values, while the
                // later flags keep their old ones.
                PingNumStatus.isShow = bool.Parse(ini.ReadString(type, "用于平均波数"));
                CurTimeStatus.isShow = bool.Parse(ini.ReadString(type, "当前时间"));
                TimeStatus.isShow = bool.Parse(ini.ReadString(type, "时间"));
                StartTimeStatus.isShow = bool.Parse(ini.ReadString(type, "开始时间"));
                HmeanStatus.isShow = bool.Parse(ini.ReadString(type, "单脉冲平均水深"));
                AvgIntervalStatus.isShow = bool.Parse(ini.ReadString(type, "实测水深"));

                CurQTotalStatus.isShow = bool.Parse(ini.ReadString(type, "目标流量"));
                CurVelStatus.isShow = bool.Parse(ini.ReadString(type, "当前断面平均流速"));

                PitchStatus.isShow = bool.Parse(ini.ReadString(type, "俯仰"));
                RollStatus.isShow = bool.Parse(ini.ReadString(type, "横滚"));
                TemperatureStatus.isShow = bool.Parse(ini.ReadString(type, "温度"));
                DadcpStatus.isShow = bool.Parse(ini.ReadString(type, "DADCP"));
                BlankStatus.isShow = bool.Parse(ini.ReadString(type, "盲区"));
                BinsNumStatus.isShow = bool.Parse(ini.ReadString(type, "单元数"));
                CellSizeStatus.isShow = bool.Parse(ini.ReadString(type, "单元尺寸"));
                // Every flag is read the same way; a new display item needs a matching line here,
                // in SaveParam and in ParamStatusReset.
                FuzzySpeedStatus.isShow = bool.Parse(ini.ReadString(type, "模糊船速调节"));
                ImpulseNumToWaterStatus.isShow = bool.Parse(ini.ReadString(type, "入水脉冲数"));
                PingNumOfFifthBeamStatus.isShow = bool.Parse(ini.ReadString(type, "第五波束PingNum"));
                TimeBetPingsStatus.isShow = bool.Parse(ini.ReadString(type, "Ping间时间"));
                GroupBytesStatus.isShow = bool.Parse(ini.ReadString(type, "导流板"));
                SumAreaStatus.isShow = bool.Parse(ini.ReadString(type, "累计面积"));

                DeviceModelStatus.isShow = bool.Parse(ini.ReadString(type, "设备型号"));
                DeviceSerialNumStatus.isShow = bool.Parse(ini.ReadString(type, "序列号"));
                VoltageStatus.isShow = bool.Parse(ini.ReadString(type, "电池电压"));

                XVelStatus.isShow = bool.Parse(ini.ReadString(type, "X流速"));
                YVelStatus.isShow = bool.Parse(ini.ReadString(type, "Y流速"));
                PressureStatus.isShow = bool.Parse(ini.ReadString(type, "压力"));


                DspVersionStatus.isShow = bool.Parse(ini.ReadString(type, "DSP版本"));

                // True means the file existed and every key in the list parsed into a boolean.
                return true;
            }
            return false;
        }

        /// <summary>
        /// 存储参数
        /// </summary>
        /// <returns>存储成功返回true，否则返回false</returns>
        public override bool SaveParam()
        {
            try
            {
                // Truncating first leaves the file holding only the keys written below, so keys
                // dropped from this list do not linger. File.WriteAllText also creates the file
                // when it is missing, so the INI object always has a file to write into.
                File.WriteAllText(displayfilePath, "");
                HCollector.FunctionClass.INIClass ini = new HCollector.FunctionClass.INIClass(displayfilePath);
                string type = "";
                type = "DisplayConfig";
                //1.1 存储各状态成员的值

                ini.WriteValue(type, "原始回波数", OrigPingNumStatus.isShow.ToString());
                // ToString gives "True" or "False", the text LoadParam parses back with
                // bool.Parse.
                ini.WriteValue(type, "用于平均波数", PingNumStatus.isShow.ToString());
                ini.WriteValue(type, "当前时间", CurTimeStatus.isShow.ToString());
                ini.WriteValue(type, "时间", TimeStatus.isShow.ToString());
                ini.WriteValue(type, "开始时间", StartTimeStatus.isShow.ToString());
                ini.WriteValue(type, "单脉冲平均水深", HmeanStatus.isShow.ToString());
                ini.WriteValue(type, "实测水深", AvgIntervalStatus.isShow.ToString());

                ini.WriteValue(type, "目标流量", CurQTotalStatus.isShow.ToString());
                ini.WriteValue(type, "当前断面平均流速", CurVelStatus.isShow.ToString());

                ini.WriteValue(type, "俯仰", PitchStatus.isShow.ToString());
                ini.WriteValue(type, "横滚", RollStatus.isShow.ToString());
                ini.WriteValue(type, "温度", TemperatureStatus.isShow.ToString());
                ini.WriteValue(type, "DADCP", DadcpStatus.isShow.ToString());
                ini.WriteValue(type, "盲区", BlankStatus.isShow.ToString());
                ini.WriteValue(type, "单元数", BinsNumStatus.isShow.ToString());
                ini.WriteValue(type, "单元尺寸", CellSizeStatus.isShow.ToString());
                ini.WriteValue(type, "模糊船速调节", FuzzySpeedStatus.isShow.ToString());
                ini.WriteValue(type, "入水脉冲数", ImpulseNumToWaterStatus.isShow.ToString());
                ini.WriteValue(type, "第五波束PingNum", PingNumOfFifthBeamStatus.isShow.ToString());
                ini.WriteValue(type, "Ping间时间", TimeBetPingsStatus.isShow.ToString());
                ini.WriteValue(type, "导流板", GroupBytesStatus.isShow.ToString());
                ini.WriteValue(type, "累计面积", SumAreaStatus.isShow.ToString());

                ini.WriteValue(type, "设备型号", DeviceModelStatus.isShow.ToString());
                ini.WriteValue(type, "序列号", DeviceSerialNumStatus.isShow.ToString());
                ini.WriteValue(type, "电池电压", VoltageStatus.isShow.ToString());

                ini.WriteValue(type, "X流速", XVelStatus.isShow.ToString());
                ini.WriteValue(type, "Y流速", YVelStatus.isShow.ToString());
                ini.WriteValue(type, "压力", PressureStatus.isShow.ToString());

                ini.WriteValue(type, "DSP版本", DspVersionStatus.isShow.ToString());
            }
            catch
            {
                // Any exception, whether from truncating the file or from a WriteValue call,
                // returns false instead of propagating. By then the file may already have been
                // emptied, so a later LoadParam can fail on a missing value.
                return false;
            }
            return true;
        }

        /// <summary>
        /// 数据所有状态值重置
        /// </summary>
        public override void ParamStatusReset()
        {
            // Every flag that LoadParam and SaveParam handle is set to false, so none of these
            // readings is shown afterwards. The file is unchanged until SaveParam is called.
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

            // The member order matches the order in LoadParam and SaveParam, which makes it easy
            // to check the three lists against one another when a flag is added.
            DspVersionStatus.isShow = false;
        }
    }
}
