// Stand-in for the outside HCollector.DataSturct members that the sounder data model (031) uses:
// HiMaxSys.SoftwareType (which edition of the software runs) and its enum HiMaxType. The enum
// holds every value that a part of the suite names, so other parts can use it too.
namespace HCollector.DataSturct
{
    public partial class HiMaxSys
    {
        /// <summary>
        /// The edition of the software that runs; set at start-up by the program.
        /// </summary>
        public static HiMaxType SoftwareType;
    }

    /// <summary>
    /// Editions of the software.
    /// </summary>
    public enum HiMaxType
    {
        HiMax,
        HiMax350ADP,
        HiMaxEcho100S,
        QT,
        GS,
        Fram,
        CrossJb4,
        Integrated,
        BatheymetrySounder,
        CrackDetection,
        DepthBySonarFullChinese,
        HiStar2010Plus,
        HmBSPS,
        HmDrill,
        Hydrographic,
        MY85,
        Plus,
        SingleSingleExtend,
        SingleSurvey,
        Standard,
        Survey,
        多频测深侧扫,
        测深侧扫,
        水深,
        异常,
        主题办公地理信息系统,
    }
}
