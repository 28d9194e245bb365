/*
 * Plots one ensemble of a survey line as a vertical profile, with one polyline per beam (four in
 * all) of echo intensity, correlation or beam velocity against depth. The line's info-change and
 * vertical-data events feed DisplayData. DisplayData caches the info and builds cellArray and
 * depthList in the current units. It then turns the valid cells into series and pushes them to
 * plotViewer1 along with a horizontal marker at the first depth. The context menu changes
 * curDataType or the bottom filter and redraws from the cached info. The property dialog sets axis
 * ranges through Update, and the isX/isDepth flags decide on every later redraw whether the
 * computed ranges or the user's ranges are shown. depthList and cellArray are kept index-aligned
 * so that the tooltip can look up the cell under the cursor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FSurvey.Controls.MDIChild;
using FVerticalVelocity.Properties;
namespace FVerticalVelocity
{
    public partial class FVerticalProfileForm : BaseGraphViewer
    {
        /// <summary>
        /// The line whose events drive this form; handlers are only attached to one line at a time,
        /// through CurrentLineChange or ResetFormToInitState.
        /// </summary>
        FSurveyLine surveyLine;

        /// <summary>
        /// Series collected by SetLineData; cleared at the start of each DisplayData and handed to
        /// the viewer as an array snapshot.
        /// </summary>
        List<DisplayBaseData> allDisplayData;

        /// <summary>
        /// Clone of the previously attached line; DisplayData compares its FileName with the
        /// current line's to decide whether user axis overrides should be dropped.
        /// </summary>
        private FSurveyLine oldline;

        /// <summary>
        /// Index 0 to 3 colours the series for beams 1 to 4 respectively.
        /// </summary>
        Color[] echoColor = new Color[] { Color.Red, Color.Blue, Color.Green, Color.Orange };

        /// <summary>
        /// Two-point horizontal marker at the first cell depth spanning the current x range.
        /// </summary>
        List<PointF> pointLine = new List<PointF>();
        //利用委托关联
        public MethodInvoker ChangeMenuView;

        enum DataType
        {
            EchoData,
            CorrData,
            SpeedData
        }
        /// <summary>
        /// Selected by the context menu clicks; DisplayData switches on it to pick the source cells
        /// and the x range.
        /// </summary>
        private DataType curDataType = DataType.EchoData;

        private PropertyForm property;
        /// <summary>
        /// oriProperty holds the ranges computed by the last draw, curProperty the ranges last
        /// requested in the property dialog.
        /// </summary>
        private PropertyData oriProperty, curProperty;

        /// <summary>
        /// Depths converted to the current length unit; index i is the depth of cellArray[i], and
        /// the tooltip reads it.
        /// </summary>
        List<float> depthList;
        /// <summary>
        /// Surface cells followed by the regular cells of the ensemble, in the order that matches
        /// depthList.
        /// </summary>
        List<DepthCellStruct> cellArray;

        /// <summary>
        /// True means the computed depth range is shown; false keeps curProperty's MinY/MaxY across
        /// redraws.
        /// </summary>
        bool isDepth = true;
        bool isX = true;

        /// <summary>
        /// Mirrors the bottom-filter menu check; when set, DisplayData stops at the first cell
        /// deeper than the converted Hbeam.
        /// </summary>
        bool IsBtmFilter = false;
        /// <summary>
        /// Clone of the last info given to DisplayData; the menu clicks and unit changes redraw
        /// from it.
        /// </summary>
        iFlowInfo iflowInfo;
        public FVerticalProfileForm()
        {
            InitializeComponent();
            allDisplayData = new List<DisplayBaseData>();
             curProperty = new PropertyData();
             oriProperty = new PropertyData();
        }
        /// <summary>
        /// 设置线路点；
        /// </summary>
        /// <param name="line"></param>
        public void CurrentLineChange(FSurveyLine line)
        {
            // A null line is ignored, so the existing subscription stays in place.
            if (line!=null)
            {
                if (surveyLine !=null)
                {
                    // Cloned before detaching so DisplayData can later see that the file changed.
                    oldline = surveyLine.Clone();
                    surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
                    surveyLine.OnVerticalDataChange -= SurveyLine_OnCurVerticalInfoChange;
                }
                surveyLine = line;
                surveyLine.OnCurIflowInfoChange += SurveyLine_OnCurIflowInfoChange;
                surveyLine.OnVerticalDataChange += SurveyLine_OnCurVerticalInfoChange;
            }
        }
        /// <summary>
        /// 实时垂线
        /// </summary>
        /// <param name="obj"></param>
        void SurveyLine_OnCurVerticalInfoChange(object obj)
        {
            // Works on the line passed as the event argument, which hides the field of the same
            // name.
            FSurveyLine surveyLine = obj as FSurveyLine;
            if (surveyLine == null)
            {
                return;
            }
            if (surveyLine.VerticalDataList.Count<=0)
            {
                return;
            }
            // CurVerNum is treated as 1-based: CurVerNum 1 gives index 0, and CurVerNum 0 gives
            // -1, which returns.
            int index = surveyLine.CurVerNum - 1;
            if (index <0)
            {
                return;
            }
            if(index >= surveyLine.VerticalDataList.Count)
            {
                return;
            }
            if (surveyLine.VerticalDataList[index]==null)
            {
                return;
            }
            if (surveyLine.VerticalDataList[index].info!=null)
            {
                DisplayData(surveyLine.VerticalDataList[index].info);
            }
         }

        /// <summary>
        /// 断面信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="info"></param>
        void SurveyLine_OnCurIflowInfoChange(object sender, iFlowInfo info)
        {
            // Anything other than a survey line as sender is ignored.
            if (!(sender is FSurveyLine))
            {
                return;
            }
            if (info == null)
            {
                return;
            }
            DisplayData(info);
        }
        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="info"></param>
        private void DisplayData(iFlowInfo info)
        {
            // One list per beam, because each beam can have a different set of valid cells.
            List<PointF> beamA = new List<PointF>();
            List<PointF> beamB = new List<PointF>();
            List<PointF> beamC = new List<PointF>();
            List<PointF> beamD = new List<PointF>();
            // The info is cached before the null checks, so a later menu redraw reuses it and
            // returns at the same checks.
            iflowInfo = (iFlowInfo)info.Clone();
            if (info.OriADPData == null)
            {
                return;
            }
            if (info.CurSingleData == null)
            {
                return;
            }
            // Works on a clone of the ensemble, so the data read below does not change while the
            // series are built.
            ADPInfo ensembleInfo = (ADPInfo)info.OriADPData.Clone();
            PointF startPoint = new PointF();
            PointF endPoint = new PointF();
            // Ranges are zeroed first; each data type then sets its own x range, and MinY stays 0.
            plotViewer1.MinX = 0;
            plotViewer1.MaxX = 0;
            plotViewer1.MinY = 0;
            plotViewer1.MaxY = 0;
            allDisplayData.Clear();
            pointLine.Clear();
            cellArray = new List<DepthCellStruct>();
            // With no depths it returns before the viewer is updated, so the viewer keeps showing
            // the previous series.
            if (info.DepthList.Count <= 0)
            {
                return;
            }
            List<float> newDepthList = new List<float>();
            foreach (var depth in info.DepthList)
            {
                // Each depth is converted into the task's current length unit so the axis and
                // tooltip match the unit setting.
                newDepthList.Add((float)iFlowUnit.ChangeLengthUnit(depth,
                IFlowSys.IFowTask.CurUnit.Lengthunit));
            }
            depthList = newDepthList;

            switch (curDataType)
            {
                case DataType.EchoData:
                    // Surface cells are added before the regular cells so that cellArray[i] lines
                    // up with depthList[i].
                    cellArray.AddRange(ensembleInfo.SurfaceEchoIntensity.EchoIntensity);
                    cellArray.AddRange(ensembleInfo.EchoIntensity.Intensity);
                    plotViewer1.MaxX = 255;
                    // The marker runs across the full 0 to 255 range at the depth of the first
                    // cell.
                    startPoint = new PointF(0, depthList[0]);
                    endPoint = new PointF(255, depthList[0]);
                    try
                    {
                        // The menu checks and the title are set on the UI thread through Invoke,
                        // and only once the window handle exists.
                        if (this.IsHandleCreated)
                        {
                            this.Invoke(new EventHandler((o, args) =>
                            {
                                tslEcho.Checked = true;
                                tslCorr.Checked = false;
                                tslBeamSpeed.Checked = false;
                                this.Text = Resources.strProEcho;
                            }));
                        }
                    }
                    catch (Exception ex)
                    {
                        // Builds a location string from the namespace, type and method name,
                        // passes it with the exception to the error callback if one is set, and
                        // shows the message.
                        string errString = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "." + MethodBase.GetCurrentMethod().DeclaringType.FullName + "." + MethodBase.GetCurrentMethod().Name;
                        IFlowSys.SendCurRunnningErrInfo?.Invoke(errString, ex);
                        MessageBox.Show(ex.Message.ToString());
                    }
                    break;
                case DataType.CorrData:
                    cellArray.AddRange(ensembleInfo.SurfaceRelevance.Relevance);
                    cellArray.AddRange(ensembleInfo.Relevance.Relevances);
                    plotViewer1.MaxX = 255;
                    startPoint = new PointF(0, depthList[0]);
                    endPoint = new PointF(255, depthList[0]);
                    if (this.IsHandleCreated)
                    {
                        this.Invoke(new EventHandler((o, args) =>
                        {
                            tslEcho.Checked = false;
                            tslCorr.Checked = true;
                            tslBeamSpeed.Checked = false;
                            this.Text = Resources.strProCorr;
                        }));
                    }
                    break;
                case DataType.SpeedData:
                    // Velocity cells are copied through ChangeVelocityUnit so every beam value is
                    // in the current velocity unit.
                    foreach (DepthCellStruct cell in ensembleInfo.SurfaceVelocity.Velocity)
                    {
                        cellArray.Add(ChangeVelocityUnit(cell));
                    }
                    foreach (DepthCellStruct cell in ensembleInfo.RelativeVelocity.Velocity)
                    {
                        cellArray.Add(ChangeVelocityUnit(cell));
                    }
                    // Velocity uses a fixed x range of -2 to 4 in the converted unit, and the
                    // marker spans the same range.
                    plotViewer1.MaxX = 4;
                    plotViewer1.MinX = -2;
                    startPoint = new PointF(-2, depthList[0]);
                    endPoint = new PointF(4, depthList[0]);
                    if (this.IsHandleCreated)
                    {
                        this.Invoke(new EventHandler((o, args) =>
                        {
                            tslEcho.Checked = false;
                            tslCorr.Checked = false;
                            tslBeamSpeed.Checked = true;
                            this.Text = Resources.strProSpeed;
                        }));
                    }
                    break;
            }

            // Draws no more cells than the ensemble declares, and no more than either list holds.
            // For example, 2 surface cells plus 30 layers gives 32; with 32 cells but 28 depths,
            // 28 cells are drawn.
            int cellCount = Math.Min(ensembleInfo.SurfaceLeader.CellCount + ensembleInfo.FixedLeader.WaterLayerCount,
                Math.Min(cellArray.Count, depthList.Count));
            if (cellCount <= 0)
            {
                return;
            }
            for (int i = 0; i < cellCount; i++)
            {
                //底峰过滤
                if (IsBtmFilter)
                {
                    // Hbeam is converted to the same unit as depthList. With Hbeam 5.0 and depths
                    // 4.5 and 5.2, the loop stops at 5.2, dropping that cell and all later ones
                    // from every beam.
                    float maxlenth = (float)iFlowUnit.ChangeLengthUnit(info.CurSingleData.Hbeam, IFlowSys.IFowTask.CurUnit.Lengthunit);
                    if (maxlenth > 0 && depthList[i] > maxlenth)
                    {
                        break;
                    }
                }
                // Invalid values are skipped per beam, so the four series can end up with
                // different point counts.
                if (FMath.IsValid(cellArray[i].Cell1))
                {
                    beamA.Add(new PointF(cellArray[i].Cell1, depthList[i]));
                }
                if (FMath.IsValid(cellArray[i].Cell2))
                {
                    beamB.Add(new PointF(cellArray[i].Cell2, depthList[i]));
                }
                if (FMath.IsValid(cellArray[i].Cell3))
                {
                    beamC.Add(new PointF(cellArray[i].Cell3, depthList[i]));
                }
                if (FMath.IsValid(cellArray[i].Cell4))
                {
                    beamD.Add(new PointF(cellArray[i].Cell4, depthList[i]));
                }
            }
            // Invoke runs synchronously, so the beam series are in allDisplayData before the
            // marker is appended; without a handle, only the marker is added.
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((o, args) =>
                {
                    SetLineData(beamA.ToArray(), echoColor[0], System.Drawing.Drawing2D.DashStyle.Solid, Resources.strBeam1, 1.8f);
                    SetLineData(beamB.ToArray(), echoColor[1], System.Drawing.Drawing2D.DashStyle.Solid, Resources.strBeam2, 1.8f);
                    SetLineData(beamC.ToArray(), echoColor[2], System.Drawing.Drawing2D.DashStyle.Solid, Resources.strBeam3, 1.8f);
                    SetLineData(beamD.ToArray(), echoColor[3], System.Drawing.Drawing2D.DashStyle.Solid, Resources.strBeam4, 1.8f);
                }));
            }
            pointLine.Add(startPoint);
            pointLine.Add(endPoint);
            SetLineData(pointLine.ToArray(), Color.BlueViolet, System.Drawing.Drawing2D.DashStyle.Solid, "", 1.5f);
            // The depth range ends at the last converted depth, even when fewer cells were drawn.
            plotViewer1.MaxY = depthList[depthList.Count - 1];

            // A different file, or a line with no file name, drops both user overrides; clearing
            // oldline makes this happen once per switch.
            if ((oldline != null && surveyLine.FileName != oldline.FileName) || surveyLine.FileName == null)
            {
                isDepth = true;
                isX = true;
                oldline = null;
            }
            // The computed ranges are always recorded as the originals that the dialog and a
            // double-click restore to.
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
                // With the x override active, the user's range replaces the computed one on every
                // redraw.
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
                plotViewer1.MinY = curProperty.MinY;
                plotViewer1.MaxY = curProperty.MaxY;
            }
            // The viewer receives an array copy of the series, so the list can be cleared on the
            // next draw.
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((o, args) => plotViewer1.SetDisplayData(allDisplayData.ToArray())));
            }
            else
            {
                plotViewer1.SetDisplayData(allDisplayData.ToArray());
            }
        }

        /// <summary>
        /// 速度单位转换
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        private DepthCellStruct ChangeVelocityUnit(DepthCellStruct cell)
        {
            // Returns a new struct with each of the four beam values converted, leaving the input
            // unchanged.
            DepthCellStruct result = new DepthCellStruct();
            result.Cell1 = ChangeVelocityUnit(cell.Cell1);
            result.Cell2 = ChangeVelocityUnit(cell.Cell2);
            result.Cell3 = ChangeVelocityUnit(cell.Cell3);
            result.Cell4 = ChangeVelocityUnit(cell.Cell4);
            return result;
        }

        private float ChangeVelocityUnit(float value)
        {
            // Invalid markers pass through unconverted so that FMath.IsValid still filters them
            // out when the series are built.
            if (!FMath.IsValid(value))
            {
                return value;
            }
            return (float)iFlowUnit.ChangeVelocityUnit(value, IFlowSys.IFowTask.CurUnit.Velocityunit);
        }

        /// <summary>
        /// 恢复到初始状态
        /// </summary>
        /// <param name="line"></param>
        public void ResetFormToInitState(FSurveyLine line)
        {
            // As in CurrentLineChange, both the info-change and the vertical-data events are moved
            // to the new line.
            if (line != null)
            {
                if (surveyLine!=null)
                {
                    surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
                    surveyLine.OnVerticalDataChange -= SurveyLine_OnCurVerticalInfoChange;
                    // The clone is taken from the line being detached, so the next DisplayData can
                    // compare file names.
                    oldline = surveyLine.Clone();
                }
                surveyLine = line;
                surveyLine.OnCurIflowInfoChange += SurveyLine_OnCurIflowInfoChange;
                surveyLine.OnVerticalDataChange -= SurveyLine_OnCurVerticalInfoChange;
                surveyLine.OnVerticalDataChange += SurveyLine_OnCurVerticalInfoChange;
            }
            // With the depths cleared, the tooltip finds no matching index until the next draw.
            if (depthList !=null)
            {
                depthList.Clear();
            }
            pointLine.Clear();
            if(cellArray != null)
            {
                cellArray.Clear();
            }
            plotViewer1.ToolMsgList?.Clear();
            // These values match the viewer settings in InitializeComponent.
            this.plotViewer1.HScale = 1.458824f;
            this.plotViewer1.MaxX = 255;
            this.plotViewer1.MinimumSize = new Size(116, 141);
            this.plotViewer1.VScale = 23.2f;
            this.plotViewer1.DADCP = 0;
            this.plotViewer1.FixView = true;
            // Empty data is pushed while FixView is true, then FixView is switched back off before
            // the view is reset.
            plotViewer1.SetDisplayData(new DisplayBaseData[0]);
            this.plotViewer1.FixView = false;
            plotViewer1.ResetDataView();
        }

        /// <summary>
        /// 设置线的数据
        /// </summary>
        /// <param name="echo"></param>
        /// <param name="color"></param>
        /// <param name="penStyle"></param>
        /// <param name="name"></param>
        /// <param name="penline"></param>
        private void SetLineData(PointF[] echo, Color color, System.Drawing.Drawing2D.DashStyle penStyle, string name, float penline)
        {
            // Only appends the series to allDisplayData; nothing is drawn until the caller passes
            // that list to SetDisplayData.
            DisplayLineData displayLineData = new DisplayLineData();
            displayLineData.PenColor = color;
            displayLineData.DisplayType = DisplayModeType.Line;
            displayLineData.PenStyle = penStyle;
            displayLineData.Name = name;
            displayLineData.PenLine = penline;
            displayLineData.AddData(echo);
            allDisplayData.Add(displayLineData);
        }
        /// <summary>
        /// 尺寸变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FVerticalProfileForm_DockStateChanged(object sender, EventArgs e)
        {

            // When the docked window becomes hidden, the owner is told through the ChangeMenuView
            // callback, if one is set.
            if (this.IsHidden)
            {
                if(ChangeMenuView!= null)
                ChangeMenuView.Invoke();
            }
        
        }
        //刷新
        public void RefreshLayoutView()
        {
            // Re-applies the ruler layout to the plot.
            plotViewer1.Group_RulurModeChange();
        }

        #region  代理对应的方法
        /// <summary>
        /// 窗体显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FVerticalProfileForm_Shown(object sender, EventArgs e)
        {
            plotViewer1.Group_RulurModeChange();
        }

        /// <summary>
        /// MouseMoveTooltipMsg
        /// </summary>
        /// <param name="position"></param>
        private void MouseMoveTooltipMsg(PointF position)
        {
            // Reads the field once into a local. The tooltip list is cleared or created first, so
            // every early return leaves an empty tooltip.
            List<float> depthList = this.depthList;
            int index;
            if (plotViewer1.ToolMsgList != null)
            {
                plotViewer1.ToolMsgList.Clear();
            }
            else
            {
                plotViewer1.ToolMsgList = new List<ToolTipData>();
            }
            if (surveyLine == null)
            {
                return;
            }
            // A coordinate of -1 is treated as having no cursor position.
            if (position.X == -1)
            {
                return;
            }
            if (position.Y == -1)
            {
                return;
            }
            if (depthList == null)
            {
                return;
            }
            // Takes the deepest cell starting at or above the cursor. With depths 0.5, 1.0 and
            // 1.5, Y 1.2 gives index 1; Y 0.3 gives -1 and returns.
            index = depthList.FindLastIndex((float d) => d <= position.Y);
            if (index == -1)
            {
                return;
            }
            if (index >= depthList.Count && depthList.Count > 0)
            {
                index = depthList.Count - 1;
            }
            // cellArray can be shorter than depthList, so the index is checked against it as well.
            if (cellArray.Count <= index)
            {
                return;
            }
            DepthCellStruct cellStruct = cellArray[index];

            //回波强度
            ToolTipData dataecho = new ToolTipData();
            dataecho.Name = Resources.strEcho;
            // The label is based on the echo name by default and switched for velocity or
            // correlation.
            switch (curDataType)
            {
                case DataType.SpeedData:
                    dataecho.Name = Resources.strFlowRate;
                    break;
                case DataType.CorrData:
                    dataecho.Name = Resources.strRelevance;
                    break;
            }
            dataecho.Name = dataecho.Name + " " + Resources.strDepth;
            // The depth is shown with two decimals, in the current length unit.
            dataecho.Data = Convert.ToSingle(depthList[index]).ToString("0.00");
            dataecho.Unit = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit);
            plotViewer1.ToolMsgList.Add(dataecho);
            //采集波束
            ToolTipData tips = new ToolTipData();
            tips.Name = Resources.strBeam1;
            // Beam values are shown as stored, so invalid markers appear as their raw numbers.
            tips.Data = cellStruct.Cell1.ToString();
            plotViewer1.ToolMsgList.Add(tips);

            ToolTipData beamB = new ToolTipData();
            beamB.Name = Resources.strBeam2;
            beamB.Data = cellStruct.Cell2.ToString();
            plotViewer1.ToolMsgList.Add(beamB);

            ToolTipData beamC = new ToolTipData();
            beamC.Name = Resources.strBeam3;
            beamC.Data = cellStruct.Cell3.ToString();
            plotViewer1.ToolMsgList.Add(beamC);
            //显示额外波束
            ToolTipData beamD = new ToolTipData();
            beamD.Name = Resources.strBeam4;
            beamD.Data = cellStruct.Cell4.ToString();
            plotViewer1.ToolMsgList.Add(beamD);
        }



        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Wheel input on the form is passed to the plot viewer.
            plotViewer1.MouseWheelFunc(e);
        }
        #endregion

        #region Display
        /// <summary>
        /// ECHO显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tslEcho_Click(object sender, EventArgs e)
        {
            // Sets the type and redraws from the cached info; the menu checks are updated inside
            // DisplayData.
            curDataType = DataType.EchoData;
            if (iflowInfo != null)
            {
                DisplayData(iflowInfo);
            }
        }

        /// <summary>
        /// 刷新显示
        /// </summary>
        private void ChangeUnitLabelInfos()
        {

            // Re-runs the info handler on the UI thread with the cached info so depths and
            // velocities are converted to the new units. If surveyLine is null, the sender check
            // fails and nothing is redrawn.
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((o, e) =>
                {
                    if (iflowInfo != null)
                    {
                        SurveyLine_OnCurIflowInfoChange(surveyLine, iflowInfo);
                    }
                }));
            }
        }

        /// <summary>
        /// 增益显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tslCorr_Click(object sender, EventArgs e)
        {
            curDataType = DataType.CorrData;
            if (iflowInfo != null)
            {
                DisplayData(iflowInfo);
            }
        }

        /// <summary>
        /// 速度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tslBeamSpeed_Click(object sender, EventArgs e)
        {
            curDataType = DataType.SpeedData;
            if (iflowInfo != null)
            {
                DisplayData(iflowInfo);
            }
        }

        #endregion





        private void plotViewer1_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the right button opens the data-type menu, at the screen position of the
            // cursor.
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((o, a) => cmsDataType.Show(Control.MousePosition.X, Control.MousePosition.Y)));
                return;
            }
            cmsDataType.Show(Control.MousePosition.X, Control.MousePosition.Y);
        }

        /// <summary>
        /// 属性设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmProperty_Click(object sender, EventArgs e)
        {
            // Copies the viewer's current ranges and gradation colours into curProperty. The modal
            // dialog then receives both the current and the original ranges, and its changes come
            // back through Update.
            curProperty.MinY = plotViewer1.MinY;
            curProperty.MaxY = plotViewer1.MaxY;
            curProperty.MinX = plotViewer1.MinX;
            curProperty.MaxX = plotViewer1.MaxX;
            curProperty.MinData = plotViewer1.GradationData.MinColor;
            curProperty.MaxData = plotViewer1.GradationData.MaxColor;
            property = new PropertyForm(curProperty, oriProperty, ImageCategory.Profile);
            property.Updatedata += new PropertyForm.UpdadeData(Update);
            property.ShowDialog();
        }

        /// <summary>
        /// Adopts the dialog's property objects. Only X-axis and Y-axis operations change the plot,
        /// and check is passed on as the restore flag.
        /// </summary>
        private void Update(Operation operation, PropertyData cur, PropertyData ori, bool check)
        {
            curProperty = cur;
            oriProperty = ori;
            switch (operation)
            {
                case Operation.Xaxis:
                    ChangeXRange(curProperty.MinX, curProperty.MaxX, check);
                    break;
                case Operation.Yaxis:
                    ChangeDepth(curProperty.MinY, curProperty.MaxY, check);
                    break;
            }
        }

        private void ChangeXRange(float start, float end, bool recover)
        {
            // When recover is true, the original range is shown and later draws keep the computed
            // range. When false, the requested range is shown and reapplied on every redraw.
            // curProperty keeps the request either way.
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
            // Same rule as ChangeXRange, applied to the depth axis with isDepth.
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
        /// 恢复至原始属性
        /// </summary>
        private void PlotViewer1_DoubleClickMsg()
        {

            // Shows the original ranges without clearing isX or isDepth, so an active override is
            // reapplied on the next DisplayData.
            plotViewer1.MinX = oriProperty.MinX;
            plotViewer1.MinY = oriProperty.MinY;
            plotViewer1.MaxY = oriProperty.MaxY;
            plotViewer1.MaxX = oriProperty.MaxX;
        }
        private void tsmiBtmFilter_Click(object sender, EventArgs e)
        {
            // Flips the check state and copies it to the flag; the filter takes effect on the next
            // DisplayData, not immediately.
            if ( tsmiBtmFilter.Checked)
            {
                tsmiBtmFilter.Checked= false;
            }
            else
            {
                tsmiBtmFilter.Checked = true;
            }
            IsBtmFilter = tsmiBtmFilter.Checked;
        }
      
        private void FVerticalProfileForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaches from the line, the unit-change event and the viewer events so that a closed
            // form gets no more callbacks.
            if (surveyLine != null)
            {

                surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
                surveyLine.OnVerticalDataChange -= SurveyLine_OnCurVerticalInfoChange;
            }
            IFlowSys.IFowTask.OnUnitTypeChange -= ChangeUnitLabelInfos;
            plotViewer1.ToolTipMsg -= MouseMoveTooltipMsg;
            plotViewer1.DoubleClickMsg -= PlotViewer1_DoubleClickMsg;
        }
    }

}
