/*
 * Keeps the per-edge line equations of the closed station polygon in point_K and point_B in step
 * with the route-planning form's angle table, and saves the drawn points as a CSV mission file.
 * CalcStraightSlope builds one slope and intercept per edge from map.drawingPoints, ending with
 * the closing edge from the last point back to the first. The delete handler relies on that
 * layout: entry i is the edge from point i to point i+1. Removing a station therefore drops its
 * two adjacent edges and inserts one bridging edge, and updateanglestr labels and folds that
 * edge's angle for the table.
 */
using SpaceArrow.Control;
using MissionPlanning;
using System;
using System.Linq;
using System.Windows.Forms;
using MissionPlanning.Scouts;
using System.IO;
using GMap.NET;
using CustomMessageBox;
using MissionPlanning.Controls.BackstageView;

namespace FVerticalVelocity.Controls
{
    public partial class MapForm : Form
    {
        /// <summary>
        /// 计算测站点两点组成直线的斜率、截距
        /// </summary>
        private void CalcStraightSlope()
        {
            // Both lists are emptied first, so with no points they stay empty rather than holding
            // stale edges; backupdrawpoint is cleared only when points exist.
            point_K.Clear();
            point_B.Clear();
            if (this.map.drawingPoints.Count == 0)
            {
                return;
            }
            backupdrawpoint.Clear();
            //计算斜比
            for (int i = 0; i < this.map.drawingPoints.Count; i++)
            {
                backupdrawpoint.Add(new PointLatLngAlt(this.map.drawingPoints[i]));//备份规划点集合
                // Longitude is x and latitude is y. For example, current (lng 1, lat 3) and next
                // (lng 2, lat 5) give k = (3-5)/(1-2) = 2 and b = (1*5-2*3)/(1-2) = 1, so lat =
                // 2*lng + 1. Equal longitudes divide by zero, which for doubles gives an infinite
                // or NaN value, not an exception.
                if (i < this.map.drawingPoints.Count - 1)
                {
                    double x1 = this.map.drawingPoints[i + 1].Lng;//下一测站点经度
                    double y1 = this.map.drawingPoints[i + 1].Lat;//下一测站点纬度
                    double x2 = this.map.drawingPoints[i].Lng;//当前测站点经度
                    double y2 = this.map.drawingPoints[i].Lat;//当前测站点纬度

                    //计算斜率
                    point_K.Add((y2 - y1) / (x2 - x1));
                    //计算截距
                    point_B.Add((x2 * y1 - x1 * y2) / (x2 - x1));
                }
            }
            // The closing edge is appended last, so both lists end with one entry per point; with
            // a single point both ends coincide and 0/0 gives NaN.
            double x3 = this.map.drawingPoints[0].Lng;//第一个测站点经度
            double y3 = this.map.drawingPoints[0].Lat;//第一个测站点纬度
            double x4 = this.map.drawingPoints[this.map.drawingPoints.Count - 1].Lng;//经度
            double y4 = this.map.drawingPoints[this.map.drawingPoints.Count - 1].Lat;//纬度
            //计算斜率
            double k = (y3 - y4) / (x3 - x4);
            //计算截距
            double b = (x3 * y4 - x4 * y3) / (x3 - x4);
            point_K.Add(k);
            point_B.Add(b);
            return;
        }
        /// <summary>
        /// 更新测站夹角
        /// </summary>
        /// <param name="anglestr"></param>
        /// <param name="ang"></param>
        /// <param name="index"></param>
        private void updateanglestr(ref string anglestr, ref double ang, int index)
        {
            // The next point wraps to index 0 after the last, matching the closing edge at the end
            // of point_K.
            int otherIndex;
            if (index + 1 >= this.map.drawingPoints.Count)
                otherIndex = 0;
            else
                otherIndex = index + 1;

            // The label compares this point with the next one; for example, a next point further
            // south and not further west gives "N/E".
            if (this.map.drawingPoints[index].Lat >
            this.map.drawingPoints[otherIndex].Lat &&
            this.map.drawingPoints[index].Lng <=
            this.map.drawingPoints[otherIndex].Lng)
            {
                anglestr = "N/E";
            }
            else if (this.map.drawingPoints[index].Lat <=
            this.map.drawingPoints[otherIndex].Lat &&
            this.map.drawingPoints[index].Lng <
            this.map.drawingPoints[otherIndex].Lng)
            {
                anglestr = "E/S";
            }
            else if (this.map.drawingPoints[index].Lat <
            this.map.drawingPoints[otherIndex].Lat &&
            this.map.drawingPoints[index].Lng >=
            this.map.drawingPoints[otherIndex].Lng)
            {
                anglestr = "S/W";
            }
            else if (this.map.drawingPoints[index].Lat >=
            this.map.drawingPoints[otherIndex].Lat &&
            this.map.drawingPoints[index].Lng > 
            this.map.drawingPoints[otherIndex].Lng)
            {
                anglestr = "W/N";
            }
            else
            {
                // Reached only when both points have equal latitude and longitude; every other
                // case matches one of the branches above.
                anglestr = "N/W";
            }

            // For other labels, values below -45 become -90 - ang, and any result above 45 becomes
            // 90 - ang. For example, "E/S" with -60 becomes -30, and "E/S" with 60 becomes 30.
            if (anglestr == "N/E" || anglestr == "N/W")
            {
                ang = -1 * ang;
            }
            else if (anglestr == "S/E" || anglestr == "W/S")
            {
                ang = 0;
            }
            else if (-1 * ang > 45)
            {
                ang = -90 - ang;
            }

            if (ang > 45)
            {
                ang = 90 - ang;
            }
            return;
        }

        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int j = 0;
            PointLatLngAlt pointBefore = new PointLatLngAlt();
            PointLatLngAlt pointNext = new PointLatLngAlt();
            double Lng = 0;
            double Lat = 0;
            double newLng = 0;
            double newLat = 0;
            double k = 0;
            double b = 0;
            double ang = 0;
            string anglestr = "";

