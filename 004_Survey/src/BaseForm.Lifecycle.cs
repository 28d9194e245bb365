/*
 * Sets up a dockable chart window whose work area is the client rectangle between the toolbar and
 * the status panel, and routes toolbar buttons, arrow keys and the +/- keys to chartLayersViewer
 * to select, zoom and pan. It tracks one tool form at a time in currentToolForm, which a
 * FormClosed handler sets back to null. When visibility changes, it hands that form and any owned
 * forms to the parent form. Floating line-edit and mark tool forms are re-centred at the top of
 * the work area whenever this form moves or resizes. A dashed selection rectangle between the
 * first two cursor-layer points is drawn with raw GDI calls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using WeifenLuo.WinFormsUI.Docking;

using SurveyLib;
using Survey.Controls;
using ControlLib;
using Collector;

namespace Survey
{
    public partial class BaseForm : DockContent
    {
        #region 基本窗口函数

        public BaseForm()
        {
            // These assignments come before the DesignMode check, so the fields are set even when
            // the rest of construction is skipped.
            SurveyInfo = new BaseSurveyInfo();
            currentMaps = new MapInfo[0];
            CanCatchPort = true;
            chartViewerCursor = new Cursor[14];

            if (DesignMode)
            {
                return;
            }

            InitializeComponent();

            // Read after InitializeComponent, so the width is the one produced by the designer
            // layout.
            currentToolFormWidth = this.ClientRectangle.Width;

            // The azimuth offset is computed once from the current coordinate system when the form
            // is built.
            azimuthOffset = HCollector.DataSturct.HiMaxSys.CurrentCoord.CalculateAzimuthOffset();

            surveyLineManager = new SurveyLineManager();
        }

        protected override void OnLoad(EventArgs e)
        {
            if (DesignMode)
            {
                return;
            }

            base.OnLoad(e);

            // For example, a 800x600 client area with a 25 px toolbar and a 22 px status panel
            // gives Rectangle(0, 25, 800, 553).
            workArea = new Rectangle(this.ClientRectangle.Left, this.ClientRectangle.Top + toolStrip1.Height, this.ClientRectangle.Width, this.ClientRectangle.Height - toolStrip1.Height - panelStatus.Height);

            // The viewer is sized to the work area only here, while OnSizeChanged recomputes
            // workArea without resizing the viewer.
            this.chartLayersViewer.Size = workArea.Size;
            this.Refresh();
        }
        protected override void OnShown(EventArgs e)
        {
            this.chartLayersViewer.Invalidate();

            base.OnShown(e);
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            try
            {
                // Recomputed before base.OnSizeChanged raises SizeChanged, so BaseForm_SizeChanged
                // positions the tool forms against the new work area.
                workArea = new Rectangle(this.ClientRectangle.Left, this.ClientRectangle.Top + toolStrip1.Height, this.ClientRectangle.Width, this.ClientRectangle.Height - toolStrip1.Height - panelStatus.Height);
            }
            catch
            {
                //设计窗口模式，可能Width不存在
            }

            base.OnSizeChanged(e);
        }

        /// <summary>
        /// Returns true when there is no tool form, or when closing it cleared the reference or
        /// disposed the form. Returns false when a handler cancelled the close and the form is
        /// still alive.
        /// </summary>
        protected bool CloseCurrentToolForm()
        {
            if (currentToolForm != null)
            {
                currentToolForm.Close();
            }
            if (currentToolForm == null)
            {
                return true;
            }
            else
            {
                return currentToolForm.IsDisposed;
            }
        }
        protected virtual void currentToolForm_FormClosed(object sender, EventArgs e)
        {
            currentToolForm = null;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // The display config is saved before base.OnClosing raises Closing, so it is saved
            // even if a Closing handler then cancels.
            HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.SaveDefaultDisplayConfig();

            base.OnClosing(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            this.chartLayersViewer.Dispose();

            base.OnClosed(e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // Re-parenting to ParentForm, the host form when docked, keeps the tool windows tied
            // to the visible top-level window. A null ParentForm leaves them unowned.
            if (currentToolForm != null)
            {
                currentToolForm.Owner = this.ParentForm;
            }
            foreach (Form f in this.OwnedForms)
            {
                if (f != null)
                {
                    f.Owner = this.ParentForm;
                }
            }
        }
        #endregion

        #region 界面事件

        /// <summary>
        /// One handler serves the four mode buttons and tells them apart by comparing sender.
        /// </summary>
        private void toolStripButton_Click(object sender, EventArgs e)
        {
            if (sender == this.toolStripButtonSelect)
            {
                this.chartLayersViewer.CurrentOperation = Operation.Select;
            }
            else if (sender == this.toolStripButtonZoomIn)
            {
                this.chartLayersViewer.CurrentOperation = Operation.ZoomIn;
                // Zoom in halves CurrentScale around the client centre, so 1000 becomes 500. Zoom
                // out doubles it.
                this.chartLayersViewer.ZoomView(this.chartLayersViewer.CoordinateLayer.CurrentScale / 2, this.chartLayersViewer.ClientCenter);
            }
            else if (sender == this.toolStripButtonZoomOut)
            {
                this.chartLayersViewer.CurrentOperation = Operation.ZoomOut;
                this.chartLayersViewer.ZoomView(this.chartLayersViewer.CoordinateLayer.CurrentScale * 2, this.chartLayersViewer.ClientCenter);
            }
            else if (sender == this.toolStripButtonPan)
            {
                this.chartLayersViewer.CurrentOperation = Operation.Pan;
            }
        }

        private void toolStripButtonExist_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 绘图
        protected void DrawCursorSelectRect()
        {
            // Tag must hold a List<PointXY>, and the cast throws for any other type. With fewer
            // than two points nothing is drawn.
            if (this.chartLayersViewer.CursorLayer.Tag != null)
            {
                List<PointXY> points = (List<PointXY>)this.chartLayersViewer.CursorLayer.Tag;
                if (points.Count <= 1)
                {
                    return;
                }
                Point a = this.chartLayersViewer.CoordinateLayer.CoordToScreen(points[0]);
                Point b = this.chartLayersViewer.CoordinateLayer.CoordToScreen(points[1]);

                IntPtr hdc = this.chartLayersViewer.CursorLayer.Hdc;
                Rectangle rect = new Rectangle(a, new Size(b.X - a.X, b.Y - a.Y));

                int cr = WindowsAPI.GDI.CreatePen(1, 1, WindowsAPI.GDI.RGB(0, 0, 255));   // PS_DASH
                // The previous pen and brush are selected back in reverse order, and the created
                // pen is deleted only after it has been deselected from the DC.
                int hOldpen = WindowsAPI.GDI.SelectObject(hdc, cr);
                int brushStyle = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(WindowsAPI.GDI.NULL_BRUSH));   //使用透明底色

                // The previous bounds setting returned here is restored right after drawing.
                int selectMode = WindowsAPI.GDI.SetBoundsRect(hdc, 1);
                WindowsAPI.GDI.Rectangle(hdc, rect.Left, rect.Top, rect.Right, rect.Bottom);
                WindowsAPI.GDI.SetBoundsRect(hdc, selectMode);

                WindowsAPI.GDI.SelectObject(hdc, brushStyle);

                WindowsAPI.GDI.SelectObject(hdc, hOldpen);
                WindowsAPI.GDI.DeleteObject(cr);

                this.chartLayersViewer.CursorLayer.setRedraw(false);
            }
        }
        #endregion

        private void chartLayersViewer_MouseEnter(object sender, EventArgs e)
        {
            
        }

        private void toolStrip1_MouseEnter(object sender, EventArgs e)
        {
            
        }

        private void chartLayersViewer_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the viewer clears the cursor overlay and aborts any operation in progress,
            // so no drag is left half-finished.
            this.chartLayersViewer.CursorLayer.Clear();
            this.chartLayersViewer.AbortOperation();
        }

        /// <summary>
        /// Arrow keys are caught here before dialog focus navigation. Each pans by a quarter of the
        /// viewer size from the centre. For example, Left on an 800 px wide viewer centred at
        /// (400,300) pans toward (600,300). Returning true consumes the key.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Left:
                    this.chartLayersViewer.PanView(this.chartLayersViewer.ClientCenter, new Point(this.chartLayersViewer.ClientCenter.X + this.chartLayersViewer.Size.Width / 4, this.chartLayersViewer.ClientCenter.Y));
                    return true;
                case Keys.Up:
                    this.chartLayersViewer.PanView(this.chartLayersViewer.ClientCenter, new Point(this.chartLayersViewer.ClientCenter.X, this.chartLayersViewer.ClientCenter.Y + this.chartLayersViewer.Size.Height / 4));
                    return true;
                case Keys.Right:
                    this.chartLayersViewer.PanView(this.chartLayersViewer.ClientCenter, new Point(this.chartLayersViewer.ClientCenter.X - this.chartLayersViewer.Size.Width / 4, this.chartLayersViewer.ClientCenter.Y));
                    return true;
                case Keys.Down:
                    this.chartLayersViewer.PanView(this.chartLayersViewer.ClientCenter, new Point(this.chartLayersViewer.ClientCenter.X, this.chartLayersViewer.ClientCenter.Y - this.chartLayersViewer.Size.Height / 4));
                    return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        private void BaseForm_KeyUp(object sender, KeyEventArgs e)
        {
            // The numpad plus and minus keys repeat the zoom-in and zoom-out button behaviour on
            // key release.
            if (e.KeyCode == Keys.Add)
            {
                this.chartLayersViewer.ZoomView(this.chartLayersViewer.CoordinateLayer.CurrentScale / 2, this.chartLayersViewer.ClientCenter);
            }
            else if (e.KeyCode == Keys.Subtract)
            {
                this.chartLayersViewer.ZoomView(this.chartLayersViewer.CoordinateLayer.CurrentScale * 2, this.chartLayersViewer.ClientCenter);
            }
        }

        private void BaseForm_LocationChanged(object sender, EventArgs e)
        {
            if (ParentForm == null)
            {
                return;
            }
            if (lineEditForm != null)
            {
                // The form is centred horizontally and placed 5 px below the top of the work area,
                // then converted to screen coordinates. For example, a work area at left 0, top 25
                // and width 800 with a 200 px wide form gives client point (300, 30).
                lineEditForm.Location = this.PointToScreen(new Point(workArea.Left + workArea.Width / 2 - lineEditForm.Width / 2, workArea.Top + 5));
            }
            if (markToolForm != null)
            {
                markToolForm.Location = this.PointToScreen(new Point(workArea.Left + workArea.Width / 2 - markToolForm.Width / 2, workArea.Top + 5));
            }
        }

        private void BaseForm_SizeChanged(object sender, EventArgs e)
        {
            // Without a parent form the tool forms are not repositioned. Otherwise the positions
            // use the workArea that OnSizeChanged has just updated.
            if (ParentForm == null)
            {
                return;
            }
            if (lineEditForm != null)
            {
                lineEditForm.Location = this.PointToScreen(new Point(workArea.Left + workArea.Width / 2 - lineEditForm.Width / 2, workArea.Top + 5));
            }
            if (markToolForm != null)
            {
                markToolForm.Location = this.PointToScreen(new Point(workArea.Left + workArea.Width / 2 - markToolForm.Width / 2, workArea.Top + 5));
            }
        }
    }
}
