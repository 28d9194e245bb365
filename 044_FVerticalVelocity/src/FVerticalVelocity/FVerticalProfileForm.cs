/*
 * Plots, per depth cell, four beam curves of echo intensity, correlation or velocity from the
 * current data of a bound survey line. Bind a line with CurrentLineChange or ResetFormToInitState;
 * the line's events then call DisplayData. DisplayData rebuilds the depth list, the cell array and
 * the line series, then hands them to plotViewer1. The context menu chooses the data type, toggles
 * the bottom cut-off and opens the axis-range dialog. Menu clicks and unit changes redraw by
 * replaying the last stored iFlowInfo. The flags isX and isDepth choose, on each redraw, between
 * the computed axis ranges (oriProperty) and the user's fixed ranges (curProperty).
 */
using FCollector.DataStruct;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FCollector.Controls;
using System.Drawing.Drawing2D;
using FCollector.Functions;
using FSurvey.Controls.MDIChild;
using FVerticalVelocity.Properties;

namespace FVerticalVelocity
{
    /// <summary>
    /// Dockable plot window. It keeps the last received flow info so it can redraw without a new
    /// event.
    /// </summary>
    public class FVerticalProfileForm : BaseGraphViewer
    {
        /// <summary>
        /// Series collected by SetLineData during one DisplayData pass. It is cleared at the start
        /// of each pass and given to the viewer at the end.
        /// </summary>
        private List<DisplayBaseData> allDisplayData;
        //记录曲线起始点
        private List<PointF> pointLine;
        //测深集合
        private List<float> depthList = null;
        //自定义保存数据
        private List<DepthCellStruct> cellArray;
        /// <summary>
        /// Line whose events currently drive the plot. Only one line is subscribed at a time.
        /// </summary>
        private FSurveyLine surveyLine;
        /// <summary>
        /// Clone of the previously bound line. DisplayData compares its FileName with the new
        /// line's to decide whether to drop the user's axis ranges.
        /// </summary>
        private FSurveyLine oldline;
        /// <summary>
        /// Pen colours by beam, indexed 0 to 3 for beams 1 to 4.
        /// </summary>
        private Color[] echoColor = { Color.Red, Color.Blue, Color.Green, Color.Orange };

        public FVerticalProfileForm()
        {
            // isDepth and isX start true, so the first plots use the computed axis ranges.
            InitializeComponent();
            allDisplayData = new List<DisplayBaseData>();
            pointLine = new List<PointF>();
            oriProperty = new PropertyData();
            curProperty = new PropertyData();
            isDepth = true;
            isX = true;

            // These three subscriptions are removed again in FVerticalProfileForm_FormClosing.
            plotViewer1.ToolTipMsg += MouseMoveTooltipMsg;
            plotViewer1.DoubleClickMsg += PlotViewer1_DoubleClickMsg;
            IFlowSys.IFowTask.OnUnitTypeChange += ChangeUnitLabelInfos;

            ChangeMenuView = () =>
            {
                // The unit redraw runs only while the form is not hidden.
                if (!this.IsHidden)
                {
                    ChangeUnitLabelInfos();
                }
            };
        }

        /// <summary>
        /// 切换剖面图绑定的断面
        /// </summary>
        public void CurrentLineChange(FSurveyLine line)
        {
            // A null line leaves the current binding and its subscriptions in place.
            if (line == null)
            {
                return;
            }
            //释放旧值
            if (this.surveyLine != null)
            {
                // Cloned before switching so that DisplayData can see that a different file was
                // loaded and reset the axis ranges.
                oldline = (FSurveyLine)surveyLine.Clone();
                // Unsubscribing first keeps the old line from still redrawing this plot once the
                // new one is bound.
                surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
                surveyLine.OnVerticalDataChange -= SurveyLine_OnCurVerticalInfoChange;
            }
            this.surveyLine = line;
            //刷新实时值
            //1.实时数据
            surveyLine.OnCurIflowInfoChange += SurveyLine_OnCurIflowInfoChange;
            //2.剖面数据
            surveyLine.OnVerticalDataChange += SurveyLine_OnCurVerticalInfoChange;
        }

