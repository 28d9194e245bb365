/*
 * Holds the PlanLine main form's theme-change handlers together with a long run of small static
 * helpers, most of which cast an object argument to one concrete WinForms, chart-layer,
 * drawing-form or list type and make a single member access, event subscription or library call on
 * it. The helpers share no state. Because their arguments arrive as object, a wrong type fails at
 * run time with InvalidCastException, and a null target fails at the member access. Any order of
 * calls comes from the wrapped APIs: enumerators are advanced before Current is read, and GDI
 * objects selected into a device context are selected back out before being deleted. Every method
 * carries NoInlining, so the JIT keeps each one as a separate call.
 */
namespace PlanLine
{
    using Collector;
    using ControlLib;
    using EncViewer;
    using DXFReader;
    using HCollector;
    using HCollector.Controls;
    using HCollector.DataSturct;
    using Survey;
    using Survey.Controls;
    using SurveyLib;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using QUADATIA.CoordLib;
    using PlanLine.FunctionClass;
    using static PlanLine.ObfuscatorRuntime;

    /// <summary>
    /// 平面线窗口
    /// </summary>
    public partial class PlanLineMainForm : BaseForm
    {
        /// <summary>
        /// Passes the form itself to z8GwrVNP15ctJr5cJEM and returns; the method adds no logic of
        /// its own.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Initialize()
        {
            z8GwrVNP15ctJr5cJEM(this);
        }

        /// <summary>
        /// 应用主题
        /// </summary>
        /// <param name="e"></param>
        /// <param name="g"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ThemeChanged(object e, EventArgs g) {
            // The (object, EventArgs) signature matches EventHandler, so this can be attached to
            // an event directly. Unlike ThemeChangedRedraw, it makes no further call after
            // ThemeSet.
            ThemeSet();
        }

        /// <summary>
        /// 应用主题并刷新视图
        /// </summary>
        /// <param name="e"></param>
        /// <param name="g"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ThemeChangedRedraw(object e, EventArgs g)
        {
            // The theme is applied first, and chartLayersViewer is handed to CaQ4ej2kBq5apyLZR0u
            // only after ThemeSet has returned.
            ThemeSet();
            CaQ4ej2kBq5apyLZR0u(chartLayersViewer);
        }

        /// <summary>
        /// The cast requires a ToolStripButton, so other item kinds that have a Checked property of
        /// their own, such as a ToolStripMenuItem, throw InvalidCastException here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonChecked(object e, bool g)
        {
            ((ToolStripButton)e).Checked = g;
        }

        /// <summary>
        /// Items is a ToolStripItemCollection, which derives from ArrangedElementCollection, so the
        /// returned object can go straight into GetArrangedEnumerator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetToolStripItems(object e)
        {
            return ((ToolStrip)e).Items;
        }

        /// <summary>
        /// The enumerator comes back as object and is used through EnumeratorMoveNext and
        /// GetEnumeratorCurrent, which cast it to the non-generic IEnumerator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetArrangedEnumerator(object e)
        {
            return ((System.Windows.Forms.Layout.ArrangedElementCollection)e).GetEnumerator();
        }

