/*
 * Keeps the chart view oriented and positioned around the ship, and handles the toolbar controls
 * that change that behaviour. UpdateBoatPos sets the ship icon's position and heading on
 * shipLayer. It then picks a display azimuth from the up-mode flags: north-up, the nearest segment
 * of CatchPlanLine, or the ship's heading. Finally it either re-centres the chart with FlyTo and
 * PanView or only rotates and redraws it. The click handlers toggle LockBoat, open or close the
 * parameter tool form, and dispatch the up-mode split button through its Tag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using HCollector;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using ControlLib;
using SurveyLib;
using Collector;
using SingleSurvey.Controls;
using Survey;
using SCollector;
using SingleSurveyLib;
using SingleSurvey.Properties;

namespace SingleSurvey
{
    /// <summary>
    /// 外业测量主窗体
    /// </summary>
    public partial class SurveyMainForm : BaseForm
    {
        /// <summary>
        /// 实时船艏向
        /// </summary>
        private double heading = 0;
        /// <summary>
        /// 船图层
        /// </summary>
        protected ShipLayer shipLayer;
        /// <summary>
        /// 施工测线图层
        /// </summary>
        protected SurveyLineLayer surveyLineLayer;
        /// <summary>
        /// 指示图是否是正北朝上
        /// </summary>
        protected bool IsNorthUp = true;
        /// <summary>
        /// 是否是测线方向朝上
        /// </summary>
        protected bool IsLineUp = false;
        /// <summary>
        /// 是否锁定船位，当船位移出显示区域时自动移动显示区域
        /// </summary>
        protected bool LockBoat = false;
        /// <summary>
        /// 是否跟随船位
        /// </summary>
        protected bool FollowBoat = true;
        /// <summary>
        /// 船艏向改正值
        /// </summary>
        protected double HeadingCorrect = 0;
        /// <summary>
        /// 船艏向输入值
        /// </summary>
        protected double HeadingInput = 0;
        /// <summary>
        /// 船艏向类型
        /// </summary>
        protected HeadingType headingType = HeadingType.headingDoubleGPS;
        /// <summary>
        /// 输出格式列表
        /// </summary>
        private List<OutPortFormat> outPutFormatList = new List<OutPortFormat>();
        /// <summary>
        /// 待采测线
        /// </summary>
        public Line CatchPlanLine;
        /// <summary>
        /// Parts of the up-mode split button; toolStripButtonUpMode.Tag holds one of the three menu
        /// items below to record which mode its click re-applies.
        /// </summary>
        protected ToolStripMenuItem toolStripMenuItemUp;
        protected ToolStripMenuItem toolStripMenuItemHeadUp;
        protected ToolStripMenuItem toolStripMenuItemLineUp;
        protected ToolStripButton toolStripButtonUpModeMenu;
        protected ToolStripButton toolStripButtonUpMode;
        protected ContextMenuStrip toolUpModeMenu;

        /// <summary>
        /// 更新船位和船艏向，并按方位参考方式调整显示区域
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void UpdateBoatPos(PointXY pos, double heading, PointXY centerPSO)
        {
            // Position is set before the heading so both are in place when the layers are redrawn
            // at the end.
            shipLayer.AntennaPos = pos;
            //根据船艏向类型设置船图标角度
            if (headingType == HeadingType.headingDoubleGPS)
            {
                // Heading from the double-GPS source plus the user correction, e.g. 88 + 2 gives
                // an icon heading of 90.
                shipLayer.Heading = heading + HeadingCorrect;
            }
            else if (headingType == HeadingType.headingInput)
            {
                shipLayer.Heading = HeadingInput;
            }
            else
            {
                shipLayer.Heading = heading;
            }
            // Full viewer area in pixels; innerRect insets it by 50 px per side, e.g. an 800x600
            // viewer gives an inner rectangle from (50,50) sized 700x500.
            Rectangle rect = new Rectangle(new Point(0, 0), chartLayersViewer.Size);
            Rectangle innerRect = new Rectangle(rect.Left + 50, rect.Top + 50, rect.Width - 100, rect.Height - 100);
            // Screen position of centerPSO, used below to test whether the ship is still inside
            // the viewer.
            Point centerScreen = chartLayersViewer.CoordinateLayer.CoordToScreen(centerPSO);
            // Set when a FlyTo/PanView pass has run, so the explicit invalidate-and-refresh at the
            // end can be skipped.
            bool resetMapCenter = false;
            double azimuth = 0;
            if (IsNorthUp)
            {
                //正北朝上时，真北情况下使用方位改正值
                if (HiMaxSys.CurrentDisplayConfig.NorthType == NorthType.TrueNorth)
                {
                    // Under magnetic north the azimuth stays 0, so the chart is drawn without
                    // rotation.
                    azimuth = azimuthOffset;
                }
            }
            else if (CatchPlanLine != null && IsLineUp)
            {
                //测线朝上时，查找与船位夹角最小的测线段，以该段方位作为显示方位
                int index = 0;
                // The i == 1 test forces the first segment's angle to seed minAngle, so the 0
                // starting value never wins.
                double minAngle = 0;
                for (int i = 1; i < CatchPlanLine.Count; i++)
                {
                    // A converter is built from the ship's dEast, and the ship and both segment
                    // ends go through the same converter so GetAngle compares them in one plane.
                    HCollector.FunctionClass.CoordConvert cc = new HCollector.FunctionClass.CoordConvert(pos.dEast);
                    PointXY Pos = cc.BLtoxy(pos.dNorth, pos.dEast);
                    PointXY p1 = cc.BLtoxy(CatchPlanLine[i - 1].dNorth, CatchPlanLine[i - 1].dEast);
                    PointXY p2 = cc.BLtoxy(CatchPlanLine[i].dNorth, CatchPlanLine[i].dEast);
                    double angle = GetAngle(Pos.dNorth, Pos.dEast, p1.dNorth, p1.dEast, p2.dNorth, p2.dEast);
                    if (i == 1 || minAngle > angle)
                    {
                        minAngle = angle;
                        index = i;
                    }
                }
                // Segment index runs from point index-1 to point index, the pair with the smallest
                // angle returned by GetAngle.
                PointXY start = CatchPlanLine[index - 1];
                PointXY end = CatchPlanLine[index];
                azimuth = HiMaxSys.CurrentCoord.Azimuth(start.dNorth, start.dEast, end.dNorth, end.dEast);
                // Only one 360 is removed, e.g. 365 becomes 5.
                if (azimuth > 360)
                {
                    azimuth -= 360;
                }
            }
            else
            {
                //其它情况下以船艏向作为显示方位
                azimuth = heading;
            }
            if (LockBoat)
            {
                //锁定船位时，将船位移到显示区域中间
                chartLayersViewer.BeginInvalidate();
                // FlyTo takes the rotation in radians, e.g. an azimuth of 90 becomes π/2; the
                // scale is kept unchanged.
                chartLayersViewer.FlyTo(centerPSO.dNorth, centerPSO.dEast, chartLayersViewer.CoordinateLayer.CurrentScale, azimuth / 180 * Math.PI);
                // Pans from the client centre to the centre of innerRect, which for an 800x600
                // viewer is (400,300).
                chartLayersViewer.PanView(chartLayersViewer.ClientCenter, new Point((innerRect.Left + innerRect.Right) / 2, (innerRect.Top + innerRect.Bottom) / 2));
                chartLayersViewer.EndInvalidate();
                resetMapCenter = true;
            }
            else
            {
                // Screen point the ship is panned to when following brings it back into view; it
                // depends on the up mode.
                Point movePoint;
                if (IsNorthUp)
                {
                    movePoint = chartLayersViewer.ClientCenter;
                    // Starts at the client centre and is adjusted by GetRadialPoint within
                    // innerRect along heading + 180, the reverse of the ship's heading.
                    AreaClip.GetRadialPoint(innerRect, chartLayersViewer.ClientCenter, heading + 180, ref movePoint);
                }
                else if (CatchPlanLine != null && IsLineUp)
                {
                    movePoint = chartLayersViewer.ClientCenter;
                }
                else
                {
                    // Heading-up places the ship at the bottom centre of innerRect, e.g. (400,550)
                    // for an 800x600 viewer.
                    movePoint = new Point((innerRect.Left + innerRect.Right) / 2, innerRect.Bottom);
                }
                if (FollowBoat)
                {
                    // Tested against the whole viewer rectangle, not innerRect, so the view only
                    // jumps once the ship has actually left the screen.
                    if (rect.Contains(centerScreen))
                    {
                        //船位仍在显示区域内，只旋转显示
                        chartLayersViewer.RotateView(azimuth - chartLayersViewer.CoordinateLayer.CurrentAngle, chartLayersViewer.ClientCenter);
                    }
                    else
                    {
                        //船位移出显示区域，重新设置显示区域
                        chartLayersViewer.BeginInvalidate();
                        chartLayersViewer.FlyTo(centerPSO.dNorth, centerPSO.dEast, chartLayersViewer.CoordinateLayer.CurrentScale, azimuth / 180 * Math.PI);
                        chartLayersViewer.PanView(chartLayersViewer.ClientCenter, movePoint);
                        chartLayersViewer.EndInvalidate();
                        resetMapCenter = true;
                    }
                }
            }
            // No FlyTo/PanView ran, so the ship and line layers are marked dirty and the viewer is
            // redrawn explicitly.
            if (!resetMapCenter)
            {
                surveyLineLayer.Invalidate();
                shipLayer.Invalidate();
                surveyLineLayer.Invalidate();
                chartLayersViewer.Refresh();
            }
        }

        /// <summary>
        /// 执行提示波高等工具参数设置窗体
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void toolStripButtonSurveyParam_Click(object sender, EventArgs e)
        {
            // Acts as a toggle: a click while a ParamsForm is open closes it, and any other open
            // tool form is replaced.
            if (currentToolForm == null || !(currentToolForm.GetType() == typeof(ParamsForm)))
            {
                // A new form opens only if the current one closed; a false result leaves the
                // current form as it is.
                if (CloseCurrentToolForm())
                {
                    // The output format list is passed in as the shared member instance, not a
                    // copy made here.
                    currentToolForm = new ParamsForm(outPutFormatList);
                    currentToolForm.Owner = this;
                    // Lets the main form react when the tool form closes; the other handlers route
                    // parameter changes back to this form.
                    currentToolForm.FormClosed += currentToolForm_FormClosed;
                    ((ParamsForm)currentToolForm).RecordDisplayChanged += RecordForm_RecordDisplayChanged;
                    ((ParamsForm)currentToolForm).GridShowChanged += RecordForm_GridShowChanged;
                    ((ParamsForm)currentToolForm).NorthChanged += SurveyMainForm_NorthChanged;
                    ((ParamsForm)currentToolForm).SerialPortChanged += RecordForm_SerialPortChanged;
                    currentToolForm.Show();
                }
            }
            else
                CloseCurrentToolForm();
        }

        /// <summary>
        /// 执行锁定船或跟随船位工具事和相应界面反映
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void toolStripButtonBoat_Click(object sender, EventArgs e)
        {
            // The sender is cast directly, so this handler must only be wired to a
            // ToolStripButton.
            ToolStripButton toolStripButtonBoat = (ToolStripButton)sender;
            if (LockBoat)
            {
                LockBoat = false;
                toolStripButtonBoat.ToolTipText = Properties.Resources.BoatUnlockTip;
                // Non-HiMax software types get the icon through Util.cvtJpg2Mst; HiMax uses the
                // resource image as is.
                if (HiMaxSys.SoftwareType != HiMaxType.HiMax)
                    toolStripButtonBoat.Image = Util.cvtJpg2Mst(Properties.Resources.BoatUnlock, "34");
                else
                    toolStripButtonBoat.Image = Properties.Resources.BoatUnlock;
            }
            else
            {
                LockBoat = true;
                toolStripButtonBoat.ToolTipText = Properties.Resources.BoatLockTip;
                if (HiMaxSys.SoftwareType != HiMaxType.HiMax)
                    toolStripButtonBoat.Image = Util.cvtJpg2Mst(Properties.Resources.BoatLock, "34");
                else
                    toolStripButtonBoat.Image = Properties.Resources.BoatLock;
            }
            // The survey line layer's follow mode mirrors the lock state after each toggle.
            surveyLineLayer.FollowMode = LockBoat;
        }

        /// <summary>
        /// 执行方位参考图切换菜单操作
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toolStripSplitButtonUpMode_Click(object sender, EventArgs e)
        {
            // Tag is compared by reference with the three menu items; if it matches none, the
            // click does nothing.
            if (toolStripButtonUpMode.Tag == toolStripMenuItemUp)
            {
                toolStripMeauItemUp_Click(sender, e);
            }
            else if (toolStripButtonUpMode.Tag == toolStripMenuItemHeadUp)
            {
                toolStripMeauItemHeadUp_Click(sender, e);
            }
            else if (toolStripButtonUpMode.Tag == toolStripMenuItemLineUp)
            {
                toolStripMeauItemLineUp_Click(sender, e);
            }
        }

        /// <summary>
        /// 显示方位参考菜单
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void toolStripButtonUpMenu_Click(object sender, EventArgs e)
        {
            // Sums the widths of the visible items before the menu button to get its x offset on
            // the toolbar, e.g. three visible 24 px items give 72.
            int left = 0;
            foreach (ToolStripItem item in toolStrip1.Items)
            {
                if (item == toolStripButtonUpModeMenu)
                    break;
                if (!item.Visible)
                    continue;
                left += item.Width;
            }
            // Shows the menu just below the toolbar at that offset, converted to screen
            // coordinates.
            toolUpModeMenu.Show(toolStrip1.PointToScreen(new Point(left, toolStrip1.Height)));
        }

        /// <summary>
        /// 鼠标进入方位参考按钮区域后，显示下拉菜单参考按钮
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toolStripButtonUpMode_MouseEnter(object sender, EventArgs e)
        {
            // Both halves of the split button are checked together so they highlight as a single
            // control.
            toolStripButtonUpMode.Checked = true;
            toolStripButtonUpModeMenu.Checked = true;
        }

        /// <summary>
        /// 鼠标离开方位参考按钮区域后，隐藏下拉菜单参考按钮
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toolStripButtonUpMode_MouseLeave(object sender, EventArgs e)
        {
            // Clears both halves together, undoing the highlight set on mouse enter.
            toolStripButtonUpMode.Checked = false;
            toolStripButtonUpModeMenu.Checked = false;
        }
    }
}
