/*
 * Hosts a GMap.NET map in a window, wraps it in a MapShow helper and connects that helper's drag
 * and right-click callbacks to this form. The constructor centres the map on the given latitude
 * and longitude and draws the supplied track. It then applies colours, a data folder and a map
 * source from configure.xml. Right-clicks on the map or on markers store a position converted from
 * WGS-84 to GCJ-02, and a flag stops a marker click from also overwriting the map click. Dragging
 * a waypoint recomputes the slope and intercept of its two adjoining route segments and sends
 * their angles to the route planning form.
 */
using DeviceDriver;
using EarthStationMap;
using GMap.NET;
using GMap.NET.WindowsForms;
using Serialize;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FVerticalVelocity.Controls
{
    public partial class MapForm : Form
    {
        private MapShow map;
        private PointLatLngAlt MarkerClickPoint;
        private PointLatLngAlt MapClickPoint;
        private List<PointLatLngAlt> BookMark;
        private List<PointLatLngAlt> drawPoint;
        private List<PointLatLng> pointroutes;
        private double threshold;
        private double xMove;
        private double yMove;
        private double RouteDirection_K;
        private double RouteIntercept_B;
        /// <summary>
        /// Slope of each route segment, with latitude as y and longitude as x. Entry i is the
        /// segment from waypoint i to i+1, and the last entry closes the loop from the final
        /// waypoint back to the first.
        /// </summary>
        private List<double> point_K;
        /// <summary>
        /// Intercept b of y = kx + b for the same segments as point_K. MouseDargChangWPPlanRoutes
        /// indexes both lists in step with map.drawingPoints, so they need one entry per waypoint.
        /// </summary>
        private List<double> point_B;
        private List<PointLatLngAlt> backupdrawpoint;
        private bool isInplanning;
        private int startIndex;
        /// <summary>
        /// Set by the marker right-click handlers. mapControlMouseRightClick clears it and skips
        /// that one map click.
        /// </summary>
        private bool isClickMarker;
        private PointLatLngAlt LatLngAlt;
        private bool isFlag;
        private SerializationClass serialize;
        /// <summary>
        /// Starts as the Data folder under the startup path and is replaced by the configured path
        /// when one is set.
        /// </summary>
        private string datafilepath;
        private static CoordinateTransformation pointConversion;
        private SytaVel.Control.RoutePlanningForm routeplanningform;
        public event SendToUSVPlan SentToUsvPoints;
        private IContainer components;
        private GMapControl gMapControl1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem 地图来源ToolStripMenuItem;
        private ToolStripMenuItem bingMapToolStripMenuItem;
        private ToolStripMenuItem openStreeMapToolStripMenuItem;
        private ToolStripMenuItem tsmiTra;
        private ToolStripMenuItem tsmiDL;
        private ToolStripMenuItem tsmiDelete;
        private ToolStripMenuItem tsmiSD;
        private ToolStripMenuItem tsmiFD;
        private List<PointLatLng> TraList;
        private List<PointLatLngAlt> CenterList;
        private IAsyncResult result;
        public static bool isTDT;
        /// <summary>
        /// Signature for SentToUsvPoints: a waypoint index and its position.
        /// </summary>
        public delegate void SendToUSVPlan(int index, PointLatLng point);

        /// <summary>
        /// Builds the map centred on (lat, lon), draws points as the centre track, and applies
        /// stored settings. points is kept by reference in TraList.
        /// </summary>
        public MapForm(double lat, double lon, List<PointLatLng> points)
        {
            MarkerClickPoint = new PointLatLngAlt();
            MapClickPoint = new PointLatLngAlt();
            pointroutes = new List<PointLatLng>();
            threshold = 0.0005f;
            point_K = new List<double>();
            point_B = new List<double>();
            backupdrawpoint = new List<PointLatLngAlt>();
            LatLngAlt = new PointLatLngAlt();
            datafilepath = Application.StartupPath + "/Data";
            TraList = new List<PointLatLng>();
            CenterList = new List<PointLatLngAlt>();
            // The lists above are created first. MapShow is built only after this call because
            // gMapControl1 is created in the designer code run here.
            InitializeComponent();

            PointLatLng point = new PointLatLng(lat, lon);
            map = new MapShow(gMapControl1, point);
            map.MouseDargChangWPPlanRoutes = MouseDargChangWPPlanRoutes;
            map.MouseRightClick += mapControlMouseRightClick;
            map.WPMarkerRightClick = mapControl_WPMarkerRightClick;
            map.BookMarkMarkerRightClick = mapControl_BookMarkRightClick;
            map.isShowTrack = true;
            isTDT = false;
            TraList = points;
            map.DrawCenterTail(points);
            // A null result leaves the map on MapShow's own colours and the default data folder.
            this.serialize = XMLSerializer.DeSerialize<SerializationClass>(Application.StartupPath + "/configure.xml");
            if (this.serialize != null)
            {
                this.map.colorMouseLocation = this.serialize.GetColorMouseLocation();
                this.map.colorRoutes = this.serialize.GetColorRoutes();
                this.map.colorScale = this.serialize.GetColorScale();
                this.map.colorTargetLocation = this.serialize.GetColorTargetLocation();
                this.map.colorTrack = this.serialize.GetColorTrack();
                this.map.colorZoom = this.serialize.GetColorZoom();
                // Transparent counts as an unset colour and is replaced by a fixed default. For
                // example, an unset route colour becomes red.
                if (this.map.colorMouseLocation == Color.Transparent)
                {
                    this.map.colorMouseLocation = Color.White;
                }
                if (this.map.colorRoutes == Color.Transparent)
                {
                    this.map.colorRoutes = Color.Red;
                }
                if (this.map.colorScale == Color.Transparent)
                {
                    this.map.colorScale = Color.Yellow;
                }
                if (this.map.colorTargetLocation == Color.Transparent)
                {
                    this.map.colorTargetLocation = Color.White;
                }
                if (this.map.colorTrack == Color.Transparent)
                {
                    this.map.colorTrack = Color.Blue;
                }
                if (this.map.colorZoom == Color.Transparent)
                {
                    this.map.colorZoom = Color.Red;
                }
                // Places the plane marker at mapPlanePoint, passing longitude before latitude.
                this.map.mapControl_SetPlanePosition(this.map.mapPlanePoint.Lng, this.map.mapPlanePoint.Lat, 0.0, 0.0f);
                datafilepath = this.serialize.datafilepath;
                if (datafilepath == null)
                {
                    datafilepath = Application.StartupPath + "/Data";
                }
                this.map_choice(this.serialize.MapName);
            }
            this.map_choice("地图加载中...");
            // Seeds LatLngAlt from the plane position held by MapShow.
            LatLngAlt.Lat = map.mapPlanePoint.Lat;
            LatLngAlt.Lng = map.mapPlanePoint.Lng;
        }

        /// <summary>
        /// Callback from MapShow when a waypoint is dragged. index is 1-based, so index 1 is
        /// drawingPoints[0]. Does nothing while planning is in progress or when no planning form is
        /// open.
        /// </summary>
        private void MouseDargChangWPPlanRoutes(int index, PointLatLng poiint)
        {
            if (routeplanningform == null)
            {
                return;
            }
            if (this.isInplanning)
            {
                return;
            }
            // With fewer than three segments stored, nothing is updated.
            if (point_K.Count < 3)
            {
                return;
            }
            PointLatLngAlt end;
            PointLatLngAlt start;
            PointLatLngAlt next;
            // Picks the previous, moved and following waypoints, wrapping around the closed route.
            // For example, with 4 points and index 4, end is point 2, start is point 3 and next is
            // point 0.
            if (index - 1 == 0)
            {
                end = map.drawingPoints[map.drawingPoints.Count - 1];
                start = map.drawingPoints[0];
                next = map.drawingPoints[1];
            }
            else if (index == map.drawingPoints.Count)
            {
                end = map.drawingPoints[index - 2];
                start = map.drawingPoints[index - 1];
                next = map.drawingPoints[0];
            }
            else
            {
                end = map.drawingPoints[index - 2];
                start = map.drawingPoints[index - 1];
                next = map.drawingPoints[index];
            }
            // Gives the line through two points: k = Δlat/Δlng and b = (x1·y2 − x2·y1)/(x1 − x2).
            // For example, start (lng 1, lat 1) and end (lng 3, lat 2) give k = 0.5 and b = (2 −
            // 3)/(1 − 3) = 0.5. If the two points share a longitude, k becomes infinite in double
            // arithmetic and its angle becomes ±90.
            double prevK = (end.Lat - start.Lat) / (end.Lng - start.Lng);
            double prevB = (start.Lng * end.Lat - end.Lng * start.Lat) / (start.Lng - end.Lng);
            double nextK = (start.Lat - next.Lat) / (start.Lng - next.Lng);
            double nextB = (next.Lng * start.Lat - start.Lng * next.Lat) / (next.Lng - start.Lng);
            // Moving the first point changes the closing segment stored last and the segment
            // stored at 0. Otherwise the segments at index−2 and index−1 change, which also covers
            // the closing segment when the last point moves.
            if (index - 1 == 0)
            {
                point_K[point_K.Count - 1] = prevK;
                point_K[0] = nextK;
                point_B[point_B.Count - 1] = prevB;
                point_B[0] = nextB;
                string angstr = "";
                // Math.Atan gives the slope angle in degrees between −90 and 90. updateanglestr
                // receives it by ref with the segment index before sending. The int cast truncates
                // toward zero, so 26.57 becomes 26.
                double r_angle = Math.Atan(prevK) / Math.PI * 180.0;
                updateanglestr(ref angstr, ref r_angle, map.drawingPoints.Count - 1);
                string angstr2 = "";
                double r_angle2 = Math.Atan(nextK) / Math.PI * 180.0;
                updateanglestr(ref angstr2, ref r_angle2, 0);
                routeplanningform.UpdataSMArgData(point_K.Count - 1, (int)r_angle, angstr);
                routeplanningform.UpdataSMArgData(index - 1, (int)r_angle2, angstr2);
            }
            else
            {
                point_K[index - 2] = prevK;
                point_K[index - 1] = nextK;
                point_B[index - 2] = prevB;
                point_B[index - 1] = nextB;
                string angstr3 = "";
                double r_angle3 = Math.Atan(prevK) / Math.PI * 180.0;
                updateanglestr(ref angstr3, ref r_angle3, index - 2);
                string angstr4 = "";
                double r_angle4 = Math.Atan(nextK) / Math.PI * 180.0;
                updateanglestr(ref angstr4, ref r_angle4, index - 1);
                routeplanningform.UpdataSMArgData(index - 2, (int)r_angle3, angstr3);
                routeplanningform.UpdataSMArgData(index - 1, (int)r_angle4, angstr4);
            }
        }

        /// <summary>
        /// Stores the right-clicked map position, unless a marker handler has flagged the click.
        /// </summary>
        private void mapControlMouseRightClick(object sender, MouseEventArgs e)
        {
            if (isClickMarker)
            {
                isClickMarker = false;
                return;
            }
            // Converts the pixel position to latitude/longitude, then from WGS-84 to GCJ-02.
            // Writes the result both here and into MapShow's MouseClickPoint.
            PointLatLng point2 = map.mapControl.FromLocalToLatLng(e.X, e.Y);
            PointLatLng tar3 = pointConversion.Wgs84Togcj02(point2);
            MapClickPoint.Lat = tar3.Lat;
            MapClickPoint.Lng = tar3.Lng;
            this.map.MouseClickPoint.Lat = tar3.Lat;
            this.map.MouseClickPoint.Lng = tar3.Lng;
        }

        /// <summary>
        /// Records the bookmark marker's position, converted from WGS-84 to GCJ-02, in
        /// MarkerClickPoint. Also sets isClickMarker, so the next call of mapControlMouseRightClick
        /// only clears the flag and leaves MapClickPoint unchanged.
        /// </summary>
        private void mapControl_BookMarkRightClick(GMapMarker item, MouseEventArgs e)
        {
            MarkerClickPoint.Lat = item.Position.Lat;
            MarkerClickPoint.Lng = item.Position.Lng;
            PointLatLng point2 = new PointLatLng(MarkerClickPoint.Lat, MarkerClickPoint.Lng);
            PointLatLng tar = pointConversion.Wgs84Togcj02(point2);
            MarkerClickPoint.Lng = tar.Lng;
            MarkerClickPoint.Lat = tar.Lat;
            isClickMarker = true;
        }

        /// <summary>
        /// Does the same as the bookmark handler, but for waypoint markers.
        /// </summary>
        private void mapControl_WPMarkerRightClick(GMapMarker item, MouseEventArgs e)
        {
            MarkerClickPoint.Lat = item.Position.Lat;
            MarkerClickPoint.Lng = item.Position.Lng;
            PointLatLng point2 = new PointLatLng(MarkerClickPoint.Lat, MarkerClickPoint.Lng);
            PointLatLng tar = pointConversion.Wgs84Togcj02(point2);
            MarkerClickPoint.Lat = tar.Lat;
            MarkerClickPoint.Lng = tar.Lng;
            isClickMarker = true;
        }

        /// <summary>
        /// Zooms in one level per left click, stopping at MaxZoom.
        /// </summary>
        private void imageButton_mapzoomplus_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (map.mapControl.Zoom < map.mapControl.MaxZoom)
                {
                    map.mapControl.Zoom += 1.0;
                }
            }
        }

        private bool isTrue()
        {
            return true;
        }

        /// <summary>
        /// Scales resourceImage to exactly width by height in a 32-bit ARGB bitmap, using
        /// high-quality interpolation and anti-aliasing. The aspect ratio is not kept, and a new
        /// Bitmap copied from the drawn one is returned.
        /// </summary>
        private Bitmap GetReducedImage(Image resourceImage, int width, int height)
        {
            Bitmap reduceredImage = null;
            Bitmap bmp = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (Graphics graphics = Graphics.FromImage(bmp))
            {
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                graphics.DrawImage(resourceImage, new Rectangle(0, 0, width, height));
            }
            reduceredImage = new Bitmap(bmp);
            return reduceredImage;
        }

        /// <summary>
        /// Zooms out one level per left click, stopping at MinZoom.
        /// </summary>
        private void imageButton_mapzoomminus_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (map.mapControl.Zoom > map.mapControl.MinZoom)
                {
                    map.mapControl.Zoom -= 1.0;
                }
            }
        }
    }
}
