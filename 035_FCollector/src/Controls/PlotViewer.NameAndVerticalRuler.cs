/*
 * Adds the chart's display name and its vertical ruler to PlotViewer, each drawn into its own
 * bitmap. DrawName writes the name text into the nameViewer bitmap. The ruler properties split
 * into two groups: display mode and width call Group_RulurModeChange, while colour, unit and
 * format setters only call InvalidateViewer. DrawVRuler picks a side by mode. DrawLeftVRuler holds
 * imageLock while it rebuilds m_VRulerMarkList through GetVMarkList and paints background, axis,
 * ticks and labels into leftRulerViewerV.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace FCollector.Controls
{
    public partial class PlotViewer : System.Windows.Forms.PictureBox
    {
        /// <summary>
        /// 控件的名称显示
        /// </summary>
        [DefaultValue(typeof(string), "画布"),
       Description("要显示的图名称"),
       Category("文字")]
        public string DisplayName
        {
            get { return m_DisplayName; }
            // The setter only stores the text and triggers no redraw, so a new name shows up only
            // the next time DrawName runs.
            set { m_DisplayName = value; }
        }

        /// <summary>
        /// Draws the name on top of whatever nameViewer already holds without clearing it first,
        /// and does nothing when that bitmap has not been created.
        /// </summary>
        private void DrawName()
        {
            Graphics g;

            if (nameViewer == null)
            {

                return;
            }
            else
            {
                // A Graphics made from an image must be disposed, which the finally block below
                // does even if DrawString throws.
                g = Graphics.FromImage(nameViewer);
            }
            try
            {
                using (StringFormat sf = new StringFormat())
                {
                    // Far right-aligns the text across the whole bitmap width, while the vertical
                    // alignment stays at the default, so the text sits at the top.
                    sf.Alignment = StringAlignment.Far;
                    RectangleF rec = new RectangleF(0, 0, nameViewer.Width, nameViewer.Height);
                    g.DrawString(m_DisplayName, Font, Brushes.Black, rec, sf);
                }
            }
            finally
            {
                if (g != null)
                {
                    g.Dispose();
                }
            }
        }

        /// <summary>
        /// 垂直标尺的显示方式
        /// </summary>
        [DefaultValue(typeof(VRulerType), "Both"),
      Description("垂直标尺的显示方式"),
      Category("垂直标尺")]
        public VRulerType VRulerDisplay
        {
            get { return m_VRulerDisplay; }
            set
            {
                // Assigning the current value again returns early, avoiding a needless relayout.
                if (!m_VRulerDisplay.Equals(value))
                {
                    m_VRulerDisplay = value;
                    Group_RulurModeChange();
                }
            }
        }

        /// <summary>
        ///  垂直标尺宽度
        /// </summary>
        [DefaultValue(typeof(int), "30"),
       Description("垂直标尺宽度"),
       Category("垂直标尺")]
        public int VRulerWidth
        {
            get { return m_VRulerWidth; }
            set
            {

                // The comparison uses the raw value before clamping, so with the width already 30,
                // assigning 50 still passes this check, is clamped back to 30 and triggers
                // Group_RulurModeChange anyway.
                if (!m_VRulerWidth.Equals(value))
                {
                    m_VRulerWidth = value;

                    // Keeps the width in 0..30: for example, -5 becomes 0 and 45 becomes 30.
                    if (m_VRulerWidth < 0)
                    {
                        m_VRulerWidth = 0;
                    }
                    else if (m_VRulerWidth > 30)
                    {
                        m_VRulerWidth = 30;
                    }

                    Group_RulurModeChange();
                }

            }
        }

        /// <summary>
        ///  垂直标尺背景颜色
        /// </summary>
        [DefaultValue(typeof(System.Drawing.Color), "White"),
       Description("垂直标尺背景颜色"),
       Category("垂直标尺")]
        public System.Drawing.Color VRulerBackgroundColor
        {
            get { return m_VRulerBackgroundColor; }
            set
            {
                if (!m_VRulerBackgroundColor.Equals(value))
                {
                    m_VRulerBackgroundColor = value;
                    InvalidateViewer();
                }
            }
        }

        /// <summary>
        ///  垂直标尺主刻度线颜色
        /// </summary>
        [DefaultValue(typeof(System.Drawing.Color), "Black"),
       Description("垂直标尺主刻度线颜色"),
       Category("垂直标尺")]
        public System.Drawing.Color VRulerMainScaleColor
        {
            get { return m_VRulerMainScaleColor; }
            set
            {
                if (!m_VRulerMainScaleColor.Equals(value))
                {
                    m_VRulerMainScaleColor = value;
                    InvalidateViewer();
                }
            }
        }

        /// <summary>
        ///  垂直标尺辅助刻度线颜色
        /// </summary>
        [DefaultValue(typeof(System.Drawing.Color), "Black"),
       Description("垂直标尺辅助刻度线颜色"),
       Category("垂直标尺")]
        public System.Drawing.Color VRulerSubscaleColor
        {
            get { return m_VRulerSubscaleColor; }
            set
            {
                if (!m_VRulerSubscaleColor.Equals(value))
                {
                    m_VRulerSubscaleColor = value;
                    InvalidateViewer();
                }
            }
        }

        /// <summary>
        ///  垂直标尺刻度标注颜色
        /// </summary>
        [DefaultValue(typeof(System.Drawing.Color), "Black"),
       Description("垂直标尺刻度标注颜色"),
       Category("垂直标尺")]
        public System.Drawing.Color VRulerMarkColor
        {
            get { return m_VRulerMarkColor; }
            set
            {
                if (!m_VRulerMarkColor.Equals(value))
                {
                    m_VRulerMarkColor = value;
                    InvalidateViewer();
                }
            }
        }

        /// <summary>
        ///  垂直标尺刻度数据单位
        /// </summary>
        [DefaultValue(typeof(string), "m"),
       Description("标尺刻度单位名称"),
       Category("垂直标尺")]
        public string VRulerMarkUnit
        {
            get { return m_VRulerMarkUnit; }
            set
            {
                // Static string.Equals compares ordinally and accepts null on either side, so null
                // to null counts as unchanged.
                if (!string.Equals(m_VRulerMarkUnit, value))
                {
                    m_VRulerMarkUnit = value;
                    InvalidateViewer();
                }
            }
        }

        /// <summary>
        /// Unlike the other ruler properties, this one neither compares values nor triggers a
        /// redraw, so a new range becomes visible only when something else causes the ruler to be
        /// drawn again.
        /// </summary>
        public Range VRulerRange
        {
            get { return m_VRulerRange; }
            set { m_VRulerRange = value; }
        }

        /// <summary>
        ///  垂直标尺刻度数据格式
        /// </summary>
        [DefaultValue(typeof(string), "f2"),
       Description("标尺刻度数据格式"),
       Category("垂直标尺")]
        public string VRulerFormat
        {
            get { return m_VRulerFormat; }
            set
            {
                // The format string is passed to each mark's Scale.ToString; for a numeric scale,
                // the default f2 turns 1.5 into "1.50".
                if (!string.Equals(m_VRulerFormat, value))
                {
                    m_VRulerFormat = value;
                    InvalidateViewer();
                }
            }
        }

        /// <summary>
        ///  绘制垂直刻度尺
        /// </summary>
        private void DrawVRuler()
        {
            // A mode value not listed here falls through and draws nothing.
            switch (m_VRulerDisplay)
            {
                case VRulerType.None:
                    return;
                case VRulerType.Left:
                    DrawLeftVRuler();
                    return;
                case VRulerType.Right:
                    DrawRightVRuler();
                    return;
                case VRulerType.Both:
                    DrawLeftVRuler();
                    DrawRightVRuler();
                    return;
            }

        }

        /// <summary>
        ///  绘制左侧垂直刻度尺
        /// </summary>
        private void DrawLeftVRuler()
        {
            // If the left ruler bitmap has not been allocated, there is nothing to paint into.
            if (leftRulerViewerV == null)
            {
                return;
            }

            // The mark list is rebuilt and the bitmap painted as one step under imageLock, so
            // other code locking the same object never sees a half-updated list or a half-drawn
            // ruler.
            lock (imageLock)
            {
                //根据不同的刻度尺范围，获取刻度尺的刻度列表
                GetVMarkList();

                //开始绘制

                Graphics g = Graphics.FromImage(leftRulerViewerV);
                try
                {
                    // SourceCopy makes the fill replace the pixels outright, alpha included, so
                    // the previous frame is wiped even when the background colour is translucent.
                    g.CompositingMode = CompositingMode.SourceCopy;
                    //绘制背景色
                    g.FillRectangle(new SolidBrush(m_VRulerBackgroundColor), 0, 0,
                        leftRulerViewerV.Width, leftRulerViewerV.Height);

                    // Back to blending, so the lines and text drawn next combine with the
                    // background.
                    g.CompositingMode = CompositingMode.SourceOver;

                    //绘制垂直尺的轴线

                    using (Pen VScalePen = new Pen(m_VRulerMainScaleColor))
                    {
                        // The axis runs along the rightmost pixel column, Width - 1, which is the
                        // end where all tick lines finish.
                        g.DrawLine(VScalePen, leftRulerViewerV.Width - 1, 0, leftRulerViewerV.Width - 1, leftRulerViewerV.Height);
                    }

                    // Holds the label texts already drawn. A main mark whose formatted text
                    // repeats an earlier one is skipped entirely, tick and label alike. With f2,
                    // 1.001 and 1.004 both give "1.00", so only the first is drawn.
                    List<string> marked = new List<string>();
                    //开始绘制刻度线
                    for (int i = 0; i < m_VRulerMarkList.Count; i++)
                    {
                        switch (m_VRulerMarkList[i].Type)
                        {
                            case MarkType.MainScale:
                                string sscale;

                                RulerMark mark = m_VRulerMarkList[i];
                                sscale = m_VRulerMarkList[i].Scale.ToString(m_VRulerFormat);
                                if (!marked.Contains(sscale))
                                {

                                    marked.Add(sscale);
                                    using (Pen MainLinePen = new Pen(m_VRulerMainScaleColor))
                                    {
                                        // Main ticks run from 80% of the width to the right edge;
                                        // at the maximum width of 30, that is from x = 24 to 30.
                                        g.DrawLine(MainLinePen, (int)(leftRulerViewerV.Width * 0.8), m_VRulerMarkList[i].Offset,
                                             leftRulerViewerV.Width, m_VRulerMarkList[i].Offset);
                                    }
                                    using (Brush markBrush = new SolidBrush(m_VRulerMarkColor))
                                    using (StringFormat markFormat = new StringFormat())
                                    {
                                        // Only the first and last marks get special vertical
                                        // alignment: Near puts the text below the mark's y, Far
                                        // puts it above. Pixel and PixelR use Near for the first
                                        // mark and Far for the last, Math and MathR reverse that,
                                        // and any other mode centres them like the inner marks.
                                        if (i == 0)
                                        {
                                            if (m_CoordMode == CoordModeType.Pixel || m_CoordMode == CoordModeType.PixelR)
                                            {
                                                markFormat.LineAlignment = StringAlignment.Near;
                                            }
                                            else
                                            {
                                                if (m_CoordMode == CoordModeType.Math || m_CoordMode == CoordModeType.MathR)
                                                {
                                                    markFormat.LineAlignment = StringAlignment.Far;
                                                }
                                                else
                                                {
                                                    markFormat.LineAlignment = StringAlignment.Center;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (i == m_VRulerMarkList.Count - 1)
                                            {
                                                if (m_CoordMode == CoordModeType.Pixel || m_CoordMode == CoordModeType.PixelR)
                                                {
                                                    markFormat.LineAlignment = StringAlignment.Far;
                                                }
                                                else
                                                {
                                                    if (m_CoordMode == CoordModeType.Math || m_CoordMode == CoordModeType.MathR)
                                                    {
                                                        markFormat.LineAlignment = StringAlignment.Near;
                                                    }
                                                    else
                                                    {
                                                        markFormat.LineAlignment = StringAlignment.Center;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                markFormat.LineAlignment = StringAlignment.Center;
                                            }
                                        }
                                        // Labels are right-aligned so they end at 85% of the
                                        // width; at width 30, the text ends at x = 25, one pixel
                                        // past where the main tick begins.
                                        markFormat.Alignment = StringAlignment.Far;

                                        //绘制左侧标尺的刻度文字
                                        g.DrawString(sscale, Font, markBrush,
                                             new PointF((int)(leftRulerViewerV.Width * 0.85), m_VRulerMarkList[i].Offset), markFormat);
                                    }
                                }
                                break;

                            case MarkType.MidSubscale:
                                // Middle subscale ticks use the main scale colour and start at 88%
                                // of the width, so at width 30 they start at (int)26.4 = 26.
                                using (Pen MidLinePen = new Pen(m_VRulerMainScaleColor))
                                {
                                    g.DrawLine(MidLinePen, (int)(leftRulerViewerV.Width * 0.88), m_VRulerMarkList[i].Offset,
                                        leftRulerViewerV.Width, m_VRulerMarkList[i].Offset);
                                }
                                break;

                            case MarkType.NormalSubscale:
                                // Normal subscale ticks are the only ones drawn in the subscale
                                // colour, and they start at 92% of the width; at width 30 that is
                                // (int)27.6 = 27.
                                using (Pen NormalPen = new Pen(m_VRulerSubscaleColor))
                                {
                                    g.DrawLine(NormalPen, (int)(leftRulerViewerV.Width * 0.92), m_VRulerMarkList[i].Offset,
                                         leftRulerViewerV.Width, m_VRulerMarkList[i].Offset);
                                }
                                break;
                        }
                    }
                }

                finally
                {
                    // The Graphics is disposed even when drawing throws, and the lock is released
                    // afterwards when the lock block exits.
                    if (g != null)
                    {
                        g.Dispose();
                    }
                }
            }


        }
    }
}
