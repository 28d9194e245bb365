/*
 * Holds the display settings for marks on a sounder view: whether marks are shown, their colours,
 * header text, font and which items each mark shows. Each property setter stores a new value only
 * when it differs from the current one, then raises MarkParamChange so subscribers can redraw.
 * MarkCMD and MarkM are plain public fields, so writing them raises no event. The constructor sets
 * defaults on the backing fields directly, so no event fires during construction.
 */
using System.Drawing;

namespace QUADATIA.TalsaTec.SounderCollection
{
    public partial class MarkParam
    {
        #region 类的内部定义
        /// <summary>
        /// Takes no arguments, so a handler learns only that some setting changed and must read the
        /// properties again to find out which.
        /// </summary>
        public delegate void EventHandleMarkParam();
        /// <summary>
        /// Values are fixed at 0, 1 and 2. The enum is stored in the MarkM field, which has no
        /// setter logic, so changing it does not notify anyone.
        /// </summary>
        public enum MarkModle
        {
            Auto = 0,
            HandM = 1,
            Outside = 2,
        }
        #endregion
        #region 定义的事件
        /// <summary>
        /// Each setter raises this after it updates the backing field, so handlers already see the
        /// new value. Handlers run synchronously on the thread that set the property.
        /// </summary>
        public event EventHandleMarkParam MarkParamChange;
        #endregion

        #region 类的成员变量
        private bool m_IsShowMark;//是否显示标注
        private Color m_MarkLineColor;//标注线条颜色
        private Color m_MarkColor;//标注颜色
        private string m_MarkHeadText;//标注表头文本
        private Font m_MarkTextFont;//标注文本字体
        private bool m_IsShowMarkHead;//是否显示表头
        private bool m_IsShowMarkCode;//标注时：是否显示注记
        private bool m_IsShowMarkTime;//标注时:是否显示时间
        private bool m_IsShowMarkDepth;//标注时：是否显示深度
        private bool m_IsShowMarkCoordinate;//标注时：是否显示坐标
        /// <summary>
        /// Both fields bypass change notification. The constructor leaves MarkCMD null, so any
        /// reader must handle null.
        /// </summary>
        public byte[] MarkCMD;
        public MarkModle MarkM;
        #endregion
        #region 类的属性
        public bool IsShowMark
        {
            set
            {
                // Returning early on an equal value keeps repeated assignments silent. For
                // example, false to false raises nothing, while false to true raises exactly one
                // event.
                if (m_IsShowMark == value)
                    return;
                m_IsShowMark = value;
                // The event is null while it has no subscribers, and invoking it then would throw
                // NullReferenceException.
                if(MarkParamChange!=null)
                    MarkParamChange();
            }
            get
            {
                return m_IsShowMark;
            }
        }
        public Color MarkLineColor
        {
            set
            {
                if (m_MarkLineColor != value)
                {
                    m_MarkLineColor = value;
                    if (MarkParamChange != null)
                        MarkParamChange();
                }
            }
            get
            {
                return m_MarkLineColor;
            }
        }
        public Color MarkColor
        {
            set
            {
                if (m_MarkColor != value)
                {
                    m_MarkColor = value;
                    if (MarkParamChange != null)
                        MarkParamChange();
                }
            }
            get
            {
                return m_MarkColor;
            }
        }
        public string MarkHeadText
        {
            set
            {
                // The string != operator compares contents, so assigning an equal string raises
                // nothing. Changing from "" to null still counts as a change.
                if (m_MarkHeadText != value)
                {
                    m_MarkHeadText = value;
                    if(MarkParamChange!=null)
                        MarkParamChange();
                }
            }
            get
            {
                return m_MarkHeadText;
            }
        }
        public Font MarkTextFont
        {
            set
            {
                // Font does not overload !=, so this compares references. A different Font object
                // with the same face and size still counts as a change and raises the event.
                if (m_MarkTextFont != value)
                {
                    m_MarkTextFont = value;
                    if (MarkParamChange != null)
                        MarkParamChange();
                }
            }
            get
            {
                return m_MarkTextFont;
            }
        }
        public bool IsShowMarkHead
        {
            set
            {
                if (m_IsShowMarkHead != value)
                {
                    m_IsShowMarkHead = value;
                    if(MarkParamChange!=null)
                        MarkParamChange();
                }
            }
            get
            {
                return m_IsShowMarkHead;
            }
        }
        public bool IsShowMarkCode
        {
            set
            {
                if (m_IsShowMarkCode != value)
                {
                    m_IsShowMarkCode = value;
                    if (MarkParamChange != null)
                        MarkParamChange();
                }
            }
            get
            {
                return m_IsShowMarkCode;
            }
        }
        public bool IsShowMarkTime
        {
            set
            {
                if (m_IsShowMarkTime != value)
                {
                    m_IsShowMarkTime = value;
                    if (MarkParamChange != null)
                        MarkParamChange();
                }
            }
            get
            {
                return m_IsShowMarkTime;
            }
        }
        public bool IsShowMarkDepth
        {
            set
            {
                if (m_IsShowMarkDepth != value)
                {
                    m_IsShowMarkDepth = value;
                    if (MarkParamChange != null)
                        MarkParamChange();
                }
            }
            get
            {
                return m_IsShowMarkDepth;
            }
        }
        public bool IsShowMarkCoordinate
        {
            set
            {
                if (m_IsShowMarkCoordinate != value)
                {
                    m_IsShowMarkCoordinate = value;
                    if (MarkParamChange != null)
                        MarkParamChange();
                }
            }
            get
            {
                return m_IsShowMarkCoordinate;
            }
        }
        #endregion

        #region 类的构造函数
        /// <summary>
        /// Marks start hidden, but every sub-item (header, code, time, depth and coordinate) starts
        /// enabled. Setting IsShowMark to true is therefore enough to display all of them.
        /// </summary>
        public MarkParam()
        {
            
            m_MarkHeadText = "";//标注表头文本
            m_MarkTextFont = new Font("宋体", 12);//标注文本字体
            m_IsShowMarkHead = true;//标注时：是否显示表头
            m_IsShowMark = false;//是否显示标注
            m_IsShowMarkCode = true;//标注时：是否显示注记
            m_IsShowMarkTime = true;//标注时:是否显示时间
            m_IsShowMarkDepth = true;//标注时：是否显示深度
            m_IsShowMarkCoordinate = true;//标注时：是否显示坐标
            m_MarkColor = Color.LightBlue;
            m_MarkLineColor = Color.LightBlue;
            // Auto is the zero member, which an unassigned enum field would also hold, so this
            // line makes the default explicit.
            MarkM = MarkModle.Auto;
        }
        #endregion
    }
}
