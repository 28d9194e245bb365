/*
 * Holds the display settings for a profile view: show/hide flags and colours for the wave, track
 * gate, heave line, bottom line, draft and grid, two orientation flags, and a default view size.
 * Each property setter stores a new value only when it differs from the current one, then raises
 * ShowParamChange with no arguments, so listeners must re-read whichever properties they care
 * about. The event's add and remove accessors use a compare-and-swap loop, so subscribing from
 * several threads at once does not lose a handler. The constructor writes backing fields directly,
 * which sets the defaults without raising the event, and the public size fields never raise it.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// 显示参数
    /// </summary>
    public partial class ShowParam
    {
        /// <summary>
        /// Takes no arguments and says nothing about which setting changed; a handler learns the
        /// new state only by reading the properties.
        /// </summary>
        public delegate void EventHandleShowParam();
        /// <summary>
        /// Backing delegate for ShowParamChange; null means no handler is subscribed, which every
        /// setter checks before invoking.
        /// </summary>
        private EventHandleShowParam showParamChange;

        /// <summary>
        /// 显示参数改变事件
        /// </summary>
        public event EventHandleShowParam ShowParamChange
        {
            // Delegates are immutable, so Combine builds a new invocation list. CompareExchange
            // stores it only if the field still holds the snapshot taken in the loop; if another
            // thread changed the field in between, the comparison fails and the loop retries with
            // the fresh value.
            add
            {
                EventHandleShowParam comparand;
                EventHandleShowParam updated;
                do
                {
                    comparand = this.showParamChange;
                    updated = (EventHandleShowParam)Delegate.Combine(comparand, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref this.showParamChange, updated, comparand) != comparand);
            }
            // Same retry loop as add. Delegate.Remove takes out the last occurrence of value,
            // returns the list unchanged if value is absent, and yields null once the last handler
            // is removed.
            remove
            {
                EventHandleShowParam comparand;
                EventHandleShowParam updated;
                do
                {
                    comparand = this.showParamChange;
                    updated = (EventHandleShowParam)Delegate.Remove(comparand, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref this.showParamChange, updated, comparand) != comparand);
            }
        }

        /// <summary>
        /// Defaults to 1.0 in the constructor.
        /// </summary>
        private double m_WaveVel;
        /// <summary>
        /// 浪涌Y轴的标定值，默认为1m
        /// </summary>
        public double WaveVel
        {
            get { return m_WaveVel; }
            set
            {
                // Assigning the current value raises nothing. Because NaN != NaN is true,
                // assigning NaN while the field already holds NaN raises the event on every
                // assignment.
                if (m_WaveVel != value)
                {
                    m_WaveVel = value;
                    // Handlers run synchronously on the setter's calling thread, so the setter
                    // does not return until every subscriber has finished.
                    if (null != showParamChange)
                        showParamChange();

                }
            }
        }

        private bool m_IsShowWave;
        /// <summary>
        /// 是否显示浪涌
        /// </summary>
        public bool IsShowWave
        {
            get { return m_IsShowWave; }
            set
            {
                // Flags left false by the constructor, such as this one, start hidden; setting
                // true here is what triggers a redraw notification.
                if (m_IsShowWave != value)
                {
                    m_IsShowWave = value;
                    if (null != showParamChange)
                        showParamChange();

                }
            }
        }

        private Color m_WaveColor;
        /// <summary>
        /// 浪涌的颜色
        /// </summary>
        public Color WaveColor
        {
            get { return m_WaveColor; }
            set
            {
                // System.Drawing.Color equality compares the name and known-colour state as well
                // as ARGB. So replacing Color.Red with Color.FromArgb(255, 0, 0) counts as a
                // change and raises the event, even though the pixels match.
                if (m_WaveColor != value)
                {
                    m_WaveColor = value;
                    if (null != showParamChange)
                        showParamChange();

                }
            }
        }

        private bool m_IsShowTrack;
        /// <summary>
        /// 是否显示测深门的标记
        /// </summary>
        public bool IsShowTrack
        {
            get { return m_IsShowTrack; }
            set
            {
                if (m_IsShowTrack != value)
                {
                    m_IsShowTrack = value;
                    if (null != showParamChange)
                        showParamChange();

                }
            }
        }

        private Color m_TrackGateColor;
        /// <summary>
        /// 测深门的颜色
        /// </summary>
        public Color TrackGateColor
        {
            get { return m_TrackGateColor; }
            set
            {
                // The constructor defaults this to Gray, while IsShowTrack starts false, so the
                // colour has no visible effect until the track flag is turned on.
                if (m_TrackGateColor != value)
                {
                    m_TrackGateColor = value;
                    if (null != showParamChange)
                        showParamChange();

                }
            }
        }

        private Color m_HeaveLineColor;
        /// <summary>
        /// 传感器的颜色
        /// </summary>
        public Color HeaveLineColor
        {
            get { return m_HeaveLineColor; }
            set
            {
                if (m_HeaveLineColor != value)
                {
                    m_HeaveLineColor = value;
                    if (null != showParamChange)
                        showParamChange();

                }
            }
        }

        private bool m_IsShowHeave;
        /// <summary>
        /// 是否显示传感器曲线
        /// </summary>
        public bool IsShowHeave
        {
            get { return m_IsShowHeave; }
            set
            {
                // Starts false, while HeaveLineColor already defaults to DarkGreen.
                if (m_IsShowHeave != value)
                {
                    m_IsShowHeave = value;
                    if (null != showParamChange)
                        showParamChange();

                }
            }
        }

        private bool m_IsShowBottomLine;
        /// <summary>
        /// 是否显示拨叉线
        /// </summary>
        public bool IsShowBottomLine
        {
            get { return m_IsShowBottomLine; }
            set
            {
                // One of the four display elements the constructor turns on by default, together
                // with draft, grid and the IsLeft orientation.
                if (m_IsShowBottomLine != value)
                {
                    m_IsShowBottomLine = value;
                    if (null != showParamChange)
                        showParamChange();

                }
            }
        }

        private Color m_BottomLineColor;
        /// <summary>
        /// 拨叉线的颜色
        /// </summary>
        public Color BottomLineColor
        {
            get { return m_BottomLineColor; }
            set
            {
                if (m_BottomLineColor != value)
                {
                    m_BottomLineColor = value;
                    if (null != showParamChange)
                        showParamChange();

                }
            }
        }

        private bool m_IsShowDraft;
        /// <summary>
        /// 是否显示吃水深度
        /// </summary>
        public bool IsShowDraft
        {
            get { return m_IsShowDraft; }
            set
            {
                if (m_IsShowDraft != value)
                {
                    m_IsShowDraft = value;
                    if (null != showParamChange)
                        showParamChange();

                }
            }
        }

        private Color m_DraftColor;
        /// <summary>
        /// 吃水深度的颜色
        /// </summary>
        public Color DraftColor
        {
            get { return m_DraftColor; }
            set
            {
                if (m_DraftColor != value)
                {
                    m_DraftColor = value;
                    if (null != showParamChange)
                        showParamChange();

                }
            }
        }

        private bool m_IsShowGrid;
        /// <summary>
        /// 是否显示网格
        /// </summary>
        public bool IsShowGrid
        {
            get { return m_IsShowGrid; }
            set
            {
                if (m_IsShowGrid != value)
                {
                    m_IsShowGrid = value;
                    if (null != showParamChange)
                        showParamChange();

                }
            }
        }

        private Color m_GridColor;
        /// <summary>
        /// 网格的颜色
        /// </summary>
        public Color GridColor
        {
            get { return m_GridColor; }
            set
            {
                // GridColor and WaveColor both default to Red.
                if (m_GridColor != value)
                {
                    m_GridColor = value;
                    if (null != showParamChange)
                        showParamChange();

                }
            }
        }

        private bool m_IsLeft;
        /// <summary>
        /// 是否左视数据
        /// </summary>
        public bool IsLeft
        {
            get { return m_IsLeft; }
            set
            {
                // Defaults to true. Like every other setter, toggling it raises only the generic
                // change notification.
                if (m_IsLeft != value)
                {
                    m_IsLeft = value;
                    if (null != showParamChange)
                        showParamChange();

                }
            }
        }
        //默认视图大小
        /// <summary>
        /// 窗体宽
        /// </summary>
        public int FormWidth;
        /// <summary>
        /// 窗体高
        /// </summary>
        public int FormHeight;
        /// <summary>
        /// 单位长度用的像素数
        /// </summary>
        public int UseSize;
        /// <summary>
        /// 剖面图初始化参数
        /// </summary>
        public ShowParam()
        {
            // Assignments go to the m_ fields rather than the properties, so construction raises
            // no ShowParamChange. A subscriber could not have attached yet in any case.
            m_IsShowBottomLine = true;
            m_IsShowHeave = false;
            m_DraftColor = Color.Brown;
            // The default view is 500 wide by 878 high; these plain fields can be reassigned later
            // without any notification.
            FormHeight = 878;
            m_WaveColor = Color.Red;
            // Pixels per unit length start at 0, and nothing in this class sets them afterwards.
            UseSize = 0;
            m_IsShowGrid = true;
            m_IsShowDraft = true;
            m_IsLeft = true;
            m_BottomLineColor = Color.Black;
            m_HeaveLineColor = Color.DarkGreen;
            FormWidth = 500;
            m_WaveVel = 1.0;

            m_WaveVel = 1.0;
            m_IsShowWave = false;
            m_TrackGateColor = Color.Gray;
            m_IsShowTrack = false;
            m_GridColor = Color.Red;
            // Assigned here even though its field is declared below the constructor; field order
            // does not matter for initialisation in C#.
            m_IsAcross = true;

        }

        /// <summary>
        /// Defaults to true from the constructor. It follows the same compare-then-notify pattern
        /// as the other properties.
        /// </summary>
        private bool m_IsAcross;
        public bool IsAcross
        {
            get { return m_IsAcross; }
            set
            {
                if (m_IsAcross != value)
                {
                    m_IsAcross = value;
                    if (null != showParamChange)
                        showParamChange();

                }
            }
        }
    }
}