        /// <summary>
        /// Under the IEnumerator contract, Current is defined only after MoveNext has returned
        /// true. Reading it before the first MoveNext, or after MoveNext has returned false, may
        /// throw InvalidOperationException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorCurrent(object e)
        {
            return ((System.Collections.IEnumerator)e).Current;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetItemWidth(object e)
        {
            return ((ToolStripItem)e).Width;
        }

        /// <summary>
        /// Returns false once the enumerator has moved past the last element. On an empty
        /// collection it returns false on the very first call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool EnumeratorMoveNext(object e)
        {
            return ((System.Collections.IEnumerator)e).MoveNext();
        }

        /// <summary>
        /// The cast to IDisposable throws InvalidCastException for any object that does not
        /// implement that interface. It does not silently skip such objects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object e)
        {
            ((IDisposable)e).Dispose();
        }

        /// <summary>
        /// Left, like Bottom below, is measured in the parent's client coordinates, not the
        /// screen's.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetControlLeft(object e)
        {
            return ((Control)e).Left;
        }

        /// <summary>
        /// Bottom equals Top plus Height, so a control at Top 5 with Height 20 gives 25. A point
        /// built as (Left, Bottom), for example (40, 25), is still in the parent's client space.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetControlBottom(object e)
        {
            return ((Control)e).Bottom;
        }

        /// <summary>
        /// PointToScreen adds the screen position of this control's client-area origin. With that
        /// origin at (300, 200), the client point (40, 25) becomes (340, 225). A point taken from a
        /// child's Left and Bottom must therefore go through the parent here, not through the
        /// child.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Point ControlPointToScreen(object e, Point g)
        {
            return ((Control)e).PointToScreen(g);
        }

        /// <summary>
        /// ToolStripDropDown.Show(Point) takes screen coordinates. A client-space point passed
        /// unconverted places the drop-down relative to the desktop's top-left corner instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ShowDropDown(object e, Point g)
        {
            ((ToolStripDropDown)e).Show(g);
        }

        /// <summary>
        /// Tag is a free object slot. This returns whatever SetItemTag last stored there, or null
        /// if nothing was stored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItemTag(object e)
        {
            return ((ToolStripItem)e).Tag;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemTag(object e, object g)
        {
            ((ToolStripItem)e).Tag = g;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItemImage(object e)
        {
            return ((ToolStripItem)e).Image;
        }

        /// <summary>
        /// The Image cast lets null through, which clears the image, while any non-Image object
        /// throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemImage(object e, object g)
        {
            ((ToolStripItem)e).Image = (Image)g;
        }

        /// <summary>
        /// The text comes back boxed as object. SetItemText casts it back to string, so null is
        /// accepted, but a non-string value throws rather than being converted with ToString.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItemText(object e)
        {
            return ((ToolStripItem)e).Text;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemText(object e, object g)
        {
            ((ToolStripItem)e).Text = (string)g;
        }

        /// <summary>
        /// Returns the bool from CloseCurrentToolForm unchanged; what true or false signals is
        /// decided by that method. The argument must be a PlanLineMainForm.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool CloseToolForm(object e)
        {
            return ((PlanLineMainForm)e).CloseCurrentToolForm();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Collector.Operation GetCurrentOperation(object e)
        {
            return ((LayerViewer)e).CurrentOperation;
        }

        /// <summary>
        /// Replaces the viewer's CurrentOperation with g. GetCurrentOperation reads the same
        /// property back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCurrentOperation(object e, Collector.Operation g)
        {
            ((LayerViewer)e).CurrentOperation = g;
        }

        /// <summary>
        /// The operation parameter is already typed as DrawLineOperation, so only the factory is
        /// cast at run time. The new base line is returned as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CreateBaseLineFrom(object e, DrawLineOperation LineOperation)
        {
            return ((BaseLineFactory)e).CreateBaseLine(LineOperation);
        }

        /// <summary>
        /// PlanManager is read from a PLineLayer and returned as object. FindAvailableIndexOf then
        /// casts its argument to PLManager and throws InvalidCastException for anything else.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPlanManager(object e)
        {
            return ((PLineLayer)e).PlanManager;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int FindAvailableIndexOf(object e)
        {
            return ((PLManager)e).FindAvailableIndex();
        }

        /// <summary>
        /// string.Concat treats a null argument as empty, so (null, "A") gives "A" and (null, null)
        /// gives an empty string. A non-string argument throws at the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object e, object g)
        {
            return string.Concat((string)e, (string)g);
        }

        /// <summary>
        /// Asks the BaseLine for its line form and returns it as object. SetChildForm, SetFormOwner
        /// and ShowControl accept that result only if it is a Form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CreateLineFormOf(object e)
        {
            return ((BaseLine)e).CreateLineForm();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoSize(object e, bool g)
        {
            ((Control)e).AutoSize = g;
        }

        /// <summary>
        /// Each subscription helper uses +=, so adding the same handler twice makes it run twice
        /// per event. The cast needs the exact delegate type: a delegate of another type with a
        /// matching signature still throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddLinePointsChanged(object e, object g)
        {
            ((PlanDrawForm)e).LinePointsChanged += (PlanDrawForm.LinePointsChangedHandler)g;
        }

        /// <summary>
        /// FormClosed fires after the form has closed. FormClosing, subscribed through
        /// AddFormClosing, fires before that, and its handler can set Cancel to keep the form open.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddFormClosed(object e, object g)
        {
            ((Form)e).FormClosed += (FormClosedEventHandler)g;
        }

        /// <summary>
        /// The form must be a Form, or null, to pass the cast. The DrawPLContainer stores it as its
        /// ChildForm.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetChildForm(object e, object g)
        {
            ((DrawPLContainer)e).ChildForm = (Form)g;
        }

        /// <summary>
        /// The point-add handler and the completion handler are separate events on DrawPLContainer,
        /// each with its own delegate type, so each needs its own subscription call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddLinePointAdd(object e, object g)
        {
            ((DrawPLContainer)e).LinePointAdd += (DrawPLContainer.LinePointAddHandler)g;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddLinePointsAddComplete(object e, object g)
        {
            ((DrawPLContainer)e).LinePointsAddComplete += (DrawPLContainer.LinePointsAddCompleteHandler)g;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddFormClosing(object e, object g)
        {
            ((Form)e).FormClosing += (FormClosingEventHandler)g;
        }

        /// <summary>
        /// An owned form stays in front of its owner and is minimized and closed along with it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormOwner(object e, object g)
        {
            ((Form)e).Owner = (Form)g;
        }

        /// <summary>
        /// Show only makes the control visible. For a Form it returns immediately without waiting,
        /// unlike ShowDialog.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ShowControl(object e)
        {
            ((Control)e).Show();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCursorLayer(object e)
        {
            return ((LayerViewer)e).CursorLayer;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvalidateLayer(object e)
        {
            ((ChartLayer)e).Invalidate();
        }

        /// <summary>
        /// LayerDC is an IntPtr device-context handle. It is the same handle type that the GDI
        /// helpers and the DrawFocusedPointOn, DrawCatchPointOn and DrawAssistElementOn helpers
        /// take.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static IntPtr GetLayerDC(object e)
        {
            return ((ChartLayer)e).LayerDC;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCoordinateLayer(object e)
        {
            return ((LayerViewer)e).CoordinateLayer;
        }

        /// <summary>
        /// Converts a PointXY through the CoordinateLayer into an integer screen Point.
        /// DrawFocusedPointOn and DrawCatchPointOn take a Point of that kind.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Point CoordToScreenPoint(object e, PointXY g)
        {
            return ((CoordinateLayer)e).CoordToScreen(g);
        }

        /// <summary>
        /// e must be the PlanLineMainForm itself, because the drawing is done by its instance
        /// method DrawFocusedPoint, not by a viewer or layer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DrawFocusedPointOn(object e, IntPtr g, Point m)
        {
            ((PlanLineMainForm)e).DrawFocusedPoint(g, m);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RefreshViewer(object e)
        {
            ((LayerViewer)e).Refresh();
        }

        /// <summary>
        /// Clear empties the list but keeps its Capacity. After this call GetPointCount returns 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearPointList(object e)
        {
            ((List<PointXY>)e).Clear();
        }

        /// <summary>
        /// ClientRectangle always starts at (0, 0) and spans the viewer's client area, so its Width
        /// and Height are the drawable size in pixels.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Rectangle GetClientRectangle(object e)
        {
            return ((LayerViewer)e).ClientRectangle;
        }

        /// <summary>
        /// Math.Abs(int.MinValue) throws OverflowException, because +2147483648 does not fit in an
        /// int. Every other value returns its magnitude, for example -7 gives 7.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int AbsValue(int e)
        {
            return Math.Abs(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetPointCount(object e)
        {
            return ((List<PointXY>)e).Count;
        }

        /// <summary>
        /// Returns LayerViewer.RemoveLayer's bool. Disposing the layer is a separate call through
        /// DisposeLayer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool RemoveViewerLayer(object e, object g)
        {
            return ((LayerViewer)e).RemoveLayer((ChartLayer)g);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeLayer(object e)
        {
            ((ChartLayer)e).Dispose();
        }

        /// <summary>
        /// Creates a layer from the viewer and returns it as object. AddRedrawEvent and
        /// AddViewerLayer each cast it back to ChartLayer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CreateCompatibleLayerOf(object e)
        {
            return ((LayerViewer)e).CreateCompatibleLayer();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddRedrawEvent(object e, object g)
        {
            ((ChartLayer)e).RedrawEvent += (EventHandler)g;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AddViewerLayer(object e, object g)
        {
            return ((LayerViewer)e).AddLayer((ChartLayer)g);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearLayer(object e)
        {
            ((ChartLayer)e).Clear();
        }

        /// <summary>
        /// Calls Save on the PlanDrawForm. The argument must be that form type, not a
        /// DrawPLContainer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SavePlanDrawForm(object e)
        {
            ((PlanDrawForm)e).Save();
        }

        /// <summary>
        /// Sets the layer's IsNull flag to whatever bool is passed; this helper does no checks of
        /// its own.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLayerIsNull(object e, bool g)
        {
            ((ChartLayer)e).IsNull = g;
        }

        /// <summary>
        /// Forwards the bytes in the given order to WindowsAPI.GDI.RGB. A Win32 COLORREF keeps red
        /// in the low byte, then green, then blue, so (255, 128, 0) is 0x000080FF.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int MakeRgb(byte e, byte g, byte m)
        {
            return WindowsAPI.GDI.RGB(e, g, m);
        }

        /// <summary>
        /// Win32 CreatePen takes style, width and colour in that order. A pen or brush created this
        /// way has to reach DeleteGdiObject eventually, or its GDI handle stays allocated.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int CreateGdiPen(int e, int g, int m)
        {
            return WindowsAPI.GDI.CreatePen(e, g, m);
        }

        /// <summary>
        /// SelectObject returns the previously selected object of the same kind. In GDI, that old
        /// object should be selected back in before the new one is passed to DeleteGdiObject,
        /// because an object still selected into a DC should not be deleted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int SelectGdiObject(IntPtr e, int g)
        {
            return WindowsAPI.GDI.SelectObject(e, g);
        }

        /// <summary>
        /// Returns the previous background mode, which can be passed back later to restore the DC's
        /// state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int SetGdiBkMode(IntPtr e, int g)
        {
            return WindowsAPI.GDI.SetBkMode(e, g);
        }

        /// <summary>
        /// MoveTo sets the current position without drawing. LineTo draws from that position to the
        /// given point and moves the position there. So MoveTo(0,0), LineTo(10,0), LineTo(10,10)
        /// draws an L shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GdiMoveTo(IntPtr e, int g, int m)
        {
            return WindowsAPI.GDI.MoveTo(e, g, m);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GdiLineTo(IntPtr e, int g, int m)
        {
            return WindowsAPI.GDI.LineTo(e, g, m);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int DeleteGdiObject(int e)
        {
            return WindowsAPI.GDI.DeleteObject(e);
        }

        /// <summary>
        /// Takes a COLORREF such as MakeRgb returns. The brush fills shapes like GdiRectangle once
        /// it is selected into the DC.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int CreateGdiSolidBrush(int e)
        {
            return WindowsAPI.GDI.CreateSolidBrush(e);
        }

        /// <summary>
        /// Win32 Rectangle takes left, top, right and bottom. It outlines with the selected pen and
        /// fills with the selected brush, and it neither uses nor moves the current position that
        /// GdiMoveTo sets.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GdiRectangle(IntPtr e, int g, int m, int o, int al)
        {
            return WindowsAPI.GDI.Rectangle(e, g, m, o, al);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCurPosition(object e, PointXY g)
        {
            ((DrawPLContainer)e).CurPosition = g;
        }

        /// <summary>
        /// Calls the viewer's UpdateCursorLayerToScreen; DrawCatchPointOn and DrawAssistElementOn
        /// below draw into a DC handle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void UpdateCursorLayer(object e)
        {
            ((LayerViewer)e).UpdateCursorLayerToScreen();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DrawCatchPointOn(object e, IntPtr g, Point m)
        {
            ((PlanLineMainForm)e).DrawCatchPoint(g, m);
        }

        /// <summary>
        /// DrawAsisitElement takes two PointXY values rather than one screen Point, unlike the
        /// focused-point and catch-point helpers. The method name is used exactly as the form
        /// declares it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DrawAssistElementOn(object e, IntPtr g, PointXY m, PointXY o)
        {
            ((PlanLineMainForm)e).DrawAsisitElement(g, m, o);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetIsDrawFromLine(object e)
        {
            return ((PlanDrawForm)e).IsDrawFromLine;
        }

        /// <summary>
        /// The cast requires a BaseLine, so the object returned by CreateBaseLineFrom can be passed
        /// here only if it is one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddBaseLineTo(object e, object g)
        {
            ((PlanDrawForm)e).AddBaseLine((BaseLine)g);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddPointTo(object e, PointXY g)
        {
            ((PlanDrawForm)e).AddPoint(g);
        }

        /// <summary>
        /// Math.Sqrt returns NaN for a negative input rather than throwing. For example, the root
        /// of 3*3 + 4*4 is 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double SquareRoot(double e)
        {
            return Math.Sqrt(e);
        }

        /// <summary>
        /// Delegate.Combine with a null first argument returns the second one unchanged. The result
        /// is object and must be cast back to the event's delegate type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CombineDelegates(object e, object g)
        {
            return Delegate.Combine((Delegate)e, (Delegate)g);
        }

        /// <summary>
        /// Delegate.Remove removes the last matching occurrence from the invocation list and
        /// returns null once nothing is left.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object RemoveDelegate(object e, object g)
        {
            return Delegate.Remove((Delegate)e, (Delegate)g);
        }

        /// <summary>
        /// The generated Resources accessor looks up StrPlanWindow through its ResourceManager
        /// using the current UI culture.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPlanWindowText()
        {
            return Properties.Resources.StrPlanWindow;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlText(object e, object g)
        {
            ((Control)e).Text = (string)g;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetLayerCanShow(object e)
        {
            return ((ChartLayer)e).CanShow;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ThemeStyle.ThemeStyleMode GetThemeType(object e)
        {
            return ((ThemeStyle)e).Type;
        }

        /// <summary>
        /// The cast target here is ChartViewer, a different type from the LayerViewer used by
        /// SetViewerBackgroundColor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetColorDisplayMode(object e, ColorMode g)
        {
            ((ChartViewer)e).MapColor = g;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Color GetViewerThemeColor(object e)
        {
            return ((ThemeStyle)e).ChartlayerviewrColor;
        }

        /// <summary>
        /// BackgroudColor is the viewer's property name exactly as it is declared;
        /// GetViewerThemeColor supplies the ChartlayerviewrColor value for it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetViewerBackgroundColor(object e, Color g)
        {
            ((LayerViewer)e).BackgroudColor = g;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Color GetThemeTextForeColor(object e)
        {
            return ((ThemeStyle)e).Text_forecolor;
        }

        /// <summary>
        /// Sets the colour on one ToolStripItem; each item of a strip needs its own call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemForeColor(object e, Color g)
        {
            ((ToolStripItem)e).ForeColor = g;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Color GetThemeButtonBackColor(object e)
        {
            return ((ThemeStyle)e).Button_backcolor;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemBackColor(object e, Color g)
        {
            ((ToolStripItem)e).BackColor = g;
        }

        /// <summary>
        /// Colours only the strip's own background. Items keep any BackColor set on them through
        /// SetItemBackColor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripBackColor(object e, Color g)
        {
            ((ToolStrip)e).BackColor = g;
        }

        /// <summary>
        /// Controls holds only direct children, so reaching nested controls means walking each
        /// child's own Controls in turn.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControlsOf(object e)
        {
            return ((Control)e).Controls;
        }

        /// <summary>
        /// ForeColor is ambient in WinForms: a child that never set its own ForeColor shows its
        /// parent's, so setting it on a container also recolours such children.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlForeColor(object e, Color g)
        {
            ((Control)e).ForeColor = g;
        }
    }
}
