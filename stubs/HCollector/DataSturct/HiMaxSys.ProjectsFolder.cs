// Stand-in for HiMaxSys.ProjectsDirectoy of the maker's HCollector library (not shipped): the
// folder the open-project dialog starts in when there is no recent project.
using System;
using System.IO;

namespace HCollector.DataSturct
{
    public partial class HiMaxSys
    {
        /// <summary>Folder of the projects, beside the program.</summary>
        public static string ProjectsDirectoy = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Projects");
    }
}
