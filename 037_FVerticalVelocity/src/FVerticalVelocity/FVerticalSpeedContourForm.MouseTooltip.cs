/*
 * Builds the hover tooltips for two plot viewers, forwards mouse-wheel zoom and switches the
 * contour plot's X range. Each tooltip method turns the pointer position into a clamped index into
 * surveyLine.VerticalDataList and fills that viewer's ToolMsgList with ToolTipData rows. The
 * contour viewer also looks up the histogramData cell under the pointer. All three methods read
 * fields shared with the rest of the form, such as surveyLine, histogramData, adpInfo,
 * curProperty, oriProperty and isX.
 */
using FCollector.Controls;
using FCollector.DataStruct;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SurveyLib;
using FSurveyLib;
using DeviceDriver;
using FSurvey.Controls.MDIChild;
using WeifenLuo.WinFormsUI.Docking;
using DashStyle = System.Drawing.Drawing2D.DashStyle;
using Rectangle = System.Drawing.Rectangle;
using Point = System.Drawing.Point;
using Matrix = System.Drawing.Drawing2D.Matrix;
using MessageBox = System.Windows.Forms.MessageBox;

namespace FVerticalVelocity
{
    public partial class FVerticalSpeedContourForm : BaseGraphViewer
    {
        /// <summary>
        /// Fills plotViewer1's tooltip rows for the pointer position; X picks the vertical and Y
        /// the depth.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void MouseMoveTooltipMsg(PointF position)
        {
            var xVal = position;//横坐标，测线的点位
            // The list is emptied or created before any early return, so a return on the checks
            // below leaves an empty list rather than stale rows.
            if (plotViewer1.ToolMsgList != null)
            {
                plotViewer1.ToolMsgList.Clear();
            }
            else
            {
                plotViewer1.ToolMsgList = new List<ToolTipData>();
            }
            ToolTipData toolTip = new ToolTipData();
            // Coordinates of -1 on either axis end the method with no rows.
            if (position.X == -1) return;
            if (position.Y == -1) return;
            if (surveyLine == null) return;
            if (surveyLine.VerticalDataList.Count == 0) return;

            // The cast truncates toward zero and the result is clamped. With 10 verticals, X =
            // 12.7 gives 12 and then 9; X = -3.2 gives -3 and then 0.
            int index = (int)position.X;
            if (index >= surveyLine.VerticalDataList.Count)
            {
                index = surveyLine.VerticalDataList.Count - 1;
            }
            if (index < 0)
            {
                index = 0;
            }
            VerticalData lastV = (VerticalData)surveyLine.VerticalDataList[index];
            iFlowInfo info = (iFlowInfo)lastV.info;
            // At the first and last vertical, SetADPInfo receives a Clone of adpInfo rather than
            // the shared field, or null when adpInfo is null.
            if (index == 0 || index == surveyLine.VerticalDataList.Count - 1)
            {
                SetADPInfo(info, adpInfo == null ? null : (ADPInfo)adpInfo.Clone());
            }
            if (info.Result == null) return;

            // Keeps the cells whose yRange holds the pointer's X, using a half-open test (min
            // inclusive, max exclusive).
            var ss = histogramData.CellInfos.Where(m => m.yRange.MinValue <= xVal.X && m.yRange.MaxValue > xVal.X).ToList();

            if (ss.Count > 0)
            {
                // Within those cells, picks the ones whose xRange holds the pointer's Y. The
                // half-open bounds mean a point on a shared edge falls in only the upper cell.
                var singleCell = ss.Where(m => m.xRange.MinValue <= xVal.Y && m.xRange.MaxValue > xVal.Y).ToList();
                if (singleCell.Count == 0) return;
                // cellIndex is the matched cell's position within the filtered list ss, not within
                // histogramData.CellInfos. It feeds the Vcell offset used for the direction row.
                var cellIndex = ss.FindIndex(m => m == singleCell[0]);

                toolTip.Title = VerticalTitle();
                // With Leftstart 1, index 0 gets the start label and the last index the end label.
                // With Leftstart 0 the two labels swap. Any other Leftstart value leaves Content
                // unset.
                if (IFlowSys.IFowTask.ParaSet.Leftstart == 1)
                {
                    //第一个特殊值
                    if (index == 0)
                    {
                        toolTip.Content = "(起始值)";
                    }
                    //最后一个特殊值
                    else if (index == surveyLine.VerticalDataList.Count - 1)
                    {
                        toolTip.Content = "(结束值)";
                    }
                    else
                    {
                        toolTip.Content = index.ToString();
                    }
                }
                else if (IFlowSys.IFowTask.ParaSet.Leftstart == 0)
                {
                    //第一个特殊值
                    if (index == 0)
                    {
                        toolTip.Content = "(结束值)";
                    }
                    //最后一个特殊值
                    else if (index == surveyLine.VerticalDataList.Count - 1)
                    {
                        toolTip.Content = "(起始值)";
                    }
                    else
                    {
                        toolTip.Content = index.ToString();
                    }
                }
                plotViewer1.ToolMsgList.Add(toolTip);

                toolTip = new ToolTipData();
                toolTip.Title = StartDistanceTitle();
                toolTip.Content = Math.Round(lastV.IP, 2) + "°";
                toolTip.UnitChar = GlobalData.GetLengthStr(IFlowSys.IFowTask.CurUnit);
                plotViewer1.ToolMsgList.Add(toolTip);

                toolTip = new ToolTipData();
                toolTip.Title = DepthTitle();
                // Depth is the vertical centre of the cell rectangle. For example, Y = 2 and
                // Height = 1 give 2.5.
                float depth = Convert.ToSingle(singleCell[0].Y + 0.5 * singleCell[0].Rect.Height);
                toolTip.Content = IsValidValue(depth) ? depth + "" : InvalidValueText();
                toolTip.UnitChar = IsValidValue(depth) ? GlobalData.GetLengthStr(IFlowSys.IFowTask.CurUnit) : "";
                plotViewer1.ToolMsgList.Add(toolTip);

                toolTip = new ToolTipData();
                toolTip.Title = VelocityTitle();
                // The cell value is shown as stored. Only the fallback branch below converts
                // velocity units.
                float cellV = singleCell[0].Value;
                toolTip.Content = IsValidValue(cellV) ? cellV + "" : InvalidValueText();
                toolTip.UnitChar = IsValidValue(cellV) ? GlobalData.GetSpeedStr(IFlowSys.IFowTask.CurUnit) : "";
                plotViewer1.ToolMsgList.Add(toolTip);

                toolTip = new ToolTipData();
                toolTip.Title = DirectionTitle();
                // The first and last verticals show their stored Direction. Inner verticals read
                // direction from the result's Vcell array.
                if (index == 0 || index == surveyLine.VerticalDataList.Count - 1)
                {
                    toolTip.Content = lastV.Direction + "°";
                }
                else
                {
                    // Reads offset 1 in a stride of four floats per cell, shifted by Deltopcell.
                    // For example, cellIndex 2 and Deltopcell 3 give 4 × 5 + 1 = 21.
                    float dir = ((ResultData)info.Result).Vcell[4 * (cellIndex + surveyLine.BackPara.Deltopcell) + 1];
                    toolTip.Content = IsValidValue(dir) ? Math.Round(dir, 2).ToString() : InvalidValueText();
                    // The unit is cleared only for invalid values. A valid value keeps whatever
                    // UnitChar the new ToolTipData starts with.
                    if (!IsValidValue(dir))
                    {
                        toolTip.UnitChar = "";
                    }
                }
                plotViewer1.ToolMsgList.Add(toolTip);
                return;
            }

            // With no cell under the pointer, the rows come from the vertical itself: its number
            // counted from 1, the raw Y as depth, and the vertical's mean velocity.
            toolTip.Title = VerticalTitle();
            toolTip.Content = (index + 1).ToString();
            plotViewer1.ToolMsgList.Add(toolTip);

            toolTip = new ToolTipData();
            toolTip.Title = DepthTitle();
            toolTip.Content = IsValidValue(position.Y) ? position.Y + "" : InvalidValueText();
            toolTip.UnitChar = IsValidValue(position.Y) ? GlobalData.GetLengthStr(IFlowSys.IFowTask.CurUnit) : "";
            plotViewer1.ToolMsgList.Add(toolTip);

            toolTip = new ToolTipData();
            toolTip.Title = VelocityTitle();
            float v = lastV.Velocity;
            // Conversion runs only on valid values, so the check at the Content line still sees
            // the original invalid value.
            if (IsValidValue(v))
            {
                v = (float)FCollector.DataStruct.iFlowUnit.ChangeSpeedUnit(v, IFlowSys.IFowTask.CurUnit.Speedunit);
            }
            toolTip.Content = IsValidValue(v) ? v + "" : InvalidValueText();
            toolTip.UnitChar = IsValidValue(v) ? GlobalData.GetSpeedStr(IFlowSys.IFowTask.CurUnit) : "";
            plotViewer1.ToolMsgList.Add(toolTip);

            toolTip = new ToolTipData();
            toolTip.Title = DirectionTitle();
            // This branch has no direction data, so the row always shows the invalid-value text.
            toolTip.Content = InvalidValueText();
            toolTip.UnitChar = "";
            plotViewer1.ToolMsgList.Add(toolTip);
        }

