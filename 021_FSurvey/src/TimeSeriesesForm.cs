/*
 * Hosts five docked child windows whose plot viewers chart heading, pitch with roll, boat with
 * water velocity, total discharge and temperature for the bound survey line. When a line is bound,
 * when it raises its info-change event, or when the task's unit type changes, every stored record
 * is re-read into paired caches under lockData. One cache of each pair is keyed by ping position
 * and the other by converted line distance, filled only for records with a valid distance.
 * DrawDisplayData then pushes the cache that each viewer's bool Tag selects to that viewer, on the
 * UI thread once the handle exists. Mouse moves look up the cached point under the cursor for a
 * tooltip, and the right-click menu switches a viewer's Tag between the two x-axes. PlotViewerInit
 * must wire up the viewers and their Tags before any docking, drawing or tooltip call.
 */
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FSurvey.Controls;
using FSurvey.Properties;
using ResourceLibrary.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;


namespace FSurvey
{
    /// <summary>
    /// 时序图界面
    /// </summary>
    public partial class TimeSeriesesForm : FCollector.Controls.BaseWindow
    {
        /// <summary>
        /// The survey line whose records feed the plots; only this line's OnCurIflowInfoChange is
        /// subscribed, swapped in CurrentLineChange and ResetFormToInitState.
        /// </summary>
        FSurveyLine surveyLine;

        /// <summary>
        /// Called when this window becomes hidden; it must be assigned before the form can be
        /// hidden, otherwise the Invoke in TimeSeriesesForm_DockStateChanged throws
        /// NullReferenceException.
        /// </summary>
        public MethodInvoker ChangeMenuView;

        #region 缓存列表
        //缓存数据
        List<PointF> compassData;
        /// <summary>
        /// Filled only for records with a valid Disline, so it can be shorter than compassData and
        /// its indices need not match ping indices.
        /// </summary>
        List<PointF> compassLineDisData;
        List<PointF> pitchData;
        List<PointF> pitchLineDisData;
        List<PointF> rollData;
        List<PointF> rollLineDisData;
        List<PointF> boatVelData;
        List<PointF> boatLineDisVelData;
        List<PointF> waterVelData;
        List<PointF> waterLineDisVelData;
        List<PointF> flowData;
        List<PointF> flowLineDisData;
        List<PointF> temperatureData;
        List<PointF> temperatureLineDisData;
        /// <summary>
        /// Cursor location of the last tooltip shown, shared by all five viewers; DrawTooltip
        /// returns early when a new event arrives at exactly this location.
        /// </summary>
        PointF lastposition;

        /// <summary>
        /// Guards the caches between SurveyLine_OnCurIflowInfoChange, which clears and refills
        /// them, and DrawTooltip, which reads them.
        /// </summary>
        object lockData;

        #endregion 缓存列表

        /// <summary>
        /// Child dock windows; each exposes one PlotViewer that PlotViewerInit copies into the pv
        /// fields below.
        /// </summary>
        CompassForm compassForm;
        PitchRollForm pitchRollForm;
        VelForm velForm;
        FlowForm flowForm;
        TemperatureForm temperatureForm;

        /// <summary>
        /// Each viewer's Tag holds a boxed bool: true plots against ping position, false against
        /// line distance. PlotViewerInit sets all five to true, and every later (bool) cast of Tag
        /// depends on that.
        /// </summary>
        PlotViewer pvCompass;
        PlotViewer pvPitchRoll;
        PlotViewer pvVel;
        PlotViewer pvFlow;
        PlotViewer pvTemperature;

        /// <summary>
        /// Viewer last right-clicked; the two menu handlers act on it, so it stays null until a
        /// right click has happened.
        /// </summary>
        PlotViewer clickPlotViewer;

        /// <summary>
        /// Child windows in fixed order, compass first; DockWindowRefresh keeps this order when
        /// restacking the visible ones.
        /// </summary>
        List<BaseWindow> forms;

        private IContainer components;
        private ToolTip tipCompass;
        private ToolTip tipPose;
        private ToolTip tipVel;
        private ToolTip tipFlow;
        private DockPanel dockPanel1;
        private ContextMenuStrip cmsProperty;
        private ToolStripMenuItem tsmiGroup;
        private ToolStripMenuItem tsmiLineDis;
        private ToolTip tipTemperature;


        public TimeSeriesesForm()
        {
            compassData = new List<PointF>();
            compassLineDisData = new List<PointF>();
            pitchData = new List<PointF>();
            pitchLineDisData = new List<PointF>();
            rollData = new List<PointF>();
            rollLineDisData = new List<PointF>();
            boatVelData = new List<PointF>();
            boatLineDisVelData = new List<PointF>();
            waterVelData = new List<PointF>();
            waterLineDisVelData = new List<PointF>();
            flowData = new List<PointF>();
            flowLineDisData = new List<PointF>();
            temperatureData = new List<PointF>();
            temperatureLineDisData = new List<PointF>();

            // Lists and lock are created before InitializeComponent, so they are in place for the
            // event subscriptions that follow.
            lockData = new object();

            InitializeComponent();

            // Every unit change on the task rebuilds all plots through ChangeUnitLabelInfos.
            IFlowSys.IFowTask.OnUnitTypeChange += ChangeUnitLabelInfos;
            // The icon is replaced only for the 华东 design type; otherwise it stays as
            // InitializeComponent applied it.
            if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.华东)
            {
                this.Icon = Resource.SLHydroFlow;
            }
        }

