/*
 * Loads waypoint missions from text files onto the map, exports the drawn waypoints and received
 * trail to GPX or KMZ, and handles the map form's toolbar and menu actions. ReadMission parses
 * each line into a point. Depending on SystemModeID, it either keeps the parsed list as
 * drawingPoints or rebuilds 2D and 3D waypoint collections before recentering and redrawing the
 * map. DataProcess takes position and trail updates from outside and keeps the trail in TraList
 * for the KMZ export. It routes the position through SetMapPlane, which marshals to the UI thread
 * with BeginInvoke until MapForm_FormClosed sets isFlag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using FSurveyLib.DataProcess;
using GMap.NET;
using GMap.NET.WindowsForms;
using SytaVel.Control;
using FCollector;
using Serialize;

namespace FVerticalVelocity.Controls
{
    public partial class MapForm : Form
    {
        //外部方法调用到此方法
        public void ReadMission()
        {
            var openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "打开任务文件";
            openFileDialog.Filter = "Plan|*.mission";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The stream and reader are closed by hand on both the error return and the
                // success path, so any new exit added to this method must close them too.
                var f = File.Open(openFileDialog.FileName, FileMode.Open, FileAccess.Read);
                var sr = new StreamReader(f);
                var line = sr.ReadLine();
                var drawLines = new List<PointLatLngAlt>();
                var i = 0;
                while (line != null)
                {
                    try
                    {
                        // Each line must hold longitude, latitude and altitude separated by single
                        // spaces, in that order, and fields beyond the third are ignored. A line
                        // with fewer fields, an empty line, or a value Convert cannot parse with
                        // the current culture throws and lands in the catch.
                        var po = line.Split(' ');
                        var lng = Convert.ToDouble(po[0]);
                        var lat = Convert.ToDouble(po[1]);
                        var alt = Convert.ToSingle(po[2]);
                        var item = new PointLatLngAlt(lat, lng, alt);
                        
                        drawLines.Add(item);
                    }
                    catch
                    {
                        // One bad line rejects the whole file: the method returns before
                        // drawingPoints is touched, so the map keeps its previous waypoints.
                        MessageBox.Show(ResStrings.strFormatError);
                        f.Close();
                        sr.Close();
                        return;
                    }

                    line = sr.ReadLine();
                }

                // In mode 1, drawingPoints starts empty and is refilled in the loop below with
                // altitude-less copies. In any other mode the parsed list is used as is and the
                // map is not recentered or redrawn here.
                this.map.drawingPoints = this.map.SystemModeID == 1 ? new List<PointLatLngAlt>() : drawLines;
                // min starts at the lowest corner and is pushed up with Math.Max, so it ends as
                // the largest latitude and longitude, while max ends as the smallest. For example,
                // latitudes 30 and 32 give min.Lat 32 and max.Lat 30, and a center latitude of
                // (32+30)/2 = 31. An empty file leaves both at their start values and yields
                // center (0, 0).
                var min = new PointLatLngAlt(-90, -180);
                var max = new PointLatLngAlt(90, 180);

                foreach (var item in drawLines)
                {
                    if (this.map.SystemModeID == 1)
                    {
                        this.map.drawingPoints.Add(new PointLatLngAlt(item.Lat, item.Lng));
                        // drawingPoints_three is keyed from 1 upward in file order and keeps the
                        // altitude that the 2D list drops.
                        this.map.drawingPoints_three.Add(++i, new PointLatLngAlt(item.Lat, item.Lng, item.Alt));
                    }

                    min.Lat = Math.Max(min.Lat, item.Lat);
                    min.Lng = Math.Max(min.Lng, item.Lng);
                    max.Lat = Math.Min(max.Lat, item.Lat);
                    max.Lng = Math.Min(max.Lng, item.Lng);
                }

                PointLatLng center;
                // The bounding-box center is computed in file coordinates and, when
                // isMarsCoordinatesInChina is set, passed through pointConversion.Transform before
                // it becomes the map position.
                if (Program.isMarsCoordinatesInChina)
                {
                    center = pointConversion.Transform(new PointLatLng((min.Lat + max.Lat) / 2, (min.Lng + max.Lng) / 2)); //新加的代码，因为m_map中心点会更新；加了之后会在中心位置读到航点线
                }
                else
                {
                    center = new PointLatLng((min.Lat + max.Lat) / 2, (min.Lng + max.Lng) / 2);
                }

                if (this.map.SystemModeID == 1)
                {
                    this.map.mapControl.Position = center;
                    this.map.mapDrawWP(this.map.drawingPoints);
                }

                f.Close();
                sr.Close();

                // The route planning form, if open, is refreshed so it reflects the newly loaded
                // waypoints.
                if (routeplanningform != null)
                {
                    UpdatePlanForm();
                }
            }
        }

        private void tsbSaveMap_Click(object sender, EventArgs e)
        {
            tsbDown_Click(sender, e);
        }

        private void tsbReadMap_Click(object sender, EventArgs e)
        {
            if (!this.map.mapControl.ImportFromGMDP())
            {
                MessageBox.Show(ResStrings.ImportFailure);
            }
        }

        private void tsbUpPoints_Click(object sender, EventArgs e)
        {
            // drawPoint receives the same list object as drawingPoints, not a copy, so later edits
            // on the map are visible through it.
            drawPoint = this.map.drawingPoints;//获取当前的航点信息

            if (iq != null)
            {
                iq.Invoke(drawPoint);
            }
            MessageBox.Show(ResStrings.UploadSuccess);
        }

        private void tsbDown_Click(object sender, EventArgs e)
        {
        }

        private void GMapForm_Load(object sender, EventArgs e)
        {
        }

        private void timer_Tick(object sender, EventArgs e)
        {
        }

        //接收来自引导控制数据
        //接收到来自控制段的数据并刷新
        public void DataProcess(double lat, double lon, List<PointLatLng> points)
        {
            // LatLngAlt is a shared field overwritten on every call, and altitude is forced to 0
            // because only latitude and longitude arrive.
            LatLngAlt.Alt = 0f;
            LatLngAlt.Lat = lat;
            LatLngAlt.Lng = lon;
            SetMapPlane(LatLngAlt, 0f);
            // Keeps the latest trail so tsmiTra_Click can export it to KMZ.
            TraList = points;
            this.map.DrawCenterTail(points);
        }

        private void SetMapPlane(PointLatLngAlt location, float yaw)
        {
            // When called from a non-UI thread, the method re-queues itself on the form's thread
            // with BeginInvoke and returns at once. Once MapForm_FormClosed has set isFlag, the
            // re-queueing stops.
            if (this.map.mapControl.InvokeRequired && !isFlag)
            {
                result = this.BeginInvoke(new SetMapPlaneDele(SetMapPlane), location, yaw);
            }
            else
            {
                // SetWPPoints takes longitude before latitude.
                this.map.SetWPPoints(location.Lng, location.Lat, location.Alt, yaw);
                this.map.mapCenterPoint.Lat = location.Lat;
                this.map.mapCenterPoint.Lng = location.Lng;
            }
        }


        private void GMapForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            gMapControl1.Dispose();
            this.Controls.Clear();
            this.Dispose();
        }

        private void cbxFlowMap_CheckedChanged(object sender, EventArgs e)
        {
        }

        public void DrawTail(PointLatLng pp)
        {
        }

        /// <summary>
        /// 保存航点文件文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = ResStrings.Save;

            // The suggested file name is the current date formatted as year-month-day.
            var daytime = System.DateTime.Now;
            var date = daytime.ToString("yyyy-MM-dd");
            saveFileDialog.FileName = date;

            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            var gpx = new gpxType();
            var i = 0;

            // The waypoint array is created on the first point with the full count, so an empty
            // drawingPoints leaves gpx.wpt null.
            foreach (var draw in this.map.drawingPoints)
            {
                if (gpx.wpt == null)
                {
                    gpx.wpt = new wptType[this.map.drawingPoints.Count];
                }

                wptType m = new wptType();

                // The fixed default date in this check is treated as an unset timestamp and
                // replaced with the current time.
                if (draw.date == new DateTime(2000, 1, 1))
                {
                    m.time = DateTime.Now;
                }
                else
                {
                    m.time = draw.date;
                }

                // Coordinates are converted to decimal to fit the GPX types.
                m.lat = (decimal)draw.Lat;
                m.ele = (decimal)draw.Alt;
                m.lon = (decimal)draw.Lng;
                gpx.wpt[i] = m;

                i++;
            }

            // i is reused as the index into the single track segment.
            i = 0;
            // Exactly one track is written. Its segment and point array are created only when the
            // first CenterList item is seen, so a null or empty CenterList produces a track with
            // no segments.
            if (gpx.trk == null)
            {
                gpx.trk = new trkType[1];
                gpx.trk[0] = new trkType();
            }
            if (this.CenterList != null)
            {
                var center = this.CenterList;
                // CenterList is locked while it is copied, so code that updates it under the same
                // lock cannot change it mid-export. The point array is sized from its count at
                // that moment.
                lock (center)
                {
                    foreach (var item in this.CenterList)
                    {
                        var wpt = new wptType();

                        wpt.lat = (decimal)item.Lat;
                        wpt.time = item.date;
                        wpt.ele = (decimal)item.Alt;
                        wpt.lon = (decimal)item.Lng;

                        if (item.date == new DateTime(2000, 1, 1))
                        {
                            wpt.time = DateTime.Now;
                        }
                        if (gpx.trk[0].trkseg == null)
                        {
                            gpx.trk[0].trkseg = new trksegType[1];
                            gpx.trk[0].trkseg[0] = new trksegType();
                            gpx.trk[0].trkseg[0].trkpt = new wptType[this.CenterList.Count];
                        }

                        gpx.trk[0].trkseg[0].trkpt[i] = wpt;
                        i++;
                    }
                }
            }


            // The whole gpxType is written as XML to the chosen path.
            XMLSerializer.Serialize<gpxType>(gpx, saveFileDialog.FileName);
        }

        private void tsmGD_Click(object sender, EventArgs e)
        {
            // isTDT is cleared before map_choice is called.
            isTDT = false;
            this.map_choice("GD");
        }

        private void tsmGDS_Click(object sender, EventArgs e)
        {
            isTDT = false;
            this.map_choice("谷歌卫星");
        }

        private void cbxFlowMap1_Click(object sender, EventArgs e)
        {
        }

        private void gMapControl1_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void tsmBD_Click(object sender, EventArgs e)
        {
            // This handler and tsmTDT_Click keep the two menu check marks mutually exclusive.
            bingMapToolStripMenuItem.Checked = true;
            openStreeMapToolStripMenuItem.Checked = false;
            this.map_choice("BD");
        }

        private void tsmTDT_Click(object sender, EventArgs e)
        {
            openStreeMapToolStripMenuItem.Checked = true;
            bingMapToolStripMenuItem.Checked = false;
            this.map_choice("TDT");
        }

        private void MapForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Setting isFlag makes SetMapPlane stop posting work to this form.
            isFlag = true;
        }

        //导出航迹
        private void tsmiTra_Click(object sender, EventArgs e)
        {
            var sfd = new SaveFileDialog();
            try
            {
                sfd.Title = "选择文件保存地址";
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // The trail stored by DataProcess is written as KMZ, and the dialog is
                    // disposed whether or not saving succeeds.
                    CreateKMZ.CreateKMZByAuto(sfd.FileName, TraList);
                }
            }
            finally
            {
                if (sfd != null)
                {
                    sfd.Dispose();
                }
            }
        }


        //删除航点
        private void tsmiDelete_Click(object sender, EventArgs e)
        {
            // Clears the current waypoint list through the map control.
            this.map.Clear_WP(this.map.drawingPoints);
        }

        //标定航点
        private void tsmiSD_Click(object sender, EventArgs e)
        {
            // Switches the map into waypoint marking mode with the waypoint counter reset to 0.
            this.map.isDrawWayPoint = true;
            this.map.waypoint_count = 0;
        }
    }
}
