/*
 * Builds and paints the vertical ruler shown on the right of PlotViewer. GetVMarkList turns the
 * data range minY to maxY, the pixel scale m_VScale and the interval settings into RulerMark
 * entries in m_VRulerMarkList. DrawRightVRuler clears rightRulerViewerV under imageLock, calls
 * GetVMarkList, and then draws a baseline plus main, mid and normal ticks, labelling main ticks
 * with m_VRulerFormat. In Math modes the offsets are flipped so values grow upward, while in Pixel
 * modes they grow downward. ShowWholeImage swaps the displayed image to wholeViewer.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FCollector.Controls
{
	/// <summary>
	/// 绘图查看器
	/// </summary>
	public partial class PlotViewer : PictureBox
	{
        /// <summary>
        /// 重绘右侧垂直尺子
        /// </summary>
        private void DrawRightVRuler()
        {
            // Returns early when no ruler image exists, so the previous image stays as it was.
            if (rightRulerViewerV == null) return;
            // GetVMarkList rewrites the shared m_VRulerMarkList, so building the list and drawing
            // from it both happen under the same imageLock.
            lock (imageLock)
            {
                GetVMarkList();
                using (Graphics g = Graphics.FromImage(rightRulerViewerV))
                {
                    // SourceCopy makes the transparent fill replace every pixel and wipe the old
                    // ticks; under SourceOver a transparent fill would blend to nothing. Blending
                    // is restored afterward so the lines and text that follow composite normally.
                    g.CompositingMode = CompositingMode.SourceCopy;
                    g.FillRectangle(Brushes.Transparent, 0, 0, rightRulerViewerV.Width, rightRulerViewerV.Height);
                    g.CompositingMode = CompositingMode.SourceOver;
                    using (Pen m_Pen = new Pen(this.m_VRulerMainScaleColor))
                    {
                        g.DrawLine(m_Pen, 1, 0, 1, rightRulerViewerV.Height);
                    }

                    for (int i = 0; i < m_VRulerMarkList.Count; i++)
                    {
                        switch (m_VRulerMarkList[i].Type)
                        {
                            case MarkType.MainScale:
                                using (Pen m_Pen = new Pen(m_HRulerMainScaleColor))
                                {
                                    // Main ticks reach 20% of the width, mid ticks 15% and normal
                                    // ticks 10%; a 50-pixel-wide ruler gives tick ends at 10, 7
                                    // and 5 pixels.
                                    g.DrawLine(m_Pen, 1, m_VRulerMarkList[i].Offset, (int)(rightRulerViewerV.Width * 0.2), m_VRulerMarkList[i].Offset);
                                }
                                using (Brush m_Brush = new SolidBrush(m_HRulerMarkColor))
                                {
                                    using (var stringFormat = new StringFormat())
                                    {
                                        // Vertical alignment keeps the end labels inside the
                                        // image. In Pixel modes the first mark, nearest the top,
                                        // hangs below its tick and the last sits above it. In Math
                                        // modes both end marks use Far, and all other labels are
                                        // centred on their tick.
                                        if (i == 0 && (m_CoordMode == CoordModeType.Pixel || m_CoordMode == CoordModeType.PixelR))
                                        {
                                            stringFormat.LineAlignment = StringAlignment.Near;
                                        }
                                        else if (i == m_VRulerMarkList.Count - 1 && (m_CoordMode == CoordModeType.Pixel || m_CoordMode == CoordModeType.PixelR))
                                        {
                                            stringFormat.LineAlignment = StringAlignment.Far;
                                        }
                                        else if (i == 0 && (m_CoordMode == CoordModeType.Math || m_CoordMode == CoordModeType.MathR))
                                        {
                                            stringFormat.LineAlignment = StringAlignment.Far;
                                        }
                                        else if (i == m_VRulerMarkList.Count - 1 && (m_CoordMode == CoordModeType.Math || m_CoordMode == CoordModeType.MathR))
                                        {
                                            stringFormat.LineAlignment = StringAlignment.Far;
                                        }
                                        else
                                        {
                                            //中间Center
                                            stringFormat.LineAlignment = StringAlignment.Center;
                                        }
                                        // Far horizontal alignment right-aligns the label so its
                                        // text ends at 70% of the ruler width.
                                        stringFormat.Alignment = StringAlignment.Far;

                                        g.DrawString(m_VRulerMarkList[i].Scale.ToString(m_VRulerFormat), SystemFonts.DefaultFont,
                                                         m_Brush, new PointF((int)(rightRulerViewerV.Width * 0.7), m_VRulerMarkList[i].Offset), stringFormat);
                                    }
                                }
                                break;
                            case MarkType.MidSubscale:
                                using (Pen m_Pen = new Pen(m_HRulerMainScaleColor))
                                {
                                    g.DrawLine(m_Pen, 1, m_VRulerMarkList[i].Offset, (int)(rightRulerViewerV.Width * 0.15), m_VRulerMarkList[i].Offset);
                                }
                                break;
                            case MarkType.NormalSubscale:
                                using (Pen m_Pen = new Pen(m_HRulerSubscaleColor))
                                {
                                    g.DrawLine(m_Pen, 1, m_VRulerMarkList[i].Offset, (int)(rightRulerViewerV.Width * 0.1), m_VRulerMarkList[i].Offset);
                                }
                                break;
                        }

                    }
                }
            }
        }
        /// <summary>
        /// 获取右侧垂直标尺的刻度数据
        /// </summary>
        private void GetVMarkList()
        {
            // The list is rebuilt on every redraw, and DrawRightVRuler reads it in insertion
            // order.
            m_VRulerMarkList.Clear();
            //标尺里程
            double rulerHeight = maxY - minY;
            double singleOffset = 0;
            int subdevide = 1;

            if (autoRulerScale)
            {
                rulerMainScaleInterval = GetRulerInterval(rulerHeight, (int)Math.Ceiling(rulerHeight / 2));
                // singleOffset is the pixel distance between main ticks. The subdivision is the
                // largest of 10, 5 and 2 that keeps sub ticks at least 5 pixels apart, else 1. For
                // example, interval 10 at m_VScale 4 gives 40 pixels: 40/10 = 4 fails and 40/5 = 8
                // passes, so there are 5 subdivisions of 2 units each.
                singleOffset = rulerMainScaleInterval * m_VScale;
                if (singleOffset / 10.0 >= 5.0)
                {
                    rulerSubscaleInterval = rulerMainScaleInterval / 10.0;
                    subdevide = 10;
                }
                else if (singleOffset / 5.0 >= 5.0)
                {
                    rulerSubscaleInterval = rulerMainScaleInterval / 5.0;
                    subdevide = 5;
                }
                else if (singleOffset / 2.0 >= 5.0)
                {
                    rulerSubscaleInterval = rulerMainScaleInterval / 2.0;
                    subdevide = 2;
                }
                else
                {
                    rulerSubscaleInterval = rulerMainScaleInterval;
                    subdevide = 1;
                }
            }
            else
            {
                singleOffset = rulerMainScaleInterval * m_VScale;
                // The manual settings give the subdivision count by truncation; a subscale
                // interval larger than the main one truncates it to 0, and then no sub marks are
                // produced.
                subdevide = (int)(rulerMainScaleInterval / rulerSubscaleInterval);
            }
            // Counting starts at floor(minY), so the loop runs up to mainCount + 1 and exits once
            // calY reaches region_LeftRuler.Height.
            int mainCount = (int)Math.Ceiling(rulerHeight / rulerMainScaleInterval);
            int temp = (int)Math.Floor(minY);
            //子刻度距离
            double CellSingleOffset = singleOffset / subdevide;
            double lastMainOffset = 0;

            //挨个绘制标尺点
            for (int h = 0; h <= mainCount + 1; h++)
            {
                // calY is the pixel distance of the h-th main value above minY, rounded up; values
                // below minY give a negative calY and are skipped.
                int calY = (int)Math.Ceiling((temp + h * rulerMainScaleInterval - minY) * m_VScale);
                if (calY >= region_LeftRuler.Height)
                {
                    if (m_VRulerMarkList.Count > 0)
                    {
                        RulerMark lastMark = m_VRulerMarkList[m_VRulerMarkList.Count - 1];
                        // The final mark is relabelled as MainScale and added again only when it
                        // lies more than 10 pixels from the last main tick, so the far end shows a
                        // value without crowding. With minY 0, height 200, main ticks every 40
                        // pixels and 5 subdivisions, the last sub mark sits at 192, 32 pixels from
                        // the main tick at 160, and gets labelled 48.
                        if (Math.Abs(lastMark.Offset - lastMainOffset) > 10)
                        {
                            lastMark.Type = MarkType.MainScale;
                            m_VRulerMarkList.Add(lastMark);
                        }
                    }
                    return;
                }
                if (calY < 0) continue;

                // On the first step, sub marks are also placed backward from the first main tick,
                // o cells at a time, each only while calY is still larger than that distance.
                if (h == 0)
                {
                    for (int o = 1; o < subdevide; o++)
                    {
                        RulerMark preMark = new RulerMark();
                        if (subdevide % 2 == 0 && o == subdevide / 2)
                            preMark.Type = MarkType.MidSubscale;
                        else
                            preMark.Type = MarkType.NormalSubscale;
                        if (calY > o * CellSingleOffset)
                        {
                            if (m_CoordMode == CoordModeType.Math || m_CoordMode == CoordModeType.MathR)//向上绘制
                                preMark.Offset = region_LeftRuler.Height - (calY - (int)(o * CellSingleOffset));
                            else
                                preMark.Offset = calY - (int)(o * CellSingleOffset);
                            preMark.Scale = temp + h * rulerMainScaleInterval - o * rulerSubscaleInterval;
                            m_VRulerMarkList.Add(preMark);
                        }
                    }
                    if (m_VRulerMarkList.Count > 0)
                    {
                        RulerMark lastMark = m_VRulerMarkList[m_VRulerMarkList.Count - 1];
                        lastMark.Type = MarkType.MainScale;
                        m_VRulerMarkList.Add(lastMark);
                    }
                }

                //绘制标尺标记
                RulerMark m_RulerMark = new RulerMark();
                m_RulerMark.Type = MarkType.MainScale;
                m_RulerMark.Scale = temp + h * rulerMainScaleInterval;
                // Math modes measure from the bottom (Height - calY) so values rise upward; Pixel
                // modes measure from the top.
                if (m_CoordMode == CoordModeType.Math || m_CoordMode == CoordModeType.MathR)//向上绘制
                    m_RulerMark.Offset = region_LeftRuler.Height - calY;
                else
                    m_RulerMark.Offset = calY;
                // This offset is kept for the 10-pixel check made when the loop leaves the ruler.
                lastMainOffset = m_RulerMark.Offset;
                m_VRulerMarkList.Add(m_RulerMark);

                for (int r = 1; r < subdevide; r++)
                {
                    RulerMark subMark = new RulerMark();
                    // With an even subdivision, the halfway tick becomes MidSubscale: r = 1 for 2
                    // and r = 5 for 10, while odd counts such as 5 have none.
                    if (subdevide % 2 == 0 && r == subdevide / 2)
                        subMark.Type = MarkType.MidSubscale;
                    else
                        subMark.Type = MarkType.NormalSubscale;
                    // Sub ticks that would fall past the ruler height are dropped, and each offset
                    // truncates r * CellSingleOffset to whole pixels; with 8-pixel cells, r = 1 to
                    // 4 give 8, 16, 24 and 32.
                    if (calY + r * CellSingleOffset < region_LeftRuler.Height)
                    {
                        if (m_CoordMode == CoordModeType.Math || m_CoordMode == CoordModeType.MathR)//向上绘制
                            subMark.Offset = region_LeftRuler.Height - calY - (int)(r * CellSingleOffset);
                        else
                            subMark.Offset = calY + (int)(r * CellSingleOffset);
                        subMark.Scale = temp + h * rulerMainScaleInterval + r * rulerSubscaleInterval;
                        m_VRulerMarkList.Add(subMark);
                    }
                }
            }
        }
        /// <summary>
        /// The image currently shown is disposed before wholeViewer takes its place, so this
        /// control treats that previous image as its own to release.
        /// </summary>
        private void ShowWholeImage()
        {
            this.Image?.Dispose();
            this.Image = wholeViewer;
        }
    }
}
