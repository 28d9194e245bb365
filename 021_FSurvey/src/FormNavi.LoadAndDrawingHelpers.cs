/*
 * Sets up the navigation form's chart view. On load it adds the map, ship and grid layers to one
 * layer viewer, hooks redraw and plan-line events, and flies the view to a point near the current
 * projection's central meridian. InitializeNavi decides, through three calls, whether a handler
 * that starts the one-second transport timer gets attached. The rest is a set of static helpers
 * that take object arguments, cast them to a concrete WinForms, chart-layer or plan-line type, and
 * forward one property access, method call or GDI call. None of them checks types, so a wrong
 * argument fails with InvalidCastException at the cast.
 */
using Collector;
using SurveyLib;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FSurvey
{
    public partial class FormNavi : Survey.BaseForm
    {
        #region 函数

        /// <summary>
        /// Hands the form to gbGyrCYaxUZtw2luDaC first. Then, only when HOyJYFpfG3avwN9KxHr(this)
        /// returns true, passes xfQmO2YBlinUQMAZtwv the form and a handler bound to
        /// StartTransportTimer, so the timer starts only through whatever that call attaches it to.
        /// </summary>
        private void InitializeNavi()
        {
            gbGyrCYaxUZtw2luDaC(this);
            if (HOyJYFpfG3avwN9KxHr(this))
                xfQmO2YBlinUQMAZtwv(this, new System.EventHandler(StartTransportTimer));
        }

        /// <summary>
        /// Each call adds another TransportTimer_Tick subscription, so if this runs twice every
        /// one-second tick invokes the handler twice. Exceptions are not rethrown: they are
        /// reported through SendCurRunnningErrInfo, and silently dropped when that delegate is
        /// null.
        /// </summary>
        private void StartTransportTimer(object sender, EventArgs e)
        {
            try
            {
                transportTimer.Tick += new System.EventHandler(TransportTimer_Tick);
                transportTimer.Interval = 1000;
                transportTimer.Start();
            }
            catch (Exception err)
            {
                // The tag reads like "FSurvey-FSurvey.FormNavi-StartTransportTimer". FullName
                // already holds the namespace, so it appears twice, and a null method name
                // concatenates as an empty string.
                string namespaceName = this.GetType().Namespace;
                string className = this.GetType().FullName;
                string methodName = System.Reflection.MethodBase.GetCurrentMethod()?.Name;
                string tip = namespaceName + "-" + className + "-" + methodName;
                FCollector.DataStruct.IFlowSys.SendCurRunnningErrInfo?.Invoke(tip, err);
            }
        }

        //窗体加载
        private void FormNavi_Load(object sender, EventArgs e)
        {
            // The cursor is initialised before any layer exists, so cursor redraw wiring below can
            // assume it is ready.
            InitViewerCursor();
            toolStripButtonZoomAll.Click += new System.EventHandler(toolStripButtonZoomAll_Click);

            //制图图层
            proMapLayer = new ProMapLayer(GetHandle(chartLayersViewer), chartLayersViewer.CoordinateLayer, proMapLayerData);
            // Layers are added in the order map, ship, grid, with PlanLineInit run between the
            // ship and grid additions.
            chartLayersViewer.AddLayer(proMapLayer);
            MapImortReset += new ResetMapImportEventHandler(ResetMapImport);

            shipLayer = new SingleSurveyLib.ShipLayer(GetHandle(chartLayersViewer), chartLayersViewer.CoordinateLayer);
            shipLayer.RedrawEvent += new System.EventHandler(shipLayer_RedrawEvent);
            chartLayersViewer.AddLayer(shipLayer);
            // planLineLayer.PlanManager is dereferenced a few lines later, so the plan-line
            // objects must be usable once this returns.
            PlanLineInit();

            //绘线图层
            planLineLayerData.Load();
            // Subscribed after planLineLayerData.Load, so base-line removals that happen during
            // that load do not reach PlanManager_BaseLineRemove.
            planLineLayer.PlanManager.BaseLineRemove += PlanManager_BaseLineRemove;

            GridLayer gridLayer = new SurveyLib.GridLayer(GetHandle(chartLayersViewer), chartLayersViewer.CoordinateLayer);
            chartLayersViewer.AddLayer(gridLayer);
            chartLayersViewer.CursorLayer.RedrawEvent += new EventHandler(CursorLayer_RedrawEvent);
            // Both limits are set before the fly-to below, so the initial view already respects
            // the minimum scale.
            chartLayersViewer.CoordinateLayer.MinScale = 20;
            chartLayersViewer.MouseWheelFrequencyLimit = 50;

            double azimuth = 0;
            // The offset is converted from degrees to radians only when NorthType is 0; any other
            // north type keeps a rotation of 0. Example: an azimuthOffset of 90 gives π/2 ≈
            // 1.5708.
            if (HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.NorthType == 0) azimuth = azimuthOffset / 180 * Math.PI;

            // The client centre is converted to map coordinates so the view keeps its current
            // centre when it stays in range.
            PointXY p = chartLayersViewer.CoordinateLayer.ScreenToCoord(GetClientCenter(chartLayersViewer));
            PointXY curP = p;
            // Lo is stored in radians and converted to degrees here. Example: Lo = 2.0944 gives
            // 120, so the accepted dEast range is 117 to 123 inclusive. A centre at 125 is
            // replaced by 120, while dNorth is kept.
            double curCentralMeridian = HCollector.DataSturct.HiMaxSys.CurrentCoord.DatumPar.PPs.Lo / Math.PI * 180;
            if (p.dEast < curCentralMeridian - 3 || p.dEast > curCentralMeridian + 3) curP.dEast = curCentralMeridian;

            // The current scale is passed back in, so only the centre and the rotation change.
            FlyViewerTo(chartLayersViewer, curP.dNorth, curP.dEast, GetCurrentScale(chartLayersViewer.CoordinateLayer), azimuth);
        }

        /// <summary>
        /// Returns the manager's own Load result unchanged.
        /// </summary>
        internal static bool LoadPlanManager(object manager)
        {
            return ((SurveyLib.PLManager)manager).Load();
        }

        internal static void InvalidateViewer(object viewer)
        {
            ((ControlLib.LayerViewer)viewer).Invalidate();
        }

        /// <summary>
        /// Fixed results with no side effects, returning the same value on every call.
        /// </summary>
        internal static bool ReturnTrue()
        {
            return true;
        }

        internal static bool ReturnFalse()
        {
            return false;
        }

        internal static void SetItemVisible(object item, bool visible)
        {
            ((ToolStripItem)item).Visible = visible;
        }

        internal static void PerformDrawLineClick(object form, object sender, object args)
        {
            ((FormNavi)form).toolStripButtonDrawLine_Click(sender, (EventArgs)args);
        }

        internal static void SetButtonChecked(object button, bool isChecked)
        {
            ((ToolStripButton)button).Checked = isChecked;
        }

        internal static object GetToolStripItems(object toolStrip)
        {
            return ((ToolStrip)toolStrip).Items;
        }

        /// <summary>
        /// ToolStrip.Items is a ToolStripItemCollection, which derives from
        /// ArrangedElementCollection, so the result of GetToolStripItems can be passed here
        /// directly.
        /// </summary>
        internal static object GetCollectionEnumerator(object collection)
        {
            return ((System.Windows.Forms.Layout.ArrangedElementCollection)collection).GetEnumerator();
        }

        /// <summary>
        /// Follows the IEnumerator contract: MoveEnumeratorNext must return true before Current is
        /// read.
        /// </summary>
        internal static object GetEnumeratorCurrent(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).Current;
        }

        internal static int GetItemWidth(object item)
        {
            return ((ToolStripItem)item).Width;
        }

        internal static bool MoveEnumeratorNext(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).MoveNext();
        }

        /// <summary>
        /// Works on any IDisposable, such as an enumerator from GetCollectionEnumerator once
        /// iteration ends.
        /// </summary>
        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        internal static int GetControlBottom(object control)
        {
            return ((System.Windows.Forms.Control)control).Bottom;
        }

        internal static System.Drawing.Point PointToScreenOf(object control, System.Drawing.Point point)
        {
            return ((System.Windows.Forms.Control)control).PointToScreen(point);
        }

        /// <summary>
        /// ToolStripDropDown.Show(Point) takes screen coordinates, so a client point must go
        /// through PointToScreenOf first.
        /// </summary>
        internal static void ShowDropDown(object dropDown, System.Drawing.Point point)
        {
            ((ToolStripDropDown)dropDown).Show(point);
        }

        internal static object GetItemTag(object item)
        {
            return ((ToolStripItem)item).Tag;
        }

        /// <summary>
        /// Returns the form's CloseCurrentToolForm result unchanged.
        /// </summary>
        internal static bool CloseToolFormOf(object form)
        {
            return ((FormNavi)form).CloseCurrentToolForm();
        }

        internal static Operation GetCurrentOperation(object viewer)
        {
            return ((ControlLib.LayerViewer)viewer).CurrentOperation;
        }

        internal static void SetCurrentOperation(object viewer, Operation operation)
        {
            ((ControlLib.LayerViewer)viewer).CurrentOperation = operation;
        }

        internal static object CreateBaseLineFrom(object factory, PlanLine.FunctionClass.DrawLineOperation operation)
        {
            return ((PlanLine.FunctionClass.BaseLineFactory)factory).CreateBaseLine(operation);
        }

        internal static object GetPlanManager(object layer)
        {
            return ((SurveyLib.PLineLayer)layer).PlanManager;
        }

        internal static int FindAvailableIndexOf(object manager)
        {
            return ((SurveyLib.PLManager)manager).FindAvailableIndex();
        }

        /// <summary>
        /// A null string argument concatenates as empty, and a non-string argument throws at the
        /// cast.
        /// </summary>
        internal static object ConcatStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        internal static object CreateLineFormOf(object line)
        {
            return ((SurveyLib.BaseLine)line).CreateLineForm();
        }

        internal static void SetAutoSize(object control, bool autoSize)
        {
            ((System.Windows.Forms.Control)control).AutoSize = autoSize;
        }

        /// <summary>
        /// The handler object must be exactly the named delegate type; the cast does not adapt
        /// other delegate types. The same holds for every Add…Handler helper below.
        /// </summary>
        internal static void AddLinePointsChangedHandler(object form, object handler)
        {
            ((Survey.Controls.PlanDrawForm)form).LinePointsChanged += (Survey.Controls.PlanDrawForm.LinePointsChangedHandler)handler;
        }

        internal static void AddFormClosedHandler(object form, object handler)
        {
            ((Form)form).FormClosed += (FormClosedEventHandler)handler;
        }

        /// <summary>
        /// Both the container and the form are cast before assignment, so a non-Form child throws
        /// before ChildForm changes.
        /// </summary>
        internal static void SetChildForm(object container, object form)
        {
            ((Survey.Controls.DrawPLContainer)container).ChildForm = (Form)form;
        }

        internal static void AddLinePointAddHandler(object container, object handler)
        {
            ((Survey.Controls.DrawPLContainer)container).LinePointAdd += (Survey.Controls.DrawPLContainer.LinePointAddHandler)handler;
        }

        internal static void AddLinePointsAddCompleteHandler(object container, object handler)
        {
            ((Survey.Controls.DrawPLContainer)container).LinePointsAddComplete += (Survey.Controls.DrawPLContainer.LinePointsAddCompleteHandler)handler;
        }

        internal static void AddFormClosingHandler(object form, object handler)
        {
            ((Form)form).FormClosing += (FormClosingEventHandler)handler;
        }

        /// <summary>
        /// A null owner clears the ownership, since a null cast to Form succeeds.
        /// </summary>
        internal static void SetFormOwner(object form, object owner)
        {
            ((Form)form).Owner = (Form)owner;
        }

        internal static void SetStartPosition(object form, FormStartPosition position)
        {
            ((Form)form).StartPosition = position;
        }

        internal static void ShowControl(object control)
        {
            ((System.Windows.Forms.Control)control).Show();
        }

        internal static void SetItemTag(object item, object tag)
        {
            ((ToolStripItem)item).Tag = tag;
        }

        internal static object GetItemImage(object item)
        {
            return ((ToolStripItem)item).Image;
        }

        internal static void SetItemImage(object item, object image)
        {
            ((ToolStripItem)item).Image = (System.Drawing.Image)image;
        }

        internal static object GetItemText(object item)
        {
            return ((ToolStripItem)item).Text;
        }

        internal static void SetItemText(object item, object text)
        {
            ((ToolStripItem)item).Text = (string)text;
        }

        internal static object GetCursorLayer(object viewer)
        {
            return ((ControlLib.LayerViewer)viewer).CursorLayer;
        }

        /// <summary>
        /// Invalidate, Clear and IsNull act on the layer alone; the viewer still has to be
        /// refreshed to show the change.
        /// </summary>
        internal static void InvalidateLayer(object layer)
        {
            ((Collector.ChartLayer)layer).Invalidate();
        }

        internal static IntPtr GetLayerDC(object layer)
        {
            return ((Collector.ChartLayer)layer).LayerDC;
        }

        internal static object GetCoordinateLayer(object viewer)
        {
            return ((ControlLib.LayerViewer)viewer).CoordinateLayer;
        }

        internal static System.Drawing.Point CoordToScreenOf(object coordinateLayer, PointXY coord)
        {
            return ((Collector.CoordinateLayer)coordinateLayer).CoordToScreen(coord);
        }

        internal static void DrawFocusedPointOn(object form, IntPtr dc, System.Drawing.Point point)
        {
            ((FormNavi)form).DrawFocusedPoint(dc, point);
        }

        internal static void RefreshViewer(object viewer)
        {
            ((ControlLib.LayerViewer)viewer).Refresh();
        }

        internal static void ClearPointList(object points)
        {
            ((List<PointXY>)points).Clear();
        }

        internal static System.Drawing.Rectangle GetViewerClientRectangle(object viewer)
        {
            return ((ControlLib.LayerViewer)viewer).ClientRectangle;
        }

        /// <summary>
        /// Math.Abs throws OverflowException for int.MinValue.
        /// </summary>
        internal static int AbsInt(int value)
        {
            return Math.Abs(value);
        }

        internal static int GetPointListCount(object points)
        {
            return ((List<PointXY>)points).Count;
        }

        /// <summary>
        /// Passes through the viewer's bool result. The layer is not disposed here; DisposeLayer
        /// does that separately.
        /// </summary>
        internal static bool RemoveViewerLayer(object viewer, object layer)
        {
            return ((ControlLib.LayerViewer)viewer).RemoveLayer((Collector.ChartLayer)layer);
        }

        internal static void DisposeLayer(object layer)
        {
            ((Collector.ChartLayer)layer).Dispose();
        }

        /// <summary>
        /// The new layer is not attached to the viewer until AddViewerLayer is called with it.
        /// </summary>
        internal static object CreateViewerLayer(object viewer)
        {
            return ((ControlLib.LayerViewer)viewer).CreateCompatibleLayer();
        }

        internal static void AddRedrawHandler(object layer, object handler)
        {
            ((Collector.ChartLayer)layer).RedrawEvent += (EventHandler)handler;
        }

        internal static bool AddViewerLayer(object viewer, object layer)
        {
            return ((ControlLib.LayerViewer)viewer).AddLayer((Collector.ChartLayer)layer);
        }

        internal static void ClearLayer(object layer)
        {
            ((Collector.ChartLayer)layer).Clear();
        }

        internal static void SavePlanDrawForm(object form)
        {
            ((Survey.Controls.PlanDrawForm)form).Save();
        }

        internal static void SetLayerIsNull(object layer, bool isNull)
        {
            ((Collector.ChartLayer)layer).IsNull = isNull;
        }

        /// <summary>
        /// GDI pens and brushes made by GdiCreatePen and GdiCreateSolidBrush are handles that must
        /// be released with GdiDeleteObject once they are no longer selected into a DC.
        /// </summary>
        internal static int GdiRgb(byte red, byte green, byte blue)
        {
            return WindowsAPI.GDI.RGB(red, green, blue);
        }

        internal static int GdiCreatePen(int style, int width, int color)
        {
            return WindowsAPI.GDI.CreatePen(style, width, color);
        }

        /// <summary>
        /// Returns the object previously selected into the DC, which can be selected back before
        /// the new object is deleted.
        /// </summary>
        internal static int GdiSelectObject(IntPtr dc, int gdiObject)
        {
            return WindowsAPI.GDI.SelectObject(dc, gdiObject);
        }

        /// <summary>
        /// Returns the DC's previous background mode.
        /// </summary>
        internal static int GdiSetBkMode(IntPtr dc, int mode)
        {
            return WindowsAPI.GDI.SetBkMode(dc, mode);
        }

        /// <summary>
        /// The current position set here is where the next GdiLineTo starts drawing.
        /// </summary>
        internal static int GdiMoveTo(IntPtr dc, int x, int y)
        {
            return WindowsAPI.GDI.MoveTo(dc, x, y);
        }

        internal static int GdiLineTo(IntPtr dc, int x, int y)
        {
            return WindowsAPI.GDI.LineTo(dc, x, y);
        }

        internal static int GdiDeleteObject(int gdiObject)
        {
            return WindowsAPI.GDI.DeleteObject(gdiObject);
        }

        internal static int GdiCreateSolidBrush(int color)
        {
            return WindowsAPI.GDI.CreateSolidBrush(color);
        }

        /// <summary>
        /// Draws with the pen and brush currently selected into the DC.
        /// </summary>
        internal static int GdiRectangle(IntPtr dc, int left, int top, int right, int bottom)
        {
            return WindowsAPI.GDI.Rectangle(dc, left, top, right, bottom);
        }

        internal static void SetContainerCurPosition(object container, PointXY position)
        {
            ((Survey.Controls.DrawPLContainer)container).CurPosition = position;
        }

        /// <summary>
        /// Pushes the cursor layer to the screen; DrawCatchPointOn draws onto a DC taken from
        /// GetLayerDC.
        /// </summary>
        internal static void UpdateViewerCursorLayer(object viewer)
        {
            ((ControlLib.LayerViewer)viewer).UpdateCursorLayerToScreen();
        }

        internal static void DrawCatchPointOn(object form, IntPtr dc, System.Drawing.Point point)
        {
            ((FormNavi)form).DrawCatchPoint(dc, point);
        }

        internal static bool IsDrawFromLineOf(object form)
        {
            return ((Survey.Controls.PlanDrawForm)form).IsDrawFromLine;
        }

        internal static void AddBaseLineTo(object form, object line)
        {
            ((Survey.Controls.PlanDrawForm)form).AddBaseLine((SurveyLib.BaseLine)line);
        }

        internal static void AddPointTo(object form, PointXY point)
        {
            ((Survey.Controls.PlanDrawForm)form).AddPoint(point);
        }

        /// <summary>
        /// A negative input returns NaN rather than throwing.
        /// </summary>
        internal static double SquareRoot(double value)
        {
            return Math.Sqrt(value);
        }

        /// <summary>
        /// Delegate.Combine returns the other operand when one is null. Delegate.Remove returns
        /// null once the last invocation is removed, so callers must handle a null result.
        /// </summary>
        internal static object CombineDelegates(object first, object second)
        {
            return Delegate.Combine((Delegate)first, (Delegate)second);
        }

        internal static object RemoveDelegate(object source, object value)
        {
            return Delegate.Remove((Delegate)source, (Delegate)value);
        }

        /// <summary>
        /// Reads the current system colour on each call, so it follows theme changes.
        /// </summary>
        internal static System.Drawing.Color GetControlDarkColor()
        {
            return System.Drawing.SystemColors.ControlDark;
        }
        #endregion
    }
}
