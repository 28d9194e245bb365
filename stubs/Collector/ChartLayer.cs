// Stands in for the outside chart-layer library (namespace Collector, not shipped): the members
// that 001's LayerViewer calls. ChartLayer is a plain stand-in for the native off-screen layer (it
// keeps its size, lock and redraw event but owns no device context, so CopyTo draws nothing);
// CoordinateLayer keeps the map view (centre, scale 1:N, angle) and moves it as the zoom, pan,
// rotate and fly-to calls say, through a world-to-screen transform at 96 pixels per inch.
// Operation holds the viewer's mouse modes that 001 and the chart forms of 004/020/039 name.
using System;
using System.Drawing;

namespace Collector
{
    public enum ProcessStatus
    {
        Free,
        Runing,
        Running = Runing,
        Stoped,
        // the states 042's chart import, S-63 install and update forms name
        Start, Finish, Complete, Unsuccess, FINISH = Finish, BUSY = Runing,
    }

    public enum Operation
    {
        Default,
        None,
        Null,
        Unvisible,
        Pin,
        Pan,
        Locate,
        Magnify,
        Zoom,
        Drag,
        DrawLine,
        DrawPoint,
        DrawSplineCurve,
        MoveCurve,
        EditMark,
        SearchMap,
        SelectPoint,
        LineObjectEdit,
        Select,
        Edit,
        EditCurve,
        Undo,
        PolyLine,
        DrawPolygon,
        SplitPolygon,
        MergePolygn,
        ChangePoint,
        StartPointEdit,
        Distance,
        Measure,
        Measure1,
        Intersected,
        PlanDraw,
        PlanLine,
        MapDraw,
        MapShow,
        SetMapCenter,
        GetItem,
        Add,
        Browse,
        浏览模式 = Browse,
        PointerTool,
        PanHint,
        OverCatch,
        Zoom_mode,
        ZoomIn,
        ZoomInHint,
        ZoomOut,
        ZoomOutHint,
        MouseZoomIn,
        MousePick,
        MouseDistance,
        MouseArea,
        MarkAdd,
        MarkMove,
        MarkPoint,
        MarkSelect,
        DelMark,
        LineLayouting,
        L_LineClip,
        L_CreateCLine,
        // the navigation screen of 021: its tools and edit steps
        NoneOperation = None,
        LineLayout = LineLayouting,
        Editing = Edit,
        ToolPan = Pin,
        ToolMeasure = Measure,
        ToolSelectLine = SelectPoint,
        ToolSwitch,
        ToolAddLine,
        ToolEditLine,
        ToolDeleteNavi,
        LineLayoutEditing,
        SelectedBaseLine,
    }

    /// <summary>A map point: northing and easting.</summary>
    public partial struct PointXY
    {
        public double dNorth;
        public double dEast;

        public PointXY(double north, double east)
        {
            dNorth = north;
            dEast = east;
        }

        /// <summary>Plane distance between (north1, east1) and (north2, east2).</summary>
        public static double Distance(double north1, double east1, double north2, double east2)
        {
            double dn = north2 - north1, de = east2 - east1;
            return Math.Sqrt(dn * dn + de * de);
        }
    }

    /// <summary>A map extent given by its four sides.</summary>
    public partial struct AreaRect
    {
        public double ToNorth;
        public double ToSouth;
        public double ToEast;
        public double ToWest;

        /// <summary>True when the extent has no size: both sides of each pair coincide.</summary>
        public bool IsEmpty
        {
            get { return ToNorth == ToSouth && ToEast == ToWest; }
        }
    }

    public partial class ChartLayer : IDisposable
    {
        private Size layerSize;
        private readonly object layerDCLock = new object();

        public int TransparentColor;
        public bool CanShow = true;
        public object Tag;

        /// <summary>Draw through an off-screen copy of the layer; the stand-in has none and only keeps the flag.</summary>
        public bool VirtualMap = true;

        /// <summary>Raised by Invalidate, so a listener draws the layer anew.</summary>
        public event EventHandler RedrawEvent;

        public ChartLayer(IntPtr hwnd, Size size)
        {
            Hwnd = hwnd;
            layerSize = size;
        }

        public IntPtr Hwnd { get; private set; }

        public Size LayerSize
        {
            get { return layerSize; }
        }

        /// <summary>No native layer stands behind this stand-in: the handle is zero.</summary>
        public IntPtr LayerDC
        {
            get { return IntPtr.Zero; }
        }

        public object LayerDCLock
        {
            get { return layerDCLock; }
        }

        public virtual void Resize(Size size)
        {
            layerSize = size;
        }

        public void Clear()
        {
            Clear(new Rectangle(Point.Empty, layerSize));
        }

        public void Clear(Rectangle rect)
        {
        }

        public void CopyTo(IntPtr hdc, Point ptDest, Rectangle rcSrc, bool transparent)
        {
        }

