/*
 * Hosts four chart windows in a dock panel (pitch and roll, X and Y velocity, temperature,
 * transducer draft) and redraws them from the records of one followed survey line. The
 * five-argument constructor stores the chart windows, takes their plot viewers, hooks their mouse
 * events, docks the windows and subscribes to the line's change event. Each time the line raises
 * that event, the handler rebuilds six point lists under a lock, converting velocity and draft
 * into the current unit, and then pushes the lists to the viewers on the UI thread. Mouse-move
 * handlers read the same lists under the same lock to build tooltips. A unit change reruns the
 * rebuild, and closing the form removes both subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using iHCollector.Controls;
using iHCollector.DataStruct;
using FCollector.Controls;
using FCollector.DataStruct;
using WeifenLuo.WinFormsUI.Docking;
using FCollector.Functions;
using iHCollector.Functions;

namespace solviRio
{
    /// <summary>
    /// 时间序列数据面板
    /// </summary>
    public class TimeSeriesForm : FCollector.Controls.BaseWindow
    {
        #region 成员变量

        /// <summary>
        /// 改变Menu视图
        /// </summary>
        public MethodInvoker ChangeMenuView;

        /// <summary>
        /// 副测线
        /// </summary>
        private HSurveyLine surveyLine;

        /// <summary>
        /// 纵倾值数据
        /// </summary>
        private List<PointF> pitchData;

        /// <summary>
        /// 横滚值数据
        /// </summary>
        private List<PointF> rollData;

        /// <summary>
        /// X速度数据
        /// </summary>
        private List<PointF> xVelData;

        /// <summary>
        /// Y速度数据
        /// </summary>
        private List<PointF> yVelData;

        /// <summary>
        /// 温度数据
        /// </summary>
        private List<PointF> temperatureData;

        /// <summary>
        /// 换能器吃水数据
        /// </summary>
        private List<PointF> transducerDraftData;

        /// <summary>
        /// 上次鼠标位置
        /// </summary>
        private PointF lastposition;

        /// <summary>
        /// 数据锁
        /// </summary>
        private Object lockData;
        
        /// <summary>
        /// 纵倾横滚曲线面板
        /// </summary>
        private PitchRollForm pitchRollForm;

        /// <summary>
        /// 速度曲线面板
        /// </summary>
        private VelForm velForm;

        /// <summary>
        /// 温度曲线面板
        /// </summary>
        private TemperatureForm temperatureForm;

        /// <summary>
        /// 变换器吃水曲线面板
        /// </summary>
        private TransducerDraftForm transducerDraftForm;

        /// <summary>
        /// 纵倾横滚曲线视图
        /// </summary>
        private PlotViewer pvPitchRoll;

        /// <summary>
        /// 速度曲线视图
        /// </summary>
        private PlotViewer pvVel;

        /// <summary>
        /// 温度曲线视图
        /// </summary>
        private PlotViewer pvTemperature;

        /// <summary>
        /// 换能器吃水曲线视图
        /// </summary>
        private PlotViewer pvTransducerDraft;

        /// <summary>
        /// 组件容器
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 纵倾横滚提示
        /// </summary>
        private System.Windows.Forms.ToolTip tipPose;

        /// <summary>
        /// 速度提示
        /// </summary>
        private System.Windows.Forms.ToolTip tipVel;

        /// <summary>
        /// 温度提示
        /// </summary>
        private System.Windows.Forms.ToolTip tipTemperature;

        /// <summary>
        /// 换能器吃水提示
        /// </summary>
        private System.Windows.Forms.ToolTip tipTransducerDraft;

        /// <summary>
        /// 停靠面板
        /// </summary>
        public WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel1;

        #endregion

        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public TimeSeriesForm()
        {
            // The six series lists are created once here and afterwards are only cleared and
            // refilled, so DrawTooltip always finds a list to read, even before any line data has
            // arrived.
            this.pitchData = new List<PointF>();
            this.rollData = new List<PointF>();
            this.xVelData = new List<PointF>();
            this.yVelData = new List<PointF>();
            this.temperatureData = new List<PointF>();
            this.transducerDraftData = new List<PointF>();
            // lockData guards the six lists: the rebuild in SurveyLine_OnCurHflowInfoChange and
            // the reads in DrawTooltip both take it, so a tooltip never sees a half-filled series.
            this.lockData = new object();
            InitializeComponent();
            // Subscribes to the static unit-change event so the charts are rebuilt in the new
            // unit; TimeSeriesForm_FormClosing removes this handler again.
            iHFlowSys.OnUnitTypeChange += ChangeUnitLabelInfos;
        }

        /// <summary>
        /// 构造方法: the four chart windows are made by the caller and docked here, and the
        /// charts follow the given line.
        /// </summary>
        public TimeSeriesForm(HSurveyLine line, PitchRollForm pitchRollForm, VelForm velForm, TemperatureForm temperatureForm, TransducerDraftForm transducerDraftForm) : this()
        {
            // The chart windows must be stored before PlotViewerInit runs, because it reads the
            // viewer field of each of them.
            this.pitchRollForm = pitchRollForm;
            this.velForm = velForm;
            this.temperatureForm = temperatureForm;
            this.transducerDraftForm = transducerDraftForm;
            // Order matters: PlotViewerInit needs the stored chart windows, DockWindow needs them
            // too, and CurrentLineChange subscribes last because the change handler writes to all
            // four viewers. A null line leaves the form without a followed line until
            // CurrentLineChange or ResetFormToInitState is called with one.
            PlotViewerInit();
            DockWindow();
            CurrentLineChange(line);
        }
        #endregion

        #region 接口方法

        /// <summary>
        /// 初始化Plotview
        /// </summary>
        private void PlotViewerInit()
        {
            //定义各个控件对象
            pvPitchRoll = pitchRollForm.pvPitchRoll;

            pvVel = velForm.pvVel;

            pvTemperature = temperatureForm.pvTemperature;

            pvTransducerDraft = transducerDraftForm.pvTransducerDraft;

            // Each viewer's MouseMove goes to DrawTooltip with that chart's own ToolTip, and
            // MouseLeave hides that tip. The handlers are added here once, so calling
            // PlotViewerInit a second time would attach them twice.
            pvPitchRoll.MouseMove += new MouseEventHandler(pvPitchRoll_MouseMove);
            pvPitchRoll.MouseLeave += new EventHandler(pvPitchRoll_MouseLeave);

            pvVel.MouseMove += new MouseEventHandler(pvVel_MouseMove);
            pvVel.MouseLeave += new EventHandler(pvVel_MouseLeave);

            pvTemperature.MouseMove += new MouseEventHandler(pvTemperature_MouseMove);
            pvTemperature.MouseLeave += new EventHandler(pvTemperature_MouseLeave);

            pvTransducerDraft.MouseMove += new MouseEventHandler(pvTransducerDraft_MouseMove);
            pvTransducerDraft.MouseLeave += new EventHandler(pvTransducerDraft_MouseLeave);
        }

        /// <summary>
        /// 显示各个面板
        /// </summary>
        public void DockWindow()
        {
            // Layout stays suspended while the four windows are docked, so the panel lays out once
            // when ResumeLayout runs at the end.
            this.dockPanel1.SuspendLayout(true);
            // The pitch-roll window is docked first as a document. The velocity window is then
            // split below its pane with proportion 0.5, so that pane must already exist.
            pitchRollForm.Show(dockPanel1, DockState.Document);

            velForm.Show(pitchRollForm.Pane, DockAlignment.Bottom, 0.5d);
            // The temperature and draft windows are docked but hidden at start. DockWindowRefresh
            // places them below the other charts once they are shown.
            temperatureForm.Show(dockPanel1, DockState.Document);
            temperatureForm.IsHidden = true;
            transducerDraftForm.Show(dockPanel1, DockState.Document);
            transducerDraftForm.IsHidden = true;

            // Makes the pitch-roll window the active, front document after docking.
            pitchRollForm.Activate();
            pitchRollForm.BringToFront();
            this.dockPanel1.ResumeLayout(true, true);
        }

        /// <summary>
        /// 窗口布局刷新
        /// </summary>
        public void DockWindowRefresh()
        {
            // The whole velocity block is skipped when the pitch-roll window has no pane, because
            // every Show in it anchors on that pane. The proportion passed depends on how many
            // windows stack below: 0.75 when temperature and draft are both visible, 0.5 when both
            // are hidden, and 0.66 when exactly one is visible.
            if ((!velForm.IsHidden) && (pitchRollForm.Pane != null))
            {
                if ((!temperatureForm.IsHidden) && (!transducerDraftForm.IsHidden))
                {
                    velForm.Show(pitchRollForm.Pane, DockAlignment.Bottom, 0.75d);
                }
                else if ((temperatureForm.IsHidden) && (transducerDraftForm.IsHidden))
                {
                    velForm.Show(pitchRollForm.Pane, DockAlignment.Bottom, 0.5d);
                }
                else
                {
                    velForm.Show(pitchRollForm.Pane, DockAlignment.Bottom, 0.66d);
                }
            }

            // Temperature is split below velocity when velocity is visible, and otherwise below
            // pitch-roll. The proportion is 0.66 when draft is also visible, since draft will
            // stack beneath it, and 0.5 when draft is hidden.
            if (!temperatureForm.IsHidden)
            {
                if (!velForm.IsHidden)
                {
                    if (!transducerDraftForm.IsHidden)
                    {
                        temperatureForm.Show(velForm.Pane, DockAlignment.Bottom, 0.66d);
                    }
                    else
                    {
                        temperatureForm.Show(velForm.Pane, DockAlignment.Bottom, 0.5d);
                    }
                }
                else
                {
                    if (!transducerDraftForm.IsHidden)
                    {
                        temperatureForm.Show(pitchRollForm.Pane, DockAlignment.Bottom, 0.66d);
                    }
                    else
                    {
                        temperatureForm.Show(pitchRollForm.Pane, DockAlignment.Bottom, 0.5d);
                    }
                }
            }

            // Draft is placed last and anchors on the lowest visible window above it: temperature
            // first, then velocity, then pitch-roll, always at 0.5. The three blocks run top-down
            // because each later Show anchors on a pane that an earlier block has just positioned.
            if (!transducerDraftForm.IsHidden)
            {
                if (!temperatureForm.IsHidden)
                {
                    transducerDraftForm.Show(temperatureForm.Pane, DockAlignment.Bottom, 0.5d);
                }
                else if (!velForm.IsHidden)
                {
                    transducerDraftForm.Show(velForm.Pane, DockAlignment.Bottom, 0.5d);
                }
                else
                {
                    transducerDraftForm.Show(pitchRollForm.Pane, DockAlignment.Bottom, 0.5d);
                }
            }
        }

        /// <summary>
        /// 当前副测线发生变化
        /// </summary>
        /// <param name="line">当前副测线</param>
        public void CurrentLineChange(HSurveyLine line)
        {
            // A null line is ignored, and the current subscription stays in place.
            if (line == null)
            {
                return;
            }
            // The old line is unsubscribed first, so only one line drives the charts. Passing the
            // same line again removes the handler and adds it back, which leaves it subscribed
            // once.
            if (surveyLine != null)
            {
                this.surveyLine.OnCurHflowInfoChange -= new Action<object>(SurveyLine_OnCurHflowInfoChange);
            }
            this.surveyLine = line;
            this.surveyLine.OnCurHflowInfoChange += new Action<object>(SurveyLine_OnCurHflowInfoChange);
        }
        #endregion

        #region 私有方法
        #region 刷新各个面板的显示数据
        /// <summary>
        /// 显示流程信息索引发生变化
        /// </summary>
        /// <param name="sender">发生变化的副测线</param>
        private void SurveyLine_OnCurHflowInfoChange(Object sender)
        {
            // sender is the line that raised the event. This handler plots that line directly
            // rather than the surveyLine field, and any sender that is not an HSurveyLine is
            // ignored.
            HSurveyLine line = sender as HSurveyLine;
            HResultData result;
            ADPDS_Fix_VariableLeader leader;
            SurveyStatusType status;
            int len;
            float currvalue;
            int index;

            if (line == null)
            {
                return;
            }

            // Before any data is set, MaxX, MaxY and MinY on all four viewers are reset to 0.
            this.pvPitchRoll.MaxX = this.pvVel.MaxX = this.pvTemperature.MaxX = this.pvTransducerDraft.MaxX = 0f;
            this.pvPitchRoll.MaxY = this.pvVel.MaxY = this.pvTemperature.MaxY = this.pvTransducerDraft.MaxY = 0f;
            this.pvPitchRoll.MinY = this.pvVel.MinY = this.pvTemperature.MinY = this.pvTransducerDraft.MinY = 0f;

            DisplayLineData pitch = new DisplayLineData();
            DisplayLineData roll = new DisplayLineData();
            DisplayLineData xVel = new DisplayLineData();
            DisplayLineData yVel = new DisplayLineData();
            DisplayLineData temperature = new DisplayLineData();
            DisplayLineData transducerDraft = new DisplayLineData();

            // The lists are cleared and refilled under lockData, so DrawTooltip on the UI thread
            // cannot read a series that is only partly rebuilt.
            lock (lockData)
            {
            this.pitchData.Clear();
            this.rollData.Clear();
            this.xVelData.Clear();
            this.yVelData.Clear();
            this.temperatureData.Clear();
            this.transducerDraftData.Clear();

            // When the survey is paused or stopped and the line has a current record, the plot
            // stops at that record's PingNum. Otherwise the whole record list is plotted. Example:
            // PAUSE with 120 records and PingNum 40 gives 40 points, while a running survey with
            // 120 records gives 120 points.
            status = IFlowSys.IFowTask.SurveyStatus;
            if ((status == SurveyStatusType.PAUSE) || (status == SurveyStatusType.STOP))
            {
                if (line.CurHflowInfo == null)
                {
                    len = line.HFlowRecordList.Count;
                }
                else
                {
                    len = line.CurHflowInfo.CurHResultData.PingNum;
                }
            }
            else
            {
                len = line.HFlowRecordList.Count;
            }

            for (index = 0; index < len; index++)
            {
                // This break keeps len from going past the record list. Example: PingNum 50 with
                // only 30 records stops after 30 points instead of indexing out of range.
                if (index >= line.HFlowRecordList.Count)
                {
                    break;
                }

                // The result data is cloned before VelX and VelY are read. Pitch, roll,
                // temperature and draft come from the variable leader of the record's PD0 data.
                result = line.HFlowRecordList[index].CurHResultData.Clone() as HResultData;
                leader = line.HFlowRecordList[index].OriPD0Data.PD0VariableLeader;

                // X positions: the first record is placed at 0, the last at len (index + 1), and
                // each record in between at index + 0.5. For len 4 the x values are 0, 1.5, 2.5
                // and 4. When len is 1, only this branch runs, giving one point at x 0.
                if (index == 0)
                {
                    this.pitchData.Add(new PointF(index, leader.Pitch));

                    this.rollData.Add(new PointF(index, leader.Roll));

                    currvalue = result.VelX;
                    // A velocity that FMath.IsValid rejects is plotted as 0. A valid velocity is
                    // converted into the current velocity unit before it is stored.
                    this.xVelData.Add(new PointF(index, FMath.IsValid(currvalue) ? (float)iHFlowUnit.ChangeVelocityUnit(currvalue, iHFlowSys.CurUnit.Velocityunit) : 0));

                    currvalue = result.VelY;
                    this.yVelData.Add(new PointF(index, FMath.IsValid(currvalue) ? (float)iHFlowUnit.ChangeVelocityUnit(currvalue, iHFlowSys.CurUnit.Velocityunit) : 0));

                    this.temperatureData.Add(new PointF(index, leader.Temperature));

                    currvalue = leader.TransducerDraft;
                    // Draft is converted into the current length unit with no validity check.
                    // Pitch, roll and temperature are stored exactly as read.
                    currvalue = (float)iHFlowUnit.ChangeLengthUnit(currvalue, iHFlowSys.CurUnit.Lengthunit);
                    this.transducerDraftData.Add(new PointF(index, currvalue));
                }
                else if (index == len - 1)
                {
                    this.pitchData.Add(new PointF(index + 1, leader.Pitch));

                    this.rollData.Add(new PointF(index + 1, leader.Roll));

                    currvalue = result.VelX;
                    this.xVelData.Add(new PointF(index + 1, FMath.IsValid(currvalue) ? (float)iHFlowUnit.ChangeVelocityUnit(currvalue, iHFlowSys.CurUnit.Velocityunit) : 0));

                    currvalue = result.VelY;
                    this.yVelData.Add(new PointF(index + 1, FMath.IsValid(currvalue) ? (float)iHFlowUnit.ChangeVelocityUnit(currvalue, iHFlowSys.CurUnit.Velocityunit) : 0));

                    this.temperatureData.Add(new PointF(index + 1, leader.Temperature));

                    currvalue = leader.TransducerDraft;
                    currvalue = (float)iHFlowUnit.ChangeLengthUnit(currvalue, iHFlowSys.CurUnit.Lengthunit);
                    this.transducerDraftData.Add(new PointF(index + 1, currvalue));
                }
                else
                {
                    this.pitchData.Add(new PointF((float)(index + 0.5), leader.Pitch));

                    this.rollData.Add(new PointF((float)(index + 0.5), leader.Roll));

                    currvalue = result.VelX;
                    xVelData.Add(new PointF((float)(index + 0.5), FMath.IsValid(currvalue) ? (float)iHFlowUnit.ChangeVelocityUnit(currvalue, iHFlowSys.CurUnit.Velocityunit) : 0));

                    currvalue = result.VelY;
                    yVelData.Add(new PointF((float)(index + 0.5), FMath.IsValid(currvalue) ? (float)iHFlowUnit.ChangeVelocityUnit(currvalue, iHFlowSys.CurUnit.Velocityunit) : 0));

                    temperatureData.Add(new PointF((float)(index + 0.5), leader.Temperature));

                    currvalue = leader.TransducerDraft;
                    currvalue = (float)iHFlowUnit.ChangeLengthUnit(currvalue, iHFlowSys.CurUnit.Lengthunit);
                    this.transducerDraftData.Add(new PointF((float)(index + 0.5), currvalue));
                }
            }
            }

            //写入各个数据
            pitch.PenColor = Color.Blue;
            // Within each two-line chart, the first series is drawn blue and the second green.
            // Temperature is drawn red and draft blue.
            roll.PenColor = Color.Green;
            // ToArray copies each list, so the display objects are filled outside the lock and
            // share no storage with the lists that DrawTooltip reads.
            pitch.AddData(pitchData.ToArray());
            roll.AddData(rollData.ToArray());

            xVel.PenColor = Color.Blue;
            yVel.PenColor = Color.Green;
            xVel.AddData(xVelData.ToArray());
            yVel.AddData(yVelData.ToArray());

            temperature.PenColor = Color.Red;
            temperature.AddData(temperatureData.ToArray());

            transducerDraft.PenColor = Color.Blue;
            transducerDraft.AddData(transducerDraftData.ToArray());

            // Once the form has a window handle, the viewers are updated through Invoke, which
            // runs the update on the UI thread and waits for it; this lets the change event be
            // raised from another thread. Before the handle exists, the viewers are set directly
            // on the calling thread.
            if (this.IsHandleCreated)
            {
                this.Invoke(
                    new MethodInvoker(
                    delegate
                    {
                        //刷新视图数据
                        pvPitchRoll.SetDisplayData(new DisplayBaseData[] { pitch, roll });
                        pvVel.SetDisplayData(new DisplayBaseData[] { xVel, yVel });
                        pvTemperature.SetDisplayData(temperature);
                        pvTransducerDraft.SetDisplayData(transducerDraft);
                    }
                    )
                );
            }
            else
            {
                //刷新视图数据
                pvPitchRoll.SetDisplayData(new DisplayBaseData[] { pitch, roll });
                pvVel.SetDisplayData(new DisplayBaseData[] { xVel, yVel });
                pvTemperature.SetDisplayData(temperature);
                pvTransducerDraft.SetDisplayData(transducerDraft);
            }
        }
        #endregion

        /// <summary>
        /// 重置到初始化状态
        /// </summary>
        public void ResetFormToInitState(iHCollector.Controls.HSurveyLine line)
        {
            // A non-null line is bound the same way as in CurrentLineChange. A null line keeps the
            // current subscription, but the charts below are still reset.
            if (line != null)
            {
                if (surveyLine != null)
                {
                    surveyLine.OnCurHflowInfoChange -= new Action<object>(SurveyLine_OnCurHflowInfoChange);
                }
                surveyLine = line;
                surveyLine.OnCurHflowInfoChange += new Action<object>(SurveyLine_OnCurHflowInfoChange);
            }

            // Emptied lists send DrawTooltip to its label-only branches until the next rebuild
            // refills them.
            pitchData.Clear();
            rollData.Clear();
            xVelData.Clear();
            yVelData.Clear();
            temperatureData.Clear();
            transducerDraftData.Clear();

            // Each viewer setting below is put back to the same starting value on all four charts,
            // so a reset chart shows no data and no tooltip messages.
            pvPitchRoll.Checked = false;
            pvVel.Checked = false;
            pvTemperature.Checked = false;
            pvTransducerDraft.Checked = false;

            pvPitchRoll.DADCP = 0.075f;
            pvVel.DADCP = 0.075f;
            pvTemperature.DADCP = 0.075f;
            pvTransducerDraft.DADCP = 0.075f;

            pvPitchRoll.Data = null;
            pvVel.Data = null;
            pvTemperature.Data = null;
            pvTransducerDraft.Data = null;

            pvPitchRoll.HRulerHeight = 12;
            pvVel.HRulerHeight = 12;
            pvTemperature.HRulerHeight = 12;
            pvTransducerDraft.HRulerHeight = 12;

            pvPitchRoll.HScale = 1;
            pvVel.HScale = 1;
            pvTemperature.HScale = 1;
            pvTransducerDraft.HScale = 1;

            pvPitchRoll.IsToolTip = false;
            pvVel.IsToolTip = false;
            pvTemperature.IsToolTip = false;
            pvTransducerDraft.IsToolTip = false;

            pvPitchRoll.MaxX = 0;
            pvVel.MaxX = 0;
            pvTemperature.MaxX = 0;
            pvTransducerDraft.MaxX = 0;

            pvPitchRoll.MaxY = 0;
            pvVel.MaxY = 0;
            pvTemperature.MaxY = 0;
            pvTransducerDraft.MaxY = 0;

            pvPitchRoll.ToolMsgList = null;
            pvVel.ToolMsgList = null;
            pvTemperature.ToolMsgList = null;
            pvTransducerDraft.ToolMsgList = null;

            pvPitchRoll.VScale = 1;
            pvVel.VScale = 1;
            pvTemperature.VScale = 1;
            pvTransducerDraft.VScale = 1;

            // One empty line-data object is shared by all four viewers to blank them.
            DisplayLineData data = new DisplayLineData();
            pvPitchRoll.SetDisplayData(data);
            pvVel.SetDisplayData(data);
            pvTemperature.SetDisplayData(data);
            pvTransducerDraft.SetDisplayData(data);
        }

        /// <summary>
        /// 窗口停靠状态发生改变
        /// </summary>
        /// <param name="sender">产生事件的对象</param>
        /// <param name="e">参数</param>
        private void TimeSeriesesForm_DockStateChanged(object sender, EventArgs e)
        {
            // ChangeMenuView is called whenever the form becomes hidden. It has no null check, so
            // the owner must assign it before the dock state can change.
            if (IsHidden)
            {
                ChangeMenuView();
            }            
        }

        /// <summary>
        /// 绘制鼠标提示
        /// </summary>
        /// <param name="sender">产生事件的对象</param>
        /// <param name="e">参数</param>
        /// <param name="tooltip">ToolTip控件</param>
        private void DrawTooltip(object sender, PointF e, ToolTip tooltip)
        {
            // Runs under lockData, so the series cannot be rebuilt while a tip is being built from
            // them.
            lock (lockData)
            {
                //鼠标位置未变化时不刷新
                if ((lastposition.X - e.X == 0) && (lastposition.Y - e.Y == 0))
                {
                    return;
                }

                // lastposition is one field shared by all four charts. The check above skips a
                // refresh when the mouse point has not moved since the last tip was shown.
                string tipText = Properties.Resources.strPingCollectNum;
                string name;
                PlotViewer plot = sender as PlotViewer;

                PointF p;
                int pos;

                // With no viewer or no display data, all of this tooltip's tips are removed. This
                // return leaves lastposition unchanged.
                if (plot == null || plot.DisplayData.Count == 0)
                {
                    tooltip.RemoveAll();
                    return;
                }

                // GetLocation maps the mouse point into chart coordinates. A result of (-1, -1)
                // returns without changing the tip.
                p = plot.GetLocation(e);
                if (p.X == -1 &&
                    p.Y == -1)
                {
                    return;
                }

                // A negative x clamps to 0, and any other x is truncated to a list index. Example:
                // x 2.7 gives pos 2, which the tip shows as ping 3.
                if (p.X >= 0)
                {
                    pos = (int)p.X;
                }
                else
                {
                    pos = 0;
                }

                tipText = tipText + ":" + (pos + 1).ToString() + "\n";

                // The branch is chosen by the viewer's Name, so the viewers must keep these exact
                // names. A viewer with any other name shows only the ping line.
                name = plot.Name;
                if (name == "pvPitchRoll")
                {
                    if (pitchData.Count > 0)
                    {
                        // An index past the end clamps to the last point. rollData is read at the
                        // same index because both lists are filled together in the rebuild and
                        // always have the same length.
                        if (pos >= pitchData.Count)
                        {
                            pos = pitchData.Count - 1;
                        }

                        //纵倾值
                        tipText = tipText +
                                Properties.Resources.strPitch +
                                ":" +
                                pitchData[pos].Y.ToString("F4") +
                                "度" +
                                "\n";

                        //横滚值
                        tipText = tipText +
                                Properties.Resources.strRoll +
                                ":" +
                                rollData[pos].Y.ToString("F4") +
                                "度" +
                                "\n";
                    }
                    else
                    {
                        tipText = tipText + Properties.Resources.strPitch + "\n";
                        tipText = tipText + Properties.Resources.strRoll + "\n";
                    }
                }
                else if (name == "pvVel")
                {
                    if (xVelData.Count > 0)
                    {
                        // Same clamping as for pitch. yVelData is read at the same index because
                        // it is filled in step with xVelData. The values are already converted, so
                        // the current velocity unit name is appended.
                        if (pos >= xVelData.Count)
                        {
                            pos = xVelData.Count - 1;
                        }

                        //水速X
                        tipText = tipText +
                                Properties.Resources.strVelX +
                                ":" +
                                xVelData[pos].Y.ToString("F4") +
                                iHCollector.Functions.UnitSystem.GetUnitName(iHFlowSys.CurUnit.Velocityunit) +
                                "\n";

                        //水速Y
                        tipText = tipText +
                                Properties.Resources.strVelY +
                                ":" +
                                yVelData[pos].Y.ToString("F4") +
                                iHCollector.Functions.UnitSystem.GetUnitName(iHFlowSys.CurUnit.Velocityunit);
                    }
                    else
                    {
                        tipText = tipText + Properties.Resources.strVelX + "\n";
                        tipText = tipText + Properties.Resources.strVelY + "\n";
                    }
                }
                else if (name == "pvTemperature")
                {
                    if (temperatureData.Count > 0)
                    {
                        // Same clamping. Temperature is shown with four decimals and a fixed
                        // Celsius sign, since it is plotted without unit conversion.
                        if (pos >= temperatureData.Count)
                        {
                            pos = temperatureData.Count - 1;
                        }

                        //温度
                        tipText = tipText +
                                Properties.Resources.strTemperature +
                                ":" +
                                temperatureData[pos].Y.ToString("F4") +
                                "℃" +
                                "\n";
                    }
                    else
                    {
                        tipText = tipText + Properties.Resources.strTemperature + "\n";
                    }
                }
                else if (name == "pvTransducerDraft")
                {
                    if (transducerDraftData.Count > 0)
                    {
                        // Same clamping. Draft is shown with two decimals, unlike the four used by
                        // the other charts, followed by the current length unit name.
                        if (pos >= transducerDraftData.Count)
                        {
                            pos = transducerDraftData.Count - 1;
                        }

                        //换能器吃水深度
                        tipText = tipText +
                                Properties.Resources.strDadcp +
                                ":" +
                                transducerDraftData[pos].Y.ToString("F2") +
                                iHCollector.Functions.UnitSystem.GetUnitName(iHFlowSys.CurUnit.Lengthunit);
                    }
                    else
                    {
                        tipText = tipText + Properties.Resources.strDadcp + "\n";
                    }
                }

                // lastposition is updated only after a tip has been shown, so every early return
                // above keeps the previous position.
                tooltip.Show(tipText, plot);
                lastposition = e;
            }
        }

        /// <summary>
        /// 纵倾横滚图始终MOUSE移动事件
        /// </summary>
        /// <param name="sender">产生事件的对象</param>
        /// <param name="e">参数</param>
        private void pvPitchRoll_MouseMove(object sender, MouseEventArgs e)
        {
            // Each chart passes its own ToolTip, so the four tips are shown and hidden
            // independently.
            this.DrawTooltip(sender, e.Location, tipPose);
        }

        /// <summary>
        /// 纵倾横滚图始终MOUSE离开事件
        /// </summary>
        /// <param name="sender">产生事件的对象</param>
        /// <param name="e">参数</param>
        private void pvPitchRoll_MouseLeave(object sender, EventArgs e)
        {
            // The cast relies on this handler being attached only to PlotViewer controls, which is
            // how PlotViewerInit wires it.
            this.tipPose.Hide((PlotViewer)sender);
        }

        /// <summary>
        /// 速度图始终MOUSE移动事件
        /// </summary>
        /// <param name="sender">产生事件的对象</param>
        /// <param name="e">参数</param>
        private void pvVel_MouseMove(object sender, MouseEventArgs e)
        {
            this.DrawTooltip(sender, e.Location, tipVel);
        }

        /// <summary>
        /// 速度图始终MOUSE离开事件
        /// </summary>
        /// <param name="sender">产生事件的对象</param>
        /// <param name="e">参数</param>
        private void pvVel_MouseLeave(object sender, EventArgs e)
        {
            this.tipVel.Hide((PlotViewer)sender);
        }

        /// <summary>
        /// 温度图始终MOUSE移动事件
        /// </summary>
        /// <param name="sender">产生事件的对象</param>
        /// <param name="e">参数</param>
        private void pvTemperature_MouseMove(object sender, MouseEventArgs e)
        {
            this.DrawTooltip(sender, e.Location, tipTemperature);
        }

        /// <summary>
        /// 温度图始终MOUSE离开事件
        /// </summary>
        /// <param name="sender">产生事件的对象</param>
        /// <param name="e">参数</param>
        private void pvTemperature_MouseLeave(object sender, EventArgs e)
        {
            this.tipTemperature.Hide((PlotViewer)sender);
        }

        /// <summary>
        /// 吃水图始终MOUSE移动事件
        /// </summary>
        /// <param name="sender">产生事件的对象</param>
        /// <param name="e">参数</param>
        private void pvTransducerDraft_MouseMove(object sender, MouseEventArgs e)
        {
            this.DrawTooltip(sender, e.Location, tipTransducerDraft);
        }

        /// <summary>
        /// 吃水图始终MOUSE离开事件
        /// </summary>
        /// <param name="sender">产生事件的对象</param>
        /// <param name="e">参数</param>
        private void pvTransducerDraft_MouseLeave(object sender, EventArgs e)
        {
            this.tipTransducerDraft.Hide((PlotViewer)sender);
        }

        /// <summary>
        /// 窗体显示时间
        /// </summary>
        /// <param name="sender">激发事件的对象</param>
        /// <param name="e">参数</param>
        private void TimeSeriesesForm_Shown(object sender, EventArgs e)
        {
            //刷新界
            pvPitchRoll.Group_RulurModeChange();
            // Only the pitch-roll and velocity viewers get Group_RulurModeChange when the form is
            // first shown.
            pvVel.Group_RulurModeChange();
        }

        /// <summary>
        /// 面板加载方法
        /// </summary>
        /// <param name="sender">引发该事件的对象</param>
        /// <param name="e">方法参数</param>
        private void TimeSeriesesForm_Load(object sender, EventArgs e)
        {
            //根据语言切换面板名称
            if (IFlowSys.CurrentLanguage == 1)
            {
                // When IFlowSys.CurrentLanguage is 1, the two main charts get English display
                // names. Any other value keeps the names they already have.
                this.pvPitchRoll.DisplayName = "Pitch&Roll";
                this.pvVel.DisplayName = "Velocity";
            }
        }

        /// <summary>
        /// 改变单位之后的面板单位刷新
        /// </summary>
        private void ChangeUnitLabelInfos()
        {
            // A unit change rebuilds the series from the followed line, so stored values and unit
            // labels match the new unit. Inside the delegate, the rebuild's own Invoke runs
            // straight through because it is already on the UI thread. Nothing happens before the
            // form has a handle.
            if (this.IsHandleCreated)
            {
                this.Invoke(
                    new MethodInvoker(
                    delegate
                    {
                        if (surveyLine != null)
                        {
                            SurveyLine_OnCurHflowInfoChange(surveyLine);
                        }
                    }
                    )
                );
            }
        }

        /// <summary>
        /// 窗口关闭前事件
        /// </summary>
        /// <param name="sender">产生事件的对象</param>
        /// <param name="e">携带的参数</param>
        private void TimeSeriesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            //注销事件
            if (surveyLine != null)
            {
                // Removes the line handler added by CurrentLineChange or ResetFormToInitState, and
                // the unit-change handler added by the parameterless constructor.
                surveyLine.OnCurHflowInfoChange -= new Action<object>(SurveyLine_OnCurHflowInfoChange);
            }

            //单位发生改变
            iHFlowSys.OnUnitTypeChange -= ChangeUnitLabelInfos;
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">是否正在释放资源</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the four ToolTips created in InitializeComponent, so disposing it
            // releases them along with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeSeriesForm));
            this.tipPose = new System.Windows.Forms.ToolTip(this.components);
            this.tipVel = new System.Windows.Forms.ToolTip(this.components);
            this.dockPanel1 = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.tipTemperature = new System.Windows.Forms.ToolTip(this.components);
            this.tipTransducerDraft = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // dockPanel1
            // 
            resources.ApplyResources(this.dockPanel1, "dockPanel1");
            this.dockPanel1.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            this.dockPanel1.Theme = new WeifenLuo.WinFormsUI.Docking.VS2012LightTheme();
            this.dockPanel1.Name = "dockPanel1";
            // 
            // TimeSeriesForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.dockPanel1);
            this.DoubleBuffered = true;
            this.HideOnClose = true;
            this.Name = "TimeSeriesForm";
            this.DockStateChanged += new System.EventHandler(this.TimeSeriesesForm_DockStateChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TimeSeriesForm_FormClosing);
            this.Load += new System.EventHandler(this.TimeSeriesesForm_Load);
            this.Shown += new System.EventHandler(this.TimeSeriesesForm_Shown);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
