using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using HCollector;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using SurveyLib;
using Survey;
using WeifenLuo.WinFormsUI.Docking;
using Collector;
using QUADATIA.CommunicationLibrary;
using DeviceDriver.GpsDriver;
using ShareResource;
using ControlLib;
using System.Media;
using SingleSurvey.DataStruct;
using DeviceDriver;
using SingleSurveyLib;
using SingleSurvey;
using WindowsAPI;

namespace FSurvey
{
    public partial class FormNavi : BaseForm
    {
        #region 工具栏图层管理按钮

        void tsbBoatLock_Click(object sender, EventArgs e)
        {
            ToolStripButton tsb = (ToolStripButton)sender;
            if (!LockBoat)
            {
                LockBoat = true;

                tsb.Image = ShareResource.Properties.Resources.boatOn;
                tsb.Text = AppResource.GetLangString("FormNavi_LockAfterBoat");
                tsb.BackColor = SystemColors.ActiveCaption;
            }
            else
            {
                LockBoat = false;
                tsb.Image = ShareResource.Properties.Resources.boat;
                tsb.Text = AppResource.GetLangString("FormNavi_LockBoat");
                tsb.BackColor = SystemColors.Control;
            }

            // The survey line layer follows the boat only while the lock is on; the layer may not
            // exist yet.
            if (surveyLineLayer != null)
                surveyLineLayer.FollowMode = LockBoat;
        }


        
        private void tsbSelectBlock_Click(object sender, EventArgs e)
        {
            if (EditMode1 == EditMode.Block)
            {
                EditMode1 = EditMode.None;
            }
            else
            {
                EditMode1 = EditMode.Block;
            }
        }

        
        private void tsbSelectLine_Click(object sender, EventArgs e)
        {
            if (EditMode1 == EditMode.SelectLine)
            {
                EditMode1 = EditMode.None;
                // Leaving line-select mode also releases any line caught while it was on.
                RemoveCatchLine();
            }
            else
            {
                EditMode1 = EditMode.SelectLine;
            }
        }

        
        private void PlanManager_BaseLineRemove(BaseLine line)
        {
            //更新捕获测线
            if (catchPlanLine != null && catchPlanLine.Container == line)
            {
                catchPlanLine = null;
                UpdateCatchLine();

                try
                {
                    // Zeroes the offset readout so the display no longer shows values for a line
                    // that no longer exists.
                    yawData.BoatHeading = 0;
                    yawData.PLineHeading = 0;
                    yawData.AngleOffset = 0;
                    yawData.CurrentDistance = 0;
                    yawData.StartDistance = 0;
                    yawData.EndDistance = 0;
                    YawEvent(yawData);
                }
                catch
                { }
            }
        }

        
        void toolStripButtonDxfManager_Click(object sender, EventArgs e)
        {
            if (currentToolForm != null)
            {
                // If the import tool is already open, only LoadFromAppBuilder is called and no
                // second form is created.
                if (currentToolForm.GetType() == typeof(MapImport.MapImportForm))
                {
                    LoadFromAppBuilder(this);
                    return;
                }
            }
            // A false result from LoadFromAppBuilder cancels opening the import tool.
            if (!LoadFromAppBuilder(this))
            {
                return;
            }
            currentToolForm = new MapImport.MapImportForm(true);
            ((MapImport.MapImportForm)currentToolForm).SetSteyle(false);
            ((MapImport.MapImportForm)currentToolForm).changedNavi = false;
            ((MapImport.MapImportForm)currentToolForm).GpsChanged = false;
            ((MapImport.MapImportForm)currentToolForm).Dock = DockStyle.Fill;
            currentToolForm.MaximizeBox = false;
            currentToolForm.MinimizeBox = false;
            ((MapImport.MapImportForm)currentToolForm).StartPosition = FormStartPosition.CenterScreen;
            currentToolForm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            currentToolForm.ForeColor = SystemColors.ControlText;
            currentToolForm.BackColor = SystemColors.Control;
            currentToolForm.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.currentToolForm_FormClosed);

            currentToolForm.MdiParent = this;
            currentToolForm.Show();
            ResetMapImportEventHandler handler = MapImortReset;
            if (handler != null)
            {
                handler();
            }
        }

        
        void RemoveCatchLine()
        {
            if (catchPlanLine != null)
            {
                catchPlanLine = null;
                UpdateCatchLine();
            }
        }

        
        void UpdateCatchLine()
        {
            //更新捕获测线
            planLineLayer.CatchPlanLine = catchPlanLine;

            //更新制图
            chartLayersViewer.Invalidate();
        }

        #endregion

