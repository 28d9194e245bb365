/*
 * Manages the plan-line main form's lifecycle and toolbar look. On load, a background thread is
 * started, and Init marshals its UI steps back to the form with Invoke. DisplayText and
 * setDefaultMode switch the toolbar between text, icon-only (sized from the display config) and a
 * fixed 52-pixel default layout. Closing asks CanCloseForm and saves plans, and closed aborts the
 * init thread and releases resources. Cursor redraws are routed by the viewer's current operation.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using HCollector.DataSturct;
using Survey;

namespace PlanLine
{
	public partial class PlanLineMainForm : BaseForm
	{
		#region DisplayText
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private bool DisplayText(bool display)
        {
            // The result stays true unless an item with Text or None style is found, as with a
            // toolbar of two image buttons and one text label, which returns false.
            bool result = true;
            string iconSize = null;
            if (display)
            {
                toolStrip1.AutoSize = true;
            }
            else
            {
                toolStrip1.AutoSize = false;
                // If the configured size is not Small, Medium or Large, neither the strip nor any
                // item is resized, and image items keep their current style.
                iconSize = HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.IconSize;
                if (iconSize == "Small")
                {
                    toolStrip1.ImageScalingSize = new Size(20, 20);
                    // The strip is two pixels taller than the icon, e.g. 24 + 2 = 26 for Medium.
                    toolStrip1.Height = 20 + 2;
                }
                else if (iconSize == "Medium")
                {
                    toolStrip1.ImageScalingSize = new Size(24, 24);
                    toolStrip1.Height = 24 + 2;
                }
                else if (iconSize == "Large")
                {
                    toolStrip1.ImageScalingSize = new Size(32, 32);
                    toolStrip1.Height = 32 + 2;
                }
            }

            foreach (ToolStripItem smi in toolStrip1.Items)
            {
                // This item is left exactly as it is in both modes.
                if (smi.Name == "checkListMenuToolStripMenuItem")
                    continue;
                if (smi.DisplayStyle == ToolStripItemDisplayStyle.Image
                    || smi.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText)
                {
                    if (display)
                    {
                        smi.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                        smi.AutoSize = true;
                    }
                    else if (iconSize == "Small")
                    {
                        this.CancelDisplayText(new Size(20, 20), smi);
                    }
                    else if (iconSize == "Medium")
                    {
                        this.CancelDisplayText(new Size(24, 24), smi);
                    }
                    else if (iconSize == "Large")
                    {
                        this.CancelDisplayText(new Size(32, 32), smi);
                    }
                }
                else
                {
                    // Items that are not image-based are forced to text even in icon-only mode,
                    // which is what makes the method return false.
                    smi.DisplayStyle = ToolStripItemDisplayStyle.Text;
                    smi.AutoSize = true;
                    result = false;
                }
            }

            // The layout button always shows the text "Layout", whatever the display argument is.
            toolStripButtonLayoutMenu.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButtonLayoutMenu.Text = "Layout";
            toolStripButtonLayoutMenu.AutoSize = true;
            foreach (ToolStripItem smi in layoutMenu.Items)
            {
                if (smi is ToolStripMenuItem)
                {
                    // A new Font object is created for every menu item on each call.
                    smi.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                    smi.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                }
            }
            return result;
        }
		#endregion DisplayText

        #region CancelDisplayText
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void CancelDisplayText(Size buttonSize, ToolStripItem item)
        {
            // Turning AutoSize off first lets the fixed size below stick, and SizeToFit scales the
            // image into that size.
            item.DisplayStyle = ToolStripItemDisplayStyle.Image;
            item.AutoSize = false;
            item.Size = buttonSize;
            item.ImageScaling = ToolStripItemImageScaling.SizeToFit;
            item.Margin = new Padding(1, 0, 1, 0);
            // Separators go back to AutoSize, so they keep their own size instead of taking the
            // button size.
            if (item is ToolStripSeparator)
            {
                item.AutoSize = true;
            }
        }
        #endregion CancelDisplayText

        #region SetDefaultMode
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void setDefaultMode()
        {
            // Items are 50 pixels tall, leaving two pixels of the 52-pixel strip.
            toolStrip1.Height = 52;
            toolStrip1.AutoSize = false;
            foreach (ToolStripItem smi in toolStrip1.Items)
            {
                smi.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                // The widths are 65 for separators, 30 for the checklist item and 55 for all other
                // items.
                if (smi.GetType() == typeof(ToolStripSeparator))
                    smi.Size = new Size(65, 50);
                else if (smi.Name == "checkListMenuToolStripMenuItem")
                    smi.Size = new Size(30, 50);
                else
                    smi.Size = new Size(55, 50);
                smi.ImageScaling = ToolStripItemImageScaling.SizeToFit;
            }
            // Unlike DisplayText, default mode clears the layout button's text.
            this.toolStripButtonLayoutMenu.Text = string.Empty;

            foreach (ToolStripItem smi in layoutMenu.Items)
            {
                if (smi is ToolStripMenuItem)
                {
                    smi.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                    smi.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                }
            }
        }
        #endregion SetDefaultMode

        #region VisibleChanged
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void PlanLineMainForm_VisibleChanged(object sender, EventArgs e)
        {
            // This keeps the hosted tool form shown or hidden together with the main form.
            if (currentToolForm != null)
                currentToolForm.Visible = Visible;
        }
        #endregion VisibleChanged

        #region OnClosing
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void OnClosing(CancelEventArgs e)
        {
            // The plans are still saved below when the close is cancelled, as long as at least one
            // base line exists.
            if (!CanCloseForm())
                e.Cancel = true;
            if (planLineLayer.PlanManager.BaseLinesCount > 0)
                planLineLayer.PlanManager.Save();
            base.OnClosing(e);
        }
        #endregion OnClosing

        #region OnClosed
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void OnClosed(EventArgs e)
        {
            // Any exception from Abort is swallowed, so the rest of the close always runs.
            if (FormInit != null)
            {
                try
                {
                    FormInit.Abort();
                }
                catch
                {
                }
            }
            // Form resources are released before the chart viewer, and both are released before
            // the base handler runs.
            ReleaseResources();
            this.chartLayersViewer.Release();
            base.OnClosed(e);
        }
        #endregion OnClosed

        #region OnShown
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void OnShown(EventArgs e)
        {
            // The starting tool-form width comes from the work area, and later resizes overwrite
            // it.
            currentToolFormWidth = workArea.Width;
            base.OnShown(e);
        }
        #endregion OnShown

        #region Form_Init
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void OnSizeChanged(EventArgs e)
        {
            // Size changes while the form is hidden do not overwrite the stored width.
            if (this.Visible)
            {
                currentToolFormWidth = this.ClientSize.Width;
            }
            base.OnSizeChanged(e);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void PlanLineMainForm_Load(object sender, EventArgs e)
        {
            // At design time, no init thread is started.
            if (DesignMode)
                return;
            // The thread copies the UI thread's cultures so its formatting and resources match the
            // form. As a background thread, it does not keep the process alive.
            FormInit = new Thread(new ThreadStart(InitThreadStart));
            FormInit.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            FormInit.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            FormInit.IsBackground = true;
            FormInit.Start();
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected virtual void Init()
        {
            // Invoke blocks until the handler runs on the UI thread, and it is skipped when no
            // window handle exists yet.
            if (IsHandleCreated)
                this.Invoke(new EventHandler(OnInitStarted));
            // This runs on the calling thread, between the two UI notifications.
            applyDisplayMode();
            if (IsHandleCreated)
                this.Invoke(new EventHandler(OnDisplayModeApplied));
            // The short-circuit means LoadData is not called when there is no map layer, and the
            // layer is repainted only when loading returns true.
            if (proMapLayer != null && proMapLayerData.LoadData())
                proMapLayer.Invalidate();
            if (IsHandleCreated)
            {
                // A 100 ms pause comes before the UI-thread check of the map layer's init state.
                Thread.Sleep(100);
                this.Invoke(new EventHandler(CheckProMapLayerInited));
            }
        }
        #endregion Form_Init

        #region CursorLayer_RedrawEvent
        private void CursorLayer_RedrawEvent(object sender, EventArgs e)
        {
            // Only these five operations trigger a cursor redraw, and any other operation does
            // nothing.
            Collector.Operation operation = chartLayersViewer.CurrentOperation;
            if (operation == Collector.Operation.DrawLine)
            {
                this.LineDrawLayer_CursorRedraw();
            }
            else if (operation == Collector.Operation.MoveCurve)
            {
                this.LineEditLayer_CursorRedraw();
            }
            else if (operation == Collector.Operation.DrawPoint)
            {
                this.RedrawCurrentPoint();
            }
            else if (operation == Collector.Operation.DrawSplineCurve)
            {
                LineLayoutLayer_CursorRedraw();
            }
            else if (operation == Collector.Operation.Zoom)
            {
                this.DrawCursorSelectRect();
            }
        }
        #endregion CursorLayer_RedrawEvent

      }
}
