/*
 * Lets the user measure on the chart: a dedicated layer stores measured points in its Tag as a
 * list of point lists, and its redraw handler draws each point with a coordinate label. The
 * handler also sums the segment lengths and can draw a total-length label. MeasureLayer_Init must
 * run before the redraw handler, Area or MeasureLayer_Dispose, because they all read the layer
 * field and cast its Tag. The stored points hold latitude in dNorth and longitude in dEast, and
 * Distance and Area project them to plane coordinates. CurrentLayer.Tag may carry one extra point
 * that Area adds as a final vertex.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ControlLib;
using Collector;
using WeifenLuo.WinFormsUI.Docking;
using System.Drawing;
using WindowsAPI;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using SurveyLib;
using System.Runtime.CompilerServices;

namespace Survey
{
    public partial class BaseForm : DockContent
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void MeasureLayer_Init()
        {
            // Re-initialising replaces any existing measurement layer, so a second call drops the
            // earlier points instead of keeping two layers.
            if (measureLayer != null)
            {
                chartLayersViewer.RemoveLayer(measureLayer);
                measureLayer.Dispose();
                measureLayer = null;
            }
            measureLayer = chartLayersViewer.CreateCompatibleLayer();
            measureLayer.RedrawEvent += new EventHandler(measureLayer_RedrawEvent);
            // Only the first inner list is read by the code below; starting with one empty list
            // keeps measureList[0] valid before any point is added.
            List<List<PointXY>> measurements = new List<List<PointXY>>();
            measurements.Add(new List<PointXY>());
            measureLayer.Tag = measurements;
            chartLayersViewer.AddLayer(measureLayer);
            // Clears the extra point that Area would otherwise append to the polygon.
            chartLayersViewer.CurrentLayer.Tag = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toolStripButtonRuler_Click(object sender, EventArgs e)
        {
            chartLayersViewer.CurrentOperation = Operation.Measure;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void MeasureLayer_Dispose()
        {
            // Requires a layer made by MeasureLayer_Init; if the field is null,
            // measureLayer.Dispose throws.
            chartLayersViewer.RemoveLayer(measureLayer);
            measureLayer.Dispose();
            measureLayer = null;
            chartLayersViewer.CurrentLayer.Clear();
            chartLayersViewer.CurrentLayer.Tag = null;
            chartLayersViewer.Refresh();
        }

        /// <summary>
        /// 距离计算
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected double Distance(double B1, double L1, double B2, double L2)
        {
            PointXY pt1 = new PointXY();
            PointXY pt2 = new PointXY();
            // The converter is built from the first point's L1, and both points go through it, so
            // they are projected consistently.
            HCollector.FunctionClass.CoordConvert c = new HCollector.FunctionClass.CoordConvert(L1);
            pt1 = c.GetGaussLocalCoord(B1, L1);
            pt2 = c.GetGaussLocalCoord(B2, L2);
            // Plane Euclidean distance between the projected points. Example: north/east (100,200)
            // and (103,204) give differences -3 and -4, so the result is 5.
            double dbNorDiff = pt1.dNorth - pt2.dNorth;
            double dbEasDiff = pt1.dEast - pt2.dEast;
            return Math.Sqrt(dbNorDiff * dbNorDiff + dbEasDiff * dbEasDiff);
        }

        /// <summary>
        /// 面积计算
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected double Area()
        {
            List<List<PointXY>> measureList = (List<List<PointXY>>)measureLayer.Tag;
            List<PointXY> ptList = new List<PointXY>();
            // Works on a copy, so appending the extra point does not change the stored
            // measurement.
            ptList.AddRange(measureList[0]);
            if (chartLayersViewer.CurrentLayer.Tag != null)
            {
                ptList.Add((PointXY)chartLayersViewer.CurrentLayer.Tag);
            }
            double area = 0.0;
            // Shoelace formula. The (i+1)%Count index wraps the last vertex to the first and
            // closes the polygon. Example: plane points (0,0),(0,1),(1,1),(1,0) give terms
            // 0,-1,-1,0, a sum of -2, and an area of 1. With fewer than three points the terms
            // cancel to 0. An empty list skips the loop, so the modulo never divides by zero.
            for (int i = 0; i < ptList.Count; i++)
            {
                PointXY pt1 = new PointXY();
                HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(ptList[i].dNorth, ptList[i].dEast, ref pt1.dNorth, ref pt1.dEast);
                int bullet = (i + 1) % ptList.Count;
                PointXY pt2 = new PointXY();
                HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(ptList[bullet].dNorth, ptList[bullet].dEast, ref pt2.dNorth, ref pt2.dEast);
                area += pt1.dNorth * pt2.dEast - pt1.dEast * pt2.dNorth;
            }
            // Abs makes the result independent of whether the points run clockwise or
            // counter-clockwise.
            area = 0.5 * Math.Abs(area);
            return area;
        }

        /// <summary>
        /// 方位角计算
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected double Azimuth(double B1, double L1, double B2, double L2)
        {
            PointXY pt1 = chartLayersViewer.CoordinateLayer.CoordToGrid(B1, L1);
            PointXY pt2 = chartLayersViewer.CoordinateLayer.CoordToGrid(B2, L2);
            double dbDiffN = pt2.dNorth - pt1.dNorth;
            double dbDiffE = pt2.dEast - pt1.dEast;
            double dDist = Math.Sqrt(dbDiffN * dbDiffN + dbDiffE * dbDiffE);
            // Coincident points would make the division below divide by zero, so they return 0.
            if (dDist < 0.0001)
                return 0;
            // Acos gives 0..π and cannot tell east from west, so the sign of the east difference
            // picks the half. The result is measured clockwise from north in 0..360 degrees.
            // Example: dN=1, dE=1 gives 45; dN=0, dE=-1 gives 2π-π/2, which is 270.
            double val = dbDiffN / dDist;
            double angle;
            if (dbDiffE >= 0.0)
            {
                angle = Math.Acos(val);
            }
            else
            {
                angle = Math.PI * 2 - Math.Acos(val);
            }
            return angle / Math.PI * 180.0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void measureLayer_RedrawEvent(object sender, EventArgs e)
        {
            List<List<PointXY>> measureList = (List<List<PointXY>>)measureLayer.Tag;
            IntPtr hdc = measureLayer.CreateCompatibleDC();
            // The layer is repainted from scratch each time, from the stored points.
            measureLayer.Clear(false);
            // A single point gets only its marker, and an empty list draws nothing, so the segment
            // loop always has a previous point.
            if (measureList[0].Count <= 1)
            {
                if (measureList[0].Count == 1)
                {
                    DrawMeasureElement(hdc, measureList[0][0]);
                }
                return;
            }
            DrawMeasureElement(hdc, measureList[0][0]);
            double Distan = 0;

            // Each segment adds its projected length to the running total before it is drawn with
            // the two-point overload.
            for (int i = 1; i < measureList[0].Count; i++)//重新绘制已有单元线段
            {
                Distan += Distance(measureList[0][i - 1].dNorth, measureList[0][i - 1].dEast, measureList[0][i].dNorth, measureList[0][i].dEast);
                DrawMeasureElement(hdc, measureList[0][i - 1], measureList[0][i]);
            }
            // The total-length label is drawn only when the outer list holds more than one inner
            // list. With the single list that MeasureLayer_Init creates, drawing stops here.
            if (measureList.Count <= 1)
                return;

            Point center = chartLayersViewer.ClientCenter;
            Point pt = chartLayersViewer.CoordinateLayer.CoordToScreen(measureList[0][measureList[0].Count - 1]);
            string distStr = "总长度: " + Units.ToFormatDistance(Distan, HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.DisplayUnits.DistanceUnit);
            int hFont = GDI.CreateFont(18, 0, 0, 0, 400, 0, 0, 0, 1, 0, 0, 0, 32, "");
            int hBrush = GDI.CreateSolidBrush(GDI.RGB(255, 255, 225));
            int hpen = GDI.CreatePen(0, 1, GDI.RGB(255, 0, 0));
            int hPrevPen = GDI.SelectObject(hdc, hpen);
            int hPrevBrush = GDI.SelectObject(hdc, hBrush);
            int hPrevFont = GDI.SelectObject(hdc, hFont);
            int prevBkMode = GDI.SetBkMode(hdc, GDI.TRANSPARENT);

            WindowsAPI.RECT rect = new WindowsAPI.RECT();
            // With an empty rect, this call measures the text instead of drawing it: its right and
            // bottom come back as the width and height used below.
            GDI.DrawText(measureLayer.CreateCompatibleDC(), distStr, distStr.Length, ref rect, 1024);
            // Places the label on the side of the last point that faces the view's centre, 10
            // pixels away. Example: text 60 wide, point X 500, centre X 400 gives Left 430 and
            // Right 490. Point X 300 gives 310 to 370, because the measured rect starts at 0.
            if (pt.X > center.X)
            {
                rect.Left = pt.X - 10 - (rect.Right - rect.Left);
                rect.Right = pt.X - 10;
            }
            else
            {
                rect.Left += pt.X + 10;
                rect.Right += pt.X + 10;
            }
            if (pt.Y > center.Y)
            {
                rect.Top = pt.Y - 10 - (rect.Bottom - rect.Top);
                rect.Bottom = pt.Y - 10;
            }
            else
            {
                rect.Top += pt.Y + 10;
                rect.Bottom += pt.Y + 10;
            }
            // The box is padded 5 pixels around the text, outlined with the red pen and filled
            // with the light brush. The transparent background mode keeps the text from painting
            // over that fill.
            GDI.Rectangle(hdc, rect.Left - 5, rect.Top - 5, rect.Right + 5, rect.Bottom + 5);
            GDI.DrawText(hdc, distStr, distStr.Length, ref rect, 288);

            // The previous objects are restored before the created ones are deleted, because GDI
            // objects must not be deleted while selected into a DC.
            GDI.SetBkMode(hdc, prevBkMode);
            GDI.SelectObject(hdc, hPrevFont);
            GDI.SelectObject(hdc, hPrevBrush);
            GDI.SelectObject(hdc, hPrevPen);
            GDI.DeleteObject(hFont);
            GDI.DeleteObject(hBrush);
            GDI.DeleteObject(hpen);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawMeasureElement(IntPtr hdc, PointXY start)
        {
            Point pt1 = chartLayersViewer.CoordinateLayer.CoordToScreen(start);
            Point center = chartLayersViewer.ClientCenter;
            int hPen = GDI.CreatePen(0, 2, GDI.RGB(255, 0, 0));
            int hOldpen = GDI.SelectObject(hdc, hPen);
            int hOldBrush = GDI.SelectObject(hdc, GDI.GetStockObject(GDI.WHITE_BRUSH));
            // A 10-pixel circle centred on the point, with a red outline and white fill. Only the
            // created pen is deleted, because the stock brush is not owned by this code.
            GDI.Ellipse(hdc, pt1.X - 5, pt1.Y - 5, pt1.X + 5, pt1.Y + 5);
            GDI.SelectObject(hdc, hOldpen);
            GDI.SelectObject(hdc, hOldBrush);
            GDI.DeleteObject(hPen);

            // The label shows east first, then north, each to three decimals.
            string coordLabel = start.dEast.ToString("f3") + "," + start.dNorth.ToString("f3");
            int hFont = GDI.CreateFont(16, 0, 0, 0, 400, 0, 0, 0, 1, 0, 0, 0, 32, "");
            int hBrush = GDI.CreateSolidBrush(GDI.RGB(255, 255, 225));
            hOldpen = GDI.SelectObject(hdc, GDI.GetStockObject(GDI.BLACK_PEN));
            hOldBrush = GDI.SelectObject(hdc, hBrush);
            int hOldFont = GDI.SelectObject(hdc, hFont);
            int previousBkMode = GDI.SetBkMode(hdc, GDI.TRANSPARENT);
            int textColor = GDI.SetTextColor(hdc, GDI.RGB(122, 122, 122));

            WindowsAPI.RECT rect = new WindowsAPI.RECT();
            // Measures the label with the font already selected on this DC, then uses the same
            // centre-facing placement as the total-length label, with 3 pixels of padding.
            GDI.DrawText(hdc, coordLabel, coordLabel.Length, ref rect, 1024);
            if (pt1.X > center.X)
            {
                rect.Left = pt1.X - 10 - (rect.Right - rect.Left);
                rect.Right = pt1.X - 10;
            }
            else
            {
                rect.Left += pt1.X + 10;
                rect.Right += pt1.X + 10;
            }
            if (pt1.Y > center.Y)
            {
                rect.Top = pt1.Y - 10 - (rect.Bottom - rect.Top);
                rect.Bottom = pt1.Y - 10;
            }
            else
            {
                rect.Top += pt1.Y + 10;
                rect.Bottom += pt1.Y + 10;
            }
            GDI.Rectangle(hdc, rect.Left - 3, rect.Top - 3, rect.Right + 3, rect.Bottom + 3);
            GDI.DrawText(hdc, coordLabel, coordLabel.Length, ref rect, 288);

            // Restores the text colour, background mode and objects in reverse, then deletes only
            // the font and brush created here; the stock black pen is left alone.
            GDI.SetTextColor(hdc, textColor);
            GDI.SetBkMode(hdc, previousBkMode);
            GDI.SelectObject(hdc, hOldFont);
            GDI.SelectObject(hdc, hOldBrush);
            GDI.SelectObject(hdc, hOldpen);
            GDI.DeleteObject(hFont);
            GDI.DeleteObject(hBrush);
        }
    }
}
