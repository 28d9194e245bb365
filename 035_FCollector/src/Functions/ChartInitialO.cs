/*
 * Prepares a WinForms chart as an empty speed-wave line plot and then disables the control. It
 * clears old series, styles the axes with translucent gray lines, dash-dot-dot grids and a
 * gradient background, and fixes both axes to the range 0 to 1000. It then adds one line series of
 * three placeholder points whose Y values are NaN. The chart must already contain a ChartArea at
 * index 0.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using FCollector.DataStruct;

namespace FCollector.Functions
{
    /// <summary>
    /// 图表初始化
    /// </summary>
    public static class ChartInitialO
    {
        /// <summary>
        /// 速度波曲线
        /// </summary>
        /// <param name="chart"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void initSpeed(System.Windows.Forms.DataVisualization.Charting.Chart chart)
        {
            // Clearing first makes Series[k] below refer to the series just added in the loop, and
            // stops repeated calls from piling up series.
            chart.Series.Clear();
            chart.ChartAreas[0].AxisX.LineColor = Color.Blue;
            chart.ChartAreas[0].AxisY.LineColor = Color.Red;
            chart.BackColor = SystemColors.Window;
            chart.ChartAreas[0].Position = chart.ChartAreas[0].Position;
            chart.ChartAreas[0].Position.Auto = chart.ChartAreas[0].Position.Auto;
            // These assignments come after the blue and red axis colors above, so the axis lines
            // end up in this translucent gray.
            chart.ChartAreas[0].AxisX.LineColor = Color.FromArgb(64, 64, 64, 64);
            chart.ChartAreas[0].AxisX.MajorGrid.LineColor = Color.FromArgb(64, 64, 64, 64);
            chart.ChartAreas[0].AxisY.LineColor = Color.FromArgb(64, 64, 64, 64);
            chart.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.FromArgb(64, 64, 64, 64);
            chart.ChartAreas[0].BackColor = Color.FromArgb(64, 165, 191, 228);
            chart.ChartAreas[0].BackGradientStyle = GradientStyle.TopBottom;
            chart.ChartAreas[0].BackSecondaryColor = Color.White;
            chart.ChartAreas[0].BorderColor = Color.FromArgb(64, 64, 64, 64);
            chart.ChartAreas[0].ShadowColor = Color.Transparent;
            chart.ChartAreas[0].AxisX.MajorTickMark.Enabled = false;
            chart.ChartAreas[0].AxisY.MajorTickMark.Enabled = false;
            chart.ChartAreas[0].AxisX.MajorGrid.LineDashStyle = ChartDashStyle.DashDotDot;
            chart.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.DashDotDot;
            chart.ChartAreas[0].AxisX.MajorGrid.Enabled = true;
            chart.ChartAreas[0].AxisY.MajorGrid.Enabled = true;
            chart.ChartAreas[0].AxisY.IsReversed = false;
            chart.ChartAreas[0].AxisX.TitleFont = new Font(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(7546), 10f, FontStyle.Regular);
            chart.ChartAreas[0].AxisX.TitleAlignment = StringAlignment.Near;
            chart.BackGradientStyle = GradientStyle.VerticalCenter;
            // With minimum 0, maximum 1000 and interval 200, gridlines and labels fall at 0, 200,
            // 400, 600, 800 and 1000 on each axis.
            chart.ChartAreas[0].AxisX.Maximum = 1000.0;
            chart.ChartAreas[0].AxisX.Minimum = 0.0;
            chart.ChartAreas[0].AxisX.Interval = 200.0;
            chart.ChartAreas[0].AxisY.Maximum = 1000.0;
            chart.ChartAreas[0].AxisY.Minimum = 0.0;
            chart.ChartAreas[0].AxisY.Interval = 200.0;

            // The placeholder data is keyed by series index, and the outer loop runs once, so only
            // key 0 is added.
            Dictionary<int, List<Velocity>> dictionary = new Dictionary<int, List<Velocity>>();
            List<Velocity> list;
            for (int i = 0; i < 1; i++)
            {
                list = new List<Velocity>();
                // j takes the values -1, 0 and 1, which gives three points at X = -1, 0 and 1,
                // each with a NaN Y value.
                for (int j = -1; j < 2; j++)
                {
                    list.Add(new Velocity { X = j, Y = float.NaN });
                }
                // Every Y is NaN, and OrderBy is a stable sort that treats NaN values as equal, so
                // the X order stays -1, 0, 1.
                list = list.OrderBy(p => p.Y).ToList();
                dictionary.Add(i, list);
            }

            // dictionary.Count is 1 here, so exactly one line series is built and added.
            for (int k = 0; k < dictionary.Count; k++)
            {
                Series series = new Series();
                series.BackGradientStyle = GradientStyle.DiagonalRight;
                series.BorderColor = Color.Black;
                series.IsVisibleInLegend = false;
                series.LegendText = btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(7554);
                series.BorderWidth = 1;
                series.ChartType = SeriesChartType.Line;
                chart.Series.Add(series);
                foreach (Velocity velocity in dictionary[k])
                {
                    chart.Series[k].Points.AddXY(velocity.X, velocity.Y);
                }
                chart.Series[k].LabelAngle = 10;
            }

            chart.ChartAreas[0].AxisX.LabelStyle.Format = btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(7562);
            chart.ChartAreas[0].AxisY.LabelStyle.Format = btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(7562);
            // Disabling the control stops it from responding to user input, while the styling and
            // series set above stay in place.
            chart.Enabled = false;
        }
    }
}
