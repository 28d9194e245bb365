/*
 * These are static forwarding helpers for the form's map, survey-line and drawing code. Each
 * method makes a single call, property read or assignment, first casting any argument typed as
 * object to the concrete type it needs. They cover resource text and images, message boxes,
 * coordinate conversion and unit formatting, edits to point and line lists, the plan-line manager
 * and its drawing forms, GDI and GDI+ drawing, cursor and icon handles, and delegate lists.
 * Nothing is stored here, so every object passed in stays owned by the caller. A wrong argument
 * type shows up as an InvalidCastException at the cast, and NoInlining keeps each helper as its
 * own call frame.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Survey
{
    public partial class BaseForm : DockContent
    {
        /// <summary>
        /// Returns the generated resource string boxed as object, so callers cast it back with
        /// (string); its text comes from the resource manager for the current UI culture.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringTips()
        {
            return global::Survey.Properties.Resources.StringTips;
        }
        /// <summary>
        /// The message and caption are cast to string, so a non-string value throws before any
        /// dialog opens. The call blocks until the box closes and returns the button used, for
        /// example DialogResult.Yes with MessageBoxButtons.YesNo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessageBox(object owner, object message, object caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show((IWin32Window)owner, (string)message, (string)caption, buttons);
        }
        /// <summary>
        /// Passes DeleteAllMark's bool result through unchanged; what true or false means is
        /// decided there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DeleteAllMarks(object manager)
        {
            return ((SurveyLib.MarkManager)manager).DeleteAllMark();
        }
        /// <summary>
        /// x and y are forwarded in this order to BLtoxy; because PointXY is used for both
        /// directions, the caller has to track whether a given PointXY holds BL or grid values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Collector.PointXY ConvertBLToXY(object convert, double x, double y)
        {
            return ((HCollector.FunctionClass.CoordConvert)convert).BLtoxy(x, y);
        }
        /// <summary>
        /// Opposite direction to ConvertBLToXY on the same converter instance; how exact a round
        /// trip through both is depends on that converter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Collector.PointXY ConvertXYToBL(object convert, double x, double y)
        {
            return ((HCollector.FunctionClass.CoordConvert)convert).xyToBL(x, y);
        }
        /// <summary>
        /// Counts the points in one List&lt;PointXY&gt;; passing a list of lines here fails the
        /// cast, and GetLineCount is the helper for that.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetPointCount(object points)
        {
            return ((List<Collector.PointXY>)points).Count;
        }
        /// <summary>
        /// Takes and returns a plain double with no cast; -3.5 becomes 3.5 and NaN stays NaN.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double Abs(double value)
        {
            return System.Math.Abs(value);
        }
        /// <summary>
        /// The mapping comes entirely from the given CoordinateLayer instance, so the same pair can
        /// map differently on another layer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Collector.PointXY CoordToGrid(object layer, double x, double y)
        {
            return ((Collector.CoordinateLayer)layer).CoordToGrid(x, y);
        }
        /// <summary>
        /// Returns radians in [0, π], for example Acos(0.5) ≈ 1.0472 and Acos(-1) = π; an input
        /// even slightly outside [-1, 1], such as 1.0000001, yields NaN instead of throwing, so
        /// clamp computed cosines first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double Acos(double value)
        {
            return System.Math.Acos(value);
        }
        /// <summary>
        /// Counts lines, not points: a list shaped [[a, b], [c]] gives 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetLineCount(object lines)
        {
            return ((List<List<Collector.PointXY>>)lines).Count;
        }
        /// <summary>
        /// Point is a struct, so the caller gets a copy and changing it does not move the viewer's
        /// center.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point GetClientCenter(object viewer)
        {
            return ((ControlLib.LayerViewer)viewer).ClientCenter;
        }
        /// <summary>
        /// Resource text boxed as object, like the other string getters here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringSumDistance()
        {
            return global::Survey.Properties.Resources.StringSumDistance;
        }
        /// <summary>
        /// Hands the raw distance and unit choice to Units.ToFormatDistance; any unit conversion
        /// and rounding happen there, not here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatDistance(double distance, HCollector.DataSturct.DistanceUnits units)
        {
            return HCollector.DataSturct.Units.ToFormatDistance(distance, units);
        }
        /// <summary>
        /// A null argument counts as empty in string.Concat, so ("A", null, "B") gives "AB"; a
        /// non-string argument throws at its cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Concat(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }
        /// <summary>
        /// All arguments except faceName are plain ints forwarded in order, so a swapped pair still
        /// compiles; the order must match WindowsAPI.GDI.CreateFont's parameters exactly, and its
        /// int result is returned unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CreateGdiFont(int height, int width, int escapement, int orientation, int weight, int italic, int underline, int strikeOut, int charSet, int outputPrecision, int clipPrecision, int quality, int pitchAndFamily, object faceName)
        {
            return WindowsAPI.GDI.CreateFont(height, width, escapement, orientation, weight, italic, underline, strikeOut, charSet, outputPrecision, clipPrecision, quality, pitchAndFamily, (string)faceName);
        }
        /// <summary>
        /// The color is a packed int, not a System.Drawing.Color, so callers must build that int
        /// themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CreateGdiSolidBrush(int color)
        {
            return WindowsAPI.GDI.CreateSolidBrush(color);
        }
        /// <summary>
        /// The number comes from StringStream's own byte counting, so it is not simply
        /// string.Length, which counts characters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetByteCount(object text)
        {
            return Collector.StringStream.GetByteCount((string)text);
        }
        /// <summary>
        /// Coordinates go to the device context hdc in left, top, right, bottom order, and the int
        /// result is passed through.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int DrawGdiRectangle(IntPtr hdc, int left, int top, int right, int bottom)
        {
            return WindowsAPI.GDI.Rectangle(hdc, left, top, right, bottom);
        }
        /// <summary>
        /// Uses the same bounding-box order as DrawGdiRectangle, so one computed set of bounds can
        /// feed both calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int DrawGdiEllipse(IntPtr hdc, int left, int top, int right, int bottom)
        {
            return WindowsAPI.GDI.Ellipse(hdc, left, top, right, bottom);
        }
        /// <summary>
        /// Resource text boxed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringStartPos()
        {
            return global::Survey.Properties.Resources.StringStartPos;
        }
        /// <summary>
        /// Returns whatever WindowsAPI.GDI.SetTextColor returns; as with CreateGdiSolidBrush, the
        /// color is a packed int.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int SetGdiTextColor(IntPtr hdc, int color)
        {
            return WindowsAPI.GDI.SetTextColor(hdc, color);
        }
        /// <summary>
        /// Compares the two handle values numerically, so IntPtr.Zero equals IntPtr.Zero; the
        /// comparison says nothing about whether either handle is valid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HandleEquals(IntPtr first, IntPtr second)
        {
            return first == second;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringAzimuth()
        {
            return global::Survey.Properties.Resources.StringAzimuth;
        }
        /// <summary>
        /// Same null and cast rules as the three-part Concat, with one more part.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Concat(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringDistance()
        {
            return global::Survey.Properties.Resources.StringDistance;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringArea()
        {
            return global::Survey.Properties.Resources.StringArea;
        }
        /// <summary>
        /// Hands the raw area and unit choice to Units.ToFormatArea and returns its text boxed as
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatArea(double area, HCollector.DataSturct.AreaUnits units)
        {
            return HCollector.DataSturct.Units.ToFormatArea(area, units);
        }
        /// <summary>
        /// Removes a whole line and shifts later lines down by one, so when removing several, go
        /// from the highest index to the lowest; the index must be in 0..Count-1 (0, 1 or 2 when
        /// Count is 3) or ArgumentOutOfRangeException is thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveLineAt(object lines, int index)
        {
            ((List<List<Collector.PointXY>>)lines).RemoveAt(index);
        }
        /// <summary>
        /// Point equality compares X and Y only, so (3, 4) equals (3, 4) however each value was
        /// built.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool PointEquals(Point first, Point second)
        {
            return first == second;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowLineNum(object layer, bool value)
        {
            ((SurveyLib.PLineLayer)layer).ShowLineNum = value;
        }
        /// <summary>
        /// The manager comes back as object; FindAvailableIndex, AddBaseLine, ReComputeLines,
        /// SavePlanManager and the Remove helpers all cast it to PLManager, so it must be that type
        /// to be used with them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPlanManager(object layer)
        {
            return ((SurveyLib.PLineLayer)layer).PlanManager;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int FindAvailableIndex(object manager)
        {
            return ((SurveyLib.PLManager)manager).FindAvailableIndex();
        }
        /// <summary>
        /// Same null and cast rules as the other Concat overloads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Concat(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }
        /// <summary>
        /// handler must be a PlanDrawForm.LinePointsChangedHandler or the cast throws; subscribing
        /// the same delegate twice makes it run twice for each event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLinePointsChangedHandler(object form, object handler)
        {
            ((Survey.Controls.PlanDrawForm)form).LinePointsChanged += (Survey.Controls.PlanDrawForm.LinePointsChangedHandler)handler;
        }
        /// <summary>
        /// form must be a Form, or null, for the cast to succeed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetChildForm(object container, object form)
        {
            ((Survey.Controls.DrawPLContainer)container).ChildForm = (Form)form;
        }
        /// <summary>
        /// As with the other subscription helpers, every += adds another invocation, so repeated
        /// calls stack the handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLinePointAddHandler(object container, object handler)
        {
            ((Survey.Controls.DrawPLContainer)container).LinePointAdd += (Survey.Controls.DrawPLContainer.LinePointAddHandler)handler;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLinePointsAddCompleteHandler(object container, object handler)
        {
            ((Survey.Controls.DrawPLContainer)container).LinePointsAddComplete += (Survey.Controls.DrawPLContainer.LinePointsAddCompleteHandler)handler;
        }
        /// <summary>
        /// handler must be a FormClosingEventHandler for the cast to succeed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddFormClosingHandler(object form, object handler)
        {
            ((Form)form).FormClosing += (FormClosingEventHandler)handler;
        }
        /// <summary>
        /// StartPosition is read when the form is first shown, so set it before Show or ShowDialog
        /// for it to take effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormStartPosition(object form, FormStartPosition position)
        {
            ((Form)form).StartPosition = position;
        }
        /// <summary>
        /// Passes the base line to the manager's ReComputeLines; the recomputation itself happens
        /// in PLManager.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ReComputeLines(object manager, object baseLine)
        {
            ((SurveyLib.PLManager)manager).ReComputeLines((SurveyLib.BaseLine)baseLine);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddBaseLine(object manager, object baseLine)
        {
            ((SurveyLib.PLManager)manager).Add((SurveyLib.BaseLine)baseLine);
        }
        /// <summary>
        /// Returns PLManager.Save's bool unchanged, so callers can check whether the save
        /// succeeded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool SavePlanManager(object manager)
        {
            return ((SurveyLib.PLManager)manager).Save();
        }
        /// <summary>
        /// The casts choose the overload: this helper calls Remove(BaseLine), while RemoveLine
        /// calls Remove(Line) on the same manager.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveBaseLine(object manager, object baseLine)
        {
            ((SurveyLib.PLManager)manager).Remove((SurveyLib.BaseLine)baseLine);
        }
        /// <summary>
        /// Empties the list in place; Count drops to 0, but it is the same list object, so anything
        /// else holding it sees the change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearPoints(object points)
        {
            ((List<Collector.PointXY>)points).Clear();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SavePlanDrawForm(object form)
        {
            ((Survey.Controls.PlanDrawForm)form).Save();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCurPosition(object container, Collector.PointXY value)
        {
            ((Survey.Controls.DrawPLContainer)container).CurPosition = value;
        }
        /// <summary>
        /// The point is forwarded as a PointXY value; the form's AddPoint decides what happens
        /// next.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPlanPoint(object form, Collector.PointXY point)
        {
            ((Survey.Controls.PlanDrawForm)form).AddPoint(point);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResetDrawPlanLine(object drawPlanLine)
        {
            ((Survey.Controls.DrawPlanLine)drawPlanLine).Reset();
        }
        /// <summary>
        /// points must be a PointXY[] array, so a List&lt;PointXY&gt; fails the cast and needs
        /// ToArray first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddBasePoints(object baseLine, object points)
        {
            ((SurveyLib.BaseLine)baseLine).AddBasePoints((Collector.PointXY[])points);
        }
        /// <summary>
        /// Same array requirement as AddBasePoints; the points go to Line.AddRange.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLinePoints(object line, object points)
        {
            ((SurveyLib.Line)line).AddRange((Collector.PointXY[])points);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLineToBaseLine(object baseLine, object line)
        {
            ((SurveyLib.BaseLine)baseLine).AddLine((SurveyLib.Line)line);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Survey.Controls.LineToolForm.Operation GetCurrentOperation(object form)
        {
            return ((Survey.Controls.LineToolForm)form).CurrentOperation;
        }
        /// <summary>
        /// Calls the Remove(Line) overload, not the base-line one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveLine(object manager, object line)
        {
            ((SurveyLib.PLManager)manager).Remove((SurveyLib.Line)line);
        }
        /// <summary>
        /// Reverses the list in place, so [a, b, c] becomes [c, b, a] and the line's direction
        /// changes for every holder of that list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ReversePoints(object points)
        {
            ((List<Collector.PointXY>)points).Reverse();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLinePoints(object line)
        {
            return ((SurveyLib.Line)line).LinePoints;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLineDisplay(object line, bool value)
        {
            ((SurveyLib.Line)line).IsDisplay = value;
        }
        /// <summary>
        /// handler must be a plain EventHandler for the cast to succeed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddOperationChangedHandler(object form, object handler)
        {
            ((Survey.Controls.LineToolForm)form).OperationChanged += (EventHandler)handler;
        }
        /// <summary>
        /// Control.Focus returns false when the control cannot take focus, for example while it is
        /// hidden or disabled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FocusControl(object control)
        {
            return ((Control)control).Focus();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearLine(object line)
        {
            ((SurveyLib.Line)line).Clear();
        }
        /// <summary>
        /// Alpha is fixed at 255; each component must be in 0..255 or ArgumentException is thrown,
        /// so (255, 0, 0) is opaque red.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color ColorFromRgb(int red, int green, int blue)
        {
            return Color.FromArgb(red, green, blue);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPenStartCap(object pen, System.Drawing.Drawing2D.LineCap cap)
        {
            ((Pen)pen).StartCap = cap;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPenEndCap(object pen, System.Drawing.Drawing2D.LineCap cap)
        {
            ((Pen)pen).EndCap = cap;
        }
        /// <summary>
        /// cap must be a CustomLineCap instance; the pen uses it as its end cap.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPenCustomEndCap(object pen, object cap)
        {
            ((Pen)pen).CustomEndCap = (System.Drawing.Drawing2D.CustomLineCap)cap;
        }
        /// <summary>
        /// points must be a Point[] in integer device coordinates; GDI+ needs at least two points
        /// and throws ArgumentException for fewer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawPolyline(object graphics, object pen, object points)
        {
            ((Graphics)graphics).DrawLines((Pen)pen, (Point[])points);
        }
        /// <summary>
        /// Same index range and shifting as RemoveLineAt, applied to a single point list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemovePointAt(object points, int index)
        {
            ((List<Collector.PointXY>)points).RemoveAt(index);
        }
        /// <summary>
        /// Returns a new delegate with first's invocation list followed by second's; if either is
        /// null the other comes back unchanged, so starting from a null field works.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CombineDelegates(object first, object second)
        {
            return Delegate.Combine((Delegate)first, (Delegate)second);
        }
        /// <summary>
        /// Removes the last occurrence of value's invocation list from source. The result is null
        /// when nothing is left and source itself when value is absent, so it must be stored back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RemoveDelegate(object source, object value)
        {
            return Delegate.Remove((Delegate)source, (Delegate)value);
        }
        /// <summary>
        /// Width in pixels; GetImageHeight gives the other dimension.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetImageWidth(object image)
        {
            return ((Image)image).Width;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetImageHeight(object image)
        {
            return ((Image)image).Height;
        }
        /// <summary>
        /// The Graphics returned must be released with DisposeGraphics; GDI+ throws if the image
        /// has an indexed pixel format.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GraphicsFromImage(object image)
        {
            return Graphics.FromImage((Image)image);
        }
        /// <summary>
        /// Alpha comes first: (128, 255, 0, 0) is half-transparent red.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color ColorFromArgb(int alpha, int red, int green, int blue)
        {
            return Color.FromArgb(alpha, red, green, blue);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearGraphics(object graphics, Color color)
        {
            ((Graphics)graphics).Clear(color);
        }
        /// <summary>
        /// Scales the image to width by height at (x, y), so passing GetImageWidth and
        /// GetImageHeight draws it at its native size.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawImageRect(object graphics, object image, int x, int y, int width, int height)
        {
            ((Graphics)graphics).DrawImage((Image)image, x, y, width, height);
        }
        /// <summary>
        /// The icon handle is a new unmanaged object owned by the caller; disposing the bitmap does
        /// not free it, so call DestroyIconHandle when finished.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr GetBitmapHicon(object bitmap)
        {
            return ((Bitmap)bitmap).GetHicon();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeGraphics(object graphics)
        {
            ((Graphics)graphics).Dispose();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeImage(object image)
        {
            ((Image)image).Dispose();
        }
        /// <summary>
        /// Each read of a generated image resource goes through the resource manager and yields a
        /// new image object, which the caller owns and can release with DisposeImage; the image
        /// getters below behave the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectToolImage()
        {
            return global::Survey.Properties.Resources.SelectTool;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPanImage()
        {
            return global::Survey.Properties.Resources.Pan;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetZoomInImage()
        {
            return global::Survey.Properties.Resources.ZoomIn;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetZoomOutImage()
        {
            return global::Survey.Properties.Resources.ZoomOut;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSearchImage()
        {
            return global::Survey.Properties.Resources.search;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRulerImage()
        {
            return global::Survey.Properties.Resources.ruler1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNoteImage()
        {
            return global::Survey.Properties.Resources.Note;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDrawImage()
        {
            return global::Survey.Properties.Resources.Draw;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAddImage()
        {
            return global::Survey.Properties.Resources.add;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEditImage()
        {
            return global::Survey.Properties.Resources.edit;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDeleteImage()
        {
            return global::Survey.Properties.Resources.delete;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMoveImage()
        {
            return global::Survey.Properties.Resources.Move;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDeleteCursorImage()
        {
            return global::Survey.Properties.Resources.DeleteCursor;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSetCursorImage()
        {
            return global::Survey.Properties.Resources.SetCursor;
        }
        /// <summary>
        /// Returns the shared stock cursor rather than a new object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultCursor()
        {
            return Cursors.Default;
        }
        /// <summary>
        /// The handle belongs to the Cursor object and stops being valid once DisposeCursor
        /// disposes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr GetCursorHandle(object cursor)
        {
            return ((Cursor)cursor).Handle;
        }
        /// <summary>
        /// Frees a handle obtained from GetBitmapHicon; the bool result from APIsUser32.DestroyIcon
        /// is passed through.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DestroyIconHandle(IntPtr handle)
        {
            return System.Runtime.InteropServices.APIs.APIsUser32.DestroyIcon(handle);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeCursor(object cursor)
        {
            ((Cursor)cursor).Dispose();
        }
        /// <summary>
        /// Tooltip text boxed as object; the getters down to GetStringDeletMark all read resource
        /// strings the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringSelectToolTip()
        {
            return global::Survey.Properties.Resources.StringSelectToolTip;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringPanToolTip()
        {
            return global::Survey.Properties.Resources.StringPanToolTip;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringZoomInToolTip()
        {
            return global::Survey.Properties.Resources.StringZoomInToolTip;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringZoomOutToolTip()
        {
            return global::Survey.Properties.Resources.StringZoomOutToolTip;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringSearchToolTip()
        {
            return global::Survey.Properties.Resources.StringSearchToolTip;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringMeasureToolTip()
        {
            return global::Survey.Properties.Resources.StringMeasureToolTip;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringDrawLineTip()
        {
            return global::Survey.Properties.Resources.StringDrawLineTip;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringDrawTip()
        {
            return global::Survey.Properties.Resources.StringDrawTip;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringDrawMarkPointTip()
        {
            return global::Survey.Properties.Resources.StringDrawMarkPointTip;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringEditLineTip()
        {
            return global::Survey.Properties.Resources.StringEditLineTip;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringDeletMark()
        {
            return global::Survey.Properties.Resources.StringDeletMark;
        }
        /// <summary>
        /// Runs the handler synchronously on the current thread; a null handler throws
        /// NullReferenceException at Invoke, and args must be an EventArgs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeEventHandler(object handler, object sender, object args)
        {
            ((EventHandler)handler).Invoke(sender, (EventArgs)args);
        }
        /// <summary>
        /// isLatitude is passed through so ToFormatCoord can treat the same number as a latitude or
        /// a longitude.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatCoord(double value, HCollector.DataSturct.CoordUnits units, bool isLatitude)
        {
            return HCollector.DataSturct.Units.ToFormatCoord(value, units, isLatitude);
        }
        /// <summary>
        /// Site is null for components created at run time, which gives false; only a sited
        /// component whose site reports DesignMode, as in the designer, gives true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDesignMode(object component)
        {
            ISite site = ((Component)component).Site;
            return site != null && site.DesignMode;
        }
        /// <summary>
        /// The client rectangle starts at (0, 0) and excludes borders and scroll bars, so a 300 by
        /// 200 client area gives {0, 0, 300, 200}.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Rectangle GetClientRectangle(object control)
        {
            return ((Control)control).ClientRectangle;
        }
        /// <summary>
        /// Returns the coordinate object's own AzimuthOffset value unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetAzimuthOffset(object coord)
        {
            return ((HCollector.FunctionClass.HiMaxCoord)coord).AzimuthOffset();
        }
    }
}
