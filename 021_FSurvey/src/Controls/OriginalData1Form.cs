/*
 * Shows four noise charts, one per beam, in a dockable window laid out as a 2x2 grid. The
 * constructor builds a themed DockPanel, runs the designer setup, adds the panel, then creates and
 * docks the charts. It also hooks each ShowBeamOriData delegate to one chart's RefreshChartInfo,
 * so callers push PointF arrays through those delegates. When the window becomes hidden it calls
 * back through ChangeMenuView, and on FormClosed it calls Hide.
 */
using FSurvey.Controls.MDIChart;
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace FSurvey.Controls {
public partial class OriginalData1Form : DockContent
{
    /// <summary>
    /// 通道四噪声显示解耦
    /// </summary>
    private SubNoiseChart BeamChart1;
    private SubNoiseChart BeamChart2;
    private SubNoiseChart BeamChart3;
    private SubNoiseChart BeamChart4;
    private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;
    private System.ComponentModel.IContainer components;
#pragma warning disable 67
    #region 事件

    /// <summary>
    /// Invoked when the window's dock state changes to hidden, so it must be assigned before the
    /// window can be hidden.
    /// </summary>
    public MethodInvoker ChangeMenuView = null;
#pragma warning restore 67
    #endregion

    #region 刷新信息//显示信息
    /// <summary>
    /// 原始数据显示事件（从id=1到4）
    /// </summary>
    public Action<PointF[]> ShowBeamOriData1 = null;
    public Action<PointF[]> ShowBeamOriData2 = null;
    public Action<PointF[]> ShowBeamOriData3 = null;
    public Action<PointF[]> ShowBeamOriData4 = null;

    #endregion

    #region 构造和析构

    public OriginalData1Form()
    {
        this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
        PrepareDockHost();
        // A value below 1 is read as a fraction, so content docked at the bottom takes 15% of the
        // panel height.
        this.dockPanel.DockBottomPortion = 0.15;
        this.dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
        this.dockPanel.Name = "dockPanel";
        this.dockPanel.RightToLeftLayout = true;
        this.dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        InitializeComponent();
        this.Controls.Add(this.dockPanel);
        // Set after InitializeComponent, which sets Font scaling, so DPI scaling is the mode that
        // stays in effect.
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        InitFourNoiseChart();
    }

    /// <summary>
    /// Builds the 2x2 layout: chart 3 splits below chart 1, then charts 2 and 4 split to the right
    /// of their panes, each at 0.5. The result is 1 and 2 on top, 3 and 4 below. Chart 3 must be
    /// placed before chart 4 docks to its pane.
    /// </summary>
    /// <summary>
    /// DockPanelSuite 3 shows no content on a DockPanel without a theme: the host gets one before any pane is added.
    /// </summary>
    private void PrepareDockHost()
    {
        this.dockPanel.Theme = new WeifenLuo.WinFormsUI.Docking.VS2012LightTheme();
    }

    private void InitFourNoiseChart()
    {
        // 
        // HorNoiseChart_Main1
        // 
        BeamChart1 = new SubNoiseChart(BeamNum.Beam1);
        // 
        // HorNoiseChart_Main2
        // 
        BeamChart2 = new SubNoiseChart(BeamNum.Beam2);
        // 
        // HorNoiseChart_Main3
        // 
        BeamChart3 = new SubNoiseChart(BeamNum.Beam3);
        // 
        // HorNoiseChart_Main4
        // 
        BeamChart4 = new SubNoiseChart(BeamNum.Beam4);

        // 
        // BeamChart1
        // 
        this.BeamChart1.Show(this.dockPanel, WeifenLuo.WinFormsUI.Docking.DockState.Document);
        // 
        // HorNoiseChart_Main3
        // 
        this.BeamChart3.Show(BeamChart1.Pane, WeifenLuo.WinFormsUI.Docking.DockAlignment.Bottom, 0.5);
        // 
        // HorNoiseChart_Main2
        // 
        this.BeamChart2.Show(BeamChart1.Pane, WeifenLuo.WinFormsUI.Docking.DockAlignment.Right, 0.5);
        // 
        // HorNoiseChart_Main4
        // 
        this.BeamChart4.Show(BeamChart3.Pane, WeifenLuo.WinFormsUI.Docking.DockAlignment.Right, 0.5);

        // Makes chart 1 the active content only after all four charts have been placed in the
        // grid.
        this.BeamChart1.Activate();
        this.BeamChart1.BringToFront();

        // Each delegate starts as null, so after += it calls only one chart's RefreshChartInfo;
        // for example, invoking ShowBeamOriData3 with a point array refreshes chart 3 alone.
        ShowBeamOriData1 += BeamChart1.RefreshChartInfo;
        ShowBeamOriData2 += BeamChart2.RefreshChartInfo;
        ShowBeamOriData3 += BeamChart3.RefreshChartInfo;
        ShowBeamOriData4 += BeamChart4.RefreshChartInfo;
    }
    #endregion


    private void OriginalData1Form_DockStateChanged(object sender, EventArgs e) {
        // Acts only when the new dock state leaves the window hidden, letting the owner update its
        // menu view.
        if (this.IsHidden) {
            ChangeMenuView();
        }
    }

    private void OriginalData1Form_FormClosed(object sender, FormClosedEventArgs e) {
        this.Hide();
    }
    protected override void Dispose(bool disposing) {
        // Releases designer components only for an explicit dispose, then hands the rest to the
        // base class.
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows 窗体设计器生成的代码

    /// <summary>
    /// 设计器支持所需的方法 - 不要
    /// 使用代码编辑器修改此方法的内容。
    /// </summary>
    private void InitializeComponent()
    {
        this.SuspendLayout();
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(689, 351);
        this.DoubleBuffered = true;
        this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "OriginalData1Form";
        this.ShowIcon = false;
        this.Text = FCollector.Properties.Resources.strTitle_4ChannelNoise;
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OriginalData1Form_FormClosed);
        this.DockStateChanged += new EventHandler(OriginalData1Form_DockStateChanged);
        this.ResumeLayout(false);
    }

    #endregion
}
}
