/*
 * Plans a back-and-forth survey route inside the polygon drawn on the map, and fills the
 * route-planning form with per-vertex altitude rows and edge-angle rows. WayPointRoutesPlanMul
 * reorders the polygon vertices to start at startIndex. It then sweeps parallel lines of slope
 * RouteDirection_K across the polygon and intersects each line with edges walked from both ends,
 * which gives alternating route points. The points are collected in pointroutes and summed into a
 * closed-loop distance; in the velocity system mode they are also drawn as numbered waypoints and
 * the map is recentred. Both methods call CalcStraightSlope before reading point_K and point_B, so
 * those lists match the current drawingPoints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EarthStationMap;
using FCollector;
using GMap.NET;
using GMap.NET.WindowsForms;
using SytaVel.Control;
using SurveyLib;

namespace FVerticalVelocity.Controls
{
    public partial class MapForm : Form
    {
        #region 路线规划 航点路线绘制
        /// <summary>
        /// Needs startIndex, RouteDirection_K, xMove, yMove and routeplanningform already set;
        /// point_K[i] and point_B[i] are read as the slope and intercept of the edge leaving vertex
        /// i.
        /// </summary>
        private void WayPointRoutesPlanMul()
        {
            // Fewer than four boundary points is rejected with a message before anything on the
            // map is cleared.
            if (map.drawingPoints.Count < 4)
            {
                MessageBox.Show(Properties.Resources.RoutePointsNotEnough);
                return;
            }

            List<PointLatLngAlt> points = new List<PointLatLngAlt>();
            List<double> ks = new List<double>();
            List<double> bs = new List<double>();
            // maxB and minB bound the intercepts (Lat minus K times Lng) of lines with the route
            // slope through each vertex, i.e. how far the sweep can travel on either side of the
            // first line.
            double maxB = 0;
            double minB = 0;
            CalcStraightSlope();

            #region 坐标计算
            // The two loops rotate the vertex list so that index 0 is startIndex, carrying each
            // vertex's edge slope and intercept along; e.g. with five vertices and startIndex 2
            // the order becomes 2,3,4,0,1.
            for (int dt = startIndex; dt < map.drawingPoints.Count; dt++)
            {
                points.Add(map.drawingPoints[dt]);
                ks.Add(point_K[dt]);
                bs.Add(point_B[dt]);
                double y1 = map.drawingPoints[dt].Lat - RouteDirection_K * map.drawingPoints[dt].Lng;
                if (dt == startIndex)
                {
                    maxB = y1;
                    minB = y1;
                }
                else
                {
                    maxB = maxB > y1 ? maxB : y1;
                    minB = minB < y1 ? minB : y1;
                }
            }
            for (int dt = 0; dt < startIndex; dt++)
            {
                points.Add(map.drawingPoints[dt]);
                ks.Add(point_K[dt]);
                bs.Add(point_B[dt]);
                double y1 = map.drawingPoints[dt].Lat - RouteDirection_K * map.drawingPoints[dt].Lng;
                maxB = maxB > y1 ? maxB : y1;
                minB = minB < y1 ? minB : y1;
            }
            #endregion

            // The first sweep line passes through the rotated first vertex.
            RouteIntercept_B = points[0].Lat - RouteDirection_K * points[0].Lng;
            pointroutes.Clear();
            map.markersRouteOverlay.Markers.Clear();
            map.markersRouteOverlay.Routes.Clear();

            int count = points.Count;
            // upper walks the edges backwards from the closing edge (last vertex to vertex 0) and
            // lower walks forwards from edge 0; the sweep ends when both reach the same edge.
            int upper = count - 1;
            int lower = 0;
            int lineIndex = 0;
            double offset = 0;
            double firstB = points[0].Lat - RouteDirection_K * points[0].Lng;
            // The spacing sign is picked so that the lines move from the first vertex toward
            // whichever extreme intercept lies farther away; the sign of K decides which
            // expression gives that direction.
            if (Math.Abs(maxB - firstB) > Math.Abs(minB - firstB))
            {
                if (RouteDirection_K > 0)
                {
                    offset = -1 * yMove - RouteDirection_K * xMove;
                }
                else
                {
                    offset = yMove + RouteDirection_K * xMove;
                }
            }
            else
            {
                if (RouteDirection_K > 0)
                {
                    offset = yMove + RouteDirection_K * xMove;
                }
                else
                {
                    offset = -1 * yMove - RouteDirection_K * xMove;
                }
            }

            // 航点插值算法
            int step = 0;
            while (lower != upper)
            {
                double lineB = RouteIntercept_B - lineIndex * offset;
                if (step % 4 == 1 || step % 4 == 0)
                {
                    double edgeK = ks[upper];
                    double edgeB = bs[upper];
                    // Intersection of lat = K*lng + lineB with the edge line lat = edgeK*lng +
                    // edgeB; e.g. K=1, lineB=0, edgeK=-1, edgeB=2 gives lng=2/2=1 and lat=-2/-2=1.
                    double lng = (edgeB - lineB) / (RouteDirection_K - edgeK);
                    double lat = (lineB * edgeK - edgeB * RouteDirection_K) / (edgeK - RouteDirection_K);
                    PointLatLngAlt from;
                    PointLatLngAlt to;
                    // Edge upper runs to the next vertex, except the last edge, which closes back
                    // to vertex 0.
                    if (upper < count - 1)
                    {
                        from = points[upper];
                        to = points[upper + 1];
                    }
                    else
                    {
                        from = points[count - 1];
                        to = points[0];
                    }
                    // An intersection within 1e-7 degrees of longitude of an edge end is snapped
                    // onto that vertex, so corners shared by two edges yield exactly the same
                    // point.
                    if (lng - from.Lng < 1e-07 && lng - from.Lng > -1e-07)
                    {
                        lng = from.Lng;
                        lat = from.Lat;
                    }
                    if (lng - to.Lng < 1e-07 && lng - to.Lng > -1e-07)
                    {
                        lng = to.Lng;
                        lat = to.Lat;
                    }
                    // A latitude outside the edge's span means the line misses this edge segment,
                    // so the walk moves to the neighbouring edge and retries the same step without
                    // adding a point.
                    bool outside = (lat < from.Lat && lat < to.Lat) || (lat > from.Lat && lat > to.Lat);
                    if (outside && upper >= 1)
                    {
                        upper--;
                        continue;
                    }
                    pointroutes.Add(new PointLatLng(lat, lng));
                }
                else
                {
                    double edgeK = ks[lower];
                    double edgeB = bs[lower];
                    double lng = (edgeB - lineB) / (RouteDirection_K - edgeK);
                    double lat = (lineB * edgeK - edgeB * RouteDirection_K) / (edgeK - RouteDirection_K);
                    PointLatLngAlt from = points[lower];
                    PointLatLngAlt to = points[lower + 1];
                    if (lng - from.Lng < 1e-07 && lng - from.Lng > -1e-07)
                    {
                        lng = from.Lng;
                        lat = from.Lat;
                    }
                    if (lng - to.Lng < 1e-07 && lng - to.Lng > -1e-07)
                    {
                        lng = to.Lng;
                        lat = to.Lat;
                    }
                    bool outside = (lat < from.Lat && lat < to.Lat) || (lat > from.Lat && lat > to.Lat);
                    if (outside && lower < count - 1)
                    {
                        lower++;
                        continue;
                    }
                    pointroutes.Add(new PointLatLng(lat, lng));
                }

                // More than 5000 steps stops with a message; pointroutes keeps the points found so
                // far and nothing is drawn.
                if (step > 5000)
                {
                    MessageBox.Show(Properties.Resources.RouteTooManyPoints);
                    return;
                }
                if (step % 2 == 0)
                {
                    lineIndex++;
                }
                step++;
            }

            map.markersRouteOverlay.Routes.Clear();
            map.ClearWayPoints();

            // Start values for the bounding box of the route, widened per point below; its centre
            // becomes the new map position.
            var max = new PointLatLngAlt(-90, -180);
            var min = new PointLatLngAlt(90, 180);
            int index = 0;
            double totalDistance = 0;
            // A zero altitude from the form keeps whatever altitude PointLatLngAlt(item) carries.
            int alt = routeplanningform.getalt();

            #region 立即绘制
            foreach (var item in pointroutes)
            {
                PointLatLngAlt tmp = new PointLatLngAlt(item);
                if (alt != 0)
                {
                    tmp.Alt = alt;
                }
                // The last point adds the leg back to the first, so totalDistance is for a closed
                // loop.
                if (index != pointroutes.Count - 1)
                {
                    totalDistance += map.GetDistance(pointroutes[index].Lat, pointroutes[index].Lng, pointroutes[index + 1].Lat, pointroutes[index + 1].Lng);
                }
                else
                {
                    totalDistance += map.GetDistance(pointroutes[index].Lat, pointroutes[index].Lng, pointroutes[0].Lat, pointroutes[0].Lng);
                }
                map.drawingPoints.Add(tmp);
                // Waypoints are drawn and numbered from 1 only in the velocity system mode; other
                // modes get only the drawingPoints entries and the distance.
                if (this.map.SystemModeID == (int)SystemModeEnum.VelocitySystem)
                {
                    this.map.mapDrawWP(new PointLatLngAlt(item.Lat, item.Lng));
                    this.map.SetWayPoint(index + 1, new PointLatLngAlt(item.Lat, item.Lng, tmp.Alt));
                }
                index++;

                max.Lat = max.Lat > item.Lat ? max.Lat : item.Lat;
                max.Lng = max.Lng > item.Lng ? max.Lng : item.Lng;
                min.Lat = min.Lat < item.Lat ? min.Lat : item.Lat;
                min.Lng = min.Lng < item.Lng ? min.Lng : item.Lng;
            }
            #endregion

            // Redraws the boundary polygon from backupdrawpoint after the route overlay was
            // cleared.
            this.map.DrawPolygons(backupdrawpoint);
            routeplanningform.UpdateDistance((int)totalDistance);

            #region 判断垂直速度系统还是垂直矢量系统进行坐标转换
            PointLatLng cc;
            // The centre is converted from WGS-84 to GCJ-02 when Program.isMarsCoordinatesInChina
            // is set, so that it matches map positions in that system.
            if (Program.isMarsCoordinatesInChina)
            {
                cc = pointConversion.wgs84_To_Gcj02(new PointLatLng((max.Lat + min.Lat) / 2, (max.Lng + min.Lng) / 2));
            }
            else
            {
                cc = new PointLatLng((max.Lat + min.Lat) / 2, (max.Lng + min.Lng) / 2);
            }
            #endregion

            if (this.map.SystemModeID == (int)SystemModeEnum.VelocitySystem)
            {
                this.map.mapControl.Position = cc;
                this.map.mapDrawWP(this.map.drawingPoints);
            }
        }

        /// <summary>
        /// Rebuilds the form's rows from drawingPoints: one antenna row per vertex, numbered from 1
        /// with the altitude truncated to int and the first flagged true, and one record row per
        /// edge giving its direction angle.
        /// </summary>
        private void UpdatePlanForm()
        {
            int i = 0;
            routeplanningform.ClearAntenna();
            routeplanningform.ClearRecord();
            // With no points the form stays empty.
            if (map.drawingPoints.Count == 0)
            {
                return;
            }
            CalcStraightSlope();
            double angle;
            string strangle;
            // Covers all slopes but the last; i is left at point_K.Count - 1 for the final rows
            // after the loop.
            for (i = 0; i < point_K.Count - 1; i++)
            {
                if (i == 0)
                {
                    routeplanningform.UpdateAntenna(i + 1, (int)map.drawingPoints[i].Alt, true);
                }
                else
                {
                    routeplanningform.UpdateAntenna(i + 1, (int)map.drawingPoints[i].Alt, false);
                }
                // Below three slopes no angle records are written, only antenna rows.
                if (point_K.Count < 3)
                {
                    continue;
                }
                // Arctangent of the edge slope in degrees, in the range -90 to 90; e.g. slope 1
                // gives 45. updateanglestr may then rewrite both the angle and its label by
                // reference.
                angle = Math.Atan(point_K[i]) / Math.PI * 180;
                strangle = "";
                updateanglestr(ref strangle, ref angle, i);
                // The label lists the edge's two vertex numbers on separate lines, e.g. "1\n2".
                routeplanningform.UpdateRecord(i + 1, (int)angle, strangle, (i + 1).ToString() + "\n" + (i + 2).ToString(), false);
            }
            routeplanningform.UpdateAntenna(i + 1, (int)map.drawingPoints[i].Alt, false);
            if (point_K.Count < 3)
            {
                return;
            }
            double angle1 = Math.Atan(point_K[i]) / Math.PI * 180;
            string strangle1 = "";
            updateanglestr(ref strangle1, ref angle1, i);
            // The last edge's label names only its start vertex.
            routeplanningform.UpdateRecord(i + 1, (int)angle1, strangle1, (i + 1).ToString() + "\n", false);
        }
        #endregion
    }
}
