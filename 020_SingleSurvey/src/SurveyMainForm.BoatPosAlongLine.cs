using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Survey;
using QUADATIA.CommunicationLibrary;
using HCollector.DataSturct;
using Collector;
using SurveyLib;
using ControlLib;
using HCollector.FunctionClass;
using WeifenLuo.WinFormsUI.Docking;
using SingleSurveyLib;
using System.Resources;
using HCameraFuction;

namespace SingleSurvey
{
    public partial class SurveyMainForm : Survey.BaseForm
    {
        /// <summary>
        /// Moves the plan line and boat layers to the new fix, then sets the rotation and pan for
        /// the active mode. Angles are computed in degrees and turned into radians just before they
        /// reach the viewer.
        /// </summary>
        public void UpdateBoatPos(PointXY pos, double heading, SurveyLib.Line catchLine)
        {
            planLineLayer.CatchPlanLine = catchLine;
            shipLayer.AntennaPos = pos;
            shipLayer.Heading = heading;
            // The boundary is the view inset by 50 pixels on each side. The boat is kept inside it
            // when the view has to be re-centred.
            Rectangle ClientRectangle = new Rectangle(new Point(0, 0), this.chartLayersViewer.Size),
                boundary = new Rectangle(ClientRectangle.Left + 50, ClientRectangle.Top + 50, ClientRectangle.Width - 100, ClientRectangle.Height - 100);
            Point boarPoint = chartLayersViewer.CoordinateLayer.CoordToScreen(pos);
            Point center = chartLayersViewer.ClientCenter;
            bool bNeedUpdate = false;

            // Follow mode is switched on only for this update and switched off again at the end of
            // the method.
            surveyLineLayer.FollowMode = LockBoat;
            if (LockBoat)
            {
                if (IsNorthUp)
                {
                    if (HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.NorthType == HCollector.DataSturct.NorthType.PORT)
                        CurrentAngle = azimuthOffset;
                }
                else if (planLineLayer.CatchPlanLine != null && IsLineUp)
                {
                    // Picks the plan line segment closest to the boat, so that line-up mode aligns
                    // the view with the leg being run rather than the first leg. The search starts
                    // at 1 so that each segment spans points i-1 and i. With fewer than two points
                    // no segment is found, nearestIndex stays 0, and GetPoint(-1) is requested.
                    int nearestIndex = 0;
                    double minDistance = 0;
                    for (int i = 1; i < planLineLayer.CatchPlanLine.Count; i++)
                    {
                        // The boat and both segment ends go through one converter built from the
                        // boat's easting, so all distances share a single local frame.
                        CoordConvert co2 = new CoordConvert(pos.dEast);
                        PointXY DrawPoint = co2.BLtoxy(pos.dNorth, pos.dEast);
                        PointXY Line1Point = co2.BLtoxy(planLineLayer.CatchPlanLine[i - 1].dNorth, planLineLayer.CatchPlanLine[i - 1].dEast);
                        PointXY Line2Point = co2.BLtoxy(planLineLayer.CatchPlanLine[i].dNorth, planLineLayer.CatchPlanLine[i].dEast);

                        double distance = FunctionOfLine.msDistancePointToSegment(DrawPoint.dNorth, DrawPoint.dEast, Line1Point.dNorth, Line1Point.dEast, Line2Point.dNorth, Line2Point.dEast);
                        // On the first pass minDistance is seeded unconditionally, because its
                        // starting value of 0 would otherwise never be beaten.
                        if (i == 1 || minDistance > distance)
                        {
                            minDistance = distance;
                            nearestIndex = i;
                        }
                    }
                    PointXY start = planLineLayer.CatchPlanLine[nearestIndex - 1];
                    PointXY end = planLineLayer.CatchPlanLine[nearestIndex];
                    // A single subtraction of 360 keeps results up to 720 inside 0–360.
                    CurrentAngle = Math.Abs(HiMaxSys.CurrentCoord.Azimuth(start.dNorth, start.dEast, end.dNorth, end.dEast));
                    if (CurrentAngle > 360)
                    {
                        CurrentAngle -= 360;
                    }
                }
                else
                {
                    CurrentAngle = heading;
                }
                CurrentAngle = CurrentAngle / 180 * Math.PI;
                // The rotation is reset before SetViewParam so the new angle is applied
                // absolutely, not added to the old rotation.
                chartLayersViewer.CoordinateLayer.CurrentAngle = 0;
                chartLayersViewer.FlyTo(pos.dNorth, pos.dEast, chartLayersViewer.CoordinateLayer.CurrentScale, CurrentAngle * 180 / Math.PI);
                // Moves the boat from the viewer centre to the middle of the boundary.
                chartLayersViewer.PanView(chartLayersViewer.ClientCenter, new Point((boundary.Left + boundary.Right) / 2, (boundary.Top + boundary.Bottom) / 2));
                chartLayersViewer.Invalidate();
                bNeedUpdate = true;
            }
            else
            {
                center = chartLayersViewer.ClientCenter;
                if (IsNorthUp)
                {
                    if (HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.NorthType == HCollector.DataSturct.NorthType.PORT)
                        CurrentAngle = azimuthOffset;
                    // Places the centre on the boundary edge opposite the heading (heading + 180),
                    // so the boat sits behind centre and more chart shows ahead.
                    Collector.AreaClip.GetRadialPoint(boundary, chartLayersViewer.ClientCenter, heading + 180, ref center);
                }
                else if (planLineLayer.CatchPlanLine != null && IsLineUp)
                {
                    int nLine = 0;
                    double minDistance = 0;
                    for (int i = 1; i < planLineLayer.CatchPlanLine.Count; i++)
                    {
                        CoordConvert co2 = new CoordConvert(pos.dEast);
                        PointXY Ship_Point = co2.BLtoxy(pos.dNorth, pos.dEast);
                        PointXY Line1Point = co2.BLtoxy(planLineLayer.CatchPlanLine[i - 1].dNorth, planLineLayer.CatchPlanLine[i - 1].dEast);
                        PointXY Line2Point = co2.BLtoxy(planLineLayer.CatchPlanLine[i].dNorth, planLineLayer.CatchPlanLine[i].dEast);

                        double distance = FunctionOfLine.msDistancePointToSegment(Ship_Point.dNorth, Ship_Point.dEast, Line1Point.dNorth, Line1Point.dEast, Line2Point.dNorth, Line2Point.dEast);
                        if (i == 1 || minDistance > distance)
                        {
                            minDistance = distance;
                            nLine = i;
                        }
                    }
                    PointXY start = planLineLayer.CatchPlanLine[nLine - 1];
                    PointXY end = planLineLayer.CatchPlanLine[nLine];
                    CurrentAngle = Math.Abs(HiMaxSys.CurrentCoord.Azimuth(start.dNorth, start.dEast, end.dNorth, end.dEast));
                    if (CurrentAngle > 360)
                    {
                        CurrentAngle -= 360;
                    }
                }
                else
                {
                    CurrentAngle = heading;
                    // In heading-up mode the boat is anchored at the bottom middle of the
                    // boundary, facing up into the view.
                    center = new Point((boundary.Left + boundary.Right) / 2, boundary.Bottom);
                }

                if (FollowBoat)
                {
                    // While the boat is still on screen, only the rotation is updated about the
                    // current centre. A full re-centre happens only once the boat leaves the
                    // client area.
                    if (ClientRectangle.Contains(boarPoint))
                    {
                        CurrentAngle = CurrentAngle / 180 * Math.PI;
                        chartLayersViewer.RotateView(CurrentAngle * 180 / Math.PI - chartLayersViewer.CoordinateLayer.CurrentAngle, chartLayersViewer.ClientCenter);
                    }
                    else
                    {
                        Collector.AreaClip.GetRadialPoint(boundary, chartLayersViewer.ClientCenter, heading + 180, ref center);
                        CurrentAngle = CurrentAngle / 180 * Math.PI;
                        chartLayersViewer.CoordinateLayer.CurrentAngle = 0;
                        chartLayersViewer.FlyTo(pos.dNorth, pos.dEast, chartLayersViewer.CoordinateLayer.CurrentScale, CurrentAngle * 180 / Math.PI);
                        chartLayersViewer.PanView(chartLayersViewer.ClientCenter, center);
                        chartLayersViewer.Invalidate();
                        bNeedUpdate = true;
                    }
                }
            }

            surveyLineLayer.Invalidate();
            // A full map refresh already redraws the ship layer, so a separate refresh is needed
            // only when no refresh happened.
            if (!bNeedUpdate)
            {
                shipLayer.Invalidate();
                chartLayersViewer.Refresh();
            }
            surveyLineLayer.FollowMode = false;
        }

