/*
 * Renders a base line that carries cross-section and parallel settings: its line segments, its
 * dashed assist lines and, when selected, small square handles at its control points.
 * DrawLineObject draws the main lines first and the assist lines second. DrawOperationCoord takes
 * each enabled group's control coordinates, converts them with the current coordinate system's
 * xytoBL, projects them to screen, keeps those inside the layer and draws handle squares before
 * deferring to the base renderer. Both drawing paths read the shared parline reference and set its
 * IsOnScreen flag when any drawn line reports itself visible.
 */
using System;
using System.Collections.Generic;

using SurveyLib;
using System.Drawing;
using Collector;

namespace PlanLine.FunctionClass
{
    public class ParrCrossBaseLineRender : LineRender
    {
      
         /// <summary>
         /// Typed copy of the constructor argument, so ParrCrossBaseLine members can be read
         /// without casting the base-class line field; it stays null until the constructor runs.
         /// </summary>
         ParrCrossBaseLine parline = null;
        public ParrCrossBaseLineRender(ParrCrossBaseLine line)
        {
            this.line = line;
            //use a strong reference for intellisense;
            parline = line;

        }

        public override bool DrawOperationCoord(IntPtr hdc, CoordinateLayer coord)
        {
            // Unselected lines get no handles and skip the base call too, returning false.
            if (parline.Selected == false) return false;

            // Three handle groups are collected: opts for cross-section points (green), spts for
            // parallel endpoints and width points (light red), and tpts for parallel interval
            // points (deeper red).
            List<Point> opts = new List<Point>();
            List<Point> spts = new List<Point>();
            List<Point> tpts = new List<Point>();

            // xy is reused as the output of every xytoBL conversion and is overwritten for each
            // point.
            PointXY xy = new PointXY();
            Point p = new Point();
            // Only points inside the layer rectangle, from (0,0) with the layer size, are kept;
            // points outside it are dropped rather than clipped.
            Rectangle rect = new Rectangle(new Point(0, 0), coord.LayerSize);
            PointXY[] LinePoint = null;

            if (parline.CrossPar.Enable)
            {
                LinePoint = new PointXY[] { parline.CrossPar.StartCoord, parline.CrossPar.EndCoord, parline.CrossPar.rightWidthCoord, parline.CrossPar.leftWidthCoord };

                for (int i = 0; i < LinePoint.Length; i++)
                {
                    PointXY p1 = LinePoint[i];
                    // The converted result written into xy, not the stored coordinate itself, is
                    // what CoordToScreen projects.
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(p1.dNorth, p1.dEast, ref xy.dNorth, ref xy.dEast);

                    p = coord.CoordToScreen(xy);
                    if (rect.Contains(p))
                    {
                        opts.Add(p);
                    }
                }

                HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(parline.CrossPar.IntervalCoord.dNorth, parline.CrossPar.IntervalCoord.dEast, ref xy.dNorth, ref xy.dEast);
                p = coord.CoordToScreen(xy);
                // The interval handle shows only when end minus start exceeds Interval; for
                // example start 0, end 50 and Interval 20 gives 50 > 20, so it appears, while an
                // Interval of 50 hides it.
                if (rect.Contains(p) && parline.CrossPar.end - parline.CrossPar.start > parline.CrossPar.Interval)
                {
                    opts.Add(p);
                }
            }

            if (parline.ParallPar.Enable)
            {
                LinePoint = new PointXY[] { parline.ParallPar.StartCoord, parline.ParallPar.EndCoord, parline.ParallPar.rightWidthCoord, parline.ParallPar.leftWidthCoord };

                for (int i = 0; i < LinePoint.Length; i++)
                {
                    PointXY p1 = LinePoint[i];
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(p1.dNorth, p1.dEast, ref xy.dNorth, ref xy.dEast);

                    p = coord.CoordToScreen(xy);
                    if (rect.Contains(p))
                    {
                        spts.Add(p);
                    }
                }

                HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(parline.ParallPar.leftIntervalCoord.dNorth, parline.ParallPar.leftIntervalCoord.dEast, ref xy.dNorth, ref xy.dEast);
                p = coord.CoordToScreen(xy);
                // Each side's interval handle appears only while that side's interval is smaller
                // than its width; LeftInterval 5 with leftWidth 10 shows it, LeftInterval 10 does
                // not.
                if (rect.Contains(p) && parline.ParallPar.LeftInterval < parline.ParallPar.leftWidth)
                {
                    tpts.Add(p);
                }

                HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(parline.ParallPar.rightIntervalCoord.dNorth, parline.ParallPar.rightIntervalCoord.dEast, ref xy.dNorth, ref xy.dEast);
                p = coord.CoordToScreen(xy);
                if (rect.Contains(p) && parline.ParallPar.RightInterval < parline.ParallPar.rightWidth)
                {
                    tpts.Add(p);
                }
            }

            //绘制端点
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromHdc(hdc))
            {
                // Each handle is an 8x8 square centred on the projected point, filled first and
                // then outlined.
                for (int i = 0; i < opts.Count; i++)
                {
                    g.FillRectangle(System.Drawing.Brushes.LightGreen, new Rectangle(opts[i].X - 4, opts[i].Y - 4, 8, 8));
                    g.DrawRectangle(System.Drawing.Pens.Green, new Rectangle(opts[i].X - 4, opts[i].Y - 4, 8, 8));
                }

                for (int i = 0; i < spts.Count; i++)
                {
                    // A new brush is created for each point and disposed by the using block.
                    using (Brush b = new System.Drawing.SolidBrush(Color.FromArgb(254, 204, 204)))
                    {
                        g.FillRectangle(b, new Rectangle(spts[i].X - 4, spts[i].Y - 4, 8, 8));
                        g.DrawRectangle(System.Drawing.Pens.Red, new Rectangle(spts[i].X - 4, spts[i].Y - 4, 8, 8));
                    }
                }

                for (int i = 0; i < tpts.Count; i++)
                {
                    using (Brush b = new System.Drawing.SolidBrush(Color.FromArgb(255, 153, 153)))
                    {
                        g.FillRectangle(b, new Rectangle(tpts[i].X - 4, tpts[i].Y - 4, 8, 8));
                        g.DrawRectangle(System.Drawing.Pens.Red, new Rectangle(tpts[i].X - 4, tpts[i].Y - 4, 8, 8));
                    }
                }
            }

