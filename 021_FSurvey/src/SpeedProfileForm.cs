/*
 * Draws a vertical speed profile for the selected ensemble of a survey line: depth runs down the
 * vertical axis, and cell water velocity and mean water velocity run along the horizontal axis,
 * with a horizontal surface line added. Callers pass a line to CurrentLineChange or
 * ResetFormToInitState. The form then subscribes to that line's OnCurIflowInfoChange event. Each
 * event rebuilds the depth and velocity lists in the current units on a worker task, then hands
 * line data to plotViewer1 on the UI thread. A draw counter discards a draw that a newer one has
 * overtaken, and a lock guards the shared lists. Axis ranges are kept twice, once derived from the
 * data and once set in the property dialog, and the isX/isY flags choose which of the two each
 * redraw applies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using FCollector.Functions;
using FCollector.DataStruct;
using WeifenLuo.WinFormsUI.Docking;
using System.Drawing;
using System.Drawing.Drawing2D;
using FSurvey.Controls.MDIChild;
using FCollector.Controls;

namespace FSurvey
{
    /// <summary>
    /// 流速剖面图界面
    /// </summary>
    public partial class SpeedProfileForm : FCollector.Controls.BaseGraphViewer
    {
        //流量数据
        FSurveyLine surveyLine;
        //绘图数据
        List<DisplayBaseData> dataList;
        //水面线数据
        List<PointF> pointLine;
        //垂线流速数据
        List<PointF> currentVel;
        //平均流速数据
        List<PointF> averageVel;
        //深度数据
        List<float> depthList;

        //各根垂线颜色
        private Color[] echoColor = new Color[]{
             Color.Red,
             Color.Blue,
             Color.Green,
             Color.Yellow
        };

        //自动关闭时的处理
        public MethodInvoker ChangeMenuView;

        //锁对象
        private Object locker;
        //绘制序号
        private int drawVersion;

        //属性界面
        PropertyForm property = null;
        /// <summary>
        /// Axis ranges derived from the data on each redraw. A double-click or an axis reset in the
        /// property dialog restores them.
        /// </summary>
        PropertyData oriProperty;
        /// <summary>
        /// Axis ranges typed into the property dialog. They are applied on redraw only while the
        /// matching isX or isY flag is false.
        /// </summary>
        PropertyData curProperty;
        //更新设置标志
        bool isY = true;
        /// <summary>
        /// isX and isY are true while an axis follows the data and false once the user fixes that
        /// axis. Loading a line from a different file sets both back to true.
        /// </summary>
        bool isX = true;

        /// <summary>
        /// Holds a clone of the previously shown line. The redraw compares its FileName with the
        /// new line's to decide whether user-set ranges should be dropped.
        /// </summary>
        FSurveyLine oldline;
        public SpeedProfileForm()
        {
            InitializeComponent();
            pointLine = new List<PointF>();
            dataList = new List<DisplayBaseData>();
            depthList = new List<float>();
            currentVel = new List<PointF>();
            averageVel = new List<PointF>();
            locker = new Object();
            oriProperty = new PropertyData();
            curProperty = new PropertyData();
            // Changing the unit system redraws the current line in the new units through
            // ChangeUnitLabelInfos.
            IFlowSys.IFowTask.OnUnitTypeChange += ChangeUnitLabelInfos;
            if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.OffLine)
            {
                this.Icon = ResourceLibrary.Properties.Resource.SLHydroFlow;
            }
        }

        /// <summary>
        /// 改变选中的流段数据
        /// </summary>
        /// <param name="line"></param>
        public void CurrentLineChange(FSurveyLine line)
        {
            // A null line is ignored, so the previous line stays subscribed and drawn.
            if (line == null)
            {
                return;
            }
            if (surveyLine != null)
            {
                // The clone is taken before the handler is detached. The redraw below then sees
                // the old file name when it checks whether the file changed.
                oldline = surveyLine.Clone();
                surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
            }
            surveyLine = line;
            surveyLine.OnCurIflowInfoChange += SurveyLine_OnCurIflowInfoChange;
            // Draws the new line at once instead of waiting for its next event.
            SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
        }

        /// <summary>
        /// 更新单位重置界面
        /// </summary>
        private void ChangeUnitLabelInfos()
        {
            // The unit event may be raised off the UI thread, so the redraw is marshalled. Before
            // the handle exists nothing is drawn.
            if (IsHandleCreated)
                Invoke(new EventHandler(RefreshCurrentLine));
        }

        /// <summary>
        /// 按当前单位重新绘制当前流段数据
        /// </summary>
        private void RefreshCurrentLine(object sender, EventArgs e)
        {
            if (surveyLine != null)
            {
                SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
            }
        }

        /// <summary>
        /// This is async void, so callers do not wait for the draw. Work up to the first await runs
        /// on the caller's thread, and the rest resumes after the worker task finishes.
        /// </summary>
        private async void SurveyLine_OnCurIflowInfoChange(object sender, iFlowInfo flowInfo)
        {
            if(!(sender is FSurveyLine))
            {
                return;
            }
            if (flowInfo == null)
            {
                return;
            }
            // This local list shadows the pointLine field, so each draw builds its own surface
            // line.
            List<PointF> pointLine = new List<PointF>();
            float tempData = 0;
            // Each call takes a new version number. If another call starts while this one waits on
            // the worker task, the check after the await drops this draw.
            int version = ++drawVersion;
            lock (locker)
            {
                currentVel.Clear();
                averageVel.Clear();
                depthList.Clear();
                dataList.Clear();
                // X starts at 0..1 and grows with the data, so the range always contains 0 and 1.
                // For example, velocities from -0.3 to 1.8 give an X range of -0.3..1.8.
                plotViewer1.MinX = 0f;
                plotViewer1.MaxX = 1f;
                plotViewer1.MinY = 0f;
                plotViewer1.MaxY = 0f;
            }
            // The instrument depth is converted to the current length unit only when it is valid.
            // An invalid value is passed on unchanged.
            tempData = surveyLine.BackPara.Dadcp;
            if (FMath.IsValid(tempData))
            {
                tempData = (float)iFlowUnit.ChangeLengthUnit(tempData, IFlowSys.IFowTask.CurUnit.Lengthunit);
            }
            plotViewer1.DADCP = tempData;
            // With no current ensemble or no depths, the draw stops after clearing, which leaves
            // the plot without data.
            if (flowInfo.CurSingleData == null)
            {
                return;
            }
            if (flowInfo.DepthList.Count <= 0)
            {
                return;
            }

            // The lists are filled on a pool thread under the same lock that the tooltip code uses
            // to read them.
            await Task.Run(() =>
            {
              lock (locker)
              {
                foreach (float d in flowInfo.DepthList)
                {
                    tempData = d;
                    if (FMath.IsValid(tempData))
                    {
                        tempData = (float)iFlowUnit.ChangeLengthUnit(tempData, IFlowSys.IFowTask.CurUnit.Lengthunit);
                    }
                    depthList.Add(tempData);
                }

                ResultData singleData = flowInfo.CurSingleData;
                // Velocities are read with a stride of four, so cell i uses Vcell[4*i] and
                // Mcell[4*i]. For example, cell 2 reads index 8.
                for (int i = 0; i < singleData.CellNumH; i++)
                {
                    // Cells beyond the layer count are skipped. So are cells whose shifted depth
                    // index would run past depthList. For example, with Deltopcell = 2 and 30
                    // depths, cells 0 through 27 are kept.
                    if (i >= flowInfo.OriADPData.FixedLeader.WaterLayerCount || i + surveyLine.BackPara.Deltopcell >= depthList.Count)
                    {
                        continue;
                    }

                    // Each cell velocity is converted to the current velocity unit. A point is
                    // kept only when both its velocity and its depth are valid, and each kept
                    // point widens the X range.
                    tempData = singleData.Vcell[4 * i];
                    if (FMath.IsValid(tempData))
                    {
                        tempData = (float)iFlowUnit.ChangeVelocityUnit(tempData, IFlowSys.IFowTask.CurUnit.Velocityunit);
                    }
                    // The depth is read at i + Deltopcell, skipping the top cells the settings
                    // discard; the bound check above tests this index against depthList.Count.
                    if (FMath.IsValid(tempData) && FMath.IsValid(depthList[i + surveyLine.BackPara.Deltopcell]))
                    {
                        currentVel.Add(new PointF(tempData, depthList[i + surveyLine.BackPara.Deltopcell]));
                        plotViewer1.MinX = Math.Min(plotViewer1.MinX, tempData);
                        plotViewer1.MaxX = Math.Max(plotViewer1.MaxX, tempData);
                    }

                    // The mean velocity of the same cell is handled the same way and feeds
                    // averageVel and the same X range.
                    tempData = singleData.Mcell[4 * i];
                    if (FMath.IsValid(tempData))
                    {
                        tempData = (float)iFlowUnit.ChangeVelocityUnit(tempData, IFlowSys.IFowTask.CurUnit.Velocityunit);
                    }
                    if (FMath.IsValid(tempData) && FMath.IsValid(depthList[i + surveyLine.BackPara.Deltopcell]))
                    {
                        averageVel.Add(new PointF(tempData, depthList[i + surveyLine.BackPara.Deltopcell]));
                        plotViewer1.MinX = Math.Min(plotViewer1.MinX, tempData);
                        plotViewer1.MaxX = Math.Max(plotViewer1.MaxX, tempData);
                    }
                }
              }
            });
            // A newer draw has started, so this one stops before touching the plot and leaves the
            // display to the newer call.
            if (version != drawVersion)
            {
                return;
            }

            // The surface line is horizontal at the first depth and spans the full X range found
            // above.
            pointLine.Add(new PointF(plotViewer1.MinX, depthList[0]));
            pointLine.Add(new PointF(plotViewer1.MaxX, depthList[0]));
            if (IsHandleCreated)
            {
                // SetLineData appends to dataList, which is only read back and shown when
                // SetDisplayData runs further down.
                Invoke(new EventHandler((object a, EventArgs b) =>
                {
                    SetLineData(pointLine.ToArray(), Color.BlueViolet, DashStyle.Solid, Properties.Resources.strSurfaceDepth, 1.5f);
                    SetLineData(currentVel.ToArray(), Color.Green, DashStyle.Solid, Properties.Resources.strCurrentWaterVel, 1.6f);
                    SetLineData(averageVel.ToArray(), Color.Blue, DashStyle.Solid, Properties.Resources.strMeanWaterVel, 1.6f);
                }));
            }

            // The bottom of the depth axis comes from the line's records, not from this ensemble.
            // When no record has a valid Hmean, MaxY stays at 0.
            if (surveyLine.iFlowRecordList.Count > 0)
            {
                // Only records with a valid Hmean are counted here, and the maximum below is taken
                // over those records only.
                var averdata = (from t in surveyLine.iFlowRecordList
                                where FMath.IsValid(t.CurSingleData.Hmean)
                                select t.CurSingleData.Hmean).ToList();
                // Converts each collected depth to the current length unit. The block below reads
                // only averdata.Count from this list.
                for (int j = 0; j < averdata.Count; j++)
                {
                    tempData = averdata[j];
                    if (FMath.IsValid(tempData))
                    {
                        tempData = (float)iFlowUnit.ChangeLengthUnit(tempData, IFlowSys.IFowTask.CurUnit.Lengthunit);
                    }
                    averdata[j] = tempData;
                }

                if (averdata.Count > 0)
                {
                    // The largest valid mean depth over the records of the line fixes the bottom of the
                    // depth axis, so every ensemble of the line shares the same Y range.
                    tempData = surveyLine.iFlowRecordList.Where(s => FMath.IsValid(s.CurSingleData.Hmean)).Max(s => s.CurSingleData.Hmean);
                    if (FMath.IsValid(tempData))
                    {
                        tempData = (float)iFlowUnit.ChangeLengthUnit(tempData, IFlowSys.IFowTask.CurUnit.Lengthunit);
                    }
                    plotViewer1.MaxY = tempData;
                }
            }

            // A new file, or a line with no file name, clears any user-fixed ranges so that both
            // axes follow the new data.
            if ((oldline != null && this.surveyLine.FileName != this.oldline.FileName) || this.surveyLine.FileName == null)
            {
                isY = true;
                isX = true;
                oldline = null;
            }
            // The data-derived ranges are saved so that a double-click or a reset in the dialog
            // can return to them.
            oriProperty.MinX = plotViewer1.MinX;
            oriProperty.MaxX = plotViewer1.MaxX;
            oriProperty.MinY = plotViewer1.MinY;
            oriProperty.MaxY = plotViewer1.MaxY;
            // When the user has fixed X, the dialog's range replaces the data range. Otherwise the
            // data range is kept.
            if (isX == false)
            {
                plotViewer1.MinX = curProperty.MinX;
                plotViewer1.MaxX = curProperty.MaxX;
            }
            else
            {
                oriProperty.MinX = plotViewer1.MinX;
                oriProperty.MaxX = plotViewer1.MaxX;
            }
            // Y follows the same rule using isY and the Y limits from curProperty.
            if (isY == false)
            {
                plotViewer1.MinY = curProperty.MinY;
                plotViewer1.MaxY = curProperty.MaxY;
            }
            else
            {
                oriProperty.MinY = plotViewer1.MinY;
                oriProperty.MaxY = plotViewer1.MaxY;
            }
            //更新图形显示界面数据
            if (IsHandleCreated)
            {
                // The display data is passed on the UI thread once the handle exists. Before that,
                // it is set directly.
                Invoke(new EventHandler((object a, EventArgs b) =>
                {
                    DisplayBaseData[] display = dataList.ToArray();
                    plotViewer1.SetDisplayData(display);
                }));
            }
            else
            {
                plotViewer1.SetDisplayData(dataList.ToArray());
            }
        }

        /// <summary>
        /// 重置界面
        /// </summary>
        /// <param name="line"></param>
        public void ResetFormToInitState(FSurveyLine line)
        {
            // Like CurrentLineChange, except here the handler is detached before the clone is
            // taken.
            if (line != null)
            {
                if (surveyLine != null)
                {
                    surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
                    oldline = surveyLine.Clone();
                }
                surveyLine = line;
                surveyLine.OnCurIflowInfoChange += SurveyLine_OnCurIflowInfoChange;
                SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
            }
            lock (locker)
            {
                // Raising the version makes any draw still waiting on its worker task return
                // without showing its data.
                drawVersion++;
                currentVel.Clear();
                averageVel.Clear();
                depthList.Clear();
                dataList.Clear();
                pointLine.Clear();
            }
            if (plotViewer1.ToolMsgList != null)
            {
                plotViewer1.ToolMsgList.Clear();
            }
            // These values put the plot back to the defaults the designer gives it.
            plotViewer1.HScale = 99f;
            plotViewer1.MaxX = 2f;
            plotViewer1.MinimumSize = new Size(116, 141);
            plotViewer1.VScale = 27F;
            plotViewer1.MinX = -2f;
            plotViewer1.DADCP = 0f;
            // FixView is set around the empty display update and then cleared before ResetDataView
            // runs.
            plotViewer1.FixView = true;
            DisplayBaseData[] display = new DisplayBaseData[0];
            plotViewer1.SetDisplayData(display);
            plotViewer1.FixView = false;
            plotViewer1.ResetDataView();
        }

        /// <summary>
        /// 设置线条数据
        /// </summary>
        /// <param name="line"></param>
        /// <param name="color"></param>
        /// <param name="penStyle"></param>
        /// <param name="name"></param>
        /// <param name="penline"></param>
        private void SetLineData(PointF[] line, Color color, DashStyle penStyle, string name, float penline)
        {
            // Builds one named polyline and queues it in dataList. The caller must later pass
            // dataList to SetDisplayData for it to appear.
            DisplayLineData data = new DisplayLineData();
            data.PenColor = color;
            data.PenStyle = penStyle;
            data.AddData(line);
            data.Name = name;
            data.DisplayType = DisplayModeType.Other;
            data.PenLine = penline;
            dataList.Add(data);
        }

        /// <summary>
        /// 获取打印用的图表图片
        /// </summary>
        /// <returns></returns>
        public override System.Drawing.Bitmap GetPrintImage()
        {
            // The base result is ignored. The returned image is the plot control's merged bitmap.
            base.GetPrintImage();
            return plotViewer1.MergeViewer;
        }

        private void SpeedProfileForm_DockStateChanged(object sender, EventArgs e)
        {
            // HideOnClose means closing only hides the form. This hands the change to the owner
            // through ChangeMenuView so it can update its menu state.
            if (IsHidden)
            {
                //打开相应的菜单按钮状态
                ChangeMenuView();
            }
        }

        /// <summary>
        /// Fits the rulers once the form is first shown and the plot has its real size.
        /// </summary>
        private void SpeedProfileForm_Shown(object sender, EventArgs e)
        {
            //自动校正
            plotViewer1.Group_RulurModeChange();
        }

        /// <summary>
        /// 鼠标显示提示信息给工具菜单
        /// </summary>
        /// <param name="position"></param>
        private void MouseMoveTooltipMsg(PointF position)
        {
            // The tooltip list is emptied on every call, so an early return leaves no tooltip
            // showing.
            if (plotViewer1.ToolMsgList == null)
            {
                plotViewer1.ToolMsgList = new List<ToolTipData>();
            }
            else
            {
                plotViewer1.ToolMsgList.Clear();
            }

            if (surveyLine == null)
            {
                return;
            }
            // A coordinate of -1 on either axis is treated as no position, and no tooltip is
            // built.
            if (position.X == -1 || position.Y == -1)
            {
                return;
            }
            if (surveyLine.CurIflowInfo == null || surveyLine.CurIflowInfo.OriADPData == null)
            {
                return;
            }

            lock (locker)
            {

                ToolTipData tips2, tips3, tips4;
                int i;
                float vel, velmean;
                tips2 = new ToolTipData();
                tips3 = new ToolTipData();
                tips4 = new ToolTipData();

                // Takes the last depth at or above the cursor. For example, with depths 0.5, 1.0
                // and 1.5 and Y = 1.2, i is 1 and the depth shown is 1.0.
                i = depthList.FindLastIndex(d => d <= position.Y);
                if (i == -1 || currentVel.Count == 0)
                {
                    return;
                }
                // i indexes depthList but is capped by the size of currentVel, since that list may
                // be shorter once cells are skipped.
                if (i >= currentVel.Count)
                {
                    i = currentVel.Count - 1;
                }

                tips2.Name = Properties.Resources.strDepth;
                tips2.Data = depthList[i].ToString("F3");
                tips2.Unit = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit);
                plotViewer1.ToolMsgList.Add(tips2);

                tips3.Name = Properties.Resources.strCurrentWaterVel;
                // The velocity is matched by exact depth. If no point has that depth, FindLast
                // returns a default PointF, whose X is 0.
                vel = currentVel.FindLast(t => t.Y == depthList[i]).X;
                if (FMath.IsValid(vel))
                {
                    // Values are rounded to three decimals. Anything FMath.IsValid rejects is
                    // shown as the bad-data text with an empty unit.
                    tips3.Data = Math.Round(vel, 3).ToString();
                    tips3.Unit = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Velocityunit);
                }
                else
                {
                    tips3.Data = Properties.Resources.strBadData;
                    tips3.Unit = "";
                }

                plotViewer1.ToolMsgList.Add(tips3);

                tips4.Name = Properties.Resources.strMeanWaterVel;

                // The mean velocity is looked up the same way as the cell velocity, by exact
                // depth.
                velmean = averageVel.FindLast(t => t.Y == depthList[i]).X;
                if (FMath.IsValid(velmean))
                {
                    tips4.Data = Math.Round(velmean, 3).ToString();
                    tips4.Unit = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Velocityunit);
                }
                else
                {
                    tips4.Data = Properties.Resources.strBadData;
                    tips4.Unit = "";
                }

                plotViewer1.ToolMsgList.Add(tips4);
            }
        }

        /// <summary>
        /// 鼠标滚轮交给绘图控件处理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Wheel events reach the form, not the plot, so they are forwarded to drive the plot's
            // own wheel handling.
            plotViewer1.MouseWheelFunc(e);
        }

        /// <summary>
        /// 双击重置界面
        /// </summary>
        private void PlotViewer1_DoubleClickMsg()
        {
            // Restores the ranges saved from the last data-driven draw, which discards any zoom or
            // user-set range.
            plotViewer1.MinY = oriProperty.MinY;
            plotViewer1.MaxY = oriProperty.MaxY;
            plotViewer1.MinX = oriProperty.MinX;
            plotViewer1.MaxX = oriProperty.MaxX;

        }
        /// <summary>
        /// 横轴范围相应修改
        /// </summary>
        /// <param name="start">最小</param>
        /// <param name="end">最大</param>
        /// <param name="recover">true恢复为原始范围，false使用设置的范围</param>
        private void ChangeXRange(float start, float end, bool recover)
        {
            // The requested range is stored even when recover is true, so the dialog can show it
            // again later.
            curProperty.MinX = start;
            curProperty.MaxX = end;
            isX = recover;
            if (isX == false)
            {
                plotViewer1.MinX = curProperty.MinX;
                plotViewer1.MaxX = curProperty.MaxX;
            }
            else
            {
                // recover = true returns X to the data-derived range and, through isX, keeps later
                // redraws following the data.
                plotViewer1.MinX = oriProperty.MinX;
                plotViewer1.MaxX = oriProperty.MaxX;
            }
            // The rulers are recomputed after the range changes.
            plotViewer1.Group_RulurModeChange();
        }

        /// <summary>
        /// 深度范围重新自动赋值
        /// </summary>
        /// <param name="top"></param>
        /// <param name="bottom"></param>
        /// <param name="recover"></param>
        private void ChangeDepth(float top, float bottom, bool recover)
        {
            // Same rule as ChangeXRange, applied to the depth axis through isY.
            curProperty.MinY = top;
            curProperty.MaxY = bottom;
            isY = recover;
            if (isY == false)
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
        /// Callback from PropertyForm. It replaces both range objects with the dialog's instances
        /// before applying one axis. Operations other than Xaxis and Yaxis only store the objects.
        /// </summary>
        private void Update(Operation operation, PropertyData cur, PropertyData ori, bool check)
        {
            curProperty = cur;
            oriProperty = ori;
            switch (operation)
            {
                case Operation.Xaxis:
                    {
                        ChangeXRange(curProperty.MinX, curProperty.MaxX, check);
                        break;
                    }
                case Operation.Yaxis:
                    {
                        ChangeDepth(curProperty.MinY, curProperty.MaxY, check);
                        break;
                    }
            }
        }

        private void tsmProperty_Click(object sender, EventArgs e)
        {
            // Copies the live ranges and color limits into curProperty so the dialog opens with
            // what is on screen.
            curProperty.MinX = plotViewer1.MinX;
            curProperty.MaxX = plotViewer1.MaxX;
            curProperty.MinY = plotViewer1.MinY;
            curProperty.MaxY = plotViewer1.MaxY;
            curProperty.MaxData = plotViewer1.GradationData.MaxColor;
            curProperty.MinData = plotViewer1.GradationData.MinColor;
            property = new PropertyForm(curProperty,oriProperty,ImageCategory.SpeedProfile);
            // The dialog is modal, and each change it makes is applied through Update while it
            // stays open.
            property.Updatedata += new PropertyForm.UpdadeData(Update);
            property.ShowDialog();
        }

        private void plotViewer1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The context menu opens at the cursor's screen position because
                // Control.MousePosition is in screen coordinates.
                this.cmdProperty.Show(Control.MousePosition.X, Control.MousePosition.Y);
            }
        }
        private void plotViewer1_SizeChanged(object sender, EventArgs e)
        {
            // The rulers are recomputed whenever the plot is resized.
            plotViewer1.Group_RulurModeChange();
        }
        /// <summary>
        /// 关闭界面回收资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposes the designer container, which owns the context menu.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
