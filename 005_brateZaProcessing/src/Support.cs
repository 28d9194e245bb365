using brateZaProcessing.Properties;
using iPCollector.DataStruct;
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace brateZaProcessing
{
    /// <summary>
    /// Interface languages as IFlowSys.CurrentLanguage stores them: 0 Simplified Chinese, 1 English.
    /// </summary>
    public enum GetLanguage
    {
        Chinese = 0,
        English = 1,
    }

    /// <summary>
    /// System settings read from the config file.
    /// </summary>
    public static class SysConfig
    {
        public static readonly SysIni InternalIni = new SysIni();

        public class SysIni
        {
            /// <summary>
            /// Whether the settings are saved on exit: "true" under [SystemSetInfo] AutoSave.
            /// </summary>
            public bool AutoSave
            {
                get
                {
                    string value = "";
                    iPCollector.Functions.LastConfig.GetLastConfig("SystemSetInfo", "AutoSave", ref value);
                    return value != null && value.Trim().Equals("true");
                }
            }
        }
    }

    /// <summary>
    /// Stand-in for the hidden-string lookup StringOp.GetStringFromID: nothing is decoded here and
    /// no decoder is written; it returns the id itself, which is no decoded text.
    /// </summary>
    public static class StringOp
    {
        public static string GetStringFromID(string id)
        {
            return id;
        }
    }

    /// <summary>
    /// Watches free physical memory while runState holds; below brateZaSys.MinMemory it frees what
    /// the collector can and warns once until memory recovers.
    /// </summary>
    public class MemoryMonitor
    {
        public PerformanceCounter perfCounter;
        public volatile bool runState;

        public void RunMonitorLoop()
        {
            bool warned = false;
            while (runState)
            {
                float available = perfCounter.NextValue();
                if (available < brateZaSys.getInstance.MinMemory)
                {
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    if (!warned)
                    {
                        warned = true;
                        MessageBox.Show(Resources.strMemoryDectedWarning, Resources.strTips);
                    }
                }
                else
                {
                    warned = false;
                }
                Thread.Sleep(1000);
            }
        }
    }
}