            // Without the route-planning form there is no table to maintain, so only the marker is
            // cleared.
            if (routeplanningform == null)
            {
                this.map.ClearMissionClickedMarker(MarkerClickPoint);
                return;
            }

            if (!this.map.drawingPoints.Contains(MarkerClickPoint))
            {
                return;
            }

            j = this.map.drawingPoints.IndexOf(MarkerClickPoint);

            // With more than three stations, the two edges touching station j leave the form's
            // angle list and point_K/point_B before the point is cleared.
            if (this.map.drawingPoints.Count > 3 && !isInplanning)
            {
                //移除角度
                if (j == 0)
                {
                    // For the first station the adjacent edges are edge 0 and the closing edge.
                    // After removeangle(0) shifts the form's list, the closing edge sits at
                    // point_K.Count - 2, because point_K is still full length.
                    pointBefore = this.map.drawingPoints[this.map.drawingPoints.Count - 1];
                    pointNext = this.map.drawingPoints[1];
                    //列表中移除角度
                    routeplanningform.removeangle(0);
                    routeplanningform.removeangle(point_K.Count - 2);

                    point_K.RemoveAt(0);
                    point_K.RemoveAt(point_K.Count - 1);
                    point_B.RemoveAt(0);
                    point_B.RemoveAt(point_B.Count - 1);
                }
                else if (j == this.map.drawingPoints.Count - 1)
                {
                    // For the last station the adjacent edges are the final two. Removing Count -
                    // 2 twice from the form's list takes both, since the second edge shifts down.
                    pointBefore = this.map.drawingPoints[this.map.drawingPoints.Count - 2];
                    pointNext = this.map.drawingPoints[0];
                    //列表中移除角度
                    routeplanningform.removeangle(point_K.Count - 2);
                    routeplanningform.removeangle(point_K.Count - 2);

                    point_K.RemoveAt(point_K.Count - 2);
                    point_K.RemoveAt(point_K.Count - 1);
                    point_B.RemoveAt(point_B.Count - 2);
                    point_B.RemoveAt(point_B.Count - 1);
                }
                else
                {
                    // Edges j-1 and j are removed higher index first, so the lower index still
                    // names the right entry.
                    pointBefore = this.map.drawingPoints[j - 1];
                    pointNext = this.map.drawingPoints[j + 1];
                    //列表中移除角度
                    routeplanningform.removeangle(j);
                    routeplanningform.removeangle(j - 1);

                    point_K.RemoveAt(j);
                    point_K.RemoveAt(j - 1);
                    point_B.RemoveAt(j);
                    point_B.RemoveAt(j - 1);
                }
            }

