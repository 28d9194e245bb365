// Stand-in for the outside class Collector.DataStruct.FSurveySys: its string table lookup
// GetString(id) is a hidden-string lookup, so the stand-in returns no decoded text but the id's own
// digits; SurveyingHint is the notice shown when a file is opened while a survey runs.
namespace Collector.DataStruct
{
    public static partial class FSurveySys
    {
        /// <summary>Hidden string number id: stands in with the id's digits (no decoded text).</summary>
        public static string GetString(int id)
        {
            return id.ToString();
        }

        /// <summary>Told when a file is to be opened while a survey is running or paused.</summary>
        public static string SurveyingHint
        {
            get { return "A survey is running: stop it before opening a file."; }
        }
    }
}
