namespace FCollector.Functions
{
    /// <summary>
    /// Settings the program keeps for its whole run.
    /// </summary>
    public static partial class Globalsetting
    {
        /// <summary>The folder the summary export dialog starts in (the projects folder until another is set).</summary>
        public static string ExportSummaryLastPath = HCollector.DataSturct.HiMaxSys.ProjectsDirectoy;
    }
}
