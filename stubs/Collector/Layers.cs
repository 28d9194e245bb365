// Stands in for more of the outside chart-layer library (namespace Collector, not shipped) and of
// HCollector's settings and coordinate classes, as 004_Survey's chart form calls them. The layer
// has no native off-screen surface here (see ChartLayer.cs): its device context is zero under every
// name the callers use, and a redraw request marks the layer dirty and raises RedrawEvent once
// (a handler that asks again while it draws does not start a second round).
using System;
using System.Drawing;
using System.Text;

namespace Collector
{
    public partial class ChartLayer
    {
        private bool redrawing;

        /// <summary>The layer asks to be drawn again.</summary>
        public bool NeedRedraw;

        /// <summary>Draw the layer over the ones below it once more after a redraw.</summary>
        public bool ReOverDraw;

        /// <summary>Listed in the viewer's layer list.</summary>
        public bool ShowInLayerViewer = true;

        /// <summary>Smooth edges when drawing with GDI+.</summary>
        public bool AntiAlias;

        public int IdLayer
        {
            get { return LayerID; }
        }

        /// <summary>The layer's device context (zero: no native layer).</summary>
        public IntPtr DC
        {
            get { return LayerDC; }
        }

        public IntPtr Hdc
        {
            get { return LayerDC; }
        }

        public IntPtr GetDC() { return LayerDC; }

        public IntPtr getDC() { return LayerDC; }

        public IntPtr BeginPaint() { return LayerDC; }

        public IntPtr CreateCompatibleDC() { return LayerDC; }

        public void EnabledAntiAlias(bool enabled) { AntiAlias = enabled; }

        public void setRedraw(bool redraw) { NeedRedraw = redraw; }

        /// <summary>Clears the layer; with update set it is drawn again at once.</summary>
        public void Clear(bool update)
        {
            Clear();
            if (update)
                Redraw();
        }

        /// <summary>Marks the layer dirty and lets its RedrawEvent handlers draw it.</summary>
        public void Redraw()
        {
            NeedRedraw = true;
            if (redrawing)
                return;
            redrawing = true;
            try
            {
                Invalidate();
                IsNull = false;
            }
            finally
            {
                redrawing = false;
                NeedRedraw = false;
            }
        }

        public void ReDraw() { Redraw(); }

        public void Refresh() { Redraw(); }

        public void RefreshMap() { Redraw(); }

        public void MakeDirty() { Redraw(); }

        /// <summary>The layer's data are ready: it is drawn.</summary>
        public void DrawLayerReady() { Redraw(); }
    }

    public partial class CoordinateLayer
    {
        /// <summary>The drawing area, the layer's size.</summary>
        public Size DrawSize
        {
            get { return LayerSize; }
        }

        /// <summary>Latitude (dNorth) / longitude (dEast) to layer pixel.</summary>
        public Point ToScreenPoint(PointXY pt)
        {
            return CoordToScreen(pt);
        }
    }

    /// <summary>Screen polylines cut to a rectangle (through AreaClip.ClipPolyline).</summary>
    public static partial class PointTraceExtensions
    {
        /// <summary>The pieces of the polyline inside the rectangle.</summary>
        public static Point[][] Trace3(this Point[] points, Rectangle rect)
        {
            return AreaClip.ClipPolyline(points, rect);
        }

        /// <summary>The pieces of each polyline inside the rectangle, in order.</summary>
        public static Point[][] Trace(this Point[][] lines, Rectangle rect)
        {
            System.Collections.Generic.List<Point[]> pieces = new System.Collections.Generic.List<Point[]>();
            foreach (Point[] line in lines)
                pieces.AddRange(AreaClip.ClipPolyline(line, rect));
            return pieces.ToArray();
        }
    }

    public static partial class StringByteExtensions
    {
        /// <summary>The ASCII bytes of the text.</summary>
        public static byte[] ToByteArray(this string text)
        {
            return Encoding.ASCII.GetBytes(text ?? string.Empty);
        }
    }
}

namespace HCollector.DataSturct
{
    /// <summary>Going on line by itself when the boat comes within Gate metres of a plan line.</summary>
    public partial class AutoOnlineParam
    {
        public bool IsAutoOnLine;
        public double Gate = 10;
    }

    public partial class DisplayConfig
    {
        /// <summary>Hours added to UTC for the times shown.</summary>
        public double TimeZone = 8;

        /// <summary>Catch the nearest plan line as the current one.</summary>
        public bool AutoCatchLine;

        public AutoOnlineParam AutoOnline = new AutoOnlineParam();

        /// <summary>Writes the settings to their file.</summary>
        public bool SaveDefaultDisplayConfig()
        {
            return SaveParam();
        }
    }
}

namespace HCollector.FunctionClass
{
    using Collector;

    public partial class CoordConvert
    {
        /// <summary>Latitude/longitude to the local Gauss plane (north, east) in metres.</summary>
        public PointXY GetGaussLocalCoord(double B, double L) { return BLtoxy(B, L); }

        public PointXY GpsToGauss(double B, double L) { return BLtoxy(B, L); }

        public PointXY ll2gkxy(double B, double L) { return BLtoxy(B, L); }

        /// <summary>Gauss plane north/east back to latitude (dNorth) / longitude (dEast).</summary>
        public PointXY gkxy2ll(double x, double y) { return xyToBL(x, y); }
    }

    public partial class HiMaxCoord
    {
        /// <summary>
        /// Angle (degrees) between true north and the project's grid north. No datum rotation
        /// parameters are to be had here, so it is the value set, 0 (none) until one is.
        /// </summary>
        public double AzimuthOffsetValue;

        /// <summary>
        /// Plane north x, east y and height h back to latitude, longitude (degrees) and height:
        /// the inverse of BLtoxy; the height is kept.
        /// </summary>
        public void xyhtoBLH(double x, double y, double h, out double B, out double L, out double H)
        {
            B = 0;
            L = 0;
            xytoBL(x, y, ref B, ref L);
            H = h;
        }

        public double CalculateAzimuthOffset()
        {
            return AzimuthOffsetValue;
        }

        public double AzimuthOffset()
        {
            return AzimuthOffsetValue;
        }
    }
}
