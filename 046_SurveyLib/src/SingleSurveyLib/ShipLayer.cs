/*
 * Draws a survey vessel on a chart layer's drawing context, placed at the antenna coordinate and
 * turned to the current heading. Invalidate redraws under the layer lock, drawing either a fixed
 * outline scaled to the chart (DrawFixBoat) or a loaded boat shape (DrawBoat). DrawBoat falls back
 * to the fixed outline when no shape is loaded or the boat would be smaller than 20 pixels both
 * ways. Both paths project the antenna into a planar frame with CoordConvert, turn hull offsets
 * with Rotate, add them to the projected antenna, then convert back and map to screen points.
 * ResetBoat must supply the boat and device position before drawing or LoadBoatShape, since both
 * read them.
 */
using System;
using System.Collections.Generic;

using Collector;
using HCollector.FunctionClass;
using HCollector.DataSturct;
using HCollector.CFileFunc.Ini;

using System.Drawing;
using System.Windows.Forms;

using System.Runtime.CompilerServices;


//测深仪器船只层

namespace SingleSurveyLib
{
    public class ShipLayer : ChartLayer
    {
        /// <summary>
        /// Position of the GPS antenna that all drawing is anchored to. Its dNorth and dEast are
        /// passed to BLtoxy as the two input coordinates, and the whole PointXY goes straight to
        /// CoordToScreen for the antenna marker.
        /// </summary>
        private PointXY antennaPos;
        /// <summary>
        /// 天线坐标
        /// </summary>
        public PointXY AntennaPos
        {
            [MethodImpl(MethodImplOptions.NoInlining)]

            get { return antennaPos; }
            [MethodImpl(MethodImplOptions.NoInlining)]

            set { antennaPos = value; }
        }

        /// <summary>
        /// Kept in the range the setter produces and read by both drawing paths as degrees for the
        /// rotation.
        /// </summary>
        private double heading = 0;

        /// <summary>
        /// Set only by ResetBoat. DrawBoat and LoadBoatShape read its Length and Width, so it must
        /// be set before either runs.
        /// </summary>
        private NormalBoat currentBoat;
        /// <summary>
        /// Set only by ResetBoat. Holds the GPS and transducer offsets used to place the transducer
        /// relative to the antenna.
        /// </summary>
        private DevicePosition currentDevicePosition;
        /// <summary>
        /// Shape primitives from the last LoadBoatShape call, scaled to the boat that was current
        /// at load time. It stays null until a load succeeds, and a failed load sets it back to
        /// null, which makes DrawBoat use the fixed outline.
        /// </summary>
        private BoatObject[] currentBoatData;

        public double Heading
        {
            [MethodImpl(MethodImplOptions.NoInlining)]

            get { return heading; }
            [MethodImpl(MethodImplOptions.NoInlining)]

            set
            {
                // Only one wrap is applied: 370 becomes 10 and -30 becomes 330. A value more than
                // a full turn out of range is shifted only once.
                heading = value;
                if (heading > 360)
                    heading = heading - 360;
                if (heading < 0)
                    heading = heading + 360;
            }
        }

        public override String LayerName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]

