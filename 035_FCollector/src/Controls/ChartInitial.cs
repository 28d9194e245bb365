/*
 * Sets up Windows Forms charts for echo intensity, speed, ENU speed and quality views, and adds
 * data series to them by name. Each init method disables the control, clears its series and styles
 * the first chart area with the same look: a blue-to-white gradient, grey dash-dot grids, no tick
 * marks and a reversed Y axis capped at 10. Each then adds one line series whose points all have
 * NaN Y values, with the X range set per view. addSeries appends named series without clearing, so
 * a later init call removes series added before it. The private helpers take object parameters and
 * cast them to Chart, ElementPosition or object[] inside.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms.DataVisualization.Charting;
using FCollector.DataStruct;
namespace FCollector.Controls
{
    /// <summary>
    /// Stateless helpers; every method works only on the Chart passed in and requires that chart to
    /// have at least one chart area, since ChartAreas[0] is indexed directly.
    /// </summary>
    public static class ChartInitial
    {
        #region 回声强度
        /// <summary>
        /// 设置回声强度图表
        /// </summary>
        /// <param name="chart">图控件</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void initEchoIntensity(Chart chart)
        {
            // Disabling the control stops user input on it while the chart is rebuilt; nothing in
            // these methods sets it back to true.
            chart.Enabled = false;
            // Clearing first means a repeated call leaves exactly one series instead of stacking
            // more.
            chart.Series.Clear();
            // Throws ArgumentOutOfRangeException if the chart has no chart area.
            ChartArea area = chart.ChartAreas[0];
            area.AxisX.LineColor = Color.Blue;
            area.AxisY.LineColor = Color.Red;
            chart.BackColor = SystemColors.Control;
            area.AxisX.LineColor = Color.FromArgb(64, 64, 64, 64);
            area.AxisX.MajorGrid.LineColor = Color.FromArgb(64, 64, 64, 64);
            area.AxisY.LineColor = Color.FromArgb(64, 64, 64, 64);
            area.AxisY.MajorGrid.LineColor = Color.FromArgb(64, 64, 64, 64);
            area.BackColor = Color.FromArgb(64, 165, 191, 228);
            area.BackGradientStyle = GradientStyle.TopBottom;
            area.BackSecondaryColor = Color.White;
            area.BorderColor = Color.FromArgb(64, 64, 64, 64);
            area.ShadowColor = Color.Transparent;
            area.AxisX.MajorTickMark.Enabled = false;
            area.AxisY.MajorTickMark.Enabled = false;
            area.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.DashDotDot;
            area.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.DashDotDot;
            area.AxisX.MajorGrid.Enabled = true;
            area.AxisY.MajorGrid.Enabled = true;
            // Reversed, so larger Y values are drawn lower, with 0 at the top of the axis.
            area.AxisY.IsReversed = true;
            area.AxisX.Title = "x";
            area.AxisX.TitleFont = new Font("宋体", 10f, FontStyle.Regular);
            area.AxisX.TitleAlignment = StringAlignment.Near;
            chart.BackGradientStyle = GradientStyle.VerticalCenter;
            area.AxisX.Maximum = 100.0;
            area.AxisX.Minimum = -100.0;
            area.AxisY.Maximum = 10.0;
            // With minimum -100 and interval 40, grid lines fall at -100, -60, -20, 20, 60 and
            // 100.
            area.AxisX.Interval = 40.0;
            area.AxisY.Interval = 2.0;

            // The dictionary holds exactly one entry (key 0), so the series loop below runs once
            // and its index is 0.
            Dictionary<int, List<Velocity>> dictionary = new Dictionary<int, List<Velocity>>();
            for (int i = 0; i < 1; i++)
            {
                List<Velocity> list = new List<Velocity>();
                // Produces three points, X = -1, 0 and 1, each with a NaN Y value.
                for (int x = -1; x < 2; x++)
                {
                    list.Add(new Velocity { X = x, Y = float.NaN });
                }
                // Every Y is NaN and float comparison treats NaN as equal to NaN; the ordering is
                // stable, so the list stays -1, 0, 1.
                list = list.OrderBy(p => p.Y).ToList();
                dictionary.Add(i, list);
            }

            // The index serves both as a dictionary key and as a position in chart.Series; these
            // line up only because Series was cleared and each pass adds one series.
            for (int index = 0; index < dictionary.Count; index++)
            {
                Series series = new Series();
                series.BackGradientStyle = GradientStyle.DiagonalRight;
                series.BorderColor = Color.Black;
                series.LegendText = "反射强度(r = Sr/So)";
                series.BorderWidth = 1;
                series.ChartType = SeriesChartType.Line;
                chart.Series.Add(series);
                // Series[0] is the series just added, because the collection was cleared and only
                // one series is created.
                chart.Series[0].Legend = "Legend1";
                foreach (Velocity velocity in dictionary[index])
                {
                    chart.Series[index].Points.AddXY(velocity.X, velocity.Y);
                }
                chart.Series[index].LabelAngle = 10;
            }
        }
        #endregion

        /// <summary>
        /// Speed layout: the same styling as the echo chart, with X from -1 to 1 and the series'
        /// legend name taken from resource id 39348.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void initSpeed(Chart chart)
        {
            chart.Enabled = false;
            chart.Series.Clear();
            ChartArea area = chart.ChartAreas[0];
            area.AxisX.LineColor = Color.Blue;
            area.AxisY.LineColor = Color.Red;
            chart.BackColor = SystemColors.GradientActiveCaption;
            chart.ChartAreas[0].Position = chart.ChartAreas[0].Position;
            chart.ChartAreas[0].Position.Auto = chart.ChartAreas[0].Position.Auto;
            area.AxisX.LineColor = Color.FromArgb(64, 64, 64, 64);
            area.AxisX.MajorGrid.LineColor = Color.FromArgb(64, 64, 64, 64);
            area.AxisY.LineColor = Color.FromArgb(64, 64, 64, 64);
            area.AxisY.MajorGrid.LineColor = Color.FromArgb(64, 64, 64, 64);
            area.BackColor = Color.FromArgb(64, 165, 191, 228);
            area.BackGradientStyle = GradientStyle.TopBottom;
            area.BackSecondaryColor = Color.White;
            area.BorderColor = Color.FromArgb(64, 64, 64, 64);
            area.ShadowColor = Color.Transparent;
            area.AxisX.MajorTickMark.Enabled = false;
            area.AxisY.MajorTickMark.Enabled = false;
            area.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.DashDotDot;
            area.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.DashDotDot;
            area.AxisX.MajorGrid.Enabled = true;
            area.AxisY.MajorGrid.Enabled = true;
            area.AxisY.IsReversed = true;
            area.AxisX.Title = "x";
            area.AxisX.TitleFont = new Font("宋体", 10f, FontStyle.Regular);
            area.AxisX.TitleAlignment = StringAlignment.Near;
            chart.BackGradientStyle = GradientStyle.VerticalCenter;
            area.AxisX.Maximum = 1.0;
            area.AxisX.Minimum = -1.0;
            area.AxisY.Maximum = 10.0;
            // With minimum -1 and interval 0.4, grid lines fall at -1, -0.6, -0.2, 0.2, 0.6 and 1.
            area.AxisX.Interval = 0.4;
            area.AxisY.Interval = 2.0;

            Dictionary<int, List<Velocity>> dictionary = new Dictionary<int, List<Velocity>>();
            for (int i = 0; i < 1; i++)
            {
                List<Velocity> list = new List<Velocity>();
                for (int x = -1; x < 2; x++)
                {
                    list.Add(new Velocity { X = x, Y = float.NaN });
                }
                list = list.OrderBy(p => p.Y).ToList();
                dictionary.Add(i, list);
            }

            for (int index = 0; index < dictionary.Count; index++)
            {
                Series series = new Series();
                series.BackGradientStyle = GradientStyle.DiagonalRight;
                series.BorderColor = Color.Black;
                series.LegendText = "反射强度(r = Sr/So)";
                series.BorderWidth = 1;
                series.ChartType = SeriesChartType.Line;
                chart.Series.Add(series);
                chart.Series[0].Legend = ResourceString(39348);
                foreach (Velocity velocity in dictionary[index])
                {
                    chart.Series[index].Points.AddXY(velocity.X, velocity.Y);
                }
                chart.Series[index].LabelAngle = 10;
            }
        }

        /// <summary>
        /// ENU speed layout: the speed styling plus a title strip at the top, four legends along
        /// the bottom and a chart area sized to fit between them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void initENUSpeed(Chart chart)
        {
            chart.Enabled = false;
            // Titles are cleared so that repeated calls do not add a second title.
            chart.Titles.Clear();
            // If fewer than five legends exist, five more are added, not just the shortfall: a
            // chart with one legend ends up with six. Afterwards there are always at least five,
            // so the four positions below are always applied.
            if (chart.Legends.Count < 5)
            {
                AddLengend(chart, 5);
            }
            // The title band spans x 3–97% and y 3–6% of the chart, in percent coordinates.
            AddTitle(chart, Color.Teal, ResourceString(39366), new ElementPosition(3f, 3f, 94f, 3f));
            // All four legends sit at y 95% with 5% height, each 15% wide, starting at x 52, 63,
            // 74 and 85%.
            ElementPosition[] legendPositions = new ElementPosition[]
            {
                new ElementPosition(52f, 95f, 15f, 5f),
                new ElementPosition(63f, 95f, 15f, 5f),
                new ElementPosition(74f, 95f, 15f, 5f),
                new ElementPosition(85f, 95f, 15f, 5f)
            };
            // Positions are applied to the first legends, one per entry of this array, when at
            // least that many legends exist. With fewer legends, no legend is moved.
            SetLegendPosition(chart, legendPositions);
            // The plot area spans y 5–92%, which keeps it clear of the top title and of the
            // legends that start at 95%.
            SetChartAreaPosition(chart, new ElementPosition(0f, 5f, 100f, 87f));
            chart.Series.Clear();
            ChartArea area = chart.ChartAreas[0];
            area.AxisX.LineColor = Color.Blue;
            area.AxisY.LineColor = Color.Red;
            chart.BackColor = SystemColors.GradientActiveCaption;
            chart.ChartAreas[0].Position = chart.ChartAreas[0].Position;
            chart.ChartAreas[0].Position.Auto = chart.ChartAreas[0].Position.Auto;
            area.AxisX.LineColor = Color.FromArgb(64, 64, 64, 64);
            area.AxisX.MajorGrid.LineColor = Color.FromArgb(64, 64, 64, 64);
            area.AxisY.LineColor = Color.FromArgb(64, 64, 64, 64);
            area.AxisY.MajorGrid.LineColor = Color.FromArgb(64, 64, 64, 64);
            area.BackColor = Color.FromArgb(64, 165, 191, 228);
            area.BackGradientStyle = GradientStyle.TopBottom;
            area.BackSecondaryColor = Color.White;
            area.BorderColor = Color.FromArgb(64, 64, 64, 64);
            area.ShadowColor = Color.Transparent;
            area.AxisX.MajorTickMark.Enabled = false;
            area.AxisY.MajorTickMark.Enabled = false;
            area.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.DashDotDot;
            area.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.DashDotDot;
            area.AxisX.MajorGrid.Enabled = true;
            area.AxisY.MajorGrid.Enabled = true;
            area.AxisY.IsReversed = true;
            area.AxisX.Title = "x";
            area.AxisX.TitleFont = new Font("宋体", 10f, FontStyle.Regular);
            area.AxisX.TitleAlignment = StringAlignment.Near;
            chart.BackGradientStyle = GradientStyle.VerticalCenter;
            area.AxisX.Maximum = 1.0;
            area.AxisX.Minimum = -1.0;
            area.AxisY.Maximum = 10.0;
            area.AxisX.Interval = 0.4;
            area.AxisY.Interval = 2.0;

            Dictionary<int, List<Velocity>> dictionary = new Dictionary<int, List<Velocity>>();
            for (int i = 0; i < 1; i++)
            {
                List<Velocity> list = new List<Velocity>();
                for (int x = -1; x < 2; x++)
                {
                    list.Add(new Velocity { X = x, Y = float.NaN });
                }
                list = list.OrderBy(p => p.Y).ToList();
                dictionary.Add(i, list);
            }

            for (int index = 0; index < dictionary.Count; index++)
            {
                Series series = new Series();
                series.BackGradientStyle = GradientStyle.DiagonalRight;
                series.BorderColor = Color.Black;
                series.LegendText = "反射强度(r = Sr/So)";
                series.BorderWidth = 1;
                series.ChartType = SeriesChartType.Line;
                chart.Series.Add(series);
                chart.Series[0].Legend = ResourceString(39348);
                // The series keeps its legend assignment but is left out of the legend's item
                // list.
                chart.Series[0].IsVisibleInLegend = false;
                foreach (Velocity velocity in dictionary[index])
                {
                    chart.Series[index].Points.AddXY(velocity.X, velocity.Y);
                }
                chart.Series[index].LabelAngle = 10;
            }
        }

        /// <summary>
        /// Quality layout: X from 0 to 255, no secondary X axis, and 259 NaN-valued points at X = 1
        /// through 259.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void initQuality(Chart chart)
        {
            chart.Enabled = false;
            chart.Series.Clear();
            ChartArea area = chart.ChartAreas[0];
            area.AxisX.LineColor = Color.Blue;
            area.AxisY.LineColor = Color.Red;
            chart.BackColor = SystemColors.GradientActiveCaption;
            area.AxisX.LineColor = Color.FromArgb(64, 64, 64, 64);
            area.AxisX.MajorGrid.LineColor = Color.FromArgb(64, 64, 64, 64);
            area.AxisY.LineColor = Color.FromArgb(64, 64, 64, 64);
            area.AxisY.MajorGrid.LineColor = Color.FromArgb(64, 64, 64, 64);
            area.BackColor = Color.FromArgb(64, 165, 191, 228);
            area.BackGradientStyle = GradientStyle.TopBottom;
            area.BackSecondaryColor = Color.White;
            area.BorderColor = Color.FromArgb(64, 64, 64, 64);
            area.ShadowColor = Color.Transparent;
            area.AxisX.MajorTickMark.Enabled = false;
            area.AxisY.MajorTickMark.Enabled = false;
            area.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.DashDotDot;
            area.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.DashDotDot;
            area.AxisX.MajorGrid.Enabled = true;
            area.AxisY.MajorGrid.Enabled = true;
            area.AxisY.IsReversed = true;
            chart.BackGradientStyle = GradientStyle.VerticalCenter;
            area.AxisX.Title = "x";
            area.AxisX.TitleFont = new Font("宋体", 10f, FontStyle.Regular);
            area.AxisX.TitleAlignment = StringAlignment.Near;
            area.AxisX.Maximum = 255.0;
            area.AxisX.Minimum = 0.0;
            area.AxisY.Maximum = 10.0;
            area.AxisX2.Enabled = AxisEnabled.False;
            // With range 0–255 and interval 51, the range divides exactly into five steps: 0, 51,
            // 102, 153, 204 and 255.
            area.AxisX.Interval = 51.0;
            area.AxisY.Interval = 2.0;

            Dictionary<int, List<Velocity>> dictionary = new Dictionary<int, List<Velocity>>();
            for (int i = 0; i < 1; i++)
            {
                List<Velocity> list = new List<Velocity>();
                // X runs 1 to 259, so the last four points (256–259) lie past the axis maximum of
                // 255.
                for (int x = 1; x < 260; x++)
                {
                    list.Add(new Velocity { X = x, Y = float.NaN });
                }
                list = list.OrderBy(p => p.Y).ToList();
                dictionary.Add(i, list);
            }

            for (int index = 0; index < dictionary.Count; index++)
            {
                Series series = new Series();
                series.BackGradientStyle = GradientStyle.DiagonalRight;
                series.BorderColor = Color.Black;
                series.LegendText = "反射强度(r = Sr/So)";
                series.BorderWidth = 1;
                series.ChartType = SeriesChartType.Line;
                chart.Series.Add(series);
                chart.Series[0].Legend = ResourceString(39378);
                foreach (Velocity velocity in dictionary[index])
                {
                    chart.Series[index].Points.AddXY(velocity.X, velocity.Y);
                }
                chart.Series[index].LabelAngle = 10;
            }
        }

        /// <summary>
        /// Appends a line series named name, colored sColor, with one point per element of
        /// velocity, in array order; mode only affects the legend text. A null array throws
        /// NullReferenceException at points.Length, and an empty array leaves the series without
        /// points.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void addSeries(Chart chart, string name, Color sColor, int mode, Velocity[] velocity)
        {
            // The series name is what later lookups use; adding a second series with a name
            // already in the chart's series collection throws ArgumentException.
            Series series = new Series(name);
            // The legend name is the series name followed by the string for resource id 7578.
            series.Legend = name + ResourceString(7578);
            series.LegendText = ChartTransTool.transNameC(name, mode);
            series.BackGradientStyle = GradientStyle.DiagonalRight;
            series.BorderColor = Color.Black;
            series.ChartType = SeriesChartType.Line;
            series.Color = sColor;
            chart.Series.Add(series);
            Velocity[] points = velocity;
            for (int i = 0; i < points.Length; i++)
            {
                Velocity point = points[i];
                // IndexOf(name) is looked up again for every point; it always resolves to the
                // series added above, because names within the collection are unique.
                chart.Series[chart.Series.IndexOf(name)].Points.AddXY(point.X, point.Y);
            }
            chart.Series[chart.Series.IndexOf(name)].LabelAngle = 10;
        }

        /// <summary>
        /// Adds LegendCount new default legends; a LegendCount of zero or less adds none. Throws
        /// InvalidCastException if chart is not a Chart.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddLengend(object chart, int LegendCount)
        {
            for (int i = 0; i < LegendCount; i++)
            {
                ((Chart)chart).Legends.Add(new Legend());
            }
        }

        /// <summary>
        /// Builds a title from titleText, which must be a string, and position, which must be an
        /// ElementPosition, and appends it to the chart's titles.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddTitle(object chart, Color foreColor, object titleText, object position)
        {
            Title title = new Title();
            title.Text = (string)titleText;
            title.ForeColor = foreColor;
            title.Position = (ElementPosition)position;
            // Auto is switched on after the explicit position has been assigned, so the chart can
            // place the title itself instead of using those coordinates.
            title.Position.Auto = true;
            ((Chart)chart).Titles.Add(title);
        }

        /// <summary>
        /// Assigns positions[i] to Legends[i] for each position, in order; legends beyond the
        /// array's length are not touched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetLegendPosition(object chart, object elementPosition)
        {
            Chart target = (Chart)chart;
            // An ElementPosition[] passed as object casts to object[] through array covariance, so
            // callers may pass typed arrays.
            object[] positions = (object[])elementPosition;
            // This is an all-or-nothing check: with three legends and four positions, no legend is
            // moved at all.
            if (target.Legends.Count < positions.Length)
            {
                return;
            }
            for (int i = 0; i < positions.Length; i++)
            {
                target.Legends[i].Position = (ElementPosition)positions[i];
            }
        }

        /// <summary>
        /// Sets the position of the first chart area only; other chart areas keep their layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetChartAreaPosition(object chart, object elePosition)
        {
            ((Chart)chart).ChartAreas[0].Position = (ElementPosition)elePosition;
        }

        /// <summary>
        /// Returns the string that the called routine yields for the given numeric id; each id used
        /// in this class is passed through unchanged.
        /// </summary>
        private static string ResourceString(int id)
        {
            return btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(id);
        }
    }
}
