/*
 * Shows one data set as three linked charts (velocity, direction and depth), each hosted in its
 * own form and docked in this window's dock panel. Each time the manager raises its data-change
 * event, the data is marshalled to the UI thread, cached in data, and every chart is rebuilt from
 * it. Each chart's Tag holds a bool that chooses the x axis: true for group number, false for
 * time. The right-click menu, tooltips and redraws all read this flag, and the menu changes it
 * only for the chart that was right-clicked.
 */
using iPCollector.DataStruct;
using FCollector.Controls;
using iPDataProcess.Controls.SystemSet;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using WeifenLuo.WinFormsUI.Docking;

namespace iPDataProcess.Controls
{
    public partial class TimeSeriesForm : BaseWindow
    {
        /// <summary>
        /// Called without a null check when the window is hidden, so it must be assigned before
        /// that can happen.
        /// </summary>
        public MethodInvoker ChangeMenuView;
        /// <summary>
        /// Holds the last data set that was drawn, so LoadSeries and the mouse handlers can work
        /// from it without a new event.
        /// </summary>
        public DataOutPut data = new DataOutPut(true);
        brateZaManager bratezaManager;
        /// <summary>
        /// Both dictionaries are replaced with empty ones on every redraw, so nothing from an
        /// earlier data set carries over.
        /// </summary>
        Dictionary<string, double> velMaxMinValue;
        Dictionary<string, double> dirMaxMinValue;
        ChartVelForm chartVelForm;   // 流速
        ChartDirForm chartDirForm;   // 流向
        ChartDepthForm chartDepthForm;//深度
        Chart chartVel;
        Chart chartDir;
        Chart chartDepth;
        /// <summary>
        /// Holds the charts in the order velocity, direction, depth; loops over it apply setup,
        /// legends and axis changes to all three.
        /// </summary>
        Chart[] Charts;
        /// <summary>
        /// Set on each right-button release; the group and time menu items act on this chart, so
        /// they depend on a right-click having come first.
        /// </summary>
        Chart clickChart;    // 鼠标右键的chart
        private System.ComponentModel.IContainer components;
        private ContextMenuStrip cmsChart;
        private ToolStripMenuItem tsmiGroupId;
        private ToolStripMenuItem tsmiTime;
        private ToolStripMenuItem tsmiLayer;
        private ToolStripMenuItem tsmiVel0;
        private ToolStripMenuItem tsmiVel0_2;
        private ToolStripMenuItem tsmiVel0_4;
        private ToolStripMenuItem tsmiVel0_5;
        private ToolStripMenuItem tsmiVel0_6;
        private ToolStripMenuItem tsmiVel0_8;
        private ToolStripMenuItem tsmiVel;
        private ToolStripMenuItem tsmiPingAvgVel;
        private ToolStripMenuItem tsmiShipVel;
        public DockPanel dockPanel1;

        public TimeSeriesForm()
        {
            InitializeComponent();
            dockPanel1.Theme = new VS2012LightTheme();
        }

        /// <summary>
        /// Chains to the default constructor so that InitializeComponent has created cmsChart
        /// before it is attached to the charts.
        /// </summary>
        public TimeSeriesForm(brateZaManager manager, ChartVelForm velForm, ChartDirForm dirForm, ChartDepthForm depthForm) : this()
        {
            bratezaManager = manager;
            chartVelForm = velForm;
            chartDirForm = dirForm;
            chartDepthForm = depthForm;
            chartVel = velForm.chartVel;
            chartDir = dirForm.chartDir;
            chartDepth = depthForm.chartDepth;
            Charts = new Chart[] { chartVel, chartDir, chartDepth };
            velMaxMinValue = new Dictionary<string, double>();
            dirMaxMinValue = new Dictionary<string, double>();
            foreach (Chart chart in Charts)
            {
                // x axis by group number until the menu switches a chart to time
                chart.Tag = true;
                chart.ContextMenuStrip = cmsChart;
                // One set of handlers serves all three charts; each handler finds its chart by
                // casting sender.
                chart.GetToolTipText += chartVel_GetToolTipText;
                chart.MouseUp += chartVel_MouseUp;
                chart.MouseEnter += chartVel_MouseEnter;
            }
            // The manager may raise this event off the UI thread, so the handler checks
            // InvokeRequired before touching the charts.
            bratezaManager.OnDataOutPutChange += projectMangerForm_OnCurLineChange;
        }

        /// <summary>
        /// 重新布置图表: docks the direction and depth charts as the menu has them and draws the
        /// current data again.
        /// </summary>
        public void LoadSeries(bool dirState, bool depthState)
        {
            // The forms are re-docked only when the velocity form is still in a panel, because the
            // other forms dock against its pane. After CloseAllContents, this call only redraws.
            if (chartVelForm.DockPanel != null)
            {
                DockWindowRefresh(dirState, depthState);
            }
            projectMangerForm_OnCurLineChange(data);
        }

