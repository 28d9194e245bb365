/*
 * Builds the tick marks for the bottom ruler and shows the hover tooltip for the plot.
 * GetHMarkList turns the visible X range (minX to maxX) and the horizontal scale m_HScale into
 * main ticks and sub ticks in m_HRulerMarkList. When autoRulerScale is on, it calls
 * GetRulerInterval to pick a rounded main step. DrawToolTip maps the cursor into plot coordinates
 * through GetLocation, raises ToolTipMsg, and then writes the entries in ToolMsgList into
 * lblStatus. GetLocation and GetScreenLocation translate between control pixels and plot
 * coordinates around the rect_Center offset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace FCollector.Controls
{
    public partial class PlotViewer : PictureBox
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetHMarkList()
        {
            // The list is rebuilt from scratch on each call, so marks from the previous view do
            // not carry over.
            m_HRulerMarkList.Clear();
            double viewRange = maxX - minX;
            double mainScalePixelRange = 0;
            int subScaleNumber = 1;
            if (autoRulerScale)
            {
                // The reference value is a fifth of the range, aiming at about five main ticks; a
                // range of 100 gives 20, which GetRulerInterval turns into 15.
                rulerMainScaleInterval = GetRulerInterval(viewRange, (int)Math.Round(viewRange / 5));
                mainScalePixelRange = rulerMainScaleInterval * m_HScale;
                // Subdivisions are chosen so sub ticks are at least 5 pixels apart, trying 10,
                // then 5, then 2. For example, a main step of 15 at m_HScale 5 spans 75 pixels,
                // and 75/10 = 7.5 gives ten sub ticks of 1.5 units each.
                if (mainScalePixelRange / 10 >= 5)
                {
                    rulerSubscaleInterval = (double)rulerMainScaleInterval / 10;
                    subScaleNumber = 10;
                }
                else if (mainScalePixelRange / 5 >= 5)
                {
                    rulerSubscaleInterval = (double)rulerMainScaleInterval / 5;
                    subScaleNumber = 5;
                }
                else if (mainScalePixelRange / 2 >= 5)
                {
                    rulerSubscaleInterval = (double)rulerMainScaleInterval / 2;
                    subScaleNumber = 2;
                }
                else
                {
                    rulerSubscaleInterval = rulerMainScaleInterval;
                    subScaleNumber = 1;
                }
            }
            else
            {
                mainScalePixelRange = rulerMainScaleInterval * m_HScale;
                // With a manual scale, the subdivision count is the integer ratio of the two
                // configured intervals.
                subScaleNumber = (int)(rulerMainScaleInterval / rulerSubscaleInterval);
            }
            int mainScaleNumber = (int)Math.Round(viewRange / rulerMainScaleInterval);
            // Start from minX truncated to an integer and moved back to a multiple of the main
            // interval, so main ticks fall on round values; minX 37.4 with step 15 gives 37 - 7 =
            // 30.
            int beginMainScaleNumber = (int)minX;
            beginMainScaleNumber -= beginMainScaleNumber % rulerMainScaleInterval;
            double subScalePixelRange = mainScalePixelRange / subScaleNumber;
            RulerMark mark;
            RulerMark subMark;
            int screenLocationX;
            int i;
            // Runs one step past the rounded tick count so a final partial interval is still
            // tried; the width check ends the loop once positions leave the ruler.
            for (int mainIndex = 0; mainIndex <= mainScaleNumber + 1; mainIndex++)
            {
                screenLocationX = (int)Math.Round((beginMainScaleNumber + mainIndex * rulerMainScaleInterval - minX) * m_HScale);
                if (screenLocationX >= region_BottomRuler.Width)
                    break;
                // Ticks that fall before minX would have negative pixel positions and are skipped.
                if (screenLocationX < 0)
                    continue;
                // Only the tick at index 0 gets sub ticks placed to its left, walking back from it
                // toward the ruler's start.
                if (mainIndex == 0)
                {
                    for (i = 1; i < subScaleNumber; i++)
                    {
                        subMark = new RulerMark();
                        // With an even count, the middle sub tick is marked MidSubscale, e.g. the
                        // 5th of 10 or the 1st of 2.
                        if (subScaleNumber % 2 == 0 && i == subScaleNumber / 2)
                            subMark.Type = MarkType.MidSubscale;
                        else
                            subMark.Type = MarkType.NormalSubscale;
                        // Keeps only sub ticks that land at a positive pixel position.
                        if (screenLocationX > i * subScalePixelRange)
                        {
                            // PixelR and MathR modes measure offsets from the right edge, so the
                            // left-to-right position x is mirrored as Width minus x.
                            if (m_CoordMode == CoordModeType.PixelR || m_CoordMode == CoordModeType.MathR)
                            {
                                subMark.Offset = region_BottomRuler.Width - (screenLocationX - (int)(i * subScalePixelRange));
                            }
                            else
                            {
                                subMark.Offset = screenLocationX - (int)(i * subScalePixelRange);
                            }
                            // The value steps back from the main tick by one sub interval per
                            // index, matching the pixel step above.
                            subMark.Scale = beginMainScaleNumber + mainIndex * rulerMainScaleInterval - i * rulerSubscaleInterval;
                            m_HRulerMarkList.Add(subMark);
                        }
                    }
                }
                mark = new RulerMark();
                mark.Type = MarkType.MainScale;
                mark.Scale = beginMainScaleNumber + mainIndex * rulerMainScaleInterval;
                if (m_CoordMode == CoordModeType.PixelR || m_CoordMode == CoordModeType.MathR)
                {
                    mark.Offset = region_BottomRuler.Width - screenLocationX;
                }
                else
                {
                    mark.Offset = screenLocationX;
                }
                m_HRulerMarkList.Add(mark);
                for (i = 1; i < subScaleNumber; i++)
                {
                    subMark = new RulerMark();
                    if (subScaleNumber % 2 == 0 && i == subScaleNumber / 2)
                        subMark.Type = MarkType.MidSubscale;
                    else
                        subMark.Type = MarkType.NormalSubscale;
                    // Sub ticks to the right are kept only while they still fit inside the ruler
                    // width.
                    if (screenLocationX + i * subScalePixelRange < region_BottomRuler.Width)
                    {
                        if (m_CoordMode == CoordModeType.PixelR || m_CoordMode == CoordModeType.MathR)
                        {
                            subMark.Offset = region_BottomRuler.Width - screenLocationX - (int)(i * subScalePixelRange);
                        }
                        else
                        {
                            subMark.Offset = screenLocationX + (int)(i * subScalePixelRange);
                        }
                        subMark.Scale = beginMainScaleNumber + mainIndex * rulerMainScaleInterval + i * rulerSubscaleInterval;
                        m_HRulerMarkList.Add(subMark);
                    }
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetRulerInterval(double dRange, int referData)
        {
            // Reference values of 1 and 2 are returned unchanged without searching.
            if (referData == 1)
                return referData;
            if (referData == 2)
                return referData;
            // Candidates accumulate in minDis, and beginValue holds the previous one. Each step
            // size is 5, 10, 25 or 50 times a power of ten, and the power rises at every fourth
            // change. The step changes only on passes where phase is 0.
            int factor = 0;
            int power = -1;
            int stepIndex = 0;
            int minDis = 0;
            int beginValue = 0;
            int phase = 0;
            int i = 0;
            while (minDis <= dRange)
            {
                // minDis only grows by positive steps, so a negative value means the int sum
                // wrapped around; 1 is returned then.
                if (minDis < 0)
                    return 1;
                // The first pass adds a zero step; then, for referData 20, the candidates run 5,
                // 10, 15 with step 5 and then 25 with step 10.
                if (phase == 0 && i != 0)
                {
                    switch (stepIndex % 4)
                    {
                        case 0:
                            power++;
                            factor = (int)(Math.Pow(10, power) * 5);
                            break;
                        case 1:
                            factor = (int)(Math.Pow(10, power) * 10);
                            break;
                        case 2:
                            factor = (int)(Math.Pow(10, power) * 25);
                            break;
                        case 3:
                            factor = (int)(Math.Pow(10, power) * 50);
                            break;
                    }
                    stepIndex++;
                }
                phase = i % 3;
                minDis += factor;
                // Once referData lies between the previous candidate and this one, the nearer of
                // the two is returned, the lower on a tie. Here 20 between 15 and 25 sits exactly
                // midway (40 <= 40), so 15 is returned. Non-positive results become 1.
                if (referData >= beginValue && referData <= minDis)
                {
                    if (referData * 2 <= beginValue + minDis)
                    {
                        if (beginValue > 0)
                            return beginValue;
                        return 1;
                    }
                    if (minDis > 0)
                        return minDis;
                    return 1;
                }
                beginValue = minDis;
                // A total divisible by 25 forces a step change on the next pass, in addition to
                // the change every third pass.
                if (minDis % 25 == 0)
                    phase = 0;
                i++;
            }
            // Reached when no candidate up to dRange brackets referData.
            return 1;
        }

        /// <summary>
        /// DrawToolTip resets this to a fresh list before raising ToolTipMsg and reads it
        /// afterwards, so entries handlers put here during that call are what gets displayed.
        /// </summary>
        [Browsable(false)]
        public List<ToolTipData> ToolMsgList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_toolMsgList;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => m_toolMsgList = value;
        }

        public bool IsToolTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_isToolTip;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Repaints after a change so the viewer reflects the new setting.
                m_isToolTip = value;
                InvalidateViewer();
            }
        }

        /// <summary>
        /// Handlers receive the cursor in plot coordinates, or (-1, -1) when it is outside
        /// rect_Center.
        /// </summary>
        public event TooltipChangedEventHandler ToolTipMsg
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { m_TooltipChanged += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { m_TooltipChanged -= value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawToolTip(PointF tip)
        {
            string displayData = "";
            ToolTipData msg = new ToolTipData();
            m_toolMsgList = new List<ToolTipData>();
            // An unmoved cursor stops here, so the event is not raised again for the same point.
            if (tip.X == m_lastposition.X && tip.Y == m_lastposition.Y)
                return;
            PointF tip1 = GetLocation(tip);
            // Subscribers run synchronously here, before the list is read below.
            m_TooltipChanged?.Invoke(tip1);
            m_lastposition = tip;
            if (m_toolMsgList.Count == 0)
            {
                lblStatus.Text = "";
                return;
            }
            // Each entry becomes "Name : DataUnit"; every line except the last ends with CRLF.
            for (int i = 0; i < m_toolMsgList.Count; i++)
            {
                msg = m_toolMsgList[i];
                if (i == 0)
                {
                    displayData = displayData + msg.Name + " : " + msg.Data + msg.Unit + "\r\n";
                    continue;
                }
                if (i != m_toolMsgList.Count - 1)
                {
                    displayData = displayData + msg.Name + " : " + msg.Data + msg.Unit + "\r\n";
                    continue;
                }
                displayData = displayData + msg.Name + " : " + msg.Data + msg.Unit;
            }
            // When called off the UI thread, the label text is set through Invoke on the control's
            // thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(delegate { lblStatus.Text = displayData; }));
            }
            else
            {
                lblStatus.Text = displayData;
            }
            // Default placement is 20 pixels right of and below the cursor.
            var p = new Point((int)(tip.X + 20), (int)(tip.Y + 20));

            // The zone is rect_Center shifted 30 pixels right and shrunk by 100 in width and 80 in
            // height. Outside it, the label moves back from the edge that was crossed, e.g. past
            // the right edge it goes 80 pixels left of the cursor.
            var size = new Size(this.rect_Center.Width - 100, this.rect_Center.Height - 80);
            var offset = new Point(this.rect_Center.Location.X + 30, this.rect_Center.Location.Y);
            var r = new Rectangle(offset, size);
            if (!r.Contains((int)tip.X, (int)tip.Y))
            {
                if (r.Right <= tip.X)
                    p = new Point((int)(tip.X - 80), p.Y);
                if (r.Top >= tip.Y)
                    p = new Point(p.X, (int)(tip.Y + 80));
                if (r.Bottom <= tip.Y)
                    p = new Point(p.X, (int)(tip.Y - 80) > 0 ? (int)(tip.Y - 80) : (int)(tip.Y - 20));
            }

            lblStatus.Location = p;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PointF GetLocation(PointF p)
        {
            PointF result = new PointF();
            // Points outside the plot area return the (-1, -1) sentinel instead of a coordinate.
            if (!rect_Center.Contains((int)p.X, (int)p.Y))
                return new PointF(-1, -1);

            // The point is made relative to rect_Center's top-left before ScreenToCoord converts
            // it.
            result.X = p.X - this.rect_Center.Location.X;
            result.Y = p.Y - this.rect_Center.Location.Y;
            result = ScreenToCoord(result);
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PointF GetScreenLocation(PointF p)
        { 
            // GetLocation's steps are reversed: the CoordToScreen result is treated as relative to
            // rect_Center, so its top-left is added back to give control pixels.
            PointF pp = CoordToScreen(p);
            pp.X = pp.X + this.rect_Center.Location.X;
            pp.Y = pp.Y + this.rect_Center.Location.Y;
            return pp;
        }
    }
}
