// Stands in for settings of the outside HCollector library's HiMaxSys that the survey window reads:
// the measuring direction (which work configuration's device offset applies), the software's own
// folder under the program folder, and the program folder itself.
using System;

namespace HCollector.DataSturct
{
    public partial class HiMaxSys
    {
        /// <summary>1 or 2: the work configuration whose device offset applies; any other value: none.</summary>
        public static int MeasureDirection;

        /// <summary>The software's folder under the program folder: named after the software type.</summary>
        public static string SoftPath
        {
            get { return SoftwareType.ToString(); }
        }

        public static readonly SystemPaths PathSys = new SystemPaths();
    }

    /// <summary>Folders the program works in.</summary>
    public partial class SystemPaths
    {
        /// <summary>The program's folder.</summary>
        public string AppFolder
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }
    }
}
