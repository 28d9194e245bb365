/*
 * Renders a map grid into the layer's device context, with a scale bar over it. Invalidate locks
 * the layer DC and calls DrawGrid. DrawGrid finds the grid-space box covered by the four screen
 * corners and picks a rounded spacing with DataFormat. It then converts that spacing through
 * CoordConvert into grid units and hands it to DrawDotGrid (lines with optional coordinate labels)
 * or DrawCrossGrid (small crosses at intersections). DrawGridTip then draws the scale bar, its
 * distance text and the current 1:scale text. The drawing methods select their own GDI pens and
 * fonts, then put the previous objects back before deleting their own.
 */
using System;
using System.Drawing;
using Collector;
using WindowsAPI;
using HCollector.Controls;
using SurveyLib.Properties;
using HCollector.DataSturct;
using HCollector.FunctionClass;

namespace SurveyLib
{
    public partial class GridLayer : ChartLayer
    {
        /// <summary>
        /// Only DrawDotGrid reads this. When it is false, lines are drawn without coordinate
        /// labels.
        /// </summary>
        private bool enableCoordText = true;
        public bool EnableCoordText
        {
            get { return enableCoordText; }
            set { enableCoordText = value; }
        }

        /// <summary>
        /// Chooses how DrawDotGrid labels lines. Type_NEH projects through HiMaxSys.CurrentCoord,
        /// Type_BLH formats latitude or longitude with ToFormatCoord, and any other value prints
        /// the raw grid coordinate.
        /// </summary>
        private GridCoordType coordType = GridCoordType.Type_BLH;
        public GridCoordType CoordType
        {
            get { return coordType; }
            set { coordType = value; }
        }

        /// <summary>
        /// GridTipAlignRight moves the scale bar from 25 px off the left edge to 25 px off the
        /// right edge. EnableGridTip gates the call to DrawGridTip in DrawGrid.
        /// </summary>
        public bool GridTipAlignRight = false;
        public Point GridTipPoint = new Point(75, 25);
        public bool EnableGridTip = true;


        private CoordinateLayer coordLayer;
        /// <summary>
        /// Number of divisions of the visible north extent that DrawGrid uses as its starting
        /// spacing. The DrawType setter keeps it at 6 for crosses and 4 otherwise, so cross grids
        /// start finer.
        /// </summary>
        private int gridSpace = 4;
        private GridDrawType drawType;
        public GridDrawType DrawType
        {
            get { return drawType; }
            set
            {
                drawType = value;
                if (drawType == GridDrawType.Type_Cross)
                    this.gridSpace = 6;
                else
                    this.gridSpace = 4;
            }
        }
        /// <summary>
        /// The layer takes its size from the coordinate layer and keeps a reference to it for every
        /// screen, grid and coordinate conversion made while drawing.
        /// </summary>
        public GridLayer(IntPtr hwnd, CoordinateLayer coord) : base(hwnd, coord.LayerSize)
        {
            this.coordLayer = coord;
        }
        public GridLayer(IntPtr hwnd, CoordinateLayer coord, int id)
            : base(hwnd, coord.LayerSize, id)
        {
            this.coordLayer = coord;
        }

        #region ChartLayer 成员

        public override string LayerName
        {
            get
            {
               return Resources.StrGridLayer;
            }
        }