        private void UpdateHeadingInfo(GPSInfo newGpsInfo)
        {
            // A FIXED heading from a dedicated source takes precedence while its Flag is within
            // 2000 of this fix. Otherwise heading is derived from consecutive fixes.
            bool needReturn = false;
            if (SurveyInfo.Heading.Quality == HeadingInfo.HeadingQuality.FIXED
                && Math.Abs(newGpsInfo.Flag - SurveyInfo.Heading.Flag) < 2000)
                needReturn = true;
            // A course is derived only when both fixes are valid and share the same hour, minute
            // and second.
            if (needReturn || lastHeadingInfo == null || newGpsInfo.Quality == GPSInfo.GPSQuality.Invalid
                || lastHeadingInfo.Quality == GPSInfo.GPSQuality.Invalid
                || lastHeadingInfo.Time.Hour != newGpsInfo.Time.Hour || lastHeadingInfo.Time.Minute != newGpsInfo.Time.Minute
                || lastHeadingInfo.Time.Second != newGpsInfo.Time.Second)
                return;

            HeadingInfo tmpHeadingInfo = new HeadingInfo();
            tmpHeadingInfo.Quality = HeadingInfo.HeadingQuality.VALID;
            // The argument order is new fix first, then previous fix. The value stored is whatever
            // GetHooking returns for that pair.
            tmpHeadingInfo.Heading = HiMaxSys.CurrentCoord.Azimuth(newGpsInfo.Latitude, newGpsInfo.Longitude, lastHeadingInfo.Latitude, lastHeadingInfo.Longitude);
            tmpHeadingInfo.Time = newGpsInfo.Time;
            tmpHeadingInfo.Flag = newGpsInfo.Flag;
            SurveyInfo.AddBuffer(tmpHeadingInfo);
            if (this.SurveyInfo.Recording == true)
            {
                surveyLineManager.AddRecord(tmpHeadingInfo);
            }
            if (this.IsHandleCreated)
            {
                // Invoke runs FollowLine on the UI thread. Without IsHandleCreated it would throw
                // before the form exists.
                this.Invoke(new EventHandler(FollowLine));
            }
        }

#if OTHER_MAP_ENGINE // integratedDevice_OnData: only InitDevices/DevicesDispose (out) bind it; written against another device library (PRH/Sounder/PPS factories, Uart, Lang, commObject, a QuadatiaGpsEx(GpsDevice, CommType) constructor, DeviceIntegrated) that 016 does not offer
        protected void integratedDevice_OnData(IntegratedInfo gpsInfo, byte[] commData)
        {
            if (null != gpsInfo)
            {
                // The integrated record is handed on as ordinary GPS data with an empty raw
                // buffer. The original comm bytes are not passed on.
                gpsDevice_OnData(IntegratedInfo_Convert_GPSInfo(gpsInfo), new byte[0]);
                Position_GetNewData(new GpsPoint());
            }
        }
#endif
    }
}
