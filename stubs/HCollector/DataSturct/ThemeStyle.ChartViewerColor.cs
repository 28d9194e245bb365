// Stand-in member of the outside HCollector.DataSturct.ThemeStyle that 039's plan-line window reads:
// the background colour the chart layer viewer takes in the current theme.
using System.Drawing;

namespace HCollector.DataSturct
{
    public partial class ThemeStyle
    {
        /// <summary>Background of the chart layer viewer (the dark default theme).</summary>
        public Color ChartlayerviewrColor = Color.FromArgb(64, 64, 64);
    }
}
