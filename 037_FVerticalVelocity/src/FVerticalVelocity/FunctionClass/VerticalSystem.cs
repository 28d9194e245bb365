using System;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;

namespace IFlow
{
    /// <summary>Survey-state changes of the vertical collector.</summary>
    public static class SFSurveyHelper
    {
        /// <summary>Puts the task into the given survey state (raising its state-change event).</summary>
        public static void ChangeSurveyStatus(iFlowTask task, SurveyStatusType status)
        {
            task.SurveyStatus = status;
        }
    }

    /// <summary>How the profiler's data reaches the program.</summary>
    public enum DataArriveType
    {
        Serial,
        UDP
    }

    /// <summary>The collector's link settings.</summary>
    public static class SystemConfig
    {
        /// <summary>The profiler is read over its serial link unless set to UDP.</summary>
        public static DataArriveType CommunicateType = DataArriveType.Serial;
    }

    /// <summary>Fixed numbers of the collector.</summary>
    public static class Const
    {
        /// <summary>Local UDP port the profiler's data arrives on when CommunicateType is UDP.</summary>
        public const int UDP_ADCP_PORT = 5000;
    }

    /// <summary>
    /// The commands a vertical measurement sends to the profiler (fixed depth, then fixed speed).
    /// Their codes are not in the repository (the device's command strings are hidden), so they are
    /// empty until assigned; an empty command is dropped from the list sent.
    /// </summary>
    public static class Vertical_SendCommand
    {
        public static string FixDepth = "";
        public static string FixSpeed = "";
    }

    /// <summary>Files of the vertical collector.</summary>
    public static class IFlowFSX
    {
        /// <summary>The settings file (last paths, recent projects) beside the program.</summary>
        public static string ConfigIni
        {
            get { return Application.StartupPath + "\\LastConfig.ini"; }
        }
    }

    /// <summary>
    /// Tells the add-ins (tools that follow the collector) of survey-state and unit changes: each
    /// message goes to the handlers of MessageToAddIn.
    /// </summary>
    public static class FIFlowFSX
    {
        public static event Action<iFlowTask, object> MessageToAddIn;

        public static void SendMsgToAddIn(iFlowTask task, SurveyStatusType status)
        {
            MessageToAddIn?.Invoke(task, status);
        }

        public static void SendMsgToAddIn(iFlowTask task, UnitType unit)
        {
            MessageToAddIn?.Invoke(task, unit);
        }
    }
}

namespace FProject
{
    /// <summary>The open project as the vertical collector sees it.</summary>
    public class ProjectInfo
    {
        public static ProjectInfo Instance { get; } = new ProjectInfo();

        /// <summary>The folder holding the project's survey-line files (set when a project is opened).</summary>
        public string FilesFolderPath
        {
            get { return IFlowSys.CurrentData; }
        }
    }
}