        /// <summary>
        /// Fills pvVel's tooltip with the vertical label, distance and velocity. It uses only X,
        /// and has no cell lookup or result check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void MouseMoveTooltipMsgVel(PointF position)
        {
            if (pvVel.ToolMsgList != null)
            {
                pvVel.ToolMsgList.Clear();
            }
            else
            {
                pvVel.ToolMsgList = new List<ToolTipData>();
            }
            ToolTipData toolTip = new ToolTipData();

            // Y must still differ from -1 even though no depth row is built.
            if (position.X == -1) return;
            if (position.Y == -1) return;
            if (surveyLine == null)
            {

                return;
            }
            if (surveyLine.VerticalDataList.Count == 0)
            {
                return;
            }

            // Same truncate-and-clamp as in MouseMoveTooltipMsg, so both viewers resolve a given X
            // to the same vertical.
            int index = (int)position.X;
            if (index >= surveyLine.VerticalDataList.Count)
            {
                index = surveyLine.VerticalDataList.Count - 1;
            }
            if (index < 0)
            {
                index = 0;
            }
            VerticalData lastV = (VerticalData)surveyLine.VerticalDataList[index];

            toolTip.Title = VerticalTitle();
            // The label rules match the contour tooltip, including leaving Content unset for other
            // Leftstart values.
            if (IFlowSys.IFowTask.ParaSet.Leftstart == 1)
            {
                //第一个特殊值
                if (index == 0)
                {
                    toolTip.Content = "(起始值)";
                }
                //最后一个特殊值
                else if (index == surveyLine.VerticalDataList.Count - 1)
                {
                    toolTip.Content = "(结束值)";
                }
                else
                {
                    toolTip.Content = index.ToString();
                }
            }
            else if (IFlowSys.IFowTask.ParaSet.Leftstart == 0)
            {
                //第一个特殊值
                if (index == 0)
                {
                    toolTip.Content = "(结束值)";
                }
                //最后一个特殊值
                else if (index == surveyLine.VerticalDataList.Count - 1)
                {
                    toolTip.Content = "(起始值)";
                }
                else
                {
                    toolTip.Content = index.ToString();
                }
            }
            pvVel.ToolMsgList.Add(toolTip);

            toolTip = new ToolTipData();
            toolTip.Title = StartDistanceTitle();
            toolTip.Content = Math.Round(lastV.IP, 2) + "°";
            toolTip.UnitChar = GlobalData.GetLengthStr(IFlowSys.IFowTask.CurUnit);
            pvVel.ToolMsgList.Add(toolTip);

            toolTip = new ToolTipData();
            toolTip.Title = VelocityTitle();
            // Velocity is converted into the task's current speed unit before display, mirroring
            // the fallback branch of the contour tooltip.
            float v = lastV.Velocity;
            if (IsValidValue(v))
            {
                v = (float)FCollector.DataStruct.iFlowUnit.ChangeSpeedUnit(v, IFlowSys.IFowTask.CurUnit.Speedunit);
            }
            toolTip.Content = IsValidValue(v) ? v + "" : InvalidValueText();
            toolTip.UnitChar = IsValidValue(v) ? GlobalData.GetSpeedStr(IFlowSys.IFowTask.CurUnit) : "";
            pvVel.ToolMsgList.Add(toolTip);
        }

        /// <summary>
        /// 图表区域（与数据显示区域不同）放大缩小
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseWheel(MouseEventArgs e)
        {
           
            // The wheel event goes only to plotViewer1's own handler; the base OnMouseWheel is not
            // called.
            plotViewer1.MouseWheelFunc(e);
        }

        /// <summary>
        /// Sets plotViewer1's X range and redraws. When recover is true, the original range from
        /// oriProperty is shown. Otherwise the given left and right are shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChangeXRange(float left, float right, bool recover)
        {
            // isX keeps the recover flag in form state after the call returns.
            isX = recover;
            // curProperty takes left and right even when recover is true, so the requested range
            // is stored but not displayed.
            curProperty.MinX = left;
            curProperty.MaxX = right;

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
            // The redraw shows the new MinX and MaxX.
            plotViewer1.Refresh();
        }
    }
}