        /// <summary>
        /// 绘制指示箭头
        /// </summary>
        /// <param name="points"></param>
        
        private void DrawArow(Point[] points)
        {
            if (points.Length < 2)
                return;

            // Skips the arrow when the track spans under 5 pixels end to end, where the heading
            // would be too noisy to show.
            if (Math.Sqrt(Math.Pow(points[0].X - points[points.Length - 1].X, 2) + Math.Pow(points[0].Y - points[points.Length - 1].Y, 2)) < 5)
                return;

            Point pd = points[points.Length - 1];
            Point pe = points[points.Length - 2];
            //图片显示范围
            Rectangle rect = chartLayersViewer.ClientRectangle;
            // Nothing is drawn when the head point lies outside the visible chart area.
            if (!rect.Contains(pd))
                return;

            // Atan2 takes (dx, dy), so the angle is measured from the Y axis, matching the
            // Sin-for-X, Cos-for-Y use below.
            double temp = Math.Atan2(pd.X - pe.X, pd.Y - pe.Y);
            //相对于尾部的夹角
            double angle = Math.PI / 6;
            //箭头向量长度
            double length = 10;
            //分别绘制两个箭头
            Point p1 = new Point((int)(pd.X - Math.Sin(temp - angle) * length), pd.Y - (int)(Math.Cos(temp - angle) * length));
            Point p2 = new Point((int)(pd.X - Math.Sin(temp + angle) * length), pd.Y - (int)(Math.Cos(temp + angle) * length));

            //方向坐标序列
            List<Point> paths = new List<Point>();
            paths.Add(pd);
            paths.Add(p1);
            paths.Add(p2);
            // The polygon is closed back at the head so it fills as a solid triangle.
            paths.Add(pd);

            IntPtr hdc = shipLayer.LayerDC;
            int bufcolor = Win32API.RGB(255, 0, 0);
            int pen = Win32API.CreatePen(0, 1, bufcolor);
            int oldPen = Win32API.SelectObject(hdc, pen);
            int brush = Win32API.CreateSolidBrush(bufcolor);
            int oldBrush = Win32API.SelectObject(hdc, brush);
            Win32API.Polygon(hdc, paths.ToArray(), paths.Count);
            // The original pen and brush are restored before deletion, since a GDI object must not
            // be deleted while still selected into a DC.
            Win32API.SelectObject(hdc, oldPen);
            Win32API.SelectObject(hdc, oldBrush);
            Win32API.DeleteObject(pen);
            Win32API.DeleteObject(brush);
        }

        #region 函数实现
        /// <summary>
        /// 根据不同项目初始化设备实例
        /// </summary>
        
#if OTHER_MAP_ENGINE // InitDevices: uncalled; written against another device library (GpsDevice.CreateProtocol, QuadatiaGpsEx.OpenDevice) that 016 does not offer
        protected virtual void InitDevices()
        {
            // The port and baud rate are fixed here and overwrite whatever the task held before
            // the protocol is created.
            currentTask.DeviceGPS.PortName = "COM1";

            currentTask.DeviceGPS.BaudRate = 19200;

            gps = (QuadatiaGpsEx)currentTask.DeviceGPS.CreateProtocol(QuadatiaCommunication.LocalPort);
            gps.DataAnalyzer.Msg.Position.GetNewData += Update1;

            gps.DataAnalyzer.Msg.AziDegree.GetNewData += AziDegree_GetNewData;

            SurveyInfo.GpsOpened = gps.OpenDevice();
        }
#endif

