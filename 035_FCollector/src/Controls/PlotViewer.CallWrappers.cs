/*
 * Gives the plot viewer one static entry point per framework operation, such as reading a control
 * property, drawing through GDI+, hooking events or doing trigonometry. Most of them take their
 * operands as object, cast each one to the concrete WinForms, drawing or model type, and forward
 * to a single member. No state is kept and no call order is enforced, apart from the pairs the
 * framework itself requires. A wrong argument type surfaces as an InvalidCastException at the
 * cast, and a null instance surfaces as a NullReferenceException at the member access.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using FCollector.Functions;

namespace FCollector.Controls
{
    public partial class PlotViewer : PictureBox
    {
        /// <summary>
        /// Returns fixed known colors without allocating, so repeated calls are cheap and compare
        /// equal.
        /// </summary>
        internal static Color GetLimeColor()
        {
            return Color.Lime;
        }

        internal static Color GetGreenYellowColor()
        {
            return Color.GreenYellow;
        }

        internal static Color GetYellowColor()
        {
            return Color.Yellow;
        }

        internal static Color GetOrangeRedColor()
        {
            return Color.OrangeRed;
        }

        internal static Color GetRedColor()
        {
            return Color.Red;
        }

        /// <summary>
        /// SetStyle is protected on Control, so only code inside PlotViewer may call it; the cast
        /// requires the argument to be a PlotViewer or a subclass.
        /// </summary>
        internal static void SetControlStyle(object control, ControlStyles style, bool value)
        {
            ((PlotViewer)control).SetStyle(style, value);
        }

        /// <summary>
        /// Registering the component with the container ties its lifetime to the container, whose
        /// disposal can then dispose it.
        /// </summary>
        internal static void AddToContainer(object container, object component)
        {
            ((System.ComponentModel.IContainer)container).Add((System.ComponentModel.IComponent)component);
        }

        internal static object GetControls(object control)
        {
            return ((Control)control).Controls;
        }

        /// <summary>
        /// Adding a control that already belongs to another collection moves it and sets its Parent
        /// to the owner of this collection.
        /// </summary>
        internal static void AddControl(object controls, object control)
        {
            ((Control.ControlCollection)controls).Add((Control)control);
        }

        /// <summary>
        /// Clear drops only the list's references; the bitmaps themselves stay undisposed unless
        /// the caller disposes them first.
        /// </summary>
        internal static void ClearBitmaps(object bitmaps)
        {
            ((List<Bitmap>)bitmaps).Clear();
        }

        internal static object GetExceptionMessage(object exception)
        {
            return ((Exception)exception).Message;
        }

        internal static void WriteConsoleLine(object text)
        {
            Console.WriteLine((string)text);
        }

        internal static int GetControlWidth(object control)
        {
            return ((Control)control).Width;
        }

        internal static int GetControlHeight(object control)
        {
            return ((Control)control).Height;
        }

        /// <summary>
        /// DrawImage with a point honours the image's resolution, so a bitmap whose DPI differs
        /// from the surface is drawn scaled.
        /// </summary>
        internal static void DrawImageAtPoint(object graphics, object image, Point point)
        {
            ((Graphics)graphics).DrawImage((Image)image, point);
        }

        internal static void DrawImageAt(object graphics, object image, int x, int y)
        {
            ((Graphics)graphics).DrawImage((Image)image, x, y);
        }

        internal static object GetBackgroundImage(object control)
        {
            return ((Control)control).BackgroundImage;
        }

        /// <summary>
        /// An image that a control still shows as BackgroundImage must be replaced or detached
        /// before disposal, or later painting fails.
        /// </summary>
        internal static void DisposeImage(object image)
        {
            ((Image)image).Dispose();
        }

        internal static void SetBackgroundImage(object control, object image)
        {
            ((Control)control).BackgroundImage = (Image)image;
        }

        internal static Color GetWhiteColor()
        {
            return Color.White;
        }

        internal static void SetLabelBorderStyle(object label, BorderStyle style)
        {
            ((Label)label).BorderStyle = style;
        }

        internal static void SetAutoSize(object control, bool value)
        {
            ((Control)control).AutoSize = value;
        }

        /// <summary>
        /// Each component must be in 0–255 or FromArgb throws; for example (128, 255, 0, 0) gives
        /// half-transparent red.
        /// </summary>
        internal static Color ColorFromArgb(int alpha, int red, int green, int blue)
        {
            return Color.FromArgb(alpha, red, green, blue);
        }

        internal static void SetForeColor(object control, Color color)
        {
            ((Control)control).ForeColor = color;
        }

        internal static void SetFont(object control, object font)
        {
            ((Control)control).Font = (Font)font;
        }

        internal static void SetParent(object control, object parent)
        {
            ((Control)control).Parent = (Control)parent;
        }

        /// <summary>
        /// Milliseconds since system start as an int, which wraps negative after about 24.9 days;
        /// differences taken by subtraction stay correct across one wrap.
        /// </summary>
        internal static int GetTickCount()
        {
            return Environment.TickCount;
        }

        /// <summary>
        /// Invoking a null delegate throws, so callers must check for subscribers before passing
        /// the handler in.
        /// </summary>
        internal static void InvokeCheckedChanged(object handler, object value)
        {
            ((PlotViewer.CheckedChangedEventHandler)handler).Invoke(value);
        }

        /// <summary>
        /// Location is in the client coordinates of the control that raised the event.
        /// </summary>
        internal static Point GetMouseLocation(object e)
        {
            return ((MouseEventArgs)e).Location;
        }

        internal static object GetHandCursor()
        {
            return Cursors.Hand;
        }

        internal static void SetCursor(object control, object cursor)
        {
            ((Control)control).Cursor = (Cursor)cursor;
        }

        internal static object GetDefaultCursor()
        {
            return Cursors.Default;
        }

        internal static void InvokeMouseDownHandler(object handler, int index)
        {
            ((PlotViewer.MouseDownEventHandle)handler).Invoke(index);
        }

        internal static MouseButtons GetMouseButton(object e)
        {
            return ((MouseEventArgs)e).Button;
        }

        internal static object GetCursor(object control)
        {
            return ((Control)control).Cursor;
        }

        /// <summary>
        /// Casting to Cursor makes == use Cursor's own operator instead of object reference
        /// comparison.
        /// </summary>
        internal static bool CursorsEqual(object first, object second)
        {
            return (Cursor)first == (Cursor)second;
        }

        internal static void SetText(object control, object text)
        {
            ((Control)control).Text = (string)text;
        }

        /// <summary>
        /// Delta is a signed multiple of 120 per wheel notch, positive when the wheel turns away
        /// from the user.
        /// </summary>
        internal static int GetMouseDelta(object e)
        {
            return ((MouseEventArgs)e).Delta;
        }

        internal static void InvokeMouseDoubleClickHandler(object handler)
        {
            ((PlotViewer.MouseDoubleClickEventHandle)handler).Invoke();
        }

        internal static object GetParent(object control)
        {
            return ((Control)control).Parent;
        }

        internal static object GetControlName(object control)
        {
            return ((Control)control).Name;
        }

        /// <summary>
        /// Casting to string makes == compare contents, so two separately built "abc" strings are
        /// equal; with object operands they would compare by reference.
        /// </summary>
        internal static bool StringsEqual(object first, object second)
        {
            return (string)first == (string)second;
        }

        /// <summary>
        /// While Capture is true the control keeps getting mouse messages even when the pointer
        /// leaves it.
        /// </summary>
        internal static void SetCapture(object control, bool value)
        {
            ((Control)control).Capture = value;
        }

        /// <summary>
        /// Clip takes screen coordinates, so client rectangles go through ToScreenRectangle first;
        /// an empty rectangle lifts the restriction.
        /// </summary>
        internal static void SetCursorClip(Rectangle rectangle)
        {
            Cursor.Clip = rectangle;
        }

        internal static Size GetClientSize(object control)
        {
            return ((Control)control).ClientSize;
        }

        internal static Rectangle ToScreenRectangle(object control, Rectangle rectangle)
        {
            return ((Control)control).RectangleToScreen(rectangle);
        }

        /// <summary>
        /// The frame is drawn by inverting screen pixels, so drawing the same rectangle again with
        /// the same style erases it.
        /// </summary>
        internal static void DrawReversibleFrame(Rectangle rectangle, Color backColor, FrameStyle style)
        {
            ControlPaint.DrawReversibleFrame(rectangle, backColor, style);
        }

        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// BeginInit must be matched by EndComponentInit after the component's properties are set.
        /// </summary>
        internal static void BeginComponentInit(object component)
        {
            ((System.ComponentModel.ISupportInitialize)component).BeginInit();
        }

        /// <summary>
        /// Must be paired with ResumeControlLayout; until then, layout logic is deferred.
        /// </summary>
        internal static void SuspendControlLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        internal static Color GetWindowColor()
        {
            return SystemColors.Window;
        }

        internal static void SetBackColor(object control, Color color)
        {
            ((Control)control).BackColor = color;
        }

        internal static void SetMinimumSize(object control, Size size)
        {
            ((Control)control).MinimumSize = size;
        }

        /// <summary>
        /// Sets the component's properties from resource entries keyed by the name, such as
        /// "name.Text".
        /// </summary>
        internal static void ApplyResources(object resources, object component, object name)
        {
            ((System.ComponentModel.ComponentResourceManager)resources).ApplyResources(component, (string)name);
        }

        /// <summary>
        /// Handlers are added with +=, so adding the same handler twice makes it run twice per
        /// event.
        /// </summary>
        internal static void AddClickHandler(object control, object handler)
        {
            ((Control)control).Click += (EventHandler)handler;
        }

        internal static void AddDoubleClickHandler(object control, object handler)
        {
            ((Control)control).DoubleClick += (EventHandler)handler;
        }

        internal static void AddMouseDownHandler(object control, object handler)
        {
            ((Control)control).MouseDown += (MouseEventHandler)handler;
        }

        internal static void AddMouseEnterHandler(object control, object handler)
        {
            ((Control)control).MouseEnter += (EventHandler)handler;
        }

        internal static void AddMouseLeaveHandler(object control, object handler)
        {
            ((Control)control).MouseLeave += (EventHandler)handler;
        }

        internal static void AddMouseMoveHandler(object control, object handler)
        {
            ((Control)control).MouseMove += (MouseEventHandler)handler;
        }

        internal static void AddMouseUpHandler(object control, object handler)
        {
            ((Control)control).MouseUp += (MouseEventHandler)handler;
        }

        internal static void EndComponentInit(object component)
        {
            ((System.ComponentModel.ISupportInitialize)component).EndInit();
        }

        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        internal static bool TypesEqual(Type first, Type second)
        {
            return first == second;
        }

        internal static object GetLineData(object lineData)
        {
            return ((DisplayLineData)lineData).Data;
        }

        internal static double Power(double x, double y)
        {
            return Math.Pow(x, y);
        }

        internal static double SquareRoot(double value)
        {
            return Math.Sqrt(value);
        }

        /// <summary>
        /// Result is in radians within (-π, π]; for example Atan2(1, -1) is 3π/4.
        /// </summary>
        internal static double ArcTangent2(double y, double x)
        {
            return Math.Atan2(y, x);
        }

        /// <summary>
        /// Sine and Cosine take radians, matching the angles from ArcTangent2.
        /// </summary>
        internal static double Sine(double value)
        {
            return Math.Sin(value);
        }

        internal static double Cosine(double value)
        {
            return Math.Cos(value);
        }

        /// <summary>
        /// string.Concat treats a null argument as empty, so ("a", null) gives "a".
        /// </summary>
        internal static object ConcatStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        /// <summary>
        /// Pens.Black is a shared system pen and must never go through DisposePen.
        /// </summary>
        internal static object GetBlackPen()
        {
            return Pens.Black;
        }

        internal static void DrawLine(object graphics, object pen, PointF start, PointF end)
        {
            ((Graphics)graphics).DrawLine((Pen)pen, start, end);
        }

        internal static object GetBlackBrush()
        {
            return Brushes.Black;
        }

        internal static void DrawString(object graphics, object text, object font, object brush, PointF point)
        {
            ((Graphics)graphics).DrawString((string)text, (Font)font, (Brush)brush, point);
        }

        /// <summary>
        /// Assigning Image does not dispose the previous image; the caller owns it.
        /// </summary>
        internal static void SetImage(object pictureBox, object image)
        {
            ((PictureBox)pictureBox).Image = (Image)image;
        }

        internal static int GetDataCount(object dataList)
        {
            return ((List<DisplayBaseData>)dataList).Count;
        }

        /// <summary>
        /// True when called from a thread other than the one that created the control's handle.
        /// </summary>
        internal static bool IsInvokeRequired(object control)
        {
            return ((Control)control).InvokeRequired;
        }

        /// <summary>
        /// BeginInvoke queues the delegate on the control's UI thread and returns at once with an
        /// IAsyncResult, so work after it may run before the delegate.
        /// </summary>
        internal static object BeginInvokeDelegate(object control, object method)
        {
            return ((Control)control).BeginInvoke((Delegate)method);
        }

        internal static object GetImage(object pictureBox)
        {
            return ((PictureBox)pictureBox).Image;
        }

        /// <summary>
        /// Rounds toward positive infinity: 2.1 gives 3, -2.1 gives -2.
        /// </summary>
        internal static double Ceiling(double value)
        {
            return Math.Ceiling(value);
        }

        /// <summary>
        /// ToArray copies the list, so later changes to the list do not affect the returned array.
        /// </summary>
        internal static object PointsToArray(object points)
        {
            return ((List<PointF>)points).ToArray();
        }

        internal static void FillClosedCurve(object graphics, object brush, object points)
        {
            ((Graphics)graphics).FillClosedCurve((Brush)brush, (PointF[])points);
        }

        /// <summary>
        /// DrawLines joins consecutive points and needs at least two of them.
        /// </summary>
        internal static void DrawLines(object graphics, object pen, object points)
        {
            ((Graphics)graphics).DrawLines((Pen)pen, (PointF[])points);
        }

        internal static void DrawRectangle(object graphics, object pen, Rectangle rectangle)
        {
            ((Graphics)graphics).DrawRectangle((Pen)pen, rectangle);
        }

        internal static void ClearDataList(object dataList)
        {
            ((List<DisplayBaseData>)dataList).Clear();
        }

        /// <summary>
        /// Applies to later drawing calls on this Graphics, not to what is already drawn.
        /// </summary>
        internal static void SetSmoothingMode(object graphics, SmoothingMode mode)
        {
            ((Graphics)graphics).SmoothingMode = mode;
        }

        /// <summary>
        /// Dimensions are zero-based: for an int[3,5], dimension 1 gives 5; a dimension past the
        /// array's rank throws.
        /// </summary>
        internal static int GetArrayLength(object array, int dimension)
        {
            return ((Array)array).GetLength(dimension);
        }

        internal static object GetWaterVelsText()
        {
            return FCollector.Properties.Resources.strWaterVels;
        }

        internal static void SetDashStyle(object pen, DashStyle style)
        {
            ((Pen)pen).DashStyle = style;
        }

        internal static void SetStartCap(object pen, LineCap cap)
        {
            ((Pen)pen).StartCap = cap;
        }

        internal static void SetEndCap(object pen, LineCap cap)
        {
            ((Pen)pen).EndCap = cap;
        }

        /// <summary>
        /// Only for pens created by the caller and not for shared pens such as the one from
        /// GetBlackPen.
        /// </summary>
        internal static void DisposePen(object pen)
        {
            ((Pen)pen).Dispose();
        }

        /// <summary>
        /// Takes the bounding box, so a circle centred at (cx, cy) with radius r uses x = cx - r, y
        /// = cy - r and width = height = 2r.
        /// </summary>
        internal static void DrawEllipse(object graphics, object pen, float x, float y, float width, float height)
        {
            ((Graphics)graphics).DrawEllipse((Pen)pen, x, y, width, height);
        }

        /// <summary>
        /// Clear fills the whole drawing surface, ignoring any clip region.
        /// </summary>
        internal static void ClearGraphics(object graphics, Color color)
        {
            ((Graphics)graphics).Clear(color);
        }

        internal static object GetSingleData(object histogramData)
        {
            return ((DisplayHistogramData)histogramData).SingleData;
        }

        internal static float GetCellX(object cell)
        {
            return ((CellInfo)cell).X;
        }

        internal static float GetCellY(object cell)
        {
            return ((CellInfo)cell).Y;
        }

        internal static float GetCellFillData(object cell)
        {
            return ((CellInfo)cell).FillData;
        }

        /// <summary>
        /// The check is delegated entirely to FMath.IsValid.
        /// </summary>
        internal static bool IsValidValue(float value)
        {
            return FMath.IsValid(value);
        }

        /// <summary>
        /// The property name is kept exactly as CellInfo declares it.
        /// </summary>
        internal static void SetCellFillColor(object cell, Color value)
        {
            ((CellInfo)cell).Fillcolor = value;
        }
    }
}
