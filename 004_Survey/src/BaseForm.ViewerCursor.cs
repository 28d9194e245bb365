/*
 * Handles the chart viewer's mouse cursor and the editing of line vertices on a docked form.
 * InitViewerCursor builds a table of 14 cursors from bitmap resources, and UpdateViewerCursor
 * picks one from the viewer's CurrentOperation and then raises ViewerCursorChanged through the
 * delegate field l. Line editing works as a pair: mouse down finds the vertex under the pointer
 * and then moves, deletes or sets it, and mouse up finishes a move that mouse down recorded in
 * lineEditLayer.Tag. UpdateCursorCoord writes the pointer position to the status bar as B/L and as
 * projected X/Y.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Collector;
using HCollector.DataSturct;
using Survey.Controls;
using ControlLib;

namespace Survey
{
    public partial class BaseForm : DockContent
    {
        /// <summary>
        /// Frees the icon handles that Bitmap.GetHicon creates in ConvertCursor, which the Cursor
        /// objects built on them are not shown to release. DisposeCursors calls it.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        #region 事件定义
        /// <summary>
        /// Both accessors use a lock-free loop on l rather than a lock, so a handler added or
        /// removed at the same moment on another thread is not lost.
        /// </summary>
        public event EventHandler ViewerCursorChanged
        {
            add
            {
                EventHandler seenHandler = this.l;
                EventHandler expectedHandler;
                do
                {
                    expectedHandler = seenHandler;
                    EventHandler updatedHandler = (EventHandler)Delegate.Combine(expectedHandler, value);
                    // CompareExchange writes updatedHandler only if l still holds expectedHandler,
                    // and it returns what was really there. If the two differ, another thread
                    // changed l, and the loop retries from that newer value.
                    seenHandler = Interlocked.CompareExchange<EventHandler>(ref this.l, updatedHandler, expectedHandler);
                }
                while (seenHandler != expectedHandler);
            }
            remove
            {
                EventHandler seenHandler = this.l;
                EventHandler expectedHandler;
                do
                {
                    expectedHandler = seenHandler;
                    // Removing a handler that was never added gives back the same list, so the
                    // exchange succeeds at once and nothing changes.
                    EventHandler updatedHandler = (EventHandler)Delegate.Remove(expectedHandler, value);
                    seenHandler = Interlocked.CompareExchange<EventHandler>(ref this.l, updatedHandler, expectedHandler);
                }
                while (seenHandler != expectedHandler);
            }
        }
        #endregion

        #region 编辑线路
        //编辑点位
        protected void LineEditLayer_MouseDown(PointXY pos)
        {
            // The click is hit-tested in screen pixels, so the tolerance stays the same at every
            // zoom level.
            Point point = chartLayersViewer.CoordinateLayer.CoordToScreen(pos);
            if (EditLineData == null)
                return;

            // index stops at the first vertex, in list order, that lies within the tolerance, and
            // it ends equal to Count when none is hit. For a click at (100,100), a vertex at
            // (108,95) is hit because both differences are under 10, but one at (110,100) is
            // missed.
            int index = 0;
            Rectangle rect = chartLayersViewer.ClientRectangle;
            PointXY temp = new PointXY();
            Point tempPoint;

            for (; index < EditLineData.Count; index++)
            {
                temp = EditLineData[index];
                tempPoint = chartLayersViewer.CoordinateLayer.CoordToScreen(temp);

                // Only vertices drawn inside the viewer's client area can be picked.
                if (rect.Contains(tempPoint))
                {
                    if (Math.Abs(tempPoint.X - point.X) < 10 && Math.Abs(tempPoint.Y - point.Y) < 10)
                        break;
                }
            }
            if (index < EditLineData.Count)
            {
                switch (EditLineOperation)
                {
                    case LineToolForm.Operation.MovePoint:
                        // MovePoint only records which vertex was picked, and
                        // LineEditLayer_MouseUp moves it to the release position.
                        lineEditLayer.Tag = index;
                        lineEditLayer.Refresh();
                        chartLayersViewer.Refresh();
                        break;
                    case LineToolForm.Operation.DeletePoint:
                        // The vertex is removed at once, and the later vertices shift down by one
                        // index.
                        EditLineData.RemoveAt(index);
                        lineEditLayer.Refresh();
                        chartLayersViewer.Refresh();
                        break;
                    case LineToolForm.Operation.SetPoint:
                        PointXY coord = new PointXY();
                        // Vertices are stored as B/L. The vertex is projected to grid x/y for the
                        // dialog, and the edited value is turned back into B/L with xytoBL before
                        // it is stored.
                        HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(temp.dNorth, temp.dEast
                            , ref coord.dNorth, ref coord.dEast);
                        CoordInputForm frm = new CoordInputForm(coord);
                        // The dialog also gets the clicked screen point converted to grid
                        // coordinates.
                        frm.SetCoord(chartLayersViewer.CoordinateLayer.ScreenToGrid(point));
                        // If the dialog is cancelled, the vertex stays as it was.
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            PointXY xy = new PointXY();
                            HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(frm.Pos.dNorth, frm.Pos.dEast
                                    , ref xy.dNorth, ref xy.dEast);
                            EditLineData[index] = xy;
                            lineEditLayer.Refresh();
                            chartLayersViewer.Refresh();
                        }
                        break;
                }
            }
        }

        //编辑点位鼠标弹起
        protected void LineEditLayer_MouseUp(PointXY pos)
        {
            int pointIndex;
            Point point = chartLayersViewer.CoordinateLayer.CoordToScreen(pos);
            // pos is passed by ref so that CatchPoint can replace it with a snapped position
            // before it is stored.
            if (CanCatchPort)
                CatchPoint(point, ref pos);
            if (EditLineData != null)
            {
                if (lineEditLayer.Tag != null)
                {
                    // Tag holds the index set by MovePoint on mouse down. The range check guards
                    // against the list having changed since then, and clearing Tag means a later
                    // release without a pick moves nothing.
                    pointIndex = (int)lineEditLayer.Tag;
                    if (pointIndex >= 0 && pointIndex < EditLineData.Count)
                    {
                        EditLineData[pointIndex] = pos;
                        lineEditLayer.Tag = null;
                        lineEditLayer.Refresh();
                        chartLayersViewer.Refresh();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// The canvas is twice the image size and transparent, and the image is drawn so that
        /// hotPoint falls on the canvas centre, which is where an icon made by GetHicon puts its
        /// hotspot. For a 32x32 image with hotPoint (2,4), the canvas is 64x64 and the image is
        /// drawn at (30,28), so that pixel lands on (32,32).
        /// </summary>
        private Cursor ConvertCursor(Bitmap cursor, Point hotPoint)
        {
            Bitmap bitmap = new Bitmap(cursor.Width * 2, cursor.Height * 2);
            Graphics graphics = Graphics.FromImage(bitmap);
            graphics.Clear(Color.FromArgb(0, 255, 255, 255));
            graphics.DrawImage(cursor, bitmap.Width / 2 - hotPoint.X, bitmap.Height / 2 - hotPoint.Y, cursor.Width, cursor.Height);
            // The Cursor wraps the icon handle, which stays valid after the bitmap is disposed and
            // is freed later by DestroyIcon.
            Cursor result = new Cursor(bitmap.GetHicon());
            graphics.Dispose();
            bitmap.Dispose();
            return result;
        }

        protected void InitViewerCursor()
        {
            // The CursorValid flag means repeated calls build the table only once, while the
            // cursor is still refreshed on every call.
            if (!CursorValid)
            {
                // The indices here are the ones UpdateViewerCursor uses to choose a cursor for
                // each operation.
                this.chartViewerCursor[0] = this.ConvertCursor(Resource1.Arrow24, new Point(16, 16));
                this.chartViewerCursor[1] = this.ConvertCursor(Resource1.Pan, new Point(2, 4));
                this.chartViewerCursor[2] = this.ConvertCursor(Resource1.Measure45, new Point(13, 13));
                this.chartViewerCursor[3] = this.ConvertCursor(Resource1.Measure135, new Point(13, 13));
                this.chartViewerCursor[4] = this.ConvertCursor(Resource1.Draw, new Point(5, 5));
                this.chartViewerCursor[5] = this.ConvertCursor(Resource1.Query, new Point(4, 10));
                this.chartViewerCursor[6] = this.ConvertCursor(Resource1.Delete, new Point(4, 30));
                this.chartViewerCursor[7] = this.ConvertCursor(Resource1.CrossHair, new Point(16, 16));
                this.chartViewerCursor[8] = this.ConvertCursor(Resource1.NoDrop, new Point(0, 32));
                this.chartViewerCursor[9] = this.ConvertCursor(Resource1.NoDrop, new Point(0, 32));
                this.chartViewerCursor[10] = this.ConvertCursor(Resource1.NoDrop, new Point(0, 32));
                this.chartViewerCursor[11] = this.ConvertCursor(Resource1.ZoomArrow, new Point(1, 1));
                this.chartViewerCursor[12] = this.ConvertCursor(Resource1.ZoomArrow, new Point(1, 1));
                this.chartViewerCursor[13] = this.ConvertCursor(Resource1.ZoomArrow, new Point(1, 1));
                CursorValid = true;
            }
            UpdateViewerCursor();
        }

        protected void DisposeCursors()
        {
            if (!this.CursorValid)
            {
                return;
            }
            // The flag is cleared and the viewer is set back to the default cursor before the
            // handles are destroyed, so the viewer never shows a destroyed cursor.
            this.CursorValid = false;
            this.chartLayersViewer.Cursor = Cursors.Default;
            for (int i = 0; i < this.chartViewerCursor.Length; i++)
            {
                // DestroyIcon releases the native icon, and Dispose then releases the managed
                // Cursor.
                DestroyIcon(this.chartViewerCursor[i].Handle);
                this.chartViewerCursor[i].Dispose();
            }
        }

        /// <summary>
        /// Does nothing until InitViewerCursor has built the table. Every branch also clears the
        /// tip text in the status bar.
        /// </summary>
        protected void UpdateViewerCursor()
        {
            if (!this.CursorValid)
            {
                return;
            }
            Operation operation = this.chartLayersViewer.CurrentOperation;
            switch (operation)
            {
                case Operation.MousePick:
                    this.chartLayersViewer.Cursor = this.chartViewerCursor[5];
                    toolStripStatusLabelTip.Text = "";
                    break;
                case Operation.MouseDistance:
                    this.chartLayersViewer.Cursor = this.chartViewerCursor[2];
                    toolStripStatusLabelTip.Text = "";
                    break;
                case Operation.MouseArea:
                    this.chartLayersViewer.Cursor = this.chartViewerCursor[3];
                    toolStripStatusLabelTip.Text = "";
                    break;
                case Operation.Pan:
                    this.chartLayersViewer.Cursor = this.chartViewerCursor[1];
                    toolStripStatusLabelTip.Text = "";
                    break;
                case Operation.DrawLine:
                    this.chartLayersViewer.Cursor = this.chartViewerCursor[4];
                    toolStripStatusLabelTip.Text = "";
                    break;
                case Operation.Zoom:
                    this.chartLayersViewer.Cursor = this.chartViewerCursor[7];
                    toolStripStatusLabelTip.Text = "";
                    break;
                case Operation.MouseZoomIn:
                    this.chartLayersViewer.Cursor = this.chartViewerCursor[7];
                    toolStripStatusLabelTip.Text = "";
                    break;
                case Operation.Edit:
                    this.chartLayersViewer.Cursor = this.chartViewerCursor[11];
                    toolStripStatusLabelTip.Text = "";
                    break;
                case Operation.PanHint:
                    this.chartLayersViewer.Cursor = this.chartViewerCursor[8];
                    toolStripStatusLabelTip.Text = "";
                    break;
                case Operation.ZoomInHint:
                    this.chartLayersViewer.Cursor = this.chartViewerCursor[9];
                    toolStripStatusLabelTip.Text = "";
                    break;
                case Operation.ZoomOutHint:
                    this.chartLayersViewer.Cursor = this.chartViewerCursor[10];
                    toolStripStatusLabelTip.Text = "";
                    break;
                default:
                    this.chartLayersViewer.Cursor = this.chartViewerCursor[0];
                    toolStripStatusLabelTip.Text = "";
                    break;
            }
            // The event is raised on every call that gets this far, even when the cursor is
            // unchanged.
            if (this.l != null)
            {
                this.l(this, new EventArgs());
            }
        }

        /// <summary>
        /// B and L are formatted in the configured coordinate unit, and the position is also
        /// projected to grid X/Y. The grid values show four decimals, so 12.34567 is displayed as
        /// 12.3457.
        /// </summary>
        protected void UpdateCursorCoord(PointXY pos)
        {
            toolStripStatusLabelB.Text = "浏览器B坐标 " + this.Lat2Str(pos.dNorth, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true);
            toolStripStatusLabelL.Text = "浏览器L坐标 " + this.Lon2Str(pos.dEast, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false);
            double north = 0.0;
            double east = 0.0;
            HiMaxSys.CurrentCoord.BLtoxy(pos.dNorth, pos.dEast, ref north, ref east);
            toolStripStatusLabelNorth.Text = "浏览器X坐标 " + north.ToString("0.0000");
            toolStripStatusLabelEast.Text = "浏览器Y坐标 " + east.ToString("0.0000");
        }
    }
}