        public virtual void Invalidate()
        {
            if (RedrawEvent != null)
            {
                RedrawEvent(this, EventArgs.Empty);
            }
        }

        public virtual void Dispose()
        {
        }
    }

    public partial class CoordinateLayer : ChartLayer
    {
        /// <summary>Metres on screen of one pixel at 96 pixels per inch.</summary>
        private const double PixelMetres = 0.0254 / 96;

        private PointXY currentOrgPt;
        private int currentScale = 1000;
        private double currentAngle;

        public CoordinateLayer(IntPtr hwnd, Size size) : base(hwnd, size)
        {
        }

        /// <summary>The map point shown at the centre of the layer.</summary>
        public PointXY CurrentOrgPt
        {
            get { return currentOrgPt; }
            set { currentOrgPt = value; }
        }

        /// <summary>The scale denominator N of 1:N; never below 1.</summary>
        public int CurrentScale
        {
            get { return currentScale; }
            set { int old = currentScale; currentScale = Math.Max(1, value); if (currentScale != old) OnScaleChanged(); }
        }

        /// <summary>The view rotation in degrees.</summary>
        public double CurrentAngle
        {
            get { return currentAngle; }
            set { currentAngle = value; }
        }

        private double MetresPerPixel
        {
            get { return currentScale * PixelMetres; }
        }

        /// <summary>Map point to layer pixel: north is up at angle 0.</summary>
        public Point CoordToScreen(PointXY pt)
        {
            double a = currentAngle * Math.PI / 180;
            double dx = (pt.dEast - currentOrgPt.dEast) / MetresPerPixel;
            double dy = (pt.dNorth - currentOrgPt.dNorth) / MetresPerPixel;
            double sx = LayerSize.Width / 2.0 + dx * Math.Cos(a) - dy * Math.Sin(a);
            double sy = LayerSize.Height / 2.0 - (dx * Math.Sin(a) + dy * Math.Cos(a));
            return new Point((int)Math.Round(sx), (int)Math.Round(sy));
        }

        /// <summary>Layer pixel to map point, the inverse of CoordToScreen.</summary>
        public PointXY ScreenToCoord(Point pt)
        {
            double a = currentAngle * Math.PI / 180;
            double sx = pt.X - LayerSize.Width / 2.0;
            double sy = LayerSize.Height / 2.0 - pt.Y;
            double dx = sx * Math.Cos(a) + sy * Math.Sin(a);
            double dy = -sx * Math.Sin(a) + sy * Math.Cos(a);
            return new PointXY(currentOrgPt.dNorth + dy * MetresPerPixel, currentOrgPt.dEast + dx * MetresPerPixel);
        }

        /// <summary>Shows the map at scale 1:nScale with the point under ptCenter in the middle.</summary>
        public void ZoomView(int nScale, Point ptCenter)
        {
            currentOrgPt = ScreenToCoord(ptCenter);
            CurrentScale = nScale;
        }

        /// <summary>Centres the extent and picks the largest scale at which all of it fits.</summary>
        public void ZoomView(AreaRect rect)
        {
            currentOrgPt = new PointXY((rect.ToNorth + rect.ToSouth) / 2, (rect.ToEast + rect.ToWest) / 2);
            double mpp = Math.Max(Math.Abs(rect.ToEast - rect.ToWest) / Math.Max(1, LayerSize.Width),
                Math.Abs(rect.ToNorth - rect.ToSouth) / Math.Max(1, LayerSize.Height));
            CurrentScale = (int)Math.Ceiling(mpp / PixelMetres);
        }

        /// <summary>Turns the view by dAngle degrees; the map point under ptCenter stays there.</summary>
        public void RotateView(double dAngle, Point ptCenter)
        {
            PointXY before = ScreenToCoord(ptCenter);
            currentAngle += dAngle;
            PointXY after = ScreenToCoord(ptCenter);
            currentOrgPt = new PointXY(currentOrgPt.dNorth + before.dNorth - after.dNorth,
                currentOrgPt.dEast + before.dEast - after.dEast);
        }

        /// <summary>Moves the map with the mouse: the point under ptStart ends under ptEnd.</summary>
        public void PanView(Point ptStart, Point ptEnd)
        {
            PointXY from = ScreenToCoord(ptStart);
            PointXY to = ScreenToCoord(ptEnd);
            currentOrgPt = new PointXY(currentOrgPt.dNorth + from.dNorth - to.dNorth,
                currentOrgPt.dEast + from.dEast - to.dEast);
        }

        /// <summary>Centres the view on (B, L) taken as map coordinates (no projection here).</summary>
        public void FlyTo(double B, double L, int scale)
        {
            currentOrgPt = new PointXY(B, L);
            CurrentScale = scale;
        }

        public void FlyTo(double B, double L, int scale, double angle)
        {
            FlyTo(B, L, scale);
            currentAngle = angle;
        }
    }
}
