/*
 * Base class for drawing a BaseLine onto a device context through a coordinate layer. Subclasses
 * supply DrawLineObject and must set the line field before any drawing. DrawOperationCoord marks
 * visible base points with square handles when the line is selected. DrawBaseLine draws the base
 * points as a polyline clipped to the layer area and records that the line is on screen. The
 * screen is measured as a rectangle from (0, 0) to the layer's size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SurveyLib
{
    public abstract partial class LineRender
    {
        protected BaseLine line;
        public abstract bool DrawLineObject(IntPtr hdc, Collector.CoordinateLayer coord, int lineWidth = 1, int lineColor = 1);
        public virtual bool DrawOperationCoord(IntPtr hdc, Collector.CoordinateLayer coord)
        {
            // Rectangle.Contains excludes the right and bottom edges, so on an 800 by 600 layer a
            // point at x 800 is dropped and gets no handle.
            Rectangle screen = new Rectangle(new Point(), GetLayerSize(coord /*Layer Size*/));
            List<Point> points = new List<Point>();

            Collector.PointXY[] pts = (Collector.PointXY[])GetBaseLines(line /*BaseLines*/);
            for (int i = 0; i < pts.Length; i++)
            {
                Collector.PointXY corod = pts[i];
                Point pt = CoordToScreen(coord /*Coord To Screen Point*/, corod);
                if (screen.Contains(pt)) //屏幕显示范围判断可以提高速度
                    points.Add(pt);
            }
            // The using block disposes the Graphics made from hdc; the device context itself stays
            // with the caller.
            using (Graphics g = (Graphics)GraphicsFromHdc(hdc /*Graphics Object*/))
            {
                // Points are converted even when the line is not selected, but handles are drawn
                // only for a selected line.
                if (line.Selected)
                {
                    for (int i = 0; i < GetPointCount(points /*Count*/); i++)
                    {
                        // Each handle is an 8 by 8 square centred on the point, filled first and
                        // outlined second so the outline stays on top; for a point at (100, 50) it
                        // covers x 96 to 104.
                        FillRectangle(g /*Fill Rectangle*/, GetWhiteSmokeBrush() /*White Background*/, new Rectangle(points[i].X - 4,
                            points[i].Y - 4, 8, 8));
                        DrawRectangle(/*Graphics*/g, GetBlackPen() /*Black Pen*/, new Rectangle(points[i].X - 4,
                            points[i].Y - 4, 8, 8));
                    }
                }
            }
            return true;
        }

        public virtual bool DrawBaseLine(IntPtr hdc, Collector.CoordinateLayer coord)
        {
            List<Point> pt_list = new List<Point>();
            Collector.PointXY[] pts = (Collector.PointXY[])GetBaseLines(line /*BaseLines*/);
            // Every point is kept, whether on screen or not, because clipping works on segments:
            // dropping off-screen vertices would lose segments that cross the visible area.
            for (int i = 0; i < pts.Length; i++)
            {
                Collector.PointXY pt1 = pts[i];
                Point pt2 = CoordToScreen(coord /*Coord to Screen Point*/, pt1);
                pt_list.Add(pt2);
            }

            Rectangle screen = new Rectangle(new Point(), GetLayerSize(coord /*Layer.LayerSize*/));

            Point[][] point_array = (Point[][])ClipPolyline(ToPointArray(pt_list), screen);
            // When nothing lies on screen, the method returns before creating a pen and leaves
            // IsOnScreen unchanged.
            if (point_array.Length == 0)
                return true;

            int hpen = WindowsAPI.GDI.CreatePen(2/*PS_SOLID = 0,DASH = 1 * /|PS_COSMETIC = 0x00000000*/, 1, WindowsAPI.GDI.RGB(0, 0, 0));
            // SelectObject returns the pen previously selected in hdc, so it can be put back
            // afterwards.
            int hpenOld = WindowsAPI.GDI.SelectObject(hdc, hpen);

            Point[][] pt = point_array;
            for (int i = 0; i < pt.Length; i++)
            {
                Point[] piece = pt[i];
                if (piece == null)
                    continue;
                {

                    WindowsAPI.GDI.Polyline(hdc, piece, piece.Length);
                    
                }
            }
            // The old pen is restored before DeleteObject, because GDI should not delete a pen
            // that is still selected into a device context.
            WindowsAPI.GDI.SelectObject(hdc, hpenOld);
            WindowsAPI.GDI.DeleteObject(hpen);

            // This is reached only when at least one clipped piece exists.
            line.IsOnScreen = true;

            return true;
        }
        
        public bool IsOnScreen(Point pt,Collector.CoordinateLayer coord)
        {
            // A null layer means nothing can be shown, so the answer is false rather than an
            // exception.
            if (coord == null)
                return false;
            Rectangle rect = new Rectangle(new Point(0, 0), GetLayerSize(coord));
            if (rect.Contains(pt))
                return true;
            return false;
        }
        protected LineRender()
        {
            InitializeRenderRuntime();
            LYjOUS78aWqHsMLNRkg(this);
        }

        #region ({############})

#pragma warning disable CS0436 // 类型将与继承自同一程序集中的类型的导入类型冲突
/// <summary>
/// The coordinate layer is cast to Collector.ChartLayer to read its size, so any layer passed to
/// these drawing methods must be one.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static System.Drawing.Size GetLayerSize(object a) {return ((Collector.ChartLayer)a/* Type Check*/).LayerSize;}
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetBaseLines(object a) {return ((BaseLine)a/* Type Check*/).BaseLines;}
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static System.Drawing.Point CoordToScreen(object a,Collector.PointXY b) {return ((Collector.CoordinateLayer)a/* Type Check*/).CoordToScreen(b);}
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GraphicsFromHdc(IntPtr a) {return System.Drawing.Graphics.FromHdc(a);}
    /// <summary>
    /// Brushes.WhiteSmoke and Pens.Black are shared system objects, so the drawing code uses them
    /// without disposing them.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetWhiteSmokeBrush() {return System.Drawing.Brushes.WhiteSmoke;}
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void FillRectangle(object a,object b,System.Drawing.Rectangle g) {((System.Drawing.Graphics)a/* Type Check*/).FillRectangle((System.Drawing.Brush)b/* Type Check*/,g);}
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetBlackPen() {return System.Drawing.Pens.Black;}
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void DrawRectangle(object a,object b,System.Drawing.Rectangle g) {((System.Drawing.Graphics)a/* Type Check*/).DrawRectangle((System.Drawing.Pen)b/* Type Check*/,g);}
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static int GetPointCount(object a) {return ((System.Collections.Generic.List<System.Drawing.Point>)a/* Type Check*/).Count;}
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object ToPointArray(object a) {return ((System.Collections.Generic.List<System.Drawing.Point>)a/* Type Check*/).ToArray();}
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object ClipPolyline(object a,System.Drawing.Rectangle b) {return Collector.AreaClip.ClipPolyline((System.Drawing.Point[])a/* Type Check*/,b);}
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void InitializeRenderRuntime() {cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.SOBcEbQz0AlJ9();}
    #pragma warning restore CS0436 // 类型将与继承自同一程序集中的类型的导入类型冲突
    #endregion
    }
}