        /// <summary>
        /// Redraws under LayerDCLock so no other user of the layer DC interleaves. base.Invalidate
        /// runs before DrawGrid, so the grid lands after whatever the base does to the DC, and the
        /// layer is then marked as not empty.
        /// </summary>
        public override void Invalidate()
        {
            lock (base.LayerDCLock)
            {
                base.Invalidate();
                this.DrawGrid(base.LayerDC);
                base.IsNull = false;
            }
        }
        #endregion
        /// <summary>
        /// Rounds a positive count to a 1-2-5 style value. nBit is its digit count, and aDat holds
        /// 10^nBit, 5·10^(nBit-1), 2·10^(nBit-1) and 10^(nBit-1). The remainder snaps to the upper
        /// of its two bounding steps when above their midpoint, else the lower. Example 37: nBit 2,
        /// steps 100/50/20/10; 37 lies in [20,50) and is above 35, so it becomes 50. Example 7:
        /// steps 10/5/2/1; 7 is not above (10+5)/2 = 7, so it becomes 5. Zero returns 1, so a
        /// caller never gets a zero spacing.
        /// </summary>
        protected long DataFormat(long dx)
        {
            if (dx == 0)
            {
                return 1;
            }
            int nBit = 1 + (int)Math.Log10((double)dx*1);

            
            long[] aDat = new long[4];
            aDat[0] = (long)Math.Pow(10, nBit);
            aDat[1] = 5 * (long)Math.Pow(10, nBit - 1);
            aDat[2] = 2 * (long)Math.Pow(10, nBit - 1);
            aDat[3] = (long)Math.Pow(10, nBit - 1);

            long iTen = dx / aDat[0] * aDat[0];
            long iMod = dx - iTen;
        
            // The range checks run from the highest step down, so a value already snapped up into
            // a higher step is not caught again by a lower range.
            if (iMod < aDat[0] && iMod >= aDat[1])
            {
                if (iMod > (aDat[0] + aDat[1]) / 2)
                {
                    iMod = aDat[0];
                }
                else
                {
                    iMod = aDat[1];
                }
            }
            if (iMod < aDat[1] && iMod >= aDat[2])
            {
                if (iMod > (aDat[1] + aDat[2]) / 2)
                {
                    iMod = aDat[1];
                }
                else
                {
                    iMod = aDat[2];
                }
            }
            if (iMod < aDat[2] && iMod >= aDat[3])
            {
                if (iMod > (aDat[2] + aDat[3]) / 2)
                {
                    iMod = aDat[2];
                }
                else
                {
                    iMod = aDat[3];
                }
            }
            if (iMod < aDat[3] && iMod >= 0)
            {
                if (iMod > aDat[3] / 2)
                {
                    iMod = aDat[3];
                }
                else
                {
                    iMod = 0;
                }
            }

            dx = iMod + iTen;
            // For two or more digits the result becomes a multiple of 10, or a multiple of 10 plus
            // 5 when its last digit is 5 or more.
            if (nBit > 1)
            {
                if (dx / 10.0 - (long)(dx / 10.0) >= 0.5)
                {
                    dx = (long)(dx / 10.0) * 10 + 5;
                }
                else
                {
                    dx = (long)(dx / 10.0) * 10;
                }
            }

            return dx;
        }
        /// <summary>
        /// Builds the grid-space bounding box of the four layer corners; all four are used because
        /// the view may be rotated. It then narrows the spacing and converts it to grid units.
        /// Finally it draws the chosen grid style and, if enabled, the scale bar.
        /// </summary>
        protected void DrawGrid(IntPtr hdc)
        {
            AreaRect rect=new AreaRect ();
            PointXY[] points = new PointXY[4];
            points[0] = coordLayer.ScreenToGrid(new Point(0,0));
            points[1] = coordLayer.ScreenToGrid(new Point(0, base.LayerSize.Height));
            points[2] = coordLayer.ScreenToGrid(new Point(base.LayerSize.Width, base.LayerSize.Height));
            points[3] = coordLayer.ScreenToGrid(new Point(base.LayerSize.Width, 0));
            // The first corner seeds all four sides, and the remaining corners only widen them.
            for (int i = 0; i < points.Length; i++)
            {
                if (i == 0)
                {
                    rect.ToEast = rect.ToWest = points[i].dEast;
                    rect.ToNorth = rect.ToSouth = points[i].dNorth;
                    continue;
                }
                if ( points[i].dEast>rect.ToEast)
                    rect.ToEast = points[i].dEast;
                if (points[i].dEast < rect.ToWest)
                    rect.ToWest =  points[i].dEast;
              
                if (points[i].dNorth < rect.ToSouth)
                    rect.ToSouth = points[i].dNorth;
                if (points[i].dNorth > rect.ToNorth)
                    rect.ToNorth = points[i].dNorth;
            }

            double distanceNorth = rect.ToNorth - rect.ToSouth;
            // The extent is scaled by 1000 before DataFormat, so the 1-2-5 rounding keeps three
            // decimals. Example: a north extent of 900 with gridSpace 4 gives 225000, which
            // DataFormat turns into 200000, so space is 200.
            double space = DataFormat((long)(distanceNorth / gridSpace * 1000)) / 1000.0;
            int l = gridSpace;
            // Each pass doubles the division count and recomputes space. The loop stops early once
            // space is shorter than 200 px on screen; after five doublings, whatever spacing
            // remains is used.
            for (int i = 0; i < 5; i++)
            {
                if (coordLayer.GetScreenLength(space) < 200)
                    break;
                l *= 2;
                space = DataFormat((long)(distanceNorth / l * 1000)) / 1000.0;
            }
            double orSpace = 0;
            // space is treated as a projected distance. The screen origin is converted to
            // latitude/longitude and projected with a CoordConvert built from its east value. A
            // second point is made by shifting east by space, and both points go back through BL
            // into grid coordinates. orSpace is therefore the grid-unit width that matches space.
            PointXY origion = coordLayer.ScreenToCoord(new Point(0,0));
            CoordConvert cc = new CoordConvert(origion.dEast);

            PointXY pXY = cc.BLtoxy(origion.dNorth, origion.dEast);
            PointXY pXYn = new PointXY();
            pXYn.dNorth = pXY.dNorth;
            pXYn.dEast = space + pXY.dEast;

            PointXY pBL = cc.xyToBL(pXY.dNorth, pXY.dEast);
            PointXY pBLn=cc.xyToBL(pXYn .dNorth ,pXYn .dEast );

            PointXY p=coordLayer.CoordToGrid(pBL.dNorth,pBL.dEast);
            PointXY p1=coordLayer.CoordToGrid(pBLn.dNorth,pBLn.dEast);
            orSpace = Math.Abs(p.dEast - p1.dEast);
           
            // Both grid styles receive orSpace, the spacing in grid units.
            if (drawType == GridDrawType.Type_Dot)
                DrawDotGrid(hdc, rect, orSpace);
            else
                DrawCrossGrid(hdc, rect, orSpace);

            // This calls the three-argument overload: orSpace sets the bar's screen length and
            // space becomes the distance label.
            if (EnableGridTip)
                DrawGridTip(hdc, orSpace, space);
        
        }

