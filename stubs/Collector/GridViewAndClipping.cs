// Stands in for members of the outside chart-layer library (namespace Collector, not shipped) that
// the map layers of 046 call, beside ChartLayer.cs's ChartLayer/CoordinateLayer: a layer name, an id
// (also the layer's hash code, as its callers use it) and an "empty" flag on ChartLayer; on CoordinateLayer the grid (projected plane) side of the view:
// Coord is latitude/longitude (B in dNorth, L in dEast), Grid is the project's plane north/east in
// metres (through HiMaxSys.CurrentCoord), and the screen side goes through ChartLayer.cs's
// CoordToScreen/ScreenToCoord, so every path to the screen agrees with it. AreaClip clips screen
// lines and polygons to a rectangle and tests crossings and containment; StringStream counts the
// bytes of a text in the system code page (what the ANSI GDI text calls are given).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using HCollector.DataSturct;

namespace Collector
{
    public partial class ChartLayer
    {
        /// <summary>The layer's number in its viewer; 0 (the bottom layer, as the layer list takes it) when none was given.</summary>
        public int LayerID;

        /// <summary>True until the layer has been drawn once.</summary>
        public bool IsNull = true;

        public ChartLayer(IntPtr hwnd, Size size, int id) : this(hwnd, size)
        {
            LayerID = id;
        }

        /// <summary>The layer's number: callers number their layers from it (the layer list indexes by it).</summary>
        public override int GetHashCode()
        {
            return LayerID;
        }

        /// <summary>Copies the whole layer to the device context (nothing here: no native layer).</summary>
        public void CopyTo(IntPtr hdc, Point ptDest, bool transparent)
        {
            CopyTo(hdc, ptDest, new Rectangle(Point.Empty, LayerSize), transparent);
        }

        /// <summary>Asks the viewer to show the layer again: raises RedrawEvent.</summary>
        public void UpdateToScreen()
        {
            if (RedrawEvent != null)
                RedrawEvent(this, EventArgs.Empty);
        }

        /// <summary>The name the layer list shows.</summary>
        public virtual string LayerName
        {
            get { return GetType().Name; }
        }
    }

    public partial class CoordinateLayer
    {
        /// <summary>
        /// Redraws the picture of src, taken at the view stored in srcView, into dst at the view of
        /// coord. Stand-in: no native layer holds pixels here, so there is nothing to move.
        /// </summary>
        public static void LayerCoordinateConvert(CoordinateLayer coord, ChartLayer dst, CoordinateLayer srcView, ChartLayer src)
        {
        }

        /// <summary>Latitude B and longitude L (degrees) to the plane north/east in metres.</summary>
        public PointXY CoordToGrid(double B, double L)
        {
            double x = 0, y = 0;
            HiMaxSys.CurrentCoord.BLtoxy(B, L, ref x, ref y);
            return new PointXY(x, y);
        }

        /// <summary>Plane north/east in metres back to latitude/longitude.</summary>
        public PointXY GridToCoord(double x, double y)
        {
            double B = 0, L = 0;
            HiMaxSys.CurrentCoord.xytoBL(x, y, ref B, ref L);
            return new PointXY(B, L);
        }

        public Point GridToScreen(PointXY pt)
        {
            return CoordToScreen(GridToCoord(pt.dNorth, pt.dEast));
        }

        public PointXY ScreenToGrid(Point pt)
        {
            PointXY bl = ScreenToCoord(pt);
            return CoordToGrid(bl.dNorth, bl.dEast);
        }

        /// <summary>Pixels on screen of a plane length in metres, at the centre of the view.</summary>
        public double GetScreenLength(double length)
        {
            PointXY org = CoordToGrid(CurrentOrgPt.dNorth, CurrentOrgPt.dEast);
            Point p0 = GridToScreen(org);
            Point p1 = GridToScreen(new PointXY(org.dNorth, org.dEast + length));
            double dx = p1.X - p0.X, dy = p1.Y - p0.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>Plane length in metres of a screen length in pixels, at the centre of the view.</summary>
        public double GetDistance(double pixels)
        {
            Point c = new Point(LayerSize.Width / 2, LayerSize.Height / 2);
            PointXY g0 = ScreenToGrid(c);
            PointXY g1 = ScreenToGrid(new Point(c.X + 1000, c.Y));
            double dn = g1.dNorth - g0.dNorth, de = g1.dEast - g0.dEast;
            return Math.Sqrt(dn * dn + de * de) * pixels / 1000.0;
        }
    }

