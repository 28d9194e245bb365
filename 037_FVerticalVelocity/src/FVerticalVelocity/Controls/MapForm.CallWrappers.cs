/*
 * Static pass-through helpers on MapForm, each taking its target as object, casting it to one
 * concrete type and making a single call or property access. They cover route planning (point
 * lists, marker and route collections, the RoutePlanningForm grids and the map's distance and
 * waypoint calls), PointLatLngAlt coordinate comparisons, file dialogs and text reading and
 * writing, GPX object fields, cross-thread invocation and GMapControl setup. No fields or shared
 * state exist, so a result depends only on the arguments. A wrong runtime type makes the cast
 * throw InvalidCastException, and a null target gets through the cast but then throws
 * NullReferenceException on the member access.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.ToolTips;
using GMap.NET.WindowsForms.Markers;
using Serialize;
using System.Threading;

using System.Drawing;
using System.Drawing.Printing;
using System.Text.RegularExpressions;
using System.Collections.ObjectModel;

namespace FVerticalVelocity.Controls
{
    /// <summary>
    /// 地图窗口
    /// </summary>
    public partial class MapForm : Form
    {
        /// <summary>
        /// Empties the list in place, so every holder of the same list reference sees it empty
        /// afterwards.
        /// </summary>
        internal static void ClearPointList(object a)
        {
            ((System.Collections.Generic.List<GMap.NET.PointLatLng>)a).Clear();
        }

        /// <summary>
        /// The cast target is Collection&lt;GMapMarker&gt;, so any object deriving from it is
        /// accepted; Clear works through the collection's own ClearItems.
        /// </summary>
        internal static void ClearMarkers(object a)
        {
            ((System.Collections.ObjectModel.Collection<GMap.NET.WindowsForms.GMapMarker>)a).Clear();
        }

        internal static void ClearRoutes(object a)
        {
            ((System.Collections.ObjectModel.Collection<GMap.NET.WindowsForms.GMapRoute>)a).Clear();
        }

        /// <summary>
        /// NaN stays NaN and negative infinity becomes positive infinity.
        /// </summary>
        internal static double AbsValue(double a)
        {
            return Math.Abs(a);
        }

        /// <summary>
        /// Returns the resource as object, so callers that need text must cast it back to string.
        /// </summary>
        internal static object GetCannotGenerateRouteText()
        {
            return Properties.Resources.strCannotGenerateRoute;
        }

        /// <summary>
        /// Forwards to the planning form, which alone decides how the height value is produced.
        /// </summary>
        internal static int GetPlanningHeight(object a)
        {
            return ((SpaceArrow.Control.RoutePlanningForm)a).GetHeight();
        }

        internal static int GetPointCount(object a)
        {
            return ((System.Collections.Generic.List<GMap.NET.PointLatLng>)a).Count;
        }

        /// <summary>
        /// The argument order is latitude then longitude for each end; swapping them gives a
        /// different distance.
        /// </summary>
        internal static double GetMapDistance(object a, double lat1, double lon1, double lat2, double lon2)
        {
            return ((EarthStationMap.MapShow)a).Distance(lat1, lon1, lat2, lon2);
        }

        /// <summary>
        /// Takes an int, so a fractional distance has to be converted by the caller before it
        /// reaches the form.
        /// </summary>
        internal static void WriteTotalDistance(object a, int s)
        {
            ((SpaceArrow.Control.RoutePlanningForm)a).WriteTotalDistance(s);
        }

        internal static object GetAtLeast4PointsText()
        {
            return Properties.Resources.strAtLeast4Points;
        }

        internal static void ClearLinePointView(object a)
        {
            ((SpaceArrow.Control.RoutePlanningForm)a).ClearLinePointDataView();
        }

        internal static void ClearWayPointView(object a)
        {
            ((SpaceArrow.Control.RoutePlanningForm)a).ClearWayPointDataView();
        }

        /// <summary>
        /// isStart is passed through unchanged with the waypoint number and height; the form
        /// decides what it does with them.
        /// </summary>
        internal static void SetWayPointParameters(object a, int num, int height, bool isStart)
        {
            ((SpaceArrow.Control.RoutePlanningForm)a).SetWayPointPara(num, height, isStart);
        }

        /// <summary>
        /// String + treats a null part as empty, so Concat3("a", null, "c") gives "ac"; a
        /// non-string argument throws InvalidCastException instead.
        /// </summary>
        internal static object Concat3(object a, object b, object d)
        {
            return (string)a + (string)b + (string)d;
        }

        /// <summary>
        /// b and d are cast to string before forwarding, so both must be strings or null.
        /// </summary>
        internal static void SetLinePointParameters(object a, int num, int angle, object b, object d, bool isDirection)
        {
            ((SpaceArrow.Control.RoutePlanningForm)a).SetLinePointPara(num, angle, (string)b, (string)d, isDirection);
        }

        internal static object Concat2(object a, object b)
        {
            return (string)a + (string)b;
        }

        internal static void ClearDoubleList(object a)
        {
            ((System.Collections.Generic.List<double>)a).Clear();
        }

        /// <summary>
        /// Clears a list of altitude-carrying points, a different element type from the one
        /// ClearPointList accepts.
        /// </summary>
        internal static void ClearAltPointList(object a)
        {
            ((System.Collections.Generic.List<PointLatLngAlt>)a).Clear();
        }

        /// <summary>
        /// Each comparison calls a method on a, so a is the left operand: IsLatGreater(p, q) asks
        /// whether p is greater than q by latitude, as CompareLatGreater defines it.
        /// </summary>
        internal static bool IsLatGreater(object a, object b)
        {
            return ((PointLatLngAlt)a).CompareLatGreater((PointLatLngAlt)b);
        }

        internal static bool IsLngGreater(object a, object b)
        {
            return ((PointLatLngAlt)a).CompareLngGreater((PointLatLngAlt)b);
        }

        internal static bool IsLngLess(object a, object b)
        {
            return ((PointLatLngAlt)a).CompareLngLess((PointLatLngAlt)b);
        }

        internal static bool IsLatLess(object a, object b)
        {
            return ((PointLatLngAlt)a).CompareLatLess((PointLatLngAlt)b);
        }

        internal static bool IsLatEqual(object a, object b)
        {
            return ((PointLatLngAlt)a).CompareLatEquals((PointLatLngAlt)b);
        }

        internal static bool IsLngEqual(object a, object b)
        {
            return ((PointLatLngAlt)a).CompareLngEquals((PointLatLngAlt)b);
        }

        /// <summary>
        /// Row removal is left to the form; an index outside its grid is handled, or rejected,
        /// there.
        /// </summary>
        internal static void DeleteLineRow(object a, int rowsIndex)
        {
            ((SpaceArrow.Control.RoutePlanningForm)a).DeleteLineRow(rowsIndex);
        }

        /// <summary>
        /// RemoveAt shifts later items down by one, so removing index 2 from five values leaves
        /// four with old index 3 now at 2.
        /// </summary>
        internal static void RemoveDoubleAt(object a, int b)
        {
            ((System.Collections.Generic.List<double>)a).RemoveAt(b);
        }

        /// <summary>
        /// Asks the map to remove the given waypoint; the point is passed as a PointLatLngAlt, not
        /// by index.
        /// </summary>
        internal static void DeleteWayPoint(object a, object b)
        {
            ((EarthStationMap.MapShow)a).DeleteWP((PointLatLngAlt)b);
        }

        internal static void DeleteWayRow(object a, int rowIndex)
        {
            ((SpaceArrow.Control.RoutePlanningForm)a).DeleWayRow(rowIndex);
        }

        internal static void UpdateWayPointCount(object a, int num)
        {
            ((SpaceArrow.Control.RoutePlanningForm)a).UpdateNumwaypoints(num);
        }

        internal static void UpdateEndPointCount(object a, int num)
        {
            ((SpaceArrow.Control.RoutePlanningForm)a).UpdateNumendpoints(num);
        }

        /// <summary>
        /// FileDialog expects pairs of description and pattern joined by "|", such as
        /// "Text|*.txt|All|*.*"; a malformed string throws ArgumentException.
        /// </summary>
        internal static void SetDialogFilter(object a, object b)
        {
            ((System.Windows.Forms.FileDialog)a).Filter = (string)b;
        }

        internal static void SetDialogTitle(object a, object b)
        {
            ((System.Windows.Forms.FileDialog)a).Title = (string)b;
        }

        /// <summary>
        /// FilterIndex counts from 1, so 1 selects the first description and pattern pair.
        /// </summary>
        internal static void SetDialogFilterIndex(object a, int b)
        {
            ((System.Windows.Forms.FileDialog)a).FilterIndex = b;
        }

        /// <summary>
        /// When true, the dialog puts the process's current directory back after it closes.
        /// </summary>
        internal static void SetDialogRestoreDirectory(object a, bool b)
        {
            ((System.Windows.Forms.FileDialog)a).RestoreDirectory = b;
        }

        /// <summary>
        /// Local time, unlike GetUtcNow further down.
        /// </summary>
        internal static System.DateTime GetNow()
        {
            return System.DateTime.Now;
        }

        internal static void SetDialogFileName(object a, object b)
        {
            ((System.Windows.Forms.FileDialog)a).FileName = (string)b;
        }

        /// <summary>
        /// Blocks until the user closes the dialog; DialogResult.OK means a file was accepted.
        /// </summary>
        internal static DialogResult ShowDialogBox(object a)
        {
            return ((System.Windows.Forms.CommonDialog)a).ShowDialog();
        }

        internal static object GetDialogFileName(object a)
        {
            return ((System.Windows.Forms.FileDialog)a).FileName;
        }

        /// <summary>
        /// Culture-sensitive search that returns -1 when b is absent; for "route.gpx" and "." it
        /// returns 5.
        /// </summary>
        internal static int LastIndexOfText(object a, object b)
        {
            return ((string)a).LastIndexOf((string)b);
        }

        /// <summary>
        /// Continuing the example, SubstringFrom("route.gpx", 5) gives ".gpx"; a start below 0 or
        /// past the length throws ArgumentOutOfRangeException.
        /// </summary>
        internal static object SubstringFrom(object a, int b)
        {
            return ((string)a).Substring(b);
        }

        internal static void WriteTextLine(object a, object b)
        {
            ((System.IO.TextWriter)a).WriteLine((string)b);
        }

        internal static void DisposeWriter(object a)
        {
            ((System.IO.TextWriter)a).Dispose();
        }

        internal static void DisposeStream(object a)
        {
            ((System.IO.Stream)a).Dispose();
        }

        /// <summary>
        /// ReadLine returns null once the reader reaches the end, which is how a line-by-line loop
        /// can tell the input is finished.
        /// </summary>
        internal static object ReadTextLine(object a)
        {
            return ((System.IO.TextReader)a).ReadLine();
        }

        /// <summary>
        /// b is a regular expression, not plain text: splitting "1,2" on "," gives {"1","2"}, while
        /// a separator such as "." would need escaping to match only a dot.
        /// </summary>
        internal static object RegexSplit(object a, object b)
        {
            return Regex.Split((string)a, (string)b);
        }

        /// <summary>
        /// Parsing uses the current culture, so the decimal separator depends on the machine; bad
        /// text throws FormatException and null throws ArgumentNullException.
        /// </summary>
        internal static double ParseDouble(object a)
        {
            return double.Parse((string)a);
        }

        /// <summary>
        /// Same culture and failure rules as ParseDouble, with the result narrowed to float
        /// precision.
        /// </summary>
        internal static float ParseFloat(object a)
        {
            return float.Parse((string)a);
        }

        internal static object GetInvalidFileFormatText()
        {
            return Properties.Resources.strInvalidFileFormat;
        }

        internal static void DisposeReader(object a)
        {
            ((System.IO.TextReader)a).Dispose();
        }

        /// <summary>
        /// Forwards to the map control's own import dialog; its bool result comes from that
        /// control.
        /// </summary>
        internal static bool ShowMapImportDialog(object a)
        {
            return ((GMapControl)a).ShowImportDialog();
        }

        internal static object GetFailText()
        {
            return Properties.Resources.StrFail;
        }

        internal static object GetTrackPointSavedText()
        {
            return Properties.Resources.strTrackPointSaved;
        }

        /// <summary>
        /// True when the caller runs on a thread other than the one that created the control's
        /// handle, meaning UI updates must be marshalled through BeginInvokeOn.
        /// </summary>
        internal static bool IsInvokeRequired(object a)
        {
            return ((System.Windows.Forms.Control)a).InvokeRequired;
        }

        /// <summary>
        /// Queues the delegate on the control's UI thread with d as its argument array and returns
        /// at once with an IAsyncResult, without waiting for the delegate to run.
        /// </summary>
        internal static object BeginInvokeOn(object a, object b, object d)
        {
            return ((System.Windows.Forms.Control)a).BeginInvoke((System.Delegate)b, (object[])d);
        }

        /// <summary>
        /// Note the order lng, lat, alt, yaw here, with longitude first.
        /// </summary>
        internal static void SetPlanePosition(object a, double lng, double lat, double alt, float yaw)
        {
            ((EarthStationMap.MapShow)a).mapControl_SetPlanePosition(lng, lat, alt, yaw);
        }

        /// <summary>
        /// Dispose releases the component and raises its Disposed event.
        /// </summary>
        internal static void DisposeComponent(object a)
        {
            ((System.ComponentModel.Component)a).Dispose();
        }

        internal static object GetControls(object a)
        {
            // The returned ControlCollection is live, so ClearControls on it removes the children
            // from the parent.
            return ((System.Windows.Forms.Control)a).Controls;
        }

        internal static void ClearControls(object a)
        {
            ((System.Windows.Forms.Control.ControlCollection)a).Clear();
        }

        internal static void ReleaseComponent(object a)
        {
            ((System.ComponentModel.Component)a).Dispose();
        }

        /// <summary>
        /// A gpxType holds waypoints in wpt and tracks in trk; each track holds segments in trkseg
        /// and each segment holds points in trkpt, all as arrays that the setters below replace
        /// whole.
        /// </summary>
        internal static object GetGpxWaypoints(object a)
        {
            return ((gpxType)a).wpt;
        }

        internal static void SetGpxWaypoints(object a, object b)
        {
            ((gpxType)a).wpt = (wptType[])b;
        }

        /// <summary>
        /// An explicit double-to-decimal conversion throws OverflowException for NaN, infinities or
        /// magnitudes beyond decimal's range, and keeps at most 15 significant digits.
        /// </summary>
        internal static decimal DoubleToDecimal(double a)
        {
            return (decimal)a;
        }

        internal static void SetWaypointLat(object a, decimal value)
        {
            ((wptType)a).lat = value;
        }

        internal static void SetWaypointLon(object a, decimal value)
        {
            ((wptType)a).lon = value;
        }

        /// <summary>
        /// Float-to-decimal conversion keeps at most 7 significant digits, so an altitude of
        /// 123.456789f becomes about 123.4568.
        /// </summary>
        internal static decimal FloatToDecimal(float a)
        {
            return (decimal)a;
        }

        internal static void SetWaypointElevation(object a, decimal value)
        {
            ((wptType)a).ele = value;
        }

        /// <summary>
        /// Parses with the current culture; text without an offset gives a DateTime whose Kind is
        /// Unspecified.
        /// </summary>
        internal static System.DateTime ParseDateTime(object a)
        {
            return System.DateTime.Parse((string)a);
        }

        /// <summary>
        /// DateTime == compares ticks only and ignores Kind, so a local and a UTC value with the
        /// same clock reading count as equal.
        /// </summary>
        internal static bool DateTimesEqual(System.DateTime a, System.DateTime b)
        {
            return a == b;
        }

        internal static System.DateTime GetUtcNow()
        {
            return System.DateTime.UtcNow;
        }

        internal static void SetWaypointTime(object a, System.DateTime value)
        {
            ((wptType)a).time = value;
        }

        internal static object GetGpxTracks(object a)
        {
            return ((gpxType)a).trk;
        }

        internal static void SetGpxTracks(object a, object b)
        {
            ((gpxType)a).trk = (trkType[])b;
        }

        internal static object GetTrackSegments(object a)
        {
            return ((trkType)a).trkseg;
        }

        internal static void SetTrackSegments(object a, object b)
        {
            ((trkType)a).trkseg = (trksegType[])b;
        }

        internal static void SetSegmentPoints(object a, object b)
        {
            ((trksegType)a).trkpt = (wptType[])b;
        }

        internal static object GetSegmentPoints(object a)
        {
            return ((trksegType)a).trkpt;
        }

        /// <summary>
        /// Releases a lock taken with Monitor.Enter on the same object; calling it from a thread
        /// that does not hold that lock throws SynchronizationLockException.
        /// </summary>
        internal static void ExitMonitor(object a)
        {
            System.Threading.Monitor.Exit((object)a);
        }

        internal static void SetMenuItemChecked(object a, bool b)
        {
            ((System.Windows.Forms.ToolStripMenuItem)a).Checked = b;
        }

        /// <summary>
        /// Can call the protected Dispose(bool) because the wrapper sits inside MapForm itself.
        /// </summary>
        internal static void DisposeForm(object a, bool b)
        {
            ((MapForm)a).Dispose((bool)b);
        }

        internal static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            // Returns whatever RuntimeTypeHandle the named member yields for the integer token;
            // GetTypeFromHandle below turns such a handle into a Type.
            return JIeEb4un8IMKPGyRAi.M3rVYw9C4dON5ByYfI.T0Tk9jUvo3GL5(token);
        }

        internal static Type GetTypeFromHandle(RuntimeTypeHandle a)
        {
            return (Type)Type.GetTypeFromHandle((RuntimeTypeHandle)a);
        }

        /// <summary>
        /// SuspendLayout stops layout logic on the control until ResumeLayout is called on it, so
        /// batches of property changes do not lay the control out again each time.
        /// </summary>
        internal static void SuspendControlLayout(object a)
        {
            ((System.Windows.Forms.Control)a).SuspendLayout();
        }

        internal static void SuspendLayoutOf(object a)
        {
            ((System.Windows.Forms.Control)a).SuspendLayout();
        }

        /// <summary>
        /// Looks up resources keyed by the name d and a property name, such as "map.Size", and
        /// assigns each one found to the matching property of b.
        /// </summary>
        internal static void ApplyResources(object a, object b, object d)
        {
            ((System.ComponentModel.ComponentResourceManager)a).ApplyResources(b, (string)d);
        }

        internal static void SetMapBearing(object a, float b)
        {
            ((GMapControl)a).Bearing = b;
        }

        internal static void SetMapCanDrag(object a, bool b)
        {
            ((GMapControl)a).CanDragMap = b;
        }

        internal static Color GetNavyColor()
        {
            return Color.Navy;
        }

        internal static void SetMapEmptyTileColor(object a, Color b)
        {
            ((GMapControl)a).EmptyTileColor = b;
        }

        internal static void SetMapGrayScale(object a, bool b)
        {
            ((GMapControl)a).GrayScaleMode = b;
        }

        internal static void SetMapHelperLine(object a, HelperLineOptions b)
        {
            ((GMapControl)a).HelperLineOption = b;
        }

        /// <summary>
        /// Sets how many zoom levels of tiles GMap.NET keeps cached in memory.
        /// </summary>
        internal static void SetMapLevelsKeepInMemory(object a, int b)
        {
            ((GMapControl)a).LevelsKeepInMemmory = b;
        }

        internal static void SetMapMarkersEnabled(object a, bool b)
        {
            ((GMapControl)a).MarkersEnabled = b;
        }

        /// <summary>
        /// Zoom limits are ints here; setting them separately lets MinZoom and MaxZoom briefly
        /// disagree during setup.
        /// </summary>
        internal static void SetMapMaxZoom(object a, int b)
        {
            ((GMapControl)a).MaxZoom = b;
        }

        internal static void SetMapMinZoom(object a, int b)
        {
            ((GMapControl)a).MinZoom = b;
        }

        internal static void SetMapWheelZoomType(object a, MouseWheelZoomType b)
        {
            ((GMapControl)a).MouseWheelZoomType = b;
        }

        internal static void SetControlName(object a, object b)
        {
            ((System.Windows.Forms.Control)a).Name = (string)b;
        }

        internal static void SetMapNegativeMode(object a, bool b)
        {
            ((GMapControl)a).NegativeMode = b;
        }

        internal static void SetMapPolygonsEnabled(object a, bool b)
        {
            ((GMapControl)a).PolygonsEnabled = b;
        }

        internal static void SetMapRetryLoadTile(object a, int b)
        {
            ((GMapControl)a).RetryLoadTile = b;
        }

        internal static void SetMapRoutesEnabled(object a, bool b)
        {
            ((GMapControl)a).RoutesEnabled = b;
        }

        internal static void SetMapScaleMode(object a, ScaleModes b)
        {
            ((GMapControl)a).ScaleMode = b;
        }

        /// <summary>
        /// Arguments are alpha, red, green, blue in that order, each from 0 to 255; a value outside
        /// that range throws ArgumentException.
        /// </summary>
        internal static Color ColorFromArgb(int a, int b, int d, int e)
        {
            return Color.FromArgb((int)a, (int)b, (int)d, (int)e);
        }

        internal static void SetMapSelectedAreaFill(object a, Color b)
        {
            ((GMapControl)a).SelectedAreaFillColor = b;
        }

        internal static void SetMapTileGridLines(object a, bool b)
        {
            ((GMapControl)a).ShowTileGridLines = b;
        }

        internal static object GetToolStripItems(object a)
        {
            return ((System.Windows.Forms.ToolStrip)a).Items;
        }

        /// <summary>
        /// AddRange adds the items in array order after any existing ones.
        /// </summary>
        internal static void AddToolStripItems(object a, object b)
        {
            ((System.Windows.Forms.ToolStripItemCollection)a).AddRange((System.Windows.Forms.ToolStripItem[])b);
        }

        internal static void SetToolStripItemName(object a, object b)
        {
            ((System.Windows.Forms.ToolStripItem)a).Name = (string)b;
        }

        /// <summary>
        /// Returns the live submenu collection, which AddToolStripItems can then fill.
        /// </summary>
        internal static object GetDropDownItems(object a)
        {
            return ((System.Windows.Forms.ToolStripDropDownItem)a).DropDownItems;
        }

        /// <summary>
        /// Each call adds the handler again, so subscribing twice makes it run twice per click.
        /// </summary>
        internal static void AddItemClick(object a, object b)
        {
            ((System.Windows.Forms.ToolStripItem)a).Click += (EventHandler)b;
        }
    }
}