        /// <summary>
        /// 绘制剖面实时数据曲线
        /// </summary>
        /// <param name="obj"></param>
        private void SurveyLine_OnCurVerticalInfoChange(object obj)
        {
            FSurveyLine line = obj as FSurveyLine;
            if (line == null) return;
            // CurVerNum counts from 1, so entry CurVerNum - 1 is the current vertical. An empty
            // slot leaves the plot unchanged.
            if (line.VerticalDataList[line.CurVerNum - 1] == null)
            {
                return;
            }
            DisplayData(line.VerticalDataList[line.CurVerNum - 1].info);
        }
        private void SurveyLine_OnCurIflowInfoChange(object sender, iFlowInfo info)
        {
            // Also called directly by ChangeUnitLabelInfos with the stored info, so the sender
            // test requires surveyLine to be non-null.
            if (sender is FSurveyLine && info != null)
            {
                DisplayData(info);
            }
        }

        /// <summary>
        /// 曲线图实时绘图
        /// </summary>
        /// <param name="info"></param>
        private void DisplayData(iFlowInfo info)
        {
            //D1：beamA D2：beamB，D3：beamC D4：beamD
            List<PointF> beamA = new List<PointF>();
            // Per-beam point lists. A beam gets a point only for cells whose value passes
            // FMath.IsValid, so the four curves can have different lengths.
            List<PointF> beamB = new List<PointF>();
            List<PointF> beamC = new List<PointF>();
            List<PointF> beamD = new List<PointF>();
            // Stored before the validity checks below, so menu clicks and unit changes replay the
            // latest info even when it could not be drawn.
            iflowInfo = (iFlowInfo)info.Clone();
            if (info.OriADPData == null)
            {
                return;
            }
            if (info.CurSingleData == null)
            {
                return;
            }
            // A clone is used so that building the cell array never touches the info's own ADP
            // data.
            ADPInfo adp = info.OriADPData.Clone() as ADPInfo;
            float hbeam;
            PointF start = new PointF();
            PointF end = new PointF();

            // All ranges start at zero. The switch below widens X, and the last depth sets MaxY.
            plotViewer1.MinX = 0;
            plotViewer1.MaxX = 0;
            plotViewer1.MinY = 0;
            plotViewer1.MaxY = 0;
            allDisplayData.Clear();
            pointLine.Clear();
            //5.table
            cellArray = new List<DepthCellStruct>();

            #region 1.水层深度

            // With no depths, the method returns before anything is sent to the viewer.
            if (info.DepthList.Count <= 0)
            {
                return;
            }
            List<float> newDepthList = new List<float>();
            foreach (float t in info.DepthList)
            {
                // Depths are converted to the current length unit on every draw. The raw info
                // keeps the original values, which lets a unit change re-convert cleanly.
                newDepthList.Add((float) (iFlowUnit.ChangeLengthUnit(t, IFlowSys.IFowTask.CurUnit.Lengthunit)));
            }
            depthList = newDepthList;

            #endregion

            DepthCellStruct[] dataArr;
            int index = 0;
            // Every case fills cellArray in the same order: surface cells first, then water-layer
            // cells. The order matters because cell i is paired with depthList[i]. Each case also
            // fixes the X span of the reference line at the first depth and ticks the matching
            // menu item.
            switch (curDataType)
            {
                case DataType.EchoData:
                    cellArray.AddRange(adp.SurfaceEchoIntensity.EchoIntensity);
                    cellArray.AddRange(adp.EchoIntensity.Intensity);
                    // Echo values are drawn on a fixed 0 to 255 axis.
                    plotViewer1.MaxX = 255;
                    start = new PointF(0, depthList[0]);
                    end = new PointF(255, depthList[0]);
                    try
                    {
                        // The menu tick and caption are set through Invoke on the UI thread, and
                        // only once the window handle exists; otherwise that step is skipped.
                        if (this.IsHandleCreated)
                        {
                            this.Invoke(new EventHandler((a, d) =>
                            {
                                this.tslEcho.Checked = true;
                                this.tslCorr.Checked = false;
                                this.tslBeamSpeed.Checked = false;
                                this.Text = Resources.strProEcho;
                            }));
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure here is reported through IFlowSys.SendCurRunnningErrInfo with
                        // a "namespace-type-method" tag, then shown in a message box.
                        var nameSpace = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType?.Namespace;
                        var fullName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType?.FullName;
                        var methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                        var message = nameSpace + "-" + fullName + "-" + methodName;
                        IFlowSys.SendCurRunnningErrInfo?.Invoke(message, ex);
                        MessageBox.Show(ex.Message);
                    }

                    break;

                #region 2.返回波值（回波）

                case DataType.CorrData:
                    // Correlation uses the same 0 to 255 axis and reference line as echo.
                    cellArray.AddRange(adp.SurfaceRelevance.Relevance);
                    cellArray.AddRange(adp.Relevance.Relevances);
                    plotViewer1.MaxX = 255;
                    start = new PointF(0, depthList[0]);
                    end = new PointF(255, depthList[0]);
                    if (this.IsHandleCreated)
                    {
                        this.Invoke(new EventHandler((a, d) =>
                        {
                            this.tslEcho.Checked = false;
                            this.tslCorr.Checked = true;
                            this.tslBeamSpeed.Checked = false;
                            this.Text = Resources.strProCorr;
                        }));
                    }

                    break;

                #endregion

                #region 3.流速

                case DataType.SpeedData:
                    //水面速度数据
                    dataArr = adp.SurfaceVelocity.Velocity;
                    index = 0;
                    while (index < dataArr.Length)
                    {
                        DepthCellStruct one = dataArr[index];
                        DepthCellStruct no = new DepthCellStruct();

                        float e = 0;
                        e = one.Cell1;
                        no.Cell1 =
                            FMath.IsValid(e) ? (float) iFlowUnit.ChangeVelocityUnit(e,
                                FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Velocityunit) : e;
                        e = one.Cell2;
                        no.Cell2 =
                            FMath.IsValid(e) ? (float) iFlowUnit.ChangeVelocityUnit(e,
                                FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Velocityunit) : e;
                        e = one.Cell3;
                        no.Cell3 =
                            FMath.IsValid(e) ? (float) iFlowUnit.ChangeVelocityUnit(e,
                                FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Velocityunit) : e;
                        e = one.Cell4;
                        no.Cell4 =
                            FMath.IsValid(e) ? (float) iFlowUnit.ChangeVelocityUnit(e,
                                FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Velocityunit) : e;
                        cellArray.Add(no);
                        index++;
                    }

                    //相对速度数据
                    dataArr = adp.RelativeVelocity.Velocity;
                    index = 0;
                    while (index < dataArr.Length)
                    {
                        DepthCellStruct one = dataArr[index];
                        DepthCellStruct no = new DepthCellStruct();

                        float e = 0;
                        e = one.Cell1;
                        no.Cell1 =
                            FMath.IsValid(e) ? (float) iFlowUnit.ChangeVelocityUnit(e,
                                FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Velocityunit) : e;
                        e = one.Cell2;
                        no.Cell2 =
                            FMath.IsValid(e) ? (float) iFlowUnit.ChangeVelocityUnit(e,
                                FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Velocityunit) : e;
                        e = one.Cell3;
                        no.Cell3 =
                            FMath.IsValid(e) ? (float) iFlowUnit.ChangeVelocityUnit(e,
                                FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Velocityunit) : e;
                        e = one.Cell4;
                        no.Cell4 =
                            FMath.IsValid(e) ? (float) iFlowUnit.ChangeVelocityUnit(e,
                                FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Velocityunit) : e;
                        cellArray.Add(no);
                        index = index + 1;
                    }

                    // Velocity uses a fixed -2 to 4 axis, and the reference line spans that width.
                    plotViewer1.MaxX = 4;
                    plotViewer1.MinX = -2;
                    start = new PointF(-2, depthList[0]);
                    end = new PointF(4, depthList[0]);
                    if (this.IsHandleCreated)
                    {
                        this.Invoke(new EventHandler((a, d) =>
                        {
                            this.tslEcho.Checked = false;
                            this.tslCorr.Checked = false;
                            this.tslBeamSpeed.Checked = true;
                            this.Text = Resources.strProSpeed;
                        }));
                    }

                    break;

                #endregion

                default:
                    // Any other type is drawn as echo data.
                    cellArray.AddRange(adp.SurfaceEchoIntensity.EchoIntensity);
                    cellArray.AddRange(adp.EchoIntensity.Intensity);
                    plotViewer1.MaxX = 255;
                    start = new PointF(0, depthList[0]);
                    end = new PointF(255, depthList[0]);
                    if (this.IsHandleCreated)
                    {
                        this.Invoke(new EventHandler((a, d) =>
                        {
                            this.tslEcho.Checked = true;
                            this.tslCorr.Checked = false;
                            this.tslBeamSpeed.Checked = false;
                            this.Text = Resources.strProEcho;
                        }));
                    }

                    break;
            }

            // Expected number of cells: surface cells plus water layers. If the chosen arrays hold
            // fewer, no curves are drawn, and depthList is read at the same indices, so it needs
            // at least this many entries.
            int cellCount = adp.SurfaceLeader.CellCount + adp.FixedLeader.WaterLayerCount;
            if (cellArray.Count < cellCount)
            {
                return;
            }

            //6.四个波束的坐标点
            index = 0;
            while (index < cellCount)
            {
                // With the bottom filter on, the loop stops at the first cell deeper than the
                // converted Hbeam, which also drops every deeper cell. For example, with Hbeam 3.0
                // and depths 0.5, 1.0 … 3.5, cells down to 3.0 are kept and 3.5 ends the loop. An
                // Hbeam of zero or less turns the cut-off off.
                if (IsBtmFilter)
                {
                    hbeam = (float) iFlowUnit.ChangeLengthUnit(((ResultData) info.CurSingleData).Hbeam, IFlowSys.IFowTask.CurUnit.Lengthunit); //激光水深
                    if (hbeam > 0 && depthList[index] > hbeam)
                    {
                        break;
                    }
                }

                // Each beam skips its own invalid values, leaving a gap instead of a spike.
                if (FMath.IsValid(cellArray[index].Cell1))
                    beamA.Add(new PointF(cellArray[index].Cell1, depthList[index]));
                if (FMath.IsValid(cellArray[index].Cell2))
                    beamB.Add(new PointF(cellArray[index].Cell2, depthList[index]));
                if (FMath.IsValid(cellArray[index].Cell3))
                    beamC.Add(new PointF(cellArray[index].Cell3, depthList[index]));
                if (FMath.IsValid(cellArray[index].Cell4))
                    beamD.Add(new PointF(cellArray[index].Cell4, depthList[index]));

                index++;
            }

            #region 4.波束绘图

            if (this.IsHandleCreated)
            {
                // Beam series are added on the UI thread in the order beam 1 to beam 4. The
                // reference line is added after them.
                this.Invoke(new EventHandler((a, d) =>
                {
                    SetLineData(beamA.ToArray(), echoColor[0], DashStyle.Solid, Resources.strBeam1,
                        1.8f);
                    SetLineData(beamB.ToArray(), echoColor[1], DashStyle.Solid, Resources.strBeam2,
                        1.8f);
                    SetLineData(beamC.ToArray(), echoColor[2], DashStyle.Solid, Resources.strBeam3,
                        1.8f);
                    SetLineData(beamD.ToArray(), echoColor[3], DashStyle.Solid, Resources.strBeam4,
                        1.8f);
                }));
            }

            #endregion

            pointLine.Add(start);
            pointLine.Add(end);
            // Horizontal line at the first cell depth, spanning the whole X axis of the current
            // data type.
            SetLineData(pointLine.ToArray(), Color.BlueViolet, DashStyle.Solid, "", 1.5f);
            // The Y axis runs from 0 down to the last depth.
            plotViewer1.MaxY = depthList[depthList.Count - 1];

            // Because && binds tighter than ||, this reads as (a different file was loaded) or
            // (the line has no file name). In either case the user's fixed ranges are dropped and
            // the computed ones come back.
            if (oldline != null && surveyLine.FileName != oldline.FileName || surveyLine.FileName == null)
            {
                isDepth = true;
                isX = true;
                oldline = null;
            }

            // oriProperty always records the freshly computed ranges, so the property dialog and a
            // double-click can restore them.
            oriProperty.MinX = plotViewer1.MinX;
            oriProperty.MaxX = plotViewer1.MaxX;
            oriProperty.MinY = plotViewer1.MinY;
            oriProperty.MaxY = plotViewer1.MaxY;

            if (isX)
            {
                oriProperty.MinX = plotViewer1.MinX;
                oriProperty.MaxX = plotViewer1.MaxX;
            }
            else
            {
                // When the user has pinned the X range, it is reapplied on every redraw and
                // overrides the computed one.
                plotViewer1.MinX = curProperty.MinX;
                plotViewer1.MaxX = curProperty.MaxX;
            }

            if (isDepth)
            {
                oriProperty.MinY = plotViewer1.MinY;
                oriProperty.MaxY = plotViewer1.MaxY;
            }
            else
            {
                // A pinned depth range is likewise reapplied on every redraw.
                plotViewer1.MinY = curProperty.MinY;
                plotViewer1.MaxY = curProperty.MaxY;
            }

            //Display-M
            if (this.IsHandleCreated)
            {
                // The viewer is updated through Invoke once the window exists; before that it is
                // set directly.
                this.Invoke(new EventHandler((a, d) => { plotViewer1.SetDisplayData(allDisplayData.ToArray()); }));
            }
            else
            {
                plotViewer1.SetDisplayData(allDisplayData.ToArray());
            }
        }

        /// <summary>
        /// 重置窗体
        /// </summary>
        public void ResetFormToInitState(FSurveyLine line)
        {
            //刷新实时值
            if (line != null)
            {
                //释放旧值
                if (this.surveyLine != null)
                {
                    // Only the real-time event is rebound here. The vertical-data event of the new
                    // line is not subscribed by this path.
                    surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
                    oldline = (FSurveyLine)surveyLine.Clone();
                }
                this.surveyLine = line;
                //1.实时数据
                surveyLine.OnCurIflowInfoChange += SurveyLine_OnCurIflowInfoChange;
            }

            // Clears the cached depths and cells, so the tooltip finds nothing until the next
            // draw.
            if (depthList != null)
            {
                depthList.Clear();
            }
            pointLine.Clear();
            if (cellArray != null)
            {
                cellArray.Clear();
            }
            plotViewer1.ToolMsgList?.Clear();

            // Restores the viewer settings that InitializeComponent sets up, then shows an empty
            // series set and resets the view.
            this.plotViewer1.HScale = 1.458824f;
            plotViewer1.MaxX = 255F;
            plotViewer1.MinimumSize = new Size(116, 141);
            plotViewer1.VScale = 23.2F;
            plotViewer1.DADCP = 0F;
            // FixView is switched on only while the empty data set is applied, then switched off
            // again.
            plotViewer1.FixView = true;
            plotViewer1.SetDisplayData(new DisplayBaseData[] { });
            plotViewer1.FixView = false;
            plotViewer1.ResetDataView();
        }



        private void SetLineData(PointF[] echo, Color color, DashStyle penStyle, string name, float penline)
        {
            // Builds one line series and appends it to allDisplayData. Nothing reaches the screen
            // until SetDisplayData is called.
            DisplayLineData line = new DisplayLineData();
            line.Name = name;
            line.PenColor = color;
            line.PenStyle = penStyle;
            line.PenLine = penline;
            line.AddData(echo);

            line.DisplayType = DisplayModeType.Line;
            allDisplayData.Add(line);
        }

        private void FVerticalProfileForm_DockStateChanged(object sender, EventArgs e)
        {
            // ChangeMenuView is run only when the form becomes hidden.
            if (this.IsHidden)
            {
                ChangeMenuView?.Invoke();
            }
        }

        private void FVerticalProfileForm_Shown(object sender, EventArgs e)
        {
            // Calls Group_RulurModeChange on the viewer once the form is first shown.
            plotViewer1.Group_RulurModeChange();
        }

        private void MouseMoveTooltipMsg(PointF position)
        {
            // Takes a local copy of the depth-list reference, so a redraw that swaps the field
            // does not change the list mid-lookup.
            List<float> depthList = this.depthList;
            if (plotViewer1.ToolMsgList != null)
            {
                // The tooltip list is emptied on every mouse move, so an early return shows no
                // tooltip.
                plotViewer1.ToolMsgList.Clear();
            }
            else
            {
                plotViewer1.ToolMsgList = new List<ToolTipData>();
            }

            if (this.surveyLine == null)
            {
                return;
            }

            // A coordinate of -1 is treated as the pointer being outside the plot.
            if (position.X == -1 || position.Y == -1 || depthList == null)
            {
                return;
            }

            // Picks the deepest cell whose depth is at or above the cursor. For example, with
            // depths 0.5, 1.0 and 1.5, Y = 1.2 gives index 1 (depth 1.0), and Y = 0.3 gives -1, so
            // no tooltip.
            int index = depthList.FindLastIndex(d => d <= position.Y);

            if (index == -1)
            {
                return;
            }

            if (index >= depthList.Count && depthList.Count > 0)
            {
                index = depthList.Count - 1;
            }

            // Guards against a draw that filled fewer cells than there are depths.
            if (cellArray.Count <= index)
            {
                return;
            }

            ToolTipData d1 = new ToolTipData();
            ToolTipData d2 = new ToolTipData();
            ToolTipData d3 = new ToolTipData();
            ToolTipData d4 = new ToolTipData();
            ToolTipData d5 = new ToolTipData();
            DepthCellStruct cell = new DepthCellStruct();
            var curDataType_ = this.curDataType;
            // Every branch reads the same cell; only the heading label depends on the data type.
            switch (curDataType_)
            {
                //产品数据类型（回波、相关系数等）
                case DataType.EchoData:
                    cell = cellArray[index];
                    d1.Name = Resources.strEcho;
                    break;
                case DataType.CorrData:
                    cell = cellArray[index];
                    d1.Name = Resources.strRelevance;
                    break;
                case DataType.SpeedData:
                    cell = cellArray[index];
                    d1.Name = Resources.strFlowRate;
                    break;
                default:
                    cell = cellArray[index];
                    d1.Name = Resources.strEcho;
                    break;
            }

            d1.Name = d1.Name + "" + Resources.strDepth;
            // Depth is shown with two decimals in the current length unit. The beam values below
            // are shown as stored, and velocities are already converted.
            d1.Data = Convert.ToSingle(depthList[index]).ToString("0.00");
            d1.Unit = FCollector.Functions.UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit);
            plotViewer1.ToolMsgList.Add(d1);

            d2.Name = Resources.strBeam1;
            d2.Data = cell.Cell1.ToString();
            plotViewer1.ToolMsgList.Add(d2);

            d3.Name = Resources.strBeam2;
            d3.Data = cell.Cell2.ToString();
            plotViewer1.ToolMsgList.Add(d3);

            d4.Name = Resources.strBeam3;
            d4.Data = cell.Cell3.ToString();
            plotViewer1.ToolMsgList.Add(d4);

            d5.Name = Resources.strBeam4;
            d5.Data = cell.Cell4.ToString();
            plotViewer1.ToolMsgList.Add(d5);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Wheel input on the form is forwarded so the plot zooms without needing focus.
            plotViewer1.MouseWheelFunc(e);
        }

