/*
 * Stores one map mark and renders it at its screen position. Draw converts the map position
 * through the CoordinateLayer and skips marks outside the layer. It then draws a GDI+ symbol
 * chosen by the mark type, plus optional text and a selection frame through raw GDI calls, and
 * records whether the mark ended up on screen. Select with a point hit-tests only marks the last
 * Draw showed, using a box scaled like the selection frame. Select with a rectangle and
 * GetAreaRect use the position alone.
 */
using System;
using System.Drawing;
using WindowsAPI;
using Collector;
using HCollector;

namespace SurveyLib
{
    /// <summary>
    /// 标示类
    /// 存储显示标示的数据
    /// </summary>
    public class MarkPoint : Mark
    {
        PointXY _position;
        uint _markType;
        string _message;
        int _color;
        double _scale;

        /// <summary>
        /// 标示的位置
        /// </summary>
        public PointXY Position
        {
            get { return _position; }
            set { this._position = value; }
        }

        public uint MarkType
        {
            get { return _markType; }
            set { this._markType = value; }
        }

        /// <summary>
        /// 标示点的说明
        /// </summary>
        public string Message
        {
            get { return _message; }
            set { this._message = value; }
        }

        /// <summary>
        /// 标示颜色
        /// </summary>
        public int MarkColor
        {
            get { return _color; }
            set { _color = value; }
        }

        public double Scale
        {
            get { return _scale; }
            set { this._scale = value; }
        }

        public override void Draw(IntPtr hdc, CoordinateLayer coord)
        {
            if (!this.IsDisplay)
            {
                return;
            }

            // Cleared first so every early return below leaves the mark not shown, which makes the
            // point hit test fail; a mark with IsDisplay false returns before this and keeps its
            // previous value.
            this._isShown = false;

            Rectangle rectClient = new Rectangle(new Point(0, 0), coord.LayerSize);
            Point ptScreen = coord.CoordToScreen(_position);

            Graphics g;

            // Off-layer marks draw nothing, text included; Contains excludes the right and bottom
            // edges, so a point at exactly LayerSize.Width is outside.
            if (!rectClient.Contains(ptScreen))
            {
                return;
            }

            g = Graphics.FromHdc(hdc);

            try
            {
                // Type 90 draws a crossed circle and 91 a hatched circle; other types get no GDI+
                // symbol here, and types below 90 go to NavFlag after the text.
                switch (this._markType)
                {
                    case 90:
                        DrawMarkPoint(g, HCollector.FunctionClass.ConvertTools.RgbToColor(_color), (float)_scale, ptScreen);
                        break;

                    case 91:
                        DrawPilePoint(g, HCollector.FunctionClass.ConvertTools.RgbToColor(_color), (float)_scale, ptScreen);
                        break;

                    default:
                        break;
                }
            }
            finally
            {
                g.Dispose();
            }

            // The color goes to GDI as a raw int here, while the GDI+ symbols convert it through
            // RgbToColor.
            DrawTextPoint(hdc, _color, (float)_scale, ptScreen);

            if (this._markType < 90)
            {
                NavFlag.DrawNavMark(hdc, this._markType, ptScreen, this._color, this._scale);
            }

            if (this._isSelected)
            {
                // The frame uses the scale truncated to int, so 1.9 draws at 1 and anything below
                // 1 collapses to a point.
                this.DrawSearchPoint(hdc, ptScreen, (int)this.Scale);
            }

            _isShown = true;
        }

        public override bool Select(Point pt, CoordinateLayer coord)
        {
            if (!this.IsShown)
            {
                return false;
            }

            // Truncation makes the hit box 20 pixels per whole scale unit: scale 2 at screen
            // (100,100) gives 80..119 on each axis, and a scale below 1 gives an empty box that
            // never matches.
            int scale = (int)(_scale);
            Rectangle rect;
            Point ptScreen = coord.CoordToScreen(_position);
            rect = new Rectangle(ptScreen.X - 10 * scale, ptScreen.Y - 10 * scale, 20 * scale, 20 * scale);

            if (rect.Contains(pt))
            {
                return true;
            }

            return false;
        }

        public override bool Select(Rectangle rect, CoordinateLayer coord)
        {
            // Unlike the point test, this ignores IsShown, so undrawn marks still match when
            // inside the rectangle.
            Point ptScreen = coord.CoordToScreen(this._position);
            return rect.Contains(ptScreen);
        }

        public override AreaRect GetAreaRect(CoordinateLayer coord)
        {
            AreaRect ar = new AreaRect();

            ar = new AreaRect();
            // A single point yields a zero-size extent: both east-west bounds at dEast, both
            // north-south bounds at dNorth.
            ar.ToWest = ar.ToEast = this._position.dEast;
            ar.ToNorth = ar.ToSouth = this._position.dNorth;

            return ar;
        }

        public override Mark Clone()
        {
            // The copy gets fresh flags from the constructor: displayed, not selected, not shown.
            return new MarkPoint()
            {
                _position = this._position,
                _color = this._color,
                _markType = this._markType,
                _message = this._message,
                _scale = this._scale
            };
        }


        #region 普通边界点

