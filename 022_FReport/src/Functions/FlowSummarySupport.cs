using System.Diagnostics;
using System.IO;
using FCollector.DataStruct;
using FCollector.Functions;

namespace FReport
{
    /// <summary>
    /// The output units the reports convert to: the current task's unit set.
    /// </summary>
    public static class CommonFunctions
    {
        public static FlowUnit GetFlowOutputCurSetting() { return IFlowSys.IFowTask.CurUnit.Flowunit; }
        public static VelocityUnit GetVelocityOutputCurSetting() { return IFlowSys.IFowTask.CurUnit.Velocityunit; }
        public static AreaUnit GetAreaOutputCurSetting() { return IFlowSys.IFowTask.CurUnit.Areaunit; }
        public static LengthUnit GetLengthOutputCurSetting() { return IFlowSys.IFowTask.CurUnit.Lengthunit; }
    }

    /// <summary>
    /// Display text of a message. No translation table is in the project, so the text is shown as written.
    /// </summary>
    public static class R
    {
        public static string T(string text) { return text; }
    }

    /// <summary>
    /// The loaded report's data: its name is the default export file and sheet name.
    /// </summary>
    public static class loaddata
    {
        public static string frepname = "FlowSummary";
    }

    public static class PublicFn
    {
        /// <summary>Opens the written file in the program the system associates with it.</summary>
        public static void AutoOpenProcess(string fileName)
        {
            if (File.Exists(fileName))
                Process.Start(fileName);
        }
    }

    public static class GeneralInterface
    {
        /// <summary>
        /// Tells the screens that hold the survey lines that this line's selection changed, so they
        /// keep its IsSelect state (IFlowSys.OnCheckedLineName).
        /// </summary>
        public static void UpdateSurveyLineIsSectStatus(string fileName)
        {
            IFlowSys.IsSelectLineName = fileName;
        }
    }
}