        private void tslEcho_Click(object sender, EventArgs e)
        {
            // Each data-type item sets the type and replays the stored info, so the switch is seen
            // at once instead of at the next event.
            curDataType = DataType.EchoData;
            if (iflowInfo != null) DisplayData(iflowInfo);
        }

        /// <summary>
        /// 单位类型或进制发生变化时进行界面重绘
        /// </summary>
        private void ChangeUnitLabelInfos()
        {
            // Redraw goes through SurveyLine_OnCurIflowInfoChange on the UI thread. Values are
            // converted again from the raw stored info with the new units. Nothing happens before
            // the window handle exists.
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((a, d) =>
                {
                    if (iflowInfo != null)
                    {
                        SurveyLine_OnCurIflowInfoChange(surveyLine, iflowInfo);
                    }
                }));
            }
        }

        private void plotViewer1_MouseDown(object sender, MouseEventArgs e)
        {
            // A right button press opens the data-type menu at the current screen position of the
            // pointer.
            if (e.Button == MouseButtons.Right)
            {
                if (this.IsHandleCreated)
                {
                    this.Invoke(new EventHandler((a, d) =>
                    {
                        cmsDataType.Show(Control.MousePosition.X, Control.MousePosition.Y);
                    }));
                }
                else
                {
                    cmsDataType.Show(Control.MousePosition.X, Control.MousePosition.Y);
                }
            }
        }

        private void tslCorr_Click(object sender, EventArgs e)
        {
            curDataType = DataType.CorrData;
            if (iflowInfo != null) DisplayData(iflowInfo);
        }

        private void tslBeamSpeed_Click(object sender, EventArgs e)
        {
            curDataType = DataType.SpeedData;
            if (iflowInfo != null) DisplayData(iflowInfo);
        }

        private void tsmProperty_Click(object sender, EventArgs e)
        {
            // The dialog is seeded with the viewer's current ranges and colour limits, while
            // oriProperty supplies the computed ranges to restore to.
            curProperty.MinX = plotViewer1.MinX;
            curProperty.MaxX = plotViewer1.MaxX;

            curProperty.MinY = plotViewer1.MinY;
            curProperty.MaxY = plotViewer1.MaxY;

            curProperty.MinData = plotViewer1.GradationData.MinColor;
            curProperty.MaxData = plotViewer1.GradationData.MaxColor;

            property = new PropertyForm(curProperty, oriProperty, ImageCategory.Work);
            // The dialog reports changes through Update while it is open modally.
            property.Updatedata += Update;
            property.ShowDialog();
        }


        private void Update(Operation operation, PropertyData cur, PropertyData ori, bool check)
        {
            // Both property objects are replaced by the dialog's. Only X and Y range operations
            // change the plot.
            curProperty = cur;
            oriProperty = ori;
            switch (operation)
            {
                case Operation.XCoordinateRange:
                    ChangeXRange(curProperty.MinX, curProperty.MaxX, check);
                    break;
                case Operation.YCoordinateRange:
                    ChangeDepth(curProperty.MinY, curProperty.MaxY, check);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 图像修改X轴范围
        /// </summary>
        /// <param name="start">起始值</param>
        /// <param name="end">终止值</param>
        /// <param name="recover">是否恢复初始变量值</param>
        private void ChangeXRange(float start, float end, bool recover)
        {
            // recover = true returns to the computed range and keeps it following new data. false
            // pins curProperty's range, which DisplayData then reapplies on every redraw.
            isX = recover;
            curProperty.MinX = start;
            curProperty.MaxX = end;

            if (isX)
            {
                plotViewer1.MinX = oriProperty.MinX;
                plotViewer1.MaxX = oriProperty.MaxX;
            }
            else
            {
                plotViewer1.MinX = curProperty.MinX;
                plotViewer1.MaxX = curProperty.MaxX;
            }

            // Calls Group_RulurModeChange after the range change.
            plotViewer1.Group_RulurModeChange();
        }

        /// <summary>
        /// 修改图像y轴的范围
        /// </summary>
        /// <param name="top">起始值</param>
        /// <param name="bottom">终止值</param>
        /// <param name="recover">是否恢复初始变量</param>
        private void ChangeDepth(float top, float bottom, bool recover)
        {
            // Same rule as ChangeXRange, applied to the depth axis.
            isDepth = recover;
            curProperty.MinY = top;
            curProperty.MaxY = bottom;

            if (isDepth)
            {
                plotViewer1.MinY = oriProperty.MinY;
                plotViewer1.MaxY = oriProperty.MaxY;
            }
            else
            {
                plotViewer1.MinY = curProperty.MinY;
                plotViewer1.MaxY = curProperty.MaxY;
            }

            plotViewer1.Group_RulurModeChange();
        }


        private void PlotViewer1_DoubleClickMsg()
        {
            // Restores the computed ranges for the current view only. isX and isDepth are left as
            // they are, so a pinned range comes back on the next redraw.
            plotViewer1.MinX = oriProperty.MinX;
            plotViewer1.MaxX = oriProperty.MaxX;
            plotViewer1.MaxY = oriProperty.MaxY;
            plotViewer1.MinY = oriProperty.MinY;
        }

        private void tsmiBtmFilter_Click(object sender, EventArgs e)
        {
            // Flips the check mark and copies it into IsBtmFilter. The cut-off takes effect at the
            // next DisplayData.
            if (tsmiBtmFilter.Checked)
            {
                tsmiBtmFilter.Checked = false;
            }
            else
            {
                tsmiBtmFilter.Checked = true;
            }

            IsBtmFilter = tsmiBtmFilter.Checked;
        }

        private void FVerticalProfileForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Undoes every subscription made in the constructor and in CurrentLineChange, so
            // neither the plot control, the bound line nor the unit events keep calling this form.
            plotViewer1.ToolTipMsg -= MouseMoveTooltipMsg;
            plotViewer1.DoubleClickMsg -= PlotViewer1_DoubleClickMsg;

            if (this.surveyLine != null)
            {
                this.surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
                surveyLine.OnVerticalDataChange -= SurveyLine_OnCurVerticalInfoChange;
            }

            IFlowSys.IFowTask.OnUnitTypeChange -= ChangeUnitLabelInfos;
        }

        /// <summary>
        /// 释放各种控件
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose, not from a finaliser.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region 1.组件设计

        /// <summary>
        /// designer support - don't change the code inside with code editor
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FVerticalProfileForm));
            this.cmsDataType = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tslEcho = new System.Windows.Forms.ToolStripMenuItem();
            this.tslCorr = new System.Windows.Forms.ToolStripMenuItem();
            this.tslBeamSpeed = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBtmFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmProperty = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.plotViewer1)).BeginInit();
            this.cmsDataType.SuspendLayout();
            this.SuspendLayout();
            // 
            // plotViewer1
            // 
            resources.ApplyResources(this.plotViewer1, "plotViewer1");
            this.plotViewer1.HRulerDisplay = HRulerType.Horizonal;
            this.plotViewer1.HRulerFormat = "0.00";
            this.plotViewer1.HScale = 1.458824F;
            this.plotViewer1.IsToolTip = true;
            this.plotViewer1.MaxX = 255F;
            this.plotViewer1.MergeViewer = ((System.Drawing.Bitmap)(resources.GetObject("plotViewer1.MergeViewer")));
            this.plotViewer1.MinimumSize = new Size(116, 141);
            this.plotViewer1.OperationMode = OperationModeType.ReSizeMode;
            this.plotViewer1.VRulerDisplay = VRulerType.Vertical;
            this.plotViewer1.VRulerFormat = "0.00";
            this.plotViewer1.VScale = 23.2F;
            this.plotViewer1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.plotViewer1_MouseDown);
            // 
            // cmsDataType
            // 
            this.cmsDataType.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslEcho,
            this.tslCorr,
            this.tslBeamSpeed,
            this.tsmiBtmFilter,
            this.tsmProperty});
            this.cmsDataType.Name = "cmsDataType";
            resources.ApplyResources(this.cmsDataType, "cmsDataType");
            // 
            // tslEcho
            // 
            this.tslEcho.Name = "tslEcho";
            resources.ApplyResources(this.tslEcho, "tslEcho");
            this.tslEcho.Click += new System.EventHandler(this.tslEcho_Click);
            // 
            // tslCorr
            // 
            this.tslCorr.Name = "tslCorr";
            resources.ApplyResources(this.tslCorr, "tslCorr");
            this.tslCorr.Click += new System.EventHandler(this.tslCorr_Click);
            // 
            // tslBeamSpeed
            // 
            this.tslBeamSpeed.Name = "tslBeamSpeed";
            resources.ApplyResources(this.tslBeamSpeed, "tslBeamSpeed");
            this.tslBeamSpeed.Click += new System.EventHandler(this.tslBeamSpeed_Click);
            // 
            // tsmiBtmFilter
            // 
            this.tsmiBtmFilter.Name = "tsmiBtmFilter";
            resources.ApplyResources(this.tsmiBtmFilter, "tsmiBtmFilter");
            this.tsmiBtmFilter.Click += new System.EventHandler(this.tsmiBtmFilter_Click);
            // 
            // tsmProperty
            // 
            this.tsmProperty.Name = "tsmProperty";
            resources.ApplyResources(this.tsmProperty, "tsmProperty");
            this.tsmProperty.Click += new System.EventHandler(this.tsmProperty_Click);
            // 
            // FVerticalProfileForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.DoubleBuffered = true;
            this.HideOnClose = true;
            this.Name = "FVerticalProfileForm";
            this.DockStateChanged += new System.EventHandler(this.FVerticalProfileForm_DockStateChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FVerticalProfileForm_FormClosing);
            this.Shown += new System.EventHandler(this.FVerticalProfileForm_Shown);
            this.Controls.SetChildIndex(this.plotViewer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.plotViewer1)).EndInit();
            this.cmsDataType.ResumeLayout(false);
            this.ResumeLayout(false);
        }


        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Right-click menu holding the data-type items, the bottom filter toggle and the property
        /// dialog entry.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmsDataType;
        private System.Windows.Forms.ToolStripMenuItem tslEcho;
        private System.Windows.Forms.ToolStripMenuItem tslCorr;
        private System.Windows.Forms.ToolStripMenuItem tslBeamSpeed;
        private System.Windows.Forms.ToolStripMenuItem tsmProperty;
        private ToolStripMenuItem tsmiBtmFilter;

        #endregion

        /// <summary>
        /// Chooses which ADP arrays feed cellArray and which X range is used.
        /// </summary>
        private enum DataType
        {
            EchoData = 0,
            CorrData = 1,
            SpeedData = 2
        };

        /// <summary>
        /// 菜单样式显示更新
        /// </summary>
        public MethodInvoker ChangeMenuView;
        /// <summary>
        /// Echo is the initial type and also the fallback in both switches.
        /// </summary>
        private DataType curDataType = DataType.EchoData;
        private PropertyForm property;
        /// <summary>
        /// oriProperty holds the ranges computed by the last draw; curProperty holds the user's
        /// ranges from the property dialog.
        /// </summary>
        private PropertyData oriProperty, curProperty;
        /// <summary>
        /// true means the axis follows the computed range; false means curProperty's range is
        /// reapplied on each draw.
        /// </summary>
        private bool isDepth, isX;

        /// <summary>
        /// When set, DisplayData stops at the first cell deeper than the current Hbeam.
        /// </summary>
        private bool IsBtmFilter = false;
        /// <summary>
        /// Clone of the last info passed to DisplayData, replayed by menu clicks and unit changes.
        /// </summary>
        private iFlowInfo iflowInfo;
    }
}