    public static partial class StringStream
    {
        /// <summary>Bytes of the text in the system ANSI code page.</summary>
        public static int GetByteCount(string text)
        {
            return Encoding.Default.GetByteCount(text ?? string.Empty);
        }
    }

    public partial struct AreaRect
    {
        /// <summary>North-south extent.</summary>
        public double Height
        {
            get { return Math.Abs(ToNorth - ToSouth); }
        }

        /// <summary>East-west extent.</summary>
        public double Width
        {
            get { return Math.Abs(ToEast - ToWest); }
        }
    }

    /// <summary>Byte forms of values for the project's binary files.</summary>
    public static partial class TransferTools
    {
        /// <summary>A text as one length byte and its UTF-16 bytes (at most 255); empty text is one 0 byte.</summary>
        public static byte[] GetStringBytes(string text)
        {
            byte[] data = Encoding.Unicode.GetBytes(text ?? string.Empty);
            int length = Math.Min(data.Length, 254);
            byte[] result = new byte[length + 1];
            result[0] = (byte)length;
            Array.Copy(data, 0, result, 1, length);
            return result;
        }
    }

    /// <summary>Distances of points to segments and picking of a segment near a point.</summary>
    public static partial class FunctionOfLine
    {
        /// <summary>Distance from (x, y) to the segment (x1, y1)-(x2, y2).</summary>
        public static double msDistancePointToSegment(double x, double y, double x1, double y1, double x2, double y2)
        {
            double dx = x2 - x1, dy = y2 - y1, len2 = dx * dx + dy * dy;
            double t = len2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((x - x1) * dx + (y - y1) * dy) / len2));
            double px = x1 + t * dx - x, py = y1 + t * dy - y;
            return Math.Sqrt(px * px + py * py);
        }

        public static double msDistancePointToSegment(PointXY pt, PointXY p1, PointXY p2)
        {
            return msDistancePointToSegment(pt.dNorth, pt.dEast, p1.dNorth, p1.dEast, p2.dNorth, p2.dEast);
        }