        private void InitConTrol()
        {
            //处理显示控件
            List<PlotViewer> viewers = new List<PlotViewer>();
            viewers.Add(pvCompass);
            viewers.Add(pvPitchRoll);
            viewers.Add(pvVel);
            viewers.Add(pvFlow);
        }

        /// <summary>
        /// Stacks the five child windows top to bottom. Each Show splits the previous pane and
        /// gives the new pane the stated share of it, so 0.8, 0.75, 0.66 and 0.5 leave each window
        /// about a fifth: compass 0.2, pitch/roll 0.8×0.25=0.2, velocity 0.6×0.34≈0.2, flow and
        /// temperature 0.396×0.5≈0.2 each. Layout is suspended so the panel is arranged once, at
        /// ResumeLayout.
        /// </summary>
        public void DockWindow()
        {
            dockPanel1.SuspendLayout(true);
            compassForm.Show(this.dockPanel1, DockState.Document);
            pitchRollForm.Show(compassForm.Pane, DockAlignment.Bottom, 0.8);
            velForm.Show(pitchRollForm.Pane, DockAlignment.Bottom, 0.75);
            flowForm.Show(velForm.Pane, DockAlignment.Bottom, 0.66);
            temperatureForm.Show(flowForm.Pane, DockAlignment.Bottom, 0.5);
            compassForm.Activate();
            compassForm.BringToFront();
            dockPanel1.ResumeLayout(true, true);
        }
        /// <summary>
        /// Re-docks only the windows that are not hidden, keeping their order, with the share
        /// pattern matched to the count so visible windows get about equal heights. With three, the
        /// first keeps 1−0.66=0.34 and the others 0.66×0.5=0.33 each. With zero visible windows no
        /// case matches and nothing is re-docked.
        /// </summary>
        public void DockWindowRefresh()
        {
            // This local list shadows the forms field; this.forms is the full set of five.
            List<BaseWindow> forms = new List<BaseWindow>();
            for (int i = 0; i < this.forms.Count; i++)
            {
                if (!this.forms[i].IsHidden)
                {
                    forms.Add(this.forms[i]);
                }
            }
            switch (forms.Count)
            {
                case 1:
                    forms[0].Show(this.dockPanel1, DockState.Document);
                    break;
                case 2:
                    forms[0].Show(this.dockPanel1, DockState.Document);
                    forms[1].Show(forms[0].Pane, DockAlignment.Bottom, 0.5);
                    break;
                case 3:
                    forms[0].Show(this.dockPanel1, DockState.Document);
                    forms[1].Show(forms[0].Pane, DockAlignment.Bottom, 0.66);
                    forms[2].Show(forms[1].Pane, DockAlignment.Bottom, 0.5);
                    break;
                case 4:
                    forms[0].Show(this.dockPanel1, DockState.Document);
                    forms[1].Show(forms[0].Pane, DockAlignment.Bottom, 0.75);
                    forms[2].Show(forms[1].Pane, DockAlignment.Bottom, 0.66);
                    forms[3].Show(forms[2].Pane, DockAlignment.Bottom, 0.5);
                    break;
                case 5:
                    forms[0].Show(this.dockPanel1, DockState.Document);
                    forms[1].Show(forms[0].Pane, DockAlignment.Bottom, 0.8);
                    forms[2].Show(forms[1].Pane, DockAlignment.Bottom, 0.75);
                    forms[3].Show(forms[2].Pane, DockAlignment.Bottom, 0.66);
                    forms[4].Show(forms[3].Pane, DockAlignment.Bottom, 0.5);
                    break;
            }
        }

        /// <summary>
        /// Binds a new survey line. The old line's handler is removed first, so an old line cannot
        /// keep rewriting these caches and the new one is never subscribed twice. The plots are
        /// then rebuilt at once from the line's current info. A null line is ignored and the
        /// previous binding stays.
        /// </summary>
        public void CurrentLineChange(FSurveyLine line)
        {
            if (line != null)
            {
                if (surveyLine != null)
                {
                    surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
                }
                surveyLine = line;
                surveyLine.OnCurIflowInfoChange += SurveyLine_OnCurIflowInfoChange;
                //计算当前的数据显示
                SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
            }
        }

