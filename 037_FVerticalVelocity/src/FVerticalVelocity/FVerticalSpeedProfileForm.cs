/*
 * Plots a vertical velocity profile for the current survey line: the current cell velocity and the
 * mean velocity against depth, with a horizontal line at the first cell depth. Events from the
 * attached FSurveyLine, or a global unit change, lead to DisplayData. DisplayData converts depths
 * and velocities to the active unit system and fills the shared lists under locker. It then builds
 * line series into dataList and passes them to plotViewer1 on the UI thread. oriProperty keeps the
 * ranges computed from the data, while curProperty and the isX/isY flags carry ranges the user
 * chose in PropertyForm.
 */
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FSurvey.Controls.MDIChild;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace FVerticalVelocity
{
    /// <summary>
    /// Docked chart window; the tooltip, the right-click property menu, the mouse wheel and
    /// double-click all act on plotViewer1's axis ranges.
    /// </summary>
    public class FVerticalSpeedProfileForm : BaseGraphViewer
    {
        /// <summary>
        /// Survey line whose events drive the chart; replaced by CurrentLineChange and
        /// ResetFormToInitState, which move both event handlers to the new line.
        /// </summary>
        FSurveyLine surveyLine;
        /// <summary>
        /// Series handed to plotViewer1; SetLineData appends to it, so it is cleared before each
        /// rebuild.
        /// </summary>
        List<DisplayBaseData> dataList = new List<DisplayBaseData>();
        List<PointF> pointLine;
        Color[] echoColor=new Color[4] {Color.Red,Color.Blue,Color.Green, Color.Yellow};
        /// <summary>
        /// Invoked by FVerticalSpeedProfileForm_DockStateChanged when the form becomes hidden.
        /// </summary>
        public MethodInvoker ChangeMenuView;
        /// <summary>
        /// Points are (velocity, depth) in display units, so X is velocity and Y is depth;
        /// averageVel below uses the same layout.
        /// </summary>
        List<PointF> currentVel;
        List<PointF> averageVel;        

        /// <summary>
        /// Cell depths in the current length unit; invalid depths are kept so positions stay
        /// aligned with the source list that cell indexes are offset into.
        /// </summary>
        List<float> depthList;

        /// <summary>
        /// Held while DisplayData refills the lists and while MouseMoveTooltipMsg reads them, since
        /// the two can run from different events.
        /// </summary>
        object locker;
        PropertyForm property;

        /// <summary>
        /// Ranges computed from the latest data, captured before any user override; double-click
        /// restores them.
        /// </summary>
        PropertyData oriProperty;
        /// <summary>
        /// Ranges last chosen by the user, applied in place of oriProperty while isX or isY is
        /// false.
        /// </summary>
        PropertyData curProperty;
        /// <summary>
        /// True means the axis follows the data; false keeps curProperty's range across updates
        /// until the survey file changes.
        /// </summary>
        private bool isY = true;
        private bool isX = true;
        /// <summary>
        /// Clone of the previously attached line, kept only so DisplayData can detect a change of
        /// FileName; it is cleared once used.
        /// </summary>
        FSurveyLine oldline = null;
        /// <summary>
        /// Clone of the last info passed to DisplayData, replayed on a unit change and checked
        /// before building tooltips.
        /// </summary>
        iFlowInfo iflowInfo = null;

        public FVerticalSpeedProfileForm()
        {
            depthList = new List<float>();
            InitializeComponent();
            averageVel = new List<PointF>();
            currentVel = new List<PointF>();
            locker = new object();

            oriProperty = new PropertyData();
            curProperty = new PropertyData();

            // Global subscription, removed again in FVerticalSpeedProfileForm_FormClosing.
            IFlowSys.IFowTask.OnUnitTypeChange += new Action(ChangeUnitLabelInfos);
            pointLine = new List<PointF>();
        }
        /// <summary>
        /// Only rewires events; nothing is redrawn until the new line raises one of them.
        /// </summary>
        public void CurrentLineChange(FSurveyLine line)
        {
            if (line == null)
                return;

            if (surveyLine!=null)
            {
                // The old line is cloned before its handlers are removed so its FileName can be
                // compared later.
                oldline = this.surveyLine.Clone();
                surveyLine.OnCurIflowInfoChange -= new Action<object, iFlowInfo>(SurveyLine_OnCurIflowInfoChange);
                surveyLine.OnVerticalDataChange -= SurveyLine_OnCurVerticalInfoChange;
            }

            surveyLine = line;
            // The if covers only the next line, but surveyLine cannot be null here after the early
            // return, so both handlers end up attached.
            if (surveyLine != null)
                surveyLine.OnCurIflowInfoChange += new Action<object, iFlowInfo>(SurveyLine_OnCurIflowInfoChange);
            surveyLine.OnVerticalDataChange += SurveyLine_OnCurVerticalInfoChange;
        }

        private void ChangeUnitLabelInfos() 
        {
            // Without a handle the unit change is ignored; with one, the reload is marshalled to
            // the UI thread.
            if(this.IsHandleCreated)
                this.Invoke(new EventHandler(ReloadDisplayData));
        }

        private void SurveyLine_OnCurVerticalInfoChange(object obj)
        {
            FSurveyLine line = obj as FSurveyLine;
            if (line == null)
                return;

            if (line.VerticalDataList.Count <= 0)
            {
                return;
            }

            // CurVerNum is one-based: CurVerNum 1 selects index 0, while 0 or anything above the
            // list count returns.
            int curNum = line.CurVerNum - 1;
            if (curNum < 0 || curNum >= line.VerticalDataList.Count)
                return;

            if (line.VerticalDataList[curNum] == null || line.VerticalDataList[curNum].info == null)
                return;

            // DisplayData reads OriADPData.FixedLeader, so info without it is dropped here.
            if (line.VerticalDataList[curNum].info.OriADPData == null)
                return;

            // A clone is displayed so later edits to the list entry do not change the cached
            // iflowInfo.
            iFlowInfo info = (iFlowInfo)line.VerticalDataList[curNum].info.Clone();
            DisplayData(info);
        }
        private void SurveyLine_OnCurIflowInfoChange(object sender, iFlowInfo info)
        {
            // DisplayData works from this.surveyLine, not from the sender; the sender only has to
            // be an FSurveyLine.
            if (!(sender is FSurveyLine)) return;
            if (info == null)
                return;

            DisplayData(info);

        }
        private void DisplayData(iFlowInfo info)
        {
            // Local list for the surface line, built fresh on each call.
            List<PointF> pointLine = new List<PointF>();
            lock (locker)
            {
            currentVel.Clear();
            averageVel.Clear();
            depthList.Clear();
            dataList.Clear();
            // X starts at [0, 1] and only widens: velocities 0.3 to 0.8 give [0, 1], while -0.2 to
            // 1.5 give [-0.2, 1.5].
            plotViewer1.MinX = 0;
            plotViewer1.MaxX = 1;

            // Dadcp is converted only when valid, so an invalid marker reaches the plot
            // unconverted.
            float dadcp = surveyLine.BackPara.Dadcp;
            if (FMath.IsValid(dadcp))
                dadcp = (float)iFlowUnit.ChangeLengthUnit(dadcp, IFlowSys.IFowTask.CurUnit.Lengthunit);
            plotViewer1.DADCP = dadcp;

            // Cached before the checks below, so a unit-change reload replays this info even when
            // it has no cell data.
            iflowInfo = (iFlowInfo)info.Clone();

            // Returning inside the lock leaves the whole method, so the lists stay cleared and no
            // series are sent to plotViewer1 on this call.
            if (info.CurSingleData == null)
                return;

            if (info.DepthList.Count <= 0)
                return;

            foreach (float item in info.DepthList)
            {
                float depth = item;
                if (FMath.IsValid(depth))
                    depth = (float)iFlowUnit.ChangeLengthUnit(depth, IFlowSys.IFowTask.CurUnit.Lengthunit);

                depthList.Add(depth);
            }

            ResultData result = info.CurSingleData;
            // A cell is plotted only if it is below both CellNumH and WaterLayerCount and its
            // shifted depth index exists.
            for (int i = 0; i < result.CellNumH; i++)
            {
                if (i >= info.OriADPData.FixedLeader.WaterLayerCount)
                {
                    continue;
                }

                // Depth is looked up at cell index plus Deltopcell: with Deltopcell 2, cell 0 uses
                // depthList[2].
                if (i + surveyLine.BackPara.Deltopcell >= depthList.Count)
                {
                    continue;
                }

                // Vcell and Mcell are read at stride 4, so cell 3 reads index 12.
                float cellVelocity = result.Vcell[4 * i];

                if (FMath.IsValid(cellVelocity))
                    cellVelocity = (float)iFlowUnit.ChangeVelocityUnit(cellVelocity, IFlowSys.IFowTask.CurUnit.Velocityunit);

                // The depth index is shifted by Deltopcell, and the guard above checks the shifted
                // index against depthList.Count.
                if (FMath.IsValid(cellVelocity) && FMath.IsValid(depthList[i + surveyLine.BackPara.Deltopcell]))
                {
                    currentVel.Add(new PointF(cellVelocity, depthList[(i+ surveyLine.BackPara.Deltopcell)]));
                    plotViewer1.MinX = Math.Min(plotViewer1.MinX, cellVelocity);
                    plotViewer1.MaxX = Math.Max(plotViewer1.MaxX, cellVelocity);
                }

                // The mean is converted and filtered the same way as the cell velocity and widens
                // the same X range.
                float mean = result.Mcell[4 * i];

                if (FMath.IsValid(mean))
                    mean = (float)iFlowUnit.ChangeVelocityUnit(mean, IFlowSys.IFowTask.CurUnit.Velocityunit);

                if (FMath.IsValid(mean) && FMath.IsValid(depthList[i + surveyLine.BackPara.Deltopcell]))
                {
                    averageVel.Add(new PointF(mean, depthList[(i + surveyLine.BackPara.Deltopcell)]));
                    plotViewer1.MinX = Math.Min(plotViewer1.MinX, mean);
                    plotViewer1.MaxX = Math.Max(plotViewer1.MaxX, mean);
                }
            }
            }

            // depthList has at least one entry here because of the earlier count check; the line
            // spans the final X range at the first depth.
            PointF data1 = new PointF(plotViewer1.MinX, depthList[0]);
            PointF data2 = new PointF(plotViewer1.MaxX, depthList[0]);
            pointLine.Add(data1);
            pointLine.Add(data2);

            // Chart data is queued on the UI thread once a handle exists, and directly before
            // that.
            EventHandler addSeries = (s, e) =>
            {
                SetLineData(pointLine.ToArray(), Color.BlueViolet, DashStyle.Solid, Properties.Resources.strSurfaceDepth, 1.5f);
                SetLineData(currentVel.ToArray(), Color.Green, DashStyle.Solid, Properties.Resources.strCurrentWaterVel, 1.6f);
                SetLineData(averageVel.ToArray(), Color.Blue, DashStyle.Solid, Properties.Resources.strMeanWaterVel, 1.6f);
            };
            if (this.IsHandleCreated)
                this.Invoke(addSeries);
            else
                addSeries(this, EventArgs.Empty);

            // MaxY becomes the largest valid Hmean over all records, converted to the length unit;
            // MinY is left as it was.
            if (surveyLine.iFlowRecordList.Count > 0)
            {
                List<float> temp = surveyLine.iFlowRecordList.Where(t => FMath.IsValid(t.CurSingleData.Hmean)).Select(t => t.CurSingleData.Hmean).ToList();
                if (temp.Count>0)
                {
                    // The Max is taken over the filtered list, so invalid Hmean values are excluded.
                    float maxDepth = temp.Max();
                    if (FMath.IsValid(maxDepth))
                        maxDepth = (float)iFlowUnit.ChangeLengthUnit(maxDepth, IFlowSys.IFowTask.CurUnit.Lengthunit);
                    plotViewer1.MaxY = maxDepth;
                }
            }

            // A different file or a null FileName drops the user overrides, so a new survey starts
            // with ranges that follow the data.
            if ((oldline != null && surveyLine.FileName != oldline.FileName) || surveyLine.FileName == null)
            {
                isY = true;
                isX = true;
                oldline = null;
            }

            // Captured after the automatic ranges are set but before the overrides below, which is
            // what double-click restores.
            oriProperty.MinX = plotViewer1.MinX;
            oriProperty.MaxX = plotViewer1.MaxX;
            oriProperty.MinY = plotViewer1.MinY;
            oriProperty.MaxY = plotViewer1.MaxY;

            // User ranges win over the computed ones while the flags are false.
            if (!isX)
            {
                plotViewer1.MinX = curProperty.MinX;
                plotViewer1.MaxX = curProperty.MaxX;
            }

            if (!isY)
            {
                plotViewer1.MinY = curProperty.MinY;
                plotViewer1.MaxY = curProperty.MaxY;
            }

            if (this.IsHandleCreated)
                this.Invoke(new EventHandler((s, e) => plotViewer1.SetDisplayData(dataList.ToArray())));
            else
                plotViewer1.SetDisplayData(dataList.ToArray());
        }

        /// <summary>
        /// 检视图复位
        /// </summary>
        public void ResetFormToInitState(FSurveyLine line)
        {
            if (line != null)
            {
                if (surveyLine != null)
                {
                    surveyLine.OnCurIflowInfoChange -= new Action<object, iFlowInfo>(SurveyLine_OnCurIflowInfoChange);
                    surveyLine.OnVerticalDataChange -= SurveyLine_OnCurVerticalInfoChange;
                    oldline = this.surveyLine.Clone();
                }
                surveyLine = line;
                surveyLine.OnCurIflowInfoChange += new Action<object, iFlowInfo>(SurveyLine_OnCurIflowInfoChange);
                surveyLine.OnVerticalDataChange += SurveyLine_OnCurVerticalInfoChange;
            }

            currentVel.Clear();
            averageVel.Clear();
            depthList.Clear();
            dataList.Clear();
            pointLine.Clear();
            if (plotViewer1.ToolMsgList != null)
                plotViewer1.ToolMsgList.Clear();

            // Restores designer-like scales and an X range of [-2, 2], then sends an empty series
            // set with FixView set around the call before ResetDataView.
            plotViewer1.HScale = 99;
            plotViewer1.MaxX = 2;
            plotViewer1.MinimumSize = new Size(116, 141);
            plotViewer1.VScale = 27;
            plotViewer1.MinX = -2;
            plotViewer1.DADCP = 0;
            plotViewer1.FixView = true;
            FCollector.Controls.DisplayBaseData[] datas = new FCollector.Controls.DisplayBaseData[0];
            plotViewer1.SetDisplayData(datas);
            plotViewer1.FixView = false;
            plotViewer1.ResetDataView();

        }

        /// <summary>
        /// Only appends to dataList; the caller must pass dataList to plotViewer1.SetDisplayData
        /// for the line to appear.
        /// </summary>
        private void SetLineData(PointF[] line, Color color, DashStyle penStyle, string name, float penline)
        {
            DisplayLineData data = new DisplayLineData();
            data.AddData(line);
            data.PenColor = color;
            data.Name = name;
            data.DisplayType = DisplayModeType.DisplayLine;
            data.PenStyle = penStyle;
            data.PenLine = penline;
            dataList.Add(data);

        }

        private void FVerticalSpeedProfileForm_DockStateChanged(object sender, EventArgs e)
        {
            if (this.IsHidden)
                this.ChangeMenuView();
        }

        public void RefreshLayoutView()
        {
            plotViewer1.Group_RulurModeChange();
        }

        private void FVerticalSpeedProfileForm_Shown(object sender, EventArgs e)
        {
            plotViewer1.Group_RulurModeChange();
        }
        /// <summary>
        /// The tooltip list is emptied first, so every early return leaves the tooltip blank; an X
        /// or Y of -1 is treated as no position.
        /// </summary>
        void MouseMoveTooltipMsg(PointF position)
        {
            if (plotViewer1.ToolMsgList == null)
                plotViewer1.ToolMsgList = new List<ToolTipData>();
            else
                plotViewer1.ToolMsgList.Clear();

            if (surveyLine == null)
                return;

            if (position.X == -1 || position.Y == -1)
                return;

            if (iflowInfo == null || iflowInfo.OriADPData == null)
                return;

            lock (locker)
            {
                // Picks the last depth not deeper than the cursor: depths 0.5, 1.0, 1.5 with
                // cursor Y 1.2 give index 1.
                int index = depthList.FindLastIndex(d =>
                {
                    float dat = d;

                    return dat <= position.Y;

                });
                if (index == -1)
                    return;

                if (currentVel.Count == 0)
                    return;

                // The depth index is clamped to the velocity count, since depthList can hold more
                // entries than plotted points.
                if (index >= currentVel.Count)
                    index = currentVel.Count - 1;

                ToolTipData data = new ToolTipData();
                data.Name = Properties.Resources.strDepth;
                data.Data = Convert.ToSingle(depthList[index]).ToString("F3");
                data.Unit = FCollector.Functions.UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit);
                plotViewer1.ToolMsgList.Add(data);

                float depth = depthList[index];

                ToolTipData current = new ToolTipData();
                current.Name = Properties.Resources.strCurrentWaterVel;
                // Velocities are matched by exact equality with the chosen depth, taking the last
                // match; values are shown rounded to three decimals.
                PointF currentPoint = currentVel.FindLast(t => t.Y == depth);
                if (FMath.IsValid(currentPoint.X))
                {
                    current.Data = Math.Round(currentPoint.X, 3).ToString();
                    current.Unit = FCollector.Functions.UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Velocityunit);
                }
                else
                {
                    current.Data = Properties.Resources.strBadData;
                    current.Unit = "";
                }
                plotViewer1.ToolMsgList.Add(current);

                ToolTipData averagedata = new ToolTipData();
                averagedata.Name = Properties.Resources.strMeanWaterVel;
                PointF averagePoint = averageVel.FindLast(t => t.Y == depth);
                if (FMath.IsValid(averagePoint.X))
                {
                    averagedata.Data = Math.Round(averagePoint.X, 3).ToString();
                    averagedata.Unit = FCollector.Functions.UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Velocityunit);
                }
                else
                {
                    averagedata.Data = Properties.Resources.strBadData;
                    averagedata.Unit = "";
                }
                plotViewer1.ToolMsgList.Add(averagedata);
            }
        }
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Wheel input goes straight to plotViewer1 and base.OnMouseWheel is not called.
            plotViewer1.MouseWheelFunc(e);
        }
        private void PlotViewer1_DoubleClickMsg()
        {
            // Restores the data-derived ranges but leaves isX and isY unchanged, so the next
            // DisplayData can reapply a user range.
            plotViewer1.MinY = oriProperty.MinY;
            plotViewer1.MaxY = oriProperty.MaxY;
            plotViewer1.MinX = oriProperty.MinX;
            plotViewer1.MaxX = oriProperty.MaxX;
        }

        /// <summary>
        /// 改变检视图X轴范围
        /// </summary>
        private void ChangeXRange(float start, float end, bool recover)
        {

            // recover true makes the X axis follow the data again; the given range is still saved
            // in curProperty either way.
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
            plotViewer1.Group_RulurModeChange();
        }

        private void ChangeDepth(float top, float bottom, bool recover)
        {
            // Same rule as ChangeXRange for the depth axis; top and bottom map to MinY and MaxY.
            isY = recover;
            curProperty.MinY = top;
            curProperty.MaxY = bottom;
            if (isY)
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

        private void Update(FSurvey.Controls.MDIChild.Operation operation, FSurvey.Controls.MDIChild.PropertyData cur, FSurvey.Controls.MDIChild.PropertyData ori, bool check)
        {
            // PropertyForm's objects replace both fields, so its edits become this form's current
            // and original ranges.
            curProperty = cur;
            oriProperty = ori;

            switch (operation)
            {
                case Operation.Yaxis:
                    ChangeDepth(curProperty.MinY, curProperty.MaxY, check);
                    break;
                case Operation.Xaxis:
                    ChangeXRange(curProperty.MinX, curProperty.MaxX, check);
                    break;
                // Gradation changes are accepted but not applied to this chart.
                case Operation.Gradation:

                    break;
                default:
                    break;
            }
        }

        private void tsmProperty_Click(object sender, EventArgs e)
        {
            // The live ranges are copied in first so the dialog opens with what is on screen.
            curProperty.MinX = plotViewer1.MinX;
            curProperty.MaxX = plotViewer1.MaxX;
            curProperty.MinY = plotViewer1.MinY;
            curProperty.MaxY = plotViewer1.MaxY;

            curProperty.MaxData = plotViewer1.GradationData.MaxColor;
            curProperty.MinData = plotViewer1.GradationData.MinColor;
            property = new PropertyForm(curProperty, oriProperty, ImageCategory.SpeedProfile);
            // A new dialog is created per click and shown modally, so Update runs while ShowDialog
            // is still open.
            property.Updatedata += new PropertyForm.UpdadeData(Update);
            property.ShowDialog();
        }

        private void plotViewer1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Uses the screen cursor position, which is what ContextMenuStrip.Show with two
                // coordinates expects.
                cmdProperty.Show(Cursor.Position.X, Cursor.Position.Y);
            }
        }

        private void FVerticalSpeedProfileForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Removes every handler added elsewhere so a closed form no longer receives survey,
            // tooltip or unit events.
            if (this.surveyLine != null)
            {
                surveyLine.OnVerticalDataChange -= SurveyLine_OnCurVerticalInfoChange;
                surveyLine.OnCurIflowInfoChange -= new Action<object, iFlowInfo>(SurveyLine_OnCurIflowInfoChange);
            }
            this.plotViewer1.DoubleClickMsg -= new PlotViewer.MouseDoubleClickEventHandle(this.PlotViewer1_DoubleClickMsg);
            plotViewer1.ToolTipMsg -= new PlotViewer.TooltipChangedEventHandler(MouseMoveTooltipMsg);
            IFlowSys.IFowTask.OnUnitTypeChange -= new Action(ChangeUnitLabelInfos);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FVerticalSpeedProfileForm));
            this.cmdProperty = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmProperty = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.plotViewer1)).BeginInit();
            this.cmdProperty.SuspendLayout();
            this.SuspendLayout();
            // 
            // plotViewer1
            // 
            resources.ApplyResources(this.plotViewer1, "plotViewer1");
            this.plotViewer1.HRulerDisplay = FCollector.Controls.HRulerType.Bottom;
            this.plotViewer1.HScale = 99F;
            this.plotViewer1.IsToolTip = true;
            this.plotViewer1.MaxX = 2F;
            this.plotViewer1.MergeViewer = ((System.Drawing.Bitmap)(resources.GetObject("plotViewer1.MergeViewer")));
            this.plotViewer1.MinimumSize = new System.Drawing.Size(116, 141);
            this.plotViewer1.MinX = -2F;
            this.plotViewer1.OperationMode = FCollector.Controls.OperationModeType.ToolTip;
            this.plotViewer1.VRulerDisplay = FCollector.Controls.VRulerType.Left;
            this.plotViewer1.VRulerFormat = "";
            this.plotViewer1.VScale = 24.6F;
            this.plotViewer1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.plotViewer1_MouseDown);
            // 
            // cmdProperty
            // 
            this.cmdProperty.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmProperty});
            this.cmdProperty.Name = "cmdProperty";
            resources.ApplyResources(this.cmdProperty, "cmdProperty");
            // 
            // tsmProperty
            // 
            this.tsmProperty.Click += new System.EventHandler(this.tsmProperty_Click);
            resources.ApplyResources(this.tsmProperty, "tsmProperty");
            this.tsmProperty.Name = "tsmProperty";
            // 
            // FVerticalSpeedProfileForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.DoubleBuffered = true;
            this.HideOnClose = true;
            this.Name = "FVerticalSpeedProfileForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FVerticalSpeedProfileForm_FormClosing);
            this.DockStateChanged += new System.EventHandler(this.FVerticalSpeedProfileForm_DockStateChanged);
            this.Shown += new System.EventHandler(this.FVerticalSpeedProfileForm_Shown);
            this.Controls.SetChildIndex(this.plotViewer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.plotViewer1)).EndInit();
            this.cmdProperty.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Replays the cached info through the normal handler; the sender has to be an FSurveyLine for it
        /// to pass that handler's check.
        /// </summary>
        private void ReloadDisplayData(object sender, EventArgs e)
        {
            // Does nothing when no line is attached; DisplayData clones the cached info again, so
            // replaying it does not change it.
            if (surveyLine != null)
                SurveyLine_OnCurIflowInfoChange(surveyLine, iflowInfo);
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Right-click menu whose single tsmProperty item opens the range dialog.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmdProperty;
        private System.Windows.Forms.ToolStripMenuItem tsmProperty;

        #endregion
    }
}
