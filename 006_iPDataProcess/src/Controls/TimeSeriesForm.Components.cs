using System;
using System.Windows.Forms;
using FCollector.Controls;

namespace iPDataProcess.Controls
{
    /// <summary>
    /// 时间序列图
    /// </summary>
    public partial class TimeSeriesForm : BaseWindow
    {
        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeSeriesForm));
            this.tsmiVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTime = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVel0 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVel0_2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVel0_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVel0_5 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVel0_6 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVel0_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPingAvgVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShipVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLayer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGroupId = new System.Windows.Forms.ToolStripMenuItem();
            this.dockPanel1 = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.cmsChart = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsChart.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsmiVel
            // 
            resources.ApplyResources(this.tsmiVel, "tsmiVel");
            this.tsmiVel.Name = "tsmiVel";
            this.tsmiVel.Click += new System.EventHandler(this.tsmi_Click);
            // 
            // tsmiTime
            // 
            resources.ApplyResources(this.tsmiTime, "tsmiTime");
            this.tsmiTime.Name = "tsmiTime";
            this.tsmiTime.Click += new System.EventHandler(this.tsmiTime_Click);
            // 
            // tsmiVel0
            // 
            resources.ApplyResources(this.tsmiVel0, "tsmiVel0");
            this.tsmiVel0.Name = "tsmiVel0";
            this.tsmiVel0.Click += new System.EventHandler(this.tsmi_Click);
            // 
            // tsmiVel0_2
            // 
            resources.ApplyResources(this.tsmiVel0_2, "tsmiVel0_2");
            this.tsmiVel0_2.Name = "tsmiVel0_2";
            this.tsmiVel0_2.Click += new System.EventHandler(this.tsmi_Click);
            // 
            // tsmiVel0_4
            // 
            resources.ApplyResources(this.tsmiVel0_4, "tsmiVel0_4");
            this.tsmiVel0_4.Name = "tsmiVel0_4";
            this.tsmiVel0_4.Click += new System.EventHandler(this.tsmi_Click);
            // 
            // tsmiVel0_5
            // 
            resources.ApplyResources(this.tsmiVel0_5, "tsmiVel0_5");
            this.tsmiVel0_5.Name = "tsmiVel0_5";
            this.tsmiVel0_5.Click += new System.EventHandler(this.tsmi_Click);
            // 
            // tsmiVel0_6
            // 
            resources.ApplyResources(this.tsmiVel0_6, "tsmiVel0_6");
            this.tsmiVel0_6.Name = "tsmiVel0_6";
            this.tsmiVel0_6.Click += new System.EventHandler(this.tsmi_Click);
            // 
            // tsmiVel0_8
            // 
            resources.ApplyResources(this.tsmiVel0_8, "tsmiVel0_8");
            this.tsmiVel0_8.Name = "tsmiVel0_8";
            this.tsmiVel0_8.Click += new System.EventHandler(this.tsmi_Click);
            // 
            // tsmiPingAvgVel
            // 
            resources.ApplyResources(this.tsmiPingAvgVel, "tsmiPingAvgVel");
            this.tsmiPingAvgVel.Name = "tsmiPingAvgVel";
            this.tsmiPingAvgVel.Click += new System.EventHandler(this.tsmi_Click);
            // 
            // tsmiShipVel
            // 
            resources.ApplyResources(this.tsmiShipVel, "tsmiShipVel");
            this.tsmiShipVel.Name = "tsmiShipVel";
            this.tsmiShipVel.Click += new System.EventHandler(this.tsmi_Click);
            // 
            // tsmiLayer
            // 
            this.tsmiLayer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiVel0,
            this.tsmiVel0_2,
            this.tsmiVel0_4,
            this.tsmiVel0_5,
            this.tsmiVel0_6,
            this.tsmiVel0_8,
            this.tsmiVel,
            this.tsmiPingAvgVel,
            this.tsmiShipVel});
            resources.ApplyResources(this.tsmiLayer, "tsmiLayer");
            this.tsmiLayer.Name = "tsmiLayer";
            // 
            // tsmiGroupId
            // 
            resources.ApplyResources(this.tsmiGroupId, "tsmiGroupId");
            this.tsmiGroupId.Checked = true;
            this.tsmiGroupId.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiGroupId.Name = "tsmiGroupId";
            this.tsmiGroupId.Click += new System.EventHandler(this.tsmiGroupId_Click);
            // 
            // dockPanel1
            // 
            resources.ApplyResources(this.dockPanel1, "dockPanel1");
            this.dockPanel1.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            this.dockPanel1.Name = "dockPanel1";
            // 
            // cmsChart
            // 
            resources.ApplyResources(this.cmsChart, "cmsChart");
            this.cmsChart.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiGroupId,
            this.tsmiTime,
            this.tsmiLayer});
            this.cmsChart.Name = "cmsChart";
            // 
            // TimeSeriesForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.cmsChart;
            this.Controls.Add(this.dockPanel1);
            this.Name = "TimeSeriesForm";
            this.DockStateChanged += new System.EventHandler(this.TimeSeriesForm_DockStateChanged);
            this.cmsChart.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
