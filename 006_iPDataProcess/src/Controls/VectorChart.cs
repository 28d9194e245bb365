/*
 * Shows velocity vectors (speed in m/s against direction) from the latest DataOutPut in a polar
 * chart inside a dockable window. A context menu chooses which velocity/direction pair is plotted.
 * A brateZaManager pushes new output through OnDataOutPutChange. The handler stores it in data,
 * lets TsmiInit set which menu items are shown from the manager's CacuType, and then has
 * chartValueChange rebuild the series. tsmiCheck is the state these steps share: TsmiInit and the
 * menu click handler set it, and chartValueChange reads it to pick the fields to plot, drawing an
 * empty polar chart when it is null.
 */
using FCollector.Controls;
using iPCollector;
using iPCollector.DataStruct;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
namespace iPDataProcess.Controls
{
    /// <summary>
    /// Dockable window that hosts the chart; InitializeComponent sets HideOnClose, and hiding the
    /// window is reported through ChangeMenuView.
    /// </summary>
    public class VectorChart : BaseWindow
    {
        /// <summary>
        /// Source of output updates and of extractSet.CacuType, which decides the visible menu
        /// items; it stays null when only the parameterless constructor runs.
        /// </summary>
        private brateZaManager bratezaManager;
        /// <summary>
        /// Menu item whose velocity/direction pair is plotted; null means nothing is selected and
        /// chartValueChange draws an empty chart.
        /// </summary>
        private ToolStripMenuItem tsmiCheck;
        #region Delegate
        /// <summary>
        /// Owner-supplied delegate, invoked each time the window becomes hidden.
        /// </summary>
        public MethodInvoker ChangeMenuView;
        #endregion
        /// <summary>
        /// Latest output being plotted; it is replaced as a whole on each manager update, and each
        /// entry of resultData becomes one vector.
        /// </summary>
        public DataOutPut data = new DataOutPut(true);

        private IContainer components;
        private ContextMenuStrip cmsRadarChart;
        private ToolStripMenuItem tsmiVel0;
        private ToolStripMenuItem tsmiVel0_2;
        private ToolStripMenuItem tsmiVel0_4;
        private ToolStripMenuItem tsmiVel0_5;
        private ToolStripMenuItem tsmiVel0_6;
        private ToolStripMenuItem tsmiVel0_8;
        private ToolStripMenuItem tsmiVel;
        private ToolStripMenuItem tsmiPingAvgVel;
        private ToolStripMenuItem tsmiShipVel;
        private Chart chartVector;

        public VectorChart()
        {
            // InitializeComponent creates chartVector and the menu items, so it must run before
            // ChartInit restyles the chart and before the Checked assignment below.
            InitializeComponent();
            ChartInit();

            // The default selection is the ping-average vector, which is also the fallback
            // TsmiInit picks when a checked item gets hidden.
            tsmiPingAvgVel.Checked = true;
            tsmiCheck = tsmiPingAvgVel;
        }

        public VectorChart(brateZaManager manager) : this()
        {
            bratezaManager = manager;
            // From here on, every DataOutPut change raised by the manager replaces data and
            // redraws this chart.
            bratezaManager.OnDataOutPutChange += vectorChart_OnCurLineChange;
        }
        #region 事件
        public void vectorChart_OnCurLineChange(DataOutPut data)
        {
            // The manager may raise the event off the UI thread, so once the handle exists Invoke
            // runs the update synchronously on the UI thread. Before that there is no window to
            // marshal to, so the same steps run on the calling thread. data is assigned first
            // because chartValueChange reads it.
            if (IsHandleCreated)
            {
                Invoke(new EventHandler((object sender, EventArgs e) => 
                {
                    this.data = data;
                    TsmiInit();
                    chartValueChange();
                }));
            }
            else
            {
                this.data = data;
                TsmiInit();
                chartValueChange();
            }
        }
        private void chartVector_MouseUp(object sender, MouseEventArgs e)
        {
            // On each right-button release, recomputes item visibility and the fallback selection
            // so the menu matches the current CacuType.
            if (e.Button == MouseButtons.Right)
            {
                TsmiInit();
            }
        }
        private void tsmiVel_Click(object sender, EventArgs e)
        {
            // Treats the menu as a single-choice group that can be emptied: the clicked item
            // toggles and every other item is unchecked, so at most one stays checked. Example:
            // with PingAvgVel checked, clicking Vel checks Vel; clicking Vel again leaves nothing
            // checked and tsmiCheck null. The cast relies on every menu entry being a
            // ToolStripMenuItem, as InitializeComponent builds it.
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            for (int i = 0; i < cmsRadarChart.Items.Count; i++)
            {
                ToolStripMenuItem tsmitem = (ToolStripMenuItem)cmsRadarChart.Items[i];
                if (tsmitem == tsmi)
                {
                    tsmi.Checked = !tsmi.Checked;
                }
                else
                {
                    tsmitem.Checked = false;
                }
            }
            tsmiCheck = tsmi;
            if (!tsmi.Checked)
            {
                tsmiCheck = null;
            }
            chartValueChange();
        }
        #endregion