            get
            {
                return SurveyLib.Properties.Resources.StrShipLayer;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        public override void Invalidate()
        {
            // The whole redraw runs under LayerDCLock so the layer's drawing context is not used
            // elsewhere while it is being redrawn.
            lock (LayerDCLock)
            {
                base.Invalidate();
                // The clip rectangle covers the entire layer from the origin. DrawBoat uses it to
                // skip primitives that fall completely off the layer.
                Rectangle clipRect = new Rectangle(new Point(), LayerSize);
                // The display config chooses the fixed outline even when a boat shape is loaded.
                if (HiMaxSys.CurrentDisplayConfig.ShowFixShip)
                {
                    DrawFixBoat(LayerDC);
                }
                else
                {
                    DrawBoat(LayerDC, clipRect);
                }
                IsNull = false;
            }

            // Incremented after every redraw. DrawBoat makes the antenna marker switch colour on
            // its parity, so successive redraws make it blink.
            RedrawCount++;
        }

        /// <summary>
        /// 用线条绘制船
        /// </summary>
        /// <param name="hdc"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void DrawFixBoat(IntPtr hdc)
        {
            // Draws a generic hull outline whose size is fixed in multiples of mlat, not taken
            // from the boat dimensions. It centres the outline on the transducer position and adds
            // a bow-to-stern line and a crossbar.
            int oldobj = 0, PenColor = 0;
            int hPen;
            // Scale factor taken from the coordinate layer. Every outline point below is a
            // multiple of it, so the outline keeps its proportions as this value changes.
            double mlat = coordLayer.GetDistance(1);

            //计算参考点位置
            CoordConvert coord = new CoordConvert(antennaPos.dEast);
            PointXY refP
                = coord.BLtoxy(antennaPos.dNorth, antennaPos.dEast);
            double cosa
                = Math.Cos(heading / 180 * Math.PI);
            double sina
                = Math.Sin(heading / 180 * Math.PI);
            // The transducer's offset from the GPS antenna is turned by the heading and added to
            // the projected antenna, so the outline is centred on the transducer. When both
            // offsets are equal, gpsPt is exactly refP.
            PointXY gpsPt =
                Rotate(new PointXY(currentDevicePosition.TransducerPosX
                    - currentDevicePosition.GpsPosX,
                    currentDevicePosition.TransducerPosY
                    - currentDevicePosition.GpsPosY),
                    cosa, sina);
            gpsPt.dNorth += refP.dNorth;
            gpsPt.dEast += refP.dEast;

            List<Point> ptlist = new List<Point>();
            // Closed outline running from the bow at +30 through the port side to the stern at -30
            // and back along the starboard side. The first and last points are equal, so Polyline
            // closes the shape. Overall size is 60 by 20 times mlat.
            PointXY[] shippts =
                new PointXY[]{
                    new PointXY(30*mlat,0),
                    new PointXY(20*mlat,-6*mlat),
                    new PointXY(05*mlat,-10*mlat),
                    new PointXY(-30*mlat,-08*mlat),
                    new PointXY(-30*mlat,+08*mlat),
                    new PointXY(05*mlat,+10*mlat),
                    new PointXY(20*mlat,+06*mlat),
                    new PointXY(+30*mlat,0)
                    };

            //计算船体位置
            PointXY pp;
            foreach (PointXY pt in shippts)
            {
                // Each outline point is turned by the heading, placed relative to the transducer
                // point, and converted back to geographic coordinates before CoordToScreen.
                pp = Rotate(pt, cosa, sina);
                pp.dNorth += gpsPt.dNorth;
                pp.dEast += gpsPt.dEast;
                ptlist.Add(coordLayer.CoordToScreen(coord.xyToBL(
                    pp.dNorth, pp.dEast)));
            }

            PenColor = HiMaxSys.CurrentDisplayConfig.ShipParam.LineColor;
            int lineWid = (int)HiMaxSys.CurrentDisplayConfig.ShipParam.LineWidth;

            // The previous pen of the context is saved first so it can be restored after drawing.
            // The created pen is deselected before DeleteObject, because GDI objects must not be
            // deleted while they are still selected.
            int oldDcPen = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(19));
            hPen = WindowsAPI.GDI.CreatePen(0, lineWid, PenColor);
            oldobj = WindowsAPI.GDI.SelectObject(hdc, hPen);

            WindowsAPI.GDI.Polyline(hdc, ptlist.ToArray(), ptlist.Count);
            WindowsAPI.GDI.SetDCPenColor(hdc, WindowsAPI.GDI.RGB(0, 0, 255));

            //绘制换能器点
            Point gpsScreenPt = coordLayer.CoordToScreen(coord.xyToBL(gpsPt.dNorth, gpsPt.dEast));
            int oldBrush = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(5));
            // The transducer dot is a 10-pixel circle and is left out for the Fram software type.
            if (HiMaxSys.SoftwareType != HiMaxType.Fram)
            {
                WindowsAPI.GDI.Ellipse(hdc, gpsScreenPt.X - 5, gpsScreenPt.Y - 5,
                                        gpsScreenPt.X + 5, gpsScreenPt.Y + 5);
            }
            WindowsAPI.GDI.SelectObject(hdc, oldDcPen);
            WindowsAPI.GDI.SelectObject(hdc, oldBrush);
            WindowsAPI.GDI.SelectObject(hdc, oldobj);
            WindowsAPI.GDI.DeleteObject(hPen);