            // The count check below reads drawingPoints as it stands after this call.
            this.map.ClearMissionClickedMarker(MarkerClickPoint);

            if (isInplanning)
            {
                return;
            }

            routeplanningform.removelocationcell(j);
            routeplanningform.ResetSumLocationDistanceColumn(j);

            // With fewer than three stations the angle table is cleared and no bridging edge is
            // added.
            if (this.map.drawingPoints.Count < 3)
            {
                //清空数据表
                routeplanningform.clearangle();
                return;
            }

            // The bridging edge runs from the station before j to the one after it, using
            // CalcStraightSlope's formulas with pointBefore as the current point.
            Lng = pointBefore.Lng;
            Lat = pointBefore.Lat;
            newLng = pointNext.Lng;
            newLat = pointNext.Lat;

            //计算斜率
            k = (Lat - newLat) / (Lng - newLng);
            //计算截距
            b = (newLng * Lat - Lng * newLat) / (newLng - Lng);

            // It replaces the removed pair at j - 1; after deleting station 0 it is the new
            // closing edge and goes at the end. For example, deleting j = 2 of 5 leaves 3 edges,
            // and the edge from station 1 to station 3 goes in at index 1, giving 4 edges.
            int insertIndex = j - 1 >= 0 ? j - 1 : point_K.Count;
            point_K.Insert(insertIndex, k);
            point_B.Insert(insertIndex, b);

            //计算角度
            ang = Math.Atan(k) / Math.PI * 180;
            anglestr = "";
            updateanglestr(
                ref anglestr,
                ref ang,
                j - 1 >= 0 ? j - 1 : this.map.drawingPoints.Count - 1);
            //添加角度
            routeplanningform.updateangle(
                (j - 1 >= 0 ? j - 1 : this.map.drawingPoints.Count - 1) + 1,
                (int)ang,
                anglestr,
                j.ToString() + "-" + (j + 1).ToString(),
                false);

            //计算与下一个测站的距离
            routeplanningform.updatelocationdistance(j);
        }

        private void tsbSave_Click(object sender, EventArgs e)
        {
            SaveMission();
        }

        /// <summary>
        /// 存储任务
        /// </summary>
        public void SaveMission()
        {
            SaveFileDialog sf = new SaveFileDialog();
            sf.Filter = "mission files|*.csv";
            sf.DefaultExt = "csv";
            sf.FilterIndex = 1;
            sf.RestoreDirectory = true;
            DateTime time = DateTime.Now;
            string time1 = time.ToString("yyyy_MM_dd_HH_mm_ss");
            sf.FileName = time1;
            // Cancelling the dialog writes nothing; the suggested name is the current local time.
            if (sf.ShowDialog() != DialogResult.OK)
                return;
            // FileMode.Create overwrites an existing file, and each drawn point is written in
            // order on its own line as its ToString text.
            FileStream fs = new System.IO.FileStream(sf.FileName, FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs);
            foreach (var cords in this.map.drawingPoints)
            {
                sw.WriteLine(cords.ToString());
            }
            sw.Close();
            fs.Close();
        }

        private void tsbRead_Click(object sender, EventArgs e)
        {
            ReadMission();
        }
    }
}
