/*
 * Moves the boat marker on the chart and keeps the view aligned with it. UpdateBoatPos sets the
 * ship layer's antenna position and heading, then picks a view rotation in degrees from the
 * display mode (north up, survey line up, or boat heading) and converts it to radians for the
 * viewer. When LockBoat is set the view is always flown to the boat; when only FollowBoat is set,
 * the view rotates in place while the boat is on screen and re-centres once it leaves the client
 * area. If neither of those re-centring paths ran, the layers are simply invalidated so they
 * repaint.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using ControlLib;
using Collector;
using DeviceDriver;
using System.Runtime.CompilerServices;
using SurveyLib;
using SCollector.FunctionClass;
using SingleSurveyLib;
using System.Drawing;
using HCollector.FunctionClass;
using HCollector.DataSturct;
using Crom.Controls.Docking;
using WeifenLuo.WinFormsUI.Docking.Win32;
using HCollector;

namespace SingleSurvey
{
    public partial class SurveyMainForm : Survey.BaseForm
    {
        
        #region 自定义变量

        /// <summary>
        /// 刷新boat位置
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="heading"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]//这个方法用于禁止内联
        protected void UpdateBoatPos(PointXY pos, double heading)
        {
            shipLayer.AntennaPos = pos;

            // The GPS mode adds HeadingCorrect to the incoming heading. The input mode ignores the
            // incoming heading and uses HeadingInput. Any other mode passes the heading through
            // unchanged.
            if (headingType == HeadingType.headingDoubleGPS)//采用GPS方位（只有GPS方位正常）
            {
                shipLayer.Heading = heading + HeadingCorrect;
            }
            else if (headingType == HeadingType.headingInput)//采用罗经方位（只有室内进行无GPS测试）
            {
                shipLayer.Heading = HeadingInput;
            }
            else//不采用方位
            {
                shipLayer.Heading = heading;
            }

            Rectangle rect = chartLayersViewer.ClientRectangle;
            // Insets the client area by 50 pixels on every side, e.g. an 800x600 client gives
            // (50,50) with size 700x500.
            Rectangle innerRect = new Rectangle(rect.Left + 50, rect.Top + 50, rect.Width - 100, rect.Height - 100);
            // The screen point is taken before the view moves, so it shows where the boat sits in
            // the current view; the follow branch uses it to test visibility.
            Point point = chartLayersViewer.CoordinateLayer.CoordToScreen(pos);
            bool updated = false;
            // Holds degrees until it is converted to radians just before it is handed to the
            // viewer.
            double dazimuth;
            if (LockBoat)//锁定方位
            {
                dazimuth = 0;
                if (IsNorthUp)//正北朝上
                {
                    if (HiMaxSys.CurrentDisplayConfig.NorthType == NorthType.PlanLineNorthUp)
                        dazimuth = azimuthOffset;
                }
                else if (CatchPlanLine != null && IsLineUp)//测线朝上
                {
                    // Finds the plan-line segment nearest the boat. Each pair of consecutive
                    // vertices is projected to plane coordinates with a converter built from the
                    // boat's easting. The first segment, or any strictly closer one, wins, and
                    // minIndex keeps that segment's end vertex.
                    int minIndex = 0;
                    double minDistance = 0;
                    for (int i = 1; i < CatchPlanLine.Count; i++)
                    {
                        HCollector.FunctionClass.CoordConvert coordConvert = new HCollector.FunctionClass.CoordConvert(pos.dEast);
                        PointXY posXY = coordConvert.BLtoxy(pos.dNorth, pos.dEast);
                        PointXY lp = coordConvert.BLtoxy(CatchPlanLine[i - 1].dNorth,
                                CatchPlanLine[i - 1].dEast);
                        PointXY nLp = coordConvert.BLtoxy(CatchPlanLine[i].dNorth,
                            CatchPlanLine[i].dEast);
                        double distance = FunctionOfLine.msDistancePointToSegment(posXY.dNorth, posXY.dEast, lp.dNorth, lp.dEast, nLp.dNorth, nLp.dEast);
                        if (i == 1 || minDistance > distance)
                        {
                            minDistance = distance;
                            minIndex = i;
                        }
                    }
                    PointXY startPoint = CatchPlanLine[minIndex - 1];
                    PointXY endPoint = CatchPlanLine[minIndex];
                    // The bearing of the nearest segment becomes the up direction. A value above
                    // 360 is wrapped once, e.g. 365 becomes 5.
                    dazimuth = HiMaxSys.CurrentCoord.Azimuth(startPoint.dNorth, startPoint.dEast, endPoint.dNorth, endPoint.dEast);
                    if (dazimuth > 360)
                        dazimuth -= 360;
                }
                else
                {
                    dazimuth = heading;
                }

                // Converts degrees to the radians the viewer expects, e.g. 90 becomes π/2.
                dazimuth = dazimuth / 180 * Math.PI;
                chartLayersViewer.Invalidate();
                // FlyTo keeps the current scale, so only the centre and rotation change.
                chartLayersViewer.FlyTo(pos.dNorth, pos.dEast, chartLayersViewer.CoordinateLayer.CurrentScale, dazimuth);
                // Because the insets are equal, this target is the client centre itself, e.g.
                // (400,300) for an 800x600 client.
                chartLayersViewer.PanView(chartLayersViewer.ClientCenter,
                    new Point((innerRect.Left + innerRect.Right) / 2, (innerRect.Top + innerRect.Bottom) / 2));
                chartLayersViewer.Invalidate();
                updated = true;
            }
            else//不锁定方位
            {
                dazimuth = 0;
                Point centerPoint = chartLayersViewer.ClientCenter;
                if (IsNorthUp)//正北朝上
                {
                    if (HiMaxSys.CurrentDisplayConfig.NorthType == NorthType.PlanLineNorthUp)
                        dazimuth = azimuthOffset;
                    // Replaces centerPoint with a point that AreaClip.GetRadialPoint derives from
                    // innerRect, the client centre and the reversed heading (heading + 180).
                    AreaClip.GetRadialPoint(innerRect, chartLayersViewer.ClientCenter, heading + 180, ref centerPoint);
                }
                else if (CatchPlanLine != null && IsLineUp)//测线朝上
                {
                    int minIndex = 0;
                    double minDistance = 0;
                    for (int i = 1; i < CatchPlanLine.Count; i++)
                    {
                        HCollector.FunctionClass.CoordConvert coordConvert = new HCollector.FunctionClass.CoordConvert(pos.dEast);
                        PointXY posXY = coordConvert.BLtoxy(pos.dNorth, pos.dEast);
                        PointXY lp = coordConvert.BLtoxy(CatchPlanLine[i - 1].dNorth,
                                CatchPlanLine[i - 1].dEast);
                        PointXY nLp = coordConvert.BLtoxy(CatchPlanLine[i].dNorth,
                            CatchPlanLine[i].dEast);
                        double distance = FunctionOfLine.msDistancePointToSegment(posXY.dNorth, posXY.dEast, lp.dNorth, lp.dEast, nLp.dNorth, nLp.dEast);
                        if (i == 1 || minDistance > distance)
                        {
                            minDistance = distance;
                            minIndex = i;
                        }
                    }
                    PointXY startPoint = CatchPlanLine[minIndex - 1];
                    PointXY endPoint = CatchPlanLine[minIndex];
                    dazimuth = HiMaxSys.CurrentCoord.Azimuth(startPoint.dNorth, startPoint.dEast, endPoint.dNorth, endPoint.dEast);
                    if (dazimuth > 360)
                        dazimuth -= 360;
                }
                else
                {
                    dazimuth = heading;
                    // In heading-up mode the boat is placed at the bottom middle of the inset
                    // area, e.g. (400,550) for an 800x600 client.
                    centerPoint = new Point((innerRect.Left + innerRect.Right) / 2, innerRect.Bottom);
                }

                //追踪
                if (FollowBoat)
                {
                    dazimuth = dazimuth / 180 * Math.PI;
                    // While the boat is still inside the client area, the view only rotates about
                    // its centre and does not move. Once the boat leaves, the view is flown back
                    // to it and panned to centerPoint.
                    if (rect.Contains(point))
                    {
                        chartLayersViewer.RotateView(dazimuth, chartLayersViewer.ClientCenter);
                    }
                    else
                    {
                        chartLayersViewer.Invalidate();
                        chartLayersViewer.FlyTo(pos.dNorth, pos.dEast, chartLayersViewer.CoordinateLayer.CurrentScale, dazimuth);
                        chartLayersViewer.PanView(chartLayersViewer.ClientCenter, centerPoint);
                        chartLayersViewer.Invalidate();
                        updated = true;
                    }
                }
            }

            // This runs when no FlyTo path ran, so the position and heading changes still reach
            // the screen.
            if (!updated)
            {
                surveyLineLayer.Invalidate();
                shipLayer.Invalidate();
                surveyLineLayer.Invalidate();
                chartLayersViewer.Invalidate();
            }
        }

        #endregion
    }

}
