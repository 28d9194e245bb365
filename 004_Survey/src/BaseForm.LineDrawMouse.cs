/*
 * Draws and finishes a polyline the user sketches on the chart. The points placed so far are kept
 * in lineDrawLayer.Tag as a List<PointXY>, and the cursor position is kept in CursorLayer.Tag. On
 * each cursor redraw, a dashed segment runs from the last placed point to the cursor, plus a snap
 * marker, a circle and a box showing the angle and distance. CatchPoint snaps a screen position to
 * a nearby vertex, checking the draft list first, then EditLineData, then the plan line layer. A
 * double click turns a draft of two or more points into a saved base line and resets the list.
 * Closing the line edit form returns the viewer to browse mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using ControlLib;
using SurveyLib;
using Collector;
using Survey.Controls;
using HCollector.DataSturct;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace Survey
{
    public partial class BaseForm : DockContent
    {
        #region 画线图层回调
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void LineDrawLayer_CursorRedraw()
        {
            // Nothing is drawn until a cursor position has been stored in the tag, because the tag
            // is cast to PointXY just below.
            if (chartLayersViewer.CursorLayer.Tag != null)
            {
                chartLayersViewer.CursorLayer.setRedraw(false);//更新绘制方式为返回绘制
                PointXY data = (PointXY)chartLayersViewer.CursorLayer.Tag;
                IntPtr hdc = chartLayersViewer.CursorLayer.LayerDC;
                // On a snap, data is replaced by ref with the caught vertex, so the dashed segment
                // ends at that vertex; the readout at the end of this block is passed the tag
                // position again.
                if (CanCatchPort && CatchPoint(chartLayersViewer.CoordinateLayer.CoordToScreen(data), ref data))
                {
                    DrawCatchPoint(hdc, chartLayersViewer.CoordinateLayer.CoordToScreen(data));
                }
                // The tag must already hold a List<PointXY>; the double-click handler puts a new
                // empty list there after each finished line.
                List<PointXY> points = (List<PointXY>)lineDrawLayer.Tag;
                if (points.Count > 0)
                {
                    Point lastPoint = chartLayersViewer.CoordinateLayer.CoordToScreen(points[points.Count - 1]);
                    Point cursorPoint = chartLayersViewer.CoordinateLayer.CoordToScreen(data);
                    // The pen and background mode are swapped in here and restored below before
                    // DeleteObject, since a GDI object should not be deleted while it is still
                    // selected into the DC.
                    int hotPen = WindowsAPI.GDI.CreatePen(WindowsAPI.PenStyle.Dash, 1, System.Drawing.ColorTranslator.ToWin32(Color.FromArgb(252, 127, 68)));
                    int oldPen = WindowsAPI.GDI.SelectObject(hdc, hotPen);
                    int oldMode = WindowsAPI.GDI.SetBkMode(hdc, WindowsAPI.GDI.TRANSPARENT);
                    // The segment is clipped to the viewer's client area, and each piece returned
                    // is drawn as its own polyline.
                    Point[][] polyPoints = AreaClip.ClipPolyline(new Point[] { lastPoint, cursorPoint }, chartLayersViewer.ClientRectangle);
                    for (int j = 0; j < polyPoints.Length; j++)
                    {
                        Point[] PI = polyPoints[j];
                        WindowsAPI.GDI.Polyline(hdc, PI, PI.Length);
                    }
                    WindowsAPI.GDI.SetBkMode(hdc, oldMode);
                    WindowsAPI.GDI.SelectObject(hdc, oldPen);
                    WindowsAPI.GDI.DeleteObject(hotPen);
                    DrawAsisitElement(chartLayersViewer.CursorLayer.LayerDC, points[points.Count - 1], (PointXY)chartLayersViewer.CursorLayer.Tag);
                }
            }
        }

        /// <summary>
        /// 画线图层：鼠标按下事件处理
        /// </summary>
        /// <param name="pos"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void LineDrawLayer_MouseDown(PointXY pos)
        {
            // Only a PlanDrawForm reacts to the click. The position is converted to screen pixels
            // so CatchPoint can compare distances, and a caught vertex replaces pos before
            // StationMove gets it.
            if ((currentToolForm != null) && (currentToolForm is PlanDrawForm))
            {
                Point p = chartLayersViewer.CoordinateLayer.CoordToScreen(pos);
                if (CanCatchPort)
                {
                    CatchPoint(p, ref pos);
                }
                PlanDrawForm planDrawForm = (PlanDrawForm)currentToolForm;
                planDrawForm.StationMove(pos);
            }
        }
        /// <summary>
        /// 画线图层：鼠标双击事件处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void LineDrawLayer_MouseDoubleClick()
        {
            if (currentToolForm != null)
            {
                // This is an exact type match, so a subclass of DrawPlanLine would not receive
                // EndDraw.
                if (currentToolForm.GetType() == typeof(DrawPlanLine))
                {
                    ((DrawPlanLine)currentToolForm).EndDraw();
                }
            }
            List<PointXY> points = (List<PointXY>)lineDrawLayer.Tag;
            // With one point or none, no line is built, but the draft is still cleared below.
            if (points.Count > 1)
            {
                CommonBaseLine baseLine = new CommonBaseLine();
                // The current base line count is appended to the default name; for example, with 3
                // base lines already stored the new name ends in "3".
                baseLine.lineName += planLineLayer.PlanManager.BaseLinesCount.ToString();
                baseLine.AddBasePoints(points.ToArray());
                Line line = new Line();
                // The base line gets a single line, numbered 1, holding the same points as its
                // base points. It is saved at once.
                line.LineNumber = 1;
                line.AddRange(points.ToArray());
                baseLine.AddLine(line);
                planLineLayer.PlanManager.Add(baseLine);
                planLineLayer.PlanManager.Save();
                planLineLayer.RefreshMap();
            }
            // A fresh list restarts the draft, and the refreshes clear the dashed segment and the
            // readout from the screen.
            lineDrawLayer.Tag = new List<PointXY>();
            lineDrawLayer.RefreshMap();
            chartLayersViewer.CursorLayer.RefreshMap();
            chartLayersViewer.Refresh();
        }

        //捕获点
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CatchPoint(Point point, ref PointXY result)
        {
            if (lineDrawLayer != null)
            {
                List<PointXY> points = (List<PointXY>)lineDrawLayer.Tag;
                // The bound Count - 1 leaves out the last placed point. On an empty list the bound
                // is -1, so the loop does not run.
                for (int i = 0; i < points.Count - 1; i++)
                {
                    PointXY p = points[i];
                    Point screenPoint = chartLayersViewer.CoordinateLayer.CoordToScreen(p);
                    Rectangle rect = chartLayersViewer.ClientRectangle;
                    // Only vertices visible on screen can catch. The test is a square, not a
                    // circle: a vertex at (100,100) catches a cursor at (109,91) but not one at
                    // (110,100). The first match in list order wins.
                    if (rect.Contains(screenPoint))
                    {
                        if (Math.Abs(screenPoint.X - point.X) < 10 && Math.Abs(screenPoint.Y - point.Y) < 10)
                        {
                            result = p;
                            return true;
                        }
                    }
                }

            }
            if (EditLineData != null)
            {
                for (int i = 0; i < EditLineData.Count; i++)
                {
                    PointXY p = EditLineData[i];
                    Point screenPoint = chartLayersViewer.CoordinateLayer.CoordToScreen(p);
                    Rectangle rect = chartLayersViewer.ClientRectangle;
                    if (rect.Contains(screenPoint))
                    {
                        if (Math.Abs(screenPoint.X - point.X) < 10 && Math.Abs(screenPoint.Y - point.Y) < 10)
                        {
                            result = p;
                            return true;
                        }
                    }
                }
            }

            // If nothing matched locally, the plan line layer's own catch decides both the result
            // and the return value.
            return planLineLayer.CatchPort(point, ref result);
        }
        //绘制辅助元素
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DrawAsisitElement(IntPtr hdc, PointXY start, PointXY end)
        {
            Point center = chartLayersViewer.ClientCenter;
            Point startPoint = chartLayersViewer.CoordinateLayer.CoordToScreen(start);
            Point endPoint = chartLayersViewer.CoordinateLayer.CoordToScreen(end);

            // r is the pixel distance between the two points; for example, start (0,0) and end
            // (3,4) give r = 5, so the circle is centred on start and passes through the cursor.
            int r = (int)Math.Sqrt((startPoint.X - endPoint.X) * (startPoint.X - endPoint.X) + (startPoint.Y - endPoint.Y) * (startPoint.Y - endPoint.Y));
            int oldMode = WindowsAPI.GDI.SetBkMode(hdc, WindowsAPI.GDI.TRANSPARENT);
            int hotPen = WindowsAPI.GDI.CreatePen(WindowsAPI.PenStyle.Solid, 2, System.Drawing.ColorTranslator.ToWin32(Color.FromArgb(252, 127, 68)));
            int oldPen = WindowsAPI.GDI.SelectObject(hdc, hotPen);
            int oldBrush = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(WindowsAPI.GDI.NULL_BRUSH));
            // The circle is only drawn on the cursor layer's DC. A dotted red pen stands in for
            // the hot pen while it is drawn. The null brush selected above keeps the ellipse
            // hollow.
            if (hdc == chartLayersViewer.CursorLayer.LayerDC)
            {
                int dotPen = WindowsAPI.GDI.CreatePen(WindowsAPI.PenStyle.Dot, 1, System.Drawing.ColorTranslator.ToWin32(Color.FromArgb(255, 0, 0)));
                int prevPen = WindowsAPI.GDI.SelectObject(hdc, dotPen);
                /*圆*/
                WindowsAPI.GDI.Ellipse(hdc, startPoint.X - r, startPoint.Y - r, startPoint.X + r, startPoint.Y + r);
                WindowsAPI.GDI.SelectObject(hdc, prevPen);
                WindowsAPI.GDI.DeleteObject(dotPen);
                WindowsAPI.GDI.SelectObject(hdc, oldBrush);
            }

            /*角度添加文本显示*/
            double distAngle;
            // When north is taken from position, azimuthOffset is subtracted and the result is
            // wrapped. For example, 10 - 30 = -20 becomes 340. A value of exactly 360 is left as
            // it is.
            distAngle = Azimuth(start.dNorth, start.dEast, end.dNorth, end.dEast);
            if (HiMaxSys.CurrentDisplayConfig.NorthType == NorthType.Position)
            {
                distAngle -= azimuthOffset;
                if (distAngle > 360)
                    distAngle -= 360;
                if (distAngle < 0)
                    distAngle += 360;
            }
            /*距离添加文本显示*/
            double distance;
            distance = Distance(start.dNorth, start.dEast, end.dNorth, end.dEast);
            string angle = Survey.Properties.Resources.倾角 + ":" + distAngle.ToString("0.00") + "°";
            string dis = Survey.Properties.Resources.距离 + ":" + Units.ToFormatDistance(distance, HiMaxSys.CurrentDisplayConfig.DisplayUnits.DistanceUnit);

            // The font is 15 pixels high with normal weight 400. It is created for each call and
            // deleted at the end.
            int myFont = WindowsAPI.GDI.CreateFont(15, 0, 0, 0, 400, 0, 0, 0, 134, 0, 0, 0, 32, "@宋体");
            int backBrush = WindowsAPI.GDI.CreateSolidBrush(ColorTranslator.ToWin32(Color.FromArgb(255, 255, 225)));
            int framePen = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(WindowsAPI.GDI.BLACK_PEN));
            int oldBackBrush = WindowsAPI.GDI.SelectObject(hdc, backBrush);
            int oldfont = WindowsAPI.GDI.SelectObject(hdc, myFont);
            int oldcolor = WindowsAPI.GDI.SetTextColor(hdc, ColorTranslator.ToWin32(Color.FromArgb(122, 122, 122)));

            WindowsAPI.RECT recAngleText = new WindowsAPI.RECT();
            WindowsAPI.RECT recDistanceText = new WindowsAPI.RECT();
            // DT_CALCRECT only measures the text into the empty rectangle and draws
            // nothing, so each rectangle holds just the text size from origin 0,0.
            WindowsAPI.GDI.DrawText(hdc, angle, angle.Length, ref recAngleText, WindowsAPI.GDI.DT_CALCRECT);
            WindowsAPI.GDI.DrawText(hdc, dis, dis.Length, ref recDistanceText, WindowsAPI.GDI.DT_CALCRECT);

            // If the cursor is right of the centre, the box ends 70 px left of the cursor;
            // otherwise it starts 20 px to its right. For example, with text 80 wide, cursor x =
            // 500 and centre x = 400, Left = 350 and Right = 430. The += form works because the
            // measured rectangle starts at 0.
            if (endPoint.X > center.X)
            {
                recAngleText.Left = endPoint.X - 70 - (recAngleText.Right - recAngleText.Left);
                recAngleText.Right = endPoint.X - 70;
            }
            else
            {
                recAngleText.Left += endPoint.X + 20;
                recAngleText.Right += endPoint.X + 20;
            }
            // The vertical placement follows the same idea: the box sits 20 px above the cursor
            // when it is below the centre, and 20 px below it otherwise.
            if (endPoint.Y > center.Y)
            {
                recAngleText.Top = endPoint.Y - 20 - (recAngleText.Bottom - recAngleText.Top);
                recAngleText.Bottom = endPoint.Y - 20;
            }
            else
            {
                recAngleText.Top += endPoint.Y + 20;
                recAngleText.Bottom += endPoint.Y + 20;
            }

            // The distance text goes directly under the angle text with the same left edge. Adding
            // offsets to its measured size gives its final corners.
            recDistanceText.Left = recAngleText.Left;
            recDistanceText.Right += recAngleText.Left;
            recDistanceText.Top = recAngleText.Bottom;
            recDistanceText.Bottom += recAngleText.Bottom;

            // A black-framed, light yellow box with 3 px of padding is drawn behind both texts,
            // wide enough for the longer one.
            WindowsAPI.GDI.Rectangle(hdc, recAngleText.Left - 3, recAngleText.Top - 3, Math.Max(recAngleText.Right, recDistanceText.Right) + 3, recDistanceText.Bottom + 3);

            // The flags are DT_NOCLIP and DT_SINGLELINE, so each text is drawn on one line without
            // being clipped to its rectangle.
            WindowsAPI.GDI.DrawText(hdc, angle, angle.Length, ref recAngleText, 0x00000100 | 0x00000020);

            WindowsAPI.GDI.DrawText(hdc, dis, dis.Length, ref recDistanceText, 0x00000100 | 0x00000020);

            // Everything is restored before the created font and brush are deleted. framePen holds
            // the pen that was selected before the black one, and oldPen is restored last so the
            // hot pen can be deleted.
            WindowsAPI.GDI.SetTextColor(hdc, oldcolor);
            WindowsAPI.GDI.SetBkMode(hdc, oldMode);
            WindowsAPI.GDI.SelectObject(hdc, oldfont);
            WindowsAPI.GDI.SelectObject(hdc, oldBackBrush);
            WindowsAPI.GDI.SelectObject(hdc, framePen);
            WindowsAPI.GDI.DeleteObject(myFont);
            WindowsAPI.GDI.DeleteObject(backBrush);
            WindowsAPI.GDI.SelectObject(hdc, oldPen);
            WindowsAPI.GDI.DeleteObject(hotPen);
        }
        #endregion

        /// <summary>
        /// 线编辑窗口关闭事件处理
        /// 设置当前图层为浏览模式
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LineEditForm_FormClosed(object sender, EventArgs e)
        {
            // The viewer goes back to browse mode and the reference to the closed edit form is
            // cleared.
            chartLayersViewer.CurrentOperation = Operation.浏览模式;
            lineEditForm = null;
        }
    }
}
