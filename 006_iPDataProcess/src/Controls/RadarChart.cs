/*
 * Shows, in a dockable window, a radar chart of how the direction values in the current output
 * data spread over 16 compass sectors. A context menu picks which direction field is binned. The
 * manager's data-change event reaches radarChart_OnCurLineChange, which stores the data, runs
 * TsmiInit to match menu visibility to the manager's calculation type, and then runs
 * chartValueChange to rebuild the points. The field tsmiCheck holds the selected menu item and is
 * shared by TsmiInit, the click handler and the redraw. Releasing the right mouse button on the
 * chart re-runs TsmiInit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using iPDataProcess.Properties;
using iPCollector.DataStruct;
using FCollector.Controls;

namespace iPDataProcess.Controls
{
    public class RadarChart : BaseWindow
    {
        /// <summary>
        /// Assigned only by the manager constructor; TsmiInit reads extractSet.CacuType from it, so
        /// that method needs this field set.
        /// </summary>
        private iPCollector.DataStruct.brateZaManager bratezaManager;
        /// <summary>
        /// The checked menu item, whose Name selects the direction field and legend text; null
        /// means nothing is selected and the chart shows a single empty point.
        /// </summary>
        private ToolStripMenuItem tsmiCheck;
        /// <summary>
        /// Called with no null check when a dock state change leaves the window hidden, so it must
        /// be assigned before that can happen.
        /// </summary>
        public MethodInvoker ChangeMenuView;
        /// <summary>
        /// Output data whose resultData entries are binned by chartValueChange.
        /// </summary>
        public iPCollector.DataStruct.DataOutPut data;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartRadar;
        private System.Windows.Forms.ContextMenuStrip cmsRadarChart;
        private System.Windows.Forms.ToolStripMenuItem tsmiVel0;
        private System.Windows.Forms.ToolStripMenuItem tsmiVel0_2;
        private System.Windows.Forms.ToolStripMenuItem tsmiVel0_4;
        private System.Windows.Forms.ToolStripMenuItem tsmiVel0_5;
        private System.Windows.Forms.ToolStripMenuItem tsmiVel0_6;
        private System.Windows.Forms.ToolStripMenuItem tsmiVel0_8;
        private System.Windows.Forms.ToolStripMenuItem tsmiVel;
        private System.Windows.Forms.ToolStripMenuItem tsmiPingAvgVel;
        private System.Windows.Forms.ToolStripMenuItem tsmiShipVel;

        /// <summary>
        /// Checks Ping average direction at start, so the first redraw already has a selection.
        /// </summary>
        public RadarChart()
        {
            // Assigned before any redraw so chartValueChange can read resultData.
            data = new DataOutPut(true);
            InitializeComponent();
            ChartInit();
            tsmiPingAvgVel.Checked = true;
            tsmiCheck = tsmiPingAvgVel;
        }

        /// <summary>
        /// Chains to the default constructor so the menu and chart exist before the subscription;
        /// from then on every data change from the manager redraws the chart.
        /// </summary>
        public RadarChart(iPCollector.DataStruct.brateZaManager manager) : this()
        {
            bratezaManager = manager;
            bratezaManager.OnDataOutPutChange += radarChart_OnCurLineChange;
        }

        /// <summary>
        /// 初始化图表样式
        /// </summary>
        private void ChartInit()
        {
            chartRadar.BackColor = Color.Transparent;//表格无色
            chartRadar.ChartAreas[0].BackColor = Color.Transparent;
            chartRadar.ChartAreas[0].BorderColor = Color.Transparent;
            chartRadar.ChartAreas[0].AxisX.MajorGrid.Enabled = true;
            chartRadar.ChartAreas[0].AxisY.MajorGrid.Enabled = true;
            chartRadar.ChartAreas[0].AxisY.MajorTickMark.Enabled = false;
            chartRadar.ChartAreas[0].AxisY.LabelStyle.Enabled = true;//显示y轴的数轴说明
            chartRadar.ChartAreas[0].AxisY.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.NotSet;//不显示Y轴
            chartRadar.ChartAreas[0].AxisY.LabelStyle.Format = "#.###";//数值精确度，短粗体线上的值
            chartRadar.Series[0].Label = "RLabel";
            Legend legend = new Legend();
            legend.BackColor = Color.Transparent;
            chartRadar.Legends.Add(legend);
            legend.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
            legend.Alignment = System.Drawing.StringAlignment.Center;
            chartRadar.Series[0].XValueType = ChartValueType.String;//初始化主数据库表格的数据类型
            chartRadar.Series[0].ChartType = SeriesChartType.Radar;
            chartRadar.Series[0]["CustomProperty1"] = "CustomValue1";
            chartRadar.Series[0]["CustomProperty2"] = "CustomValue2";
            // An interval of 1 keeps a label on each of the 16 sector spokes.
            chartRadar.ChartAreas[0].AxisX.LabelStyle.Interval = 1d;
            chartRadar.Series[0].ChartType = SeriesChartType.Radar;
            chartRadar.Series[0].BorderWidth = 3;
            chartRadar.Width = 500;
            chartRadar.Height = 350;
        }

        /// <summary>
        /// With a handle, Invoke runs the update on the control's thread and blocks the caller
        /// until it finishes; without one, Invoke cannot be used, so the same steps run directly.
        /// TsmiInit must run before chartValueChange so that tsmiCheck is corrected for the current
        /// calculation type before the data is binned.
        /// </summary>
        public void radarChart_OnCurLineChange(DataOutPut data)
        {
            if (this.IsHandleCreated)
            {
                this.Invoke((EventHandler)(delegate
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

        /// <summary>
        /// Shared by all nine menu items, so they act as a radio group that can also be cleared:
        /// clicking the checked item unchecks it, which sets tsmiCheck to null and empties the
        /// chart. The casts need every item in the strip to be a ToolStripMenuItem.
        /// </summary>
        private void tsmiVel_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmiSender = (ToolStripMenuItem)sender;
            for (int i = 0; i < this.cmsRadarChart.Items.Count; i++)
            {
                ToolStripMenuItem tsmiTemp = (ToolStripMenuItem)this.cmsRadarChart.Items[i];
                if (tsmiTemp == tsmiSender)
                {
                    tsmiTemp.Checked = !tsmiTemp.Checked;
                }
                else
                {
                    tsmiTemp.Checked = false;
                }
            }
            tsmiCheck = tsmiSender;
            if (!tsmiSender.Checked)
            {
                tsmiCheck = null;
            }
            chartValueChange();
        }

        /// <summary>
        /// Refreshes the menu visibility on a right-button release so that it matches the current
        /// calculation type.
        /// </summary>
        private void chartRadar_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TsmiInit();
            }
        }

        /// <summary>
        /// 菜单项显示初始化函数。根据算法类型设置各菜单项是否显示，并把不可用的选中项改为选中Ping平均流速
        /// </summary>
        private void TsmiInit()
        {
            // Type 0 shows only the 0.5 item; type 1 shows 0.2, 0.6 and 0.8; type 2 also shows
            // 0.4. Any other value leaves visibility as it was. The remaining four items are never
            // hidden here.
            switch (bratezaManager.extractSet.CacuType)
            {
                case 0:
                    tsmiVel0_2.Visible = false;
                    tsmiVel0_4.Visible = false;
                    tsmiVel0_5.Visible = true;
                    tsmiVel0_6.Visible = false;
                    tsmiVel0_8.Visible = false;
                    break;
                case 1:
                    tsmiVel0_2.Visible = true;
                    tsmiVel0_4.Visible = false;
                    tsmiVel0_5.Visible = false;
                    tsmiVel0_6.Visible = true;
                    tsmiVel0_8.Visible = true;
                    break;
                case 2:
                    tsmiVel0_2.Visible = true;
                    tsmiVel0_4.Visible = true;
                    tsmiVel0_5.Visible = false;
                    tsmiVel0_6.Visible = true;
                    tsmiVel0_8.Visible = true;
                    break;
            }
            // Available is used because it reflects the item's own setting even while the menu is
            // closed, when Visible would read false. A hidden checked item falls back to Ping
            // average. For example, if 0.5 was chosen under type 0 and the type becomes 1, then
            // tsmiVel0_5 is hidden and unchecked, and tsmiPingAvgVel is checked. If nothing is
            // checked, tsmiCheck keeps its prior value.
            for (int i = 0; i < this.cmsRadarChart.Items.Count; i++)
            {
                ToolStripMenuItem tsmiSender = (ToolStripMenuItem)this.cmsRadarChart.Items[i];
                if (!tsmiSender.Available && tsmiSender.Checked)
                {
                    tsmiSender.Checked = false;
                    tsmiPingAvgVel.Checked = true;
                    tsmiCheck = tsmiPingAvgVel;
                }
                else if (tsmiSender.Available && tsmiSender.Checked)
                {
                    tsmiCheck = tsmiSender;
                }
            }
        }

        /// <summary>
        /// Counts the entries per 22.5-degree sector for the selected direction field, converts the
        /// counts to fractions of all entries, binds them as 16 radar points and sets the legend,
        /// labels and tooltips.
        /// </summary>
        private void chartValueChange()
        {
            chartRadar.Series[0].Points.Clear();
            // A single empty point replaces the data and the legend text is cleared, both when
            // nothing is selected and when there is no data.
            if (this.tsmiCheck == null || data.resultData.Count <= 0)
            {
                DataPoint dpEmpty = new DataPoint();
                chartRadar.Series[0].Points.Add(dpEmpty);
                chartRadar.Series[0].Points[0].IsEmpty = true;
                chartRadar.Series[0].LegendText = "";
                return;
            }
            // Counts per sector. The total is stored as a double so the division below gives
            // fractions.
            int[] iThrNum = new int[16];
            double ThrNum = data.resultData.Count;
            //根据当前选择中的数据类型遍历data中的所有数据
            foreach (PostResultData pData in data.resultData)
            {
                // Stays 0 if the name matches none of the branches, which puts the entry in sector
                // 0.
                float dir = 0f;
                if (this.tsmiCheck.Name == "tsmiVel0")
                {
                    dir = pData.Dir0;
                }
                else if (this.tsmiCheck.Name == "tsmiVel0_2")
                {
                    dir = pData.Dir0_2;
                }
                else if (this.tsmiCheck.Name == "tsmiVel0_4")
                {
                    dir = pData.Dir0_4;
                }
                else if (this.tsmiCheck.Name == "tsmiVel0_5")
                {
                    dir = pData.Dir0_5;
                }
                else if (this.tsmiCheck.Name == "tsmiVel0_6")
                {
                    dir = pData.Dir0_6;
                }
                else if (this.tsmiCheck.Name == "tsmiVel0_8")
                {
                    dir = pData.Dir0_8;
                }
                else if (this.tsmiCheck.Name == "tsmiVel")
                {
                    dir = pData.Dir;
                }
                else if (this.tsmiCheck.Name == "tsmiPingAvgVel")
                {
                    dir = pData.PingAvgDir;
                }
                else if (this.tsmiCheck.Name == "tsmiShipVel")
                {
                    dir = pData.ShipDir;
                }

                // Sector 0 wraps around north. Because of the open ends, negative values and
                // values from 348.76 upward, including those above 360, all land here. Sector k
                // spans about 22.5k±11.25; for example, 100 falls in 78.76–101.25, which is index
                // 4. A value inside a 0.01 gap, such as 11.255, matches no branch: it is counted
                // in no sector but still counts in the total.
                if (dir >= 348.76 || dir <= 11.25)
                {
                    iThrNum[0]++;
                }
                else if (dir >= 11.26 && dir <= 33.75)
                {
                    iThrNum[1]++;
                }
                else if (dir >= 33.76 && dir <= 56.25)
                {
                    iThrNum[2]++;
                }
                else if (dir >= 56.26 && dir <= 78.75)
                {
                    iThrNum[3]++;
                }
                else if (dir >= 78.76 && dir <= 101.25)
                {
                    iThrNum[4]++;
                }
                else if (dir >= 101.26 && dir <= 123.75)
                {
                    iThrNum[5]++;
                }
                else if (dir >= 123.76 && dir <= 146.25)
                {
                    iThrNum[6]++;
                }
                else if (dir >= 146.26 && dir <= 168.75)
                {
                    iThrNum[7]++;
                }
                else if (dir >= 168.76 && dir <= 191.25)
                {
                    iThrNum[8]++;
                }
                else if (dir >= 191.26 && dir <= 213.75)
                {
                    iThrNum[9]++;
                }
                else if (dir >= 213.76 && dir <= 236.25)
                {
                    iThrNum[10]++;
                }
                else if (dir >= 236.26 && dir <= 258.75)
                {
                    iThrNum[11]++;
                }
                else if (dir >= 258.76 && dir <= 281.25)
                {
                    iThrNum[12]++;
                }
                else if (dir >= 281.26 && dir <= 303.75)
                {
                    iThrNum[13]++;
                }
                else if (dir >= 303.76 && dir <= 326.25)
                {
                    iThrNum[14]++;
                }
                else if (dir >= 326.26 && dir <= 348.75)
                {
                    iThrNum[15]++;
                }
            }

            //各区间数据所占的比例
            double[] xValue = new double[16];
            for (int i = 0; i < iThrNum.Length; i++)
            {
                // Rounded to four places; for example, 3 entries out of 8 gives 0.375. The
                // fractions can sum to less than 1 when values fall in gaps.
                xValue[i] = Math.Round(iThrNum[i] / ThrNum, 4);
            }
            // Sector names in index order, so Dir1 is index 0, centred on 0 degrees.
            string[] dir0Angle = new string[] { "Dir1", "Dir2",
                "Dir3", "Dir4", "Dir5", "Dir6",
                "Dir7", "Dir8", "Dir9", "Dir10",
                "Dir11", "Dir12", "Dir13", "Dir14",
                "Dir15", "Dir16" };
            // Replaces the series points with 16 points, taking their X labels from the names and
            // their Y values from the fractions.
            chartRadar.Series[0].Points.DataBindXY(dir0Angle, new System.Collections.IEnumerable[] { xValue });

            // The legend text is read from resources and keyed by the same item names as the field
            // selection above.
            if (this.tsmiCheck.Name == "tsmiVel0")
            {
                chartRadar.Series[0].LegendText = Resources.strVel0;
            }
            else if (this.tsmiCheck.Name == "tsmiVel0_2")
            {
                chartRadar.Series[0].LegendText = Resources.strVel0_2;
            }
            else if (this.tsmiCheck.Name == "tsmiVel0_4")
            {
                chartRadar.Series[0].LegendText = Resources.strVel0_4;
            }
            else if (this.tsmiCheck.Name == "tsmiVel0_5")
            {
                chartRadar.Series[0].LegendText = Resources.strVel0_5;
            }
            else if (this.tsmiCheck.Name == "tsmiVel0_6")
            {
                chartRadar.Series[0].LegendText = Resources.strVel0_6;
            }
            else if (this.tsmiCheck.Name == "tsmiVel0_8")
            {
                chartRadar.Series[0].LegendText = Resources.strVel0_8;
            }
            else if (this.tsmiCheck.Name == "tsmiVel")
            {
                chartRadar.Series[0].LegendText = Resources.strVel;
            }
            else if (this.tsmiCheck.Name == "tsmiPingAvgVel")
            {
                chartRadar.Series[0].LegendText = Resources.strPingAvgVel;
            }
            else if (this.tsmiCheck.Name == "tsmiShipVel")
            {
                chartRadar.Series[0].LegendText = Resources.strShipVel;
            }

            // Indexes dir0Angle and xValue by point position, so it relies on no series having
            // more than 16 points. The format "#.###" prints 0.375 as ".375" and a zero fraction
            // as an empty string.
            for (int i = 0; i < chartRadar.Series.Count; i++)
            {
                for (int j = 0; j < chartRadar.Series[i].Points.Count; j++)
                {
                    chartRadar.Series[i].Points[j].Label = "PointLabel";
                    chartRadar.Series[i].Points[j].ToolTip = dir0Angle[j] + "thrNumb:" + xValue[j].ToString("#.###");
                }
            }
        }

        /// <summary>
        /// Reacts only when the new dock state leaves the window hidden.
        /// </summary>
        private void RadarChart_DockStateChanged(object sender, EventArgs e)
        {
            if (IsHidden)
            {
                ChangeMenuView();
            }
        }

        /// <summary>
        /// Radar points lie on the axis spokes, so when the pointer is over an axis or tick mark, a
        /// second hit test at the same position looks for a data point and shows that point's
        /// tooltip.
        /// </summary>
        private void chartRadar_GetToolTipText(object sender, ToolTipEventArgs e)
        {
            switch (e.HitTestResult.ChartElementType)
            {
                case ChartElementType.Axis:
                case ChartElementType.TickMarks:
                    // hit test to align the tooltip with the data point   
                    HitTestResult result = chartRadar.HitTest(e.X, e.Y, ChartElementType.DataPoint);
                    // check to see if some data is hit   
                    if (result.ChartElementType == ChartElementType.DataPoint)
                        e.Text = result.Series.Points[result.PointIndex].ToolTip;
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All nine menu items share tsmiVel_Click, and cmsRadarChart is attached to the chart as
        /// its context menu. The designer series starts with one empty point, the same state that
        /// chartValueChange produces when there is nothing to show.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint1 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RadarChart));
            this.chartRadar = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.cmsRadarChart = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiVel0 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVel0_2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVel0_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVel0_5 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVel0_6 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVel0_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPingAvgVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShipVel = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.chartRadar)).BeginInit();
            this.cmsRadarChart.SuspendLayout();
            this.SuspendLayout();
            // 
            // chartRadar
            // 
            this.chartRadar.BackColor = System.Drawing.Color.Transparent;
            chartArea1.AxisX.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.Gray;
            chartArea1.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisX.MajorTickMark.Enabled = false;
            chartArea1.AxisX.MinorTickMark.Enabled = true;
            chartArea1.AxisY.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.Gray;
            chartArea1.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisY.MajorTickMark.TickMarkStyle = System.Windows.Forms.DataVisualization.Charting.TickMarkStyle.None;
            chartArea1.Name = "ChartArea1";
            this.chartRadar.ChartAreas.Add(chartArea1);
            this.chartRadar.ContextMenuStrip = this.cmsRadarChart;
            resources.ApplyResources(this.chartRadar, "chartRadar");
            this.chartRadar.Name = "chartRadar";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Radar;
            series1.Name = "Series1";
            dataPoint1.IsEmpty = true;
            series1.Points.Add(dataPoint1);
            this.chartRadar.Series.Add(series1);
            this.chartRadar.GetToolTipText += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ToolTipEventArgs>(this.chartRadar_GetToolTipText);
            this.chartRadar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chartRadar_MouseUp);
            // 
            // cmsRadarChart
            // 
            this.cmsRadarChart.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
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
            this.tsmiVel0.Click += new System.EventHandler(this.tsmiVel_Click);
            // 
            // tsmiVel0_2
            // 
            this.tsmiVel0_2.Name = "tsmiVel0_2";
            resources.ApplyResources(this.tsmiVel0_2, "tsmiVel0_2");
            this.tsmiVel0_2.Click += new System.EventHandler(this.tsmiVel_Click);
            // 
            // tsmiVel0_4
            // 
            this.tsmiVel0_4.Name = "tsmiVel0_4";
            resources.ApplyResources(this.tsmiVel0_4, "tsmiVel0_4");
            this.tsmiVel0_4.Click += new System.EventHandler(this.tsmiVel_Click);
            // 
            // tsmiVel0_5
            // 
            this.tsmiVel0_5.Name = "tsmiVel0_5";
            resources.ApplyResources(this.tsmiVel0_5, "tsmiVel0_5");
            this.tsmiVel0_5.Click += new System.EventHandler(this.tsmiVel_Click);
            // 
            // tsmiVel0_6
            // 
            this.tsmiVel0_6.Name = "tsmiVel0_6";
            resources.ApplyResources(this.tsmiVel0_6, "tsmiVel0_6");
            this.tsmiVel0_6.Click += new System.EventHandler(this.tsmiVel_Click);
            // 
            // tsmiVel0_8
            // 
            this.tsmiVel0_8.Name = "tsmiVel0_8";
            resources.ApplyResources(this.tsmiVel0_8, "tsmiVel0_8");
            this.tsmiVel0_8.Click += new System.EventHandler(this.tsmiVel_Click);
            // 
            // tsmiVel
            // 
            this.tsmiVel.Name = "tsmiVel";
            resources.ApplyResources(this.tsmiVel, "tsmiVel");
            this.tsmiVel.Click += new System.EventHandler(this.tsmiVel_Click);
            // 
            // tsmiPingAvgVel
            // 
            this.tsmiPingAvgVel.Name = "tsmiPingAvgVel";
            resources.ApplyResources(this.tsmiPingAvgVel, "tsmiPingAvgVel");
            this.tsmiPingAvgVel.Click += new System.EventHandler(this.tsmiVel_Click);
            // 
            // tsmiShipVel
            // 
            this.tsmiShipVel.Name = "tsmiShipVel";
            resources.ApplyResources(this.tsmiShipVel, "tsmiShipVel");
            this.tsmiShipVel.Click += new System.EventHandler(this.tsmiVel_Click);
            // 
            // RadarChart
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chartRadar);
            this.HideOnClose = true;
            this.Name = "RadarChart";
            this.ShowIcon = false;
            this.DockStateChanged += new System.EventHandler(this.RadarChart_DockStateChanged);
            ((System.ComponentModel.ISupportInitialize)(this.chartRadar)).EndInit();
            this.cmsRadarChart.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
