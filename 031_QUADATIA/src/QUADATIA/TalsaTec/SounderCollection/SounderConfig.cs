/*
 * Holds the sounder settings as public static fields shared across the program and fills them from
 * an INI file. DFLoadParam first checks that the file exists under a Config subfolder, then opens
 * it once and hands the same reader, with a fixed section name, to each loader in turn: version,
 * side-scan sounder, SVP/project, CMD0 control, auto control, image display, then communication
 * ports. LoadDFSounderParam, LoadDFAutoControl, LoadDFControlParamCMD0 and LoadDFPortsParam copy
 * keys from their section into one static field, converting text to numbers, booleans, enums or IP
 * addresses. Parse failures in LoadDFAutoControl reach the caller, while LoadDFPortsParam swallows
 * them.
 */
using System;

using System.Windows.Forms;

using Microsoft.Win32;
using System.Drawing.Drawing2D;
using System.IO;
using System.Net;

using SounderCollection.DataStructs;
using HCollector.FunctionClass;

namespace QUADATIA.TalsaTec.SounderCollection
{
    public static partial class SounderConfig
    {
        #region 主函数配置

        #region 声纳配置参数

        #region 基本侧扫
        /// <summary>
        /// 基本侧扫声纳参数
        /// </summary>
        public static DFSounderParam DFSounderSet;

        /// <summary>
        /// 侧扫声纳实时控制参数
        /// </summary>
        public static DFAutoControlParam DFAutoControl;

        /// <summary>
        /// 控制参数CMD0
        /// </summary>
        public static DFControlStruct DFControlCMD0;

        /// <summary>
        /// 侧扫通信端口参数
        /// </summary>
        public static PortsParam DFPorts;

        /// <summary>
        /// 显示参数
        /// </summary>
        public static ShowParam ShowSet;

        /// <summary>
        /// 颜色配置
        /// </summary>
        public static ColorScheme ColorSet;

        #endregion

        #region 单多波束

        /// <summary>
        /// 计算参数
        /// </summary>
        public static SounderParam SounderSet;

        /// <summary>
        /// 高频单波束测区参数
        /// </summary>
        public static AutoControlParam H_AutoControl;

        /// <summary>
        /// 低频单波束测区参数
        /// </summary>
        public static AutoControlParam L_AutoControl;

        /// <summary>
        /// 扫海测区参数
        /// </summary>
        public static DFParams DF_AutoControl;

        /// <summary>
        /// 标与摆角参数
        /// </summary>
        public static MarkParam MarkSet;

        /// <summary>
        /// 通信参数
        /// </summary>
        public static PortsParam Ports;

        #endregion

        #region 图像显示参数

        /// <summary>
        /// The global:: prefix is needed because, inside namespace
        /// QUADATIA.TalsaTec.SounderCollection, a bare SounderCollection would resolve to that
        /// enclosing namespace instead of the root-level SounderCollection.DataStructs.
        /// </summary>
        public static global::SounderCollection.DataStructs.OutputParam Outputprm;

        #endregion

        #region USV参数配置

        public static bool IsUseUSV;

        public static string UsvIP;

        #endregion

        #region 软件版本

        /// <summary>
        /// Stays empty until DFLoadParam reads the Version key from the SOFTWARE section.
        /// </summary>
        private static string m_Version = string.Empty;

        /// <summary>
        /// Only the file name; DFLoadParam joins it to the caller's folder plus "\Config\". For
        /// example, filePath "D:\App" gives "D:\App\Config\TalsaTec_SounderCollectionV1.ini".
        /// </summary>
        private static string fileName = "TalsaTec_SounderCollectionV1.ini";

        #endregion

        #endregion

