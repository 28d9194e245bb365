/*
 * Reads sounder settings from a configuration source into the static objects DF_AutoControl,
 * MarkSet, Ports and Outputprm, and writes a complete settings file from the current values. Each
 * load method takes a reader object and a section name, fetches each value as text through
 * ReadData using DecryptKey key names, and converts it with Convert or Enum.Parse. The load
 * methods treat conversion errors differently: some let the exception reach the caller, some
 * swallow it, and one falls back to fixed defaults. Saving first empties the file and writes a
 * version and time header, then hands the same INIClass instance to one save method per section.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using HCollector.FunctionClass;
using QUADATIACore.QUADATIAEncrytionRegister;
using SounderCollection.DataStructs;

namespace QUADATIA.TalsaTec.SounderCollection
{
    public static partial class SounderConfig
    {
        #region BOOL 加载配置文件
        #region 加载自动判定参数
        /// <summary>
        /// This method has no try block, so the first value that fails to convert throws out to the
        /// caller. Fields assigned before that point keep their new values, and the fields after it
        /// keep their old ones. It returns true only when every value converted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]//不做内嵌优化
        private static bool LoadDFAutoControlParam(object sr,object section)
        {
            //自动增益决策判定周期
            DF_AutoControl.GainIdenCycle = Convert.ToInt32(ReadData(sr, section, DecryptKey.desiredvalue));

            //测深仪发射功率自动调节时间限制
            DF_AutoControl.PresentationIdenCycle = Convert.ToInt32(ReadData(sr, section, DecryptKey.Sounder));

            //增益调节确认周期
            DF_AutoControl.GainConfirmIntervalTime = Convert.ToInt32(ReadData(sr, section, DecryptKey.waterpowerG));

            //脉宽调节时的延迟次数
            DF_AutoControl.DelayChangePulse = Convert.ToInt32(ReadData(sr, section, DecryptKey.watervaluer));

            //忽略前N次无效数据
            DF_AutoControl.NeglectNum = Convert.ToInt32(ReadData(sr, section, DecryptKey.DataCollectoR));

            // The low and high gain limits and the step are stored exactly as read. Nothing here
            // checks that a Min value does not exceed its Max.
            DF_AutoControl.GainMaxL = Convert.ToInt32(ReadData(sr, section, DecryptKey.DataCollect));
            DF_AutoControl.GainMinL = Convert.ToInt32(ReadData(sr, section, DecryptKey.watervalueE));
            DF_AutoControl.GainMaxH = Convert.ToInt32(ReadData(sr, section, DecryptKey.watervalue));
            DF_AutoControl.GainMinH = Convert.ToInt32(ReadData(sr, section, DecryptKey.watertemperature));
            DF_AutoControl.GainStep = Convert.ToInt32(ReadData(sr, section, DecryptKey.watertvalueR));

            //脉宽决策判定周期
            DF_AutoControl.PulseIdenCycle = (SounderParam.PulseModle)Convert.ToInt32(ReadData(sr, section, DecryptKey.desiredvalueG));
            // A cast from int to SounderParam.PulseModle does not check that the number is a
            // defined member. An unexpected number is therefore stored without error here and in
            // the other PulseModle casts below.
            DF_AutoControl.PulseModeH = (SounderParam.PulseModle)Convert.ToInt32(ReadData(sr, section, DecryptKey.DataCollector));

            // These are the per-band values for high (H) and low (L) gain, pulse width, range and
            // power. They are read in the same way as the values above and have no range checks.
            DF_AutoControl.GainH = Convert.ToInt32(ReadData(sr, section, DecryptKey.gainH));
            DF_AutoControl.GainL = Convert.ToInt32(ReadData(sr, section, DecryptKey.gainL));
            DF_AutoControl.PulseWidthModleH = (SounderParam.PulseModle)Convert.ToInt32(ReadData(sr, section, DecryptKey.pulseWidthH));
            DF_AutoControl.RangeH = Convert.ToInt32(ReadData(sr, section, DecryptKey.rangeH));
            DF_AutoControl.PowerH = Convert.ToInt32(ReadData(sr, section, DecryptKey.powerH));
            DF_AutoControl.PulseWidthModleL = (SounderParam.PulseModle)Convert.ToInt32(ReadData(sr, section, DecryptKey.pulseWidthL));
            DF_AutoControl.RangeL = Convert.ToInt32(ReadData(sr, section, DecryptKey.rangeL));
            DF_AutoControl.PowerL = Convert.ToInt32(ReadData(sr, section, DecryptKey.powerL));

            //自动判定增益、脉宽
            DF_AutoControl.IsAutoRange = Convert.ToBoolean(ReadData(sr, section, DecryptKey.intValue));

            //自动调节接收机增益值
            DF_AutoControl.IsAutoPowerL = Convert.ToBoolean(ReadData(sr, section, DecryptKey.valueL));
            
            //自动调节接收机增益值
            DF_AutoControl.IsAutoPowerH = Convert.ToBoolean(ReadData(sr, section, DecryptKey.claimG));

            //低频模式增益-手动  false 选择此项优先级大于 下一项
            DF_AutoControl.IsAutoGainManualL = Convert.ToBoolean(ReadData(sr, section, DecryptKey.intValuelength));

            //高频模式增益-手动  false 选择此项优先级大于 下一项
            DF_AutoControl.IsAutoGainManualH = Convert.ToBoolean(ReadData(sr, section, DecryptKey.intValueG));

            //低频模式下脉宽自动模式 false 选择此项优先级大于 下一项
            DF_AutoControl.IsAutoPulseWidthL = Convert.ToBoolean(ReadData(sr, section, DecryptKey.intwaterCrivalue));

            //高频模式下脉宽自动模式 false 选择此项优先级大于 下一项
            DF_AutoControl.IsAutoPulseWidthH = Convert.ToBoolean(ReadData(sr, section, DecryptKey.living));

            return true;
        }
        #endregion

        #region 加载标注参数
        /// <summary>
        /// The whole body sits in a try with an empty catch. A bad value silently ends the read, so
        /// the fields before it are updated and the rest keep their previous values. The method
        /// reports true in every case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]//不做内嵌优化
        private static bool LoadMarkParam(object sr,object section)
        {
            try
            {
                //开启自动标记线
                MarkSet.IsOpenAutoLine = Convert.ToBoolean(ReadData(sr, section, DecryptKey.openLine));

                //距离计算方式
                MarkSet.Method = Convert.ToInt16(ReadData(sr, section, DecryptKey.metodo));

                //船舶速度选择方式
                MarkSet.ChooseMethods = Convert.ToInt16(ReadData(sr, section, DecryptKey.chooce));

                //保持键启动自动标记线
                MarkSet.IsKeepSaveOpenAutoLine = Convert.ToBoolean(ReadData(sr, section, DecryptKey.auto));

                // These flags choose which details (time, depth, position, number) go with a mark.
                // Each must convert with Convert.ToBoolean, or reading stops at that flag.
                MarkSet.IsShowMarkTime = Convert.ToBoolean(ReadData(sr, section, DecryptKey.showTime));
                MarkSet.IsShowMarkDepth = Convert.ToBoolean(ReadData(sr, section, DecryptKey.showDepth));
                MarkSet.IsShowMarkPosition = Convert.ToBoolean(ReadData(sr, section, DecryptKey.showPosition));
                MarkSet.IsShowMarkNumber = Convert.ToBoolean(ReadData(sr, section, DecryptKey.showNumber));

                // The mark text is kept as the raw string with no conversion, so this step never
                // throws a conversion error.
                MarkSet.MarkText = ReadData(sr, section, DecryptKey.ARemoter);
            }
            catch
            {
            }
            return true;
        }
        #endregion

        #region 加载协议参数
        /// <summary>
        /// The sound-velocity block runs outside any try, so a failure there propagates and skips
        /// the network settings. Only the network block below has defaults and a false result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]//不做内嵌优化
        private static bool LoadPortsParam(object sr,object section)
        {
            #region 加载声速协议参数
            Ports.IsSoundVelocityEnable = Convert.ToBoolean(ReadData(sr, section, DecryptKey.svpEnable));

            // Enum.Parse matches the text against the SVPType member names, case-sensitively. Text
            // that is neither a member name nor a number throws ArgumentException.
            Ports.SounderVName = (SVPType)Enum.Parse(typeof(SVPType), ReadData(sr, section, DecryptKey.SVP));

            // The port number is read as Int32, but this method does not check it against the
            // valid port range.
            Ports.SoundVelocityPort = Convert.ToInt32(ReadData(sr, section, DecryptKey.svpPort));
            
            //TCP/IP声速协议接口模式
            Ports.SoundVelType = ReadData(sr, section, DecryptKey.SoundVelocityP);
            //浅地层专用
            Ports.SoundVelType = "uhpNone";
            #endregion

            #region 加载端口参数
            // If any of the five network reads fails, all five are overwritten with defaults in
            // the catch. Good values read earlier in this block are discarded too.
            try
            {
                //本机IP
                Ports.LocalIPAdress = System.Net.IPAddress.Parse(ReadData(sr, section, DecryptKey.strIntelligent));
                //本机端口
                Ports.LocalPort = Convert.ToInt32(ReadData(sr, section, DecryptKey.intIntelligent));
                //远程IP
                Ports.RemoteIPAdress = System.Net.IPAddress.Parse(ReadData(sr, section, DecryptKey.strmIntelligent));
                //远程端口
                Ports.RemotePort = Convert.ToInt32(ReadData(sr, section, DecryptKey.intmIntelligent));
                //选择处理数据模式
                Ports.selectMode = ReadData(sr, section, DecryptKey.selectmMode);
            }
            catch
            {
                #region 给定初始值
                Ports.LocalIPAdress = System.Net.IPAddress.Parse("127.0.0.1");
                Ports.LocalPort = 1068;
                Ports.RemoteIPAdress = System.Net.IPAddress.Parse("127.0.1.1");
                Ports.RemotePort = 1055;
                Ports.selectMode = "Shallow";
                #endregion
                // A false result tells the caller that the network settings were replaced with
                // defaults. The sound-velocity values read above stay in effect.
                return false;
            }
            #endregion

            
            return true;
        }
        #endregion

        #region 加载数据测量输出参数
        /// <summary>
        /// The first three reads have no fallback, so a bad format or interval number throws to the
        /// caller. Only the vessel and system data flag falls back to false when it cannot be
        /// converted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]//不做内嵌优化
        private static bool LoadOutPutParam(object sr, object section)
        {
            // The output string is stored as read, with no validation.
            Outputprm.OutstringTR1 = (ReadData(sr, section, DecryptKey.TCROrder));
            Outputprm.OutputFormat = Convert.ToInt32(ReadData(sr, section, DecryptKey.outputFormat));
            Outputprm.OutputInterval = Convert.ToInt32(ReadData(sr, section, DecryptKey.outputInterval));
            try
            {
                Outputprm.IsOpenVesselAndSystemData = Convert.ToBoolean(ReadData(sr, section, DecryptKey.OPVAData));
            }
            catch
            { 
                Outputprm.IsOpenVesselAndSystemData=false; 
            }
            
            return true;
        }
        #endregion
        #endregion

        #region BOOL 保存配置文件信息
        /// <summary>
        /// 保持参数
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]//不做内嵌优化
        public static bool SaveParam(string filePath)
        {
            // The file is rebuilt from scratch on every save, so keys are not left over from an
            // earlier save. File and folder errors are not caught and reach the caller.
            INIClass oIniFile;

            #region 保存数据日志文件头
            // DirectoryInfo.Create also creates any missing parent folders and does nothing when
            // the folder already exists. The paths are joined by plain string concatenation, so
            // filePath and the key parts must already carry their separators.
            new DirectoryInfo(filePath + DecryptKey.configFolder).Create();
            // Writing an empty string creates the file or truncates an existing one before
            // INIClass opens it.
            File.WriteAllText(filePath + DecryptKey.configSubPath + fileName, "");
            oIniFile = new INIClass(filePath + DecryptKey.configSubPath + fileName);
            // DateTime.Now is read only once, so every part of the stamp comes from the same
            // instant. The stamp is the date parts joined together, a dash, then the time parts,
            // each formatted with DecryptKey.timeFormat.
            DateTime dRec = DateTime.Now;
            string temp=dRec.Year.ToString(DecryptKey.timeFormat) + dRec.Month.ToString(DecryptKey.timeFormat) + dRec.Day.ToString(DecryptKey.timeFormat) + "-" + dRec.Hour.ToString(DecryptKey.timeFormat) + dRec.Minute.ToString(DecryptKey.timeFormat) + dRec.Second.ToString(DecryptKey.timeFormat);
            // The version and save time go in a header section ahead of the parameter sections.
            WriteData(oIniFile, DecryptKey.versionSection, DecryptKey.versionKey, m_Version);
            WriteData(oIniFile, DecryptKey.versionSection, DecryptKey.saveTimeKey, temp);
            #endregion

            #region 保存各项参数
            // Every section method receives the same open INIClass instance and its own section
            // name. An exception in one method stops the sections after it from being written.
            SaveShowParam(oIniFile, DecryptKey.showSection);
            SaveDFAutoControlParam(oIniFile, DecryptKey.autoControlSection);
            SaveMarkParam(oIniFile, DecryptKey.markSection);
            SavePortsParam(oIniFile, DecryptKey.portsSection);
            SaveOutPutParam(oIniFile, DecryptKey.outputSection);
            SaveAutoSaveParam(oIniFile, DecryptKey.autoSaveSection);
            SaveSounderParam(oIniFile, DecryptKey.sounderSection);
            SaveClipParam(oIniFile, DecryptKey.clipSection);
            SaveOtherParam(oIniFile, DecryptKey.otherSection);
            #endregion

            // The method returns true whenever it finishes. Failures show up only as exceptions.
            return true;

        }
        #endregion

        #region BOOL 保存显示参数
        #region 保存显示参数

        /// <summary>
        /// Colours are saved as their ToArgb integer in decimal text, so opaque black is written as
        /// -16777216. The other values are written through Convert.ToString. Nothing is returned
        /// other than true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]//不做内嵌优化
        private static bool SaveShowParam(object sw, object section)
        {
            WriteData(sw, section, EncrypyKey.gpahrsROrder, Convert.ToString(ShowSet.validWaveColor.ToArgb()));
            WriteData(sw, section, EncrypyKey.DataCollectorOver, Convert.ToString(ShowSet.LocationOfForm));
            WriteData(sw, section, EncrypyKey.gpvhdROrder, Convert.ToString(ShowSet.BottomColor.ToArgb()));
            WriteData(sw, section, EncrypyKey.gprmcROrder, Convert.ToString(ShowSet.TD_Enable));
            WriteData(sw, section, EncrypyKey.gpggaROrder, Convert.ToString(ShowSet.BaseLineColor.ToArgb()));
            WriteData(sw, section, EncrypyKey.sounderOrelse, Convert.ToString(ShowSet.TD_CycleCheck));
            WriteData(sw, section, EncrypyKey.dataName, Convert.ToString(ShowSet.MarkColor.ToArgb()));
            WriteData(sw, section, EncrypyKey.tdAutoStart, Convert.ToString(ShowSet.TD_AutoStart));
            WriteData(sw, section, EncrypyKey.tcROrder, Convert.ToString(ShowSet.BackColor_WH.ToArgb()));
            WriteData(sw, section, EncrypyKey.gpvtgROrder, Convert.ToString(ShowSet.TD_MaxFileSize));
            WriteData(sw, section, EncrypyKey.backColorBK, Convert.ToString(ShowSet.BackColor_BK.ToArgb()));
            WriteData(sw, section, EncrypyKey.tdFilePath, Convert.ToString(ShowSet.TD_FilePath));
            WriteData(sw, section, EncrypyKey.bufstring, Convert.ToString(ShowSet.FormHeight));
            WriteData(sw, section, EncrypyKey.gpzdaROrder, Convert.ToString(ShowSet.FormWidth));
            WriteData(sw, section, EncrypyKey.useSize, Convert.ToString(ShowSet.UseSize));
            WriteData(sw, section, EncrypyKey.sounderRelateSounder, Convert.ToString(ShowSet.ReducePoint));
            // TD_RecTimer is formatted with DecryptKey.Valuer under the current culture. A file
            // saved under one culture may therefore read differently under another.
            WriteData(sw, section, EncrypyKey.tdRecTimer, Convert.ToString(ShowSet.TD_RecTimer.ToString(DecryptKey.Valuer, System.Globalization.CultureInfo.CurrentCulture)));

            // The result is always true. Failures inside WriteData reach the caller as exceptions.
            return true;
        }
        #endregion
        #endregion
    }
}
