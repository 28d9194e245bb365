/*
 * Handles the ship layer's redraw on the survey form by painting extra content straight onto
 * chartLayersViewer through CreateGraphics, so none of it is kept in a chart layer. It draws the
 * track segment from the previous fix to the current one while recording, then computes yaw
 * against the captured plan line and publishes it through YawProcessEvent. It also overlays
 * positioning quality, speed and sounder depth text, and marks navigation-library targets that
 * fall on screen. lastShipPosition carries the previous fix between calls, and yawData is one
 * shared object that each call refills.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;

using Survey;

using HCollector.DataSturct;
using HCollector.Controls;
using HCollector.FunctionClass;
using SCollector.FunctionClass;

using WeifenLuo.WinFormsUI.Docking;

using Collector;
using System.Drawing;
using Survey.Controls;
using Crom.Controls;
using HCameraFuction;
using PlanLine;

using SingleSurvey.DataStruct;
using SingleSurveyLib;
namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        #region 刷新船体层时，事件处理
        /// <summary>
        /// The steps run in a fixed order: track segment, store the position, yaw, status text,
        /// navigation targets. Each later step reads shipPostion, not lastShipPosition.
        /// </summary>
        public void shipLayer_RedrawEvent(object sender, EventArgs e)
        {
            // Latitude goes into dNorth and longitude into dEast; the later BLtoxy, Distance and
            // Azimuth calls all read them in that order.
            PointXY shipPostion = new PointXY(SurveyInfo.Position.Latitude, SurveyInfo.Position.Longitude);
            // A default PointXY in lastShipPosition means there is no earlier fix yet, so the
            // first redraw after start only records the position and draws nothing.
            if (HiMaxSys.CurrentDisplayConfig.IsShowLine && SurveyInfo.Recording && lastShipPosition.Equals(new PointXY()) == false)
            {
                // The track colour is the first entry of the recording colour template, or black
                // when the template is null or empty.
                RecordDisplay rd = ((SingleDisplayConfig)HiMaxSys.CurrentDisplayConfig).RecordParam;
                Color lineColor = Color.Black;
                if (rd.ColorsTemplate != null && rd.ColorsTemplate.Length > 0)
                    lineColor = rd.ColorsTemplate[0];
                // Both ends are converted with the current view mapping, so the segment matches
                // the present zoom and pan.
                Point ps = chartLayersViewer.CoordinateLayer.CoordToScreen(lastShipPosition);
                Point pe = chartLayersViewer.CoordinateLayer.CoordToScreen(shipPostion);
                Graphics sm = chartLayersViewer.CreateGraphics();
                try
                {
                    sm.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    sm.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    sm.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                    using (Pen p = new Pen(lineColor))
                    {
                        sm.DrawLine(p, ps, pe);
                    }
                }
                finally
                {
                    sm.Dispose();
                }
            }

            // This runs even when no segment was drawn. When recording resumes, the next segment
            // therefore starts from the previous redraw's position rather than from where
            // recording stopped.
            lastShipPosition = shipPostion;

            // Yaw is computed only when a plan line has been captured and yaw display is on.
            if (CatchPlanLine != null && HiMaxSys.CurrentDisplayConfig.ShowYawInfo)
            {
                // Any exception here skips only the yaw update for this redraw, for example one
                // thrown by indexing CatchPlanLine. The status text and navigation targets below
                // still draw.
                try
                {
                    double offsetDis = 0, offsetAngle = 0;
                    double plHeading = 0.0;
                    // GetOffsetInfo fills plHeading, offsetDis and offsetAngle through ref. When
                    // it returns false, yawData is left unchanged and no event is raised.
                    if (base.GetOffsetInfo(CatchPlanLine, shipPostion, shipLayer.Heading, ref plHeading, ref offsetDis, ref offsetAngle))
                    {
                        bool isPositiveAngle = offsetAngle >= 0;
                        yawData.BoatHeading = NormalAngle(shipLayer.Heading);
                        yawData.PLineHeading = NormalAngle(plHeading);
                        yawData.AngleOffset = NormalAngle(offsetAngle);

                        // The side of the line is carried in the sign. offsetAngle 5 with
                        // offsetDis 12 gives -12, while offsetAngle -5 gives +12.
                        yawData.CurrentDistance = (isPositiveAngle ? -offsetDis : offsetDis);

                        // One converter, seeded with the ship's longitude, projects all three
                        // points, so the distances below are measured in a single planar frame.
                        HCollector.FunctionClass.CoordConvert coord = new HCollector.FunctionClass.CoordConvert(shipPostion.dEast);
                        PointXY ct = coord.BLtoxy(shipPostion.dNorth, shipPostion.dEast);
                        // Only the first and last plan-line points are used, so intermediate
                        // vertices do not affect the start and end distances.
                        PointXY sp = coord.BLtoxy(CatchPlanLine[0].dNorth, CatchPlanLine[0].dEast);
                        PointXY ep = coord.BLtoxy(CatchPlanLine[CatchPlanLine.Count - 1].dNorth,
                                                   CatchPlanLine[CatchPlanLine.Count - 1].dEast);
                        // 计算到起始点距离
                        double startDistance = Math.Sqrt((sp.dEast - ct.dEast) * (sp.dEast - ct.dEast) + (sp.dNorth - ct.dNorth) * (sp.dNorth - ct.dNorth));
                        // 计算到结束点距离
                        double endDistance = Math.Sqrt((ep.dEast - ct.dEast) * (ep.dEast - ct.dEast) + (ep.dNorth - ct.dNorth) * (ep.dNorth - ct.dNorth));

                        // Both are straight-line planar distances. With sp at east 100, north 200
                        // and ct at east 103, north 204, the start distance is sqrt(9+16) = 5.
                        yawData.StartDistance = startDistance;
                        yawData.EndDistance = endDistance;
                        // Listeners receive the same yawData instance on every call, not a copy.
                        YawProcessEvent(yawData);
                    }
                }
                catch
                { }
            }

            #region 映射层内容、船PPP信息
            // There are two layouts. The standard one uses three rows at x=80 with a single depth
            // line. SingleSingleExtend uses four rows at x=60 with separate first and second depth
            // lines.
            if (HiMaxSys.CurrentDisplayConfig.ShowSurveyStatus)
            {
                if (HiMaxSys.SoftwareType != HiMaxType.SingleSingleExtend)
                {
                    Graphics g = chartLayersViewer.CreateGraphics();
                    try
                    {
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

                        string gpsQuality = "", speed = "", depth = "";
                        Font font;
                        Brush brush = new SolidBrush(Color.Black);
                        // White text on the black theme; any other theme falls back to the black
                        // brush.
                        if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Black)
                            brush = new SolidBrush(Color.White);
                        else if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Day)
                            brush = new SolidBrush(Color.Black);
                        font = new Font(YaHeiTypeText, 18, FontStyle.Bold);

                        // Rows sit 30 pixels apart, at y=10, 40 and 70, under an 18-point bold
                        // font.
                        int left = 80;
                        Point pointGps = new Point(left, 10);
                        SingleSurveyInfo single = (SingleSurveyInfo)SurveyInfo;
                        // This placeholder remains when the sounder type matches none of the three
                        // cases below.
                        depth = "水深一：--";
                        double[] depths = single.SingleSounder.Depth;
                        switch (single.SingleSounder.Type)
                        {
                            // A high-frequency reading is shown under the first-depth label and a
                            // low-frequency reading under the second. In each case only depths[0]
                            // is read.
                            case SounderInfo.SounderDataType.HighFrequency:
                                if (depths.GetLength(0) > 0)
                                    depth = "水深一：" + depths[0].ToString() + "m";
                                else
                                    depth = "水深一：--";
                                break;
                            case SounderInfo.SounderDataType.LowFrequency:
                                if (depths.GetLength(0) > 0)
                                    depth = "水深二：" + depths[0].ToString() + "m";
                                else
                                    depth = "水深二：--";
                                break;
                            case SounderInfo.SounderDataType.DualFrequency:
                                // Dual frequency needs at least two entries. For example, depths
                                // {12.3, 12.6} shows as one combined line ending in "12.3/12.6m".
                                if (depths.GetLength(0) > 1)
                                    depth = "水深：" + depths[0].ToString() + "/" + depths[1].ToString() + "m";
                                else
                                    depth = "水深：--";
                                break;
                        }
                        gpsQuality = "定位：" + ConvertTypeToString(single.Position.Quality);
                        speed = "航速：" + HCollector.DataSturct.Units.ToFormatSpeed(single.Position.Speed, HiMaxSys.CurrentDisplayConfig.DisplayUnits.SpeedUnit);

                        // The same strings are also handed to ExtendTextInfo, in drawing order,
                        // along with the font.
                        ExtendText ext = this.ExtendTextInfo;
                        ext.AddColorText(gpsQuality, font);
                        ext.AddColorText(speed, font);
                        ext.AddColorText(depth, font);

                        Point pointSpeed = new Point(left, 40),
                            pointDepth1 = new Point(left, 70);

                        g.DrawString(gpsQuality, font, brush, pointGps);
                        g.DrawString(speed, font, brush, pointSpeed);
                        g.DrawString(depth, font, brush, pointDepth1);

                        font.Dispose();
                        brush.Dispose();
                    }
                    finally
                    {
                        g.Dispose();
                    }
                }
                else
                {
                    // In the extended layout the two frequencies get their own rows instead of
                    // sharing one line.
                    Graphics g = chartLayersViewer.CreateGraphics();
                    try
                    {
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

                        string gpsQuality = "", speed = "", depth1 = "", depth2 = "";
                        Font font;
                        Brush brush = new SolidBrush(Color.Black);
                        if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Black)
                            brush = new SolidBrush(Color.White);
                        else if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Day)
                            brush = new SolidBrush(Color.Black);
                        font = new Font(YaHeiTypeText, 18, FontStyle.Bold);

                        int left = 60;
                        Point pointGps = new Point(left, 10);
                        SingleSurveyInfo single = (SingleSurveyInfo)SurveyInfo;
                        // depth1 and depth2 start empty. A single-frequency type fills only its
                        // own row, so the other row is drawn as an empty string.
                        double[] depths = single.SingleSounder.Depth;
                        switch (single.SingleSounder.Type)
                        {
                            case SounderInfo.SounderDataType.HighFrequency:
                                if (depths.GetLength(0) > 0)
                                    depth1 = "水深一：" + depths[0].ToString() + "m";
                                else
                                    depth1 = "水深一：--";
                                break;
                            case SounderInfo.SounderDataType.LowFrequency:
                                if (depths.GetLength(0) > 0)
                                    depth2 = "水深二：" + depths[0].ToString() + "m";
                                else
                                    depth2 = "水深二：--";
                                break;
                            // Dual frequency needs at least two entries. depths[0] fills the first
                            // row and depths[1] the second; otherwise both rows show "--".
                            case SounderInfo.SounderDataType.DualFrequency:
                                if (depths.GetLength(0) > 1)
                                {
                                    depth1 = "水深一：" + depths[0].ToString() + "m";
                                    depth2 = "水深二：" + depths[1].ToString() + "m";
                                }
                                else
                                {
                                    depth1 = "水深一：--";
                                    depth2 = "水深二：--";
                                }
                                break;
                        }
                        gpsQuality = "定位：" + ConvertTypeToString(single.Position.Quality);
                        speed = "航速：" + HCollector.DataSturct.Units.ToFormatSpeed(single.Position.Speed, HiMaxSys.CurrentDisplayConfig.DisplayUnits.SpeedUnit);

                        ExtendText ext = this.ExtendTextInfo;
                        ext.AddColorText(gpsQuality, font);
                        ext.AddColorText(speed, font);
                        ext.AddColorText(depth1, font);
                        ext.AddColorText(depth2, font);

                        // The second depth row takes a fourth slot at y=100, continuing the
                        // 30-pixel spacing.
                        Point pointSpeed = new Point(left, 40),
                            pointDepth1 = new Point(left, 70),
                            pointDepth2 = new Point(left, 100);

                        g.DrawString(gpsQuality, font, brush, pointGps);
                        g.DrawString(speed, font, brush, pointSpeed);
                        g.DrawString(depth1, font, brush, pointDepth1);
                        g.DrawString(depth2, font, brush, pointDepth2);

                        font.Dispose();
                        brush.Dispose();
                    }
                    finally
                    {
                        g.Dispose();
                    }
                }
            }
            #endregion
            #region 地图绘制显示导航船
            // Navigation-library targets are drawn only when automatic capture of navigation
            // coordinates is enabled.
            if (HiMaxSys.CurrentDisplayConfig.AutoCatchNaviCoordLib)
            {
                Graphics g = chartLayersViewer.CreateGraphics();
                try
                {
                    // The loop walks a local reference to alldata, so a later reassignment of
                    // alldata does not affect this pass.
                    UserEventArgs[] naviSet = alldata;
                    foreach (UserEventArgs naviData in naviSet)
                    {
                        NaviInfo nav = new NaviInfo();
                        // The ship's screen point is recomputed for every target, giving the
                        // renderer both ends of the line from ship to target.
                        nav.shipPostion = chartLayersViewer.CoordinateLayer.CoordToScreen(shipPostion);
                        PointXY naviLocation = new PointXY(naviData.NavigationCoord.B, naviData.NavigationCoord.L);
                        nav.naviPostion = chartLayersViewer.CoordinateLayer.CoordToScreen(naviLocation);
                        // Targets off screen are skipped before any distance, azimuth or
                        // arrival-time work is done.
                        if (IsInScreen(nav.naviPostion))
                        {
                            // Distance and azimuth come from the current coordinate system. The
                            // azimuth is measured from the ship towards the target.
                            nav.distance = HiMaxSys.CurrentCoord.Distance(naviData.NavigationCoord.B, naviData.NavigationCoord.L, shipPostion.dNorth, shipPostion.dEast);
                            nav.angle = HiMaxSys.CurrentCoord.Azimuth(shipPostion.dNorth, shipPostion.dEast, naviData.NavigationCoord.B, naviData.NavigationCoord.L);
                            // The estimated arrival time is derived only from that distance.
                            nav.time = ComputeEvaluateArriveTime(nav.distance);
                            // The target radius is turned into a screen length at the current
                            // scale, so the drawn area scales with zoom.
                            nav.screenR = chartLayersViewer.CoordinateLayer.GetScreenLength(naviData.Radius);
                            nav.naviName = naviData.NavigationCoord.Name;
                            // The client rectangle is passed so the renderer can lay out the
                            // target area and its labels within the visible chart.
                            navRender.DrawNavigationLibArea(g, nav, chartLayersViewer.ClientRectangle);
                        }
                    }
                }
                finally
                {
                    g.Dispose();
                }
            }
            #endregion
        }
        #endregion

    }
}