            // After the handles, the base renderer draws its own operation coordinates, and its
            // return value is passed through.
            return base.DrawOperationCoord(hdc, coord);
        }




        public override bool DrawLineObject(IntPtr hdc, CoordinateLayer coord, int lineWidth, int lineColor)
        {


     


            // Main lines are drawn before assist lines, so assist lines paint on top of them.
            DrawVerticalOrParrLine(hdc, coord);
      
            DrawAssistLines(hdc, coord);


            

            // Returns true whether or not anything was visible.
            return true;

        }

        void DrawVerticalOrParrLine(IntPtr hdc, CoordinateLayer coord)
        {


            Line[] lines = parline.Lines;
            for (int i = 0; i < lines.Length; i++)
            {
                Line l = lines[i];

                // Cross lines pass an extra green colour and the theme text colour to DrawLine,
                // while vertical and parallel lines use the shorter overload; lines of a disabled
                // group are not drawn but their IsOnScreen is still checked.
                if (l.lineType == LineType.CrossLine && parline.CrossPar.Enable)
                {
                    l.DrawLine(hdc, coord, parline.Selected, WindowsAPI.GDI.RGB(System.Drawing.Color.Green.R, System.Drawing.Color.Green.G, System.Drawing.Color.Green.B), HCollector.DataSturct.HiMaxSys.themestyle.GDI_textforecolor, (int)parline.CrossPar.LineWidth, parline.CrossPar.LineColor);
                }
                else if ((l.lineType == LineType.VerticalLine || l.lineType == LineType.ParralLine) && parline.ParallPar.Enable)
                {
                    l.DrawLine(hdc, coord, parline.Selected, (int)parline.ParallPar.LineWidth, parline.ParallPar.LineColor);
                }

                // The flag is only ever set to true here and never cleared, so one visible line is
                // enough to mark the whole base line on screen.
                if (l.IsOnScreen)
                {
                    parline.IsOnScreen = true;
                }
            }

        }

        //影线是断面上的虚线，但不是切线。影线 一端连接切线 一段连接渲染区 长度为 缓冲区宽度
        private void DrawAssistLines(IntPtr hdc, CoordinateLayer coord)
        {
            if (parline.Selected == false) return;//如果基线不被选择 就 不绘制影线 

            Line[] lines = parline.ExtraLines;
            for (int i = 0; i < lines.Length; i++)
            {
                Line l = lines[i];

                // Cross-section and cross-interval assist lines are drawn in green, parallel
                // interval assist lines in red; the trailing arguments 2 and 1 are the same for
                // both.
                if ((l.lineType == LineType.CrossSectionAssistLine || l.lineType == LineType.CrossIntervalAssistLine) && parline.CrossPar.Enable)
                {
                    l.DrawAssistLine(hdc, coord, WindowsAPI.GDI.RGB(System.Drawing.Color.Green.R, System.Drawing.Color.Green.G, System.Drawing.Color.Green.B), 2, 1);
                }
                else if ((l.lineType == LineType.RightInterval || l.lineType == LineType.LeftInterval) && parline.ParallPar.Enable)
                {
                    l.DrawAssistLine(hdc, coord, WindowsAPI.GDI.RGB(System.Drawing.Color.Red.R, System.Drawing.Color.Red.G, System.Drawing.Color.Red.B), 2, 1);
                }

                if (l.IsOnScreen)
                {
                    parline.IsOnScreen = true;
                }
            }

        }
    }

}
