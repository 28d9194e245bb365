
namespace SounderCollection.DataStructs
{
    /// <summary>
    /// Output settings that the configuration file sections (SounderConfig) read and write.
    /// </summary>
    public partial class OutputParam
    {
        public string OutstringTR1;
        public int OutputInterval;
        public bool IsOpenVesselAndSystemData;
        public string OutputName;
        public int StartDepth;
        public int EndDepth;
        public string DriverFileName;
    }
}
