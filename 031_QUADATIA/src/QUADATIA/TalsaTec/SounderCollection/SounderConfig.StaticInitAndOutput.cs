/*
 * Sets the default state of the static sounder configuration and writes the output settings into
 * an INI section.
 */
using HCollector.FunctionClass;
using SounderCollection.DataStructs;
using System.Windows.Forms;

namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// 多波束配置
    /// </summary>
    public static partial class SounderConfig
    {
        /// <summary>
        /// Runs once, before any static member of SounderConfig in any partial file is first used,
        /// so the settings objects assigned here start non-null, with the USV link off at the
        /// loopback address.
        /// </summary>
        static SounderConfig()
        {
            DFSounderSet = new DFSounderParam();
            DFAutoControl = new DFAutoControlParam();
            DFControlCMD0 = new DFControlStruct();
            // DFPorts uses the PortsParam(true) constructor, unlike Ports below, which takes the
            // parameterless one.
            DFPorts = new PortsParam(true);
            ShowSet = new ShowParam();
            ColorSet = new ColorScheme();
            SounderSet = new SounderParam();
            H_AutoControl = new AutoControlParam();
            L_AutoControl = new AutoControlParam();
            DF_AutoControl = new DFParams();
            MarkSet = new MarkParam();
            Ports = new PortsParam();
            Outputprm = new OutputParam();//初始化输出参数设置
            IsUseUSV = false;
            UsvIP = "127.0.0.1";
            m_Version = "AAAAAAA-00";
            fileName = "SounderSet.df_ini";
        }


        /// <summary>
        /// Writes four Outputprm values as strings under the given section; it returns true on
        /// every path, so the result reports nothing.
        /// </summary>
        private static bool SaveOutPutParam(INIClass sw, string section)
        {
            sw.WriteValue(section, "输出标识", Outputprm.OutputName);
            sw.WriteValue(section, "起始存储深度(0~32768)", Outputprm.StartDepth.ToString());
            sw.WriteValue(section, "结束存储深度(0~32768)", Outputprm.EndDepth.ToString());
            sw.WriteValue(section, "驱动文件名", Outputprm.DriverFileName.ToString());
            return true;
        }

    }
}
