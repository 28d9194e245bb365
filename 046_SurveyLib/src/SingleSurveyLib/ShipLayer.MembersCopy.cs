/*
 * Draws the survey vessel onto the ship layer's GDI device context at the antenna position, turned
 * to the current heading. Invalidate picks between a fixed-size outline (DrawFixBoat) and a shape
 * loaded from a file (DrawBoat); DrawBoat falls back to the outline when no shape is loaded or the
 * boat would look too small. Both turn boat-frame offsets into map points the same way: convert
 * the antenna position to plane coordinates, rotate each offset with Rotate, add it, convert back,
 * then map it to the screen. ResetBoat must supply the boat and device offsets before
 * LoadBoatShape or drawing, because both read them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Collector;
using WindowsAPI;
using System.Windows.Forms;
using System.Drawing;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using SurveyLib.Properties;

namespace SingleSurveyLib
{
    public partial class ShipLayer : ChartLayer
    {
        /// <summary>
        /// Stored as given; the drawing code passes its dNorth and dEast to CoordConvert.BLtoxy, so
        /// it holds the geographic antenna position, not plane coordinates.
        /// </summary>
        public PointXY AntennaPos
        {
            get
            {
                return antennaPos;
            }
            set
            {
                antennaPos = value;
            }
        }

        public Double Heading
        {
            get
            {
                return heading;
            }
            set
            {
                // Only one 360 is added or subtracted, so input from -360 to 720 ends up in 0..360
                // (for example 370 becomes 10 and -30 becomes 330); exactly 360 is kept as it is.
                heading = value;
                if (this.heading > 360)
                {
                    heading -= 360;
                }
                if (this.heading < 0)
                {
                    heading += 360;
                }
            }
        }

        public override string LayerName
        {
            get
            {
                return Resources.StrShipLayer;
            }
        }

        public override void Invalidate()
        {
            // The lock covers both clearing and redrawing LayerDC, so other code that takes the
            // same lock never sees a half-drawn boat.
            lock (LayerDCLock)
            {
                base.Invalidate();
                // The clip area is the whole layer, from (0,0) to LayerSize; DrawBoat uses it to
                // skip shapes that lie off-screen.
                Rectangle clipRect = new Rectangle(new Point(0, 0), LayerSize);
                // The display setting forces the fixed outline even when a boat shape is loaded.
                if (HiMaxSys.CurrentDisplayConfig.ShowFixShip)
                {
                    DrawFixBoat(LayerDC);
                }
                else
                {
                    DrawBoat(LayerDC, clipRect);
                }
                IsNull = false;
            }
            // The counter is raised after each redraw. DrawBoat checks whether it is even to
            // switch the antenna dot's colour, so the dot blinks between calls.
            this.RedrawCount++;
        }

        /// <summary>
        /// Draws a fixed hull outline with a centreline and a crossbar. The shape is centred on the
        /// transducer, and the transducer's offset from the GPS is turned by the heading and added
        /// to the antenna position. It needs currentDevicePosition to be set.
        /// </summary>
        private void DrawFixBoat(IntPtr hdc)
        {
            // Every outline offset below is a multiple of this factor, so the hull's size follows
            // whatever distance GetDistance(1) reports, not the boat's real dimensions.
            Double DistPerPix = coordLayer.GetDistance(1);
            // The eight vertices make a closed outline: the first and last points are the same
            // tip. Indices 3 and 4 are the two corners at the other end, which later code uses to
            // place the centreline, so the order matters.
            PointXY[] BoatArray = new PointXY[]
            {
                new PointXY(30.0 * DistPerPix, 0),
                new PointXY(20 * DistPerPix,-6 * DistPerPix),
                new PointXY(5 * DistPerPix,-10 * DistPerPix),
                new PointXY(-30 * DistPerPix,-8 * DistPerPix),
                new PointXY(-30 * DistPerPix, 8 * DistPerPix),
                new PointXY(5 * DistPerPix, 10 * DistPerPix),
                new PointXY(20 * DistPerPix, 6 * DistPerPix),
                new PointXY(30.0 * DistPerPix, 0),
            };
            // Rotation and offsets are done in plane coordinates. Each point is converted from the
            // antenna position with BLtoxy and back with xyToBL before it goes to the screen.
            CoordConvert BLConvert = new CoordConvert(antennaPos.dEast);

            int hb, hDCPen, hOldPen, pen;
            Point p;
            PointXY pCenter = BLConvert.BLtoxy(antennaPos.dNorth, antennaPos.dEast);
            Double cosa = Math.Cos(heading * Math.PI / 180), sina = Math.Sin(heading * Math.PI / 180);
            // Rotating the transducer-minus-GPS offset gives its heading-corrected displacement
            // from the antenna. Adding pCenter places the hull centre on the transducer, not on
            // the GPS.
            PointXY CenterPoint = Rotate(new PointXY(this.currentDevicePosition.TransducerPosX - this.currentDevicePosition.GpsPosX, this.currentDevicePosition.TransducerPosY - this.currentDevicePosition.GpsPosY), cosa, sina);
            CenterPoint.dNorth += pCenter.dNorth;
            CenterPoint.dEast += pCenter.dEast;
            List<Point> pptFollowBoat = new List<Point>();
            foreach (PointXY plt in BoatArray)
            {
                PointXY pt = Rotate(plt, cosa, sina);
                pt.dNorth += CenterPoint.dNorth;
                pt.dEast += CenterPoint.dEast;
                p = coordLayer.CoordToScreen(BLConvert.xyToBL(pt.dNorth, pt.dEast));
                pptFollowBoat.Add(p);
            }

            int lineColor = HiMaxSys.CurrentDisplayConfig.ShipParam.LineColor;
            int lineWidth = (int)HiMaxSys.CurrentDisplayConfig.ShipParam.LineWidth;
            // The first SelectObject returns the pen that was selected before, and the restore
            // calls further down put it back. The second SelectObject puts in the new solid pen in
            // the configured ship colour and width.
            hDCPen = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(WindowsAPI.GDI.DC_PEN));
            pen = WindowsAPI.GDI.CreatePen(WindowsAPI.GDI.PS_SOLID, lineWidth, lineColor);
            hOldPen = WindowsAPI.GDI.SelectObject(hdc, pen);
            WindowsAPI.GDI.Polyline(hdc, pptFollowBoat.ToArray(), pptFollowBoat.Count);
            WindowsAPI.GDI.SetDCPenColor(hdc, WindowsAPI.GDI.RGB(0, 0, 255));

            p = coordLayer.CoordToScreen(BLConvert.xyToBL(CenterPoint.dNorth, CenterPoint.dEast));
            hb = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(WindowsAPI.GDI.HOLLOW_BRUSH));
            if (HiMaxSys.SoftwareType != HiMaxType.QT)
            {
                // The 10x10-pixel ring marks the hull centre. It is left out for the QT software
                // type.
                WindowsAPI.GDI.Ellipse(hdc, p.X - 5, p.Y - 5, p.X + 5, p.Y + 5);
            }
            WindowsAPI.GDI.SelectObject(hdc, hDCPen);
            WindowsAPI.GDI.SelectObject(hdc, hb);
            WindowsAPI.GDI.SelectObject(hdc, hOldPen);
            // The created pen is deleted only after the earlier pens are selected back, because
            // GDI objects should not be deleted while a device context still has them selected.
            WindowsAPI.GDI.DeleteObject(pen);

            pen = WindowsAPI.GDI.CreatePen(WindowsAPI.GDI.PS_SOLID, lineWidth, lineColor);
            hOldPen = WindowsAPI.GDI.SelectObject(hdc, pen);
            // The midpoint of vertices 3 and 4 is the middle of the far end, so the line from
            // vertex 0 to it runs along the hull's axis.
            Point pLine = new Point((pptFollowBoat[3].X + pptFollowBoat[4].X) / 2, (pptFollowBoat[3].Y + pptFollowBoat[4].Y) / 2);
            WindowsAPI.GDI.MoveTo(hdc, pptFollowBoat[0].X, pptFollowBoat[0].Y);
            WindowsAPI.GDI.LineTo(hdc, pLine.X, pLine.Y);

            // Both crossbar ends lie on the same side-to-side axis, on opposite sides of the hull
            // centre. They are rotated and shifted the same way as the outline, so the bar stays
            // square to the centreline at any heading.
            PointXY pPort = Rotate(new PointXY(0, -9.714285714285714 * DistPerPix), cosa, sina);
            pPort.dNorth += CenterPoint.dNorth;
            pPort.dEast += CenterPoint.dEast;
            PointXY pStarboard = Rotate(new PointXY(0, 9.714285714285714 * DistPerPix), cosa, sina);
            pStarboard.dNorth += CenterPoint.dNorth;
            pStarboard.dEast += CenterPoint.dEast;
            Point pPortScreen = coordLayer.CoordToScreen(BLConvert.xyToBL(pPort.dNorth, pPort.dEast));
            Point pStarboardScreen = coordLayer.CoordToScreen(BLConvert.xyToBL(pStarboard.dNorth, pStarboard.dEast));
            WindowsAPI.GDI.MoveTo(hdc, pPortScreen.X, pPortScreen.Y);
            WindowsAPI.GDI.LineTo(hdc, pStarboardScreen.X, pStarboardScreen.Y);

            WindowsAPI.GDI.SelectObject(hdc, hOldPen);
            WindowsAPI.GDI.DeleteObject(pen);
        }

        /// <summary>
        /// Draws the shape loaded from the file, with its GPS point placed on the antenna position,
        /// then the transducer and antenna markers. Every shape kind is placed with the same steps:
        /// subtract the shape-frame GPS point, rotate, add the antenna's plane coordinates, convert
        /// back, map to the screen.
        /// </summary>
        private void DrawBoat(IntPtr hdc, Rectangle clipRect)
        {
            if (currentBoatData == null)
            {
                DrawFixBoat(hdc);
                return;
            }
            // The fixed outline is used only when both the length and the width would be under 20
            // screen pixels. If either one reaches 20, the detailed shape is drawn.
            if (coordLayer.GetScreenLength(currentBoat.Length) < 20 && coordLayer.GetScreenLength(currentBoat.Width) < 20)
            {
                DrawFixBoat(hdc);
                return;
            }

            CoordConvert BLConvert = new CoordConvert(antennaPos.dEast);
            PointXY AntennaXY = BLConvert.BLtoxy(antennaPos.dNorth, antennaPos.dEast);
            Double cosa = Math.Cos(heading * Math.PI / 180), sina = Math.Sin(heading * Math.PI / 180);
            // Half the boat's length and width are added to the transducer and GPS offsets, which
            // puts them in the same frame as the loaded shape's points.
            PointXY pt = new PointXY(currentBoat.Length / 2, currentBoat.Width / 2);
            PointXY TransucerPoint = new PointXY(currentDevicePosition.TransducerPosX + pt.dNorth, currentDevicePosition.TransducerPosY + pt.dEast);
            PointXY GpsPoint = new PointXY(currentDevicePosition.GpsPosX + pt.dNorth, currentDevicePosition.GpsPosY + pt.dEast);

            Point p, p1;
            int hBrush, hPen;
            //画Boat
            foreach (BoatObject bo in currentBoatData)
            {
                int color = WindowsAPI.GDI.RGB(bo.Color.R, bo.Color.G, bo.Color.B);
                // Each kind of shape below is clipped or tested against clipRect before drawing,
                // and all GDI state it changes is put back, so one shape's pen, brush or font
                // never carries over to the next.
                if (bo is BoatPolygon)
                {
                    List<System.Drawing.Point> pts = new List<System.Drawing.Point>();
                    foreach (PointXY tem in ((BoatPolygon)bo).Points)
                    {
                        pt = Rotate(new PointXY(tem.dNorth - GpsPoint.dNorth, tem.dEast - GpsPoint.dEast), cosa, sina);
                        pt.dNorth += AntennaXY.dNorth;
                        pt.dEast += AntennaXY.dEast;
                        pts.Add(coordLayer.CoordToScreen(BLConvert.xyToBL(pt.dNorth, pt.dEast)));
                    }
                    Point[] pp = pts.ToArray();
                    Collector.AreaClip.ClipPolygon(ref pp, clipRect);
                    // After ClipPolygon, three points or fewer are skipped and only larger
                    // polygons are drawn.
                    if (pp.Length <= 3)
                    {
                        continue;
                    }
                    hBrush = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(WindowsAPI.GDI.DC_BRUSH));
                    // Polygons are filled in the shape's own colour through the DC brush, with a
                    // null pen, so they have no outline.
                    hPen = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(WindowsAPI.GDI.NULL_PEN));
                    WindowsAPI.GDI.SetDCBrushColor(hdc, color);
                    WindowsAPI.GDI.Polygon(hdc, pp, pp.Length);
                    WindowsAPI.GDI.SelectObject(hdc, hBrush);
                    WindowsAPI.GDI.SelectObject(hdc, hPen);
                }
                else if (bo is BoatLine)
                {
                    List<System.Drawing.Point> pts = new List<System.Drawing.Point>();
                    foreach (PointXY tem in ((BoatLine)bo).Points)
                    {
                        pt = Rotate(new PointXY(tem.dNorth - GpsPoint.dNorth, tem.dEast - GpsPoint.dEast), cosa, sina);
                        pt.dNorth += AntennaXY.dNorth;
                        pt.dEast += AntennaXY.dEast;
                        pts.Add(coordLayer.CoordToScreen(BLConvert.xyToBL(pt.dNorth, pt.dEast)));
                    }
                    Point[][] pts2;
                    // Clipping can split a polyline into several pieces. Each piece with at least
                    // two points is drawn with the configured ship line pen; the shape's own
                    // colour is not used here.
                    pts2 = Collector.AreaClip.ClipPolyline(pts.ToArray(), clipRect);
                    if (pts2.Length == 0)
                    {
                        continue;
                    }
                    int hDCPen = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(WindowsAPI.GDI.DC_PEN));
                    int lineColor = HiMaxSys.CurrentDisplayConfig.ShipParam.LineColor;
                    int lineWidth = (int)HiMaxSys.CurrentDisplayConfig.ShipParam.LineWidth;
                    int pen = WindowsAPI.GDI.CreatePen(WindowsAPI.GDI.PS_SOLID, lineWidth, lineColor);
                    hPen = WindowsAPI.GDI.SelectObject(hdc, pen);
                    foreach (Point[] pp in pts2)
                    {
                        if (pp.Length > 1)
                        {
                            WindowsAPI.GDI.Polyline(hdc, pp, pp.Length);
                        }
                    }
                    WindowsAPI.GDI.SelectObject(hdc, hDCPen);
                    WindowsAPI.GDI.SelectObject(hdc, hPen);
                    WindowsAPI.GDI.DeleteObject(pen);
                }
                else if (bo is BoatCircle)
                {
                    PointXY tem = ((BoatCircle)bo).CenterPoint;
                    pt = Rotate(new PointXY(tem.dNorth - GpsPoint.dNorth, tem.dEast - GpsPoint.dEast), cosa, sina);
                    pt.dNorth += AntennaXY.dNorth;
                    pt.dEast += AntennaXY.dEast;
                    p = coordLayer.CoordToScreen(BLConvert.xyToBL(pt.dNorth, pt.dEast));
                    // The radius is converted to pixels by projecting a second point Radius metres
                    // north of the centre and measuring the pixel distance. For example,
                    // p=(100,100) and p1=(100,88) give radius 12 and a 24x24 box at (88,88).
                    p1 = coordLayer.CoordToScreen(BLConvert.xyToBL(pt.dNorth + ((BoatCircle)bo).Radius, pt.dEast));
                    int radius = (int)(Math.Sqrt((p.X - p1.X) * (p.X - p1.X) + (p.Y - p1.Y) * (p.Y - p1.Y)));
                    Rectangle rect = new Rectangle(new Point(p.X - radius, p.Y - radius),
                            new Size(radius * 2, radius * 2));
                    // The circle is skipped only when its bounding box misses the layer
                    // completely; partly visible circles are left to GDI to clip.
                    if (!rect.IntersectsWith(clipRect))
                    {
                        continue;
                    }
                    // BoatCircle is drawn as an outline only: a hollow brush and the DC pen set to
                    // the shape colour.
                    hBrush = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(WindowsAPI.GDI.HOLLOW_BRUSH));
                    hPen = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(WindowsAPI.GDI.DC_PEN));
                    WindowsAPI.GDI.SetDCPenColor(hdc, color);
                    WindowsAPI.GDI.Ellipse(hdc, rect.Left, rect.Top, rect.Right, rect.Bottom);
                    WindowsAPI.GDI.SelectObject(hdc, hBrush);
                    WindowsAPI.GDI.SelectObject(hdc, hPen);
                }
                else if (bo is BoatRound)
                {
                    PointXY tem = ((BoatRound)bo).CenterPoint;
                    pt = Rotate(new PointXY(tem.dNorth - GpsPoint.dNorth, tem.dEast - GpsPoint.dEast), cosa, sina);
                    pt.dNorth += AntennaXY.dNorth;
                    pt.dEast += AntennaXY.dEast;
                    p = coordLayer.CoordToScreen(BLConvert.xyToBL(pt.dNorth, pt.dEast));
                    p1 = coordLayer.CoordToScreen(BLConvert.xyToBL(pt.dNorth + ((BoatRound)bo).Radius, pt.dEast));
                    int radius = (int)(Math.Sqrt((p.X - p1.X) * (p.X - p1.X) + (p.Y - p1.Y) * (p.Y - p1.Y)));
                    Rectangle rect = new Rectangle(new Point(p.X - radius, p.Y - radius),
                            new Size(radius * 2, radius * 2));
                    if (!rect.IntersectsWith(clipRect))
                    {
                        continue;
                    }
                    // BoatRound uses the same geometry as BoatCircle but is filled with the shape
                    // colour and has no outline.
                    hBrush = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(WindowsAPI.GDI.DC_BRUSH));
                    hPen = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(WindowsAPI.GDI.NULL_PEN));
                    WindowsAPI.GDI.SetDCBrushColor(hdc, color);
                    WindowsAPI.GDI.Ellipse(hdc, rect.Left, rect.Top, rect.Right, rect.Bottom);
                    WindowsAPI.GDI.SelectObject(hdc, hBrush);
                    WindowsAPI.GDI.SelectObject(hdc, hPen);
                }
                else if (bo is BoatText)
                {
                    string t1 = ((BoatText)bo).Context;
                    PointXY tem = ((BoatText)bo).Point;
                    pt = Rotate(new PointXY(tem.dNorth - GpsPoint.dNorth, tem.dEast - GpsPoint.dEast), cosa, sina);
                    pt.dNorth += AntennaXY.dNorth;
                    pt.dEast += AntennaXY.dEast;
                    p = coordLayer.CoordToScreen(BLConvert.xyToBL(pt.dNorth, pt.dEast));
                    // Text is dropped when its anchor point is off the layer, even if part of the
                    // string would still be visible.
                    if (!clipRect.Contains(p))
                    {
                        continue;
                    }
                    int font = WindowsAPI.GDI.CreateFont(16, 0, "");
                    int hOldFont = WindowsAPI.GDI.SelectObject(hdc, font);
                    // Background mode 1 is GDI's transparent mode, so no box is painted behind the
                    // text.
                    int bkMode = WindowsAPI.GDI.SetBkMode(hdc, 1);
                    int textColor = WindowsAPI.GDI.SetTextColor(hdc, color);
                    RECT Lrect = new RECT();
                    // The rectangle has zero size at the anchor. DT_NOCLIP lets the single line
                    // extend right and down from that point.
                    Lrect.Left = Lrect.Right = p.X;
                    Lrect.Top = Lrect.Bottom = p.Y;
                    WindowsAPI.GDI.DrawText(hdc, t1, StringStream.GetByteCount(t1), ref Lrect, WindowsAPI.GDI.DT_NOCLIP | WindowsAPI.GDI.DT_SINGLELINE);
                    WindowsAPI.GDI.SetTextColor(hdc, textColor);
                    WindowsAPI.GDI.SetBkMode(hdc, bkMode);
                    WindowsAPI.GDI.SelectObject(hdc, hOldFont);
                    WindowsAPI.GDI.DeleteObject(font);
                }
            }

            // p is the antenna's screen point, taken straight from antennaPos. p1 is the
            // transducer's screen point, placed with the same transform as the shape points.
            p = coordLayer.CoordToScreen(antennaPos);
            pt = Rotate(new PointXY(TransucerPoint.dNorth - GpsPoint.dNorth, TransucerPoint.dEast - GpsPoint.dEast), cosa, sina);
            pt.dNorth += AntennaXY.dNorth;
            pt.dEast += AntennaXY.dEast;
            p1 = coordLayer.CoordToScreen(BLConvert.xyToBL(pt.dNorth, pt.dEast));

            if (clipRect.Contains(p1))
            {
                // The brush is deleted after the if block, so it is freed for QT as well, even
                // though nothing is filled with it in that case.
                int hTransBrush = WindowsAPI.GDI.CreateSolidBrush(WindowsAPI.GDI.RGB(0, 128, 255));
                RECT rectTrans = new RECT();
                rectTrans.Left = p1.X - 5;
                rectTrans.Right = p1.X + 5;
                rectTrans.Top = p1.Y - 5;
                rectTrans.Bottom = p1.Y + 5;
                if (HiMaxSys.SoftwareType != HiMaxType.QT)
                {
                    WindowsAPI.GDI.FillRect(hdc, ref rectTrans, hTransBrush);
                }
                WindowsAPI.GDI.DeleteObject(hTransBrush);

                string strTrans = Resources.StringTrans;
                int font = WindowsAPI.GDI.CreateFont(18, 0, "");
                int hOldFont = WindowsAPI.GDI.SelectObject(hdc, font);
                int bkMode = WindowsAPI.GDI.SetBkMode(hdc, 1);
                int textColor = WindowsAPI.GDI.SetTextColor(hdc, WindowsAPI.GDI.RGB(0, 128, 255));
                rectTrans.Left = rectTrans.Right = p1.X + 5;
                rectTrans.Top = rectTrans.Bottom = p1.Y - 5;
                if (HiMaxSys.SoftwareType != HiMaxType.QT)
                {
                    // The label goes on the side away from the antenna. When the antenna is to the
                    // right, DT_RIGHT right-aligns the text to x = p1.X+5, so it extends to the
                    // left; otherwise it extends to the right.
                    if (p.X > p1.X)
                    {
                        WindowsAPI.GDI.DrawText(hdc, strTrans, StringStream.GetByteCount(strTrans), ref rectTrans, WindowsAPI.GDI.DT_NOCLIP | WindowsAPI.GDI.DT_SINGLELINE | WindowsAPI.GDI.DT_BOTTOM | WindowsAPI.GDI.DT_RIGHT);
                    }
                    else
                    {
                        WindowsAPI.GDI.DrawText(hdc, strTrans, StringStream.GetByteCount(strTrans), ref rectTrans, WindowsAPI.GDI.DT_NOCLIP | WindowsAPI.GDI.DT_SINGLELINE | WindowsAPI.GDI.DT_BOTTOM);
                    }
                }
                WindowsAPI.GDI.SetTextColor(hdc, textColor);
                WindowsAPI.GDI.SetBkMode(hdc, bkMode);
                WindowsAPI.GDI.SelectObject(hdc, hOldFont);
                WindowsAPI.GDI.DeleteObject(font);
            }

            if (clipRect.Contains(p))
            {
                hPen = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(WindowsAPI.GDI.NULL_PEN));
                hBrush = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(WindowsAPI.GDI.DC_BRUSH));
                int antennaColor = WindowsAPI.GDI.RGB(0, 128, 64);
                // Invalidate increments RedrawCount after every redraw, so the dot switches
                // between green and light grey on each call.
                if (this.RedrawCount % 2 == 0)
                {
                    antennaColor = WindowsAPI.GDI.RGB(225, 225, 225);
                }
                WindowsAPI.GDI.SetDCBrushColor(hdc, antennaColor);
                if (HiMaxSys.SoftwareType != HiMaxType.QT)
                {
                    WindowsAPI.GDI.Ellipse(hdc, p.X - 5, p.Y - 5, p.X + 5, p.Y + 5);
                }
                WindowsAPI.GDI.SelectObject(hdc, hBrush);
                WindowsAPI.GDI.SelectObject(hdc, hPen);

                string strAntenna = "";
                // Weight 700 requests a bold font.
                int font = WindowsAPI.GDI.CreateFont(18, 0, 0, 0, 700, 0, 0, 0, 0, 0, 0, 0, 32, "");
                int hOldFont = WindowsAPI.GDI.SelectObject(hdc, font);
                int bkMode = WindowsAPI.GDI.SetBkMode(hdc, 1);
                int textColor = WindowsAPI.GDI.SetTextColor(hdc, WindowsAPI.GDI.RGB(0, 128, 64));
                RECT rectAntenna = new RECT();
                rectAntenna.Left = rectAntenna.Right = p.X + 5;
                rectAntenna.Top = rectAntenna.Bottom = p.Y + 5;
                if (HiMaxSys.SoftwareType != HiMaxType.QT)
                {
                    // The antenna label is placed opposite the transducer label: left-aligned at
                    // p.X+5 when the antenna is to the right of the transducer, otherwise
                    // right-aligned so it extends left.
                    if (p.X > p1.X)
                    {
                        WindowsAPI.GDI.DrawText(hdc, strAntenna, StringStream.GetByteCount(strAntenna), ref rectAntenna, WindowsAPI.GDI.DT_NOCLIP | WindowsAPI.GDI.DT_SINGLELINE);
                    }
                    else
                    {
                        WindowsAPI.GDI.DrawText(hdc, strAntenna, StringStream.GetByteCount(strAntenna), ref rectAntenna, WindowsAPI.GDI.DT_NOCLIP | WindowsAPI.GDI.DT_SINGLELINE | WindowsAPI.GDI.DT_RIGHT);
                    }
                }
                WindowsAPI.GDI.SetTextColor(hdc, textColor);
                WindowsAPI.GDI.SetBkMode(hdc, bkMode);
                WindowsAPI.GDI.SelectObject(hdc, hOldFont);
                WindowsAPI.GDI.DeleteObject(font);
            }
        }

        /// <summary>
        /// Turns a boat-frame offset clockwise by the heading whose cosine and sine are passed in.
        /// For example, at heading 90 (cos 0, sin 1) an offset of dNorth 1, dEast 0 becomes dEast
        /// 1, dNorth 0, so the bow points east.
        /// </summary>
        private PointXY Rotate(PointXY pt, Double cosa, Double sina)
        {
            PointXY newPoint = new PointXY();

            newPoint.dEast = pt.dEast * cosa + pt.dNorth * sina;
            newPoint.dNorth = pt.dNorth * cosa - pt.dEast * sina;
            return newPoint;
        }
        /// <summary>
        /// Returns false and leaves currentBoatData null when ReadFile returns null, so DrawBoat
        /// then falls back to the fixed outline. On success the shape is scaled to currentBoat's
        /// length and width, so ResetBoat must have been called first.
        /// </summary>
        public bool LoadBoatShape(string shipFile)
        {
            currentBoatData = BoatShape.ReadFile(shipFile);
            if (currentBoatData == null)
                return false;
            currentBoatData = BoatShape.ResetBoatShape(currentBoatData, currentBoat.Length, currentBoat.Width);
            return true;
        }
        /// <summary>
        /// Replaces the boat dimensions and device offsets used by later redraws. A shape that is
        /// already loaded keeps the size it was given when it was loaded, until LoadBoatShape is
        /// called again.
        /// </summary>
        public void ResetBoat(NormalBoat boat, DevicePosition devicePosition)
        {
            currentBoat = boat;
            currentDevicePosition = devicePosition;
        }
    }
}
