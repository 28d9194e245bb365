using Collector;
using ControlLib;
using FCollector.DataStruct;
using FSurvey.Properties;
using FSurveyLib;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using ShareResource;
using SingleSurvey.DataStruct;
using SingleSurveyLib;
using Survey;
using Survey.Controls;
using SurveyLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using WindowsAPI;

namespace FSurvey
{
	public partial class FormNavi : BaseForm
	{
		/// <summary>
		/// Each wrapper below casts its object argument to the one type it names. A wrong type
		/// throws InvalidCastException and a null target throws NullReferenceException, both raised
		/// inside the wrapper. NoInlining keeps every wrapper as its own call frame, so it shows up
		/// in stack traces.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemBackColor(object target, Color value)
		{
			((ToolStripItem)target).BackColor = value;
		}

		/// <summary>
		/// This follows the user's Windows colour scheme, so the result can differ between
		/// machines.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetControlColor()
		{
			return SystemColors.Control;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPrimaryScreen()
		{
			return Screen.PrimaryScreen;
		}

		/// <summary>
		/// Bounds covers the whole screen, taskbar included, unlike WorkingArea.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Rectangle GetScreenBounds(object target)
		{
			return ((Screen)target).Bounds;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormSize(object target, Size value)
		{
			((Form)target).Size = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddOperationStart(object target, object handler)
		{
			((LayerViewer)target).OperationStart += (EventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddOperationEnd(object target, object handler)
		{
			((LayerViewer)target).OperationEnd += (EventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddMouseDoubleClick(object target, object handler)
		{
			((Control)target).MouseDoubleClick += (MouseEventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddMouseDown(object target, object handler)
		{
			((Control)target).MouseDown += (MouseEventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddMouseMove(object target, object handler)
		{
			((Control)target).MouseMove += (MouseEventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddMouseUp(object target, object handler)
		{
			((Control)target).MouseUp += (MouseEventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddMouseWheel(object target, object handler)
		{
			((Control)target).MouseWheel += (MouseEventHandler)handler;
		}

#if REPEAT_OF_FULLER_COPY // the same helper stands in FormNavi.LoadAndDrawingHelpers.cs; one copy is built
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetStartPosition(object target, FormStartPosition value)
		{
			((Form)target).StartPosition = value;
		}
#endif

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlBox(object target, bool value)
		{
			((Form)target).ControlBox = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMaximizeBox(object target, bool value)
		{
			((Form)target).MaximizeBox = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMinimizeBox(object target, bool value)
		{
			((Form)target).MinimizeBox = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNavigationText()
		{
			return Resources.strNavigation;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetText(object target, object value)
		{
			((Control)target).Text = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void PerformItemClick(object target)
		{
			((ToolStripItem)target).PerformClick();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurIflowInfo(object target)
		{
			return ((FSurveyLine)target).CurIflowInfo;
		}

		/// <summary>
		/// Clear empties the list but keeps its capacity, so refilling it to a similar size does
		/// not reallocate.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearRecords(object target)
		{
			((List<SingleRecord>)target).Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOriADPData(object target)
		{
			return ((iFlowInfo)target).OriADPData;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetGnss(object target)
		{
			return ((ADPInfo)target).GNSS;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ZoomViewer(object target, AreaRect area)
		{
			((LayerViewer)target).ZoomView(area);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static NMEAType GetNmeaType(object target)
		{
			return ((ADPDS_GNSS)target).Type;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetLatitude(object target)
		{
			return ((ADPDS_GNSS)target).Latitude;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetLongitude(object target)
		{
			return ((ADPDS_GNSS)target).Longitude;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetVariableLeader(object target)
		{
			return ((ADPInfo)target).VariableLeader;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static float GetHeadingOuter(object target)
		{
			return ((ADPDS_Fix_VariableLeader)target).HeadingOuter;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static float GetHeadingInner(object target)
		{
			return ((ADPDS_Fix_VariableLeader)target).HeadingInner;
		}

		/// <summary>
		/// Check this before InvokeOn. Control.Invoke throws InvalidOperationException when the
		/// control has no window handle yet, or no longer has one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsHandleCreatedOf(object target)
		{
			return ((Control)target).IsHandleCreated;
		}

		/// <summary>
		/// Invoke blocks the calling thread until the delegate has run on the control's UI thread,
		/// and returns the delegate's result. Calling it while the UI thread waits on the caller
		/// deadlocks.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object InvokeOn(object target, object method)
		{
			return ((Control)target).Invoke((Delegate)method);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetDoubleCount(object target)
		{
			return ((List<double>)target).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPosition(object target)
		{
			return ((BaseSurveyInfo)target).Position;
		}

		/// <summary>
		/// Reading Handle creates the window handle if it does not exist yet, so this call also
		/// changes what IsHandleCreatedOf reports.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static IntPtr GetHandle(object target)
		{
			return ((Control)target).Handle;
		}

		/// <summary>
		/// Exit must run on the thread that entered the lock on this same object. Otherwise it
		/// throws SynchronizationLockException. Each Exit releases one Enter, so a lock entered
		/// twice needs two calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ExitMonitor(object target)
		{
			Monitor.Exit(target);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAntennaPos(object target, PointXY value)
		{
			((ShipLayer)target).AntennaPos = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetShipHeading(object target, double value)
		{
			((ShipLayer)target).Heading = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Size GetControlSize(object target)
		{
			return ((Control)target).Size;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Point GetClientCenter(object target)
		{
			return ((LayerViewer)target).ClientCenter;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BeginViewerInvalidate(object target)
		{
			((LayerViewer)target).BeginInvalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCurrentScale(object target)
		{
			return ((CoordinateLayer)target).CurrentScale;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FlyViewerTo(object target, double x, double y, int scale, double angle)
		{
			((LayerViewer)target).FlyTo(x, y, scale, angle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void PanViewer(object target, Point from, Point to)
		{
			((LayerViewer)target).PanView(from, to);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EndViewerInvalidate(object target)
		{
			((LayerViewer)target).EndInvalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RotateViewer(object target, double angle, Point center)
		{
			((LayerViewer)target).RotateView(angle, center);
		}

		/// <summary>
		/// Points compare by X and Y only, so (3, 4) and (3, 4) do not differ.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool PointsDiffer(Point lhs, Point rhs)
		{
			return lhs != rhs;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetBlueColor()
		{
			return Color.Blue;
		}

		/// <summary>
		/// ToArray copies the list. Later changes to the list do not reach the returned array, and
		/// an empty list gives an empty array, not null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RecordsToArray(object target)
		{
			return ((List<SingleRecord>)target).ToArray();
		}

		/// <summary>
		/// DesignMode is true only once the form is sited in a designer, so it still reads false
		/// inside the constructor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsDesignMode(object target)
		{
			return ((FormNavi)target).DesignMode;
		}

		/// <summary>
		/// Focus returns false when the control cannot take input focus, for example while it is
		/// hidden or disabled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool FocusControl(object target)
		{
			return ((Control)target).Focus();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentThread()
		{
			return Thread.CurrentThread;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentCulture(object target)
		{
			return ((Thread)target).CurrentCulture;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCurrentCulture(object target, object value)
		{
			((Thread)target).CurrentCulture = (CultureInfo)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentUICulture(object target)
		{
			return ((Thread)target).CurrentUICulture;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCurrentUICulture(object target, object value)
		{
			((Thread)target).CurrentUICulture = (CultureInfo)value;
		}

		/// <summary>
		/// A background thread does not keep the process alive. When the last foreground thread
		/// ends, it stops without running further code.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetIsBackground(object target, bool value)
		{
			((Thread)target).IsBackground = value;
		}

		/// <summary>
		/// Start may be called only once per Thread object. A second call throws
		/// ThreadStateException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void StartThread(object target)
		{
			((Thread)target).Start();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool InitChartData(object target)
		{
			return ((FormNavi)target).ChartDataInit();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool LoadProMapData(object target)
		{
			return ((ProMapManager)target).LoadData();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetChartCanShow(object target, bool value)
		{
			((ChartLayer)target).CanShow = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentMethod()
		{
			return MethodBase.GetCurrentMethod();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetDeclaringType(object target)
		{
			return ((MemberInfo)target).DeclaringType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMemberName(object target)
		{
			return ((MemberInfo)target).Name;
		}

		/// <summary>
		/// Null elements count as empty strings, so { "a", null, "b" } gives "ab". A null array
		/// throws ArgumentNullException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object values)
		{
			return string.Concat((string[])values);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawSelectRect(object target)
		{
			((FormNavi)target).DrawCursorSelectRect();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RedrawMeasureCursor(object target)
		{
			((FormNavi)target).MeasureLayer_CursorRedraw();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RedrawLineDrawCursor(object target)
		{
			((FormNavi)target).LineDrawLayer_CursorRedraw();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RedrawLineEditCursor(object target)
		{
			((FormNavi)target).LineEditLayer_CursorRedraw();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RedrawMarkDrawCursor(object target)
		{
			((FormNavi)target).markDrawLayer_CursorRedraw();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RedrawMarkEditCursor(object target)
		{
			((FormNavi)target).markEditLayer_CursorRedraw();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RedrawMarkDeleteCursor(object target)
		{
			((FormNavi)target).MarkLayer_CursorRedraw_Delete();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProMapLayerData(object target)
		{
			return ((ProMapLayer)target).ProMapLayerData;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static AreaRect GetMarkAreaRect(object target)
		{
			return ((MarkLayer)target).GetAreaRect();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLinePoints(object target)
		{
			return ((Line)target).LinePoints;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetPointCount(object target)
		{
			return ((List<Point>)target).Count;
		}

		/// <summary>
		/// This returns a copy, and the clip and draw wrappers below take arrays. Points added to
		/// the list afterwards are not in it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object PointsToArray(object target)
		{
			return ((List<Point>)target).ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ClipPolyline(object points, Rectangle bounds)
		{
			return AreaClip.ClipPolyline((Point[])points, bounds);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int DrawPolyline(IntPtr hdc, object points, int count)
		{
			return GDI.Polyline(hdc, (Point[])points, count);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetShipHeading(object target)
		{
			return ((ShipLayer)target).Heading;
		}

		/// <summary>
		/// Math.Round with no mode rounds halves to the even neighbour. 2.5 gives 2, 3.5 gives 4
		/// and -0.5 gives -0. Headings ending in .5 therefore do not always round up.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double RoundValue(double value)
		{
			return Math.Round(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static PointXY ConvertBLToXY(object target, double latitude, double longitude)
		{
			return ((CoordConvert)target).BLtoxy(latitude, longitude);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static PointXY GetLinePoint(object target, int index)
		{
			return ((Line)target)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetLineCount(object target)
		{
			return ((Line)target).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RaiseYaw(object handler, object data)
		{
			((YawEventHandler)handler)((YawData)data);
		}

		/// <summary>
		/// X and Y are in client coordinates of the control that raised the event, not screen
		/// coordinates.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetMouseX(object target)
		{
			return ((MouseEventArgs)target).X;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetMouseY(object target)
		{
			return ((MouseEventArgs)target).Y;
		}

		/// <summary>
		/// TickCount counts milliseconds since system start in an int. It wraps from int.MaxValue
		/// to int.MinValue after about 24.9 days. Measure intervals as later minus earlier, never
		/// by comparing the raw values. For example, 2147483600 followed by -2147483596 is still
		/// 100 ms apart in unchecked subtraction.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetTickCount()
		{
			return Environment.TickCount;
		}

		/// <summary>
		/// Location equals new Point(X, Y) of the same event.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Point GetMouseLocation(object target)
		{
			return ((MouseEventArgs)target).Location;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static PointXY ScreenPointToCoord(object target, Point point)
		{
			return ((CoordinateLayer)target).ScreenToCoord(point);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void MeasureMouseMove(object target, PointXY point)
		{
			((FormNavi)target).MeasureLayer_MouseMove(point);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LineDrawMouseMove(object target, PointXY point)
		{
			((FormNavi)target).LineDrawLayer_MouseMove(point);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool LineMouseMove(object target, PointXY point)
		{
			return ((BaseLine)target).MouseMoveS(point);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ReComputePlanLines(object target, object line)
		{
			((PLManager)target).ReComputeLines((BaseLine)line);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ShowCursorCoord(object target, PointXY point)
		{
			((FormNavi)target).UpdateCursorCoord(point);
		}

		/// <summary>
		/// Button holds the button that changed for down and up events. During a move it can hold
		/// several flags at once when several buttons are held, so test with HasFlag or a mask.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static MouseButtons GetMouseButton(object target)
		{
			return ((MouseEventArgs)target).Button;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlCursor(object target, object cursor)
		{
			((Control)target).Cursor = (Cursor)cursor;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPickedCoord(object target, PointXY point)
		{
			((ICoordPick)target).SetPickCoord(point);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SearchChartAt(object target, Point point)
		{
			((FormNavi)target).SearchChartMap(point);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void MeasureMouseDown(object target, PointXY point)
		{
			((FormNavi)target).MeasureLayer_MouseDown(point);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LineDrawMouseDown(object target, PointXY point)
		{
			((FormNavi)target).LineDrawLayer_MouseDown(point);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool LineMouseDown(object target, Point point)
		{
			return ((BaseLine)target).MouseDownS(point);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void MeasureDoubleClick(object target)
		{
			((FormNavi)target).MeasureLayer_MouseDoubleClick();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LineDrawDoubleClick(object target)
		{
			((FormNavi)target).LineDrawLayer_MouseDoubleClick();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RefreshViewerCursor(object target)
		{
			((FormNavi)target).UpdateViewerCursor();
		}

		/// <summary>
		/// ClientRectangle starts at (0, 0) and excludes borders and scroll bars. This makes it
		/// suitable as a clip bounds for points given in client coordinates.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Rectangle GetClientRectangle(object target)
		{
			return ((Control)target).ClientRectangle;
		}

		/// <summary>
		/// Both values are plain ints, so no overflow can occur. Negative inputs return the more
		/// negative one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int MinOf(int first, int second)
		{
			return Math.Min(first, second);
		}
	}
}