        /// <summary>
        /// 加载参数
        /// </summary>
        /// <param name="filePath">文件路径(Initialization File路径)</param>
        /// <returns>是否成功</returns>
        public static bool DFLoadParam(string filePath)
        {
            #region 文件是否存在

            // The INI file is expected at filePath\Config\TalsaTec_SounderCollectionV1.ini, so
            // filePath should be passed without a trailing backslash.
            if (!File.Exists(filePath + @"\Config" + @"\" + fileName))
            {
                // Returning before any loader runs means a missing file leaves every static
                // setting at its previous value.
                return false;
            }

            #endregion

            // A single reader is created and shared by every loader below, so they all read from
            // the same file.
            INIClass iniFile = new INIClass(filePath + @"\Config" + @"\" + fileName);

            m_Version = iniFile.ToReadString("SOFTWARE", "Version");

            // The loaders run in a fixed order, and each one reads only the section name passed to
            // it. An exception thrown by a loader stops the loaders after it.
            LoadDFSounderParam(iniFile, "CSDetection");

            LoadSVPParams(iniFile, "Prj");

            LoadDFControlParamCMD0(iniFile, "FunctionParam");

            LoadDFAutoControl(iniFile, "AutoControl");

            LoadImageShowParam(iniFile, "ImageShow");
                    
            LoadDFPortsParam(iniFile, "CommPort");
            
            // Returns true once the file exists, even if LoadDFPortsParam hit a parse error
            // internally, because that method catches its own exceptions.
            return true;
        }

        /// <summary>
        /// 加载侧扫数据显示参数
        /// </summary>
        /// <param name="sr">INI文件</param>
        /// <param name="section">项目</param>
        /// <returns>是否成功</returns>
        static bool LoadDFSounderParam(object sr, object section)
        {
            DFSounderSet.RealSpeed = (float)sr.ToReadString(section, "RealSpeed").ToRNumber();

            DFSounderSet.LowFrequecy = sr.ToReadString(section, "LowFrequecy").ToRBoolen();
            DFSounderSet.HighFrequecy = sr.ToReadString(section, "HighFrequecy").ToRBoolen();

            DFSounderSet.MainScaleSpace = (float)sr.ToReadString(section, "MainScaleSpace").ToRNumber();
            DFSounderSet.SubScaleSpace = (float)sr.ToReadString(section, "SubScaleSpace").ToRNumber();

            // The range is built in a local and then assigned as a whole, so the Max and Min
            // values are stored together.
            Range tempRange = new Range();
            tempRange.Max = (float)sr.ToReadString(section, "MaxRange").ToRNumber();
            tempRange.Min = (float)sr.ToReadString(section, "MinRange").ToRNumber();
            DFSounderSet.Range = tempRange;

            // A C# cast from a number to an enum does not check the value, so an INI value with no
            // matching member is still stored.
            DFSounderSet.Unit = (Unit)sr.ToReadString(section, "Unit").ToRNumber();
            DFSounderSet.VelocityFrom = (DFSounderParam.VelocityChoose)sr.ToReadString(section, "VelocityFrom").ToRNumber();
            DFSounderSet.IsUseHeave = sr.ToReadString(section, "IsUseHeave").ToRBoolen();

            return true;
        }

        /// <summary>
        /// 加载侧扫声纳实时控制参数
        /// </summary>
        /// <param name="sr">INI文件</param>
        /// <param name="section">项目</param>
        /// <returns>是否成功</returns>
        static bool LoadDFAutoControl(object sr, object section)
        {
            DFAutoControl.IsAutoPowerH = sr.ToReadString(section, "IsAutoPowerH").ToRBoolen();
            DFAutoControl.IsAutoPowerL = sr.ToReadString(section, "IsAutoPowerL").ToRBoolen();
            DFAutoControl.IsAutoGainTVGBH = sr.ToReadString(section, "IsAutoGainTVGBH").ToRBoolen();
            DFAutoControl.IsAutoGainTVGBL = sr.ToReadString(section, "IsAutoGainTVGBL").ToRBoolen();
            DFAutoControl.IsAutoThresholdH = sr.ToReadString(section, "IsAutoThresholdH").ToRBoolen();
            DFAutoControl.IsAutoThresholdL = sr.ToReadString(section, "IsAutoThresholdL").ToRBoolen();
            DFAutoControl.ErrorValueNumH = (byte)sr.ToReadString(section, "ErrorValueNumH").ToRNumber();
            DFAutoControl.ErrorValueNumL = (byte)sr.ToReadString(section, "ErrorValueNumL").ToRNumber();
            DFAutoControl.TrackSpeedH = (byte)sr.ToReadString(section, "TrackSpeedH").ToRNumber();
            DFAutoControl.TrackSpeedL = (byte)sr.ToReadString(section, "TrackSpeedL").ToRNumber();
            // bool.Parse accepts only "True" or "False" (case-insensitive) and throws on anything
            // else. Convert.ToByte then maps the result to 1 or 0. Because this method has no
            // try/catch, a bad value here propagates out of DFLoadParam.
            DFAutoControl.IsPercentageGateH = Convert.ToByte(bool.Parse((sr.ToReadString(section, "IsPercentageGateH")).ToString()));
            // float.Parse followed by the uint cast truncates the fraction, so "12.7" is stored as
            // 12. float.Parse uses the current culture's decimal separator and throws on text it
            // cannot parse.
            DFAutoControl.PercentageGateH = (uint)float.Parse(sr.ToReadString(section, "PercentageGateH").ToString());
            DFAutoControl.ValueGateH = (float)sr.ToReadString(section, "ValueGateH").ToRNumber();
            DFAutoControl.IsPercentageGateL = Convert.ToByte(bool.Parse((sr.ToReadString(section, "IsPercentageGateL")).ToString()));
            DFAutoControl.PercentageGateL = (uint)float.Parse(sr.ToReadString(section, "PercentageGateL").ToString());
            DFAutoControl.ValueGateL = (float)sr.ToReadString(section, "ValueGateL").ToRNumber();
            return true;
        }

        /// <summary>
        /// 加载侧扫控制参数CMD0
        /// </summary>
        /// <param name="sr">INI文件</param>
        /// <param name="section">项目</param>
        /// <returns>是否成功</returns>
        static bool LoadDFControlParamCMD0(object sr, object section)
        {
            DFControlCMD0.CIlftTVG = sr.ToReadString(section, "CIlftTVG").ToRBoolen();
            DFControlCMD0.NoDrop = sr.ToReadString(section, "NoDrop").ToRBoolen();
            DFControlCMD0.AttenAdj = sr.ToReadString(section, "AttenAdj").ToRBoolen();
            DFControlCMD0.PinHi = sr.ToReadString(section, "PinHi").ToRBoolen();
            DFControlCMD0.SendOff = sr.ToReadString(section, "SendOff").ToRBoolen();
            DFControlCMD0.Gate2Adj = sr.ToReadString(section, "Gate2Adj").ToRBoolen();
            DFControlCMD0.Channel = (ChannelType)sr.ToReadString(section, "Channel").ToRNumber();
            DFControlCMD0.PPPMode = (StorageDevice)sr.ToReadString(section, "PPPMode").ToRNumber();
            DFControlCMD0.AutoGainIni = sr.ToReadString(section, "AutoGainIni").ToRBoolen();
            DFControlCMD0.AutoPwrIni = sr.ToReadString(section, "AutoPwrIni").ToRBoolen();
            DFControlCMD0.PulseType = (DFSounderParam.DFPulseModle)sr.ToReadString(section, "PulseType").ToRNumber();
            DFControlCMD0.TriggerFrequecy = (uint)sr.ToReadString(section, "TriggerFrequecy").ToRNumber();
            // A TriggerFrequecy of 0 is replaced with 3, so a zero value read from the file never
            // reaches the control struct.
            DFControlCMD0.TriggerFrequecy = DFControlCMD0.TriggerFrequecy == 0u ? 3u : DFControlCMD0.TriggerFrequecy;
            DFControlCMD0.timeOut = (uint)sr.ToReadString(section, "timeOut").ToRNumber();
            DFControlCMD0.EANLevel = (uint)sr.ToReadString(section, "EANLevel").ToRNumber();
            DFControlCMD0.EANThreshold = (uint)sr.ToReadString(section, "EANThreshold").ToRNumber();
            DFControlCMD0.SignalGate = (uint)sr.ToReadString(section, "SignalGate").ToRNumber();
            DFControlCMD0.LevelGate0 = (uint)sr.ToReadString(section, "LevelGate0").ToRNumber();
            DFControlCMD0.ThresGate0 = (uint)sr.ToReadString(section, "ThresGate0").ToRNumber();
            DFControlCMD0.SigGate2 = (uint)sr.ToReadString(section, "SigGate2").ToRNumber();
            DFControlCMD0.DataRate = (uint)sr.ToReadString(section, "DataRate").ToRNumber();
            // Same zero fallback as above: a DataRate of 0 becomes 200000.
            DFControlCMD0.DataRate = DFControlCMD0.DataRate == 0u ? 200000u : DFControlCMD0.DataRate;
            DFControlCMD0.SoftGain = (uint)sr.ToReadString(section, "SoftGain").ToRNumber();
            DFControlCMD0.Instrument = (InstrumentType)sr.ToReadString(section, "Instrument").ToRNumber();
            DFControlCMD0.PulsePeriod = (uint)sr.ToReadString(section, "PulsePeriod").ToRNumber();
            // A PulsePeriod of 0 falls back to 24000.
            DFControlCMD0.PulsePeriod = DFControlCMD0.PulsePeriod == 0u ? 24000u : DFControlCMD0.PulsePeriod;
            return true;
        }

        /// <summary>
        /// 加载侧扫通信端口参数
        /// </summary>
        /// <param name="sr">INI文件</param>
        /// <param name="section">项目</param>
        /// <returns>是否成功</returns>
        static bool LoadDFPortsParam(object sr, object section)
        {
            // Exceptions are caught inside the method, so assignments complete in order up to the
            // failing line. Fields after that line keep their old values. For example, an
            // unparseable LocalIPAdress means DataPort, RemoteIPAdress, ControlPort and SelectMode
            // are not updated.
            try
            {
                DFPorts.UseUSV = sr.ToReadString(section, "UseUSV").ToRBoolen();
                DFPorts.UsvIP = sr.ToReadString(section, "UsvIP");
                DFPorts.PortType = (PortType)sr.ToReadString(section, "PortType").ToRNumber();
                DFPorts.SounderVName = (SVPType)sr.ToReadString(section, "SounderVName").ToRNumber();
                DFPorts.ActualSVPFullFile = sr.ToReadString(section, "ActualSVPFullFile");

                // IPAddress.Parse throws when the text is not a valid IPv4 or IPv6 address; the
                // surrounding catch absorbs that exception.
                DFPorts.DFLocalIPAdress = IPAddress.Parse(sr.ToReadString(section, "LocalIPAdress"));//本地IP地址 											
                DFPorts.DFDataPort = (int)sr.ToReadString(section, "DataPort").ToRNumber();
                DFPorts.DFRemoteIPAdress = IPAddress.Parse(sr.ToReadString(section, "RemoteIPAdress"));//地址
                DFPorts.DFControlPort = (int)sr.ToReadString(section, "ControlPort").ToRNumber();
                DFPorts.selectMode = sr.ToReadString(section, "SelectMode").ToString();



            }
            catch
            {
            }
            // Reports success unconditionally, so callers cannot tell whether any of the port
            // fields failed to load.
            return true;
        }

        #endregion
    }
}
