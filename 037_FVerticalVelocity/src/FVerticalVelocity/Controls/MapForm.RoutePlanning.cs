/*
 * Restores a backed-up route onto the map, applies one altitude to every waypoint, and turns a
 * heading and spacing into offsets for generating parallel route lines. SetRePlan copies
 * backupdrawpoint into map.drawingPoints and centres the map on their bounding box.
 * PlanFormUpdateHeight keeps the backup list, the plan table and the map markers in step by index.
 * SetRoutesPara stores its results in shared fields (threshold, xMove, yMove, RouteDirection_K)
 * before calling WayPointRoutesPlanMul.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using GMap.NET;
using GMap.NET.WindowsForms.ToolTips;
using ShareResource;

namespace FVerticalVelocity.Controls
{
     public partial class MapForm : Form
    {
        /// <summary>
        /// 改变航线规划，或者手动添加航点、移动航点
        /// </summary>
        void SetRePlan()
        {
            PointLatLngAlt maxValue;
            PointLatLngAlt minValue;
            PointLatLng pointLatLng;
            map.DeleteFlightArea();
            map.markersOverlay.Polygons.Clear();
            isInplanning = false;
            map.DeleteClick();
            // The bounds start at opposite extremes so the first point replaces both; with no
            // backup points the centre stays at (0,0).
            maxValue = new PointLatLngAlt(-90, -180);
            minValue = new PointLatLngAlt(90, 180);
            int k = 0;
            #region
            foreach (PointLatLngAlt item in backupdrawpoint)
            {
                map.drawingPoints.Add(item);
                if (map.SystemModeID == 1)
                {
                    map.DrawWayPoint(new PointLatLngAlt(item.Lat, item.Lng));
                    // k is raised before labelling, so labels are numbered from 1 in backup order.
                    k++;
                    map.DrawAreaLabelRelocation(k, new PointLatLngAlt(item.Lat, item.Lng, item.Alt));
                }
                maxValue.Lat = maxValue.Lat > item.Lat ? maxValue.Lat : item.Lat;
                maxValue.Lng = maxValue.Lng > item.Lng ? maxValue.Lng : item.Lng;
                minValue.Lat = minValue.Lat < item.Lat ? minValue.Lat : item.Lat;
                minValue.Lng = minValue.Lng < item.Lng ? minValue.Lng : item.Lng;
            }
            if (Program.isMarsCoordinatesInChina)
            {
                // Only the computed centre is converted; the stored points are used as they are.
                pointLatLng = pointConversion.CoordinateConvert(new PointLatLng((maxValue.Lat + minValue.Lat) / 2, (maxValue.Lng + minValue.Lng) / 2));
            }
            else
            {
                pointLatLng = new PointLatLng((maxValue.Lat + minValue.Lat) / 2, (maxValue.Lng + minValue.Lng) / 2);
            }
            #endregion
            if (map.SystemModeID == 1)
            {
                map.mapControl.Position = pointLatLng;
                map.mapDrawWP(map.drawingPoints);
            }
        }

        void waypointclick(int waypointindex)
        {
            startIndex = waypointindex;
        }
        void linepointclick(int linepointindex)
        {
            double rotateangle;
            // Atan gives -90..90 degrees; negatives are shifted into 0..180, e.g. slope -1 gives
            // -45, then 135, before the cast truncates.
            rotateangle = Math.Atan(point_K[linepointindex]) / Math.PI * 180;
            if (rotateangle < 0)
            {
                rotateangle += 180;
            }
            routeplanningform.AddRouteWithOneLine((int)rotateangle);
        }
    void PlanFormUpdateHeight(int height)
    {
        // Index i must address the same waypoint in the backup list, the plan table and the map
        // markers.
        for (int i = 0; i < backupdrawpoint.Count(); i++)
        {
            backupdrawpoint[i].Alt = height;
            routeplanningform.UpdateStreamTable(i, height);
            map.UpdateWayPointHeight(i, height);
        }
        foreach (var item in map.drawingPoints)
        {
            item.Alt = height;
        }
    }
        void SetRoutesPara(int angle, float distance)
        {
            double R, P, Sum;
                if (map.drawingPoints.Count() < 4)
                {
                    XY_Per_rad_RouteEquivalent.ResetSim();
                    return;
                }
                // R is the radius of the latitude circle at the first point, and Sum is the
                // distance in metres expressed in degrees along it; at the equator, 100 m gives
                // about 0.0009.
                R = 6.371e6 * Math.Cos(map.drawingPoints[0].Lat / 180.0 * Math.PI);
                P = 2.0 * Math.PI * R;
                Sum = 360 * 1000 / P * distance / 1000;
                // An angle of 180 returns before any planning state changes.
                if (angle == 180)
                    return;
                // The first call only marks planning as active; later calls need confirmation and
                // refresh the plan form before replanning.
                if (isInplanning == false)
                {
                    isInplanning = true;
                }
                else
                {
                    if (MessageBox.Show(LanguageResource.GetString(LanguageResource.strActiveIoPort), LanguageResource.GetString(LanguageResource.wenxintishi), MessageBoxButtons.OKCancel) != System.Windows.Forms.DialogResult.OK)
                        return;
                    UpdatePlanForm();
                }
                threshold = Sum;
                xMove = threshold * Math.Sin(angle / 180.0f * Math.PI);
                // Scaling by cos(latitude) turns the longitude-degree spacing into latitude
                // degrees; angle 90 gives xMove = threshold and yMove near 0.
                yMove = threshold * Math.Cos(angle / 180.0f * Math.PI) * Math.Cos(map.drawingPoints[0].Lat / 180.0 * Math.PI);
                RouteDirection_K = Math.Tan(angle / 180f * Math.PI);
                WayPointRoutesPlanMul();
            }
    }
}
