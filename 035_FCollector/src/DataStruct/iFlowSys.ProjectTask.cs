using System;
using System.IO;

namespace FCollector.DataStruct
{
    public static partial class IFlowSys
    {
        /// <summary>
        /// Extension of a project's path (CurrentProjectPath): the flow parameter file format that
        /// iFlowTask.SaveParamV3 writes.
        /// </summary>
        public static string strProExtension = ".ifow";

        /// <summary>
        /// Extension of the parameter file inside a new project folder (CurProjectPath).
        /// </summary>
        public static string strZ2PathManager = ".ifow";

        /// <summary>
        /// The user's application-data folder of the collector, with a trailing separator; made
        /// when first asked for.
        /// </summary>
        public static string FCollectorAppDataPath
        {
            get
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FCollector");
                Directory.CreateDirectory(path);
                return path + Path.DirectorySeparatorChar;
            }
        }
    }
}
