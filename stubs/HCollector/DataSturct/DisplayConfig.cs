// Stands in for display switches of the outside HCollector library's DisplayConfig that the survey
// window reads: the off-line (yaw) report, the survey status text and the coordinate grid.
namespace HCollector.DataSturct
{
    public partial class DisplayConfig
    {
        /// <summary>Show the off-line (yaw) report while a plan line is caught.</summary>
        public bool ShowYawInfo = true;

        /// <summary>Show the fix, speed and depth text on the map.</summary>
        public bool ShowSurveyStatus = true;

        /// <summary>Show the coordinate grid.</summary>
        public bool IsShowGrid;
    }
}
