/*
 * Shows one vertical's water velocity profile as a depth plot: a current-velocity line, a
 * mean-velocity line and a horizontal line at the first depth, all converted to the user's current
 * length and velocity units. Data arrive through the survey line's info and vertical-data events
 * or through the global unit-change event, and every path ends in DisplayData. DisplayData
 * rebuilds the shared point lists under a lock, turns them into line series in dataList and hands
 * that list to the plot on the UI thread, while the mouse tooltip reads the same lists under the
 * same lock. Axis ranges live in two PropertyData records: oriProperty holds the range derived
 * from the data and curProperty a range chosen in the property dialog. The isX and isY flags pick
 * which one each axis uses on the next redraw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Linq;
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using System.Drawing;
using System.Resources;
using FVerticalVelocity.Properties;
using FSurvey.Controls.MDIChild;
namespace FVerticalVelocity
{
    public class FVerticalSpeedProfileForm : BaseGraphViewer
    {
        private FSurveyLine surveyLine;
        private List<DisplayBaseData> dataList;
        private List<PointF> pointLine;
        private Color[] echoColor = new Color[] { Color.Red, Color.Blue, Color.Green, Color.Yellow };
        public MethodInvoker ChangeMenuView; //刷新菜单栏

        public FVerticalSpeedProfileForm()
        {
            InitializeComponent();
            currentVel = new List<PointF>();
            averageVel = new List<PointF>();
            depthList = new List<float>();
            pointLine = new List<PointF>();
            locker = new object();
            oriProperty = new PropertyData();
            curProperty = new PropertyData();
            dataList = new List<DisplayBaseData>();
            isY = true;
            isX = true;
            // Subscribes to a static event, so FormClosing must unsubscribe or the static event
            // keeps this form reachable.
            FCollector.DataStruct.IFlowSys.IFowTask.OnUnitTypeChange += new Action(ChangeUnitLabelInfos);
        }
        /// <summary>
        /// 当前表头改变
        /// </summary>
        /// <param name="line"></param>
        public void CurrentLineChange(FSurveyLine line)
        {
            if (line == null) return;
            if (surveyLine != null)
            {
                oldline = (FSurveyLine)surveyLine.Clone();
                surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
                surveyLine.OnVerticalDataChange -= new Action<object>(SurveyLine_OnCurVerticalInfoChange); 
            }
            surveyLine = line;
            surveyLine.OnCurIflowInfoChange += SurveyLine_OnCurIflowInfoChange;
            surveyLine.OnVerticalDataChange += new Action<object>(SurveyLine_OnCurVerticalInfoChange); 
        }
        /// <summary>
        /// Unit changes can be raised off the UI thread, so the redraw is marshalled with Invoke,
        /// and it is skipped entirely until the window handle exists.
        /// </summary>
        private void ChangeUnitLabelInfos()
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(RefreshCurrentData));
            }
        }
        /// <summary>
        /// CurVerNum is used as a one-based position, so vertical 1 reads VerticalDataList[0]. A
        /// vertical without raw ADP data leaves the plot as it is. Otherwise a clone of its info is
        /// drawn, so later edits to the stored vertical do not change what is shown.
        /// </summary>
        void SurveyLine_OnCurVerticalInfoChange(object obj)
        {
            FSurveyLine surveyLine1 = obj as FSurveyLine;
            if (surveyLine1 != null && surveyLine1.VerticalDataList[surveyLine1.CurVerNum - 1] != null)
            {
                if (surveyLine1.VerticalDataList[surveyLine1.CurVerNum - 1].info.OriADPData == null)
                {
                    return;
                }
                else
                {
                    iFlowInfo curIflowInfo1 = (iFlowInfo)surveyLine1.VerticalDataList[surveyLine1.CurVerNum - 1].info.Clone();
                                  
                    DisplayData(curIflowInfo1);
                }
            }
        }
        /// <summary>
        /// 数据发生更改响应事件
        /// </summary>
        /// <param name="info"></param>
        private void SurveyLine_OnCurIflowInfoChange(object sender, iFlowInfo info)
        {
            if (info == null) return;
            if (!(sender is FSurveyLine))               return;
            DisplayData(info);                                  
        }

        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="info"></param>
        private void DisplayData(iFlowInfo info)
        {
            List<PointF> pointLine = new List<PointF>();
            float data;
            lock (locker)
            {
            currentVel.Clear();
            averageVel.Clear();
            depthList.Clear();
            dataList.Clear();
            // The X range restarts at 0..1 and is only widened by the values below, so it always
            // contains 0 and 1.
            plotViewer1.MinX = 0f;
            plotViewer1.MaxX = 1f;
            data = surveyLine.BackPara.Dadcp;
            if (FMath.IsValid(data))
                data = (float)iFlowUnit.ChangeLengthUnit(data, IFlowSys.IFowTask.CurUnit.Lengthunit);
            plotViewer1.DADCP = data;
            // Keeps a raw, unconverted clone, so a later unit change can rerun this method from
            // it.
            iflowInfo = (iFlowInfo)info.Clone();
            ResultData resultdata = info.CurSingleData;
            if (resultdata == null) return;
            if (info.DepthList.Count <= 0) return;
            //将深度添加到depthList中
            foreach (float n in info.DepthList)
            {
                data = n;
                if (FMath.IsValid(data))
                    data = (float)iFlowUnit.ChangeLengthUnit(data, IFlowSys.IFowTask.CurUnit.Lengthunit);
                depthList.Add(data);
            }

            // A cell is skipped when it lies beyond the ADP's water-layer count or when its
            // shifted depth index would run past depthList.
            for (int j = 0; j < resultdata.CellNumH; j++)
            {
                if (j >= info.OriADPData.FixedLeader.WaterLayerCount) continue;
                if (j + surveyLine.BackPara.Deltopcell >= depthList.Count) continue;
                // Vcell is read with a stride of 4 and Mcell with a stride of 3. For example, cell
                // j = 2 reads Vcell[8] and Mcell[6], and both points take depth depthList[2 +
                // Deltopcell].
                data = resultdata.Vcell[4 * j];
                if (FMath.IsValid(data))
                    data = (float)iFlowUnit.ChangeVelocityUnit(data, IFlowSys.IFowTask.CurUnit.Velocityunit);
                // Result cells are indexed from zero, but depths are read at j + Deltopcell, so
                // depthList must hold at least Deltopcell more entries than there are plotted
                // cells. The depth list check above compares the shifted index.
                if (FMath.IsValid(data) && FMath.IsValid(depthList[j + surveyLine.BackPara.Deltopcell]))
                {
                    currentVel.Add(new PointF(data, depthList[j + surveyLine.BackPara.Deltopcell]));
                    plotViewer1.MinX = Math.Min(plotViewer1.MinX, data);
                    plotViewer1.MaxX = Math.Max(plotViewer1.MaxX, data);
                }
                data = resultdata.Mcell[3 * j];
                if (FMath.IsValid(data))
                    data = (float)iFlowUnit.ChangeVelocityUnit(data, IFlowSys.IFowTask.CurUnit.Velocityunit);
                if (FMath.IsValid(data) && FMath.IsValid(depthList[j + surveyLine.BackPara.Deltopcell]))
                {
                    averageVel.Add(new PointF(data, depthList[j + surveyLine.BackPara.Deltopcell]));
                    plotViewer1.MinX = Math.Min(plotViewer1.MinX, data);
                    plotViewer1.MaxX = Math.Max(plotViewer1.MaxX, data);
                }
            }
            }

            // Reads depthList[0] outside the lock. The two points span the final X range at the
            // first depth, which gives a horizontal line across the whole plot.
            PointF point = new PointF(plotViewer1.MinX, depthList[0]);
            PointF point1 = new PointF(plotViewer1.MaxX, depthList[0]);
            pointLine.Add(point);
            pointLine.Add(point1);
            // Series are added on the UI thread once the handle exists (DisplayData can be raised
            // from a data event), and directly before that; dataList is handed to the plot afterwards.
            EventHandler addSeries = (obj, e) =>
            {
                SetLineData(pointLine.ToArray(), Color.BlueViolet, DashStyle.Solid, Properties.Resources.strSurfaceDepth, 1.5f);
                SetLineData(currentVel.ToArray(), Color.Green, DashStyle.Solid, Properties.Resources.strCurrentWaterVel, 1.6f);
                SetLineData(averageVel.ToArray(), Color.Blue, DashStyle.Solid, Properties.Resources.strMeanWaterVel, 1.6f);
            };
            if (this.IsHandleCreated)
                this.Invoke(addSeries);
            else
                addSeries(this, EventArgs.Empty);

            // The valid Hmean values only decide whether a maximum exists. For example, raw Hmean
            // values 3.2, invalid and 4.1 give MaxY = 4.1, converted to the current length unit.
            if (surveyLine.iFlowRecordList.Count > 0)
            {
                List<float> hmeanList = (from t in surveyLine.iFlowRecordList
                                         where FMath.IsValid(t.CurSingleData.Hmean)
                                         select t.CurSingleData.Hmean).ToList();
                for (int j = 0; j < hmeanList.Count; j++)
                {
                    data = hmeanList[j];
                    if (FMath.IsValid(data))
                        data = (float)iFlowUnit.ChangeLengthUnit(data, IFlowSys.IFowTask.CurUnit.Lengthunit);
                    hmeanList[j] = data;
                }
                if (hmeanList.Count > 0)
                {
                    // The depth axis maximum uses the largest valid Hmean over all records, the
                    // same values kept in hmeanList above.
                    data = surveyLine.iFlowRecordList.Where(t => FMath.IsValid(t.CurSingleData.Hmean)).Max(t => t.CurSingleData.Hmean);
                    if (FMath.IsValid(data))
                        data = (float)iFlowUnit.ChangeLengthUnit(data, IFlowSys.IFowTask.CurUnit.Lengthunit);
                    plotViewer1.MaxY = data;
                }
            }

            // When a different file has been loaded, or the file name is null, any user-chosen
            // range is dropped and both axes return to automatic ranges.
            if ((oldline != null && surveyLine.FileName != oldline.FileName) || surveyLine.FileName == null)
            {
                isY = true;
                isX = true;
                oldline = null;
            }
            // oriProperty always receives the automatic range first, so a double-click or a
            // property-dialog reset can return to it even while a user range is active.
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
                plotViewer1.MinX = curProperty.MinX;
                plotViewer1.MaxX = curProperty.MaxX;
            }
            if (isY)
            {
                oriProperty.MinY = plotViewer1.MinY;
                oriProperty.MaxY = plotViewer1.MaxY;
            }
            else
            {
                plotViewer1.MinY = curProperty.MinY;
                plotViewer1.MaxY = curProperty.MaxY;
            }
            // dataList is copied to an array on the UI thread, so the plot gets a snapshot of the
            // series added above.
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(delegate(object obj, EventArgs e)
                {
                    DisplayBaseData[] displayDatas = dataList.ToArray();
                    plotViewer1.SetDisplayData(displayDatas);
                }));
            }
            else
            {
                plotViewer1.SetDisplayData(dataList.ToArray());
            }
        }
        /// <summary>
        /// 重置图形
        /// </summary>
        /// <param name="line"></param>
        public void ResetFormToInitState(FSurveyLine line)
        {
            if (line != null)
            {
                if (surveyLine != null)
                {
                    surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
                    if (surveyLine != line)
                        surveyLine.OnVerticalDataChange -= new Action<object>(SurveyLine_OnCurVerticalInfoChange);
                    oldline = (FSurveyLine)surveyLine.Clone();
                }
                surveyLine = line;
                surveyLine.OnCurIflowInfoChange += SurveyLine_OnCurIflowInfoChange;
            }
            currentVel.Clear();
            averageVel.Clear();
            depthList.Clear();
            dataList.Clear();
            pointLine.Clear();
            if (plotViewer1.ToolMsgList != null)
                plotViewer1.ToolMsgList.Clear();
            plotViewer1.HScale = 99f;
            plotViewer1.MaxX = 2;
            plotViewer1.MinimumSize = new Size(116, 141);
            plotViewer1.VScale = 27f;
            plotViewer1.MinX = -2;
            plotViewer1.DADCP = 0;
            // FixView is turned on only around handing the plot an empty series array and is
            // turned off again before ResetDataView.
            plotViewer1.FixView = true;
            plotViewer1.SetDisplayData(new DisplayBaseData[0]);
            plotViewer1.FixView = false;
            plotViewer1.ResetDataView();
        }
        /// <summary>
        /// 利用集合对象类似添加
        /// </summary>
        /// <param name="line"></param>
        /// <param name="color"></param>
        /// <param name="penStyle"></param>
        /// <param name="name"></param>
        private void SetLineData(PointF[] line, Color color, DashStyle penStyle, string name, float penline)
        {
            DisplayLineData displayLine = new DisplayLineData();
            displayLine.DisplayType = DisplayModeType.DisplayCustum;
            displayLine.PenColor = color;
            displayLine.AddData(line);
            displayLine.Name = name;
            displayLine.PenLine = penline;
            displayLine.PenStyle = penStyle;
            dataList.Add(displayLine);
        }
        /// <summary>
        /// 菜单栏改变
        /// </summary>
        private void FVerticalSpeedProfileForm_DockStateChanged(object sender, EventArgs e)
        {
            // Relies on the owner having assigned ChangeMenuView before the form can be hidden.
            if (IsHidden)
            {
                ChangeMenuView();
            }
        }


        /// <summary>
        /// 窗口显示刷新
        /// </summary>
        private void FVerticalSpeedProfileForm_Shown(object sender, EventArgs e)
        {
            plotViewer1.Group_RulurModeChange(); 
        }

        /// <summary>
        /// The tooltip list is emptied on every move, so any early return leaves an empty tooltip.
        /// A -1 in either coordinate means there is no position to report.
        /// </summary>
        private void MouseMoveTooltipMsg(PointF position)
        {
            if (plotViewer1.ToolMsgList != null)
                plotViewer1.ToolMsgList.Clear();
            else
                plotViewer1.ToolMsgList = new List<ToolTipData>();
            if (surveyLine == null) return;
            if (position.X == -1) return;
            if (position.Y == -1) return;
            if (iflowInfo == null) return;
            if (iflowInfo.OriADPData == null) return;
            int index=0;
            ToolTipData tooldata = new ToolTipData();
            ToolTipData velocity2 = new ToolTipData();
            ToolTipData tooldata1 = new ToolTipData();
          
            lock (locker)
            {
                // Picks the last depth at or above the cursor's Y. For example, depths 0.5, 1.0
                // and 1.5 with Y = 1.2 give index 1 and show "1.000". The index is clamped to the
                // number of current-velocity points.
                index = depthList.FindLastIndex(t => t <= position.Y);
                if (index == -1) return;
                if (currentVel.Count == 0) return;
                if (index >= currentVel.Count)
                    index = currentVel.Count - 1;

                tooldata.Name = Resources.strDepth;
                tooldata.Data = Convert.ToSingle(depthList[index]).ToString("f3");
                tooldata.Unit = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit);
                plotViewer1.ToolMsgList.Add(tooldata);

                velocity2.Name = Resources.strCurrentWaterVel;
                // Velocities are found by matching a point's depth to the chosen depth, not by
                // index, because the point lists skip invalid cells and are offset by Deltopcell.
                // Values are rounded to three decimals. An invalid value shows the bad-data text
                // with no unit.
                velocity2.Data = FMath.IsValid(currentVel.FindLast(t => t.Y == depthList[index]).X)
                    ? Math.Round(currentVel.FindLast(t => t.Y == depthList[index]).X, 3).ToString()
                    : Resources.strBadData;
                velocity2.Unit = FMath.IsValid(currentVel.FindLast(t => t.Y == depthList[index]).X)
                    ? FCollector.Functions.UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Velocityunit)
                    : "";
                plotViewer1.ToolMsgList.Add(velocity2);

                tooldata1.Name = Resources.strMeanWaterVel;
                tooldata1.Data = FMath.IsValid(averageVel.FindLast(t => t.Y == depthList[index]).X)
                    ? Math.Round(averageVel.FindLast(t => t.Y == depthList[index]).X, 3).ToString()
                    : Resources.strBadData;
                tooldata1.Unit = FMath.IsValid(averageVel.FindLast(t => t.Y == depthList[index]).X)
                    ? FCollector.Functions.UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Velocityunit)
                    : "";
                plotViewer1.ToolMsgList.Add(tooldata1);
            }
        }
        /// <summary>
        /// Hands every wheel event to the plot's own handler instead of the base form.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            plotViewer1.MouseWheelFunc(e);
        }
        /// <summary>
        /// Restores the automatic ranges stored by the last DisplayData run or by the property
        /// dialog.
        /// </summary>
        private void PlotViewer1_DoubleClickMsg()
        {
            plotViewer1.MinY = oriProperty.MinY;
            plotViewer1.MaxY = oriProperty.MaxY;
            plotViewer1.MinX = oriProperty.MinX;
            plotViewer1.MaxX = oriProperty.MaxX;
        }
        /// <summary>
        /// recover = true puts the X axis back on the automatic range, and false applies
        /// start..end. The choice is kept in isX, so later redraws in DisplayData keep it.
        /// </summary>
        private void ChangeXRange(float start, float end,bool recover)
        {
            isX = recover;
            curProperty.MinX = start;
            curProperty.MaxX = end;
            if (!isX)
            {
                plotViewer1.MinX = curProperty.MinX;
                plotViewer1.MaxX = curProperty.MaxX;
            }
            else
            {
                plotViewer1.MinX = oriProperty.MinX;
                plotViewer1.MaxX = oriProperty.MaxX;
            }
            plotViewer1.Group_RulurModeChange();
        }
        /// <summary>
        /// Works like ChangeXRange for depth: top becomes MinY and bottom becomes MaxY, and the
        /// choice is kept in isY for later redraws.
        /// </summary>
        private void ChangeDepth(float top, float bottom, bool recover)
        {
            isY = recover;
            curProperty.MinY = top;
            curProperty.MaxY = bottom;
            if (!isY)
            {
                plotViewer1.MinY = curProperty.MinY;
                plotViewer1.MaxY = curProperty.MaxY;
            }
            else
            {
                plotViewer1.MinY = oriProperty.MinY;
                plotViewer1.MaxY = oriProperty.MaxY;
            }
            plotViewer1.Group_RulurModeChange();
        }
        /// <summary>
        /// 更新属性
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="cur"></param>
        /// <param name="ori"></param>
        /// <param name="check"></param>
        void Update(Operation operation, PropertyData cur, PropertyData ori, bool check)
        {
            this.curProperty = cur;
            this.oriProperty = ori;
            switch (operation)
            {
                case Operation.HorizontalChange:
                    ChangeXRange(curProperty.MinX, curProperty.MaxX,check);
                    break;
                case Operation.VerticalChange:
                    ChangeDepth(curProperty.MinY, curProperty.MaxY, check);
                    break;
                case Operation.DefaultView:
                    break;
            }
        }
        PropertyForm property;
        PropertyData oriProperty;
        PropertyData curProperty;
        //处理当前固定点右键属性
        private void tsmProperty_Click(object sender, EventArgs e)
        {
            curProperty.MinData = plotViewer1.GradationData.MinColor;
            curProperty.MaxData = plotViewer1.GradationData.MaxColor;
            curProperty.MinX = plotViewer1.MinX;
            curProperty.MinY = plotViewer1.MinY;
            curProperty.MaxY = plotViewer1.MaxY;
            curProperty.MaxX = plotViewer1.MaxX;
            property = new PropertyForm(curProperty, oriProperty, ImageCategory.StreamViewer);
            property.Updatedata += new PropertyForm.UpdadeData(this.Update);
            property.ShowDialog();
        }
        /// <summary>
        /// true means the X axis follows the data on each redraw, and false means it keeps
        /// curProperty's range. isY does the same for depth.
        /// </summary>
        bool isX;
        bool isY;


        private void plotViewer1_MouseDown(object sender, MouseEventArgs e)
        {
            // Shows the property menu at the cursor's screen position.
            if (e.Button == MouseButtons.Right)
            {
                //显示右键菜单
                cmdProperty.Show(Control.MousePosition.X, Control.MousePosition.Y);
            }
        }

        private void FVerticalSpeedProfileForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Removes every handler this form added, including the static unit-change one.
            plotViewer1.DoubleClickMsg -= new PlotViewer.MouseDoubleClickEventHandle(PlotViewer1_DoubleClickMsg);
            plotViewer1.ToolTipMsg -= new PlotViewer.TooltipChangedEventHandler(MouseMoveTooltipMsg);
            if (surveyLine != null)
            {
                surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
                surveyLine.OnVerticalDataChange -= new Action<object>(SurveyLine_OnCurVerticalInfoChange);
            }
            FCollector.DataStruct.IFlowSys.IFowTask.OnUnitTypeChange -= new Action(ChangeUnitLabelInfos);

        }
        List<PointF> currentVel;
        List<PointF> averageVel;
        List<Single> depthList;
        /// <summary>
        /// Guards currentVel, averageVel, depthList and dataList between DisplayData and the
        /// tooltip handler.
        /// </summary>
        object locker;
        FSurveyLine oldline;
        iFlowInfo iflowInfo;
        /// <summary>
        /// Rerenders the last stored raw info with the current units. Nothing happens if no info
        /// has been shown yet, because the info handler ignores null.
        /// </summary>
        private void RefreshCurrentData(object sender, EventArgs e)
        {
            if (this.surveyLine != null)
            {
                SurveyLine_OnCurIflowInfoChange(surveyLine, iflowInfo);
            }
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ContextMenuStrip cmdProperty;
        private System.Windows.Forms.ToolStripMenuItem tsmProperty;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the initial view: X from -2 to 2, rulers at bottom and left, tooltips on, select
        /// mode and the right-click property menu. HideOnClose is also set here.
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
            this.plotViewer1.OperationMode = FCollector.Controls.OperationModeType.Select;
            this.plotViewer1.VRulerDisplay = FCollector.Controls.VRulerType.Left;
            this.plotViewer1.VRulerFormat = "f2";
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
            this.tsmProperty.Name = "tsmProperty";
            resources.ApplyResources(this.tsmProperty, "tsmProperty");
            this.tsmProperty.Click += new System.EventHandler(this.tsmProperty_Click);
            // 
            // FVerticalSpeedProfileForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.DoubleBuffered = true;
            this.HideOnClose = true;
            this.Name = "FVerticalSpeedProfileForm";
            this.DockStateChanged += new System.EventHandler(this.FVerticalSpeedProfileForm_DockStateChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FVerticalSpeedProfileForm_FormClosing);
            this.Shown += new System.EventHandler(this.FVerticalSpeedProfileForm_Shown);
            this.Controls.SetChildIndex(this.plotViewer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.plotViewer1)).EndInit();
            this.cmdProperty.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
