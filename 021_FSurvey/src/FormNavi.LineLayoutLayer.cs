/*
 * Lays out a polyline on the chart viewer point by point, with snapping to nearby points and a
 * dashed cursor line that follows the mouse. The laid-out points live as a List<Collector.PointXY>
 * in lineLayoutLayer.Tag, which LineLayoutLayer_Init creates empty; the redraw and cursor methods
 * cast that Tag, so Init must run before them. LineLayoutLayer_MouseMove stores the cursor
 * position in CursorLayer.Tag and invalidates the viewer, and LineLayoutLayer_CursorRedraw reads
 * it back. LineLayoutLayer_MouseDown hands clicks to the plan draw form as points or caught
 * baselines, and LineLayoutLayer_Dispose removes the layer and closes that form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WindowsAPI;

namespace FSurvey
{
    public partial class FormNavi : Survey.BaseForm
    {
        /// <summary>
        /// Adds and removes handlers without a lock: the accessor reads the current delegate,
        /// builds the combined or reduced one, and swaps it in only if the field still holds what
        /// was read; otherwise it retries. Handlers that subscribe at the same moment therefore do
        /// not overwrite each other.
        /// </summary>
        public event MyOwn ThemeChange
        {
            add
            {
                MyOwn myOwn;
                MyOwn myOwn2 = this.myOwn;

                do
                {
                    myOwn = myOwn2;
                    MyOwn myOwn3 = (MyOwn)Delegate.Combine(myOwn, value);
                    // CompareExchange returns the value the field held before the call; if that
                    // differs from the value read, another thread changed it and the loop repeats
                    // with the newer value.
                    myOwn2 = System.Threading.Interlocked.CompareExchange(ref this.myOwn, myOwn3, myOwn);
                } while (myOwn2 != myOwn);
            }
            remove
            {
                MyOwn myOwn;
                MyOwn myOwn2 = this.myOwn;

                do
                {
                    myOwn = myOwn2;
                    MyOwn myOwn3 = (MyOwn)Delegate.Remove(myOwn, value);
                    myOwn2 = System.Threading.Interlocked.CompareExchange(ref this.myOwn, myOwn3, myOwn);
                } while (myOwn2 != myOwn);
            }
        }

        /// <summary>
        /// Snaps a screen point to a laid-out vertex that lies inside the viewer and within 10
        /// pixels on both axes; the first match wins. Example: a click at (100,100) catches a
        /// vertex at (108,95), but not one at (110,100), because the test is strictly less than 10.
        /// The loop stops before the last vertex, so that vertex is never tested here. With no
        /// match, the result comes from planLineLayer.CatchPort.
        /// </summary>
        private bool CatchPoint2(System.Drawing.Point point, ref Collector.PointXY result)
        {
            if (lineLayoutLayer != null)
            {
                List<Collector.PointXY> lines = (List<Collector.PointXY>)lineLayoutLayer.Tag;
                for (int i = 0; i < lines.Count - 1; i++)
                {
                    Collector.PointXY tmpxy0 = lines[i];
                    System.Drawing.Point tmppoint = chartLayersViewer.CoordinateLayer.CoordToScreen(tmpxy0);
                    System.Drawing.Rectangle tmprc = chartLayersViewer.ClientRectangle;
                    if (tmprc.Contains(tmppoint) && Math.Abs(tmppoint.X - point.X) < 10 && Math.Abs(tmppoint.Y - point.Y) < 10)
                    {
                        result = tmpxy0;
                        return true;
                    }
                }
            }

            return planLineLayer.CatchPort(point, ref result);
        }

        /// <summary>
        /// Replaces any previous layer, removing and disposing it first, so only one layout layer
        /// stays attached. Clearing the cursor Tag stops a stale position from being drawn.
        /// </summary>
        protected void LineLayoutLayer_Init()
        {
            if (lineLayoutLayer != null)
            {
                chartLayersViewer.RemoveLayer(lineLayoutLayer);
                lineLayoutLayer.Dispose();
                lineLayoutLayer = null;
            }
            lineLayoutLayer = chartLayersViewer.CreateCompatibleLayer();

            lineLayoutLayer.RedrawEvent += new EventHandler(lineLayoutLayer_RedrawEvent);
            lineLayoutLayer.Tag = new List<Collector.PointXY>();
            chartLayersViewer.AddLayer(lineLayoutLayer);
            chartLayersViewer.CursorLayer.Tag = null;
        }

        /// <summary>
        /// Clearing the cursor layer and refreshing removes the leftover dashed line. If no layer
        /// exists, only the tool-form check runs.
        /// </summary>
        protected void LineLayoutLayer_Dispose()
        {
            if (lineLayoutLayer != null)
            {
                chartLayersViewer.RemoveLayer(lineLayoutLayer);
                lineLayoutLayer.Dispose();
                lineLayoutLayer = null;
                chartLayersViewer.CursorLayer.Clear();
                chartLayersViewer.CursorLayer.Tag = null;
                chartLayersViewer.Refresh();
            }

            if (currentToolForm is Survey.Controls.PlanDrawForm)
            {
                planDrawform.Dispose();
                CloseCurrentToolForm();
            }
        }

        /// <summary>
        /// Draws each vertex as a marker and joins each consecutive pair. For three points it draws
        /// marker 0, then marker 1 and segment 0–1, then marker 2 and segment 1–2.
        /// </summary>
        private void lineLayoutLayer_RedrawEvent(object sender, EventArgs e)
        {
            nint handle = lineLayoutLayer.Handle;
            int i;
            List<Collector.PointXY> list = (List<Collector.PointXY>)lineLayoutLayer.Tag;
            if (list.Count > 1)
            {
                this.DrawLineElement2(handle, list[0]);
                for (i = 1; i < list.Count; i++)
                {
                    this.DrawLineElement2(handle, list[i]);
                    this.DrawLineElement2(handle, list[i - 1], list[i]);
                }
            }
            else if (list.Count == 1)
            {
                this.DrawLineElement2(handle, list[0]);
            }
            // Releases the handle taken at the start of the method.
            lineLayoutLayer.ReleaseHandle(false);
        }

        /// <summary>
        /// Draws a 2-pixel solid segment in the path colour. The old pen and background mode are
        /// restored before the created pen is deleted, because a GDI object must not be deleted
        /// while it is selected. Mode 1 is Win32 TRANSPARENT.
        /// </summary>
        private void DrawLineElement2(nint hdc, Collector.PointXY start, Collector.PointXY end)
        {
            System.Drawing.Point lPoint = this.chartLayersViewer.CoordinateLayer.CoordToScreen(start);
            System.Drawing.Point point = this.chartLayersViewer.CoordinateLayer.CoordToScreen(end);
            int hObject = Win32Tools.CreatePen(Win32Tools.PenStyles.Solid, 2, ColorTranslator.ToWin32(Color.FromArgb(0xfc, 0x7f, 0x44)));
            int hgdiobj = Win32Tools.SelectObject(hdc, hObject);
            int oldMode = Win32Tools.SetBkMode(hdc, 1);
            Win32Tools.MoveToEx(hdc, lPoint.X, lPoint.Y);
            Win32Tools.LineTo(hdc, point.X, point.Y);
            Win32Tools.SetBkMode(hdc, oldMode);
            Win32Tools.SelectObject(hdc, hgdiobj);
            Win32Tools.DeleteObject(hObject);
        }

        /// <summary>
        /// Draws a filled circle whose bounding box spans ±5 pixels around the point. The original
        /// pen and brush are selected back in before the created ones are deleted.
        /// </summary>
        private void DrawLineElement2(nint hdc, Collector.PointXY start)
        {
            System.Drawing.Point lPoint = this.chartLayersViewer.CoordinateLayer.CoordToScreen(start);
            int hObject = Win32Tools.CreatePen(Win32Tools.PenStyles.Solid, 1, ColorTranslator.ToWin32(Color.FromArgb(0xfc, 0x7f, 0x44)));
            int hgdiobj = Win32Tools.SelectObject(hdc, hObject);
            int hBrush = Win32Tools.CreateSolidBrush(ColorTranslator.ToWin32(Color.FromArgb(0xfc, 0x7f, 0x44)));
            int hOldBrush = Win32Tools.SelectObject(hdc, hBrush);
            Win32Tools.Ellipse(hdc, lPoint.X - 5, lPoint.Y - 5, lPoint.X + 5, lPoint.Y + 5);
            Win32Tools.SelectObject(hdc, hgdiobj);
            Win32Tools.SelectObject(hdc, hOldBrush);
            Win32Tools.DeleteObject(hObject);
            Win32Tools.DeleteObject(hBrush);
        }

        /// <summary>
        /// Only records the position and asks for a repaint; the drawing happens in
        /// LineLayoutLayer_CursorRedraw.
        /// </summary>
        protected void LineLayoutLayer_MouseMove(Collector.PointXY pos)
        {
            if (formContainer != null)
            {
                formContainer.CurPosition = pos;
            }

            chartLayersViewer.CursorLayer.Tag = pos;
            chartLayersViewer.Invalidate();
        }

        /// <summary>
        /// Does nothing without an active tool form or a stored cursor position. When snapping is
        /// allowed and succeeds, pos is replaced by the caught point and a catch marker is drawn,
        /// so the dashed line ends on the snapped point.
        /// </summary>
        protected void LineLayoutLayer_CursorRedraw()
        {
            System.Drawing.Point point;
            System.Drawing.Point point2;
            System.Drawing.Point lPoint;
            if (currentToolForm == null || chartLayersViewer.CursorLayer.Tag == null)
            {
                return;
            }
            chartLayersViewer.CursorLayer.ReleaseHandle(false);
            Collector.PointXY pos = (Collector.PointXY)chartLayersViewer.CursorLayer.Tag;
            IntPtr handle = chartLayersViewer.CursorLayer.Handle;
            if (CanCatchPort)
            {
                if (this.CatchPoint2(this.chartLayersViewer.CoordinateLayer.CoordToScreen(pos), ref pos))
                {
                    DrawCatchPoint(handle, this.chartLayersViewer.CoordinateLayer.CoordToScreen(pos));
                }
            }
            // Under the sector baseline form only the snap marker is shown, with no dashed line.
            if (currentToolForm is PlanLine.SectorBaseLineForm)
            {
                return;
            }
            List<Collector.PointXY> list = (List<Collector.PointXY>)lineLayoutLayer.Tag;
            if (list.Count > 0)
            {
                lPoint = this.chartLayersViewer.CoordinateLayer.CoordToScreen(list[list.Count - 1]);
                point = this.chartLayersViewer.CoordinateLayer.CoordToScreen(pos);
                int ptr = Win32Tools.CreatePen(Win32Tools.PenStyles.Dash, 1, ColorTranslator.ToWin32(Color.FromArgb(0xfc, 0x7f, 0x44)));
                int ptr8 = Win32Tools.SelectObject(handle, ptr);
                int oldMode = Win32Tools.SetBkMode(handle, 1);
                Win32Tools.MoveToEx(handle, lPoint.X, lPoint.Y);
                Win32Tools.LineTo(handle, point.X, point.Y);
                // For an area with at least two vertices, a second dashed line from the first
                // vertex previews how the polygon will close.
                if (planDrawform is PlanLine.AreaSetForm && list.Count > 1)
                {
                    point2 = this.chartLayersViewer.CoordinateLayer.CoordToScreen(list[0]);
                    Win32Tools.MoveToEx(handle, point2.X, point2.Y);
                    Win32Tools.LineTo(handle, point.X, point.Y);
                }
                Win32Tools.SetBkMode(handle, oldMode);
                Win32Tools.SelectObject(handle, ptr8);
                Win32Tools.DeleteObject(ptr);
            }
        }

        /// <summary>
        /// Acts only while a plan draw form is active. A plain click adds the map coordinate as a
        /// point. In draw-from-line mode the click is tested against common baselines in screen
        /// space, and a miss adds nothing.
        /// </summary>
        protected void LineLayoutLayer_MouseDown(Collector.PointXY pos)
        {
            if (currentToolForm is Survey.Controls.PlanDrawForm)
            {
                if (!planDrawform.IsDrawFromLine)
                {
                    planDrawform.AddPoint(pos);
                    return;
                }

                SurveyLib.BaseLine baseline = null;
                var spos = chartLayersViewer.CoordinateLayer.CoordToScreen(pos);
                if (planLineLayer.CatchCommmonBaseLine(spos, ref baseline))
                {
                    planDrawform.AddBaseLine(baseline);
                }
            }
        }

        /// <summary>
        /// Sums the straight-line distances between consecutive points, using north and east
        /// offsets. Example: (0,0),(3,4),(3,10) gives 5 + 6 = 11. An empty or single-point array
        /// gives 0, because the loop condition fails at once.
        /// </summary>
        private double ComulateMileage(Collector.PointXY[] XYline)
        {
            double mileage = 0.0;
            int index = 0;
            while (index < (XYline.Length - 1))
            {
                mileage += Math.Sqrt(((XYline[index].dNorth - XYline[index + 1].dNorth) * (XYline[index].dNorth - XYline[index + 1].dNorth)) + ((XYline[index].dEast - XYline[index + 1].dEast) * (XYline[index].dEast - XYline[index + 1].dEast)));
                index++;
            }
            return mileage;
        }
    }
}
