/*
 * These are the one-line static helpers of XPPanel. Each takes its operands typed as object or as
 * a plain value, casts them to one Windows Forms, GDI+ or panel type, and forwards to a single
 * member: a property get or set, a draw call, a dispose, a delegate combine or an event raise.
 * None keeps state of its own; a few hand back static fields of the class or system colors and
 * cursors. The compiler does not check the casts, so an argument of the wrong type throws
 * InvalidCastException at run time, and a null target throws as soon as its member is reached. The
 * file also declares the event-args type that names which panel property changed.
 */
namespace UIComponents
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Drawing.Text;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;

    public partial class XPPanel : System.Windows.Forms.Panel
    {
        /// <summary>
        /// NoInlining, which every member here carries, stops the JIT from inlining the method, so
        /// each wrapper stays a real call with its own frame. The cast is to Panel rather than
        /// Control because BorderStyle is declared on Panel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPanelBorderStyle(object e, BorderStyle g)
        {
            ((System.Windows.Forms.Panel)e).BorderStyle = g;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetBackColor(object e)
        {
            // BackColor is an ambient property, so when the control has none of its own this
            // returns the parent's color.
            return ((Control)e).BackColor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ColorsEqual(Color e, Color g)
        {
            // Color's == compares the ARGB value and also the known-color and name state, so
            // Color.Red == Color.FromArgb(255, 255, 0, 0) is false even though both are opaque
            // red.
            return e == g;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBackColor(object e, Color g)
        {
            ((Control)e).BackColor = g;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetForeColor(object e)
        {
            return ((Control)e).ForeColor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetForeColor(object e, Color g)
        {
            ((Control)e).ForeColor = g;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetEnabled(object e)
        {
            // Enabled is false when the control itself or any of its parents is disabled.
            return ((Control)e).Enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetGradientStart(object e)
        {
            return ((GradientColor)e).Start;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetGradientEnd(object e)
        {
            return ((GradientColor)e).End;
        }

        /// <summary>
        /// The byte parameter limits the alpha to 0 through 255, so no range check is needed here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAlpha(object e, byte value)
        {
            ((ExtendedColor)e).Alpha = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color ToColor(object e)
        {
            // The cast from ExtendedColor to the Color struct goes through an explicit conversion
            // declared for ExtendedColor.
            return (Color)((ExtendedColor)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLinearColors(object e)
        {
            // LinearColors is a two-element array holding the brush's start and end colors.
            return ((LinearGradientBrush)e).LinearColors;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBlendColors(object e, object g)
        {
            ((ColorBlend)e).Colors = (Color[])g;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBlendPositions(object e, object g)
        {
            ((ColorBlend)e).Positions = (float[])g;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetInterpolationColors(object e, object g)
        {
            ((LinearGradientBrush)e).InterpolationColors = (ColorBlend)g;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double Abs(double e)
        {
            return Math.Abs(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeBrush(object e)
        {
            ((Brush)e).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposePen(object e)
        {
            ((Pen)e).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RectangleF ToRectangleF(Rectangle e)
        {
            // Every Rectangle field converts implicitly to float. Ints above 2^24 lose precision,
            // so 16777217 becomes 16777216.
            return (RectangleF)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateRoundedPath(RectangleF rect, int cornerRadius, int margin, CornerType corners)
        {
            // The path comes back boxed as object. DisposePath casts such a value back to
            // GraphicsPath to release it.
            return RoundedRect.CreatePath(rect, cornerRadius, margin, corners);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposePath(object e)
        {
            ((GraphicsPath)e).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFont(object e)
        {
            // Font is ambient too, so an unset font is taken from the parent.
            return ((Control)e).Font;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetForeground(object e)
        {
            return ((ColorPair)e).Foreground;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTrimming(object e, StringTrimming g)
        {
            ((StringFormat)e).Trimming = g;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAlignment(object e, StringAlignment g)
        {
            ((StringFormat)e).Alignment = g;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLineAlignment(object e, StringAlignment g)
        {
            ((StringFormat)e).LineAlignment = g;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CombineDelegates(object e, object g)
        {
            // Delegate.Combine treats a null side as empty, so combining null with handler h
            // returns h itself. This lets an event field start out null.
            return Delegate.Combine((Delegate)e, (Delegate)g);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RemoveDelegate(object e, object g)
        {
            // Remove takes out the last occurrence of g's invocation list. Removing the only
            // handler returns null, so the event field goes back to empty.
            return Delegate.Remove((Delegate)e, (Delegate)g);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeEventHandler(object e, object g, object m)
        {
            ((EventHandler)e).Invoke(g, (EventArgs)m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvalidateControl(object e)
        {
            ((Control)e).Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokePanelPropertyChange(object e, object g, object m)
        {
            ((PanelPropertyChangeHandler)e).Invoke((XPPanel)g, (XPPanelPropertyChangeEventArgs)m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPressedImage(object e)
        {
            return ((StateImageItems)e).PressedImage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHighlightImage(object e)
        {
            return ((StateImageItems)e).HighlightImage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDisabledImage(object e)
        {
            return ((StateImageItems)e).DisabledImage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNormalImage(object e)
        {
            return ((StateImageItems)e).NormalImage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExpandGlyphs()
        {
            return XPStyleExpandGlyphs;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCollapseGlyphs()
        {
            return XPStyleCollapseGlyphs;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaisePanelCollapsing(object e)
        {
            ((XPPanel)e).OnPanelCollapsing();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaisePanelExpanding(object e)
        {
            ((XPPanel)e).OnPanelExpanding();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SizeF MeasureText(object e, object g, object m, int o, object p)
        {
            // The int o is the maximum layout width. The text wraps at that width, and the
            // returned SizeF's height is the space it needs, given the format's wrapping and
            // trimming.
            return ((Graphics)e).MeasureString((string)g, (Font)m, o, (StringFormat)p);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Size GetImageSetSize(object e)
        {
            return ((ImageSet)e).Size;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int Min(int e, int g)
        {
            // Min and Max pass straight through to Math, so equal inputs simply return that value.
            return Math.Min(e, g);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetWidth(object e)
        {
            return ((Control)e).Width;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int Max(int e, int g)
        {
            return Math.Max(e, g);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSmoothingMode(object e, SmoothingMode g)
        {
            ((Graphics)e).SmoothingMode = g;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FillPath(object e, object g, object m)
        {
            ((Graphics)e).FillPath((Brush)g, (GraphicsPath)m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawLine(object e, object g, int m, int o, int p, int x)
        {
            ((Graphics)e).DrawLine((Pen)g, m, o, p, x);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetImageWidth(object e)
        {
            return ((Image)e).Width;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetImageHeight(object e)
        {
            return ((Image)e).Height;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGrayScaleAttributes()
        {
            return GrayScaleAttributes;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawImage(object e, object g, Rectangle m, int o, int p, int x, int y, GraphicsUnit ag, object ah)
        {
            ((Graphics)e).DrawImage((Image)g, m, o, p, x, y, ag, (ImageAttributes)ah);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTextRenderingHint(object e, TextRenderingHint g)
        {
            ((Graphics)e).TextRenderingHint = g;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetText(object e)
        {
            return ((Control)e).Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawText(object e, object g, object m, object o, RectangleF p, object x)
        {
            ((Graphics)e).DrawString((string)g, (Font)m, (Brush)o, p, (StringFormat)x);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetGrayTextColor()
        {
            return SystemColors.GrayText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawTextDisabled(object e, object g, object m, Color o, RectangleF p, object x)
        {
            // DrawStringDisabled draws the text in an etched, disabled style derived from color o,
            // in place of a brush.
            ControlPaint.DrawStringDisabled((Graphics)e, (string)g, (Font)m, o, p, (StringFormat)x);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsTransparent(object e)
        {
            return ((BaseColorCollection)e).IsTransparent;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FillRectangle(object e, object g, Rectangle m)
        {
            ((Graphics)e).FillRectangle((Brush)g, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGraphics(object e)
        {
            // This Graphics belongs to a single Paint call and is disposed after it, so it must
            // not be kept past the handler.
            return ((PaintEventArgs)e).Graphics;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMouseY(object e)
        {
            // Y is measured from the top of the control's client area, not the screen.
            return ((MouseEventArgs)e).Y;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHandCursor()
        {
            return Cursors.Hand;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCursor(object e, object g)
        {
            ((Control)e).Cursor = (Cursor)g;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvalidateRectangle(object e, Rectangle g)
        {
            ((Control)e).Invalidate(g);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultCursor()
        {
            return Cursors.Default;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static MouseButtons GetMouseButton(object e)
        {
            return ((MouseEventArgs)e).Button;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void TogglePanel(object e)
        {
            ((XPPanel)e).TogglePanelState();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTimerEnabled(object e, bool g)
        {
            ((Timer)e).Enabled = g;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color ColorFromAlpha(int e, Color g)
        {
            // Color.FromArgb(alpha, baseColor) keeps the RGB of g and replaces its alpha. For
            // example, 128 with Color.Red gives half-transparent red, while an alpha outside 0
            // through 255 throws ArgumentException.
            return Color.FromArgb(e, g);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTimerInterval(object e)
        {
            // The Interval is in milliseconds between Tick events.
            return ((Timer)e).Interval;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGradientStart(object e, Color value)
        {
            ((GradientColor)e).Start = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGradientEnd(object e, Color value)
        {
            ((GradientColor)e).End = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearTable(object e)
        {
            ((Hashtable)e).Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls(object e)
        {
            // Controls is a ControlCollection. It derives from ArrangedElementCollection, which
            // makes the cast in GetControlsEnumerator succeed.
            return ((Control)e).Controls;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlsEnumerator(object e)
        {
            return ((System.Windows.Forms.Layout.ArrangedElementCollection)e).GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrent(object e)
        {
            // Current is valid only after MoveNext has returned true. Changing the collection
            // while enumerating makes the next MoveNext throw InvalidOperationException.
            return ((IEnumerator)e).Current;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetVisible(object e)
        {
            return ((Control)e).Visible;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTableItem(object e, object g, object m)
        {
            ((Hashtable)e)[g] = m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveNext(object e)
        {
            return ((IEnumerator)e).MoveNext();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableKeys(object e)
        {
            return ((Hashtable)e).Keys;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetKeysEnumerator(object e)
        {
            return ((IEnumerable)e).GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableItem(object e, object g)
        {
            // A missing key yields null rather than an exception, so a null result cannot tell an
            // absent key from a stored null.
            return ((Hashtable)e)[g];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetBottom(object e)
        {
            // Bottom is Top plus Height in the parent's client coordinates.
            return ((Control)e).Bottom;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVisible(object e, bool g)
        {
            ((Control)e).Visible = g;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetControlBackColor(object e)
        {
            return ((Control)e).BackColor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetControlForeColor(object e)
        {
            return ((Control)e).ForeColor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetWhite()
        {
            return Color.White;
        }
    }

    /// <summary>
    /// Carries which XPPanel property changed to PanelPropertyChangeHandler subscribers; the value
    /// is fixed at construction.
    /// </summary>
    public class XPPanelPropertyChangeEventArgs : System.EventArgs
    {
        /// <summary>
        /// Readonly, so once the constructor assigns it the reported property cannot change while
        /// handlers run.
        /// </summary>
        private readonly XPPanelProperties xpPanelProperty;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public XPPanelPropertyChangeEventArgs(XPPanelProperties property)
        {
            this.xpPanelProperty = property;
        }

        public XPPanelProperties XPPanelProperty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.xpPanelProperty;
            }
        }
    }
}