        private void TransportTimer_Tick(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 取得GPS语句的实现策略
        /// </summary>
        /// <param name="commData"></param>
        /// <returns></returns>
        
        private string GetGPSCommData(byte[] commData)
        {
            StringBuilder sb = new StringBuilder();
            string sx = "";
            sb.Append(Encoding.Default.GetString(commData));

            string[] strsss = sb.ToString().Split('\n');

            for (int i = 0; i < strsss.Length; ++i)
            {
                sx = strsss[i];
                // Only GGA lines are handled; every other sentence in the buffer is skipped.
                if (!sx.StartsWith("$GPGGA") && !sx.StartsWith("$GNGGA")) continue;
                int index = sx.StartsWith("$GNGGA") ? sx.IndexOf("$GNGGA") : sx.IndexOf("$GPGGA");
                // Takes the rest of the line starting at the GGA tag and strips NUL padding and the
                // line's carriage return.
                string gga = sx.Substring(index).Trim('\0', '\r') + "\r\n";

                // When several GGA lines arrive in one buffer only the last converted one is kept;
                // with none, the previous outPutGGA is returned unchanged.
                outPutGGA = getGGAOffset(gga);
                sb.Remove(0, sb.Length);
            }
            return outPutGGA;
        }

        /// <summary>
        /// 转换ACSII码为控制字符
        /// </summary>
        /// <param name="commData"></param>
        /// <returns></returns>
        private string GetGpsMessageAcsII(byte[] commData)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(Encoding.Default.GetString(commData));

            return sb.ToString();
        }
        /// <summary>
        /// 解析GPGGA原始数据偏移
        /// </summary>
        /// <param name="oriGGA"></param>
        /// <returns></returns>
        private string getGGAOffset(string oriGGA)
        {
            // GGA fields by comma index: 2 is latitude as ddmm.mmmm, 4 is longitude as dddmm.mmmm;
            // hemisphere fields 3 and 5 are not read or changed.
            string[] gGGAArry = oriGGA.Split(',');
            if (gGGAArry.Length < 5 || gGGAArry[2].Length == 0 || gGGAArry[4].Length == 0)
                return oriGGA;
            // Split ddmm.mmmm into whole degrees and minutes, e.g. 3015.6000 gives 30 + 15.6/60 =
            // 30.26 degrees.
            double latDegree = Math.Floor(Convert.ToDouble(gGGAArry[2]) / 100);
            double gpsY = latDegree + (Convert.ToDouble(gGGAArry[2]) - latDegree * 100) / 60;
            double lonDegree = Math.Floor(Convert.ToDouble(gGGAArry[4]) / 100);
            double gpsX = lonDegree + (Convert.ToDouble(gGGAArry[4]) - lonDegree * 100) / 60;
            // The converter is built from the longitude, so it is created per sentence rather than
            // shared.
            CoordConvert cc = new CoordConvert(gpsX);
            PointXY d = cc.BLtoxy(gpsY, gpsX);

            DevicePosition dptemp = HiMaxSys.ProjectTask.DevicePositionParam;

            //y-x是反的
            double yd, xd;
            // The antenna-to-transducer offset is taken as local Y/X (starboard/forward), turned by
            // the ship's heading (clockwise from north) and subtracted from the projected
            // east/north, so the rewritten sentence reports the transducer position instead of the
            // antenna.
            yd = (dptemp.GpsPosY - dptemp.TransducerPosY);
            xd = (dptemp.GpsPosX - dptemp.TransducerPosX);
            NavFlag.XYH transducer = NavFlag.GetWorkPositionA(-xd, -yd, 0, d.dNorth, d.dEast, 0, shipLayer.Heading / 180 * Math.PI, 0, 0);
            d.dNorth = transducer.X;
            d.dEast = transducer.Y;

            PointXY latLon = cc.xyToBL(d.dNorth, d.dEast);
            // Converts decimal degrees back to ddmm form, e.g. 30.26 gives 30*100 + 0.26*60 =
            // 3015.6.
            double latInt = Math.Floor(latLon.dNorth);
            double lonInt = Math.Floor(latLon.dEast);
            gGGAArry[2] = (latInt * 100 + (latLon.dNorth - latInt) * 60).ToString("0.00000000");
            gGGAArry[4] = (lonInt * 100 + (latLon.dEast - lonInt) * 60).ToString("0.00000000");

            string latlog = "";
            string[] fields = gGGAArry;
            for (int i = 0; i < fields.Length; i++)
            {
                latlog = latlog + fields[i] + ",";
            }
            // Drops the trailing comma added by the join loop so the field count matches the split
            // input.
            latlog = latlog.Remove(latlog.Length - 1);

            // Splitting on '$' and '*' leaves an empty part 0, the body in part 1 and the old
            // checksum in part 2; only part 1 is checksummed and the old checksum is discarded.
            string[] parts = latlog.Split("$*".ToCharArray());
            byte[] data = Encoding.ASCII.GetBytes(parts[1]);
            byte getChecksum = GetChecksum(data, 0, data.Length);
            // The hex checksum is not zero-padded, so a value below 0x10 comes out as one digit,
            // e.g. 0x0A becomes "a".
            latlog = "$" + parts[1] + "*" + Convert.ToString(getChecksum, 16) + "\r\n";
            return latlog;
        }
        /// <summary>
        /// 取和校验码
        /// </summary>
        /// <param name="data"></param>
        /// <param name="start"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        private byte GetChecksum(byte[] data, int start, int len)
        {
            byte result;
            // XOR of every byte in the range; len must be at least 1, otherwise data[start] is
            // still read.
            result = data[start];
            for (int i = 1; i < len; i++)
            {
                result ^= data[i + start];
            }
            return result;
        }
        #endregion
    }
}