            //绘制船首线和横线
            hPen = WindowsAPI.GDI.CreatePen(0, lineWid, PenColor);
            oldobj = WindowsAPI.GDI.SelectObject(hdc, hPen);

            // Stern midpoint between outline points 3 and 4, the two stern corners. For example,
            // (10,40) and (30,40) give (20,40). The heading line runs from the bow point ptlist[0]
            // to this midpoint.
            Point sternPt = new Point((ptlist[3].X + ptlist[4].X) / 2,
                                      (ptlist[3].Y + ptlist[4].Y) / 2);
            WindowsAPI.GDI.MoveTo(hdc, ptlist[0].X, ptlist[0].Y);
            WindowsAPI.GDI.LineTo(hdc, sternPt.X, sternPt.Y);

            // Crossbar ends at north offset zero on either side, so after rotation the bar crosses
            // the transducer point at right angles to the heading.
            PointXY leftPt = new PointXY(0, -9.714285714285714 * mlat);
            PointXY rightPt = new PointXY(0, 9.714285714285714 * mlat);

            PointXY rightRot = Rotate(rightPt, cosa, sina);
            rightRot.dNorth += gpsPt.dNorth;
            rightRot.dEast += gpsPt.dEast;
            Point rightScreenPt = coordLayer.CoordToScreen(coord.xyToBL(rightRot.dNorth, rightRot.dEast));

            PointXY leftRot = Rotate(leftPt, cosa, sina);
            leftRot.dNorth += gpsPt.dNorth;
            leftRot.dEast += gpsPt.dEast;
            Point leftScreenPt = coordLayer.CoordToScreen(coord.xyToBL(leftRot.dNorth, leftRot.dEast));

            WindowsAPI.GDI.MoveTo(hdc, leftScreenPt.X, leftScreenPt.Y);
            WindowsAPI.GDI.LineTo(hdc, rightScreenPt.X, rightScreenPt.Y);

