// Stands in for the members of the outside chart-layer library (namespace Collector, not shipped) that
// 042_ChartENC's chart forms call, beside Chart.cs's MapInfo: the fields of a map list entry that the
// chart list shows and edits, and the bytes of a text (StringStream) in the system code page.
using System.Text;

namespace Collector
{
    public partial class MapInfo
    {
        public string DataFileName;
        public string MapName = "";
        public string EditionNumber = "";
        public string UpdateNumber = "";
        public string IssueDate = "";
        public string UpdateDate = "";
        public string Agency = "";
        public bool IsShow;
        public AreaRect ShowRect;
    }

    public static partial class StringStream
    {
        /// <summary>The text's bytes in the system ANSI code page.</summary>
        public static byte[] GetBytes(string text)
        {
            return Encoding.Default.GetBytes(text ?? string.Empty);
        }
    }
}
