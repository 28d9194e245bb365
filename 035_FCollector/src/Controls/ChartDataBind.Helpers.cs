using System;

namespace FCollector.Controls
{
    /// <summary>
    /// The chart binder in use (the one constructed last).
    /// </summary>
    public static class ChartTool
    {
        public static ChartDataBind ChartDataBind;
    }

    public partial class ChartDataBind
    {
        /// <summary>
        /// Chart areas are named by their index ("0", "1"), as the split series use them.
        /// </summary>
        private string getChartAreaName(string seriesName, int index)
        {
            return index.ToString();
        }

        /// <summary>
        /// Axis limits as they are set on the chart: rounded to two decimals.
        /// </summary>
        private static class CommWrap
        {
            public static double calculateInput(double value)
            {
                return Math.Round(value, 2);
            }
        }
    }
}