            WindowsAPI.GDI.SelectObject(hdc, oldobj);
            WindowsAPI.GDI.DeleteObject(hPen);
        }

        /// <summary>
        /// 绘制船只状态
        /// </summary>
        /// <param name="hdc"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void DrawBoat(IntPtr hdc, Rectangle clipRect)
        {
            // Renders the loaded shape primitives, clipped to the layer, then the transducer and
            // antenna markers with labels. Every created pen, font and brush is deleted, and every
            // selected object is swapped back, before moving on.
            if (currentBoatData == null)
            {
                DrawFixBoat(hdc);
                return;
            }

            // When the boat would be under 20 screen pixels in both length and width, the fixed
            // outline is drawn instead. If either dimension reaches 20 pixels, the shape is used.
            if (coordLayer.GetScreenLength(currentBoat.Length) < 20
                && coordLayer.GetScreenLength(currentBoat.Width) < 20)
            {
                DrawFixBoat(hdc);
                return;
            }

            //计算参考点位置
            CoordConvert coord = new CoordConvert(antennaPos.dEast);

            PointXY refPt
                = coord.BLtoxy(antennaPos.dNorth, antennaPos.dEast);

            double cosa
                = Math.Cos(heading / 180 * Math.PI);
            double sina
                = Math.Sin(heading / 180 * Math.PI);

            // Shape coordinates are treated as offset by half the length and width from the frame
            // of the device offsets. Adding pparam to the GPS and transducer offsets converts them
            // into shape coordinates. For example, length 40, width 10 and GPS offset (2,1) give
            // gpsPt (22,6).
            PointXY pparam = new PointXY(currentBoat.Length / 2, currentBoat.Width / 2);
            PointXY prefPos = new PointXY(currentDevicePosition.TransducerPosX + pparam.dNorth,
                                currentDevicePosition.TransducerPosY + pparam.dEast);
            PointXY gpsPt = new PointXY(currentDevicePosition.GpsPosX + pparam.dNorth,
                                currentDevicePosition.GpsPosY + pparam.dEast);

            ///绘制船舶
            BoatObject[] bobj = currentBoatData;
            // Each shape point is made relative to gpsPt, turned by the heading and added to the
            // projected antenna. In the example above, a shape point at (22,6) lands exactly on
            // the antenna.
            for (int i = 0; i < bobj.Length; i++)
            {
                BoatObject bo = bobj[i];
                // Only the RGB channels of the object colour are passed to GDI.
                int brushARGB = WindowsAPI.GDI.RGB(bo.Color.R, bo.Color.G, bo.Color.B);

                if (bo is BoatPolygon)
                {
                    List<Point> ptlist = new List<Point>();
                    foreach (PointXY pt in ((BoatPolygon)bo).Points)
                    {
                        PointXY ppg = Rotate(new PointXY(pt.dNorth - gpsPt.dNorth,
                                        pt.dEast - gpsPt.dEast), cosa, sina);
                        ppg.dNorth += refPt.dNorth;
                        ppg.dEast += refPt.dEast;
                        ptlist.Add(coordLayer.CoordToScreen(coord.xyToBL(ppg.dNorth, ppg.dEast)));
                    }

                    Point[] spts = ptlist.ToArray();
                    // Clipping can shrink or remove the polygon. Polygons with three or fewer
                    // points left after clipping are skipped and not drawn.
                    AreaClip.ClipPolygon(ref spts, clipRect);
                    if (spts.Length <= 3)
                        continue;

                    int oldBrush = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(18));
                    int oldPen = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(8));
                    WindowsAPI.GDI.SetDCBrushColor(hdc, brushARGB);
                    WindowsAPI.GDI.Polygon(hdc, spts, spts.Length);
                    WindowsAPI.GDI.SelectObject(hdc, oldBrush);
                    WindowsAPI.GDI.SelectObject(hdc, oldPen);
                }
                else if (bo is BoatLine)
                {
                    List<Point> ptlist = new List<Point>();
                    foreach (PointXY pt in ((BoatLine)bo).Points)
                    {
                        PointXY ppg = Rotate(new PointXY(pt.dNorth - gpsPt.dNorth,
                                        pt.dEast - gpsPt.dEast), cosa, sina);
                        ppg.dNorth += refPt.dNorth;
                        ppg.dEast += refPt.dEast;
                        ptlist.Add(coordLayer.CoordToScreen(coord.xyToBL(ppg.dNorth, ppg.dEast)));
                    }

                    // A clipped polyline can split into several pieces, and each piece is drawn
                    // separately. Pieces with a single point are ignored. A new pen is created and
                    // deleted for every line object.
                    Point[][] clipptlist = AreaClip.ClipPolyline(ptlist.ToArray(), clipRect);
                    if (clipptlist.Length == 0)
                        continue;

                    int oldDcPen = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(19));
                    int PenColor = HiMaxSys.CurrentDisplayConfig.ShipParam.LineColor;
                    int lineWid = (int)HiMaxSys.CurrentDisplayConfig.ShipParam.LineWidth;
                    int hPen = WindowsAPI.GDI.CreatePen(0, lineWid, PenColor);
                    int oldobj = WindowsAPI.GDI.SelectObject(hdc, hPen);

                    for (int n = 0; n < clipptlist.Length; n++)
                    {
                        Point[] spts = clipptlist[n];
                        if (spts.Length > 1)
                        {
                            WindowsAPI.GDI.Polyline(hdc, spts, spts.Length);
                        }
                    }

                    WindowsAPI.GDI.SelectObject(hdc, oldDcPen);
                    WindowsAPI.GDI.SelectObject(hdc, oldobj);
                    WindowsAPI.GDI.DeleteObject(hPen);
                }
                else if (bo is BoatCircle)
                {
                    PointXY center = ((BoatCircle)bo).CenterPoint;
                    PointXY ppg = Rotate(new PointXY(center.dNorth - gpsPt.dNorth,
                                    center.dEast - gpsPt.dEast), cosa, sina);
                    ppg.dNorth += refPt.dNorth;
                    ppg.dEast += refPt.dEast;
                    Point spg = coordLayer.CoordToScreen(coord.xyToBL(ppg.dNorth, ppg.dEast));
                    // The on-screen radius is measured by projecting the centre and a point Radius
                    // further north, then taking their pixel distance. For example, centre
                    // (100,100) and offset point (100,70) give radius 30 and the rectangle (70,70)
                    // with size 60x60.
                    Point sparam = coordLayer.CoordToScreen(coord.xyToBL(
                                    ppg.dNorth + ((BoatCircle)bo).Radius, ppg.dEast));

                    int radius = (int)Math.Sqrt((spg.X - sparam.X) * (spg.X - sparam.X)
                                    + (spg.Y - sparam.Y) * (spg.Y - sparam.Y));

                    Rectangle rrect = new Rectangle(new Point(spg.X - radius, spg.Y - radius),
                                    new Size(radius * 2, radius * 2));
                    if (!rrect.IntersectsWith(clipRect))
                        continue;

                    int oldBrush = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(5));
                    int oldPen = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(19));
                    // BoatCircle sets the context pen colour to the object colour. BoatRound below
                    // sets the context brush colour instead.
                    WindowsAPI.GDI.SetDCPenColor(hdc, brushARGB);
                    WindowsAPI.GDI.Ellipse(hdc, rrect.Left, rrect.Top, rrect.Right, rrect.Bottom);
                    WindowsAPI.GDI.SelectObject(hdc, oldBrush);
                    WindowsAPI.GDI.SelectObject(hdc, oldPen);
                }
                else if (bo is BoatRound)
                {
                    PointXY center = ((BoatRound)bo).CenterPoint;
                    PointXY ppg = Rotate(new PointXY(center.dNorth - gpsPt.dNorth,
                                    center.dEast - gpsPt.dEast), cosa, sina);
                    ppg.dNorth += refPt.dNorth;
                    ppg.dEast += refPt.dEast;
                    Point spg = coordLayer.CoordToScreen(coord.xyToBL(ppg.dNorth, ppg.dEast));
                    Point sparam = coordLayer.CoordToScreen(coord.xyToBL(
                                    ppg.dNorth + ((BoatRound)bo).Radius, ppg.dEast));

                    int radius = (int)Math.Sqrt((spg.X - sparam.X) * (spg.X - sparam.X)
                                    + (spg.Y - sparam.Y) * (spg.Y - sparam.Y));

                    Rectangle rrect = new Rectangle(new Point(spg.X - radius, spg.Y - radius),
                                    new Size(radius * 2, radius * 2));
                    // Same radius and visibility test as BoatCircle. The object is skipped only
                    // when its bounding square misses the layer entirely.
                    if (!rrect.IntersectsWith(clipRect))
                        continue;

                    int oldBrush = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(18));
                    int oldPen = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(8));
                    WindowsAPI.GDI.SetDCBrushColor(hdc, brushARGB);
                    WindowsAPI.GDI.Ellipse(hdc, rrect.Left, rrect.Top, rrect.Right, rrect.Bottom);
                    WindowsAPI.GDI.SelectObject(hdc, oldBrush);
                    WindowsAPI.GDI.SelectObject(hdc, oldPen);
                }
                else if (bo is BoatText)
                {
                    String s = ((BoatText)bo).Context;

                    //绘制文本
                    PointXY pp = ((BoatText)bo).Point;
                    PointXY ppg = Rotate(new PointXY(pp.dNorth - gpsPt.dNorth,
                                    pp.dEast - gpsPt.dEast), cosa, sina);
                    ppg.dNorth += refPt.dNorth;
                    ppg.dEast += refPt.dEast;
                    Point spg = coordLayer.CoordToScreen(coord.xyToBL(ppg.dNorth, ppg.dEast));
                    // Text is drawn only when its anchor point is on the layer. A label whose
                    // anchor is just outside is dropped even if part of the text would show.
                    if (!clipRect.Contains(spg))
                        continue;

                    // A font is created for each text object and deleted after drawing. The face
                    // name comes from the same resource string that is used for the transducer
                    // label.
                    int fontH = WindowsAPI.GDI.CreateFont(16, 0, SurveyLib.Properties.Resources.StringTrans);
                    int oldFontH;
                    oldFontH = WindowsAPI.GDI.SelectObject(hdc, fontH);

                    int oldBg = WindowsAPI.GDI.SetBkMode(hdc, 1);
                    int oldColor = WindowsAPI.GDI.SetTextColor(hdc, brushARGB);
                    // The rectangle has zero size at the anchor, so the DrawText format value
                    // alone decides how the text sits around that point.
                    WindowsAPI.RECT rect = new WindowsAPI.RECT();
                    rect.Left = spg.X;
                    rect.Right = spg.X;
                    rect.Top = spg.Y;
                    rect.Bottom = spg.Y;

                    WindowsAPI.GDI.DrawText(hdc, s, Collector.StringStream.GetByteCount(s),
                                        ref rect, 288);
                    WindowsAPI.GDI.SetTextColor(hdc, oldColor);
                    WindowsAPI.GDI.SetBkMode(hdc, oldBg);
                    WindowsAPI.GDI.SelectObject(hdc, oldFontH);
                    WindowsAPI.GDI.DeleteObject(fontH);
                }
            }

            //绘制当前点
            Point antennaScreenPt = coordLayer.CoordToScreen(antennaPos);
            // The transducer offset, shifted into shape coordinates, goes through the same
            // rotation and placement as the shape points, so its marker lines up with the drawn
            // hull.
            PointXY transPt = Rotate(new PointXY(prefPos.dNorth - gpsPt.dNorth,
                                prefPos.dEast - gpsPt.dEast), cosa, sina);
            transPt.dNorth += refPt.dNorth;
            transPt.dEast += refPt.dEast;
            Point transScreenPt = coordLayer.CoordToScreen(coord.xyToBL(transPt.dNorth, transPt.dEast));

            if (clipRect.Contains(transScreenPt))
            {
                int pColorBrush = WindowsAPI.GDI.CreateSolidBrush(WindowsAPI.GDI.RGB(0, 128, 255));
                WindowsAPI.RECT rect = new WindowsAPI.RECT();
                rect.Left = transScreenPt.X - 5;
                rect.Right = transScreenPt.X + 5;
                rect.Top = transScreenPt.Y - 5;
                rect.Bottom = transScreenPt.Y + 5;
                // The Fram software type skips the square marker and the label text. The brush and
                // font are still created and deleted for every type.
                if (HiMaxSys.SoftwareType != HiMaxType.Fram)
                {
                    WindowsAPI.GDI.FillRect(hdc, ref rect, pColorBrush);
                }
                WindowsAPI.GDI.DeleteObject(pColorBrush);

                String transText = SurveyLib.Properties.Resources.StringTrans;
                int fontH = WindowsAPI.GDI.CreateFont(18, 0, SurveyLib.Properties.Resources.StringTrans);
                int oldFontH = WindowsAPI.GDI.SelectObject(hdc, fontH);
                int oldBg = WindowsAPI.GDI.SetBkMode(hdc, 1);
                int oldColor = WindowsAPI.GDI.SetTextColor(hdc, WindowsAPI.GDI.RGB(0, 128, 255));

                rect.Left = transScreenPt.X + 5;
                rect.Right = transScreenPt.X + 5;
                rect.Top = transScreenPt.Y - 5;
                rect.Bottom = transScreenPt.Y - 5;

                // The label uses a different DrawText format value depending on whether the
                // antenna lies to the right of the transducer on screen, so the label is placed
                // differently in the two cases.
                if (antennaScreenPt.X > transScreenPt.X)
                {
                    if (HiMaxSys.SoftwareType != HiMaxType.Fram)
                    {
                        WindowsAPI.GDI.DrawText(hdc, transText, Collector.StringStream.GetByteCount(transText),
                                            ref rect, 298);
                    }
                }
                else
                {
                    if (HiMaxSys.SoftwareType != HiMaxType.Fram)
                    {
                        WindowsAPI.GDI.DrawText(hdc, transText, Collector.StringStream.GetByteCount(transText),
                                            ref rect, 296);
                    }
                }

                WindowsAPI.GDI.SetTextColor(hdc, oldColor);
                WindowsAPI.GDI.SetBkMode(hdc, oldBg);
                WindowsAPI.GDI.SelectObject(hdc, oldFontH);
                WindowsAPI.GDI.DeleteObject(fontH);
            }

            //绘制天线点
            if (clipRect.Contains(antennaScreenPt))
            {
                int oldPen = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(8));
                int oldBrush = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(18));
                int antennaColor = WindowsAPI.GDI.RGB(0, 128, 64);
                // The antenna dot uses the lighter colour on even RedrawCount values and the green
                // on odd ones, and Invalidate increments the count after each redraw.
                if (RedrawCount % 2 == 0)
                {
                    antennaColor = WindowsAPI.GDI.RGB(225, 225, 225);
                }
                WindowsAPI.GDI.SetDCBrushColor(hdc, antennaColor);
                if (HiMaxSys.SoftwareType != HiMaxType.Fram)
                {
                    WindowsAPI.GDI.Ellipse(hdc, antennaScreenPt.X - 5, antennaScreenPt.Y - 5,
                                        antennaScreenPt.X + 5, antennaScreenPt.Y + 5);
                }
                WindowsAPI.GDI.SelectObject(hdc, oldBrush);
                WindowsAPI.GDI.SelectObject(hdc, oldPen);

                String antennaText = "";
                // Bold variant of the label font: the fifth argument, 700, is the weight. It is
                // created and deleted on each redraw like the other fonts.
                int fontH = WindowsAPI.GDI.CreateFont(18, 0, 0, 0, 700, 0, 0, 0, 0, 0, 0, 0, 32,
                                SurveyLib.Properties.Resources.StringTrans);
                int oldFontH = WindowsAPI.GDI.SelectObject(hdc, fontH);
                int oldBg = WindowsAPI.GDI.SetBkMode(hdc, 1);
                int oldColor = WindowsAPI.GDI.SetTextColor(hdc, WindowsAPI.GDI.RGB(0, 128, 64));

                WindowsAPI.RECT rect = new WindowsAPI.RECT();
                rect.Left = antennaScreenPt.X + 5;
                rect.Right = antennaScreenPt.X + 5;
                rect.Top = antennaScreenPt.Y + 5;
                rect.Bottom = antennaScreenPt.Y + 5;

                // Same side test as the transducer label. The format value differs between the
                // antenna lying right of the transducer and the other case.
                if (antennaScreenPt.X > transScreenPt.X)
                {
                    if (HiMaxSys.SoftwareType != HiMaxType.Fram)
                    {
                        WindowsAPI.GDI.DrawText(hdc, antennaText, Collector.StringStream.GetByteCount(antennaText),
                                            ref rect, 288);
                    }
                }
                else
                {
                    if (HiMaxSys.SoftwareType != HiMaxType.Fram)
                    {
                        WindowsAPI.GDI.DrawText(hdc, antennaText, Collector.StringStream.GetByteCount(antennaText),
                                            ref rect, 290);
                    }
                }

                WindowsAPI.GDI.SetTextColor(hdc, oldColor);
                WindowsAPI.GDI.SetBkMode(hdc, oldBg);
                WindowsAPI.GDI.SelectObject(hdc, oldFontH);
                WindowsAPI.GDI.DeleteObject(fontH);
            }
        }

        /// <summary>
        /// 按航向旋转坐标
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private PointXY Rotate(PointXY pt, double cosa, double sina)
        {
            // Standard plane rotation of (north, east) by the heading. With heading 90, cos is 0
            // and sin is 1, so (10,0) becomes (0,10): a bow pointing north turns to point east.
            PointXY rpt = new PointXY();
            rpt.dNorth = pt.dNorth * cosa - pt.dEast * sina;
            rpt.dEast = pt.dEast * cosa + pt.dNorth * sina;
            return rpt;
        }

        /// <summary>
        /// 读取船形文件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        public bool LoadBoatShape(String shipFile)
        {
            // Reads the shape file and rescales its primitives to the length and width of
            // currentBoat, which must already be set. On read failure the previous shape is
            // discarded and false is returned.
            currentBoatData = BoatShape.ReadFile(shipFile);
            if (currentBoatData == null)
                return false;
            currentBoatData = BoatShape.ResetBoatShape(currentBoatData,
                                currentBoat.Length, currentBoat.Width);
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        public void ResetBoat(NormalBoat boat, DevicePosition devicePosition)
        {
            // Stores the boat and offsets for the next redraw only. An already loaded shape keeps
            // its earlier scaling until LoadBoatShape runs again.
            currentBoat = boat;
            currentDevicePosition = devicePosition;
        }
    }
}
