/*
 * Draws an AreaBaseLine onto a device context by overriding three drawing hooks of
 * SurveyLib.LineRender. When the line is selected, DrawOperationCoord converts up to three stored
 * coordinates through HiMaxSys.CurrentCoord.xytoBL and CoordinateLayer.CoordToScreen and marks
 * those that fall inside the layer. It then joins the last converted point to the center line with
 * a clipped red dotted segment. DrawLineObject asks each member line to draw itself, and
 * DrawBaseLine joins the first and last base points with a clipped black dotted line.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using HCollector.DataSturct;
using Collector;

namespace PlanLine.FunctionClass
{
    /// <summary>
    /// 面基线的绘制类
    /// </summary>
    public class AreaBaseLineRender : SurveyLib.LineRender
    {
        /// <summary>
        /// Holds the same object as the inherited line field, typed as AreaBaseLine so that Lines,
        /// center, BaseLines and the stored coordinates are reachable without a cast.
        /// </summary>
        private AreaBaseLine areaLine;
        public AreaBaseLineRender(AreaBaseLine line)
        {
            this.line = areaLine = line;
        }
        /// <summary>
        /// 绘制坐标点数据
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="coord"></param>
        /// <returns></returns>
        public override bool DrawOperationCoord(IntPtr hdc, CoordinateLayer coord)
        {
            Rectangle rectBlock;
            PointXY xy;
            Point pt;
            List<Point> points;

            // Unselected lines get no operation marks, and returning false here also skips the
            // base call.
            if (!areaLine.Selected)
                return false;
            // The visible area runs from (0,0) to LayerSize, and only screen points inside it get
            // a marker.
            rectBlock = new Rectangle(new Point(), coord.LayerSize);
            xy = new Collector.PointXY();
            // The same xy and pt are reused for all three conversions, so pt always holds the most
            // recent point.
            HiMaxSys.CurrentCoord.xytoBL(areaLine.ParlineInternalCoord.dNorth, areaLine.ParlineInternalCoord.dEast, ref xy.dNorth, ref xy.dEast);
            pt = coord.CoordToScreen(xy);
            points = new List<Point>();
            // A negative center means no center line is set, so this square and the angle point
            // are skipped. For pt (100,50), the 8x8 box spans 96..104 in both axes and is centred
            // on the point.
            if (rectBlock.Contains(pt) && areaLine.center >= 0)
                using (Graphics g = Graphics.FromHdc(hdc))
                {
                    g.FillRectangle(Brushes.Pink, new Rectangle(pt.X - 4, pt.Y - 4, 8, 8));
                    g.DrawRectangle(Pens.Red, new Rectangle(pt.X - 4, pt.Y - 4, 8, 8));
                }

            HiMaxSys.CurrentCoord.xytoBL(areaLine.CenterPointCoord.dNorth, areaLine.CenterPointCoord.dEast, ref xy.dNorth, ref xy.dEast);
            pt = coord.CoordToScreen(xy);
            if (rectBlock.Contains(pt))
                points.Add(pt);

            HiMaxSys.CurrentCoord.xytoBL(areaLine.ParlineAngleCoord.dNorth, areaLine.ParlineAngleCoord.dEast, ref xy.dNorth, ref xy.dEast);
            pt = coord.CoordToScreen(xy);
            if (rectBlock.Contains(pt) && areaLine.center >= 0)
                points.Add(pt);

            using (Graphics g = Graphics.FromHdc(hdc))
            {
                points.ForEach(delegate(Point point)
                {
                    g.FillEllipse(Brushes.Pink, new Rectangle(point.X - 4, point.Y - 4, 8, 8));
                    g.DrawEllipse(Pens.Red, new Rectangle(point.X - 4, point.Y - 4, 8, 8));
                });
            }

            // pt now holds the screen position of ParlineAngleCoord even when that point lay
            // outside the layer. ClipPolyline cuts the segment to it from the second point of
            // Lines[center] down to the visible part.
            if (areaLine.center >= 0)
            {
                Point lineEnd = coord.CoordToScreen(areaLine.Lines[areaLine.center].LinePoints[1]);
                Point[][] lines = Collector.AreaClip.ClipPolyline(new Point[] { pt, lineEnd }, rectBlock);
                // If the segment lies fully off screen, the method returns true without calling
                // the base implementation.
                if (lines.Length == 0)
                    return true;
                using (Graphics g = Graphics.FromHdc(hdc))
                using (Pen p = new Pen(Color.Red))
                {
                    p.DashStyle = DashStyle.Dot;
                    for (int i = 0; i < lines.Length; i++)
                        g.DrawLines(p, lines[i]);
                }
            }
            return base.DrawOperationCoord(hdc, coord);
        }
        /// <summary>
        /// 绘制单线
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="coord"></param>
        /// <param name="lineWidth"></param>
        /// <param name="lineColor"></param>
        /// <returns></returns>
        public override bool DrawLineObject(IntPtr hdc, CoordinateLayer coord,int lineWidth,int lineColor)
        {
            if (areaLine == null)
            {
                return true;
            }
            SurveyLib.Line[] lineset = this.areaLine.Lines;
            for (int lineNum = 0; lineNum < lineset.Length; lineNum++)
            {
                // Each member line is drawn with the area line's own selection state, LineWidth
                // (truncated to int) and LineColor.
                lineset[lineNum].DrawLine(hdc, coord, areaLine.Selected, (int)areaLine.LineWidth, areaLine.LineColor);
            }
            areaLine.IsOnScreen = true;
            return true ;
        }

        /// <summary>
        /// 绘制基线
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="coord"></param>
        /// <returns></returns>
        public override bool DrawBaseLine(IntPtr hdc, CoordinateLayer coord)
        {
            Point[][] lines;

            if (areaLine == null)
            {
                // With no area line, drawing falls back entirely to the base class.
                return base.DrawBaseLine(hdc, coord);
            }
            Point basePointStart;   //基线的起始端在屏幕上的坐标
            Point basePointEnd;     //基线的终止端在屏幕上的坐标

            // Only the first and last BaseLines entries are used, so any middle points are
            // ignored. With a single entry, both ends are the same point.
            basePointStart = coord.CoordToScreen(areaLine.BaseLines[0]);
            basePointEnd = coord.CoordToScreen(areaLine.BaseLines[areaLine.BaseLines.Length - 1]);

            Rectangle rectBlock = new Rectangle(new Point(), coord.LayerSize);

            lines = Collector.AreaClip.ClipPolyline(new Point[] { basePointStart, basePointEnd }, rectBlock);
            if (lines.Length == 0)
                return true;
            using (Graphics g = Graphics.FromHdc(hdc))
            using (Pen p = new Pen(Color.Black, 1.0f))
            {
                p.DashStyle = DashStyle.Dot;
                for (int i = 0; i < lines.Length; i++)
                {
                    Point[] pts = lines[i];
                    // Null segments returned by clipping are skipped.
                    if (pts == null) continue;
                    g.DrawLines(p, pts);
                }
            }
            // This is reached only when some part of the base line survived clipping.
            areaLine.IsOnScreen = true;

            return base.DrawBaseLine(hdc, coord);
        }
    }
}
