using Collector;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using SingleSurvey.DataStruct;
using SingleSurveyLib;
using Survey;
using SurveyLib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace FSurvey
{
    public partial class FormNavi : BaseForm
    {
        protected void toolStripButtonZoomAll_Click(object sender, EventArgs e)
        {
            // Starts empty and takes in the extent of each loaded layer that has one.
            AreaRect r1 = default(AreaRect);
            if (this.planLineLayer != null)
            {
                AreaRect allView = planLineLayer.PlanManager.AllView;
                if (!allView.IsEmpty)
                    r1 = this.finalAreaRect(r1, allView);
            }
            if (this.proMapLayer != null)
            {
                AreaRect coordRect = this.proMapLayer.ProMapLayerData.CoordRect;
                if (!coordRect.IsEmpty)
                    r1 = this.finalAreaRect(r1, coordRect);
            }
            if (this.markLayer != null)
            {
                AreaRect areaRect = this.markLayer.GetAreaRect();
                if (!areaRect.IsEmpty)
                    r1 = this.finalAreaRect(r1, areaRect);
            }
            // When no layer has an extent the current view is left unchanged.
            if (r1.IsEmpty)
                return;
            this.chartLayersViewer.ZoomView(r1);
        }

        public void shipLayer_RedrawEvent(object sender, EventArgs e)
        {
            if (this.catchPlanLine != null)
            {
                List<Point> pointList = new List<Point>();
                for (int idx = 0; idx < this.catchPlanLine.Count; ++idx)
                {
                    Collector.PointXY point = this.catchPlanLine[idx];
                    pointList.Add(this.chartLayersViewer.CoordinateLayer.CoordToScreen(point));
                }
                // At least two points are needed to draw a line or an arrow.
                if (pointList.Count > 1)
                {
                    // Clipping to the view can split the line into several pieces, or leave none
                    // when it lies fully outside.
                    Point[][] pointPoint1 = AreaClip.ClipPolyline(pointList.ToArray(), this.chartLayersViewer.ClientRectangle);
                    if (pointPoint1.Length != 0)
                    {
                        IntPtr dc = this.shipLayer.LayerDC;
                        int redPen = WindowsAPI.GdiApi.CreatePen(0, 3, ColorTranslator.ToWin32(System.Drawing.Color.FromArgb(byte.MaxValue, 0, 0)));
                        int hgdiobj1 = WindowsAPI.GdiApi.SelectObject(dc, redPen);
                        foreach (Point[] pointPoint2 in pointPoint1)
                            WindowsAPI.GdiApi.Polyline(dc, pointPoint2, pointPoint2.Length);
                        // The previous pen is selected back before the red pen is deleted, because
                        // a pen still selected into a DC should not be deleted.
                        WindowsAPI.GdiApi.SelectObject(dc, hgdiobj1);
                        WindowsAPI.GdiApi.DeleteObject(redPen);
                    }
                    this.DrawArow(pointList.ToArray());
                }
            }
            // GPGGA latitude goes into dNorth and longitude into dEast.
            Collector.PointXY pointXy1 = new Collector.PointXY(FCollector.DataStruct.IFlowSys.GPGGA.Latitude, FCollector.DataStruct.IFlowSys.GPGGA.Longitude);
            if (HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ShowYawInfo && this.catchPlanLine != null)
            {
                try
                {
                    double lineHeading = 0.0;
                    double distanceCurrentStart = 0.0;
                    double angle = 0.0;
                    //计算船当前点到航线起点的里程，及到当前点和航线终点的里程
                    double distanceStartCurrent = 0, distanceCurrentET = 0;
                    if (GetOffsetInfo(this.catchPlanLine, pointXy1, (shipLayer.Heading / 180 * Math.PI), ref lineHeading, ref distanceCurrentStart, ref angle))
                    {
                        yawData.PLineHeading = Functions.RadToAngle(lineHeading);
                        yawData.AngleOffset = Functions.RadToAngle(angle);
                        yawData.BoatHeading = Functions.RadToAngle((shipLayer.Heading / 180 * Math.PI));
                        // The sign of the angle offset sets which side of the planned line the
                        // distance is reported on: a negative angle gives a negative
                        // CurrentDistance.
                        yawData.CurrentDistance = (angle >= 0) ? distanceCurrentStart : (-distanceCurrentStart);
                        CoordConvert coordConvert = new CoordConvert(pointXy1.dEast);
                        // The current point, the line start and the line end are all projected
                        // with one converter built from the current longitude, so the three share
                        // a central meridian and their planar distances can be compared.
                        Collector.PointXY startPointXY = coordConvert.BLtoxy(pointXy1.dNorth, pointXy1.dEast);//当前点转的中央子午线的投影坐标，不再投影一次
                        Collector.PointXY startLinePlan = coordConvert.BLtoxy(this.catchPlanLine[0].dNorth, catchPlanLine[0].dEast);//航线起点的投影坐标
                        Collector.PointXY endLinePlan = coordConvert.BLtoxy(catchPlanLine[catchPlanLine.Count - 1].dNorth, catchPlanLine[catchPlanLine.Count - 1].dEast);
                        // Straight-line distance in projected coordinates, e.g. 30 east and 40
                        // north apart gives 50.
                        distanceStartCurrent = Math.Sqrt((startLinePlan.dEast - startPointXY.dEast) * (startLinePlan.dEast - startPointXY.dEast) + (startLinePlan.dNorth - startPointXY.dNorth) * (startLinePlan.dNorth - startPointXY.dNorth));
                        distanceCurrentET = Math.Sqrt((endLinePlan.dEast - startPointXY.dEast) * (endLinePlan.dEast - startPointXY.dEast) + (endLinePlan.dNorth - startPointXY.dNorth) * (endLinePlan.dNorth - startPointXY.dNorth));
                        yawData.StartDistance = distanceStartCurrent;
                        yawData.EndDistance = distanceCurrentET;
                        this.YawEvent(this.yawData);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the offset calculation is reported as "namespace|type|method"
                    // and swallowed, so the track below is still drawn.
                    string primaryData = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                    string fullName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
                    string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                    string arg = primaryData + "|" + fullName + "|" + methodName;
                    FCollector.DataStruct.IFlowSys.SendCurRunnningErrInfo?.Invoke(arg, ex);
                }
            }
            IntPtr hdc = this.shipLayer.LayerDC;
            Point empty = Point.Empty;
            // Drawing on the ship layer DC is done only while holding its lock, so other users of
            // that DC cannot draw at the same time.
            lock (this.shipLayer.LayerDCLock)
            {
                // The loop starts at index 1, so record 0 is never part of the drawn track.
                for (int index = 1; index < this.singleRecords.Count; ++index)
                {
                    HCollector.DataSturct.SingleRecord singleRecord = this.singleRecords[index];
                    Point gpggaToPoint = this.chartLayersViewer.CoordinateLayer.CoordToScreen(new Collector.PointXY(singleRecord.SampleB, singleRecord.SampleL));
                    // Point.Empty marks that there is no previous point yet; a segment is drawn
                    // only from the second drawn point on.
                    if (empty != Point.Empty)
                    {
                        System.Drawing.Color trackColor = HiMaxSys.CurrentDisplayConfig.TrackLineColor;
                        int penColor = ColorTranslator.ToWin32(trackColor);
                        int trackPen = WindowsAPI.GdiApi.CreatePen(0, 1, penColor);
                        int oldPen = WindowsAPI.GdiApi.SelectObject(hdc, trackPen);
                        // Background mode 1 is GDI TRANSPARENT, so gaps in a styled pen do not
                        // paint over the chart; the old mode is restored after drawing.
                        int oldBkMode = WindowsAPI.GdiApi.SetBkMode(hdc, 1);
                        this.DrawTrackLine(hdc, empty, gpggaToPoint, penColor);
                        WindowsAPI.GdiApi.SelectObject(hdc, oldPen);
                        WindowsAPI.GdiApi.DeleteObject(trackPen);
                        WindowsAPI.GdiApi.SetBkMode(hdc, oldBkMode);
                    }
                    empty = gpggaToPoint;
                }
            }
        }

        private void chartLayersViewer_MouseMove(object sender, MouseEventArgs e)
        {
            //消除不必要的鼠标移动事件
            if (Math.Abs(lastMouseMovePoint.X - e.X) < 3 && Math.Abs(lastMouseMovePoint.Y - e.Y) < 3)
                return;
            // Math.Abs keeps the 25 ms throttle working when Environment.TickCount wraps to a
            // negative value.
            if (Math.Abs(Environment.TickCount - lastMouseMoveTick) < 25)
                return;

            Collector.PointXY tempPointXY = this.chartLayersViewer.CoordinateLayer.ScreenToCoord(e.Location);

            if (this.chartLayersViewer.CurrentOperation == Operation.Measure)
            {
                if (this.chartLayersViewer.CursorLayer.Tag != null)
                {
                    List<Collector.PointXY> tagPoints = (List<Collector.PointXY>)this.chartLayersViewer.CursorLayer.Tag;
                    if (tagPoints.Count > 0)
                    {
                        // The first move adds a rubber-band end point after the fixed start; later
                        // moves only replace that end point.
                        if (tagPoints.Count == 1)
                        {
                            tagPoints.Add(tempPointXY);
                        }
                        else
                        {
                            tagPoints[tagPoints.Count - 1] = tempPointXY;
                        }
                        this.chartLayersViewer.Invalidate();
                    }
                }
            }
            else if (this.chartLayersViewer.CurrentOperation == Operation.LineLayout)
            {
                this.LineLayoutLayer_MouseMove(tempPointXY);
            }
#if OTHER_MAP_ENGINE // barrier (obstacle) editing: no code sets Operation.BarrierEditing and no part holds its barrier layer or point editor
            else if (this.chartLayersViewer.CurrentOperation == Operation.BarrierEditing)
            {
                // 编辑障碍物的端点 
                this.LayerBarrierEditPoint_MouseMove(tempPointXY);
            }
#endif
            else if (this.chartLayersViewer.CurrentOperation == Operation.Editing)
            {
                if (this.editBaseLine != null && this.editBaseLine.MouseMoveS(tempPointXY))
                {
                    this.planLineLayer.PlanManager.ReComputeLines(this.editBaseLine);
                    this.chartLayersViewer.Refresh();
                }
            }
            else if (this.chartLayersViewer.CurrentOperation == Operation.LineLayoutEditing)
            {
                LineLayoutLayer_MouseMove(tempPointXY);
            }
            this.UpdateCursorCoord(tempPointXY);
            // The tick and position are stored only when an event is handled, so skipped events do
            // not move the baseline for the next comparison.
            this.lastMouseMoveTick = Environment.TickCount;
            this.lastMouseMovePoint = e.Location;
        }

        private void chartLayersViewer_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a left double-click ends line layout or barrier point editing.
            if (e.Button != MouseButtons.Left)
                return;
            if (this.chartLayersViewer.CurrentOperation == Operation.LineLayout)
            {
                this.planDrawform?.Save();
                return;
            }
#if OTHER_MAP_ENGINE // barrier (obstacle) editing: no code sets Operation.BarrierEditing and no part holds its barrier layer or point editor
            if (this.chartLayersViewer.CurrentOperation == Operation.BarrierEditing)
                this.ExitBarrierEditPoint();
#endif
        }
    }
}
