namespace FProjectTask
{
    /// <summary>
    /// Project jobs the main windows start without a project window of their own.
    /// </summary>
    public static class ProjectTask
    {
        /// <summary>
        /// Opens a project file (one of the recent projects) in the given project window.
        /// </summary>
        public static void OpenCurrSurveyProject(ProjectInfo projectInfo, string filePath)
        {
            projectInfo.FileOpen(filePath);
        }
    }
}