        /// <summary>True when the screen point lies within 5 pixels of the segment p1-p2.</summary>
        public static bool SelectLine(Point p1, Point p2, Point pt)
        {
            return msDistancePointToSegment(pt.X, pt.Y, p1.X, p1.Y, p2.X, p2.Y) <= 5;
        }
    }

    /// <summary>Clipping and crossing tests on screen points.</summary>
    public static partial class AreaClip
    {
        const int Inside = 0, Left = 1, Right = 2, Bottom = 4, Top = 8;

        static int OutCode(double x, double y, Rectangle r)
        {
            int code = Inside;
            if (x < r.Left) code |= Left;
            else if (x > r.Right) code |= Right;
            if (y < r.Top) code |= Top;
            else if (y > r.Bottom) code |= Bottom;
            return code;
        }

        /// <summary>
        /// Cohen-Sutherland: clips the segment to the rectangle, writing the clipped ends back.
        /// False when no part of it lies inside.
        /// </summary>
        public static bool Cohen_SuntherLand(ref Point from, ref Point to, Rectangle rect)
        {
            double x0 = from.X, y0 = from.Y, x1 = to.X, y1 = to.Y;
            int c0 = OutCode(x0, y0, rect), c1 = OutCode(x1, y1, rect);
            while (true)
            {
                if ((c0 | c1) == 0)
                {
                    from = new Point((int)Math.Round(x0), (int)Math.Round(y0));
                    to = new Point((int)Math.Round(x1), (int)Math.Round(y1));
                    return true;
                }
                if ((c0 & c1) != 0)
                    return false;
                int c = c0 != 0 ? c0 : c1;
                double x, y;
                if ((c & Bottom) != 0) { x = x0 + (x1 - x0) * (rect.Bottom - y0) / (y1 - y0); y = rect.Bottom; }
                else if ((c & Top) != 0) { x = x0 + (x1 - x0) * (rect.Top - y0) / (y1 - y0); y = rect.Top; }
                else if ((c & Right) != 0) { y = y0 + (y1 - y0) * (rect.Right - x0) / (x1 - x0); x = rect.Right; }
                else { y = y0 + (y1 - y0) * (rect.Left - x0) / (x1 - x0); x = rect.Left; }
                if (c == c0) { x0 = x; y0 = y; c0 = OutCode(x0, y0, rect); }
                else { x1 = x; y1 = y; c1 = OutCode(x1, y1, rect); }
            }
        }

        /// <summary>
        /// The pieces of the polyline that lie inside the rectangle, each a run of two or more
        /// points; empty when none does.
        /// </summary>
        public static Point[][] ClipPolyline(Point[] points, Rectangle rect)
        {
            List<Point[]> pieces = new List<Point[]>();
            List<Point> run = new List<Point>();
            if (points == null)
                return pieces.ToArray();
            if (points.Length == 1 && rect.Contains(points[0]))
                return new Point[][] { new Point[] { points[0] } };
            for (int i = 0; i + 1 < points.Length; i++)
            {
                Point a = points[i], b = points[i + 1];
                if (Cohen_SuntherLand(ref a, ref b, rect))
                {
                    if (run.Count > 0 && run[run.Count - 1] != a)
                    {
                        pieces.Add(run.ToArray());
                        run = new List<Point>();
                    }
                    if (run.Count == 0)
                        run.Add(a);
                    run.Add(b);
                    if (b != points[i + 1])
                    {
                        pieces.Add(run.ToArray());
                        run = new List<Point>();
                    }
                }
            }
            if (run.Count > 0)
                pieces.Add(run.ToArray());
            return pieces.ToArray();
        }

        /// <summary>Sutherland-Hodgman: the polygon cut to the rectangle (empty when outside).</summary>
        public static void ClipPolygon(ref Point[] polygon, Rectangle rect)
        {
            if (polygon == null)
                return;
            List<PointF> pts = new List<PointF>();
            foreach (Point p in polygon)
                pts.Add(p);
            for (int edge = 0; edge < 4 && pts.Count > 0; edge++)
            {
                List<PointF> input = pts;
                pts = new List<PointF>();
                PointF s = input[input.Count - 1];
                foreach (PointF e in input)
                {
                    bool eIn = IsInside(e, edge, rect), sIn = IsInside(s, edge, rect);
                    if (eIn)
                    {
                        if (!sIn) pts.Add(Intersect(s, e, edge, rect));
                        pts.Add(e);
                    }
                    else if (sIn)
                        pts.Add(Intersect(s, e, edge, rect));
                    s = e;
                }
            }
            Point[] result = new Point[pts.Count];
            for (int i = 0; i < pts.Count; i++)
                result[i] = new Point((int)Math.Round(pts[i].X), (int)Math.Round(pts[i].Y));
            polygon = result;
        }

        static bool IsInside(PointF p, int edge, Rectangle r)
        {
            switch (edge)
            {
                case 0: return p.X >= r.Left;
                case 1: return p.X <= r.Right;
                case 2: return p.Y >= r.Top;
                default: return p.Y <= r.Bottom;
            }
        }

        static PointF Intersect(PointF s, PointF e, int edge, Rectangle r)
        {
            if (edge < 2)
            {
                float x = edge == 0 ? r.Left : r.Right;
                return new PointF(x, s.Y + (e.Y - s.Y) * (x - s.X) / (e.X - s.X));
            }
            float y = edge == 2 ? r.Top : r.Bottom;
            return new PointF(s.X + (e.X - s.X) * (y - s.Y) / (e.Y - s.Y), y);
        }

        /// <summary>True when the point lies inside the polygon (even-odd rule).</summary>
        public static bool PtInPolygon(PointXY pt, PointXY[] polygon)
        {
            bool inside = false;
            for (int i = 0, j = polygon.Length - 1; i < polygon.Length; j = i++)
            {
                if ((polygon[i].dNorth > pt.dNorth) != (polygon[j].dNorth > pt.dNorth) &&
                    pt.dEast < (polygon[j].dEast - polygon[i].dEast) * (pt.dNorth - polygon[i].dNorth) / (polygon[j].dNorth - polygon[i].dNorth) + polygon[i].dEast)
                    inside = !inside;
            }
            return inside;
        }

        /// <summary>True when the segments a1-a2 and b1-b2 touch or cross.</summary>
        public static bool SegmentsCross(PointXY a1, PointXY a2, PointXY b1, PointXY b2)
        {
            double d1 = Cross(b1, b2, a1), d2 = Cross(b1, b2, a2), d3 = Cross(a1, a2, b1), d4 = Cross(a1, a2, b2);
            if (((d1 > 0 && d2 < 0) || (d1 < 0 && d2 > 0)) && ((d3 > 0 && d4 < 0) || (d3 < 0 && d4 > 0)))
                return true;
            return (d1 == 0 && OnSegment(b1, b2, a1)) || (d2 == 0 && OnSegment(b1, b2, a2))
                || (d3 == 0 && OnSegment(a1, a2, b1)) || (d4 == 0 && OnSegment(a1, a2, b2));
        }

        static double Cross(PointXY o, PointXY a, PointXY b)
        {
            return (a.dEast - o.dEast) * (b.dNorth - o.dNorth) - (a.dNorth - o.dNorth) * (b.dEast - o.dEast);
        }

        static bool OnSegment(PointXY a, PointXY b, PointXY p)
        {
            return Math.Min(a.dEast, b.dEast) <= p.dEast && p.dEast <= Math.Max(a.dEast, b.dEast)
                && Math.Min(a.dNorth, b.dNorth) <= p.dNorth && p.dNorth <= Math.Max(a.dNorth, b.dNorth);
        }

        /// <summary>True when the segment p1-p2 crosses any edge of the polyline.</summary>
        public static bool LineCross(PointXY p1, PointXY p2, PointXY[] polyline)
        {
            for (int i = 0; i + 1 < polyline.Length; i++)
            {
                if (SegmentsCross(p1, p2, polyline[i], polyline[i + 1]))
                    return true;
            }
            return false;
        }

        /// <summary>True when the two polylines cross each other.</summary>
        public static bool PolylineCross(PointXY[] line, PointXY[] other)
        {
            for (int i = 0; i + 1 < line.Length; i++)
            {
                if (LineCross(line[i], line[i + 1], other))
                    return true;
            }
            return false;
        }

        /// <summary>True when the polygons overlap: an edge crosses, or one lies inside the other.</summary>
        public static bool PolygonIntersect(PointXY[] polygon, PointXY[] other)
        {
            if (polygon.Length == 0 || other.Length == 0)
                return false;
            if (PolylineCross(Close(polygon), Close(other)))
                return true;
            return PtInPolygon(polygon[0], other) || PtInPolygon(other[0], polygon);
        }

        static PointXY[] ToXY(Point[] points)
        {
            PointXY[] result = new PointXY[points.Length];
            for (int i = 0; i < points.Length; i++)
                result[i] = new PointXY(points[i].Y, points[i].X);
            return result;
        }

        static PointXY ToXY(Point pt)
        {
            return new PointXY(pt.Y, pt.X);
        }

        public static bool PtInPolygon(Point pt, Point[] polygon)
        {
            return PtInPolygon(ToXY(pt), ToXY(polygon));
        }

        public static bool LineCross(Point p1, Point p2, Point[] polyline)
        {
            return LineCross(ToXY(p1), ToXY(p2), ToXY(polyline));
        }

        public static bool PolylineCross(Point[] line, Point[] other)
        {
            return PolylineCross(ToXY(line), ToXY(other));
        }

        /// <summary>True when the polyline crosses or lies inside the rectangle.</summary>
        public static bool PolylineCross(PointXY[] line, Rectangle rect)
        {
            List<Point> pts = new List<Point>();
            foreach (PointXY p in line)
                pts.Add(new Point((int)Math.Round(p.dEast), (int)Math.Round(p.dNorth)));
            return ClipPolyline(pts.ToArray(), rect).Length > 0;
        }

        public static bool PolygonIntersect(Point[] polygon, Point[] other)
        {
            return PolygonIntersect(ToXY(polygon), ToXY(other));
        }

        static PointXY[] Close(PointXY[] polygon)
        {
            PointXY[] closed = new PointXY[polygon.Length + 1];
            Array.Copy(polygon, closed, polygon.Length);
            closed[polygon.Length] = polygon[0];
            return closed;
        }
    }
}
