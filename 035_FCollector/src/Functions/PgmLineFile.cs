using System.IO;

namespace FCollector.Functions.Tools
{
    /// <summary>
    /// Access to project (pgm) files kept for the network display. No network share is named in
    /// this build: the file is read where the path points.
    /// </summary>
    public static class InternetFileOp
    {
        public enum NetMode
        {
            Read,
            Write
        }

        /// <summary>
        /// Makes the pgm file at the path available for the mode; true when it can be read.
        /// </summary>
        public static bool ReadPGMFromINShowini(string filePath, NetMode mode)
        {
            return mode == NetMode.Read && File.Exists(filePath);
        }
    }
}

namespace FCollector.Functions
{
    public partial class iFlowTask
    {
        private static class Global
        {
            /// <summary>
            /// Whether the pgm file is already held in memory by the application. No copy is held
            /// in this build, so the file is always read from its path.
            /// </summary>
            public static bool ReadPGMXML(string filePath)
            {
                return false;
            }
        }
    }
}
