/*
 * Plots bottom-track data of the current survey line as four beam curves against depth, with the X
 * axis showing echo intensity, correlation or relative velocity as chosen from a right-click menu.
 * CurrentLineChange or ResetFormToInitState subscribes the form to the line's OnCurIflowInfoChange
 * event, and each notification that carries data runs DisplayData. DisplayData converts the depths
 * to the current length unit, collects line objects in allDisplayData through SetLineData and
 * hands them to plotViewer1 in one call. The property dialog's Update callback sets the isX and
 * isDepth flags, which decide whether a redraw keeps the automatic axis range saved in oriProperty
 * or reapplies the user range kept in curProperty. Once the window handle exists, UI changes made
 * from DisplayData go through Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FSurvey.Properties;
using FSurvey.Controls.MDIChild;
using System.Drawing.Drawing2D;
using WeifenLuo.WinFormsUI.Docking;
namespace FSurvey
{
    /// <summary>
    /// 底跟踪数据图
    /// </summary>
    public partial class BottomForm : BaseGraphViewer
    {
        /// <summary>
        /// Line whose data is shown; the form stays subscribed to its OnCurIflowInfoChange event
        /// until another line replaces it.
        /// </summary>
        private FSurveyLine surveyLine = null;
        /// <summary>
        /// Line objects for the next SetDisplayData call; DisplayData clears it at the start of
        /// every redraw.
        /// </summary>
        private List<DisplayBaseData> allDisplayData = new List<DisplayBaseData>();
        /// <summary>
        /// Clone of the line shown before the last switch; DisplayData compares its FileName to
        /// decide whether the user axis ranges are dropped, then sets it back to null.
        /// </summary>
        private FSurveyLine oldline;
        /// <summary>
        /// 底回声颜色
        /// </summary>
        private Color[] echoColor ={ Color.Red, Color.Blue, Color.Green, Color.Orange };
        /// <summary>
        /// 垂直剖面各个线段的点位置信息
        /// </summary>
        private List<PointF> pointLine = new List<PointF>();
        /// <summary>
        /// Called when the form becomes hidden; it must be assigned before the form can be hidden,
        /// because ProfileForm_DockStateChanged calls it without a null check.
        /// </summary>
        public MethodInvoker ChangeMenuView;
        /// <summary>
        /// 数据类型
        /// </summary>
        private DataType curDataType;
        /// <summary>
        /// Property dialog; a new instance is built every time the menu item is clicked.
        /// </summary>
        private PropertyForm property;
        /// <summary>
        /// 属性窗口设置时接收当前属性值的实例
        /// </summary>
        private PropertyData oriProperty = new PropertyData();
        /// <summary>
        /// 实时更新影响属性窗口的属性值的实例
        /// </summary>
        private PropertyData curProperty = new PropertyData();
        /// <summary>
        /// 深度列表
        /// </summary>
        private List<float> depthList;
        /// <summary>
        /// Cell列表
        /// </summary>
        private List<DepthCellStruct> cellArray;
        /// <summary>
        /// 选择深度轴变化
        /// </summary>
        private bool isDepth = true;
        /// <summary>
        /// 选择距离轴变化
        /// </summary>
        private bool isX = true;
        /// <summary>
        /// 是否底跟踪数据滤波
        /// </summary>
        private bool IsBtmFilter = false;
        /// <summary>
        /// Draws nothing until a line is supplied through CurrentLineChange or
        /// ResetFormToInitState.
        /// </summary>
        public BottomForm()
        {
            InitializeComponent();
            // For the SL flow type the form takes the SLHydroFlow icon instead of the icon set by
            // the designer.
            if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.SL)
            {
                Icon = ResourceLibrary.Properties.Resource.SLHydroFlow;
            }
        }
        /// <summary>
        /// 当前测线设置
        /// </summary>
        public void CurrentLineChange(FSurveyLine line)
        {
            // A null line leaves the current subscription and plot as they are.
            if (line == null)
                return;
            if (surveyLine != null)
            {
                // Clones the outgoing line before detaching its handler so DisplayData can tell
                // that the file changed and restore the automatic axes.
                oldline = surveyLine.Clone();
                surveyLine.OnCurIflowInfoChange -= new Action<object, iFlowInfo>(SurveyLine_OnCurIflowInfoChange);
            }
            surveyLine = line;
            // Draws the new line at once instead of waiting for its next data change.
            surveyLine.OnCurIflowInfoChange += new Action<object, iFlowInfo>(SurveyLine_OnCurIflowInfoChange);
            SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
        }
        /// <summary>
        /// 获取打印图片
        /// </summary>
        /// <returns></returns>
        public override Bitmap GetPrintImage()
        {
            // Lets the base viewer prepare first, then returns the merged bitmap of the plot
            // control as the print image.
            base.GetPrintImage();
            return plotViewer1.MergeViewer;
        }
        /// <summary>
        /// 数据变化时响应的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="flowInfo"></param>
        private void SurveyLine_OnCurIflowInfoChange(object sender, iFlowInfo flowInfo)
        {
            // Ignores notifications from any sender that is not an FSurveyLine, and notifications
            // without data; only the original ADP data is plotted.
            if (sender is FSurveyLine && flowInfo != null)
            {
                ADPInfo adp = flowInfo.OriADPData;
                DisplayData(adp);
            }
        }
        /// <summary>
        /// 显示数据的方法
        /// </summary>
        /// <param name="adp"></param>
        private void DisplayData(ADPInfo adp)
        {
            // Stops early, leaving the previous plot on screen, when there is no ADP data, no
            // current single record or an empty depth list.
            if (adp == null)
                return;
            List<PointF> beamA = new List<PointF>();
            List<PointF> beamB = new List<PointF>();
            List<PointF> beamC = new List<PointF>();
            List<PointF> beamD = new List<PointF>();
            if (surveyLine.CurIflowInfo.CurSingleData == null)
                return;
            PointF tempStart = new PointF();
            PointF tempEnd = new PointF();
            #region 绘制数据前做重置处理
            // Sets the X and Y ranges to zero so that only the selected data type and the depth
            // list decide the automatic range.
            plotViewer1.MinX = 0;
            plotViewer1.MaxX = 0;
            plotViewer1.MinY = 0;
            plotViewer1.MaxY = 0;
            allDisplayData.Clear();
            pointLine.Clear();
            // A new list on every call, so MouseMoveTooltipMsg always reads the cells of the last
            // drawn data type.
            cellArray = new List<DepthCellStruct>();
            if (surveyLine.CurIflowInfo.DepthList.Count <= 0)
                return;
            if (depthList == null)
                depthList = new List<float>();
            else
                depthList.Clear();
            // Depths are converted to the task's current length unit, so the Y axis and the
            // tooltips follow a unit change once the plot is redrawn.
            foreach (float depth in surveyLine.CurIflowInfo.DepthList)
            {
                depthList.Add((float)iFlowUnit.ChangeLengthUnit(depth, IFlowSys.IFowTask.CurUnit.Lengthunit));
            }
            #endregion
            // curDataType starts as EchoData, the first enum value, so echo intensity is shown
            // until another menu item is chosen.
            if (curDataType == DataType.EchoData)
            {
                #region 回声
                // Echo and correlation values are drawn on a fixed 0 to 255 X axis; tempStart and
                // tempEnd describe a horizontal reference line across that width at the first
                // depth.
                cellArray.AddRange(adp.BottomEchoIntensity.Intensity);
                plotViewer1.MaxX = 255;
                tempStart = new PointF(0, depthList[0]);
                tempEnd = new PointF(255, depthList[0]);
                // Only the echo branch catches errors from updating the menu; the error is
                // reported as "namespace:type:method" through SendCurRunnningErrInfo and then
                // shown in a message box.
                try
                {
                    if (IsHandleCreated)
                    {
                        Invoke(new EventHandler(delegate
                        {
                            tslEcho.Checked = true;
                            tslCorr.Checked = false;
                            tslBeamSpeed.Checked = false;
                            Text = Resources.strBtmEcho;
                        }));
                    }
                }
                catch (Exception ex)
                {
                    // Names the failing method for the error report without hard-coding it.
                    MethodBase method = MethodBase.GetCurrentMethod();
                    string errInfo = string.Concat(new string[] { method.DeclaringType.Namespace, ":", method.DeclaringType.FullName, ":", method.Name });
                    IFlowSys.SendCurRunnningErrInfo?.Invoke(errInfo, ex);
                    MessageBox.Show(ex.Message.ToString());
                }
                #endregion
            }
            else if (curDataType == DataType.CorrData)
            {
                #region 相关系数
                cellArray.AddRange(adp.Relevance.Relevances);
                plotViewer1.MaxX = 255;
                tempStart = new PointF(0, depthList[0]);
                tempEnd = new PointF(255, depthList[0]);
                if (IsHandleCreated)
                {
                    Invoke(new EventHandler(delegate
                    {
                        tslEcho.Checked = false;
                        tslCorr.Checked = true;
                        tslBeamSpeed.Checked = false;
                        Text = Resources.strBtmCorr;
                    }));
                }
                #endregion
            }
            else if (curDataType == DataType.SpeedData)
            {
                #region 流速矢量
                // Velocity uses a fixed X range of -2 to 4, and the reference line spans the same
                // width.
                cellArray.AddRange(adp.RelativeVelocity.Velocity);
                plotViewer1.MaxX = 4;
                plotViewer1.MinX = -2;
                tempStart = new PointF(-2, depthList[0]);
                tempEnd = new PointF(4, depthList[0]);
                if (IsHandleCreated)
                {
                    Invoke(new EventHandler(delegate
                    {
                        tslEcho.Checked = false;
                        tslCorr.Checked = false;
                        tslBeamSpeed.Checked = true;
                        Text = Resources.strBtmSpeed;
                    }));
                }
                #endregion
            }
            // Each branch fills cellArray with its layers (bottom echo, layer correlation or layer
            // velocity). If it holds fewer cells than BottomLayerCount, the method returns here
            // before any line is built and before SetDisplayData is called.
            if (cellArray.Count < adp.BottomEchoIntensity.BottomLayerCount)
                return;
            // Bottom cell i is drawn at depth entry i + SurfaceLeader.CellCount (the surface cells'
            // depths come first), so cells beyond the end of depthList are left out.
            for (int i = 0; i < adp.BottomEchoIntensity.BottomLayerCount && i + adp.SurfaceLeader.CellCount < depthList.Count; i++)
            {
                //底跟踪是否进行过滤处理
                if (IsBtmFilter)
                {
                    // With the filter on, Hbeam is converted to the same length unit as depthList
                    // before the two are compared.
                    float hbeam = (float)iFlowUnit.ChangeLengthUnit(surveyLine.CurIflowInfo.CurSingleData.Hbeam, IFlowSys.IFowTask.CurUnit.Lengthunit);
                    // The loop stops at the first cell deeper than a positive Hbeam, so no later
                    // cell is drawn; when Hbeam is zero or less, no cell is dropped.
                    if (hbeam > 0 && depthList[i + adp.SurfaceLeader.CellCount] > hbeam)
                        break;
                }
                // Each beam keeps only its own valid values, so the four curves can hold different
                // numbers of points.
                if (FMath.IsValid(cellArray[i].Cell1))
                {
                    // With CellCount 3, cell 0 is placed at depthList[3].
                    beamA.Add(new PointF(cellArray[i].Cell1, depthList[i + adp.SurfaceLeader.CellCount]));
                }
                if (FMath.IsValid(cellArray[i].Cell2))
                {
                    beamB.Add(new PointF(cellArray[i].Cell2, depthList[i + adp.SurfaceLeader.CellCount]));
                }
                if (FMath.IsValid(cellArray[i].Cell3))
                {
                    beamC.Add(new PointF(cellArray[i].Cell3, depthList[i + adp.SurfaceLeader.CellCount]));
                }
                if (FMath.IsValid(cellArray[i].Cell4))
                {
                    beamD.Add(new PointF(cellArray[i].Cell4, depthList[i + adp.SurfaceLeader.CellCount]));
                }
            }
            // Invoke runs synchronously, so the four beam lines enter allDisplayData before the
            // reference line added below.
            if (IsHandleCreated)
            {
                //绘制各波束数据
                Invoke(new EventHandler(delegate
                {
                    SetLineData(beamA.ToArray(), echoColor[0], DashStyle.Solid, Resources.strBeam1, 1.8f);
                    SetLineData(beamB.ToArray(), echoColor[1], DashStyle.Solid, Resources.strBeam2, 1.8f);
                    SetLineData(beamC.ToArray(), echoColor[2], DashStyle.Solid, Resources.strBeam3, 1.8f);
                    SetLineData(beamD.ToArray(), echoColor[3], DashStyle.Solid, Resources.strBeam4, 1.8f);
                }));
            }
            // Adds the horizontal reference line at the first depth, drawn thinner than the beam
            // lines.
            pointLine.Add(tempStart);
            pointLine.Add(tempEnd);
            SetLineData(pointLine.ToArray(), Color.BlueViolet, DashStyle.Solid, "", 1.5f);
            // The Y axis runs from 0 to the last converted depth; for example, depths 0.5 to 10.0
            // m give a 0 to 10.0 range.
            plotViewer1.MaxY = depthList[depthList.Count - 1];
            //测线变化或无文件名时恢复原始坐标轴
            if ((oldline != null && surveyLine.FileName != oldline.FileName) || surveyLine.FileName == null)
            {
                isDepth = true;
                isX = true;
                oldline = null;
            }
            // oriProperty always receives the automatic range computed above, so the property
            // dialog and a double click can restore it even while a user range is shown.
            oriProperty.MinX = plotViewer1.MinX;
            oriProperty.MaxX = plotViewer1.MaxX;
            oriProperty.MinY = plotViewer1.MinY;
            oriProperty.MaxY = plotViewer1.MaxY;
            // When the user fixed the X range in the property dialog (isX false), that range
            // overrides the automatic one on every redraw.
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
            // The depth axis follows the same rule as the X axis, using isDepth and the Y values
            // of curProperty.
            if (isDepth)
            {
                oriProperty.MinY = plotViewer1.MinY;
                oriProperty.MaxY = plotViewer1.MaxY;
            }
            else
            {
                plotViewer1.MinY = curProperty.MinY;
                plotViewer1.MaxY = curProperty.MaxY;
            }
            // The data is handed over in one call; it is marshalled to the UI thread once a handle
            // exists and called directly before that.
            if (IsHandleCreated)
            {
                Invoke(new EventHandler(delegate
                {
                    plotViewer1.SetDisplayData(allDisplayData.ToArray());
                }));
            }
            else
            {
                plotViewer1.SetDisplayData(allDisplayData.ToArray());
            }
        }
        /// <summary>
        /// 设置参数到初始状态
        /// </summary>
        /// <param name="line">新测线</param>
        public void ResetFormToInitState(FSurveyLine line)
        {
            #region 重置测线属性
            // Performs the same line switch as CurrentLineChange, but detaches the handler before
            // cloning; a null line keeps the current subscription.
            if (line != null)
            {
                if (surveyLine != null)
                {
                    surveyLine.OnCurIflowInfoChange -= new Action<object, iFlowInfo>(SurveyLine_OnCurIflowInfoChange);
                    oldline = surveyLine.Clone();
                }
                surveyLine = line;
                surveyLine.OnCurIflowInfoChange += new Action<object, iFlowInfo>(SurveyLine_OnCurIflowInfoChange);
                SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
            }
            // The lists filled by the redraw above are emptied, so the tooltip lookup finds no
            // depth until the next data change.
            if (depthList != null)
                depthList.Clear();
            pointLine.Clear();
            if (cellArray != null)
                cellArray.Clear();
            #endregion
            #region 对应菜单栏的初始化变化
            // Clears any tooltip entries left from the last mouse position.
            if(plotViewer1.ToolMsgList!=null)
            {
                plotViewer1.ToolMsgList.Clear();
            }
            // Restores the scales, X maximum and minimum size given to the plot in
            // InitializeComponent.
            plotViewer1.HScale = 1.458824F;
            plotViewer1.MaxX = 255F;
            plotViewer1.MinimumSize = new Size(116, 141);
            plotViewer1.VScale = 23.2F;
            plotViewer1.DADCP = 0;
            // FixView is held true while an empty data set is passed in, then released so later
            // data can set the view again.
            plotViewer1.FixView = true;
            FCollector.Controls.DisplayBaseData[] createDisplayData = new DisplayBaseData[0];
            plotViewer1.SetDisplayData(createDisplayData);
            plotViewer1.FixView = false;
            #endregion
        }
        /// <summary>
        /// 绘制底部数据时使用的DisplayData
        /// </summary>
        /// <param name="echo"></param>
        /// <param name="color"></param>
        /// <param name="penStyle"></param>
        /// <param name="name"></param>
        /// <param name="penline"></param>
        private void SetLineData(PointF[] echo, Color color, DashStyle penStyle, string name, float penline)
        {
            // Only describes one polyline and queues it in allDisplayData; nothing is drawn until
            // DisplayData passes the whole list to SetDisplayData.
            DisplayLineData lineDsp1 = new DisplayLineData();
            lineDsp1.PenColor = color;
            lineDsp1.Name = name;
            lineDsp1.DisplayType = DisplayModeType.Line;
            lineDsp1.PenStyle = penStyle;
            lineDsp1.PenLine = penline;
            lineDsp1.AddData(echo);
            allDisplayData.Add(lineDsp1);
        }
        /// <summary>
        /// 剖面窗体显示状态变化响应消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProfileForm_DockStateChanged(object sender, EventArgs e)
        {
            // Runs the menu update only when the form is hidden, not on other dock state changes.
            if (IsHidden)
            {
                ChangeMenuView();
            }
        }
        /// <summary>
        /// 窗体显示后页面会缩小，再设置视图强制显示表格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProfileForm_Shown(object sender, EventArgs e)
        {
            // Re-applies the ruler mode after the form first appears so the plot shows its grid at
            // the final size.
            plotViewer1.Group_RulurModeChange();
        }
        /// <summary>
        /// 鼠标移动时获得相应的各波束数据和深度信息并设置提示信息
        /// </summary>
        /// <param name="position">当前鼠标所在位置</param>
        private void MouseMoveTooltipMsg(PointF position)
        {
            // The tooltip list is emptied first, so any early return leaves no tooltip instead of
            // a stale one.
            if (plotViewer1.ToolMsgList != null)
            {
                plotViewer1.ToolMsgList.Clear();
            }
            else
            {
                plotViewer1.ToolMsgList = new List<ToolTipData>();
            }
            if (surveyLine == null)
                return;
            // A coordinate of -1 is taken as a cursor outside the plot area.
            if (position.X == -1)
                return;
            if (position.Y == -1)
                return;
            if (depthList == null)
                return;
            // Takes the last depth at or above the cursor; for example, depths 0.5, 1.0, 1.5 and
            // 2.0 with the cursor at 1.7 give index 2.
            int index = depthList.FindLastIndex(d => d <= position.Y);
            if (index == -1)
                return;
            if (cellArray == null)
                return;
            // Bottom cell i is drawn at depth entry i + SurfaceLeader.CellCount, so the cell at the
            // cursor is the depth entry less the surface cells; above the first cell there is none.
            int cellIndex = index - surveyLine.CurIflowInfo.OriADPData.SurfaceLeader.CellCount;
            // Continuing that example, a CellCount of 1 gives cell 1; a cursor over the surface
            // cells gives a negative index and no tooltip.
            if (cellIndex < 0)
                return;
            if (cellArray.Count <= cellIndex)
                return;
            ToolTipData depthTip = new ToolTipData();
            ToolTipData beamTip1 = new ToolTipData();
            ToolTipData beamTip2 = new ToolTipData();
            ToolTipData beamTip3 = new ToolTipData();
            ToolTipData beamTip4 = new ToolTipData();
            DepthCellStruct adpsData = new DepthCellStruct();
            // Each data type reads the same cell and differs only in the label placed before the
            // depth label.
            switch (curDataType)
            {
                case DataType.EchoData:
                    //回声
                    adpsData = cellArray[cellIndex];
                    depthTip.Name = Resources.strEcho;
                    break;
                case DataType.CorrData:
                    //相关系数
                    adpsData = cellArray[cellIndex];
                    depthTip.Name = Resources.strRelevance;
                    break;
                case DataType.SpeedData:
                    //流速矢量
                    adpsData = cellArray[cellIndex];
                    depthTip.Name = Resources.strFlowRate;
                    break;
            }
            #region 深度提示 无论哪个组别数据都添加
            // The label reads as the data type name, a slash, then the depth name.
            depthTip.Name = depthTip.Name + "/" + Resources.strDepth;
            // Depth is shown with one decimal place in the current length unit, while the beam
            // values below are shown unformatted.
            depthTip.Data = Convert.ToSingle(depthList[index]).ToString("#0.0");
            depthTip.Unit = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit);
            plotViewer1.ToolMsgList.Add(depthTip);
            #endregion
            beamTip1.Name = Resources.strBeam1;
            beamTip1.Data = adpsData.Cell1.ToString();
            plotViewer1.ToolMsgList.Add(beamTip1);
            beamTip2.Name = Resources.strBeam2;
            beamTip2.Data = adpsData.Cell2.ToString();
            plotViewer1.ToolMsgList.Add(beamTip2);
            beamTip3.Name = Resources.strBeam3;
            beamTip3.Data = adpsData.Cell3.ToString();
            plotViewer1.ToolMsgList.Add(beamTip3);
            beamTip4.Name = Resources.strBeam4;
            beamTip4.Data = adpsData.Cell4.ToString();
            plotViewer1.ToolMsgList.Add(beamTip4);
        }
        /// <summary>
        /// 鼠标滚轮事件传给plotViewer1
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Hands wheel events to the plot so that zooming works while the form itself has
            // focus.
            plotViewer1.MouseWheelFunc(e);
        }
        /// <summary>
        /// 选择回声
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tslEcho_Click(object sender, EventArgs e)
        {
            // The data type is stored before the checks, so the choice still applies to the next
            // redraw when no data is loaded yet.
            curDataType = DataType.EchoData;
            if (surveyLine == null)
                return;
            if (surveyLine.CurIflowInfo == null)
                return;
            if (surveyLine.CurIflowInfo.OriADPData == null)
                return;
            ADPInfo adp = surveyLine.CurIflowInfo.OriADPData;
            DisplayData(adp);
        }
        /// <summary>
        /// 响应剖面信息等单位选项的变化
        /// </summary>
        private void ChangeUnitLabelInfos()
        {
            // The redraw is queued on the UI thread only once a handle exists; before that the
            // call does nothing.
            if (IsHandleCreated)
            {
                Invoke(new EventHandler(UpdateAllDisplay));
            }
        }
        private void UpdateAllDisplay(object a, EventArgs b)
        {
            if (surveyLine != null)
            {
                // Redraws from the current data so that depths and labels take the new unit.
                SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
            }
        }
        /// <summary>
        /// 右键弹出数据类型菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void plotViewer1_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the right button opens the data type menu.
            if (e.Button != MouseButtons.Right)
                return;
            if (IsHandleCreated)
            {
                Invoke(new EventHandler(ShowDataTypeMenu));
            }
            else
            {
                // MousePosition is in screen coordinates, which is what this Show overload
                // expects.
                cmsDataType.Show(MousePosition.X, MousePosition.Y);
            }
        }
        private void ShowDataTypeMenu(object a, EventArgs b)
        {
            cmsDataType.Show(MousePosition.X, MousePosition.Y);
        }
        /// <summary>
        /// 选择相关度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tslCorr_Click(object sender, EventArgs e)
        {
            // Same flow as tslEcho_Click, with the correlation data chosen instead.
            curDataType = DataType.CorrData;
            if (surveyLine == null)
                return;
            if (surveyLine.CurIflowInfo == null)
                return;
            if (surveyLine.CurIflowInfo.OriADPData == null)
                return;
            ADPInfo adp = surveyLine.CurIflowInfo.OriADPData;
            DisplayData(adp);
        }
        /// <summary>
        /// 选择流速
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tslBeamSpeed_Click(object sender, EventArgs e)
        {
            // Same flow as tslEcho_Click, with the relative velocity data chosen instead.
            curDataType = DataType.SpeedData;
            if (surveyLine == null)
                return;
            if (surveyLine.CurIflowInfo == null)
                return;
            if (surveyLine.CurIflowInfo.OriADPData == null)
                return;
            ADPInfo adp = surveyLine.CurIflowInfo.OriADPData;
            DisplayData(adp);
        }
        /// <summary>
        /// 弹出剖面属性窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmProperty_Click(object sender, EventArgs e)
        {
            // Copies the visible range and the colour gradation limits into curProperty, so the
            // dialog opens with what is on screen.
            curProperty.MinX = plotViewer1.MinX;
            curProperty.MaxX = plotViewer1.MaxX;
            curProperty.MinY = plotViewer1.MinY;
            curProperty.MaxY = plotViewer1.MaxY;
            curProperty.MinData = plotViewer1.GradationData.MinColor;
            curProperty.MaxData = plotViewer1.GradationData.MaxColor;
            property = new PropertyForm(curProperty, oriProperty, ImageCategory.Profile);
            // The dialog reports back through Update; ShowDialog blocks until it closes.
            property.Updatedata += Update;
            property.ShowDialog();
        }
        /// <summary>
        /// 属性窗口确定按钮响应的方法
        /// </summary>
        private void Update(Operation operation, PropertyData cur, PropertyData ori, bool check)
        {
            // Keeps the dialog's instances, so later redraws read the ranges the dialog returned.
            curProperty = cur;
            oriProperty = ori;
            switch (operation)
            {
                case Operation.Yaxis:
                    //Y轴范围变化
                    ChangeDepth(curProperty.MinY, curProperty.MaxY, check);
                    break;
                case Operation.Xaxis:
                    //X轴范围变化
                    ChangeXRange(curProperty.MinX, curProperty.MaxX, check);
                    break;
                // A gradation change is accepted but changes nothing in this plot.
                case Operation.Gradation:
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 改变可视区X轴范围
        /// </summary>
        /// <param name="start">起始值</param>
        /// <param name="end">结束值</param>
        /// <param name="recover">原始轴</param>
        private void ChangeXRange(float start, float end, bool recover)
        {
            // With recover true, the automatic range in oriProperty is shown and later redraws
            // keep recomputing it; with false, the given range is stored and reapplied on every
            // redraw.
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
            // Re-applies the ruler mode so the new range is drawn.
            plotViewer1.Group_RulurModeChange();
        }
        /// <summary>
        /// 改变可视区深度范围
        /// </summary>
        /// <param name="top"></param>
        /// <param name="bottom"></param>
        /// <param name="recover">原始轴</param>
        private void ChangeDepth(float top, float bottom, bool recover)
        {
            // Uses the same recover rule as ChangeXRange, but for the depth axis.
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
        /// <summary>
        /// 双击事件发生后设置回原来范围的值
        /// </summary>
        private void PlotViewer1_DoubleClickMsg()
        {
            // Shows the automatic ranges again without changing isX or isDepth, so a user range
            // still set there comes back on the next redraw.
            plotViewer1.MinY = oriProperty.MinY;
            plotViewer1.MaxY = oriProperty.MaxY;
            plotViewer1.MinX = oriProperty.MinX;
            plotViewer1.MaxX = oriProperty.MaxX;
        }

        /// <summary>
        /// 底跟踪过滤事件，切换是否按波束深度过滤底跟踪数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiBtmFilter_Click(object sender, EventArgs e)
        {
            // Toggles the check mark in code and copies it to IsBtmFilter; the filter takes effect
            // at the next redraw, not at once.
            if (tsmiBtmFilter.Checked)
            {
                tsmiBtmFilter.Checked = false;
            }
            else
            {
                tsmiBtmFilter.Checked = true;
            }
            this.IsBtmFilter = tsmiBtmFilter.Checked;
        }

        /// <summary>
        /// 窗体关闭时执行的方法，用于释放窗体内控件所使用的内存
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, then lets the base class dispose the
            // rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 窗体自动生成部分 Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BottomForm));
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
            this.plotViewer1.HRulerDisplay = FCollector.Controls.HRulerType.Decimal;
            this.plotViewer1.HRulerFormat = "0";
            this.plotViewer1.HScale = 1.458824F;
            this.plotViewer1.IsToolTip = true;
            this.plotViewer1.MaxX = 255F;
            this.plotViewer1.MergeViewer = ((System.Drawing.Bitmap)(resources.GetObject("plotViewer1.MergeViewer")));
            this.plotViewer1.MinimumSize = new System.Drawing.Size(116, 141);
            this.plotViewer1.OperationMode = FCollector.Controls.OperationModeType.ZoomIn;
            this.plotViewer1.VRulerDisplay = FCollector.Controls.VRulerType.Decimal;
            this.plotViewer1.VRulerFormat = "0";
            this.plotViewer1.VScale = 23.2F;
            this.plotViewer1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.plotViewer1_MouseDown);
            // 
            // cmsDataType
            // 
            resources.ApplyResources(this.cmsDataType, "cmsDataType");
            this.cmsDataType.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslEcho,
            this.tslCorr,
            this.tslBeamSpeed,
            this.tsmiBtmFilter,
            this.tsmProperty});
            this.cmsDataType.Name = "cmsDataType";
            // 
            // tslEcho
            // 
            resources.ApplyResources(this.tslEcho, "tslEcho");
            this.tslEcho.Name = "tslEcho";
            this.tslEcho.Click += new System.EventHandler(this.tslEcho_Click);
            // 
            // tslCorr
            // 
            resources.ApplyResources(this.tslCorr, "tslCorr");
            this.tslCorr.Name = "tslCorr";
            this.tslCorr.Click += new System.EventHandler(this.tslCorr_Click);
            // 
            // tslBeamSpeed
            // 
            resources.ApplyResources(this.tslBeamSpeed, "tslBeamSpeed");
            this.tslBeamSpeed.Name = "tslBeamSpeed";
            this.tslBeamSpeed.Click += new System.EventHandler(this.tslBeamSpeed_Click);
            // 
            // tsmiBtmFilter
            // 
            resources.ApplyResources(this.tsmiBtmFilter, "tsmiBtmFilter");
            this.tsmiBtmFilter.Name = "tsmiBtmFilter";
            this.tsmiBtmFilter.Click += new System.EventHandler(this.tsmiBtmFilter_Click);
            // 
            // tsmProperty
            // 
            resources.ApplyResources(this.tsmProperty, "tsmProperty");
            this.tsmProperty.Name = "tsmProperty";
            this.tsmProperty.Click += new System.EventHandler(this.tsmProperty_Click);
            // 
            // BottomForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.DoubleBuffered = true;
            this.HideOnClose = true;
            this.Name = "BottomForm";
            this.DockStateChanged += new System.EventHandler(this.ProfileForm_DockStateChanged);
            this.Shown += new System.EventHandler(this.ProfileForm_Shown);
            this.Controls.SetChildIndex(this.plotViewer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.plotViewer1)).EndInit();
            this.cmsDataType.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Holds the context menu created in InitializeComponent, so disposing the form also
        /// disposes the menu.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ContextMenuStrip cmsDataType;
        private System.Windows.Forms.ToolStripMenuItem tslEcho;
        private System.Windows.Forms.ToolStripMenuItem tslCorr;
        private System.Windows.Forms.ToolStripMenuItem tslBeamSpeed;
        private System.Windows.Forms.ToolStripMenuItem tsmProperty;
        private System.Windows.Forms.ToolStripMenuItem tsmiBtmFilter;
        #endregion


        /// <summary>
        /// Chooses which cell list DisplayData plots and which label the tooltip shows; EchoData
        /// has the value 0, so it is the default.
        /// </summary>
        private enum DataType
        {
            EchoData,
            CorrData,
            SpeedData
        }
    }
}