        #region Private 方法
        /// <summary>
        /// In a polar chart the X axis is the angle, so grid lines and labels every 90 give four
        /// spokes. Y, the radius, keeps its grid but hides labels and tick marks. The dotted grid
        /// from InitializeComponent becomes solid, and the size is fixed at 500x350.
        /// </summary>
        private void ChartInit()
        {
            #region chart

            chartVector.BackColor = Color.Transparent;
            chartVector.ChartAreas[0].BackColor = Color.Transparent;
            chartVector.ChartAreas[0].BorderColor = Color.Transparent;
            chartVector.ChartAreas[0].AxisX.MajorGrid.Enabled = true;
            chartVector.ChartAreas[0].AxisX.MajorGrid.Interval = 90;
            chartVector.ChartAreas[0].AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Solid;
            chartVector.ChartAreas[0].AxisY.MajorGrid.Enabled = true;
            chartVector.ChartAreas[0].AxisY.MajorTickMark.Enabled = false;
            chartVector.ChartAreas[0].AxisY.LabelStyle.Enabled = false;
            chartVector.ChartAreas[0].AxisY.LineDashStyle = ChartDashStyle.NotSet;
            chartVector.ChartAreas[0].AxisX.LabelStyle.Interval = 90;
            chartVector.Width = 500;
            chartVector.Height = 350;
            #endregion
        }
        /// <summary>
        /// Shows the speed items that match extractSet.CacuType. Type 0 shows only Vel0_5, type 1
        /// shows Vel0_2, Vel0_6 and Vel0_8, and type 2 adds Vel0_4. Vel0, Vel, PingAvgVel and
        /// ShipVel are never hidden here, and any other CacuType leaves visibility as it was.
        /// </summary>
        private void TsmiInit()
        {
            #region 更新下拉菜单的显隐性
            if (bratezaManager.extractSet.CacuType == 0)
            {
                tsmiVel0_2.Visible = false;
                tsmiVel0_4.Visible = false;
                tsmiVel0_5.Visible = true;
                tsmiVel0_6.Visible = false;
                tsmiVel0_8.Visible = false;
            }
            else if (bratezaManager.extractSet.CacuType == 1)
            {
                tsmiVel0_2.Visible = true;
                tsmiVel0_4.Visible = false;
                tsmiVel0_5.Visible = false;
                tsmiVel0_6.Visible = true;
                tsmiVel0_8.Visible = true;
            }
            else if (bratezaManager.extractSet.CacuType == 2)
            {
                tsmiVel0_2.Visible = true;
                tsmiVel0_4.Visible = true;
                tsmiVel0_5.Visible = false;
                tsmiVel0_6.Visible = true;
                tsmiVel0_8.Visible = true;
            }
            #endregion

            // Re-derives tsmiCheck from the checked items; if none is checked, tsmiCheck keeps its
            // value. Available reflects the Visible values just set, so a checked item that became
            // hidden is unchecked and the selection falls back to PingAvgVel. Example: with Vel0_4
            // checked and CacuType changing to 1, Vel0_4 is hidden and unchecked, and PingAvgVel
            // becomes checked.
            for (int i = 0; i < cmsRadarChart.Items.Count; i++)
            {
                ToolStripMenuItem tsmitem = (ToolStripMenuItem)cmsRadarChart.Items[i];
                if (tsmitem.Available)
                {
                    if (tsmitem.Checked)
                    {
                        tsmiCheck = tsmitem;
                    }
                }
                else
                {
                    if (tsmitem.Checked)
                    {
                        tsmitem.Checked = false;
                        tsmiPingAvgVel.Checked = true;
                        tsmiCheck = tsmiPingAvgVel;
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds the chart from scratch on every call; Series.Clear drops the previous vectors
        /// so nothing accumulates between updates.
        /// </summary>
        private void chartValueChange()
        {

            chartVector.Series.Clear();
            // With no selection or no records, one polar series holding a single empty point is
            // added, as in the designer's initial state, so the polar grid is still drawn; the
            // title is removed.
            if (tsmiCheck == null || data.resultData.Count <= 0)
            {
                chartVector.Series.Add(new Series());
                chartVector.Titles.Clear();
                DataPoint dataPoint = new DataPoint();
                chartVector.Series[0].Points.Add(dataPoint);
                chartVector.Series[0].Points[0].IsEmpty = true;
                chartVector.Series[0].ChartType = SeriesChartType.Polar;
                return;
            }

            string strTitle = "";
            // One series holds every vector. The selected item is matched by Name, and that
            // decides which pair of resultData fields is plotted.
            Series series = new Series();
            chartVector.Series.Add(series);
            series.XValueType = ChartValueType.Int32;
            series.ChartType = SeriesChartType.Polar;
            series.Color = Color.FromArgb(65, 140, 240);
            series.BorderWidth = 2;
            if (tsmiVel0.Name == tsmiCheck.Name)//vel0
            {
                strTitle = Properties.Resources.strVel0;
                // Each record adds two points: the origin at index 2i and the tip (angle dir,
                // radius vel) at 2i+1. The polar line therefore runs from the center out to each
                // tip and back. Speed is rounded to 3 decimals and direction to 2. For
                // Vel0=1.23456 and Dir0=45.678, the tip is (45.68, 1.235), and its tooltip joins
                // strVel1, "1.235 m/s;", strDir1 and "45.68".
                for (int i = 0; i < data.resultData.Count; i++)
                {
                    double vel = Math.Round(data.resultData[i].Vel0,3);
                    double dir = Math.Round(data.resultData[i].Dir0,2);
                    series.Points.AddXY(0, 0);
                    series.Points.AddXY(dir,vel);
                    // Only the tip point carries the tooltip text, which
                    // chartVector_GetToolTipText reads back.
                    series.Points[i * 2 + 1].ToolTip = Properties.Resources.strVel1 + vel.ToString() + " m/s;" + Properties.Resources.strDir1 + dir.ToString();
                    series.Points[i].Label = "";
                    series.Points[i + 1].Label = "";
                }
            }
            else if (tsmiVel0_2.Name == tsmiCheck.Name)//vel0_2
            {
                // Same two-points-per-record pattern as above; only the field pair and the title
                // resource differ.
                strTitle = Properties.Resources.strVel0_2;
                for (int i = 0; i < data.resultData.Count; i++)
                {
                    double vel = Math.Round(data.resultData[i].Vel0_2,3);
                    double dir = Math.Round(data.resultData[i].Dir0_2,2);
                    series.Points.AddXY(0, 0);
                    series.Points.AddXY(dir,vel);
                    series.Points[i * 2 + 1].ToolTip = Properties.Resources.strVel1 + vel.ToString() + " m/s;" + Properties.Resources.strDir1 + dir.ToString();
                    series.Points[i].Label = "";
                    series.Points[i + 1].Label = "";
                }
            }
            else if (tsmiVel0_4.Name == tsmiCheck.Name)//vel0_4
            {
                strTitle = Properties.Resources.strVel0_4;
                for (int i = 0; i < data.resultData.Count; i++)
                {
                    double vel = Math.Round(data.resultData[i].Vel0_4,3);
                    double dir = Math.Round(data.resultData[i].Dir0_4,2);
                    series.Points.AddXY(0, 0);
                    series.Points.AddXY(dir,vel);
                    series.Points[i * 2 + 1].ToolTip = Properties.Resources.strVel1 + vel.ToString() + " m/s;" + Properties.Resources.strDir1 + dir.ToString();
                    series.Points[i].Label = "";
                    series.Points[i + 1].Label = "";
                }
            }
            else if (tsmiVel0_5.Name == tsmiCheck.Name)//vel0_5
            {
                strTitle = Properties.Resources.strVel0_5;
                for (int i = 0; i < data.resultData.Count; i++)
                {
                    double vel = Math.Round(data.resultData[i].Vel0_5,3);
                    double dir = Math.Round(data.resultData[i].Dir0_5,2);
                    series.Points.AddXY(0, 0);
                    series.Points.AddXY(dir,vel);
                    series.Points[i * 2 + 1].ToolTip = Properties.Resources.strVel1 + vel.ToString() + " m/s;" + Properties.Resources.strDir1 + dir.ToString();
                    series.Points[i].Label = "";
                    series.Points[i + 1].Label = "";
                }
            }
            else if (tsmiVel0_6.Name == tsmiCheck.Name)//vel0_6
            {
                strTitle = Properties.Resources.strVel0_6;
                for (int i = 0; i < data.resultData.Count; i++)
                {
                    double vel = Math.Round(data.resultData[i].Vel0_6,3);
                    double dir = Math.Round(data.resultData[i].Dir0_6,2);
                    series.Points.AddXY(0, 0);
                    series.Points.AddXY(dir,vel);
                    series.Points[i * 2 + 1].ToolTip = Properties.Resources.strVel1 + vel.ToString() + " m/s;" + Properties.Resources.strDir1 + dir.ToString();
                    series.Points[i].Label = "";
                    series.Points[i + 1].Label = "";
                }
            }
            else if (tsmiVel0_8.Name == tsmiCheck.Name)//vel0_8
            {
                strTitle = Properties.Resources.strVel0_8;
                for (int i = 0; i < data.resultData.Count; i++)
                {
                    double vel = Math.Round(data.resultData[i].Vel0_8,3);
                    double dir = Math.Round(data.resultData[i].Dir0_8,2);
                    series.Points.AddXY(0, 0);
                    series.Points.AddXY(dir,vel);
                    series.Points[i * 2 + 1].ToolTip = Properties.Resources.strVel1 + vel.ToString() + " m/s;" + Properties.Resources.strDir1 + dir.ToString();
                    series.Points[i].Label = "";
                    series.Points[i + 1].Label = "";
                }
            }
            else if (tsmiVel.Name == tsmiCheck.Name)//vel
            {
                strTitle = Properties.Resources.strVel;
                for (int i = 0; i < data.resultData.Count; i++)
                {
                    double vel = Math.Round(data.resultData[i].Vel, 3);
                    double dir = Math.Round(data.resultData[i].Dir, 2);
                    series.Points.AddXY(0, 0);
                    series.Points.AddXY(dir,vel);
                    series.Points[i * 2 + 1].ToolTip = Properties.Resources.strVel1 + vel.ToString() + " m/s;" + Properties.Resources.strDir1 + dir.ToString();
                    series.Points[i].Label = "";
                    series.Points[i + 1].Label = "";
                }
            }
            else if (tsmiPingAvgVel.Name == tsmiCheck.Name)//PingAvgVel
            {
                strTitle = Properties.Resources.strPingAvgVel;
                for (int i = 0; i < data.resultData.Count; i++)
                {
                    double vel = Math.Round(data.resultData[i].PingAvgVel,3);
                    double dir = Math.Round(data.resultData[i].PingAvgDir,2);
                    series.Points.AddXY(0, 0);
                    series.Points.AddXY(dir,vel);
                    series.Points[i * 2 + 1].ToolTip = Properties.Resources.strVel1 + vel.ToString() + " m/s;" + Properties.Resources.strDir1 + dir.ToString();
                    series.Points[i].Label = "";
                    series.Points[i + 1].Label = "";
                }
            }
            else if (tsmiShipVel.Name == tsmiCheck.Name)//ShipVel
            {
                strTitle = Properties.Resources.strShipVel;
                for (int i = 0; i < data.resultData.Count; i++)
                {
                    double vel = Math.Round(data.resultData[i].ShipVel,3);
                    double dir = Math.Round(data.resultData[i].ShipDir,2);
                    series.Points.AddXY(0, 0);
                    series.Points.AddXY(dir,vel);
                    series.Points[i * 2 + 1].ToolTip = Properties.Resources.strVel1 + vel.ToString() + " m/s;" + Properties.Resources.strDir1 + dir.ToString();
                    series.Points[i].Label = "";
                    series.Points[i + 1].Label = "";
                }
            }
            // Runs for every selection; if no branch matches tsmiCheck, the series stays empty and
            // an empty title is added.
            chartVector.Titles.Clear();
            chartVector.Titles.Add(strTitle);
        }
        private void VectorChart_DockStateChanged(object sender, EventArgs e)
        {
            // Hiding, which includes closing because HideOnClose is set, invokes ChangeMenuView
            // each time.
            if (this.IsHidden)
            {
                ChangeMenuView();
            }
        }

        private void chartVector_GetToolTipText(object sender, ToolTipEventArgs e)
        {
            HitTestResult result;
            // A tooltip is supplied only when the element under the cursor is reported as the axis
            // or its tick marks. A second hit test, restricted to data points at the same
            // position, finds the point there and shows its stored ToolTip; origin points have
            // none set.
            switch (e.HitTestResult.ChartElementType)
            {
                case ChartElementType.Axis:
                case ChartElementType.TickMarks:
                    result = chartVector.HitTest(e.X, e.Y, ChartElementType.DataPoint);
                    if (result.ChartElementType == ChartElementType.DataPoint)
                    {
                        e.Text = result.Series.Points[result.PointIndex].ToolTip;
                    }
                    break;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // components owns cmsRadarChart, so disposing it also releases the context menu.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds nine menu items in the order the selection loops walk, all sharing tsmiVel_Click,
        /// and a chart with one polar series holding one empty point, wired to the tooltip and
        /// mouse-up handlers; texts and layout come from the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VectorChart));
            ChartArea chartArea1 = new ChartArea();
            Series series1 = new Series();
            DataPoint dataPoint1 = new DataPoint(0D, 0D);
            this.cmsRadarChart = new ContextMenuStrip(this.components);
            this.tsmiVel0 = new ToolStripMenuItem();
            this.tsmiVel0_2 = new ToolStripMenuItem();
            this.tsmiVel0_4 = new ToolStripMenuItem();
            this.tsmiVel0_5 = new ToolStripMenuItem();
            this.tsmiVel0_6 = new ToolStripMenuItem();
            this.tsmiVel0_8 = new ToolStripMenuItem();
            this.tsmiVel = new ToolStripMenuItem();
            this.tsmiPingAvgVel = new ToolStripMenuItem();
            this.tsmiShipVel = new ToolStripMenuItem();
            this.chartVector = new Chart();
            this.cmsRadarChart.SuspendLayout();
            ((ISupportInitialize)(this.chartVector)).BeginInit();
            this.SuspendLayout();
            // 
            // cmsRadarChart
            // 
            this.cmsRadarChart.Items.AddRange(new ToolStripItem[] {
            this.tsmiVel0,
            this.tsmiVel0_2,
            this.tsmiVel0_4,
            this.tsmiVel0_5,
            this.tsmiVel0_6,
            this.tsmiVel0_8,
            this.tsmiVel,
            this.tsmiPingAvgVel,
            this.tsmiShipVel});
            this.cmsRadarChart.Name = "cmsRadarChart";
            resources.ApplyResources(this.cmsRadarChart, "cmsRadarChart");
            // 
            // tsmiVel0
            // 
            this.tsmiVel0.Name = "tsmiVel0";
            resources.ApplyResources(this.tsmiVel0, "tsmiVel0");
            this.tsmiVel0.Click += new EventHandler(this.tsmiVel_Click);
            // 
            // tsmiVel0_2
            // 
            this.tsmiVel0_2.Name = "tsmiVel0_2";
            resources.ApplyResources(this.tsmiVel0_2, "tsmiVel0_2");
            this.tsmiVel0_2.Click += new EventHandler(this.tsmiVel_Click);
            // 
            // tsmiVel0_4
            // 
            this.tsmiVel0_4.Name = "tsmiVel0_4";
            resources.ApplyResources(this.tsmiVel0_4, "tsmiVel0_4");
            this.tsmiVel0_4.Click += new EventHandler(this.tsmiVel_Click);
            // 
            // tsmiVel0_5
            // 
            this.tsmiVel0_5.Name = "tsmiVel0_5";
            resources.ApplyResources(this.tsmiVel0_5, "tsmiVel0_5");
            this.tsmiVel0_5.Click += new EventHandler(this.tsmiVel_Click);
            // 
            // tsmiVel0_6
            // 
            this.tsmiVel0_6.Name = "tsmiVel0_6";
            resources.ApplyResources(this.tsmiVel0_6, "tsmiVel0_6");
            this.tsmiVel0_6.Click += new EventHandler(this.tsmiVel_Click);
            // 
            // tsmiVel0_8
            // 
            this.tsmiVel0_8.Name = "tsmiVel0_8";
            resources.ApplyResources(this.tsmiVel0_8, "tsmiVel0_8");
            this.tsmiVel0_8.Click += new EventHandler(this.tsmiVel_Click);
            // 
            // tsmiVel
            // 
            this.tsmiVel.Name = "tsmiVel";
            resources.ApplyResources(this.tsmiVel, "tsmiVel");
            this.tsmiVel.Click += new EventHandler(this.tsmiVel_Click);
            // 
            // tsmiPingAvgVel
            // 
            this.tsmiPingAvgVel.Name = "tsmiPingAvgVel";
            resources.ApplyResources(this.tsmiPingAvgVel, "tsmiPingAvgVel");
            this.tsmiPingAvgVel.Click += new EventHandler(this.tsmiVel_Click);
            // 
            // tsmiShipVel
            // 
            this.tsmiShipVel.Name = "tsmiShipVel";
            resources.ApplyResources(this.tsmiShipVel, "tsmiShipVel");
            this.tsmiShipVel.Click += new EventHandler(this.tsmiVel_Click);
            // 
            // chartVector
            // 
            this.chartVector.BackColor = Color.Transparent;
            chartArea1.AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
            chartArea1.AxisX.MajorGrid.LineColor = Color.Gray;
            chartArea1.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisX.MajorTickMark.Enabled = false;
            chartArea1.AxisX.MinorTickMark.Enabled = true;
            chartArea1.AxisY.IntervalAutoMode = IntervalAutoMode.VariableCount;
            chartArea1.AxisY.MajorGrid.LineColor = Color.Gray;
            chartArea1.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisY.MajorTickMark.TickMarkStyle = TickMarkStyle.None;
            chartArea1.Name = "ChartArea1";
            this.chartVector.ChartAreas.Add(chartArea1);
            this.chartVector.ContextMenuStrip = this.cmsRadarChart;
            resources.ApplyResources(this.chartVector, "chartVector");
            this.chartVector.Name = "chartVector";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = SeriesChartType.Polar;
            series1.Name = "Series1";
            dataPoint1.IsEmpty = true;
            series1.Points.Add(dataPoint1);
            this.chartVector.Series.Add(series1);
            this.chartVector.GetToolTipText += new EventHandler<ToolTipEventArgs>(this.chartVector_GetToolTipText);
            this.chartVector.MouseUp += new MouseEventHandler(this.chartVector_MouseUp);
            // 
            // VectorChart
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.chartVector);
            this.HideOnClose = true;
            this.Name = "VectorChart";
            this.ShowIcon = false;
            this.DockStateChanged += new EventHandler(this.VectorChart_DockStateChanged);
            this.cmsRadarChart.ResumeLayout(false);
            ((ISupportInitialize)(this.chartVector)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