        /// <summary>
        /// Rebuilds all fourteen caches from the bound line's record list and redraws the five
        /// viewers. The records come from the sender, not from flowInfo; a sender that is not an
        /// FSurveyLine changes nothing.
        /// </summary>
        private void SurveyLine_OnCurIflowInfoChange(object sender, iFlowInfo flowInfo)
        {
            FSurveyLine line = sender as FSurveyLine;
            if (line == null)
                return;

            ResultData temp = new ResultData();
            float panValue;
            float disValue;
            float position;

            // Axis bounds of every viewer restart from zero; of these, only the compass MinY is
            // recomputed below, as the lowest heading seen.
            pvCompass.MaxX = pvPitchRoll.MaxX = pvVel.MaxX = pvFlow.MaxX = pvTemperature.MaxX = 0;
            pvCompass.MaxY = pvPitchRoll.MaxY = pvVel.MaxY = pvFlow.MaxY = pvTemperature.MaxY = 0;
            pvCompass.MinY = pvPitchRoll.MinY = pvVel.MinY = pvFlow.MinY = pvTemperature.MinY = 0;

            // Clearing and refilling happen under lockData, so DrawTooltip waits instead of
            // reading a half-built list; the drawing calls after the lock copy the lists through
            // ToArray.
            lock (lockData)
            {
            compassData.Clear();
            compassLineDisData.Clear();
            pitchData.Clear();
            pitchLineDisData.Clear();
            rollData.Clear();
            rollLineDisData.Clear();
            boatVelData.Clear();
            boatLineDisVelData.Clear();
            waterVelData.Clear();
            waterLineDisVelData.Clear();
            flowData.Clear();
            flowLineDisData.Clear();
            temperatureData.Clear();
            temperatureLineDisData.Clear();

            int pingTotalCount;
            // While measuring, the count comes from the current ping number, which can exceed the
            // records stored so far; otherwise every stored record is used.
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Measuring)
            {
                pingTotalCount = line.CurIflowInfo.CurSingleData.PingNum;
            }
            else
            {
                pingTotalCount = line.iFlowRecordList.Count;
            }

            //在该处将代表本Ping的数据画出来
            for (int i = 0; i < pingTotalCount; i++)
            {
                // Stops at the stored record count when the ping number is larger. pingTotalCount
                // is lowered here, but the loop exits at once, so positions already assigned are
                // not revisited.
                if (i >= line.iFlowRecordList.Count)
                {
                    pingTotalCount = line.iFlowRecordList.Count;
                    break;
                }
                temp = (ResultData)line.iFlowRecordList[i].CurSingleData.Clone();//当前测量的结果
                ADPDS_Fix_VariableLeader leader = line.iFlowRecordList[i].OriADPData.VariableLeader;
                // A nonzero ExternalFlag selects the external heading, otherwise the internal one;
                // both compass series use the same choice.
                float heading = IFlowSys.IFowTask.ParaSet.ExternalFlag != 0 ? leader.HeadingOuter : leader.HeadingInner;

                // The first ping sits at x = 0, the last at i+1 and the others at i+0.5; with four
                // pings the positions are 0, 1.5, 2.5 and 4. When the loop is cut short at the
                // record count, the last stored record keeps i+0.5, because pingTotalCount changes
                // only as the loop breaks.
                if (i == 0)
                {
                    position = i;
                    compassData.Add(new PointF(position, heading));
                    // The compass MinY is seeded from the first heading and lowered by each later
                    // heading.
                    pvCompass.MinY = compassData[0].Y;
                }
                else
                {
                    position = i == pingTotalCount - 1 ? i + 1 : (float)(i + 0.5);
                    compassData.Add(new PointF(position, heading));
                    if (i < compassData.Count)
                    {
                        pvCompass.MinY = Math.Min(pvCompass.MinY, compassData[i].Y);
                    }
                }
                pitchData.Add(new PointF(position, leader.Pitch));
                rollData.Add(new PointF(position, leader.Roll));

                // Boat speed is converted to the task's speed unit only when valid. An invalid
                // value is plotted as 0, so every ping keeps one point and the series stay
                // index-aligned.
                panValue = temp.Vboat;
                if (FMath.IsValid(panValue))
                    panValue = (float)iFlowUnit.ChangeSpeedUnit(panValue, IFlowSys.IFowTask.CurUnit.Speedunit);
                boatVelData.Add(new PointF(position, FMath.IsValid(panValue) ? panValue : 0));

                panValue = temp.CurVel;
                if (FMath.IsValid(panValue))
                    panValue = (float)iFlowUnit.ChangeVelocityUnit(panValue, IFlowSys.IFowTask.CurUnit.Velocityunit);
                waterVelData.Add(new PointF(position, FMath.IsValid(panValue) ? panValue : 0));

                // Total discharge is converted to the flow unit with no validity test and stored
                // as returned.
                panValue = temp.QTotal;
                panValue = (float)iFlowUnit.ChangeFlowUnit(panValue, IFlowSys.IFowTask.CurUnit.Flowunit);
                flowData.Add(new PointF(position, panValue));

                temperatureData.Add(new PointF(position, leader.Temperature));

                // Records without a valid line distance stop here: they appear in every
                // ping-position series but in no LineDis series.
                if (!FMath.IsValid(temp.Disline))
                    continue;

                // The converted line distance is the x value shared by all LineDis series for this
                // record.
                disValue = (float)iFlowUnit.ChangeLengthUnit(temp.Disline, IFlowSys.IFowTask.CurUnit.Lengthunit);
                compassLineDisData.Add(new PointF(disValue, heading));
                pitchLineDisData.Add(new PointF(disValue, leader.Pitch));
                rollLineDisData.Add(new PointF(disValue, leader.Roll));

                // The same conversions as above, repeated for the line-distance series.
                panValue = temp.Vboat;
                if (FMath.IsValid(panValue))
                    panValue = (float)iFlowUnit.ChangeSpeedUnit(panValue, IFlowSys.IFowTask.CurUnit.Speedunit);
                boatLineDisVelData.Add(new PointF(disValue, FMath.IsValid(panValue) ? panValue : 0));

                panValue = temp.CurVel;
                if (FMath.IsValid(panValue))
                    panValue = (float)iFlowUnit.ChangeVelocityUnit(panValue, IFlowSys.IFowTask.CurUnit.Velocityunit);
                waterLineDisVelData.Add(new PointF(disValue, FMath.IsValid(panValue) ? panValue : 0));

                panValue = temp.QTotal;
                panValue = (float)iFlowUnit.ChangeFlowUnit(panValue, IFlowSys.IFowTask.CurUnit.Flowunit);
                flowLineDisData.Add(new PointF(disValue, panValue));

                temperatureLineDisData.Add(new PointF(disValue, leader.Temperature));
            }
            }

