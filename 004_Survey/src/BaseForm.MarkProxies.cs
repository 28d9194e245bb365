/*
 * Static forwarding helpers for BaseForm's mark editing. Most take their target as object, cast it
 * to one concrete type from the survey, collector, WinForms or GDI+ libraries, and make a single
 * call, property read or write, or event subscription. A few wrap a static call instead: Math,
 * Graphics.FromHdc, Pens, the colour converter and the resource strings. No helper keeps state, so
 * call order is whatever the target objects need. A wrong runtime type throws InvalidCastException
 * at the cast, and a null target throws NullReferenceException on member access. Several results
 * fit the next helper's cast: MarkListToArray yields the Mark[] that AddNewMarks and DeleteMarks
 * expect, and PointListToArray yields the PointXY[] for AddAreaPoints.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using SurveyLib;
using Collector;
using ControlLib;

using Survey.Properties;
using WeifenLuo.WinFormsUI.Docking;
using Survey.Controls;
using HCollector.Controls;


namespace Survey
{
    public partial class BaseForm : DockContent
    {
        /// <summary>
        /// The handler must be an instance of MapSearchForm.QueResultSelectedHandle itself; a
        /// delegate of another type with the same signature still fails the cast with
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddQueResultSelectedHandler(object form, object handler)
        {
            ((MapSearchForm)form).QueResultSelected += (MapSearchForm.QueResultSelectedHandle)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point ControlPointToScreen(object control, Point point)
        {
            // PointToScreen treats the point as relative to the control's client area and adds
            // that area's screen offset; for example, (10, 20) in a control whose client area
            // starts at screen (300, 200) comes back as (310, 220).
            return ((Control)control).PointToScreen(point);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBalloonAnchorPoint(object balloon, Point point)
        {
            ((BalloonWindow)balloon).AnchorPoint = point;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowBalloonAt(object balloon, Point point, bool flag)
        {
            ((BalloonWindow)balloon).ShowBalloon(point, flag);
        }

        /// <summary>
        /// This helper and the four after it subscribe to MarkForm's change events; each needs a
        /// handler of the exact nested delegate type named in its cast, or the cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMarkTypeChangedHandler(object form, object handler)
        {
            ((MarkForm)form).MarkTypeChanged += (MarkForm.MarkTypeChangedHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMarkOperationChangedHandler(object form, object handler)
        {
            ((MarkForm)form).MarkOperationChanged += (MarkForm.MarkOperationHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMarkPointStatusChangedHandler(object form, object handler)
        {
            ((MarkForm)form).MarkPointStatusChanged += (MarkForm.MarkPointStatusChangedHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMarkLineStatusChangedHandler(object form, object handler)
        {
            ((MarkForm)form).MarkLineStatusChanged += (MarkForm.MarkLineStatusChangedHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMarkAreaStatusChangedHandler(object form, object handler)
        {
            ((MarkForm)form).MarkAreaStatusChanged += (MarkForm.MarkAreaStatusChangedHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMarkLinePointCatchStatusChangedHandler(object form, object handler)
        {
            ((MarkForm)form).MarkLinePointCatchStatusChanged += (MarkForm.MarkLinePointCatchStatusChangedHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChartLayerList(object viewer)
        {
            // Returned as object, so the caller must cast it back to the list's real type before
            // use.
            return ((LayerViewer)viewer).MyChartLayerList;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetLayerId(object layer)
        {
            return ((ChartLayer)layer).IdLayer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CloneMark(object mark)
        {
            return ((Mark)mark).Clone();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCursorLayer(object viewer)
        {
            return ((LayerViewer)viewer).CursorLayer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMarkCount(object marks)
        {
            // Only a List<Mark> passes the cast; an array of marks throws InvalidCastException
            // here even when it holds the same items.
            return ((List<Mark>)marks).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static MarkLineShape GetLineShapeType(object line)
        {
            return ((MarkLine)line).ShapeType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMarkLayerData(object layer)
        {
            return ((MarkLayer)layer).MarkLayerData;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MarkListToArray(object marks)
        {
            // List<T>.ToArray copies the items into a new array, so later additions to or removals
            // from the list do not reach it; the result is the Mark[] that AddNewMarks and
            // DeleteMarks cast to.
            return ((List<Mark>)marks).ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AddNewMarks(object manager, object marks)
        {
            // Needs a Mark[] exactly; a List<Mark> must go through MarkListToArray first, or the
            // cast throws.
            return ((MarkManager)manager).AddNewMarks((Mark[])marks);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveMarks(object manager)
        {
            ((MarkManager)manager).Save();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearLayer(object layer)
        {
            ((ChartLayer)layer).Clear();
        }

        /// <summary>
        /// The device context stays owned by whoever supplied it; the CoordinateLayer is handed
        /// through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawMark(object mark, IntPtr hdc, object coordLayer)
        {
            ((Mark)mark).Draw(hdc, (CoordinateLayer)coordLayer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void UpdateCursorLayerToScreen(object viewer)
        {
            ((LayerViewer)viewer).UpdateCursorLayerToScreen();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkPointPosition(object point, PointXY position)
        {
            ((MarkPoint)point).Position = position;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static MarkAreaShape GetAreaShapeType(object area)
        {
            return ((MarkArea)area).ShapeType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetLinePointsCount(object line)
        {
            return ((MarkLine)line).PointsCount;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLinePoint(object line, PointXY point)
        {
            ((MarkLine)line).AddNewPoint(point);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static PointXY GetLinePoint(object line, int index)
        {
            // Reads a point by position; GetLinePointsCount gives the count to iterate against.
            return ((MarkLine)line)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddAreaPoint(object area, PointXY point)
        {
            ((MarkArea)area).AddNewPoint(point);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetAreaPointsCount(object area)
        {
            return ((MarkArea)area).PointsCount;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static PointXY GetAreaPoint(object area, int index)
        {
            return ((MarkArea)area)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GraphicsFromHdc(IntPtr hdc)
        {
            // Graphics.FromHdc wraps the device context in a new Graphics that the caller owns and
            // releases through DisposeObject; disposing it does not release the device context
            // itself.
            return Graphics.FromHdc(hdc);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color RgbToColor(int rgb)
        {
            // Turns the int colour stored in MarkColor, LineColor, ColorArea and ColorLine into a
            // Color for drawing; the bit layout is defined by the shared converter.
            return HCollector.FunctionClass.ConvertTools.RgbToColor(rgb);
        }

        /// <summary>
        /// GDI+ treats the pen from GetBluePen as read-only, so setting its style throws
        /// ArgumentException; a dashed outline needs a pen the caller created.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPenDashStyle(object pen, DashStyle style)
        {
            ((Pen)pen).DashStyle = style;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBluePen()
        {
            // Pens.Blue is one pen shared by the whole process; it must not be changed or
            // disposed, so it must not reach SetPenDashStyle or DisposeObject.
            return Pens.Blue;
        }

        /// <summary>
        /// GDI+ draws the outline one pixel wider and taller than the rectangle: a 10 by 10
        /// rectangle at (0, 0) covers pixels 0 through 10 on each axis.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawRectangle(object graphics, object pen, Rectangle rect)
        {
            ((Graphics)graphics).DrawRectangle((Pen)pen, rect);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Size GetLayerSize(object layer)
        {
            return ((ChartLayer)layer).LayerSize;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawLine(object graphics, object pen, Point start, Point end)
        {
            ((Graphics)graphics).DrawLine((Pen)pen, start, end);
        }

        /// <summary>
        /// Math.Sqrt returns NaN for a negative input instead of throwing, and NaN then passes
        /// silently through later arithmetic; for example, 25 gives 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double SquareRoot(double value)
        {
            return Math.Sqrt(value);
        }

        /// <summary>
        /// The four numbers give the bounding box, not the centre and radius: a circle centred at
        /// (50, 40) with radius 10 is drawn with x 40, y 30, width 20 and height 20.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawEllipse(object graphics, object pen, float x, float y, float width, float height)
        {
            ((Graphics)graphics).DrawEllipse((Pen)pen, x, y, width, height);
        }

        /// <summary>
        /// Works for any IDisposable, such as the Graphics from GraphicsFromHdc or a pen or brush
        /// the caller made; the object must not be used afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object obj)
        {
            ((IDisposable)obj).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetPenColor(object pen)
        {
            return ((Pen)pen).Color;
        }

        /// <summary>
        /// FillRectangle covers exactly width by height pixels, one fewer in each direction than
        /// DrawRectangle's outline of the same rectangle: a 10 by 10 fill at (0, 0) covers pixels 0
        /// through 9.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FillRectangle(object graphics, object brush, Rectangle rect)
        {
            ((Graphics)graphics).FillRectangle((Brush)brush, rect);
        }

        /// <summary>
        /// Draws the same outline as DrawRectangle, with the four coordinates passed separately.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawRectangleBounds(object graphics, object pen, int x, int y, int width, int height)
        {
            ((Graphics)graphics).DrawRectangle((Pen)pen, x, y, width, height);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkDisplay(object mark, bool display)
        {
            ((Mark)mark).IsDisplay = display;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkSelected(object mark, bool selected)
        {
            ((Mark)mark).IsSeleted = selected;
        }

        /// <summary>
        /// On a form shown through ShowFormDialog, Close ends the dialog and hides the form without
        /// disposing it; on a form shown modelessly, Close also disposes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseForm(object form)
        {
            ((Form)form).Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndMarkEdit(object form)
        {
            ((MarkForm)form).EndEdit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveLinePoint(object line, int index)
        {
            ((MarkLine)line).RemovePoint(index);
        }

        /// <summary>
        /// Collector.Operation and MarkToolForm.Operation are separate enums; the qualifier picks
        /// the collector one, and a value of one cannot be assigned to the other without a cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Collector.Operation GetViewerOperation(object viewer)
        {
            return ((LayerViewer)viewer).CurrentOperation;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static MarkToolForm.Operation GetMarkToolOperation(object form)
        {
            // Reads the panel's currentOperation, which is Select on a new panel and after the
            // base Reset; it changes only when a subclass assigns it.
            return ((MarkToolForm)form).CurrentOperation;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlCursor(object control, object cursor)
        {
            ((Control)control).Cursor = (Cursor)cursor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMovePointText()
        {
            // The resource property is typed string, so this result and those of the other
            // Get*Text helpers pass the string cast in SetToolStripItemText.
            return Resources.StringMovePoint;
        }

        /// <summary>
        /// A non-string object throws InvalidCastException; a null reference passes the cast and
        /// becomes the item's text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemText(object item, object text)
        {
            ((ToolStripItem)item).Text = (string)text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDeletePointText()
        {
            return Resources.StringDeletePoint;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSetPointText()
        {
            return Resources.StringSetPoint;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlWidth(object control)
        {
            return ((Control)control).Width;
        }

        /// <summary>
        /// OperationChanged is a field-like event raised by OnOperationChanged with the panel as
        /// sender. Adding the same handler twice makes it run twice per change, and the base Reset
        /// changes the operation without raising the event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMarkToolOperationChangedHandler(object form, object handler)
        {
            ((MarkToolForm)form).OperationChanged += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DeleteMark(object manager, object mark)
        {
            return ((MarkManager)manager).DeleteMark((Mark)mark);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowFormDialog(object form)
        {
            // ShowDialog blocks until the form closes and returns its DialogResult. The form is
            // hidden rather than disposed, so GetCircleInputPosition, GetCircleInputRadius and
            // GetCoordInputPosition can still read its values afterwards.
            return ((Form)form).ShowDialog();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static PointXY GetCircleInputPosition(object form)
        {
            return ((CircleCoordInputForm)form).Pos;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLinePoint(object line, int index, PointXY point)
        {
            ((MarkLine)line)[index] = point;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetCircleInputRadius(object form)
        {
            return ((CircleCoordInputForm)form).Radius;
        }

        /// <summary>
        /// Calls the virtual Reset, so a subclass override decides which operation the panel
        /// returns to; the base version sets Select.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResetMarkTool(object form)
        {
            ((MarkToolForm)form).Reset();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAreaPoint(object area, int index, PointXY point)
        {
            ((MarkArea)area)[index] = point;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static PointXY GetMarkPointPosition(object point)
        {
            return ((MarkPoint)point).Position;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static PointXY GetCoordInputPosition(object form)
        {
            return ((CoordInputForm)form).Pos;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int FindLinePointInRect(object line, Rectangle rect, object coordLayer)
        {
            return ((MarkLine)line).FindPointInRect(rect, (CoordinateLayer)coordLayer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int FindAreaPointInRect(object area, Rectangle rect, object coordLayer)
        {
            return ((MarkArea)area).FindPointInRect(rect, (CoordinateLayer)coordLayer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveAreaPoint(object area, int index)
        {
            ((MarkArea)area).RemovePoint(index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SelectMark(object layer, PointXY point)
        {
            return ((MarkLayer)layer).SelectMark(point);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetMarkPointScale(object point)
        {
            return ((MarkPoint)point).Scale;
        }

        /// <summary>
        /// Together with MaxValue this orders two values: for 100 and 60, MinValue gives 60 and
        /// MaxValue gives 100, so MaxValue minus MinValue is 40 whichever argument comes first.
        /// Equal inputs return that value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int MinValue(int first, int second)
        {
            return Math.Min(first, second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int MaxValue(int first, int second)
        {
            return Math.Max(first, second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveAllAreaPoints(object area)
        {
            ((MarkArea)area).RemoveAllPoints();
        }

        /// <summary>
        /// Needs a PointXY[] exactly, such as one from PointListToArray; a List&lt;PointXY&gt;
        /// fails the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddAreaPoints(object area, object points)
        {
            ((MarkArea)area).AddNewPoints((PointXY[])points);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static PointXY ScreenToCoord(object coordLayer, Point point)
        {
            return ((CoordinateLayer)coordLayer).ScreenToCoord(point);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object PointListToArray(object points)
        {
            // A copy: later additions to the list do not reach the array.
            return ((List<PointXY>)points).ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CatchMark(object layer, PointXY point)
        {
            return ((MarkLayer)layer).CatchMark(point);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CatchMarks(object layer, PointXY start, PointXY end)
        {
            return ((MarkLayer)layer).CatchMarks(start, end);
        }

        /// <summary>
        /// Like AddNewMarks, only a Mark[] passes the cast, so a list goes through MarkListToArray
        /// first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DeleteMarks(object manager, object marks)
        {
            return ((MarkManager)manager).DeleteMarks((Mark[])marks);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMarkPointColor(object point)
        {
            return ((MarkPoint)point).MarkColor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkPointColor(object point, int color)
        {
            ((MarkPoint)point).MarkColor = color;
        }

        /// <summary>
        /// MarkType is a uint, so a value held as an int needs an explicit cast before
        /// SetMarkPointType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetMarkPointType(object point)
        {
            return ((MarkPoint)point).MarkType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkPointType(object point, uint type)
        {
            ((MarkPoint)point).MarkType = type;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMarkPointMessage(object point)
        {
            return ((MarkPoint)point).Message;
        }

        /// <summary>
        /// A non-string message throws InvalidCastException at the cast; a null reference passes
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkPointMessage(object point, object message)
        {
            ((MarkPoint)point).Message = (string)message;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkPointScale(object point, double scale)
        {
            ((MarkPoint)point).Scale = scale;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLineShapeType(object line, MarkLineShape shape)
        {
            ((MarkLine)line).ShapeType = shape;
        }

        /// <summary>
        /// The colour is stored as an int; RgbToColor turns it into a Color for drawing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetLineColor(object line)
        {
            return ((MarkLine)line).LineColor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLineColor(object line, int color)
        {
            ((MarkLine)line).LineColor = color;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DashStyle GetLineStyle(object line)
        {
            return ((MarkLine)line).LineStyle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLineStyle(object line, DashStyle style)
        {
            ((MarkLine)line).LineStyle = style;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetLineWidth(object line)
        {
            return ((MarkLine)line).LineWidth;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLineWidth(object line, double width)
        {
            ((MarkLine)line).LineWidth = width;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAreaShapeType(object area, MarkAreaShape shape)
        {
            ((MarkArea)area).ShapeType = shape;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static MarkAreaStyle GetAreaStyle(object area)
        {
            return ((MarkArea)area).AreaStyle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAreaStyle(object area, MarkAreaStyle style)
        {
            ((MarkArea)area).AreaStyle = style;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetAreaFillColor(object area)
        {
            return ((MarkArea)area).ColorArea;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAreaFillColor(object area, int color)
        {
            ((MarkArea)area).ColorArea = color;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetAreaLineColor(object area)
        {
            return ((MarkArea)area).ColorLine;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAreaLineColor(object area, int color)
        {
            ((MarkArea)area).ColorLine = color;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DashStyle GetAreaLineStyle(object area)
        {
            return ((MarkArea)area).LineStyle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAreaLineStyle(object area, DashStyle style)
        {
            ((MarkArea)area).LineStyle = style;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetAreaLineWidth(object area)
        {
            return ((MarkArea)area).LineWidth;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAreaLineWidth(object area, double width)
        {
            ((MarkArea)area).LineWidth = width;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDeleteAllMarkPointText()
        {
            return Resources.StringDeleteAllMarkPoint;
        }
    }
}
