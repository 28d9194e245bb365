// Stand-in for HCollector.DataSturct.HiMaxSys (outside code): the paths and version IFlow (010/045) hands to it at start.
namespace HCollector.DataSturct
{
    public partial class HiMaxSys
    {
        public static string EllipseFilePath = "";
        public static string ProjectsTabFilePath = "";
        public static string SoftwareVersion = "";
    }
}