        protected void DrawGridTip(IntPtr hdc,double space)
        {
            int l = (int)Math.Round(coordLayer.GetScreenLength(space));
            Point p = new Point(25, base.LayerSize.Height - 25);
            if (GridTipAlignRight)
            {
                // Right alignment puts the bar's right end 25 px from the right edge: for example,
                // width 800 and l 120 give X = 655.
                p.X = base.LayerSize.Width - l - p.X;
            }
            int penID = GDI.CreatePen(PenStyles.PS_SOLID, 4, HiMaxSys.themestyle.GDI_textforecolor);
            int nSavedPenID = GDI.SelectObject(hdc, penID);
            GDI.MoveTo(hdc, p.X, p.Y);
            GDI.LineTo(hdc, p.X + l, p.Y);
            GDI.SelectObject(hdc, nSavedPenID);
            GDI.DeleteObject(penID);

            penID = GDI.CreatePen(PenStyles.PS_SOLID, 2, HiMaxSys.themestyle.GDI_textforecolor);
            nSavedPenID = GDI.SelectObject(hdc, penID);
            GDI.MoveTo(hdc, p.X, p.Y + 5);
            GDI.LineTo(hdc, p.X, p.Y - 5);
            // The right tick sits 2 px past the end of the bar.
            GDI.MoveTo(hdc, p.X + l + 2, p.Y + 5);
            GDI.LineTo(hdc, p.X + l + 2, p.Y - 5);
            GDI.SelectObject(hdc, nSavedPenID);
            GDI.DeleteObject(penID);
            int ftID = GDI.CreateFont(15, 0, 0, 0, (WindowsAPI.FontWeight)400, false, false, false, 0, FontOutPrecision.OUT_DEFAULT_PRECIS, 0, FontQuality.DRAFT_QUALITY, FontPitch.DEFAULT_PITCH, "Arial");
            int lastftID = GDI.SelectObject(hdc, ftID);

            // Text is drawn on a transparent background, in black for the Black theme and
            // near-white otherwise. The old background mode, colour and alignment are restored
            // after drawing.
            int oldBKM = GDI.SetBkMode(hdc, GDI.TRANSPARENT);
            int oldTextCor;
            if(HiMaxSys.themestyle.Type==ThemeStyle .ThemeStyleMode.Black)
                oldTextCor= GDI.SetTextColor(hdc, GDI.RGB(0, 0, 0));
            else
                oldTextCor = GDI.SetTextColor(hdc, GDI.RGB(240, 240, 240));
            int oldAlign = GDI.SetTextAlign(hdc, 0);
            RECT rt = new RECT();
            rt.Left = p.X;
            rt.Right = p.X + l;
            rt.Top = p.Y - 20;
            rt.Bottom = p.Y + 20;
            string strSpace = space.ToString("0") + "m";
          
            // Without DT_CALCRECT DrawText paints and leaves rt as it is, so the same rt is reused
            // for the next call.
            GDI.DrawText(hdc, strSpace, StringStream.GetByteCount(strSpace), ref rt,
                   (int)(DrawTextFlags.DT_SINGLELINE | DrawTextFlags.DT_CENTER | DrawTextFlags.DT_VCENTER));
            // CurrentScale is printed as 1:<scale> at the right end of the same rectangle that
            // holds the centred distance.
            string scal = "1:" + coordLayer.CurrentScale.ToString();
            GDI.DrawText(hdc, scal, StringStream.GetByteCount(scal), ref rt,
             (int)(DrawTextFlags.DT_SINGLELINE | DrawTextFlags.DT_RIGHT | DrawTextFlags.DT_VCENTER));
            GDI.SetTextColor(hdc, oldTextCor);
            GDI.DeleteObject(oldTextCor);
            GDI.SetBkMode(hdc, oldBKM);
            GDI.SetTextAlign(hdc, oldAlign);


            // The original font goes back into the DC before the created font is deleted, since a
            // GDI object should not be deleted while selected.
            GDI.SelectObject(hdc, lastftID);
            GDI.DeleteObject(ftID);
        }