            //画图控件的处理
            DrawDisplayData(pvCompass, (bool)pvCompass.Tag);

            DrawDisplayData(pvPitchRoll, (bool)pvPitchRoll.Tag);

            DrawDisplayData(pvVel, (bool)pvVel.Tag);

            DrawDisplayData(pvFlow, (bool)pvFlow.Tag);

            DrawDisplayData(pvTemperature, (bool)pvTemperature.Tag);
        }

        /// <summary>
        /// Rebinds and rebuilds like CurrentLineChange. It then clears only the ping-position
        /// caches, leaving the LineDis caches as built. It also resets every viewer's scale, bounds
        /// and tooltip settings, and finally gives all of them one shared empty DisplayLineData.
        /// </summary>
        public void ResetFormToInitState(FSurveyLine line)
        {
            DisplayLineData lineData;//显示的折线
            if (line != null)
            {
                if (surveyLine != null)
                {
                    surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
                }
                surveyLine = line;
                surveyLine.OnCurIflowInfoChange += SurveyLine_OnCurIflowInfoChange;
                SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
            }

            compassData.Clear();
            pitchData.Clear();
            rollData.Clear();
            boatVelData.Clear();
            waterVelData.Clear();
            flowData.Clear();
            temperatureData.Clear();

            //设置画图区域的属性
            pvCompass.DADCP = 0.075f;
            pvCompass.Data = null;
            pvCompass.HRulerHeight = 12;
            pvCompass.HScale = 1;
            pvCompass.IsToolTip = false;
            pvCompass.MaxX = 0;
            pvCompass.MaxY = 0;
            pvCompass.ToolMsgList = null;
            pvCompass.VScale = 1;

            pvPitchRoll.Checked = false;
            pvPitchRoll.DADCP = 0.075f;
            pvPitchRoll.Data = null;
            pvPitchRoll.HRulerHeight = 12;
            pvPitchRoll.HScale = 1;
            pvPitchRoll.IsToolTip = false;
            pvPitchRoll.MaxX = 0;
            pvPitchRoll.MaxY = 0;
            pvPitchRoll.ToolMsgList = null;
            pvPitchRoll.VScale = 1;

            pvVel.Checked = false;
            pvVel.DADCP = 0.075f;
            pvVel.Data = null;
            pvVel.HRulerHeight = 12;
            pvVel.HScale = 1;
            pvVel.IsToolTip = false;
            pvVel.MaxX = 0;
            pvVel.MaxY = 0;
            pvVel.ToolMsgList = null;
            pvVel.VScale = 1;

            pvFlow.Checked = false;
            pvFlow.DADCP = 0.075f;
            pvFlow.Data = null;
            pvFlow.HRulerHeight = 12;
            // Only the flow viewer starts with fixed values (HScale 7.36, VScale 6.6, MaxX 100,
            // MaxY 10); the others start at 1 and 0.
            pvFlow.HScale = 7.36f;
            pvFlow.IsToolTip = false;
            pvFlow.MaxX = 100;
            pvFlow.MaxY = 10;
            pvFlow.ToolMsgList = null;
            pvFlow.VScale = 6.6f;

            pvTemperature.Checked = false;
            pvTemperature.DADCP = 0.075f;
            pvTemperature.Data = null;
            pvTemperature.HRulerHeight = 12;
            pvTemperature.HScale = 1;
            pvTemperature.IsToolTip = false;
            pvTemperature.MaxX = 0;
            pvTemperature.MaxY = 0;
            pvTemperature.ToolMsgList = null;
            pvTemperature.VScale = 1;

            //显示线处理
            lineData = new DisplayLineData();
            pvCompass.SetDisplayData(lineData);
            pvPitchRoll.SetDisplayData(lineData);
            pvVel.SetDisplayData(lineData);
            pvFlow.SetDisplayData(lineData);
            pvTemperature.SetDisplayData(lineData);
        }
        /// <summary>
        /// HideOnClose is set, so closing the window raises this event with IsHidden true and the
        /// owner is notified through ChangeMenuView.
        /// </summary>
        private void TimeSeriesesForm_DockStateChanged(object sender, EventArgs e)
        {
            if (IsHidden)
                ChangeMenuView.Invoke();
        }

        /// <summary>
        /// Each viewer has its own ToolTip: moves go to DrawTooltip with that tip, and leaving the
        /// viewer hides it.
        /// </summary>
        private void pvCompass_MouseMove(object sender, MouseEventArgs e)
        {
            DrawTooltip(sender, e.Location, tipCompass);
        }



        private void pvCompass_MouseLeave(object sender, EventArgs e)
        {
            tipCompass.Hide((PlotViewer)sender);
        }

        /// <summary>
        /// 绘制数据显示
        /// </summary>
        private void DrawTooltip(object sender, PointF e, ToolTip tooltip)
        {
            // Finds the last cached point whose x is at or left of the cursor's plot x, so each
            // value holds until the next point. With compass x values 0, 1.5, 2.5 and 4 and a
            // cursor x of 2.0, index 1 is chosen and the text reads ping 2 ((int)1.5+1) followed
            // by that heading.
            lock (lockData)//多线程处理可能出现异常
            {
                // Repeated events at the same location are skipped; lastposition is updated only
                // after a tooltip is actually shown.
                if (lastposition.X - e.X == 0 && lastposition.Y - e.Y == 0)
                    return;
                PlotViewer plotViewer = sender as PlotViewer;
                string strTooltip = "";
                // The first line of text names the x-axis: ping number in ping-position mode, line
                // distance otherwise.
                if ((bool)plotViewer.Tag)
                    strTooltip = Resources.strPingCollectNum;
                else
                    strTooltip = Resources.strLineDis;
                // A viewer with no display data clears every tip this ToolTip holds.
                if (plotViewer == null || plotViewer.DisplayData.Count == 0)
                {
                    tooltip.RemoveAll();
                    return;
                }
                // GetLocation maps the control location to plot coordinates; a result of (-1, -1)
                // is treated as no position, and nothing is shown.
                PointF temp = plotViewer.GetLocation(e);
                if (temp.X == -1 && temp.Y == -1)
                    return;
                int index;
                //判断界面
                switch (plotViewer.Name)
                {
                    case "pvCompass"://指南针界面
                        if (compassData.Count > 0)
                        {
                            // Ping mode prints the truncated x plus one, so positions 0, 1.5 and
                            // 2.5 read as pings 1, 2 and 3.
                            if ((bool)plotViewer.Tag)
                            {
                                index = compassData.FindLastIndex(s => s.X <= temp.X);
                                if (index >= compassData.Count)
                                    index = compassData.Count - 1;
                                strTooltip = strTooltip + ":" + ((int)compassData[index].X + 1).ToString() + "\r";
                                strTooltip = strTooltip + Resources.strHeading1 + ":" + compassData[index].Y.ToString("0.00") + "°";
                            }
                            else
                            {
                                index = compassLineDisData.FindLastIndex(s => s.X <= temp.X);
                                // In line-distance mode, a cursor left of the first distance gives
                                // -1 and no tooltip is shown.
                                if (index < 0)
                                    return;
                                if (index >= compassLineDisData.Count)
                                    index = compassLineDisData.Count - 1;
                                strTooltip = strTooltip + ":" + compassLineDisData[index].X.ToString("0.00") + "\r";
                                strTooltip = strTooltip + Resources.strHeading1 + ":" + compassLineDisData[index].Y.ToString("0.00") + "°";
                            }
                        }
                        else
                        {
                            // With an empty cache the value reads as --.
                            strTooltip = strTooltip + Resources.strHeading1 + ":--";
                        }
                        break;
                    case "pvPitchRoll"://姿态图界面
                        if (pitchData.Count > 0)
                        {
                            if ((bool)plotViewer.Tag)
                            {
                                index = pitchData.FindLastIndex(s => s.X <= temp.X);
                                if (index >= pitchData.Count)
                                    index = pitchData.Count - 1;
                                strTooltip = strTooltip + ":" + ((int)pitchData[index].X + 1).ToString() + "\r";
                                strTooltip = strTooltip + Resources.strPitch + ":" + pitchData[index].Y.ToString("0.00") + "°\r";
                                // pitchData and rollData are added together, so one index serves
                                // both.
                                strTooltip = strTooltip + Resources.strRoll + ":" + rollData[index].Y.ToString("0.00") + "°";
                            }
                            else
                            {
                                index = pitchLineDisData.FindLastIndex(s => s.X <= temp.X);
                                if (index < 0)
                                    return;
                                if (index >= pitchLineDisData.Count)
                                    index = pitchLineDisData.Count - 1;
                                strTooltip = strTooltip + ":" + pitchLineDisData[index].X.ToString("0.00") + "\r";
                                strTooltip = strTooltip + Resources.strPitch + ":" + pitchLineDisData[index].Y.ToString("0.00") + "°\r";
                                strTooltip = strTooltip + Resources.strRoll + ":" + rollLineDisData[index].Y.ToString("0.00") + "°";
                            }
                        }
                        else
                        {
                            strTooltip = strTooltip + Resources.strPitch + ":--\r";
                            strTooltip = strTooltip + Resources.strRoll + ":--";
                        }
                        break;
                    case "pvVel"://流速界面
                        if (boatVelData.Count > 0)
                        {
                            if ((bool)plotViewer.Tag)
                            {
                                index = boatVelData.FindLastIndex(s => s.X <= temp.X);
                                if (index >= boatVelData.Count)
                                    index = boatVelData.Count - 1;
                                strTooltip = strTooltip + ":" + ((int)boatVelData[index].X + 1).ToString() + "\r";
                                // Unit names follow the task's current unit choice, which is the
                                // unit the caches were converted to.
                                strTooltip = strTooltip + Resources.strBoatSpeed + ":" + boatVelData[index].Y.ToString("0.00") + UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit) + "\r";
                                strTooltip = strTooltip + Resources.strFlowRate + ":" + waterVelData[index].Y.ToString("0.00") + UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Velocityunit);
                            }
                            else
                            {
                                index = boatLineDisVelData.FindLastIndex(s => s.X <= temp.X);
                                if (index < 0)
                                    return;
                                if (index >= boatLineDisVelData.Count)
                                    index = boatLineDisVelData.Count - 1;
                                strTooltip = strTooltip + ":" + boatLineDisVelData[index].X.ToString("0.00") + "\r";
                                strTooltip = strTooltip + Resources.strBoatSpeed + ":" + boatLineDisVelData[index].Y.ToString("0.00") + UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit) + "\r";
                                strTooltip = strTooltip + Resources.strFlowRate + ":" + waterLineDisVelData[index].Y.ToString("0.00") + UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Velocityunit);
                            }
                        }
                        else
                        {
                            strTooltip = strTooltip + Resources.strBoatSpeed + ":--\r";
                            strTooltip = strTooltip + Resources.strFlowRate + ":--";
                        }
                        break;
                    case "pvFlow"://每条测线流量界面
                        if (flowData.Count > 0)
                        {
                            if ((bool)plotViewer.Tag)
                            {
                                index = flowData.FindLastIndex(s => s.X <= temp.X);
                                if (index >= flowData.Count)
                                    index = flowData.Count - 1;
                                strTooltip = strTooltip + ":" + ((int)flowData[index].X + 1).ToString() + "\r";
                                strTooltip = strTooltip + Resources.strTotalQ1 + ":" + flowData[index].Y.ToString("0.00") + UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit);
                            }
                            else
                            {
                                index = flowLineDisData.FindLastIndex(s => s.X <= temp.X);
                                if (index < 0)
                                    return;
                                if (index >= flowLineDisData.Count)
                                    index = flowLineDisData.Count - 1;
                                strTooltip = strTooltip + ":" + flowLineDisData[index].X.ToString("0.00") + "\r";
                                strTooltip = strTooltip + Resources.strTotalQ1 + ":" + flowLineDisData[index].Y.ToString("0.00") + UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit);
                            }
                        }
                        else
                        {
                            strTooltip = strTooltip + Resources.strTotalQ1 + ":--";
                        }
                        break;
                    case "pvTemperature"://水温界面
                        if (temperatureData.Count > 0)
                        {
                            if ((bool)plotViewer.Tag)
                            {
                                index = temperatureData.FindLastIndex(s => s.X <= temp.X);
                                if (index >= temperatureData.Count)
                                    index = temperatureData.Count - 1;
                                strTooltip = strTooltip + ":" + ((int)temperatureData[index].X + 1).ToString() + "\r";
                                // Temperature is printed without a unit.
                                strTooltip = strTooltip + Resources.strTemperature + ":" + temperatureData[index].Y.ToString("0.00");
                            }
                            else
                            {
                                index = temperatureLineDisData.FindLastIndex(s => s.X <= temp.X);
                                if (index < 0)
                                    return;
                                if (index >= temperatureLineDisData.Count)
                                    index = temperatureLineDisData.Count - 1;
                                strTooltip = strTooltip + ":" + temperatureLineDisData[index].X.ToString("0.00") + "\r";
                                strTooltip = strTooltip + Resources.strTemperature + ":" + temperatureLineDisData[index].Y.ToString("0.00");
                            }
                        }
                        else
                        {
                            strTooltip = strTooltip + Resources.strTemperature + ":--";
                        }
                        break;
                }
                tooltip.Show(strTooltip, plotViewer);
                lastposition = e;
            }
        }


        private void pvPitchRoll_MouseMove(object sender, MouseEventArgs e)
        {
            DrawTooltip(sender, e.Location, tipPose);
        }

        private void pvPitchRoll_MouseLeave(object sender, EventArgs e)
        {
            tipPose.Hide((PlotViewer)sender);
        }

        private void pvVel_MouseMove(object sender, MouseEventArgs e)
        {
            DrawTooltip(sender, e.Location, tipVel);
        }

        private void pvVel_MouseLeave(object sender, EventArgs e)
        {
            tipVel.Hide((PlotViewer)sender);
        }

        private void pvFlow_MouseMove(object sender, MouseEventArgs e)
        {
            DrawTooltip(sender, e.Location, tipFlow);
        }
        private void pvFlow_MouseLeave(object sender, EventArgs e)
        {
            tipFlow.Hide((PlotViewer)sender);
        }

        private void pvTemperature_MouseMove(object sender, MouseEventArgs e)
        {
            DrawTooltip(sender, e.Location, tipTemperature);
        }
        private void pvTemperature_MouseLeave(object sender, EventArgs e)
        {
            tipTemperature.Hide((PlotViewer)sender);
        }

        private void TimeSeriesesForm_Shown(object sender, EventArgs e)
        {
            // Once the form is first shown, each viewer's Group_RulurModeChange is called once.
            pvCompass.Group_RulurModeChange();
            pvPitchRoll.Group_RulurModeChange();
            pvVel.Group_RulurModeChange();
            pvFlow.Group_RulurModeChange();
            pvTemperature.Group_RulurModeChange();
        }

        private void TimeSeriesesForm_Load(object sender, EventArgs e)
        {
            // Display names are set from resources only when CurrentLanguage is 1, and only for
            // four viewers; the temperature viewer keeps its own.
            if (IFlowSys.CurrentLanguage == 1)
            {
                pvCompass.DisplayName = Resources.strHeading;
                pvPitchRoll.DisplayName = Resources.strItchAndRoll;
                pvVel.DisplayName = Resources.strFlowMod;
                pvFlow.DisplayName = Resources.strFlowRate;
            }
        }

        /// <summary>
        /// 更改单位信息，
        /// </summary>
        private void ChangeUnitLabelInfos()
        {
            // Invoke runs the rebuild on the UI thread and waits for it to finish. Before the
            // handle exists the change is dropped, and the next rebuild picks up the new units.
            if (IsHandleCreated)
                Invoke(new EventHandler(RefreshCurrentLine));
        }

        private void RefreshCurrentLine(object sender, EventArgs e)
        {
            // Nothing happens before a line is bound; otherwise the plots are rebuilt with the
            // current units.
            if (surveyLine == null)
                return;
            SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
        }

        /// <summary>
        /// 初始化画图控件
        /// </summary>
        private void PlotViewerInit()
        {
            // Copies each child form's viewer into a field and hooks its right-click, move and
            // leave handlers. It marks all viewers as ping-position mode through Tag and fills
            // forms in docking order. The child forms must exist before this runs, and it must run
            // before any rebuild or tooltip, since those cast Tag to bool.
            pvCompass = compassForm.pvCompass;
            pvCompass.MouseUp += PlotViewer_MouseUp;
            pvCompass.MouseMove += pvCompass_MouseMove;
            pvCompass.MouseLeave += pvCompass_MouseLeave;
            pvPitchRoll = pitchRollForm.pvPitchRoll;
            pvPitchRoll.MouseUp += PlotViewer_MouseUp;
            pvPitchRoll.MouseMove += pvPitchRoll_MouseMove;
            pvPitchRoll.MouseLeave += pvPitchRoll_MouseLeave;
            pvVel = velForm.pvVel;
            pvVel.MouseUp += PlotViewer_MouseUp;
            pvVel.MouseMove += pvVel_MouseMove;
            pvVel.MouseLeave += pvVel_MouseLeave;
            pvFlow = flowForm.pvFlow;
            pvFlow.MouseUp += PlotViewer_MouseUp;
            pvFlow.MouseMove += pvFlow_MouseMove;
            pvFlow.MouseLeave += pvFlow_MouseLeave;
            pvTemperature = temperatureForm.pvTemperature;
            pvTemperature.MouseUp += PlotViewer_MouseUp;
            pvTemperature.MouseMove += pvTemperature_MouseMove;
            pvTemperature.MouseLeave += pvTemperature_MouseLeave;
            pvCompass.Tag = true;
            pvPitchRoll.Tag = true;
            pvVel.Tag = true;
            pvFlow.Tag = true;
            pvTemperature.Tag = true;
            forms = new List<BaseWindow>();
            forms.Add(compassForm);
            forms.Add(pitchRollForm);
            forms.Add(velForm);
            forms.Add(flowForm);
            forms.Add(temperatureForm);
        }



        /// <summary>
        /// 区分具体的右键时候的菜单状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlotViewer_MouseUp(object sender, MouseEventArgs e)
        {
            // The two menu items are shared by all viewers, so a right click records which viewer
            // was clicked and checks the item that matches its mode.
            if (e.Button == MouseButtons.Right)
            {
                //sender即界面的名字
                PlotViewer plotViewer = (PlotViewer)sender;
                clickPlotViewer = plotViewer;
                tsmiGroup.Checked = (bool)plotViewer.Tag;
                this.tsmiLineDis.Checked = !(bool)plotViewer.Tag;
            }
        }


        private void tsmiGroup_Click(object sender, EventArgs e)
        {
            // Choosing the mode that is already active does nothing; otherwise Tag is flipped and
            // only the clicked viewer is redrawn from its other cache.
            if (tsmiGroup.Checked)
                return;
            PlotViewer plotViewer = clickPlotViewer;
            plotViewer.Tag = true;
            DrawDisplayData(plotViewer, true);
        }

        private void tsmiLineDis_Click(object sender, EventArgs e)
        {
            if (tsmiLineDis.Checked)
                return;
            PlotViewer plotViewer = clickPlotViewer;
            plotViewer.Tag = false;
            DrawDisplayData(plotViewer, false);
        }

        /// <summary>
        /// Picks the cache for the viewer by Name and mode, copies each list with ToArray, and
        /// hands the viewer one line or a two-line array (pitch with roll, boat with water
        /// velocity). A viewer with any other name gets an empty line. Any exception is swallowed,
        /// so a failed draw leaves the viewer's previous data in place.
        /// </summary>
        private void DrawDisplayData(PlotViewer plotViewer, bool isGroup)
        {
            DisplayLineData displayData1;
            DisplayLineData displayData2;
            plotViewer.MaxX = 0;
            displayData1 = new DisplayLineData();
            displayData2 = null;
            try
            {
                string strheading = plotViewer.Name;
                if (strheading == "pvCompass")
                {
                    displayData1.PenColor = Color.Red;
                    if (isGroup)
                    {
                        displayData1.AddData(compassData.ToArray());
                    }
                    else
                    {
                        displayData1.AddData(compassLineDisData.ToArray());
                    }
                }
                else if (strheading == "pvPitchRoll")
                {
                    displayData2 = new DisplayLineData();
                    displayData1.PenColor = Color.Blue;
                    displayData2.PenColor = Color.Green;
                    if (isGroup)
                    {
                        displayData1.AddData(pitchData.ToArray());
                        displayData2.AddData(rollData.ToArray());
                    }
                    else
                    {
                        displayData1.AddData(pitchLineDisData.ToArray());
                        displayData2.AddData(rollLineDisData.ToArray());
                    }
                }
                else if (strheading == "pvVel")//流速仪的
                {
                    displayData2 = new DisplayLineData();
                    displayData1.PenColor = Color.Blue;
                    displayData2.PenColor = Color.Green;
                    if (isGroup)
                    {
                        displayData1.AddData(boatVelData.ToArray());
                        displayData2.AddData(waterVelData.ToArray());
                    }
                    else
                    {
                        displayData1.AddData(boatLineDisVelData.ToArray());
                        displayData2.AddData(waterLineDisVelData.ToArray());
                    }
                }
                else if (strheading == "pvFlow")//流量计算的
                {
                    displayData1.PenColor = Color.Green;
                    if (isGroup)
                    {
                        displayData1.AddData(flowData.ToArray());
                    }
                    else
                    {
                        displayData1.AddData(flowLineDisData.ToArray());
                    }
                }
                else if (strheading == "pvTemperature")//水温的
                {
                    displayData1.PenColor = Color.Red;
                    if (isGroup)
                    {
                        displayData1.AddData(temperatureData.ToArray());
                    }
                    else
                    {
                        displayData1.AddData(temperatureLineDisData.ToArray());
                    }
                }

                // With a handle, SetDisplayData runs on the UI thread through Invoke, which waits
                // for it; the lambda captures both line objects built above. Without a handle it
                // is called directly.
                if (IsHandleCreated)
                {
                    Invoke(new EventHandler((s, args) =>
                    {
                        if (displayData2 != null)
                        {
                            plotViewer.SetDisplayData(new DisplayBaseData[] { displayData1, displayData2 });
                        }
                        else
                        {
                            plotViewer.SetDisplayData(displayData1);
                        }
                    }));
                }
                else if (displayData2 != null)
                {
                    plotViewer.SetDisplayData(new DisplayBaseData[] { displayData1, displayData2 });
                }
                else
                {
                    plotViewer.SetDisplayData(displayData1);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disposing the designer container also disposes the tooltips and context menu created
        /// with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: the tooltips and context menu are owned by components, and the form's
        /// context menu holds the two mode items wired to their click handlers. HideOnClose makes
        /// closing hide the window, and DockStateChanged, Load and Shown are hooked here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();

            ComponentResourceManager resources = new ComponentResourceManager(typeof(TimeSeriesesForm));
            tipCompass = new ToolTip(components);
            dockPanel1 = new DockPanel();
            cmsProperty = new ContextMenuStrip(components);
            tsmiGroup = new ToolStripMenuItem();
            tsmiLineDis = new ToolStripMenuItem();
            tipPose = new ToolTip(components);
            tipVel = new ToolTip(components);
            tipFlow = new ToolTip(components);
            tipTemperature = new ToolTip(components);
            cmsProperty.SuspendLayout();
            SuspendLayout();
            // 
            // tipCompass
            // 
            tipCompass.AutoPopDelay = 5000;
            tipCompass.InitialDelay = 500;
            tipCompass.ReshowDelay = 100;
            // 
            // dockPanel1
            // 
            // dockPanel1.AllowFloatOnDoubleClick = false; (no such property in the DockPanelSuite 3.1.1 served here)
            resources.ApplyResources(dockPanel1, "dockPanel1");
            dockPanel1.DocumentStyle = DocumentStyle.DockingWindow;
            dockPanel1.Name = "dockPanel1";
            // 
            // cmsProperty
            // 
            cmsProperty.Items.AddRange(new ToolStripItem[] { tsmiGroup, tsmiLineDis });
            cmsProperty.Name = "cmsProperty";
            resources.ApplyResources(cmsProperty, "cmsProperty");
            // 
            // tsmiGroup
            // 
            tsmiGroup.Name = "tsmiGroup";
            resources.ApplyResources(tsmiGroup, "tsmiGroup");
            tsmiGroup.Click += tsmiGroup_Click;
            // 
            // tsmiLineDis
            // 
            tsmiLineDis.Name = "tsmiLineDis";
            resources.ApplyResources(tsmiLineDis, "tsmiLineDis");
            tsmiLineDis.Click += tsmiLineDis_Click;
            // 
            // TimeSeriesesForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Window;
            ContextMenuStrip = cmsProperty;
            Controls.Add(dockPanel1);
            DoubleBuffered = true;
            HideOnClose = true;
            Name = "TimeSeriesesForm";
            DockStateChanged += TimeSeriesesForm_DockStateChanged;
            Load += TimeSeriesesForm_Load;
            Shown += TimeSeriesesForm_Shown;
            cmsProperty.ResumeLayout(false);
            ResumeLayout(false);

        }
    }
}
