/*
 * Renders a sector-shaped baseline onto a coordinate layer with GDI+ through a device context. It
 * draws the sector's lines, dotted guide arcs and end edge when it is selected, handles on its
 * control points, and a marker at its centre. Each draw method projects stored coordinates with
 * CurrentCoord.xytoBL and maps them to screen points with coord.CoordToScreen. It then tests or
 * clips those points against the layer rectangle and draws through a Graphics it creates from the
 * hdc and disposes. DrawLineObject and DrawBaseLine set the shared secline's IsOnScreen flag when
 * something falls inside the layer, and neither clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Collector;
using SurveyLib;
using static HCollector.DataSturct.HiMaxSys;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PlanLine.FunctionClass
{
    public class SectorBaseLineRender : LineRender
    {
        /// <summary>
        /// The sector baseline being rendered; the constructor also stores it in the inherited line
        /// field, so both refer to the same object.
        /// </summary>
        private SectorBaseLine secline;
        public SectorBaseLineRender(SectorBaseLine secba)
        {

            this.secline = secba;
            this.line = secba;
        }
        /// <summary>
        /// Draws handles only for a selected sector and returns false otherwise; each of the five
        /// control coordinates is projected and mapped to screen, and only points inside the layer
        /// rectangle get a handle.
        /// </summary>
        public override bool DrawOperationCoord(IntPtr hdc, Collector.CoordinateLayer coord)
        {

            if (!secline.Selected)
                return false;
            List<Point> sp = new List<Point>();
            Rectangle rc = new Rectangle(new Point(0, 0), coord.LayerSize);
            PointXY[] xys = new PointXY[] { this.secline.LeftCoord, 
                    this.secline.RightCoord ,this.secline.InnerRidusCoord,this.secline.OutteRidusrCoord,this.secline.IntervalCoord};
            PointXY pos = new PointXY();
            //基线的起点和终点以及控制点的坐标转换坐标　画小方块
            for (int i = 0; i < xys.Length; i++)
            {
                CurrentCoord.xytoBL(xys[i].dNorth, xys[i].dEast, ref pos.dNorth, ref pos.dEast);
                Point p = coord.CoordToScreen(pos);
                if (rc.Contains(p))
                    sp.Add(p);
            }

            Graphics g = Graphics.FromHdc(hdc);

            try
            {

                sp.ForEach(m =>
                    {

                        // Each handle is an 8 by 8 pixel square centred on the point: a point at
                        // (100, 50) covers (96, 46) to (104, 54), with the red outline drawn over
                        // the pink fill.
                        g.FillRectangle(Brushes.Pink, new Rectangle(m.X - 4, m.Y - 4, 8, 8));
                        g.DrawRectangle(Pens.Red, new Rectangle(m.X - 4, m.Y - 4, 8, 8));

                    });
            }
            finally
            {
                if (g != null)
                    g.Dispose();
            }
            sp.Clear();
            return true;
        }
        #region 计算　点
        /// <summary>
        /// The guide radii are screen distances from the projected centre to the first arc's
        /// points, so the dotted circles match the drawn arcs at the current zoom.
        /// </summary>
        public override bool DrawLineObject(IntPtr hdc, CoordinateLayer coord, int lineWidth, int lineColor)
        {

            Rectangle rc = new Rectangle(new Point(0, 0), coord.LayerSize);
            List<List<Point>> spl = new List<List<Point>>();

            // 对每一个基线点做一次目前状态下的坐标转换
            foreach (Line line in secline.Lines)
            {
                List<Point> sp = new List<Point>();
                PointXY[] linePts = line.LinePoints;
                for (int i = 0; i < linePts.Length; i++)
                {
                    Point p = coord.CoordToScreen(linePts[i]);
                    sp.Add(p);
                }
                // Only arc lines are kept for radius measurement and clipping; lines of other
                // types are still drawn in the final loop.
                if (line.lineType == LineType.Arc)
                    spl.Add(sp);
            }

            PointXY Ptemp = new PointXY();
            CurrentCoord.xytoBL(secline.CenterCoord.dNorth, secline.CenterCoord.dEast, ref Ptemp.dNorth, ref Ptemp.dEast);
            Point SS = coord.CoordToScreen(Ptemp);

            // At least one arc with at least two points is required. Its second point sets one
            // radius and its first point the other: a centre at (200, 200) and a point at (230,
            // 240) give sqrt(900 + 1600) = 50 pixels.
            Point edge = spl[0][1];
            int StyleR = (int)Math.Sqrt(Math.Pow(SS.X - edge.X, 2) + Math.Pow(SS.Y - edge.Y, 2));
            // A radius of two pixels or less returns before any drawing, the sector's own lines
            // included, and leaves IsOnScreen unchanged.
            if (StyleR <= 2)
                return true;
            Rectangle rcR = new Rectangle(SS.X - StyleR, SS.Y - StyleR, 2 * StyleR, 2 * StyleR);

            edge = spl[0][0];
            int StyleL = (int)Math.Sqrt(Math.Pow(SS.X - edge.X, 2) + Math.Pow(SS.Y - edge.Y, 2));
            Rectangle rcL = new Rectangle(SS.X - StyleL, SS.Y - StyleL, 2 * StyleL, 2 * StyleL);

            List<Point[][]> spllist = new List<Point[][]>();
            foreach (List<Point> sp in spl)
            {
                // The clipped pieces are used only to tell whether any arc crosses the layer and
                // are not drawn themselves.
                Point[][] pss = AreaClip.ClipPolyline(sp.ToArray(), rc);
                if (pss.Length == 0)
                    continue;
                spllist.Add(pss);
            }
            if (spllist.Count > 0)
                secline.IsOnScreen = true;
            spl.Clear();

            PointXY pt_inner = new PointXY();
            // Angles are bearings in degrees clockwise from north, so east uses sine and north
            // uses cosine: an EndAngle of 90 puts the point due east of the centre at InnerRadius.
            pt_inner.dEast = secline.CenterCoord.dEast + secline.InnerRadius * Math.Sin((double)(secline.EndAngle / 180.0 * Math.PI));
            pt_inner.dNorth = secline.CenterCoord.dNorth + secline.InnerRadius * Math.Cos((double)(secline.EndAngle / 180.0 * Math.PI));
            CurrentCoord.xytoBL(pt_inner.dNorth, pt_inner.dEast, ref pt_inner.dNorth, ref pt_inner.dEast);
            Point inner = coord.CoordToScreen(pt_inner);

            PointXY pt_outer = new PointXY();
            pt_outer.dEast = secline.CenterCoord.dEast + secline.OutterRadius * Math.Sin((double)(secline.EndAngle / 180.0 * Math.PI));
            pt_outer.dNorth = secline.CenterCoord.dNorth + secline.OutterRadius * Math.Cos((double)(secline.EndAngle / 180.0 * Math.PI));
            CurrentCoord.xytoBL(pt_outer.dNorth, pt_outer.dEast, ref pt_outer.dNorth, ref pt_outer.dEast);
            Point outer = coord.CoordToScreen(pt_outer);

            // The end edge is the radial segment from the inner radius to the outer radius at
            // EndAngle, clipped to the layer; if clipping leaves nothing, no edge is drawn.
            Point[][] edgeLines = AreaClip.ClipPolyline(new Point[] { inner, outer }, rc);

            Graphics g = Graphics.FromHdc(hdc);
            try
            {
                if (secline.Selected)
                {
                    Pen pen = new Pen(Color.Red);
                    try
                    {
                        pen.DashStyle = DashStyle.Dot;

                        // GDI+ measures arc angles clockwise from the positive x axis, so adding
                        // 270 turns a bearing into that frame: bearing 0 becomes 270, straight up
                        // on screen.
                        if (secline.StartAngle < secline.EndAngle)
                        {
                            if (rcR.Width > 0 && rcR.Height > 0)
                            {
                                g.DrawArc(pen, rcR, (float)(secline.StartAngle + 270), (float)(secline.EndAngle - secline.StartAngle));
                            }
                            if (rcL.Width > 0 && rcL.Height > 0)
                            {
                                g.DrawArc(pen, rcL, (float)(secline.StartAngle + 270), (float)(secline.EndAngle - secline.StartAngle));
                            }
                        }
                        else
                        {
                            // When the start is not below the end, the sweep wraps through north:
                            // a start of 300 and an end of 30 give 30 + 360 - 300 = 90 degrees,
                            // and equal angles give a full circle.
                            if (rcR.Width > 0 && rcR.Height > 0)
                            {
                                g.DrawArc(pen, rcR, (float)(secline.StartAngle + 270), (float)(Math.Abs(secline.EndAngle + 360 - secline.StartAngle)));
                            }
                            if (rcL.Width > 0 && rcL.Height > 0)
                            {
                                g.DrawArc(pen, rcL, (float)(secline.StartAngle + 270), (float)(Math.Abs(secline.EndAngle + 360 - secline.StartAngle)));
                            }
                        }

                        for (int i = 0; i < edgeLines.Length; i++)
                        {
                            g.DrawLines(pen, edgeLines[i]);
                        }
                    }
                    finally
                    {
                        if (pen != null)
                            pen.Dispose();
                    }
                }
            }
            finally
            {
                if (g != null)
                    g.Dispose();
            }

            // Each line draws itself with the sector's selection state, width and colour, and any
            // line that reports itself on screen marks the whole sector as on screen.
            foreach (Line line in secline.Lines)
            {
                line.DrawLine(hdc, coord, secline.Selected, (int)secline.LineWidth, secline.LineColor);
                if (line.IsOnScreen)
                    secline.IsOnScreen = true;
            }
            return true;
        }
        #endregion

     
        /// <summary>
        /// Returns true whenever the sector is selected, even when the centre lies outside the
        /// layer and nothing is drawn, and returns false otherwise.
        /// </summary>
        public override bool DrawBaseLine(IntPtr hdc, Collector.CoordinateLayer coord)
        {
            // 只有选择或者正在操作的基线才画
            if (secline.Selected)
            {
                PointXY pos = new PointXY();
                CurrentCoord.xytoBL(secline.CenterCoord.dNorth, secline.CenterCoord.dEast, ref pos.dNorth, ref pos.dEast);
                Point p = coord.CoordToScreen(pos);
                Rectangle rc = new Rectangle(new Point(0, 0), coord.LayerSize);
                if (rc.Contains(p))
                {
                    secline.IsOnScreen = true;
                    Graphics g = Graphics.FromHdc(hdc);
                    try
                    {
                        // The marker is a 10 pixel circle centred on the point, and its pink fill
                        // is painted after the red outline.
                        g.DrawEllipse(Pens.Red, new Rectangle(p.X - 5, p.Y - 5, 10, 10));
                        g.FillEllipse(Brushes.Pink, new Rectangle(p.X - 5, p.Y - 5, 10, 10));
                    }
                    finally
                    {
                        if (g != null)
                            g.Dispose();
                    }
                    return true;
                }
                return true;
            }
            return false;
        }
    }

}