        /// <summary>
        /// Draws the same scale bar as the two-argument overload, with two differences. The bar
        /// length comes from space while the label prints orSpace. The font gets the value held in
        /// italic as its ninth CreateFont argument, where the other overload passes 0.
        /// </summary>
        protected void DrawGridTip(IntPtr hdc, double space,double orSpace)
        {
            int l = (int)Math.Round(coordLayer.GetScreenLength(space));
            Point p = new Point(25,  base.LayerSize.Height - 25);
            if (GridTipAlignRight)
            {
                p.X =  base.LayerSize.Width - l - p.X;
            }
            int penID = GDI.CreatePen(PenStyles.PS_SOLID, 4, HiMaxSys.themestyle.GDI_textforecolor);
            int nSavedPenID = GDI.SelectObject(hdc, penID);
            GDI.MoveTo(hdc, p.X, p.Y);
            GDI.LineTo(hdc, p.X + l, p.Y);
            GDI.SelectObject(hdc, nSavedPenID);
            GDI.DeleteObject(penID);

            penID = GDI.CreatePen(PenStyles.PS_SOLID, 2, HiMaxSys.themestyle.GDI_textforecolor);
            nSavedPenID = GDI.SelectObject(hdc, penID);
            GDI.MoveTo(hdc, p.X, p.Y + 5);
            GDI.LineTo(hdc, p.X, p.Y - 5);
            GDI.MoveTo(hdc, p.X + l + 2, p.Y + 5);
            GDI.LineTo(hdc, p.X + l + 2, p.Y - 5);
            GDI.SelectObject(hdc, nSavedPenID);
            GDI.DeleteObject(penID);
            int italic = 0x0086;
            int ftID = GDI.CreateFont(15, 0, 0, 0, (WindowsAPI.FontWeight)400, false, false, false, italic, FontOutPrecision.OUT_DEFAULT_PRECIS, 0, FontQuality.DRAFT_QUALITY, FontPitch.DEFAULT_PITCH, "Arial");
            int lastftID = GDI.SelectObject(hdc, ftID);

            int oldBKM = GDI.SetBkMode(hdc, GDI.TRANSPARENT);
            int oldTextCor;
            if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Black)
                oldTextCor = GDI.SetTextColor(hdc, GDI.RGB(0, 0, 0));
            else
                oldTextCor = GDI.SetTextColor(hdc, GDI.RGB(240, 240, 240));
            int oldAlign = GDI.SetTextAlign(hdc, 0);
            RECT rt = new RECT();
            rt.Left = p.X;
            rt.Right = p.X + l;
            rt.Top = p.Y - 20;
            rt.Bottom = p.Y + 20;
            string strSpace = orSpace.ToString("0") + "m";

