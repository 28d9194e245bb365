/*
 * Draws a navigation overlay on a GDI+ surface in screen coordinates: a target circle with a cross
 * and a name, a dash-dot line from the ship toward the target, and text beside the ship giving
 * distance, azimuth and arrival time. DrawNavigationLibArea and DrawSingleNavigationArea are the
 * entry points. Both return without drawing unless the ship's screen point lies inside the client
 * rectangle, and then call the circle, line and status helpers. The static IsHeadUp and
 * BoatHeading are shared by every instance and only change the bearing used when the target is off
 * screen. YawData is a separate plain holder of heading and offset values.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using HCollector.DataSturct;
using Collector;

namespace SingleSurvey.DataStruct
{
    public partial class NaviRender
    {
        /// <summary>
        /// 是否是航首向模式绘制，如果是则需要将数据再校准到正北竖直向上显示
        /// </summary>
        public static bool IsHeadUp = false;
        /// <summary>
        /// Subtracted from the target bearing when IsHeadUp is true, which rotates the off-screen
        /// ray into the boat-up frame; for example, bearing 90 with heading 30 gives a ray at 60.
        /// </summary>
        public static double BoatHeading = 0;
        public void DrawNavigationStatusInfo(
            Graphics grh,
            Point shipPositionOnScreen,
            double distance,
            double angle,
            int time)
        {
            string StringTime;
            #region 
            string StringH = "";
            // Integer division splits the time in seconds: 3725 gives 1 hour, (3725/60)%60 = 2
            // minutes and 3725%60 = 5 seconds. The hour and minute parts are left out when zero,
            // but the seconds part is always shown, so 0 yields just "0" plus the second unit.
            if (time / 3600 > 0)
            {
                int H = time / 3600;
                StringH = H.ToString() + TimeHourUnit;
            }

            string StringM = "";
            if (time / 60 % 60 > 0)
            {
                int M = time / 60 % 60;
                StringM = M.ToString() + TimeMinuteUnit;
            }
            int S = time % 60;
            string StringS = S.ToString() + TimeSecondUnit;
            StringTime = StringH + StringM + StringS;
            
            #endregion
            // The font is disposed at the end of the using block below, through its alias.
            Font font = new Font("宋体", 16, FontStyle.Bold);

            using (Font naviInfoFont = font)
            {
                // The three text lines are stacked 30 px apart, 30 px right of the ship, with the
                // lowest one 30 px above it.
                Point distancePoint = new Point(shipPositionOnScreen.X + 30, shipPositionOnScreen.Y - 90);
                Point anglePoint = new Point(shipPositionOnScreen.X + 30, shipPositionOnScreen.Y - 60);
                Point timePoint = new Point(shipPositionOnScreen.X + 30, shipPositionOnScreen.Y - 30);
                using (Brush brush = new SolidBrush(HiMaxSys.themestyle.Text_forecolor))
                {
                    // Distance is formatted in the unit set in the current display configuration,
                    // while the azimuth is shown with one decimal place.
                    string displayDis= Properties.Resources.StringDistance + Units.ToFormatDistance(distance, HiMaxSys.CurrentDisplayConfig.DisplayUnits.DistanceUnit);

                    string displayAngle = Properties.Resources.StringAzimuth + angle.ToString("0.0") + Properties.Resources.StrAngleUnits;

                    grh.DrawString(displayDis, naviInfoFont, brush, distancePoint);
                    grh.DrawString(displayAngle, naviInfoFont, brush, anglePoint);
                    grh.DrawString(Properties.Resources.StringArriveTime + StringTime, naviInfoFont, brush, timePoint);
                }
            }
        }
        /// <summary>
        /// 绘制点状示意区域
        /// </summary>
        /// <param name="grh"></param>
        /// <param name="naviScreenPos"></param>
        /// <param name="radius"></param>
        /// <param name="screenClientRectangle"></param>
        public void DrawPointArea(Graphics grh, Point naviScreenPos, double radius, Rectangle screenClientRectangle)
        {
            // Nothing is drawn when the target centre is off screen, even if part of its circle
            // would be visible.
            if (screenClientRectangle.Contains(naviScreenPos))
            {
                // 首先绘制半径区域
                float r = (float)radius;
                grh.DrawEllipse(Pens.Red, naviScreenPos.X - r, naviScreenPos.Y - r, 2 * r, 2 * r);
                // Each cross arm is a fifth of the radius, so r = 50 px gives arms reaching 10 px
                // to each side of the centre.
                float armLength = r * 0.2f;
                // 然后绘制该点的十字图示
                grh.DrawLine(Pens.Red, naviScreenPos.X, naviScreenPos.Y - armLength, naviScreenPos.X, naviScreenPos.Y + armLength);
                grh.DrawLine(Pens.Red, naviScreenPos.X - armLength, naviScreenPos.Y, naviScreenPos.X + armLength, naviScreenPos.Y);
            }
        }
        /// <summary>
        /// 绘制导航点的名称
        /// </summary>
        /// <param name="grh"></param>
        /// <param name="naviScreenPos"></param>
        /// <param name="name"></param>
        private void DrawAreaName(Graphics grh, Point naviScreenPos, string name)
        {
            Font nameFont = new Font("宋体", 9, FontStyle.Regular);

            using (Font f = nameFont)
            {
                // The label's top-left corner sits exactly on the target centre, so the text
                // overlaps the cross.
                grh.DrawString(name, f, Brushes.Black, new PointF(naviScreenPos.X, naviScreenPos.Y));
            }
        }
        /// <summary>
        /// 判断点是否在屏幕内
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="rec"></param>
        /// <returns></returns>
        private bool IsInScreen(Point pt, Rectangle rec)
        {
            return rec.Contains(pt);
        }
        /// <summary>
        /// 绘制导航区域
        /// </summary>
        /// <param name="grh"></param>
        /// <param name="naviInfo"></param>
        /// <param name="screenClientRectangle"></param>
        public void DrawNavigationLibArea(Graphics grh,
            NaviInfo naviInfo,
            Rectangle screenClientRectangle)
        {

            // The name is drawn whenever the ship is on screen, even when DrawPointArea skips the
            // circle because the target is off screen.
            if (screenClientRectangle.Contains(naviInfo.shipPostion))
            {
                #region 绘制目标区域图标

                DrawPointArea(grh, naviInfo.naviPostion, naviInfo.screenR, screenClientRectangle);
                DrawAreaName(grh, naviInfo.naviPostion, naviInfo.naviName);

                #endregion
                #region 绘制船的坐标到目标区域的连线
                // The guidance line and status text are added only when IsInCircle passes for the
                // target position, its screen radius and the ship position.
                if (SurveyLib.CoordOperation.IsInCircle(naviInfo.naviPostion, naviInfo.screenR, naviInfo.shipPostion))
                {
                    DrawLineToDestnation(grh, naviInfo, screenClientRectangle);
                    DrawNavigationStatusInfo(grh, naviInfo.shipPostion, naviInfo.distance, naviInfo.angle, naviInfo.time);
                }
                #endregion
            }
        }
        /// <summary>
        /// Unlike DrawNavigationLibArea, draws no name and always adds the line and status text
        /// once the ship is on screen.
        /// </summary>
        public void DrawSingleNavigationArea(Graphics grh,
            NaviInfo naviInfo,
            Rectangle screenClientRectangle)
        {
            if (!screenClientRectangle.Contains(naviInfo.shipPostion))
            {
                return;
            }
            DrawPointArea(grh, naviInfo.naviPostion, naviInfo.screenR, screenClientRectangle);
            DrawLineToDestnation(grh, naviInfo, screenClientRectangle);
            DrawNavigationStatusInfo(grh, naviInfo.shipPostion, naviInfo.distance, naviInfo.angle, naviInfo.time);
        }
        /// <summary>
        /// 绘制船的坐标到目标区域的连线
        /// </summary>
        /// <param name="grh"></param>
        /// <param name="naviInfo"></param>
        /// <param name="screenClientRectangle"></param>
        private void DrawLineToDestnation(Graphics grh, NaviInfo naviInfo, Rectangle screenClientRectangle)
        {
            bool success = false;
            // 计算连线的终点
            Point endPoint = new Point();
            // An on-screen target is joined directly. Otherwise the line runs from the ship along
            // the bearing to the point where that ray meets the screen rectangle.
            if (screenClientRectangle.Contains(naviInfo.naviPostion))
            {
                endPoint = naviInfo.naviPostion;
                success = true;
            }
            else
            {
                if (IsHeadUp == false)
                {
                    endPoint = ComputeNaviPointCrossInScreen(
                    screenClientRectangle,
                    naviInfo.angle,
                    naviInfo.shipPostion, out success);
                }
                else
                {
                    // 航首向模式需要减去船的航向角
                    endPoint = ComputeNaviPointCrossInScreen(
                    screenClientRectangle,
                    naviInfo.angle - BoatHeading,
                    naviInfo.shipPostion, out success);
                }
            }
            // If the ray clipping reports failure, success stays false and no line is drawn.
            if (success)
            {
                using (Pen p = new Pen(Color.Red))
                {
                    p.DashStyle = DashStyle.DashDot;
                    grh.DrawLine(p, naviInfo.shipPostion, endPoint);
                }
            }
        }
        /// <summary>
        /// 计算导航角度射线与屏幕的交点
        /// </summary>
        /// <param name="recOfScreen"></param>
        /// <param name="angle"></param>
        /// <param name="shipPos"></param>
        private Point ComputeNaviPointCrossInScreen(Rectangle recOfScreen, double angle, Point shipPos, out bool success)
        {
            Point endPoint = new Point();
            // Turns GetRadialPoint's ref result and bool return into an out flag. The caller uses
            // the returned point only when success is true.
            success = AreaClip.GetRadialPoint(recOfScreen, shipPos, angle, ref endPoint);
            return endPoint;
        }
    }

    

    /// <summary>
    /// Holds yaw figures as public fields that all default to zero. Nothing in this class computes
    /// one from another, so keeping the headings, AngleOffset and the distances consistent is left
    /// to whoever fills them in.
    /// </summary>
    public class YawData
    {
        /// <summary>
        /// 船方向
        /// </summary>
        public double BoatHeading = 0;
        /// <summary>
        /// 线方向
        /// </summary>
        public double PLineHeading = 0;
        /// <summary>
        /// 偏角
        /// </summary>
        public double AngleOffset = 0;
        /// <summary>
        /// 偏距
        /// </summary>
        public double CurrentDistance = 0;
        /// <summary>
        /// 约束前偏距(偏距参照物未约束过的偏距)
        /// </summary>
        public double StartDistance = 0;
        /// <summary>
        /// 约束后偏距(偏距参照物约束过的偏距)
        /// </summary>
        public double EndDistance = 0;
    }
}
