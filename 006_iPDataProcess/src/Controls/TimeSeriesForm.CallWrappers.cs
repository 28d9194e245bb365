/*
 * Gives every chart, docking, toolstrip and resource operation the form needs its own static
 * method: each one casts its object arguments to the concrete WinForms, chart, docking or resource
 * type and makes a single member access or call. Every method is marked NoInlining, so the JIT
 * keeps each one as a separate call rather than folding it into its caller. The methods hold no
 * state, but several are meant to be chained: an axis from GetAxisX or GetAxisX2 feeds
 * GetScaleView, whose result feeds the view getters and setters. Layout suspend calls pair with
 * resume calls, and enumerator calls follow a fixed order. A wrong argument type throws
 * InvalidCastException at the cast, and a null reference usually fails at the member access
 * instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms.Layout;
using FCollector.Controls;
using WeifenLuo.WinFormsUI.Docking;
using iPDataProcess.Properties;

namespace iPDataProcess.Controls
{
    public partial class TimeSeriesForm
    {
        /// <summary>
        /// Returns a string resource typed as object, so it has to be cast back to string before
        /// use, as ConcatTwo and FormatText do with their arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetValueText()
        {
            return Resources.strValue;
        }

        /// <summary>
        /// Returns the point's Y value array. For a point created by AddPointXY, index 0 holds the
        /// y that was passed there.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetYValues(object point)
        {
            return ((DataPoint)point).YValues;
        }

        /// <summary>
        /// Null elements are treated as empty strings, so {"a", null, "b"} gives "ab". A null array
        /// throws ArgumentNullException, and an object[] that is not a string[] fails the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object values)
        {
            return string.Concat((string[])values);
        }

        /// <summary>
        /// Placeholders index into args, so "{0}: {1}" with {"T", 3.5} gives "T: 3.5" with the
        /// current culture's decimal separator. A placeholder index past the end of args throws
        /// FormatException, and a null format throws ArgumentNullException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FormatText(object format, object args)
        {
            return string.Format((string)format, (object[])args);
        }

        /// <summary>
        /// Sets the text the chart shows as the tooltip for the element being hovered; the args
        /// must come from the chart's tooltip event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolTipText(object args, object text)
        {
            ((ToolTipEventArgs)args).Text = (string)text;
        }

        /// <summary>
        /// The whole part of an OLE Automation date counts days and the fraction is the time of
        /// day, so adding 0.25 moves the result six hours later. Chart X values on a DateTime
        /// series are stored in this form, so axis view bounds can be turned back into DateTime
        /// here. Values outside the supported range throw ArgumentException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DateTime FromOADate(double value)
        {
            return DateTime.FromOADate(value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTime1Text()
        {
            return Resources.strTime1;
        }

        /// <summary>
        /// Button is a flags enum, so a press of more than one button can yield a combined value;
        /// test with HasFlag or a mask rather than ==.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static MouseButtons GetMouseButton(object args)
        {
            return ((MouseEventArgs)args).Button;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlTag(object control, object tag)
        {
            ((Control)control).Tag = tag;
        }

        /// <summary>
        /// Focus returns false when the control cannot take focus, for example while it is hidden
        /// or disabled. Mouse wheel messages go to the focused control, so focusing the chart is
        /// what lets a MouseWheel handler receive them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool FocusControl(object control)
        {
            return ((Control)control).Focus();
        }

        /// <summary>
        /// MouseWheel does not appear in the designer, so it is attached in code. Adding the same
        /// handler twice makes it run twice per wheel notch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddMouseWheelHandler(object control, object handler)
        {
            ((Control)control).MouseWheel += (MouseEventHandler)handler;
        }

        /// <summary>
        /// The primary X axis; series stay on it unless SetXAxisType moves them to the secondary
        /// axis returned by GetAxisX2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAxisX(object chartArea)
        {
            return ((ChartArea)chartArea).AxisX;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControlName(object control)
        {
            return ((Control)control).Name;
        }

        /// <summary>
        /// String == compares values ordinally and case-sensitively, so "Chart1" and "chart1"
        /// differ. Two nulls compare equal, while null and "" do not.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object left, object right)
        {
            return (string)left == (string)right;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAxisX2(object chartArea)
        {
            return ((ChartArea)chartArea).AxisX2;
        }

        /// <summary>
        /// The scale view holds an axis's zoom and scroll state. The view getters and setters below
        /// all act on the object returned here, not on the axis itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetScaleView(object axis)
        {
            return ((Axis)axis).ScaleView;
        }

        /// <summary>
        /// Both bounds are in axis value units, not pixels; on a DateTime axis they are OLE
        /// Automation dates that FromOADate converts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetViewMinimum(object scaleView)
        {
            return ((AxisScaleView)scaleView).ViewMinimum;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetViewMaximum(object scaleView)
        {
            return ((AxisScaleView)scaleView).ViewMaximum;
        }

        /// <summary>
        /// X is in client pixels of the control that raised the event; PixelPositionToValue turns
        /// it into an axis value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetMouseX(object args)
        {
            return ((MouseEventArgs)args).X;
        }

        /// <summary>
        /// Converts a pixel position measured from the chart's top-left corner into the axis value
        /// at that spot. Fed the mouse X from GetMouseX, it gives the X value under the cursor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double PixelPositionToValue(object axis, double position)
        {
            return ((Axis)axis).PixelPositionToValue(position);
        }

        /// <summary>
        /// Delta comes in multiples of 120 per wheel notch, positive when the wheel turns away from
        /// the user. A Delta of -240 is therefore two notches toward the user.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetMouseDelta(object args)
        {
            return ((MouseEventArgs)args).Delta;
        }

        /// <summary>
        /// Size is the width of the visible window in axis units; it is NaN while the axis is not
        /// zoomed, and any arithmetic with NaN yields NaN.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetViewSize(object scaleView)
        {
            return ((AxisScaleView)scaleView).Size;
        }

        /// <summary>
        /// Uses banker's rounding, so 2.5 becomes 2 and 3.5 becomes 4. Use RoundDigits with
        /// AwayFromZero when halves must always go up in magnitude.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double RoundValue(double value)
        {
            return Math.Round(value);
        }

        /// <summary>
        /// Setting a finite Size zooms the axis to that width, starting at the current Position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetViewSize(object scaleView, double size)
        {
            ((AxisScaleView)scaleView).Size = size;
        }

        /// <summary>
        /// Position is the lower edge of the visible window, so the view covers Position to
        /// Position + Size. With Position 10 and Size 5, values 10 through 15 are shown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetViewPosition(object scaleView)
        {
            return ((AxisScaleView)scaleView).Position;
        }

        /// <summary>
        /// Moves the window to a new lower edge without changing its width, which scrolls the view
        /// rather than zooming it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetViewPosition(object scaleView, double position)
        {
            ((AxisScaleView)scaleView).Position = position;
        }

        /// <summary>
        /// Starts an enumeration over a control collection. The expected sequence is MoveNext until
        /// it returns false, GetCurrent after each true result, then DisposeObject if the
        /// enumerator is IDisposable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControlsEnumerator(object collection)
        {
            return ((ArrangedElementCollection)collection).GetEnumerator();
        }

        /// <summary>
        /// Current is only meaningful after MoveNext has returned true; reading it before the first
        /// MoveNext or after the end is not valid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCurrent(object enumerator)
        {
            return ((IEnumerator)enumerator).Current;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool MoveNext(object enumerator)
        {
            return ((IEnumerator)enumerator).MoveNext();
        }

        /// <summary>
        /// Throws InvalidCastException when the object does not implement IDisposable, so an
        /// enumerator must be type-checked before it is passed here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        /// <summary>
        /// Returns whatever object was stored with SetChartElementTag, or null if nothing was
        /// stored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetChartElementTag(object element)
        {
            return ((ChartElement)element).Tag;
        }

        /// <summary>
        /// A null argument counts as empty, so ("a", null) gives "a".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatTwo(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        /// <summary>
        /// The cast needs exactly Dictionary&lt;string, double&gt;; a dictionary with other type
        /// arguments throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetDictionaryCount(object dictionary)
        {
            return ((Dictionary<string, double>)dictionary).Count;
        }

        /// <summary>
        /// Removes every chart area. Series stay in their own collection and are cleared separately
        /// with ClearSeries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearChartAreas(object chartAreas)
        {
            ((Collection<ChartArea>)chartAreas).Clear();
        }

        /// <summary>
        /// Creates a chart area with the given name and returns it. That result is the object
        /// GetAxisX and GetAxisX2 expect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object AddChartArea(object chartAreas, object name)
        {
            return ((ChartAreaCollection)chartAreas).Add((string)name);
        }

        /// <summary>
        /// Removes every series, together with the points each one holds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearSeries(object series)
        {
            ((Collection<Series>)series).Clear();
        }

        /// <summary>
        /// Returns the new Series, which is what SetChartType, SetXValueType and the other series
        /// setters take.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object AddSeries(object seriesCollection, object name)
        {
            return ((SeriesCollection)seriesCollection).Add((string)name);
        }

        /// <summary>
        /// A point marked empty is drawn with the series' empty-point style instead of as ordinary
        /// data.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPointEmpty(object point, bool isEmpty)
        {
            ((DataPoint)point).IsEmpty = isEmpty;
        }

        /// <summary>
        /// With DateTime, the series treats X values as OLE Automation dates, which ties the
        /// doubles passed to AddPointXY to FromOADate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetXValueType(object series, ChartValueType valueType)
        {
            ((Series)series).XValueType = valueType;
        }

        /// <summary>
        /// DataPointCustomProperties is the base of both Series and DataPoint, so the same call
        /// sets a tooltip for a whole series or for a single point.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolTip(object properties, object toolTip)
        {
            ((DataPointCustomProperties)properties).ToolTip = (string)toolTip;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetChartType(object series, SeriesChartType chartType)
        {
            ((Series)series).ChartType = chartType;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMajorGrid(object axis)
        {
            return ((Axis)axis).MajorGrid;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Color GetGrayColor()
        {
            return Color.Gray;
        }

        /// <summary>
        /// Grid, tick mark and scroll bar objects come from the axis getters here, such as
        /// GetMajorGrid and GetMinorTickMark, and each setter changes only the object it is given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetGridLineColor(object grid, Color color)
        {
            ((Grid)grid).LineColor = color;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetGridLineDashStyle(object grid, ChartDashStyle dashStyle)
        {
            ((Grid)grid).LineDashStyle = dashStyle;
        }

        /// <summary>
        /// The mode controls how the axis picks a label interval automatically when no fixed
        /// interval is set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetIntervalAutoMode(object axis, IntervalAutoMode mode)
        {
            ((Axis)axis).IntervalAutoMode = mode;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMinorTickMark(object axis)
        {
            return ((Axis)axis).MinorTickMark;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetGridEnabled(object grid, bool enabled)
        {
            ((Grid)grid).Enabled = enabled;
        }

        /// <summary>
        /// TickMarkStyle.None hides the marks on that axis without affecting its grid lines.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTickMarkStyle(object tickMark, TickMarkStyle style)
        {
            ((TickMark)tickMark).TickMarkStyle = style;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMajorTickMark(object axis)
        {
            return ((Axis)axis).MajorTickMark;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetScrollBar(object axis)
        {
            return ((Axis)axis).ScrollBar;
        }

        /// <summary>
        /// Turns the scroll bar shown on a zoomed axis on or off; SetZoomable separately controls
        /// whether user selection can zoom the view.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetScrollBarEnabled(object scrollBar, bool enabled)
        {
            ((AxisScrollBar)scrollBar).Enabled = enabled;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetZoomable(object scaleView, bool zoomable)
        {
            ((AxisScaleView)scaleView).Zoomable = zoomable;
        }

        /// <summary>
        /// With no legends left, no legend is drawn, whatever SetVisibleInLegend says for each
        /// series.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearLegends(object legends)
        {
            ((Collection<Legend>)legends).Clear();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDataGroupIdText()
        {
            return Resources.strDataGroupId;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAxisTitle(object axis, object title)
        {
            ((Axis)axis).Title = (string)title;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetVelValueText()
        {
            return Resources.strVelValue;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDirValueText()
        {
            return Resources.strDirValue;
        }

        /// <summary>
        /// A reversed axis puts its maximum where the minimum normally goes, for example at the
        /// left end of an X axis.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAxisReversed(object axis, bool isReversed)
        {
            ((Axis)axis).IsReversed = isReversed;
        }

        /// <summary>
        /// Secondary plots the series against AxisX2, the axis GetAxisX2 returns, instead of AxisX.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetXAxisType(object series, AxisType axisType)
        {
            ((Series)series).XAxisType = axisType;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemVisible(object item, bool visible)
        {
            ((ToolStripItem)item).Visible = visible;
        }

        /// <summary>
        /// Undoes zoom through the scale view's own history, which is separate from any Size or
        /// Position set directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResetZoom(object scaleView)
        {
            ((AxisScaleView)scaleView).ZoomReset();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetSeriesCount(object series)
        {
            return ((Collection<Series>)series).Count;
        }

        /// <summary>
        /// Unit and count work together: IntervalType Minutes with Interval 5 places a label every
        /// five minutes on a DateTime axis.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetIntervalType(object axis, DateTimeIntervalType intervalType)
        {
            ((Axis)axis).IntervalType = intervalType;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetInterval(object axis, double interval)
        {
            ((Axis)axis).Interval = interval;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLabelStyle(object axis)
        {
            return ((Axis)axis).LabelStyle;
        }

        /// <summary>
        /// A .NET format string applied to each label value; on a DateTime axis "HH:mm" shows a
        /// value half past two in the afternoon as 14:30.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLabelFormat(object labelStyle, object format)
        {
            ((LabelStyle)labelStyle).Format = (string)format;
        }

        /// <summary>
        /// Empties one series' point collection, leaving the series and its settings in place.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearPoints(object points)
        {
            ((Collection<DataPoint>)points).Clear();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTimeText()
        {
            return Resources.strTime;
        }

        /// <summary>
        /// Reads a field through reflection. The target is ignored for static fields and may be
        /// null there; an instance field with a null target throws TargetException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFieldValue(object field, object target)
        {
            return ((FieldInfo)field).GetValue(target);
        }

        /// <summary>
        /// Together with GetResourceCulture, provides the two extra arguments GetResourceString
        /// needs to look up a resource by name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceManager()
        {
            return Resources.ResourceManager;
        }

        /// <summary>
        /// A null culture makes the resource manager fall back to the current UI culture.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceCulture()
        {
            return Resources.get_Culture();
        }

        /// <summary>
        /// Returns null when no string resource of that name exists, so the result should be
        /// checked before it is concatenated or formatted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceString(object resourceManager, object name, object culture)
        {
            return ((ResourceManager)resourceManager).GetString((string)name, (CultureInfo)culture);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Color GetRedColor()
        {
            return Color.Red;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Color GetNavyColor()
        {
            return Color.Navy;
        }

        /// <summary>
        /// The digit count and midpoint rule are explicit: 1.25 with one digit gives 1.3 under
        /// AwayFromZero and 1.2 under ToEven.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double RoundDigits(double value, int digits, MidpointRounding mode)
        {
            return Math.Round(value, digits, mode);
        }

        /// <summary>
        /// Returns the index of the new point in the collection, which can be used to reach that
        /// point to set a tag, tooltip or empty state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int AddPointXY(object points, double x, double y)
        {
            return ((DataPointCollection)points).AddXY(x, y);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetChartElementTag(object element, object tag)
        {
            ((ChartElement)element).Tag = tag;
        }

        /// <summary>
        /// Hides or shows the series or point entry in the legend without changing how it is
        /// plotted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetVisibleInLegend(object properties, bool visible)
        {
            ((DataPointCustomProperties)properties).IsVisibleInLegend = visible;
        }

        /// <summary>
        /// Dispose(bool) is reached through normal virtual dispatch; passing true also releases
        /// managed components such as child controls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeBaseWindow(object window, bool disposing)
        {
            ((TimeSeriesForm)window).Dispose(disposing);
        }

        /// <summary>
        /// Its result is meant for GetTypeFromHandle, which turns the handle into a Type object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            return JIeEb4un8IMKPGyRAi.M3rVYw9C4dON5ByYfI.rCxS8LMDYYyJH(token);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// Suspend calls nest with the matching resume calls, and layout runs again only once every
        /// suspend has been balanced by a resume.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendFormLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetToolStripItems(object toolStrip)
        {
            return ((ToolStrip)toolStrip).Items;
        }

        /// <summary>
        /// Items are added in array order; a null array throws ArgumentNullException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddToolStripItems(object items, object newItems)
        {
            ((ToolStripItemCollection)items).AddRange((ToolStripItem[])newItems);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        /// <summary>
        /// Copies localized property values stored under the given object name onto the object, so
        /// this has to happen before code that overrides those same properties.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ApplyResources(object resources, object value, object objectName)
        {
            ((ComponentResourceManager)resources).ApplyResources(value, (string)objectName);
        }

        /// <summary>
        /// Setting CheckState also updates Checked: Checked and Indeterminate show as checked,
        /// Unchecked does not.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCheckState(object menuItem, CheckState state)
        {
            ((ToolStripMenuItem)menuItem).CheckState = state;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemName(object item, object name)
        {
            ((ToolStripItem)item).Name = (string)name;
        }

        /// <summary>
        /// Adds to any existing handlers instead of replacing them; the same delegate added twice
        /// runs twice per click.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddClickHandler(object item, object handler)
        {
            ((ToolStripItem)item).Click += (EventHandler)handler;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAllowFloatOnDoubleClick(object dockPanel, bool allow)
        {
            ((DockPanel)dockPanel).AllowFloatOnDoubleClick = allow;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDocumentStyle(object dockPanel, DocumentStyle style)
        {
            ((DockPanel)dockPanel).DocumentStyle = style;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object container, AutoScaleMode mode)
        {
            ((ContainerControl)container).AutoScaleMode = mode;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetContextMenuStrip(object control, object menu)
        {
            ((Control)control).ContextMenuStrip = (ContextMenuStrip)menu;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetChildControls(object control)
        {
            return ((Control)control).Controls;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddChildControl(object controls, object control)
        {
            ((Control.ControlCollection)controls).Add((Control)control);
        }

        /// <summary>
        /// With HideOnClose set to true, closing the content hides it instead of disposing it, so
        /// it can be shown again later.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetHideOnClose(object content, bool hideOnClose)
        {
            ((DockContent)content).HideOnClose = hideOnClose;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLogoIcon()
        {
            return Resources.brateZaLogo;
        }

        /// <summary>
        /// The cast needs an Icon, so the resource passed in, such as the one from GetLogoIcon, has
        /// to be an icon rather than a bitmap.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormIcon(object form, object icon)
        {
            ((Form)form).Icon = (Icon)icon;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetShowIcon(object form, bool showIcon)
        {
            ((Form)form).ShowIcon = showIcon;
        }

        /// <summary>
        /// Raised when the content moves between docking states, for example from docked to
        /// floating.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddDockStateChangedHandler(object content, object handler)
        {
            ((DockContent)content).DockStateChanged += (EventHandler)handler;
        }

        /// <summary>
        /// Passing true runs any layout that was held back while suspended; passing false leaves it
        /// pending until the next layout.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeFormLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }
    }
}