            GDI.DrawText(hdc, strSpace, StringStream.GetByteCount(strSpace), ref rt,
                   (int)(DrawTextFlags.DT_SINGLELINE | DrawTextFlags.DT_CENTER | DrawTextFlags.DT_VCENTER));
            string scal = "1:" + coordLayer.CurrentScale.ToString();
            GDI.DrawText(hdc, scal, StringStream.GetByteCount(scal), ref rt,
             (int)(DrawTextFlags.DT_SINGLELINE | DrawTextFlags.DT_RIGHT | DrawTextFlags.DT_VCENTER));
            GDI.SetTextColor(hdc, oldTextCor);
            GDI.DeleteObject(oldTextCor);
            GDI.SetBkMode(hdc, oldBKM);
            GDI.SetTextAlign(hdc, oldAlign);


            GDI.SelectObject(hdc, lastftID);
            GDI.DeleteObject(ftID);
        }

        /// <summary>
        /// Draws grid lines at multiples of space in grid units: first lines of constant north,
        /// then lines of constant east. Each line is clipped to the layer rectangle and optionally
        /// labelled where it enters the view. Labels are rotated with the view angle, and the
        /// second family is turned a further 90 degrees.
        /// </summary>
        private void DrawDotGrid(IntPtr hdc, AreaRect rect, double space)
        {
            Rectangle bound = new Rectangle(default(Point), this.LayerSize);
            int oldBkMode = GDI.SetBkMode(hdc, GDI.TRANSPARENT);
            
            int penID;
            int normalColor;
            // Pen and text colour depend on the theme. The previous text colour is kept in
            // normalColor and restored at the end.
            if(HiMaxSys.themestyle.Type==ThemeStyle.ThemeStyleMode.Black)
            {
                penID = GDI.CreatePen(0x00000002, 0, GDI.RGB(7, 7, 7));
                normalColor = GDI.SetTextColor(hdc, GDI.RGB(0, 0, 0));
            }
            else
            {
                penID = GDI.CreatePen(0x00000002, 0, GDI.RGB(240, 240, 240));
                normalColor = GDI.SetTextColor(hdc, GDI.RGB(240, 240, 240));
            }
            int nSavedPenID = GDI.SelectObject(hdc, penID);

            // The view angle is turned into whole degrees modulo 180, then folded into [-90, 90].
            // For example, 120 becomes -60, and -120 also becomes -60.
            double iAngle = (int)((180 * coordLayer.CurrentAngle / Math.PI) % 180);
            if (iAngle > 90)
                iAngle -= 180;
            else if (iAngle < -90)
                iAngle = -(180 + iAngle);

           // CreateFont takes escapement in tenths of a degree, hence iAngle*10. The Black theme
           // adds VARIABLE_PITCH to the pitch flags.
           int ID;
            if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Black)
            {
                ID= GDI.CreateFont(12, 0, (int)(iAngle * 10), 0, (WindowsAPI.FontWeight)400, false, false, false, 0, FontOutPrecision.OUT_DEFAULT_PRECIS, 0, FontQuality.DRAFT_QUALITY, FontPitch.DEFAULT_PITCH | FontPitch.VARIABLE_PITCH, "Arial");
            }
            else
            {
                 ID = GDI.CreateFont(12, 0, (int)(iAngle * 10), 0, (WindowsAPI.FontWeight)400, false, false, false, 0, FontOutPrecision.OUT_DEFAULT_PRECIS, 0, FontQuality.DRAFT_QUALITY, FontPitch.DEFAULT_PITCH, "Arial");
            }
           int lastID = GDI.SelectObject(hdc, ID);