        /// <summary>
        /// 显示时间: every chart takes the observation time as its x axis.
        /// </summary>
        public void timerShowday()
        {
            foreach (Chart chart in Charts)
            {
                // The flag is set before the chart is redrawn, so later data updates keep the time
                // axis.
                chart.Tag = false;
                ChangeChart(chart, false, false);
            }
        }

        /// <summary>
        /// 窗体停靠
        /// </summary>
        public void DockWindow()
        {
            // Layout is suspended until all forms are docked. The velocity form must be shown
            // first, because the other forms split its pane.
            dockPanel1.SuspendLayout(true);
            chartVelForm.Show(dockPanel1, DockState.Document);
            DockWindowRefresh(true, true);
            FormGuide.maxWindow(chartVelForm);// 最大化
            chartVelForm.Activate();
            dockPanel1.ResumeLayout(true, true);
        }

        /// <summary>
        /// 窗体调整
        /// </summary>
        public void DockWindowRefresh(bool dirState, bool depthState)
        {
            // With both charts shown, direction takes 0.66666 of the velocity pane and depth then
            // takes half of that, so each chart gets about a third of the height. With only one
            // shown, that chart takes half.
            if (dirState)
            {
                if (depthState)
                {
                    chartDirForm.Show(chartVelForm.Pane, DockAlignment.Bottom, 0.66666);
                }
                else
                {
                    chartDirForm.Show(chartVelForm.Pane, DockAlignment.Bottom, 0.5);
                }
            }

            if (depthState)
            {
                if (dirState)
                {
                    // Depth splits the direction pane here, so the direction form must already
                    // have been shown above.
                    chartDepthForm.Show(chartDirForm.Pane, DockAlignment.Bottom, 0.5);
                }
                else
                {
                    chartDepthForm.Show(chartVelForm.Pane, DockAlignment.Bottom, 0.5);
                }
            }
        }

        /// <summary>
        /// 关闭所有窗体
        /// </summary>
        public void CloseAllContents()
        {
            // Removing the panel reference is what makes LoadSeries skip re-docking.
            chartVelForm.DockPanel = null;
            chartDirForm.DockPanel = null;
            chartDepthForm.DockPanel = null;
        }

        #region 事件

        private void TimeSeriesForm_DockStateChanged(object sender, EventArgs e)
        {
            if (this.IsHidden)
            {
                ChangeMenuView();
            }
        }

        public void projectMangerForm_OnCurLineChange(DataOutPut data)
        {
            if (this.InvokeRequired)
            {
                // Invoke is synchronous, so the raising thread waits until the charts are redrawn.
                Invoke(new EventHandler((sender, e) =>
                {
                    UpdateChartByData(data);
                }));   // 跨线程执行 
            }
            else
            {
                UpdateChartByData(data);
            }
        }

