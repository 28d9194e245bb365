using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Survey;
using SurveyLib;
using Collector;
using SingleSurveyLib;
using SingleSurvey.DataStruct;
using SingleSurvey.Properties;
using HCollector.Controls;
using HCollector.DataSturct;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        /// <summary>
        /// The argument is cast without a check, so anything other than a SurveyLineLayer throws
        /// InvalidCastException here rather than being ignored. The same rule holds for every
        /// object parameter in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawBufferRecords(object layer)
        {
            ((SurveyLineLayer)layer).DrawBufferRecords();
        }

        /// <summary>
        /// Each helper in this class is marked NoInlining, so it stays a separate call frame and
        /// shows up in stack traces under its own name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type TypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TypesEqual(Type left, Type right)
        {
            // Uses the Type equality operator, so two handles for the same runtime type compare
            // equal. Derived types do not count as equal here.
            return left == right;
        }

        /// <summary>
        /// Each call adds one more subscription. Calling this twice for the same form and handler
        /// makes the handler run twice on every RecordDisplayChanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddRecordDisplayChanged(object form, object handler)
        {
            ((SingleSurvey.Controls.ParamsForm)form).RecordDisplayChanged += (EventHandler)handler;
        }

        /// <summary>
        /// As with the other subscribe helpers, repeated calls stack up duplicate subscriptions on
        /// GridShowChanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddGridShowChanged(object form, object handler)
        {
            ((SingleSurvey.Controls.ParamsForm)form).GridShowChanged += (EventHandler)handler;
        }

        /// <summary>
        /// Repeated calls stack up duplicate subscriptions on NorthChanged, so the display mode
        /// handler would run more than once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddNorthChanged(object form, object handler)
        {
            ((SingleSurvey.Controls.ParamsForm)form).NorthChanged += (EventHandler)handler;
        }

        /// <summary>
        /// Repeated calls stack up duplicate subscriptions on SerialPortChanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddSerialPortChanged(object form, object handler)
        {
            ((SingleSurvey.Controls.ParamsForm)form).SerialPortChanged += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUnlockBoatImage()
        {
            return Resources.UnlockBoat;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUnlockBoatText()
        {
            return Resources.StringUnlockBoat;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLockBoatImage()
        {
            return Resources.LockBoad;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLockBoatText()
        {
            return Resources.StringLockBoat;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNorthUpImage()
        {
            return Resources.NorthUp;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNorthUpText()
        {
            return Resources.StringNorthUp;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHeadUpImage()
        {
            return Resources.HeadUp;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHeadUpText()
        {
            return Resources.StringHeadUp;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCatchPlanLineErrText()
        {
            return Resources.StrCatchPlanLineErr;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLineUpImage()
        {
            return Resources.LineUp;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLineUpText()
        {
            return Resources.StringLineUp;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNorthImage()
        {
            return Resources.North;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStopRecordMsgText()
        {
            return Resources.StringStopRecordMsg;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTipText()
        {
            return Resources.StringTip;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessage(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Shows the box with no owner window, so it is not tied to this form. Use
            // ShowOwnedMessage when it must stay modal over the main window.
            return MessageBox.Show((string)text, (string)caption, buttons, icon);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FlushLineBuffer(object manager)
        {
            ((SingleSurveyLineManager)manager).FlushBuffer();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSurveyImage()
        {
            return Resources.survey;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStartRecordText()
        {
            return Resources.StringStartRecord;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetThemeTextColor(object theme)
        {
            return ((ThemeStyle)theme).Text_forecolor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemForeColor(object item, Color color)
        {
            ((ToolStripItem)item).ForeColor = color;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNoRecordText()
        {
            return Resources.StringNoRecord;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetRedColor()
        {
            return Color.Red;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemBackColor(object item, Color color)
        {
            ((ToolStripItem)item).BackColor = color;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetItemFont(object item)
        {
            return ((ToolStripItem)item).Font;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemFont(object item, object font)
        {
            ((ToolStripItem)item).Font = (Font)font;
        }

        /// <summary>
        /// After disposal the font must no longer be assigned to any ToolStripItem. Swap in the
        /// replacement font with SetItemFont first, then dispose the old one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeFont(object font)
        {
            ((Font)font).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPauseImage()
        {
            return Resources.pause;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStopText()
        {
            return Resources.StrStop;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AddSurveyLine(object manager, object lineName)
        {
            return ((SingleSurveyLineManager)manager).AddSurveyLine((string)lineName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLineSaveErrText()
        {
            return Resources.StringLineSaveErr;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindBaseLineByLineNum(object manager, int lineNum)
        {
            return ((PLManager)manager).FindBaseLineByLineNum(lineNum);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBaseLineLines(object baseLine)
        {
            return ((BaseLine)baseLine).Lines;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStopRecordImage()
        {
            return Resources.StopRecord;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPauseRecordText()
        {
            return Resources.StringPauseRecord;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetLimeColor()
        {
            return Color.Lime;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordingText()
        {
            return Resources.StringRecording;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetContinueImage()
        {
            return Resources._continue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Keys GetKeyCode(object args)
        {
            return ((KeyEventArgs)args).KeyCode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformItemClick(object item)
        {
            ((ToolStripItem)item).PerformClick();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsItemEnabled(object item)
        {
            return ((ToolStripItem)item).Enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSurveyPosition(object info)
        {
            return ((BaseSurveyInfo)info).Position;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetBlueColor()
        {
            return Color.Blue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColorsTemplate(object display)
        {
            return ((SCollector.FunctionClass.RecordDisplay)display).ColorsTemplate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GraphicsFromHdc(IntPtr hdc)
        {
            // The Graphics wraps a device context handle the caller supplies. It must be disposed
            // before that handle is released, or drawing goes to a handle that no longer exists.
            return Graphics.FromHdc(hdc);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSmoothingMode(object graphics, SmoothingMode mode)
        {
            ((Graphics)graphics).SmoothingMode = mode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCompositingQuality(object graphics, CompositingQuality quality)
        {
            ((Graphics)graphics).CompositingQuality = quality;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetShipHeading(object shipLayer)
        {
            return ((ShipLayer)shipLayer).Heading;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double RoundValue(double value)
        {
            // Math.Round with no mode uses round-half-to-even. A heading of 2.5 becomes 2 and 3.5
            // becomes 4, so a .5 value does not always round up.
            return Math.Round(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeYaw(object handler, object data)
        {
            ((SurveyMainForm.YawEventHandler)handler).Invoke((YawData)data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ThemeStyle.ThemeStyleMode GetThemeType(object theme)
        {
            return ((ThemeStyle)theme).Type;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetWhiteColor()
        {
            return Color.White;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Size GetClientSize(object form)
        {
            return ((Form)form).ClientSize;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSurveyHighDepthText()
        {
            return Resources.StrStatusSurveyHighDepth;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetArrayLength(object array, int dimension)
        {
            // Dimension is zero-based. Asking for a dimension the array does not have throws
            // IndexOutOfRangeException; for example, dimension 2 on a two-dimensional array
            // throws.
            return ((Array)array).GetLength(dimension);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSurveyLowDepthText()
        {
            return Resources.StrStatusSurveyLowDepth;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSurveyDoubleDepthText()
        {
            return Resources.StrStatusSurveyDoubleDepth;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGpsStatusText()
        {
            return Resources.StrStatusGPSStatus;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSurveySpeedText()
        {
            return Resources.StrStatusSurveySpeed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatSpeed(double speed, SpeedUnits unit)
        {
            // The formatted text depends on the unit passed in. The same speed value gives
            // different strings for different SpeedUnits.
            return HCollector.DataSturct.Units.ToFormatSpeed(speed, unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateControlGraphics(object control)
        {
            // Every call creates a new Graphics for the control. The caller owns it and must
            // dispose it, or a device context is held for each call.
            return ((Control)control).CreateGraphics();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SizeF MeasureText(object graphics, object text, object font)
        {
            // The measured size depends on the font and on this Graphics. Measuring with a
            // different Graphics or font than the one used for drawing can give a layout that does
            // not fit.
            return ((Graphics)graphics).MeasureString((string)text, (Font)font);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static PointF ToPointF(Point point)
        {
            // Point to PointF is an exact widening conversion. Point (3, 4) becomes (3.0f, 4.0f).
            return (PointF)point;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawText(object graphics, object text, object font, object brush, PointF location)
        {
            ((Graphics)graphics).DrawString((string)text, (Font)font, (Brush)brush, location);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeBrush(object brush)
        {
            ((Brush)brush).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSurveyHighText()
        {
            return Resources.StrStatusSurveyHigh;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSurveyLowText()
        {
            return Resources.StrStatusSurveyLow;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static HCollector.DataSturct.CoordLib GetNavigationCoord(object args)
        {
            return ((Survey.Controls.UserEventArgs)args).NavigationCoord;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetRadius(object args)
        {
            return ((Survey.Controls.UserEventArgs)args).Radius;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetScreenDistance(object layer, PointXY point, double distance)
        {
            return CoordOperation.GetScreenDistance((CoordinateLayer)layer, point, distance);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawNavigationArea(object render, object graphics, NaviInfo naviInfo, Rectangle screenClientRectangle)
        {
            ((NaviRender)render).DrawNavigationLibArea((Graphics)graphics, naviInfo, screenClientRectangle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetInvalidText()
        {
            return Resources.StringInvalid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSingleText()
        {
            return Resources.StringSingle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDgpsText()
        {
            return Resources.StringDGPS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRtkText()
        {
            return Resources.StringRtk;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRtkFloatText()
        {
            return Resources.StringRtkFloat;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetInitText()
        {
            return Resources.StrInit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOnlyImuText()
        {
            return Resources.StrOnlyIMU;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetLightCoralColor()
        {
            return Color.LightCoral;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FillRect(object graphics, object brush, Rectangle rect)
        {
            ((Graphics)graphics).FillRectangle((Brush)brush, rect);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBlackPen()
        {
            // Returns the shared system pen. Callers must not dispose it.
            return Pens.Black;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawRect(object graphics, object pen, Rectangle rect)
        {
            ((Graphics)graphics).DrawRectangle((Pen)pen, rect);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawLineF(object graphics, object pen, PointF start, PointF end)
        {
            ((Graphics)graphics).DrawLine((Pen)pen, start, end);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBlackBrush()
        {
            // Returns the shared system brush. It must not be passed to DisposeBrush.
            return Brushes.Black;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTextLength(object text)
        {
            // A null text throws NullReferenceException rather than returning 0.
            return ((string)text).Length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGrayBrush()
        {
            // Returns the shared system brush. It must not be passed to DisposeBrush.
            return Brushes.Gray;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FillPolygonF(object graphics, object brush, object points)
        {
            ((Graphics)graphics).FillPolygon((Brush)brush, (PointF[])points);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawPolygonF(object graphics, object pen, object points)
        {
            ((Graphics)graphics).DrawPolygon((Pen)pen, (PointF[])points);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOffsetDistText()
        {
            return Resources.StringOffsetDist;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static PointXY ScreenToCoord(object layer, Point point)
        {
            // Converts a screen pixel into map coordinates using the layer's current view. The
            // result changes whenever the view is panned, zoomed or rotated.
            return ((CoordinateLayer)layer).ScreenToCoord(point);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double Cosine(double angle)
        {
            // The angle is in radians. A heading in degrees must be converted first: 90 degrees is
            // π/2, giving a cosine of about 0.
            return Math.Cos(angle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double Sine(double angle)
        {
            // The angle is in radians. Sine of π/2, which is 90 degrees, is 1.
            return Math.Sin(angle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseHeadingChanged(object info)
        {
            ((BaseSurveyInfo)info).OnHeadingChanged();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool WaitForHandle(object handle, int millisecondsTimeout, bool exitContext)
        {
            // Blocks the calling thread for up to the given time and returns false on timeout.
            // Passing -1 waits forever, which would freeze the form if called on the UI thread.
            return ((WaitHandle)handle).WaitOne(millisecondsTimeout, exitContext);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetChartCanShow(object chartLayer, bool canShow)
        {
            ((ChartLayer)chartLayer).CanShow = canShow;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExitSurveyText()
        {
            return Resources.StringExitSurvey;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowOwnedMessage(object owner, object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Passing this form as owner keeps the box modal over it and centred relative to it.
            return MessageBox.Show((IWin32Window)owner, (string)text, (string)caption, buttons, icon);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseForm(object form)
        {
            ((Form)form).Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeDog(object handler, bool sender)
        {
            ((SurveyMainForm.DogEventHandler)handler).Invoke(sender);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSurveyLines(object manager)
        {
            return ((SingleSurveyLineManager)manager).SurveyLines;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlVisible(object control, bool visible)
        {
            ((Control)control).Visible = visible;
        }

#if OTHER_MAP_ENGINE // AddLinesVisibleChanged: uncalled; written against members this build's classes lack
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLinesVisibleChanged(object form, object handler)
        {
            ((SingleSurvey.Controls.SurveyFilesFrm)form).LinesVisibleChanged += (EventHandler)handler;
        }
#endif
    }
}
