/*
 * Draws the survey vessel on its own chart layer, either as a fixed hull outline or as a loaded
 * vessel drawing made of polygons, lines, circles, filled rounds and text, with transducer and GPS
 * markers. Callers set AntennaPos and Heading, may load a drawing with LoadBoatShape or swap
 * dimensions with ResetBoat, then call Invalidate, which repaints LayerDC under LayerDCLock. Each
 * drawn point follows one path: it is offset in vessel coordinates, rotated by the heading, and
 * added to the antenna's projected planar position. It is then converted back with xyToBL and
 * mapped to the screen by the CoordinateLayer. RedrawCount, raised by each Invalidate, makes the
 * antenna dot change colour between repaints.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Collector;
using System.Windows.Forms;
using WindowsAPI;

namespace SingleSurveyLib
{
    public partial class ShipLayer : ChartLayer
    {
        /// <summary>
        /// The layer takes its size from the coordinate layer it draws against. The boat dimensions
        /// and device offsets are read from the current project task once, here; ResetBoat replaces
        /// them later.
        /// </summary>
        public ShipLayer(IntPtr hwnd, CoordinateLayer coord) : base(hwnd, coord.LayerSize)
        {
            // Pixels of this colour count as transparent when the layer is composed, so the
            // layer's unused area must keep this colour.
            TransparentColor = GDI.RGB(255, 255, 200);
            coordLayer = coord;

            CurrentBoat = HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape;
            CurrentDevicePosition = HCollector.DataSturct.HiMaxSys.ProjectTask.DevicePositionParam;
        }
        /// <summary>
        /// Same as the first constructor, but forwards an id to the base layer.
        /// </summary>
        public ShipLayer(IntPtr hwnd, CoordinateLayer coord, int id)
            : base(hwnd, coord.LayerSize,id)
        {
            TransparentColor = GDI.RGB(255, 255, 200);
            coordLayer = coord;

            CurrentBoat = HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape;
            CurrentDevicePosition = HCollector.DataSturct.HiMaxSys.ProjectTask.DevicePositionParam;

        }
        /// <summary>
        /// Antenna position in the geographic form that CoordToScreen and CoordConvert.BLtoxy
        /// accept; it is the anchor for every drawn point.
        /// </summary>
        public PointXY AntennaPos
        {
            get { return antennaPos; }
            set { antennaPos = value; }
        }

        /// <summary>
        /// Heading in degrees, turned into sines and cosines by the draw methods and used with
        /// Rotate.
        /// </summary>
        public double Heading
        {
            get { return heading; }
            // Wraps only once in each direction: 370 becomes 10 and -30 becomes 330, while exactly
            // 360 is kept as 360.
            set { heading = value; 
                if (heading > 360.0)
                    heading -= 360.0;
                if (heading < 0)
                    heading += 360.0;
            }
        }
        #region Implementation of ChartLayer

        public override string LayerName
        {
            get { return SurveyLib.Properties.Resources.StrShipLayer; }
        }

        /// <summary>
        /// Repaints the whole layer bitmap while holding LayerDCLock, so the DC is not used
        /// elsewhere during drawing.
        /// </summary>
        public override void Invalidate()
        {
            lock (LayerDCLock)
            {
                base.Invalidate();
                
                // The clip rectangle is the full layer, starting at the origin; DrawBoat uses it
                // to skip or clip shapes that fall outside.
                Rectangle clipRect = new Rectangle(new Point(), LayerSize);

                // When the display setting asks for the fixed icon, the loaded vessel drawing is
                // ignored; otherwise DrawBoat still falls back to the fixed icon when it has no
                // data or the vessel would be tiny.
                if (HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ShowFixShip)
                {
                    DrawFixBoat(LayerDC);
                }
                else
                {
                    DrawBoat(LayerDC,clipRect);
                }
                IsNull = false;
            }
            // Counted outside the lock; its parity picks the antenna dot colour in DrawBoat, so
            // successive repaints alternate.
            RedrawCount++;
        }

        #endregion
        /// <summary>
        /// Draws the fixed icon, which is a closed eight-point hull with the bow at +30 units north
        /// in vessel coordinates, a centre line and a cross line. All of it sits around the
        /// transducer position rather than the antenna.
        /// </summary>
        private void DrawFixBoat(IntPtr hdc)
        {
            // Every hull vertex is multiplied by this value, so the icon's size follows whatever
            // GetDistance(1) returns for the current view.
            double dlen = coordLayer.GetDistance(1);
            PointXY[] pt0s = new PointXY[]
                                 {
                                     new PointXY(30 * dlen, 0),
                                     new PointXY(20 * dlen, -6 * dlen),
                                     new PointXY(5 * dlen, -10 * dlen),
                                     new PointXY(-30 * dlen, -8 * dlen),
                                     new PointXY(-30 * dlen, 8 * dlen),
                                     new PointXY(5 * dlen, 10 * dlen),
                                     new PointXY(20 * dlen, 6 * dlen),
                                     new PointXY(30 * dlen, 0 * dlen)
                                 };


            // The converter is built from the antenna's own longitude value, so the forward
            // projection and the xyToBL calls that follow share one projection.
            HCollector.FunctionClass.CoordConvert c = new HCollector.FunctionClass.CoordConvert(antennaPos.dEast);
            PointXY center = c.BLtoxy(antennaPos.dNorth, antennaPos.dEast);

            double cosa = Math.Cos(heading * Math.PI / 180);
            double sina = Math.Sin(heading * Math.PI / 180);

            // Transducer minus GPS offset, rotated by the heading and added to the antenna's
            // planar position, gives the transducer's planar position; the hull is then built
            // around it.
            PointXY offset = Rotate(new PointXY(
                CurrentDevicePosition.TransducerPosX - CurrentDevicePosition.GpsPosX,
                CurrentDevicePosition.TransducerPosY - CurrentDevicePosition.GpsPosY), cosa, sina);

            offset.dNorth += center.dNorth;
            offset.dEast += center.dEast;

            List<Point> pts = new List<Point>();
            foreach (PointXY pt0 in pt0s)
            {
                PointXY pt = Rotate(pt0, cosa, sina);
                pt.dNorth += offset.dNorth;
                pt.dEast += offset.dEast;
                // Each vertex is rotated, shifted to the transducer, converted back to geographic
                // form and then to screen pixels. The first and last vertex are equal, so Polyline
                // closes the hull.
                pts.Add(coordLayer.CoordToScreen(c.xyToBL(pt.dNorth,pt.dEast)));
            }
            int fcolor = HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ShipParam.LineColor;
            int width = (int)HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ShipParam.LineWidth;

            // Selects the stock DC pen first, so the original pen handle is saved before the
            // custom pen replaces it.
            int oldPen = GDI.SelectObject(hdc, GDI.GetStockObject(DcPen));
            // The custom pen uses the colour and width from the ship display settings.
            int newPen1 = GDI.CreatePen(GDI.PS_SOLID, width, fcolor);
            int oldPen1 = GDI.SelectObject(hdc, newPen1);
            GDI.Polyline(hdc, pts.ToArray(), pts.Count);
            GDI.SetDCPenColor(hdc, GDI.RGB(0, 0, 255));
            
            // Screen position of the transducer, used as the centre of a 10-pixel circle.
            Point ptc = coordLayer.CoordToScreen(c.xyToBL(offset.dNorth, offset.dEast));
            
            // A null brush makes Ellipse draw only an outline.
            int oldBrush = GDI.SelectObject(hdc, GDI.GetStockObject(WindowsAPI.GDI.NULL_BRUSH));
            // The HiMaxEcho100S software type gets no transducer circle.
            if (HCollector.DataSturct.HiMaxSys.SoftwareType != HCollector.DataSturct.HiMaxType.HiMaxEcho100S)
            {
                GDI.Ellipse(hdc, ptc.X - 5, ptc.Y - 5, ptc.X + 5, ptc.Y + 5);
            }
            GDI.SelectObject(hdc, oldPen);
            GDI.SelectObject(hdc, oldBrush);
            GDI.SelectObject(hdc, oldPen1);
            // The created pen is deleted only after the DC has switched back to an earlier pen,
            // because GDI does not free a pen that is still selected.
            GDI.DeleteObject(newPen1);

            int newPen2 = GDI.CreatePen(GDI.PS_SOLID, width, fcolor);
            int oldPen2 = GDI.SelectObject(hdc, newPen2);
            // The midpoint of stern vertices 3 and 4; the line from the bow vertex to it forms the
            // centre line.
            Point pt1 = new Point((pts[3].X + pts[4].X) / 2, (pts[3].Y + pts[4].Y) / 2);
            GDI.MoveTo(hdc, pts[0].X, pts[0].Y);
            GDI.LineTo(hdc, pt1.X, pt1.Y);

            // Two points on the beam through the vessel origin, one on each side; after the same
            // transform they give the cross line.
            PointXY pt01 = new PointXY(0, -9.714285714285714 * dlen);
            PointXY pt02 = new PointXY(0, 9.714285714285714 * dlen);

            PointXY pt2 = Rotate(pt02, cosa, sina);
            pt2.dNorth += offset.dNorth;
            pt2.dEast += offset.dEast;
            Point pt03 = coordLayer.CoordToScreen(c.xyToBL(pt2.dNorth, pt2.dEast));
            
            PointXY pt3 = Rotate(pt01, cosa, sina);
            pt3.dNorth += offset.dNorth;
            pt3.dEast += offset.dEast;
            Point pt04 = coordLayer.CoordToScreen(c.xyToBL(pt3.dNorth, pt3.dEast));
            
            GDI.MoveTo(hdc, pt04.X, pt04.Y);
            GDI.LineTo(hdc, pt03.X, pt03.Y);

            GDI.SelectObject(hdc, oldPen2);
            GDI.DeleteObject(newPen2);
        }

        /// <summary>
        /// Draws the loaded vessel drawing. Each shape point is taken relative to the GPS position
        /// in the drawing's frame, so that position lands exactly on the antenna.
        /// </summary>
        private void DrawBoat(IntPtr hdc, Rectangle clipRect)
        {
            // No drawing has been loaded, or the last LoadBoatShape failed.
            if (currentBoatData == null)
            {
                DrawFixBoat(hdc);
                return;
            }
            // If both the length and the width would cover under 20 screen units, the detailed
            // drawing would be unreadable, so the fixed icon is used. For example, a 30 m boat
            // that maps to 12 pixels and is 8 pixels wide takes this path.
            if (coordLayer.GetScreenLength(CurrentBoat.Length) < 20 &&
                coordLayer.GetScreenLength(CurrentBoat.Width) < 20)
            {
                DrawFixBoat(hdc);
                return;
            }

            HCollector.FunctionClass.CoordConvert c = new HCollector.FunctionClass.CoordConvert(antennaPos.dEast);
            PointXY center = c.BLtoxy(antennaPos.dNorth, antennaPos.dEast);

            double cosa = Math.Cos(heading * Math.PI / 180);
            double sina = Math.Sin(heading * Math.PI / 180);

            // Device offsets are shifted by half the length and width into the drawing's frame.
            // Example: length 20, width 6, GpsPosX 2 and GpsPosY -1 give ptGps (12, 2), so a shape
            // point at (12, 2) draws exactly on the antenna.
            PointXY ptHalf = new PointXY(CurrentBoat.Length / 2, CurrentBoat.Width / 2);
            PointXY ptTrans = new PointXY(CurrentDevicePosition.TransducerPosX + ptHalf.dNorth, CurrentDevicePosition.TransducerPosY + ptHalf.dEast);
            PointXY ptGps = new PointXY(CurrentDevicePosition.GpsPosX + ptHalf.dNorth, CurrentDevicePosition.GpsPosY + ptHalf.dEast);

            foreach (var boatShape in currentBoatData)
            {
                // Converts the shape's colour to a GDI colour. Polygons, circles, rounds and text
                // use it; lines use the ship display pen instead.
                int color = GDI.RGB(boatShape.Color.R, boatShape.Color.G, boatShape.Color.B);
                if (boatShape is HCollector.FunctionClass.BoatPolygon)
                {
                    List<Point> pts = new List<Point>();
                    foreach (PointXY pt in ((HCollector.FunctionClass.BoatPolygon)boatShape).Points)
                    {
                        PointXY ptr = Rotate(new PointXY(pt.dNorth - ptGps.dNorth, pt.dEast - ptGps.dEast), cosa, sina);
                        ptr.dNorth += center.dNorth;
                        ptr.dEast += center.dEast;
                        pts.Add(coordLayer.CoordToScreen(c.xyToBL(ptr.dNorth, ptr.dEast)));
                    }
                    Point[] pss = pts.ToArray();
                    // Clips the screen polygon to the layer in place. Fewer than four remaining
                    // points are not filled.
                    AreaClip.ClipPolygon(ref pss, clipRect);
                    if (pss.Length > 3)
                    {
                        // Fills the polygon with the DC brush set to the shape colour and the null
                        // pen, so it has no outline.
                        int oldBrush = GDI.SelectObject(hdc, GDI.GetStockObject(DcBrush));
                        int oldPen = GDI.SelectObject(hdc, GDI.GetStockObject(WindowsAPI.GDI.NULL_PEN));
                        GDI.SetDCBrushColor(hdc, color);
                        GDI.Polygon(hdc, pss, pss.Length);
                        GDI.SelectObject(hdc, oldBrush);
                        GDI.SelectObject(hdc, oldPen);
                    }
                }
                else if (boatShape is HCollector.FunctionClass.BoatLine)
                {
                    List<Point> pts = new List<Point>();
                    foreach (PointXY pt in ((HCollector.FunctionClass.BoatLine)boatShape).Points)
                    {
                        PointXY ptr = Rotate(new PointXY(pt.dNorth - ptGps.dNorth, pt.dEast - ptGps.dEast), cosa, sina);
                        ptr.dNorth += center.dNorth;
                        ptr.dEast += center.dEast;
                        pts.Add(coordLayer.CoordToScreen(c.xyToBL(ptr.dNorth, ptr.dEast)));
                    }
                    // Clipping can split one polyline into several pieces. Each piece with at
                    // least two points is drawn separately.
                    Point[][] pss = AreaClip.ClipPolyline(pts.ToArray(), clipRect);
                    if (pss.Length > 0)
                    {
                        int oldPen = GDI.SelectObject(hdc, GDI.GetStockObject(DcPen));
                        int fcolor = HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ShipParam.LineColor;
                        int width = (int)HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ShipParam.LineWidth;
                        int newPen = GDI.CreatePen(GDI.PS_SOLID, width, fcolor);
                        // This variable holds the pen displaced by the new pen, which is the stock
                        // DC pen selected just above. Both select calls below restore the DC
                        // before the pen is deleted.
                        int oldBrush = GDI.SelectObject(hdc, newPen);

                        foreach (Point[] ps in pss)
                        {
                            if (ps.Length > 1)
                            {
                                GDI.Polyline(hdc, ps, ps.Length);
                            }
                        }
                        GDI.SelectObject(hdc, oldPen);
                        GDI.SelectObject(hdc, oldBrush);
                        GDI.DeleteObject(newPen);
                    }
                }
                else if (boatShape is HCollector.FunctionClass.BoatCircle)
                {
                    PointXY pt1 = ((HCollector.FunctionClass.BoatCircle)boatShape).CenterPoint;
                    PointXY pt0 = Rotate(new PointXY(pt1.dNorth - ptGps.dNorth, pt1.dEast - ptGps.dEast), cosa, sina);
                    pt0.dNorth += center.dNorth;
                    pt0.dEast += center.dEast;
                    Point ptc = coordLayer.CoordToScreen(c.xyToBL(pt0.dNorth, pt0.dEast));
                    // The radius in pixels comes from projecting a point Radius metres north of
                    // the centre and measuring its screen distance. Example: if that point lands 3
                    // pixels across and 4 down, the radius is 5.
                    Point pt = coordLayer.CoordToScreen(c.xyToBL(pt0.dNorth + ((HCollector.FunctionClass.BoatCircle)boatShape).Radius, pt0.dEast));
                    int radiu = (int)Math.Sqrt((ptc.X - pt.X) * (ptc.X - pt.X) + (ptc.Y - pt.Y) * (ptc.Y - pt.Y));
                    Rectangle rect = new Rectangle(new Point(ptc.X-radiu,ptc.Y-radiu),new Size(radiu*2,radiu*2));
                    // A circle whose bounding square misses the layer is skipped. A circle that
                    // touches the layer is drawn whole, and GDI clips it.
                    if (rect.IntersectsWith(clipRect))
                    {
                        // A null brush with the DC pen coloured by the shape gives an outline-only
                        // circle.
                        int oldBrush = GDI.SelectObject(hdc, GDI.GetStockObject(WindowsAPI.GDI.NULL_BRUSH));
                        int oldPen = GDI.SelectObject(hdc,GDI.GetStockObject(DcPen));

                        GDI.SetDCPenColor(hdc,color);
                        GDI.Ellipse(hdc, rect.Left, rect.Top, rect.Right, rect.Bottom);

                        GDI.SelectObject(hdc, oldBrush);
                        GDI.SelectObject(hdc, oldPen);
                    }
                }
                else if (boatShape is HCollector.FunctionClass.BoatRound)
                {
                    PointXY pt1 = ((HCollector.FunctionClass.BoatRound)boatShape).CenterPoint;
                    PointXY pt0 = Rotate(new PointXY(pt1.dNorth - ptGps.dNorth, pt1.dEast - ptGps.dEast), cosa, sina);
                    pt0.dNorth += center.dNorth;
                    pt0.dEast += center.dEast;
                    Point ptc = coordLayer.CoordToScreen(c.xyToBL(pt0.dNorth, pt0.dEast));
                    Point pt = coordLayer.CoordToScreen(c.xyToBL(pt0.dNorth + ((HCollector.FunctionClass.BoatRound)boatShape).Radius, pt0.dEast));
                    int radiu = (int)Math.Sqrt((ptc.X - pt.X) * (ptc.X - pt.X) + (ptc.Y - pt.Y) * (ptc.Y - pt.Y));
                    Rectangle rect = new Rectangle(new Point(ptc.X - radiu, ptc.Y - radiu), new Size(radiu * 2, radiu * 2));
                    if (rect.IntersectsWith(clipRect))
                    {
                        int oldBrush = GDI.SelectObject(hdc, GDI.GetStockObject(DcBrush));
                        int oldPen = GDI.SelectObject(hdc, GDI.GetStockObject(WindowsAPI.GDI.NULL_PEN));

                        GDI.SetDCBrushColor(hdc,color);
                        GDI.Ellipse(hdc, rect.Left, rect.Top, rect.Right, rect.Bottom);

                        GDI.SelectObject(hdc, oldBrush);
                        GDI.SelectObject(hdc, oldPen);
                    }
                }
                else if (boatShape is HCollector.FunctionClass.BoatText)
                {
                    // Only the anchor point is transformed; the text itself stays upright whatever
                    // the heading.
                    string context = ((HCollector.FunctionClass.BoatText)boatShape).Context;
                    PointXY pt1 = ((HCollector.FunctionClass.BoatText)boatShape).Point;
                    PointXY pt0 = Rotate(new PointXY(pt1.dNorth - ptGps.dNorth, pt1.dEast - ptGps.dEast), cosa, sina);
                    pt0.dNorth += center.dNorth;
                    pt0.dEast += center.dEast;
                    Point ptd = coordLayer.CoordToScreen(c.xyToBL(pt0.dNorth, pt0.dEast));
                    // Text is drawn only when its anchor lies inside the layer.
                    if (clipRect.Contains(ptd))
                    {
                        int newFont = GDI.CreateFont(16, 0, "Arial");
                        int oldFont = GDI.SelectObject(hdc, newFont);
                        int oldmode = GDI.SetBkMode(hdc, GDI.TRANSPARENT);

                        int oldcolor = GDI.SetTextColor(hdc, color);

                        RECT rect = new RECT();
                        // A zero-size rectangle combined with DtNoClip makes DrawText place the
                        // text's top-left corner on the anchor without cropping.
                        rect.Left = rect.Right = ptd.X;
                        rect.Top = rect.Bottom = ptd.Y;
                        GDI.DrawText(hdc, context, StringStream.GetByteCount(context), ref rect, DtNoClip | DtSingleLine | DtTop | DtLeft);
                        
                        GDI.SetTextColor(hdc, oldcolor);
                        
                        GDI.SetBkMode(hdc, oldmode);
                        GDI.SelectObject(hdc, oldFont);
                        GDI.DeleteObject(newFont);
                    }
                }
            }
            // The antenna position goes straight to the screen, because it is already in the form
            // CoordToScreen expects.
            Point ptAntenna = coordLayer.CoordToScreen(antennaPos);
            // The transducer's planar position is found the same way as the shape points, from its
            // offset to the GPS in the drawing's frame.
            PointXY offset = Rotate(new PointXY(ptTrans.dNorth - ptGps.dNorth, ptTrans.dEast - ptGps.dEast), cosa, sina);
            offset.dNorth += center.dNorth;
            offset.dEast += center.dEast;

            Point ptt = coordLayer.CoordToScreen(c.xyToBL(offset.dNorth, offset.dEast));

            if (clipRect.Contains(ptt))
            {
                // Despite its name, this variable holds a new solid brush for the 10-pixel
                // transducer square, and it is deleted right after use.
                int oldColor = GDI.CreateSolidBrush(GDI.RGB(0, 128, 255));
                RECT rect;
                rect.Left = ptt.X - 5;
                rect.Right = ptt.X + 5;
                rect.Top = ptt.Y - 5;
                rect.Bottom = ptt.Y + 5;
                if (HCollector.DataSturct.HiMaxSys.SoftwareType != HCollector.DataSturct.HiMaxType.HiMaxEcho100S)
                {
                    GDI.FillRect(hdc, ref rect, oldColor);
                }
                GDI.DeleteObject(oldColor);

                string transLabel = SurveyLib.Properties.Resources.StringTrans;

                int font = GDI.CreateFont(18, 0, "Arial");
                int oldFont = GDI.SelectObject(hdc, font);
                int oldMode = GDI.SetBkMode(hdc, GDI.TRANSPARENT);
                int oldCol = GDI.SetTextColor(hdc, GDI.RGB(0, 128, 255));
                // The label anchor is the square's top-right corner, and DtBottom puts the text
                // above the square.
                rect.Right = rect.Left = ptt.X + 5;
                rect.Bottom = rect.Top = ptt.Y - 5;
                // The label is placed on the side away from the antenna. With the antenna to the
                // right, DtRight ends the text at the anchor so it runs left.
                if (ptAntenna.X > ptt.X)
                {
                    if (HCollector.DataSturct.HiMaxSys.SoftwareType != HCollector.DataSturct.HiMaxType.HiMaxEcho100S)
                    {
                        GDI.DrawText(hdc, transLabel, StringStream.GetByteCount(transLabel), ref rect, DtNoClip | DtSingleLine | DtBottom | DtRight);
                    }
                }
                else
                {
                    if (HCollector.DataSturct.HiMaxSys.SoftwareType != HCollector.DataSturct.HiMaxType.HiMaxEcho100S)
                    {
                        GDI.DrawText(hdc, transLabel, StringStream.GetByteCount(transLabel), ref rect, DtNoClip | DtSingleLine | DtBottom | DtLeft);
                    }
                }
                GDI.SetTextColor(hdc, oldCol);
                GDI.SetBkMode(hdc, oldMode);
                GDI.SelectObject(hdc, oldFont);
                GDI.DeleteObject(font);
            }
            // The antenna marker and its label are drawn only when the antenna is on the layer.
            if (clipRect.Contains(ptAntenna))
            {
                int oldPen = GDI.SelectObject(hdc, GDI.GetStockObject(WindowsAPI.GDI.NULL_PEN));
                int oldBrush = GDI.SelectObject(hdc, GDI.GetStockObject(DcBrush));
                int color = GDI.RGB(0, 128, 64);
                // Even counts give light grey and odd counts green, so the dot changes colour at
                // each repaint.
                if (RedrawCount % 2 == 0)
                {
                    color = GDI.RGB(225, 225, 225);
                }
                GDI.SetDCBrushColor(hdc, color);
                if (HCollector.DataSturct.HiMaxSys.SoftwareType != HCollector.DataSturct.HiMaxType.HiMaxEcho100S)
                {
                    GDI.Ellipse(hdc, ptAntenna.X - 5, ptAntenna.Y - 5, ptAntenna.X + 5, ptAntenna.Y + 5);
                }
                GDI.SelectObject(hdc, oldBrush);
                GDI.SelectObject(hdc, oldPen);

                string gpsLabel = "GPS";

                // Creates a bold 18-high Arial font for the GPS label.
                int font = GDI.CreateFont(
                    18, 0, 0, 0, GDI.FW_BOLD, 0, 0, 0,
                    0,
                    0,
                    0,
                    0,
                    32,
                    "Arial");
                int oldFont = GDI.SelectObject(hdc, font);
                int oldMode = GDI.SetBkMode(hdc, GDI.TRANSPARENT);
                int oldCol = GDI.SetTextColor(hdc, GDI.RGB(0, 128, 64));
                RECT rect;
                // The GPS label hangs below the dot, with DtTop at the dot's lower-right corner.
                rect.Right = rect.Left = ptAntenna.X + 5;
                rect.Bottom = rect.Top = ptAntenna.Y + 5;
                // The GPS label is mirrored so it points away from the transducer label. When the
                // antenna is left of the transducer or level with it, the text runs leftwards.
                if (ptAntenna.X <= ptt.X)
                {
                    if (HCollector.DataSturct.HiMaxSys.SoftwareType != HCollector.DataSturct.HiMaxType.HiMaxEcho100S)
                    {
                        GDI.DrawText(hdc, gpsLabel, StringStream.GetByteCount(gpsLabel), ref rect, DtNoClip | DtSingleLine | DtTop | DtRight);
                    }
                }
                else
                {
                    if (HCollector.DataSturct.HiMaxSys.SoftwareType != HCollector.DataSturct.HiMaxType.HiMaxEcho100S)
                    {
                        GDI.DrawText(hdc, gpsLabel, StringStream.GetByteCount(gpsLabel), ref rect, DtNoClip | DtSingleLine | DtTop | DtLeft);
                    }
                }
                GDI.SetTextColor(hdc, oldCol);
                GDI.SetBkMode(hdc, oldMode);
                GDI.SelectObject(hdc, oldFont);
                GDI.DeleteObject(font);
            }
        }
        /// <summary>
        /// Rotates clockwise by the heading with north as 0 degrees. At 90 degrees (cos 0, sin 1),
        /// a point (north 1, east 0) becomes (north 0, east 1), so the bow, which lies along
        /// +north, points east.
        /// </summary>
        private PointXY Rotate(PointXY pt,double cosa,double sina)
        {
            return new PointXY
                       {
                           dNorth = (pt.dNorth * cosa - pt.dEast * sina),
                           dEast = (pt.dEast * cosa  + pt.dNorth * sina)
                       };
        }
        /// <summary>
        /// Reads the vessel drawing from the file. On failure it returns false and leaves
        /// currentBoatData null, which makes DrawBoat fall back to the fixed icon.
        /// </summary>
        public bool LoadBoatShape(string shipFile)
        {
            currentBoatData = HCollector.FunctionClass.BoatShape.ReadFile(shipFile);
            if (currentBoatData == null)
                return false;
            // The drawing is rescaled to the current boat's length and width, so its coordinates
            // share the frame that DrawBoat builds from the device offsets.
            currentBoatData = HCollector.FunctionClass.BoatShape.ResetBoatShape(currentBoatData, CurrentBoat.Length, CurrentBoat.Width);
            return true;
        }
        /// <summary>
        /// Only the dimensions and device offsets change here. The loaded drawing keeps the scale
        /// it was given in LoadBoatShape.
        /// </summary>
        public void ResetBoat(HCollector.DataSturct.NormalBoat boat, HCollector.DataSturct.DevicePosition devicePosition)
        {
            CurrentBoat = boat;
            CurrentDevicePosition = devicePosition;
        }
        #region Data
        /// <summary>
        /// These match the Win32 stock object indices for the DC brush and DC pen, whose colours
        /// are set with SetDCBrushColor and SetDCPenColor.
        /// </summary>
        private const int DcBrush = 18;
        private const int DcPen = 19;

        /// <summary>
        /// These match Win32 DrawText format flags. Top and left are zero, so they are the defaults
        /// and add nothing when combined.
        /// </summary>
        private const int DtTop = 0x0;
        private const int DtLeft = 0x0;
        private const int DtRight = 0x2;
        private const int DtBottom = 0x8;
        private const int DtSingleLine = 0x20;
        private const int DtNoClip = 0x100;

        private CoordinateLayer coordLayer;
        private PointXY antennaPos;
        private double heading;

        private HCollector.DataSturct.NormalBoat CurrentBoat;
        /// <summary>
        /// Shapes from the last successful LoadBoatShape; null until one succeeds.
        /// </summary>
        private HCollector.FunctionClass.BoatObject[] currentBoatData;
        private HCollector.DataSturct.DevicePosition CurrentDevicePosition;

        /// <summary>
        /// Raised after each Invalidate. Only its parity is used, for the antenna blink.
        /// </summary>
        private Int32 RedrawCount;
        #endregion

    }
}