        /// <summary>
        /// 根据数据实时设置图像
        /// </summary>
        /// <param name="data"></param>
        private void UpdateChartByData(DataOutPut data)
        {
            this.data = data;
            ChartInit();
            TsmiInit();
            velMaxMinValue = new Dictionary<string, double>();
            dirMaxMinValue = new Dictionary<string, double>();
            // Each chart keeps its own axis mode across updates because its Tag is passed back in.
            ChangeChart(chartVel, (bool)chartVel.Tag, true);
            ChangeChart(chartDir, (bool)chartDir.Tag, true);
            ChangeChart(chartDepth, (bool)chartDepth.Tag, false);

            // The charts are reset before this return, so empty data leaves blank charts.
            // Returning here also keeps Min and Max below from throwing on an empty sequence.
            if (data.resultData.Count <= 0)   // 有数据的时候才执行
            {
                return;
            }

            for (int i = 0; i < Charts.Length; i++)
            {
                Chart chart = Charts[i];
                Legend legend = new Legend
                {
                    Font = new System.Drawing.Font("宋体", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134),
                    Docking = Docking.Top,    // 顶部停靠
                    Alignment = System.Drawing.StringAlignment.Far,    // 图例在上部右对齐
                };
                chart.Legends.Add(legend);    // 给图表添加图例
            }

            int serieIndex = 0;
            bool noLayerChecked = true;
            // serieIndex advances only for enabled items, so series n matches the n-th enabled
            // layer item. For example, with items [enabled checked, disabled, enabled unchecked],
            // SetMaxMin(0) runs and series 1 of velocity and direction is disabled.
            for (int j = 0; j < tsmiLayer.DropDownItems.Count; j++)
            {
                var item = (ToolStripMenuItem)tsmiLayer.DropDownItems[j];
                if (!item.Enabled)
                {
                    continue;
                }

                if (item.Checked)
                {
                    SetMaxMin(serieIndex);
                    serieIndex++;
                    noLayerChecked = false;
                }
                else
                {
                    chartVel.Series[serieIndex].Enabled = false;
                    chartDir.Series[serieIndex].Enabled = false;
                    serieIndex++;
                }
            }

            // Runs when no enabled layer item is checked.
            if (noLayerChecked)
            {
                ChartTempSerie(chartVel);
                ChartTempSerie(chartDir);
            }

            // 寻找深度的最大值和最小值
            chartDepth.ChartAreas[0].AxisY.Minimum = Math.Floor(data.resultData.Min(p => p.WaterDepth));
            chartDepth.ChartAreas[0].AxisY.Maximum = Math.Ceiling(data.resultData.Max(p => p.WaterDepth));

            chartDepth.Series[0].BorderWidth = 2;    // 线宽度 
            chartDepth.Series[0].ChartType = SeriesChartType.Line;    // 指定为曲线图
            chartDepth.Series[0].IsValueShownAsLabel = false;   // 不显示标签

            // The bounds can only be equal when every depth is the same whole number. For example,
            // all 10.0 gives 10 to 10, which the lines below widen to 9 to 11.
            if (chartDepth.ChartAreas[0].AxisY.Minimum != chartDepth.ChartAreas[0].AxisY.Maximum)
            {
                return;
            }

            chartDepth.ChartAreas[0].AxisY.Minimum = chartDepth.ChartAreas[0].AxisY.Minimum - 1;
            chartDepth.ChartAreas[0].AxisY.Maximum = chartDepth.ChartAreas[0].AxisY.Maximum + 1;
        }

        /// <summary>
        /// 鼠标移动
        /// </summary>
        private void chartVel_GetToolTipText(object sender, ToolTipEventArgs e)
        {
            // Only data points get a tooltip; axes, legends and empty areas are ignored.
            if (e.HitTestResult.ChartElementType != ChartElementType.DataPoint)
            {
                return;
            }

            Chart chart = (Chart)sender;
            int pointIdx = e.HitTestResult.PointIndex;    // 索引
            DataPoint dp = e.HitTestResult.Series.Points[pointIdx];    //数据点
            var y = dp.YValues[0];
            var x = dp.XValue;
            if ((bool)chart.Tag)         //x为组号
            {
                e.Text = string.Format("组号:" + x + "\n" + "流速:" + y);
            }
            else         //x为时间
            {
                // In time mode the x value is the time stored as an OLE Automation date, so it is
                // converted back for display.
                DateTime time = DateTime.FromOADate(x);
                e.Text = string.Format("时间:" + time + "\n" + "流速:" + y);
            }
        }

        /// <summary>
        /// 鼠标右键事件，这里是为了给系统提供当前右键的 图表
        /// </summary>
        private void chartVel_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            clickChart = (Chart)sender;

            // 切换显示"组号"还是"时间"
            tsmiGroupId.Checked = (bool)clickChart.Tag;
            tsmiTime.Checked = !(bool)clickChart.Tag;
            TsmiInit();
        }

        // 点击 "组号"
        private void tsmiGroupId_Click(object sender, EventArgs e)
        {
            // Choosing the mode that is already active does nothing, which avoids a redraw.
            if (tsmiGroupId.Checked)
            {
                return;
            }

            // Tag is set before the redraw so that later data updates keep group mode on this
            // chart.
            clickChart.Tag = true;
            ChangeChart(clickChart, true, false);
        }

        /// <summary>
        /// 点击 "时间"
        /// </summary>
        private void tsmiTime_Click(object sender, EventArgs e)
        {
            if (tsmiTime.Checked)
            {
                return;
            }

            clickChart.Tag = false;
            ChangeChart(clickChart, false, false);
        }


        /// <summary>
        /// 鼠标经过
        /// </summary>
        private void chartVel_MouseEnter(object sender, EventArgs e)
        {
            if (data.resultData.Count <= 0) return;
            Chart chart = (Chart)sender;
            // Focus is needed because WinForms sends wheel events to the focused control.
            chart.Focus();

            // MouseEnter fires many times, so the handler is removed before it is added to keep
            // exactly one subscription.
            chart.MouseWheel -= new MouseEventHandler(chart_MouseWheel);
            chart.MouseWheel += new MouseEventHandler(chart_MouseWheel);   // 添加鼠标滚轮事件    
        }

        #endregion
    }
}