            // Starts from space times the whole number of spacings in ToSouth. Values below
            // ToSouth are skipped, and the loop stops past ToNorth or after 50 lines.
            double ft = 0;
            ft = (int)(rect.ToSouth / space);
            ft *= space;
            for (int i = 0; i < 50; i++)
            {
                double x = ft + i * space;
                if (x < rect.ToSouth)
                    continue;
                else if (x > rect.ToNorth)
                    break;
                Point from = this.coordLayer.GridToScreen(new PointXY(x, rect.ToWest));
                Point to = this.coordLayer.GridToScreen(new PointXY(x, rect.ToEast));

                // Cohen_SuntherLand gets both endpoints by ref plus the layer bounds. When it
                // returns true, the line is drawn between the endpoints as they come back from the
                // call.
                if (AreaClip.Cohen_SuntherLand(ref from, ref to, bound))
                {
                    GDI.MoveTo(hdc,from.X,from.Y);
                    GDI.LineTo(hdc, to .X,to .Y );
                    if (enableCoordText)
                    {
                        PointXY pos = this.coordLayer.GridToCoord(x, rect.ToEast);
                        // Swapping makes from the left end, which is the point tested against the
                        // left and bottom edges for label placement.
                        if (from.X > to.X)
                        {
                            Point temp = from;
                            from = to;
                            to = temp;
                        }
                        string se;
                        int nAlignFlags;
                        // Type_NEH labels print the projected north value nx to two decimals, with
                        // N when positive and S otherwise. The raw-grid branch prints x to three
                        // decimals.
                        if (coordType == GridCoordType.Type_NEH)
                        {
                            double nx=0;
                            double ny=0;
                            HiMaxSys.CurrentCoord.BLtoxy(pos.dNorth, pos.dEast, ref nx, ref ny);

                            if (nx > 0)
                            {
                                se = nx.ToString("0.00") + "N";
                            }
                            else
                            {
                                se = (-nx).ToString("0.00") + "S";
                            }
                        }
                        else if (coordType == GridCoordType.Type_BLH)
                        {
                            se = ToFormatCoord(pos.dNorth, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true);
                        }
                        else
                        {
                            se = x.ToString("0.000");
                        }
                        // A label is drawn only where the line's left end is on the left edge or
                        // the bottom edge. Otherwise continue skips the label, and the already
                        // drawn segment stays.
                        if (from.X == bound.Left)
                        {
                            if (from.Y < to.Y)
                            {
                                nAlignFlags = (int)(TextAlignFlags.VTA_TOP | TextAlignFlags.VTA_CENTER);//8
                            }
                            else
                            {
                                nAlignFlags =0;
                            }
                        }
                        else if (from.Y == bound.Bottom)
                        {
                            nAlignFlags = (int)(TextAlignFlags.VTA_TOP | TextAlignFlags.VTA_CENTER);//8
                        }
                        else
                            continue;
                        int nLastTextAlign = GDI.SetTextAlign(hdc, nAlignFlags);
                        GDI.TextOut(hdc, from.X, from.Y, se, StringStream.GetByteCount(se));
                       GDI.SetTextAlign(hdc, nLastTextAlign);
                    }

                }
            }
            GDI.SelectObject(hdc, lastID);
            GDI.DeleteObject(ID);
            // East-line labels use the view angle plus 90, folded back into [-90, 90] the same
            // way: 30 becomes 120 and then -60. The first label font is released before the second
            // is created.
            iAngle += 90;
            if (iAngle > 90)
                iAngle -= 180;
            else if (iAngle < -90)
                iAngle = -(180 + iAngle);
            if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Black)
            {
                ID= GDI.CreateFont(12, 0, (int)(iAngle * 10), 0, (WindowsAPI.FontWeight)400, false, false, false, 0, FontOutPrecision.OUT_DEFAULT_PRECIS, 0, FontQuality.DRAFT_QUALITY, FontPitch.DEFAULT_PITCH | FontPitch.VARIABLE_PITCH, "Arial");
            }
            else
            {
                 ID = GDI.CreateFont(12, 0, (int)(iAngle * 10), 0, (WindowsAPI.FontWeight)400, false, false, false, 0, FontOutPrecision.OUT_DEFAULT_PRECIS, 0, FontQuality.DRAFT_QUALITY, FontPitch.DEFAULT_PITCH, "Arial");
            }
               lastID = GDI.SelectObject(hdc, ID);

              // Walks the east values the same way, bounded by ToWest and ToEast and by 50 lines.
              ft = (int)(rect.ToWest / space);
              ft *= space;
              for (int i = 0; i < 50; i++)
              {
                  double x = ft + i * space;
                  if (x < rect.ToWest)
                      continue;
                  else if (x > rect.ToEast)
                      break;
                  Point from = this.coordLayer.GridToScreen(new PointXY(rect.ToSouth, x));
                  Point to = this.coordLayer.GridToScreen(new PointXY(rect.ToNorth, x));

                  if (AreaClip.Cohen_SuntherLand(ref from, ref to, bound))
                  {
                      GDI.MoveTo(hdc, from.X, from.Y);
                      GDI.LineTo(hdc, to.X, to.Y);
                      if (enableCoordText)
                      {
                          PointXY pos = this.coordLayer.GridToCoord(rect.ToNorth, x);
                        
                          // Swapping makes from the end with the larger Y, which is the lower end
                          // on screen.
                          if (from.Y < to.Y)
                          {
                              Point temp = from;
                              from = to;
                              to = temp;
                          }
                          string se;
                          int nAlignFlags;
                          // Type_NEH labels here print the projected east value ny with E or W.
                          // Type_BLH formats the longitude instead.
                          if (coordType == GridCoordType.Type_NEH)
                          {
                              double nx = 0;
                              double ny = 0;
                              HiMaxSys.CurrentCoord.BLtoxy(pos.dNorth, pos.dEast, ref nx, ref ny);

                              if (ny > 0)
                              {
                                  se = ny.ToString("0.00") + "E";
                              }
                              else
                              {
                                  se = (-ny).ToString("0.00") + "W";
                              }
                          }
                          else if (coordType == GridCoordType.Type_BLH)
                          {
                              se = ToFormatCoord(pos.dEast, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false);
                          }
                          else
                          {
                              se = x.ToString("0.000");
                          }
                          // Labels go at the bottom edge, aligned bottom-right when the other end
                          // lies to the left and centred otherwise. At the left edge they use
                          // default alignment, and any other entry point gets no label.
                          if (from.Y == bound.Bottom)
                          {
                              if (from.X > to.X)
                              {
                                  nAlignFlags = (int)(TextAlignFlags.VTA_BOTTOM | TextAlignFlags.VTA_RIGHT);
                              }
                              else
                              {
                                  nAlignFlags =(int)(TextAlignFlags.VTA_CENTER);//8
                              }
                          }
                          else if (from.X == bound.Left)
                          {
                              nAlignFlags = 0;
                          }
                          else
                              continue;
                          int nLastTextAlign = GDI.SetTextAlign(hdc, nAlignFlags);
                          GDI.TextOut(hdc, from.X, from.Y, se, StringStream.GetByteCount(se));
                          GDI.SetTextAlign(hdc, nLastTextAlign);
                      }
                  }
              }
              // Text colour, font, background mode and pen are restored in that order. The created
              // font and pen are deleted only after their originals are back in the DC.
              GDI.SetTextColor(hdc, normalColor);
              GDI.DeleteObject(normalColor);


              GDI.SelectObject(hdc, lastID);
              GDI.DeleteObject(ID);
              GDI.SetBkMode(hdc, oldBkMode);
              GDI.SelectObject(hdc, nSavedPenID);
              GDI.DeleteObject(penID);
        }

        /// <summary>
        /// Formats an absolute angle with an N/S hemisphere letter when isLatitude is true, or E/W when
        /// it is false. The degree field is padded to 2 digits for latitude and 3 for longitude,
        /// and latitude gets a leading space so the two line up.
        /// </summary>
        private string ToFormatCoord(double value, CoordUnits unit, bool isLatitude)
        {
            // The sign is kept only for the hemisphere letter. The magnitude is rounded to 10
            // decimals so float noise such as 29.99999999999 becomes 30 instead of 29 degrees and
            // almost 60 minutes.
            bool bIsNeg = value < 0;
            value = Math.Abs(value);
            value = Math.Round(value, 10);
            if (unit == CoordUnits.DegreeMinuteSecond)
            {
                // Shows degrees plus decimal minutes; minutes that round to 60 at eight decimals
                // carry into the degree. Example: 30.5 as latitude gives " 30°30.0000N".
                int iDegree = (int)value;
                double min = (value - iDegree) * 60;
                if (Math.Round(min, 8) >= 60)
                {
                    iDegree += 1;
                    min = 0;
                }
                if (isLatitude)
                {
                    return " " + iDegree.ToString().PadLeft(2, '0') + "°" + min.ToString("00.0000") + ((bIsNeg) ? "S" : "N");
                }
                else
                    return iDegree.ToString().PadLeft(3, '0') + "°" + min.ToString("00.0000") + ((bIsNeg) ? "W" : "E");
            }
            else if (unit == CoordUnits.DegreeMinuteSecondFormat)
            {
                int iDegree = (int)value;
                // Shows degrees, whole minutes and decimal seconds. Seconds that round to 60 carry
                // into minutes, and a full 60 minutes carries into degrees. Example: 120.25 as
                // longitude gives 120°15'00.00"E.
                int iMin = (int)((value - iDegree) * 60);
                double sec = ((value - iDegree) * 60 - iMin) * 60;
                if (Math.Round(sec, 5) >= 60)
                {
                    iMin += 1;
                    sec = 0;
                }
                if (iMin >= 60)
                {
                    iDegree += 1;
                    iMin = 0;
                }
                if (isLatitude)
                {
                    return " " + iDegree.ToString().PadLeft(2, '0') + "°" + iMin.ToString("00") + "'" + sec.ToString("00.00") + "\"" + ((bIsNeg) ? "S" : "N");
                }
                else
                    return iDegree.ToString().PadLeft(3, '0') + "°" + iMin.ToString("00") + "'" + sec.ToString("00.00") + "\"" + ((bIsNeg) ? "W" : "E");
            }
            else
            {
                // Shows decimal degrees with seven places, zero-padded on the left: 5.5 becomes "
                // 05.5000000°N" as latitude and "005.5000000°E" as longitude.
                if (isLatitude)
                {
                    return " " + value.ToString("0.0000000").PadLeft(10, '0') + "°" + ((bIsNeg) ? "S" : "N");
                }
                else
                    return value.ToString("0.0000000").PadLeft(11, '0') + "°" + ((bIsNeg) ? "W" : "E");
            }
        }
        /// <summary>
        /// Marks every grid intersection inside the bounding box with a 6 px plus sign in a
        /// theme-coloured pen. North values are walked in the outer loop and east values in the
        /// inner one, each capped at 50 steps.
        /// </summary>
        protected void DrawCrossGrid(IntPtr hdc, AreaRect rect, double space)
        {
            int penID;
            if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Black)
            {
                penID= GDI.CreatePen(0, 0, GDI.RGB(7, 7, 7));
            }
            else
            {
                penID = GDI.CreatePen(0, 0, GDI.RGB(240, 240,240));
            }
            int nSavedPenID = GDI.SelectObject(hdc, penID);

            // Both start values are space times the whole number of spacings in the box's south
            // and west edges. Values outside the box are skipped by the loops.
            double nx = (int)(rect.ToSouth / space);
            nx = nx * space;
            double ny = (int)(rect.ToWest / space);
            ny = ny * space;
            for (int i = 0; i < 50; i++)
            {
                double x = nx + i * space;
                if (x < rect.ToSouth)
                    continue;
                else if (x > rect.ToNorth)
                    break;
                for (int j = 0; j < 50; j++)
                {
                    double y = ny + j * space;
                    if (y < rect.ToWest)
                        continue;
                    else if (y > rect.ToEast)
                        break;
                    // Each intersection is converted to screen space and drawn as two 6 px strokes
                    // centred on it.
                    Point p = this.coordLayer.GridToScreen(new PointXY(x, y));
                    GDI.MoveTo(hdc, p.X, p.Y + 3);
                    GDI.LineTo(hdc, p.X, p.Y - 3);
                    GDI.MoveTo(hdc, p.X + 3, p.Y);
                    GDI.LineTo(hdc, p.X - 3, p.Y);

                }
            }
            GDI.SelectObject(hdc, nSavedPenID);
            GDI.DeleteObject(penID);
        }
    }
}