        /// <summary>
        /// 绘制边界图元
        /// </summary>
        /// <param name="g"></param>
        /// <param name="clr"></param>
        /// <param name="scale"></param>
        /// <param name="pt"></param>
        private void DrawMarkPoint(Graphics g, System.Drawing.Color clr, float scale, Point pt)
        {
            // Draws a cross 30*scale long and a circle of radius 15*scale, so scale 2 spans 60
            // pixels; the scale stays fractional here, unlike the hit box.
            Pen pen = new Pen(clr);

            try
            {
                g.DrawLine(pen,
                    new PointF(pt.X - 15 * scale, pt.Y),
                    new PointF(pt.X + 15 * scale, pt.Y));
                g.DrawLine(pen,
                    new PointF(pt.X, pt.Y - 15 * scale),
                    new PointF(pt.X, pt.Y + 15 * scale));
                g.DrawEllipse(pen, pt.X - 15 * scale, pt.Y - 15 * scale,
                    30 * scale, 30 * scale);
            }
            finally
            {
                pen.Dispose();
            }
        }

        private void DrawPilePoint(Graphics g, System.Drawing.Color clr, float scale, Point pt)
        {
            // The circle is outlined in the mark color, then filled with a black diagonal-cross
            // hatch on a transparent background, so the gaps between hatch lines show what lies
            // beneath.
            Pen pen = new Pen(clr);
            Brush brush = new System.Drawing.Drawing2D.HatchBrush(
                System.Drawing.Drawing2D.HatchStyle.DiagonalCross,
                Color.Black, Color.Transparent);

            try
            {
                g.DrawEllipse(pen, pt.X - 15 * scale, pt.Y - 15 * scale,
                    30 * scale, 30 * scale);
                g.FillEllipse(brush, pt.X - 15 * scale, pt.Y - 15 * scale,
                    30 * scale, 30 * scale);
            }
            finally
            {
                pen.Dispose();
                brush.Dispose();
            }
        }

        private void DrawTextPoint(IntPtr hdc, int color,
            float scale, Point pt)
        {
            int nOldObj, nNewFont;

            if (Message == null || Message == "")
            {
                return;
            }

            // Font height follows the scale, e.g. 16*1.5 = 24 for scale 1.5.
            nNewFont = WindowsAPI.GDI.CreateFont(
                (int)(16 * scale), 0, new string('\0', 0));

            nOldObj = WindowsAPI.GDI.SelectObject(hdc, nNewFont);

            int nOldMode = WindowsAPI.GDI.SetBkMode(hdc, WindowsAPI.GDI.TRANSPARENT);
            int nTextColor = WindowsAPI.GDI.SetTextColor(hdc, color);

            WindowsAPI.RECT rt = new RECT();
            // A zero-size rectangle anchored at the point; with clipping off, the text starts
            // there and runs right and down.
            rt.Left = rt.Right = pt.X;
            rt.Top = rt.Bottom = pt.Y;

            // DT_NOCLIP | DT_SINGLELINE
            WindowsAPI.GDI.DrawText(
                hdc,
                _message, StringStream.GetByteCount(_message),
                ref rt, 0x0100 | 0x0020);

            // Color, mode and object are restored first so the new font is no longer selected into
            // the hdc when deleted.
            WindowsAPI.GDI.SetTextColor(hdc, nTextColor);
            WindowsAPI.GDI.SetBkMode(hdc, nOldMode);
            WindowsAPI.GDI.SelectObject(hdc, nOldObj);
            WindowsAPI.GDI.DeleteObject(nNewFont);
        }

        /// <summary>
        /// 图元像控制点的绘制
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="pt"></param>
        private void DrawSearchPoint(IntPtr hdc, Point pt, int scale)
        {
            int nOldObj, pen;

            pen = WindowsAPI.GDI.CreatePen(GDI.PS_SOLID, 1, GDI.RGB(0, 0, 255));

            nOldObj = WindowsAPI.GDI.SelectObject(hdc, pen);

            // Each MoveTo/LineTo triple draws one corner bracket of a square reaching 10*scale
            // each way, arms 5*scale long, matching the box Select(Point) accepts.
            WindowsAPI.GDI.MoveTo(hdc, pt.X - 10 * scale, pt.Y - 5 * scale);
            WindowsAPI.GDI.LineTo(hdc, pt.X - 10 * scale, pt.Y - 10 * scale);
            WindowsAPI.GDI.LineTo(hdc, pt.X - 5 * scale, pt.Y - 10 * scale);

            WindowsAPI.GDI.MoveTo(hdc, pt.X + 10 * scale, pt.Y - 5 * scale);
            WindowsAPI.GDI.LineTo(hdc, pt.X + 10 * scale, pt.Y - 10 * scale);
            WindowsAPI.GDI.LineTo(hdc, pt.X + 5 * scale, pt.Y - 10 * scale);

            WindowsAPI.GDI.MoveTo(hdc, pt.X - 10 * scale, pt.Y + 5 * scale);
            WindowsAPI.GDI.LineTo(hdc, pt.X - 10 * scale, pt.Y + 10 * scale);
            WindowsAPI.GDI.LineTo(hdc, pt.X - 5 * scale, pt.Y + 10 * scale);

            WindowsAPI.GDI.MoveTo(hdc, pt.X + 10 * scale, pt.Y + 5 * scale);
            WindowsAPI.GDI.LineTo(hdc, pt.X + 10 * scale, pt.Y + 10 * scale);
            WindowsAPI.GDI.LineTo(hdc, pt.X + 5 * scale, pt.Y + 10 * scale);

            // The blue pen is deselected before deletion so the hdc gets its previous object back.
            WindowsAPI.GDI.SelectObject(hdc, nOldObj);
            WindowsAPI.GDI.DeleteObject(pen);
        }

        #endregion
    }
}
