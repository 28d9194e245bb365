/*
 * Writes the sounder settings held in the static members of SounderConfig to an INI text file, and
 * reads them back from it. DFSaveParam makes sure a data-frame subfolder exists and empties the
 * file named by fileName in the given folder. It then stamps the Version section and passes one
 * INIClass to a helper per section, and each helper writes the current static values as text.
 * LoadParam opens the same file path and calls a loader per section. Save and load are linked only
 * by the shared static state and by matching section and key strings, so a renamed key on one side
 * stops that value from round-tripping.
 */
using System;
using HCollector.FunctionClass;
using System.Windows.Forms;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using QUADATIACore.QUADATIAEncrytionRegister;
using System.Globalization;

namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// 水深采集配置信息
    /// </summary>
    public static partial class SounderConfig
    {

        #region Save Configuration File

        /// <summary>
        /// 保存水深配置文件
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns>是否保存成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DFSaveParam(string filePath)
        {
            INIClass sw;

            DateTime startTime;
            string timeString;

            // The subfolder path is built by plain string concatenation, so filePath is expected
            // without a trailing backslash; "C:\a" becomes "C:\a\水深数据帧\".
            string dirPath = filePath; dirPath += @"\水深数据帧\";
            DirectoryInfo dirInfo = new DirectoryInfo(dirPath);
            // DirectoryInfo.Create does nothing if the folder already exists, so saving repeatedly
            // into the same folder does not fail here.
            dirInfo.Create();

            // Writing an empty string truncates any earlier file first, so keys left over from an
            // older save cannot survive alongside the new ones. An invalid path throws here and
            // the exception leaves the method; it is not turned into a false result.
            File.WriteAllText(filePath + @"\" + fileName, "");
            // The INI helper writes through the same path string that was just emptied, so every
            // section below goes into that one file.
            sw = new INIClass(filePath + @"\" + fileName);

            // The local clock is read once, so the date and time parts of the stamp come from the
            // same moment.
            startTime = DateTime.Now;
            // Format "00" pads to at least two digits but does not cut the year, so the stamp has
            // the shape yyyyMMdd_HHmmss; for example hour 9, minute 5, second 7 gives "090507"
            // after the underscore.
            timeString = startTime.Year.ToString("00") + startTime.Month.ToString("00") + startTime.Day.ToString("00")
                + "_" + startTime.Hour.ToString("00") + startTime.Minute.ToString("00") + startTime.Second.ToString("00");
            // The Version key written here is the one LoadParam reads back into m_Version;
            // UpdateTime is only informational in this file.
            sw.IniWriteValue("Version", "Version", m_Version);
            sw.IniWriteValue("Version", "UpdateTime", timeString);

            // Each helper receives its section name as an argument, and these strings must match
            // the names LoadParam passes to the matching loaders.
            SaveDFCommon(sw, "DFCommon");
            SaveDFDisplay(sw, "DFDisplay");
            //水深参数
            SaveDFSounderParam(sw, "DFSounderParam");
            //回波自动控制
            SaveDFAutoControl(sw, "DFAutoControl");
            //下载控制命令CMD0
            SaveDFControlParamCMD0(sw, "DFControlCMD0");
            SaveDFExt(sw, "DFExt");
            //通讯端口参数
            SaveDFPortsParam(sw, "DFPorts");
            SaveDFMisc(sw, "DFMisc");
            // Every path that returns here yields true, so the result only tells the caller that
            // no exception was thrown.
            return true;

        }

        /// <summary>
        /// 保存水深配置文件---CMD0
        /// </summary>
        /// <param name="sw">句柄</param>
        /// <param name="section">标签</param>
        /// <returns>是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool SaveDFControlParamCMD0(INIClass sw, string section)
        {
            // Each value goes through ToString, so the stored text is whatever the member type
            // prints; for an enum that is its name, not its number.
            sw.IniWriteValue(section, "MulFreqMode", DFControlCMD0.MulFreqMode.ToString());
            sw.IniWriteValue(section, "TransSource", DFControlCMD0.TransSource.ToString());
            sw.IniWriteValue(section, "PulsePeriodMode", DFControlCMD0.PulsePeriodMode.ToString());
            sw.IniWriteValue(section, "PlaceNum", DFControlCMD0.PlaceNum.ToString());
            sw.IniWriteValue(section, "ChannelNum", DFControlCMD0.ChannelNum.ToString());
            sw.IniWriteValue(section, "CollectMode", DFControlCMD0.CollectMode.ToString());
            sw.IniWriteValue(section, "ExtTriggerSource", DFControlCMD0.ExtTriggerSource.ToString());
            sw.IniWriteValue(section, "CollectMethod", DFControlCMD0.CollectMethod.ToString());
            // bool.ToString stores "True" or "False", which the loader has to parse back.
            sw.IniWriteValue(section, "IsUpHillAudio", DFControlCMD0.IsUpHillAudio.ToString());
            sw.IniWriteValue(section, "IsAutoGainTVGBL", DFControlCMD0.IsAutoGainTVGBL.ToString());
            sw.IniWriteValue(section, "IsAutoThresholdL", DFControlCMD0.IsAutoThresholdL.ToString());
            sw.IniWriteValue(section, "IsAutoPowerL", DFControlCMD0.IsAutoPowerL.ToString());
            sw.IniWriteValue(section, "IsAutoGainTVGBH", DFControlCMD0.IsAutoGainTVGBH.ToString());
            sw.IniWriteValue(section, "IsAutoThresholdH", DFControlCMD0.IsAutoThresholdH.ToString());
            sw.IniWriteValue(section, "IsAutoPowerH", DFControlCMD0.IsAutoPowerH.ToString());
            sw.IniWriteValue(section, "IsReadOut", DFControlCMD0.IsReadOut.ToString());
            sw.IniWriteValue(section, "IsProcessHighPulse", DFControlCMD0.IsProcessHighPulse.ToString());
            sw.IniWriteValue(section, "IsProcessLowPulse", DFControlCMD0.IsProcessLowPulse.ToString());
            sw.IniWriteValue(section, "IsUseGventh", DFControlCMD0.IsUseGventh.ToString());
            sw.IniWriteValue(section, "IsUseGyro", DFControlCMD0.IsUseGyro.ToString());
            sw.IniWriteValue(section, "IsUseCompass", DFControlCMD0.IsUseCompass.ToString());
            sw.IniWriteValue(section, "IsForwardID", DFControlCMD0.IsForwardID.ToString());
            sw.IniWriteValue(section, "IsOpenPowerH", DFControlCMD0.IsOpenPowerH.ToString());
            sw.IniWriteValue(section, "IsOpenPowerL", DFControlCMD0.IsOpenPowerL.ToString());
            sw.IniWriteValue(section, "IsOpenTransducer", DFControlCMD0.IsOpenTransducer.ToString());
            sw.IniWriteValue(section, "IsHasHost", DFControlCMD0.IsHasHost.ToString());
            sw.IniWriteValue(section, "IsHasScreen", DFControlCMD0.IsHasScreen.ToString());
            sw.IniWriteValue(section, "ErrorValueNumL", DFControlCMD0.ErrorValueNumL.ToString());
            sw.IniWriteValue(section, "ErrorValueNumH", DFControlCMD0.ErrorValueNumH.ToString());
            sw.IniWriteValue(section, "ValueGateL", DFControlCMD0.ValueGateL.ToString());
            // Unlike ValueGateL above, this value is converted with an int cast before formatting,
            // so the stored text is the integer form of the member.
            sw.IniWriteValue(section, "ValueGateH", ((int)DFControlCMD0.ValueGateH).ToString());
            sw.IniWriteValue(section, "PercentageGateL", ((int)DFControlCMD0.PercentageGateL).ToString());
            sw.IniWriteValue(section, "PercentageGateH", ((int)DFControlCMD0.PercentageGateH).ToString());
            sw.IniWriteValue(section, "TransducerFreqMode", DFControlCMD0.TransducerFreqMode.ToString());
            return true;
        }

        /// <summary>
        /// 保存水深配置文件
        /// </summary>
        /// <param name="sw">句柄</param>
        /// <param name="section">标签</param>
        /// <returns>是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool SaveDFPortsParam(INIClass sw, string section)
        {
            // This section holds the connection settings; string values such as the COM name are
            // stored as given, and numeric values as their default ToString text.
            sw.IniWriteValue(section, "DFConnectMode", DFPorts.DFConnectMode.ToString());
            // The int cast stores the enum's numeric value rather than its name, so reading it
            // back needs a numeric parse and a cast.
            sw.IniWriteValue(section, "SounderVName", ((int)DFPorts.SounderVName).ToString());
            sw.IniWriteValue(section, "DFBaudRate", DFPorts.DFBaudRate.ToString());
            // DFComName is already a string, so it is written without conversion.
            sw.IniWriteValue(section, "DFComName", DFPorts.DFComName);
            sw.IniWriteValue(section, "DFLocalIPAdress", DFPorts.DFLocalIPAdress.ToString());
            sw.IniWriteValue(section, "DFRemoteIPAdress", DFPorts.DFRemoteIPAdress.ToString());
            sw.IniWriteValue(section, "DFControlPort", DFPorts.DFControlPort.ToString());
            sw.IniWriteValue(section, "DFDataPort", DFPorts.DFDataPort.ToString());
            // The lowercase key "selectMode" is stored exactly as spelled, and the loader must use
            // the same case-sensitive spelling if its INI lookup is case-sensitive.
            sw.IniWriteValue(section, "selectMode", DFPorts.selectMode.ToString());

            return true;
        }


        /// <summary>
        /// 保存水深配置文件
        /// </summary>
        /// <param name="sw">句柄</param>
        /// <param name="section">标签</param>
        /// <returns>是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool SaveDFAutoControl(INIClass sw, string section)
        {
            // The high-frequency (H) and low-frequency (L) settings are written as separate keys,
            // so each frequency keeps its own automatic power, gain and threshold settings.
            sw.IniWriteValue(section, "IsAutoPowerH", DFAutoControl.IsAutoPowerH.ToString());
            sw.IniWriteValue(section, "IsAutoPowerL", DFAutoControl.IsAutoPowerL.ToString());
            sw.IniWriteValue(section, "IsAutoGainTVGBH", DFAutoControl.IsAutoGainTVGBH.ToString());
            sw.IniWriteValue(section, "IsAutoGainTVGBL", DFAutoControl.IsAutoGainTVGBL.ToString());
            sw.IniWriteValue(section, "IsAutoThresholdH", DFAutoControl.IsAutoThresholdH.ToString());
            // Threshold, step, speed and gate numbers use default ToString, so any decimal
            // separator follows the current culture, unlike the invariant formatting in
            // SaveDFSounderParam.
            sw.IniWriteValue(section, "ThresholdH", DFAutoControl.ThresholdH.ToString());
            sw.IniWriteValue(section, "IsAutoThresholdL", DFAutoControl.IsAutoThresholdL.ToString());
            sw.IniWriteValue(section, "ThresholdL", DFAutoControl.ThresholdL.ToString());
            sw.IniWriteValue(section, "AutoPowerStep", DFAutoControl.AutoPowerStep.ToString());
            sw.IniWriteValue(section, "AutoGainStep", DFAutoControl.AutoGainStep.ToString());
            sw.IniWriteValue(section, "ErrorValueNumH", DFAutoControl.ErrorValueNumH.ToString());
            sw.IniWriteValue(section, "ErrorValueNumL", DFAutoControl.ErrorValueNumL.ToString());
            sw.IniWriteValue(section, "TrackSpeedH", DFAutoControl.TrackSpeedH.ToString());
            sw.IniWriteValue(section, "TrackSpeedL", DFAutoControl.TrackSpeedL.ToString());
            sw.IniWriteValue(section, "IsPercentageGateH", DFAutoControl.IsPercentageGateH.ToString());
            sw.IniWriteValue(section, "PercentageGateH", DFAutoControl.PercentageGateH.ToString());
            sw.IniWriteValue(section, "ValueGateH", DFAutoControl.ValueGateH.ToString());
            sw.IniWriteValue(section, "IsPercentageGateL", DFAutoControl.IsPercentageGateL.ToString());
            sw.IniWriteValue(section, "PercentageGateL", DFAutoControl.PercentageGateL.ToString());
            sw.IniWriteValue(section, "ValueGateL", DFAutoControl.ValueGateL.ToString());



            return true;
        }

        /// <summary>
        /// 保存水深参数
        /// </summary>
        /// <param name="sw">句柄</param>
        /// <param name="section">标签</param>
        /// <returns>是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool SaveDFSounderParam(INIClass sw, string section)
        {
            // Fixed "0.00" with InvariantCulture always gives a period decimal separator and two
            // decimals regardless of regional settings; a draft of 1.456 is stored as "1.46", so
            // precision beyond two decimals is lost.
            sw.IniWriteValue(section, "Draft", DFSounderSet.Draft.ToString("0.00", CultureInfo.InvariantCulture));
            sw.IniWriteValue(section, "IsShowDepthValue", DFSounderSet.IsShowDepthValue.ToString());
            sw.IniWriteValue(section, "IsAutoScale", DFSounderSet.IsAutoScale.ToString());
            sw.IniWriteValue(section, "MainScaleSpace", DFSounderSet.MainScaleSpace.ToString("0.00", CultureInfo.InvariantCulture));
            sw.IniWriteValue(section, "SubScaleSpace", DFSounderSet.SubScaleSpace.ToString("0.00", CultureInfo.InvariantCulture));
            // Only the amplitude range's Max and Min are stored, under the bare keys "Max" and
            // "Min" within this section.
            sw.IniWriteValue(section, "Max", DFSounderSet.AmpRange.Max.ToString("0.00", CultureInfo.InvariantCulture));
            sw.IniWriteValue(section, "Min", DFSounderSet.AmpRange.Min.ToString("0.00", CultureInfo.InvariantCulture));
            // The depth unit and velocity source are stored as numbers through int casts, so
            // reordering those enums would change what an existing file means.
            sw.IniWriteValue(section, "DepthUnit", ((int)DFSounderSet.DepthUnit).ToString());
            sw.IniWriteValue(section, "VelocityFrom", ((int)DFSounderSet.VelocityFrom).ToString());
            sw.IniWriteValue(section, "IsUseHeave", DFSounderSet.IsUseHeave.ToString());
            return true;
        }

        #endregion

        /// <summary>
        /// 加载配置信息
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns>是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool LoadParam(string filePath)
        {
            // If the file is missing, the method returns false before touching any static setting,
            // so the values already in memory stay in place.
            if (!File.Exists(filePath + @"\" + fileName))
                return false;
            INIClass sw = new INIClass(filePath + @"\" + fileName);
            // The version string is read before the section loaders run and replaces m_Version
            // directly.
            m_Version = sw.IniReadValue("Version", "Version");

            // The loaders run in a fixed order on one shared INIClass, and their section names
            // mirror the ones used when saving.
            DFCommonLoad(sw, "DFCommon");
            DFDisplayLoad(sw, "DFDisplay");

            //回波增益设置
            DFPGAGainSet_Load(sw, "DFPGASetting");

            //水深自动控制参数
            DFAutoControlLoad(sw, "DFAutoControl");

            //回波控制命令---CMD0
            DFControlCmd0Load(sw, "DFControlCMD0");

            //水深参数
            DFSounderParamLoad(sw, "DFSounderParam");

            DFExtLoad(sw, "DFExt");

            //回波相关端口参数
            DFControlPortsLoad(sw, "DFPorts");

            DFMiscLoad(sw, "DFMisc");
            // Reaching this point always returns true, whatever the individual loaders found in
            // the file.
            return true;
        }
    }
}
