// Stand-in for the outside HCollector.DataSturct types that the base-map import (008) uses:
// HiMaxSys (the current project; UserFormatDirectoy is 016's), MapConfig (the project's list of shown map
// files) and PointNED (one depth point). Written from their callers.
using System;
using HCollector.FunctionClass;

namespace HCollector.DataSturct
{
    public static partial class HiMaxSys
    {
        /// <summary>
        /// Full path of the open project file; its folder holds MapBak and the converted .dep files.
        /// </summary>
        public static string CurrentProjectPath;

        /// <summary>
        /// The settings of the open project.
        /// </summary>
        public static HiMaxTask ProjectTask = new HiMaxTask();
    }

    /// <summary>
    /// The map files (bare names inside MapBak) that the project shows.
    /// </summary>
    public partial class MapConfig
    {
        public string[] FilesName = new string[0];

        /// <summary>
        /// True when the file name is in the shown list; names compare without case, as Windows
        /// file names do.
        /// </summary>
        public bool IsShow(string fileName)
        {
            foreach (string name in FilesName)
            {
                if (string.Equals(name, fileName, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
    }

    /// <summary>
    /// A depth point: X is north, Y is east (grid metres), Depth is positive downwards.
    /// </summary>
    public partial class PointNED
    {
        public int Code;
        public double X;
        public double Y;
        public double Depth;
    }
}
