/*
 * Draws a flow-velocity contour for a survey line, with one column per ping and one colored
 * rectangle per valid depth cell, filled by that cell's velocity in the current unit. When the
 * survey line reports new data, SurveyLine_OnCurDataChange clamps the cell range and calls GetCell
 * for each ping in the visible window to rebuild histogramData. It stores the computed axis and
 * color ranges in oriProperty as defaults, then lets curProperty override them where the isColor,
 * isX or isY flag is false, and hands the data to plotViewer1 on the UI thread. The property
 * dialog reports back through Update, which sets those flags and ranges and may trigger a rebuild.
 * Tooltips find the cell under the mouse in histogramData, and a change of unit system rebuilds
 * the whole plot.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using solviRio.Properties;

using FSurvey.Controls.MDIChild;

using iHCollector.DataStruct;
using iHCollector.Functions;

using FCollector.Controls;
using FCollector.Functions;
using FSurvey.Controls;
using iHCollector.Controls;
using WeifenLuo.WinFormsUI.Docking;

namespace solviRio
{
    public class SpeedContourForm : BaseGraphViewer
    {
        #region  字段和属性

        /// <summary>
        /// Survey line whose change event is hooked; replaced only through SetSurveyLine, and its
        /// startIndex/endIndex bound the window when the record list exceeds the cache limit.
        /// </summary>
        private HSurveyLine surveyLine;
        private DisplayHistogramData histogramData = new DisplayHistogramData();  //直方图数据
        /// <summary>
        /// pdData, data, cell and rect are scratch values overwritten by GetCell for every ping and
        /// cell; they hold nothing between rebuilds.
        /// </summary>
        private HPD0Info pdData = new HPD0Info();
        private HResultData data = new HResultData();

        private CellInfo cell = new CellInfo();
        private SizeF rect;
        
        /// <summary>
        /// Also serves as the exclusive end of the ping loop and becomes the X-axis maximum.
        /// </summary>
        private int count;        //剖面一周期数
        /// <summary>
        /// One-based inclusive cell range, clamped to 1..distList.Length on each rebuild; GetCell
        /// reads array indices startcell-1 through endcell-1.
        /// </summary>
        private int startcell;
        private int endcell;
        /// <summary>
        /// Cell distances from the current record, in stored units; every user converts them to the
        /// display length unit.
        /// </summary>
        private float[] distList;
        /// <summary>
        /// Called without a null check when the docked form becomes hidden, so the owner must
        /// assign it first.
        /// </summary>
        public MethodInvoker ChangeMenuView;
        /// <summary>
        /// Last survey line received through the change event; the tooltip and MoveCursor read from
        /// it.
        /// </summary>
        private iHCollector.Controls.HSurveyLine line;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip cmsProperty;
        private System.Windows.Forms.ToolStripMenuItem tsmProperty;


        #region 显示属性

        PropertyForm property;
        /// <summary>
        /// oriProperty holds the ranges computed on the latest rebuild and acts as the "recover"
        /// default; curProperty holds the values the user entered in the property dialog.
        /// </summary>
        PropertyData oriProperty = new PropertyData();
        PropertyData curProperty = new PropertyData();

        /// <summary>
        /// A true flag means that axis or the color scale follows the computed defaults; a false
        /// flag makes every rebuild reapply the matching curProperty values.
        /// </summary>
        bool isColor = true, isX = true, isY = true;// 可通过2次右键 使以下显示不遵循恢复默认的值。
        #endregion

        #endregion

        #region  构造函数

        /// <summary>
        /// Both handlers hooked here are removed again in SpeedContourForm_FormClosing.
        /// </summary>
        public SpeedContourForm()
        {
            InitializeComponent();
            this.plotViewer1.ToolTipMsg += PlotViewer1_ToolTipMsg;
            iHCollector.DataStruct.iHFlowSys.OnUnitTypeChange += ChangeUnitLabelInfos;
        }   

        #endregion

        #region 与m_hFLowRecordList的绑定与解绑定以及更新响应

        /// <summary>
        /// Unhooks the previous line before hooking the new one so one line never drives this form
        /// twice; passing null unhooks the old line but leaves it in surveyLine.
        /// </summary>
        public void SetSurveyLine(HSurveyLine line)
        {
            if (surveyLine != null)
            {
                surveyLine.OnCurHflowInfoChange -= new Action<object>(SurveyLine_OnCurDataChange);
            }
            if (line != null)
            {
                this.surveyLine = line;
                surveyLine.OnCurHflowInfoChange += new Action<object>(SurveyLine_OnCurDataChange);
            }
        }
        /// <summary>
        /// Chains to the parameterless constructor so the designer controls and tooltip handler
        /// exist before the line is attached.
        /// </summary>
        public SpeedContourForm(HSurveyLine line) : this()
        {
            SetSurveyLine(line);
        }

        private void SurveyLine_OnCurDataChange(object obj)
        {
            // Marshals to the UI thread synchronously, so every plot update below runs on the UI
            // thread.
            if (InvokeRequired)
            {
                this.Invoke(new Action<object>(SurveyLine_OnCurDataChange), obj);
                return;
            }
            line = obj as HSurveyLine;
            if (line == null)
            {
                return;
            }
            int firstIndex = 0;

            // In Fix status only the cursor follows the current ping; IsMove stays true unless the
            // cache window shifts, and then the method repaints and returns without rebuilding.
            if (FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Fix)
            {
                plotViewer1.CurserPoint = new PointF(line.CurHflowInfo.CurHResultData.PingNum, 0);
                plotViewer1.IsMove = true;
            }
            else
            {
                plotViewer1.IsMove = false;
            }

            count = line.HFlowRecordList.Count;
            // With no records the previous plot is left as it was.
            if (count == 0)
            {
                return;
            }

            //超出缓存上限时只显示缓存范围内的数据
            if (surveyLine.HFlowRecordList.Count > iHFlowWareSetting.CacheMaxPingSum)
            {
                // Only the cached window is drawn; count becomes the exclusive end. Example:
                // startIndex 200 and endIndex 699 give pings 200..699 and an X range of 200..700.
                // A window that differs from the stored defaults forces a rebuild even in Fix
                // status.
                count = surveyLine.endIndex + 1;
                firstIndex = surveyLine.startIndex;
                if (firstIndex != oriProperty.MinX || count != oriProperty.MaxX)
                {
                    plotViewer1.IsMove = false;
                }
            }

            if (plotViewer1.IsMove)
            {
                if (IsHandleCreated)
                {
                    // Repaint only; the existing histogram data is kept.
                    this.Invoke(new EventHandler(InvalidatePlot));
                }
                else
                {
                    plotViewer1.InvalidateViewer();
                }
                return;
            }

            distList = line.CurHflowInfo.DistanceList.ToArray();

            // An invalid ADCP depth is shown as 0.
            float adcpDepth = line.BackParam.ZADCP;
            if (FMath.IsValid(adcpDepth))
            {
                adcpDepth = (float)iHFlowUnit.ChangeLengthUnit(adcpDepth, iHFlowSys.CurUnit.Lengthunit);
            }
            else
            {
                adcpDepth = 0;
            }
            plotViewer1.DADCP = adcpDepth;
            // The deepest cell distance sets the bottom of the depth axis; the X values set here
            // are temporary and are replaced after the cells are built.
            plotViewer1.MaxY = (float)iHFlowUnit.ChangeLengthUnit(distList[distList.Length - 1], iHFlowSys.CurUnit.Lengthunit);
            plotViewer1.MinX = 0;
            plotViewer1.MaxX = 0;
            plotViewer1.MinY = 0;

            // Example: StartCell 0 and EndCell 40 with 30 distances are clamped to cells 1..30.
            startcell = line.BackParam.StartCell;
            endcell = line.BackParam.EndCell;
            if (startcell < 1)
            {
                startcell = 1;
            }
            if (endcell > distList.Length)
            {
                endcell = distList.Length;
            }

            // In Preview and QuickSurvey only the newest record is added, and histogramData is not
            // reset, so cells pile up across events; other statuses rebuild the whole window from
            // a fresh object.
            if (FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Preview
                || FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.QuickSurvey)
            {
                GetCell(line.CurHflowInfo, line.HFlowRecordList.Count - 1);
            }
            else
            {
                histogramData = new DisplayHistogramData();
                //限制横坐标截取的范围，横坐标显示从start点开始
                for (int i = firstIndex; i < count; i++)
                {
                    // If the record list is shorter than the window end, the loop stops there and
                    // count shrinks so the X range matches the data.
                    if (i == line.HFlowRecordList.Count)
                    {
                        count = line.HFlowRecordList.Count;
                        break;
                    }
                    GetCell(line.HFlowRecordList[i], i);
                }
            }

            // The previous defaults are kept so a change of X range can be detected after the
            // rebuild.
            float oldMinX = oriProperty.MinX;
            float oldMaxX = oriProperty.MaxX;
            plotViewer1.MinX = firstIndex;
            plotViewer1.MaxX = count;
            plotViewer1.CoordMode = FCollector.Controls.CoordModeType.ANGLE;

            // The defaults are refreshed from the computed values on every rebuild; this is what
            // "recover" in the property dialog restores.
            oriProperty.MinX = plotViewer1.MinX;
            oriProperty.MaxX = plotViewer1.MaxX;
            oriProperty.MinY = plotViewer1.MinY;
            oriProperty.MaxY = plotViewer1.MaxY;
            // GetCell widened these color bounds cell by cell during the rebuild.
            oriProperty.MinData = histogramData.Gradientcolor.MinColor;
            oriProperty.MaxData = histogramData.Gradientcolor.MaxColor;

            if (isColor)
            {
                histogramData.Gradientcolor.MaxColor = oriProperty.MaxData;
                histogramData.Gradientcolor.MinColor = oriProperty.MinData;
            }
            else
            {
                histogramData.Gradientcolor.MaxColor = curProperty.MaxData;
                histogramData.Gradientcolor.MinColor = curProperty.MinData;
            }

            if (!isX)
            {
                plotViewer1.MaxX = curProperty.MaxX;
                plotViewer1.MinX = curProperty.MinX;
            }

            if (!isY)
            {
                plotViewer1.MaxY = curProperty.MaxY;
                plotViewer1.MinY = curProperty.MinY;
            }

            // Once a handle exists the data goes through Invoke; before that the control is set
            // directly.
            if (IsHandleCreated)
            {
                this.Invoke(new EventHandler(SetPlotData));
            }
            else
            {
                plotViewer1.SetDisplayData(histogramData);
            }

            // When the X range moved, the cursor jumps to the current ping and the plot repaints.
            if (plotViewer1.MinX != oldMinX || plotViewer1.MaxX != oldMaxX)
            {
                if (IsHandleCreated)
                {
                    this.Invoke(new EventHandler(MoveCursor));
                }
                else
                {
                    plotViewer1.CurserPoint = new PointF(line.CurHflowInfo.CurHResultData.PingNum, 0);
                    plotViewer1.IsMove = true;
                    plotViewer1.InvalidateViewer();
                }
            }
            // Reset so the next event rebuilds, unless Fix status sets IsMove again.
            plotViewer1.IsMove = false;
        }

        //内部函数待封装，责任分离
        private void GetCell(HFlowInfo flowInfo, int pingIndex)
        {
            // Adds one ping's cells at column pingIndex: each valid velocity becomes a rectangle 1
            // wide and one layer thick, whose Y is the top edge (distance minus half the
            // thickness, rounded to 3 decimals). Example: distance 2.5 with thickness 0.5 gives Y
            // 2.25, spanning 2.25 to 2.75. Invalid velocities add no cell and leave a gap.
            float value;
            float thickness;
            data = flowInfo.CurHResultData;
            pdData = flowInfo.OriPD0Data;
            // A record with no velocity array adds no cells.
            if (data.AllVelData == null || data.AllVelData.Length == 0)
            {
                return;
            }
            // AllVelData is indexed up to endcell-1, so it is expected to hold at least endcell
            // entries.
            for (int e = startcell - 1; e < endcell; e++)
            {
                value = data.AllVelData[e].Vel;
                if (!FMath.IsValid(value))
                {
                    continue;
                }
                value = (float)iHFlowUnit.ChangeVelocityUnit(value, iHFlowSys.CurUnit.Velocityunit);
                cell = new CellInfo();
                cell.X = pingIndex;
                cell.FillData = value;

                //单元格深度
                value = distList[e];
                value = (float)iHFlowUnit.ChangeLengthUnit(value, iHFlowSys.CurUnit.Lengthunit);
                thickness = pdData.FixedLeader.WaterLayerThickness;
                thickness = (float)iHFlowUnit.ChangeLengthUnit(thickness, iHFlowSys.CurUnit.Lengthunit);
                // The tooltip rebuilds this exact rounded value to find the cell's velocity index,
                // so both must keep the same conversion and rounding.
                cell.Y = float.Parse((value - thickness / 2f).ToString("f3"));
                rect = new SizeF(1f, thickness);
                cell.RectSize = rect;
                histogramData.AddData(cell);

                // The color scale grows with each cell, rounded to 3 decimals.
                histogramData.Gradientcolor.MaxColor = (float)Math.Round(Math.Max(histogramData.Gradientcolor.MaxColor, cell.FillData), 3);
                histogramData.Gradientcolor.MinColor = (float)Math.Round(Math.Min(histogramData.Gradientcolor.MinColor, cell.FillData), 3);
            }
        }

        private void PlotViewer1_DownMsg(int index)
        {
            // The ping already shown is skipped; PingNum is one-based, so its index is PingNum-1.
            if (index < 0) return;
            else if (index >= surveyLine.HFlowRecordList.Count) return;
            else if (index == surveyLine.CurHflowInfo.CurHResultData.PingNum - 1) return;
            surveyLine.m_CurIndex = index;
            surveyLine.RefreshInterface();
        }
        /// <summary>
        /// 显示当前事件的数据标记
        /// </summary>
        /// <param name="position"></param>
        private void PlotViewer1_ToolTipMsg(PointF position)
        {
            try
            {
                // The list is reset first, so every early return leaves an empty or partial
                // tooltip rather than a stale one.
                plotViewer1.ToolMsgList = new List<ToolTipData>();

                if (position.X == -1 || position.Y == -1)
                {
                    return;
                }
                if (line == null || line.HFlowRecordList.Count == 0)
                {
                    return;
                }

                // X is truncated to a ping index and clamped to the record list; for example X
                // 12.7 gives index 12, shown as ping 13.
                int index = (int)position.X;
                if (index >= line.HFlowRecordList.Count)
                {
                    index = line.HFlowRecordList.Count - 1;
                }
                if (index < 0)
                {
                    index = 0;
                }

                HResultData resultData = (HResultData)line.HFlowRecordList[index].CurHResultData.Clone();
                // The layer thickness is converted only when valid; it is used for half-cell
                // offsets below.
                float ws = line.HFlowRecordList[index].OriPD0Data.FixedLeader.WaterLayerThickness;
                if (FMath.IsValid(ws))
                {
                    ws = (float)iHFlowUnit.ChangeLengthUnit(ws, iHFlowSys.CurUnit.Lengthunit);
                }

                var datas = histogramData.SingleData.Where(t => t.X == index).ToList();
                if (datas.Count > 0)
                {
                    // Picks the cell whose span from top edge Y to Y plus height contains the
                    // mouse depth.
                    var singleCell = datas.Where(t => t.Y <= position.Y && position.Y <= t.Y + t.RectSize.Height).ToList();
                    if (singleCell.Count <= 0)
                    {
                        return;
                    }
                    // This is the velocity index of the matched cell, found by rebuilding each
                    // cell's top edge the same way GetCell does.
                    float cellThickness = (float)iHFlowUnit.ChangeLengthUnit(line.HFlowRecordList[index].OriPD0Data.FixedLeader.WaterLayerThickness, iHFlowSys.CurUnit.Lengthunit);
                    int cellIndex = Array.FindIndex(distList, d => float.Parse(((float)iHFlowUnit.ChangeLengthUnit(d, iHFlowSys.CurUnit.Lengthunit) - cellThickness / 2f).ToString("f3")) == singleCell[0].Y);

                    ToolTipData pingTip = new ToolTipData();
                    pingTip.Name = Resources.StrPingNum;
                    pingTip.Data = (index + 1).ToString();
                    plotViewer1.ToolMsgList.Add(pingTip);

                    ToolTipData distTip = new ToolTipData();
                    distTip.Name = Resources.strDistStart;
                    // Top edge plus half the thickness gives the cell center; for example 2.25 +
                    // 0.25 = 2.5.
                    distTip.Data = Convert.ToSingle(singleCell[0].Y + 0.5 * ws) + "";
                    distTip.Unit = iHCollector.Functions.UnitSystem.GetUnitName(iHFlowSys.CurUnit.Lengthunit);
                    plotViewer1.ToolMsgList.Add(distTip);

                    ToolTipData speedTip = new ToolTipData();
                    speedTip.Name = Resources.strFlowRate;
                    // Invalid values are shown as the bad-data text with no unit.
                    speedTip.Data = FMath.IsValid(singleCell[0].FillData) ? Math.Round(singleCell[0].FillData, 3).ToString() : Resources.strBadData;
                    speedTip.Unit = FMath.IsValid(singleCell[0].FillData) ? iHCollector.Functions.UnitSystem.GetUnitName(iHFlowSys.CurUnit.Velocityunit) : "";
                    plotViewer1.ToolMsgList.Add(speedTip);

                    ToolTipData directionTip = new ToolTipData();
                    directionTip.Name = Resources.strFlowDirection;
                    float angle = resultData.AllVelData[cellIndex].VelAngle;
                    directionTip.Data = FMath.IsValid(angle) ? Math.Round(angle, 2).ToString() : Resources.strBadData;
                    directionTip.Unit = FMath.IsValid(angle) ? Resources.strBadData : "";
                    plotViewer1.ToolMsgList.Add(directionTip);
                }
                else
                {
                    // This column has no cells, so the tooltip shows the ping, the nearest cell
                    // distance and bad-data text for speed and direction.
                    ToolTipData pingTip = new ToolTipData();
                    pingTip.Name = Resources.StrPingNum;
                    pingTip.Data = (index + 1).ToString();
                    plotViewer1.ToolMsgList.Add(pingTip);

                    ToolTipData depthTip = new ToolTipData();
                    depthTip.Name = Resources.StringWaterDepth;
                    float[] distances = line.CurHflowInfo.DistanceList.ToArray();
                    if (distances == null)
                    {
                        depthTip.Data = Resources.strBadData;
                    }
                    else
                    {
                        // Keeps distances within half a layer of the mouse depth; for example with
                        // ws 0.5 and Y 2.4, distances from 2.15 to 2.65 match.
                        float[] matched = distances.Where(t => t <= position.Y + 0.5 * ws && position.Y <= t + 0.5 * ws).ToArray();
                        if (matched.Length == 0)
                        {
                            // With no match only the ping entry stays in the list.
                            return;
                        }
                        float depth = matched[0];
                        if (FMath.IsValid(depth))
                        {
                            depth = (float)iHFlowUnit.ChangeLengthUnit(depth, iHFlowSys.CurUnit.Lengthunit);
                        }
                        depthTip.Data = Convert.ToSingle(depth) + "";
                    }
                    depthTip.Unit = iHCollector.Functions.UnitSystem.GetUnitName(iHFlowSys.CurUnit.Lengthunit);
                    plotViewer1.ToolMsgList.Add(depthTip);

                    //如果Count==0的话说明鼠标不在数据范围内
                    ToolTipData speedTip = new ToolTipData();
                    speedTip.Name = Resources.strFlowRate;
                    speedTip.Data = Resources.strBadData;
                    speedTip.Unit = "";
                    plotViewer1.ToolMsgList.Add(speedTip);

                    ToolTipData directionTip = new ToolTipData();
                    directionTip.Name = Resources.strFlowDirection;
                    directionTip.Data = Resources.strBadData;
                    directionTip.Unit = "";
                    plotViewer1.ToolMsgList.Add(directionTip);
                }
            }
            catch
            {
            }
        }

        private void PlotViewer1_DoubleClickMsg()
        {
            // Restores all four axis limits to the defaults computed on the last rebuild.
            plotViewer1.MaxX = oriProperty.MaxX;
            plotViewer1.MinX = oriProperty.MinX;
            plotViewer1.MinY = oriProperty.MinY;
            plotViewer1.MaxY = oriProperty.MaxY;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // The wheel is passed to the plot control instead of the base form's handling.
            plotViewer1.MouseWheelFunc(e);
        }
        #endregion

        #region 测量状态变化

        private void IFowTask_OnSurveyStatusChange(SurveyStatusType obj)
        {
            // Check and Fix let the cursor follow the current ping; the cursor is hidden in
            // Preview, QuickSurvey and Stop.
            if (obj == SurveyStatusType.Check)
            {
                plotViewer1.IsMove = true;
            }
            if (obj == SurveyStatusType.Fix)
            {
                plotViewer1.IsMove = true;
            }
            if (obj == SurveyStatusType.Preview || obj == SurveyStatusType.QuickSurvey || obj == SurveyStatusType.Stop)
            {
                plotViewer1.IsCursor = false;
            }
            else
            {
                plotViewer1.IsCursor = true;
            }
        }

        #endregion

        #region 内部工具

        private void SpeedContourForm_DockStateChanged(object sender, EventArgs e)
        {
            // HideOnClose is set, so closing the docked form hides it, and the owner is told
            // through ChangeMenuView.
            if (IsHidden)
            {
                ChangeMenuView();
            }
        }

        #endregion

        #region 属性栏设置
        /// <summary>
        /// Receives the dialog's results: both property objects are replaced with the dialog's,
        /// then one axis or the color scale is changed, and check becomes that item's recover flag.
        /// </summary>
        private void Update(Operation operation, PropertyData cur, PropertyData ori, bool check)
        {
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
                case Operation.Gradation:
                    ChangeColor(curProperty.MinData, curProperty.MaxData, check);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Color limits only take effect during a rebuild, so the handler is rerun with the last
        /// received line; before any data has arrived only the values are stored.
        /// </summary>
        private void ChangeColor(float min, float max, bool recover)
        {
            curProperty.MinData = min;
            curProperty.MaxData = max;
            isColor = recover;
            if (line != null)
            {
                SurveyLine_OnCurDataChange(line);
            }
        }

        /// <summary>
        /// The X range is applied at once; the stored flag makes later rebuilds keep it.
        /// </summary>
        private void ChangeXRange(float left, float right, bool recover)
        {
            isX = recover;
            curProperty.MinX = left;
            curProperty.MaxX = right;
            if (isX == true)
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
        /// <summary>
        /// Same as ChangeXRange for the depth axis, where top is MinY and bottom is MaxY.
        /// </summary>
        private void ChangeDepth(float top, float bottom, bool recover)
        {
            isY = recover;
            curProperty.MinY = top;
            curProperty.MaxY = bottom;
            if (isY == true)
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
        //设置属性
        private void tsmProperty_Click(object sender, EventArgs e)
        {
            // Copies the on-screen ranges into curProperty so the modal dialog opens with what is
            // currently shown; each click creates a new dialog and hooks Update to it.
            curProperty.MinY = plotViewer1.MinY;
            curProperty.MaxY = plotViewer1.MaxY;
            curProperty.MinX = plotViewer1.MinX;
            curProperty.MaxX = plotViewer1.MaxX;
            curProperty.MinData = histogramData.Gradientcolor.MinColor;
            curProperty.MaxData = histogramData.Gradientcolor.MaxColor;
            property = new PropertyForm(curProperty, oriProperty, ImageCategory.SpeedContour);
            property.Updatedata += new PropertyForm.UpdadeData(Update);
            property.ShowDialog();
        }

        private void plotViewer1_MouseDown(object sender, MouseEventArgs e)
        {
            // In Fix status the right-click property menu is not offered.
            if (FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Fix)
            {
                return;
            }
            if (e.Button == MouseButtons.Right)
            {
                // The menu opens at the screen position of the mouse.
                cmsProperty.Show(MousePosition.X, MousePosition.Y);//添加右键菜单
            }
        }
        #endregion

        #region  窗口关闭时销毁函数

        private void SpeedContourForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaches every handler so the survey line and the global unit event stop reaching
            // this form.
            if (surveyLine != null)
            {
                surveyLine.OnCurHflowInfoChange -= SurveyLine_OnCurDataChange;
            }
            this.plotViewer1.DownMsg -= PlotViewer1_DownMsg;
            this.plotViewer1.ToolTipMsg -= PlotViewer1_ToolTipMsg;
            plotViewer1.DoubleClickMsg -= PlotViewer1_DoubleClickMsg;
            iHCollector.DataStruct.iHFlowSys.OnUnitTypeChange -= ChangeUnitLabelInfos;
        }
        private void ChangeUnitLabelInfos()
        {
            // Without a handle the unit change is ignored, and the next data event picks up the
            // new unit.
            if (IsHandleCreated)
            {
                this.Invoke(new EventHandler(RefreshSurveyLine));
            }
        }

        #endregion

        #region 范围的取值

        /// <summary>
        /// These helpers use the EventHandler signature so they can be passed to Invoke.
        /// </summary>
        private void InvalidatePlot(object sender, EventArgs e)
        {
            plotViewer1.InvalidateViewer();
        }

        private void SetPlotData(object sender, EventArgs e)
        {
            plotViewer1.SetDisplayData(histogramData);
        }

        private void MoveCursor(object sender, EventArgs e)
        {
            // The cursor is placed at the current ping number of the last received line.
            plotViewer1.CurserPoint = new PointF(line.CurHflowInfo.CurHResultData.PingNum, 0);
            plotViewer1.IsMove = true;
            plotViewer1.InvalidateViewer();
        }

        private void RefreshSurveyLine(object sender, EventArgs e)
        {
            // Rebuilds from surveyLine so all cells and axes are converted to the new unit.
            if (surveyLine == null)
            {
                return;
            }
            SurveyLine_OnCurDataChange(surveyLine);
        }

        #endregion

        #region VS自动生成代码

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns the context menu.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: gradient fill, cursor, tooltips, right-hand depth ruler and select mode
        /// for the plot; the form's name comes from the localized resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpeedContourForm));
            this.cmsProperty = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmProperty = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.plotViewer1)).BeginInit();
            this.cmsProperty.SuspendLayout();
            this.SuspendLayout();

            this.cmsProperty.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmProperty});
            this.cmsProperty.Name = "cmsProperty";
            resources.ApplyResources(this.cmsProperty, "cmsProperty");
            // 
            // tsmProperty
            // 
            this.tsmProperty.Name = "tsmProperty";
            resources.ApplyResources(this.tsmProperty, "tsmProperty");
            this.tsmProperty.Click += new System.EventHandler(this.tsmProperty_Click);
            // 
            // plotViewer1
            // 
            resources.ApplyResources(this.plotViewer1, "plotViewer1");

            this.plotViewer1.IsGradation = true;
            this.plotViewer1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.plotViewer1_MouseDown);
            this.plotViewer1.CoordMode = FCollector.Controls.CoordModeType.ANGLE;

            this.plotViewer1.IsCursor = true;
            this.plotViewer1.IsToolTip = true;

            this.plotViewer1.VRulerDisplay = FCollector.Controls.VRulerType.Right;
            this.plotViewer1.HRulerDisplay = FCollector.Controls.HRulerType.Strip;

            this.plotViewer1.HRulerFormat = $"0.0";
            this.plotViewer1.VRulerFormat = $"0.0";

            this.plotViewer1.OperationMode = FCollector.Controls.OperationModeType.Select;

            this.plotViewer1.MergeViewer = ((System.Drawing.Bitmap)(resources.GetObject("plotViewer1.MergeViewer")));

            this.plotViewer1.VScale = 23.9f;
            this.plotViewer1.HScale = 49.6f;
            // 
            // SpeedContourForm
            //
            resources.ApplyResources(this, "$this");
            this.ShowIcon = false;

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.DockStateChanged += new System.EventHandler(this.SpeedContourForm_DockStateChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SpeedContourForm_FormClosing);
            this.HideOnClose = true;
            this.Name = Resources.StrFlowVelocityContour;
            this.Controls.SetChildIndex(this.plotViewer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.plotViewer1)).EndInit();
            this.cmsProperty.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
