using System;
using System.Text;

namespace FCollector.DataStruct
{
    /// <summary>
    /// A tip for the status display: its text and how strongly it is to be shown.
    /// </summary>
    public class ImportanceDataDiectInfo
    {
        public string Infomation;
        public int Intensity;
    }

    /// <summary>
    /// Kinds of status tips; ControlSta: the state of a device control action.
    /// </summary>
    public enum IFlowStatusInfo
    {
        ControlSta
    }

    public static partial class IFlowSys
    {
        /// <summary>
        /// Shows a tip (with the device text it refers to) to whoever listens; null while nobody does.
        /// </summary>
        public static Action<ImportanceDataDiectInfo, StringBuilder> SendCurShowingTipEventHandler;
    }
}
