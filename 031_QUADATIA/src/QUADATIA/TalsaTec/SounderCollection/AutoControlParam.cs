/*
 * Holds the gain, power and threshold values for automatic control, each paired with a public flag
 * saying whether that setting runs automatically. Each of the three setters replaces any value
 * outside its range with the same default the constructor sets, so the stored values stay in
 * range. The flags are plain fields and take any value unchecked.
 */
namespace QUADATIA.TalsaTec.SounderCollection
{
    public partial class AutoControlParam
    {

        private int m_Gain;//自动增益参数值

        private int m_Power;//自动功率参数值

        private int m_Threshold;//自动门限参数值

        /// <summary>
        /// 自动增益参数值
        /// </summary>
        public int Gain
        {
            get { return m_Gain; }
            set 
            {
                // The accepted range is 1 to 63 inclusive. Anything else, such as 0 or 64, is
                // stored as 25 rather than clamped to the nearest bound.
                if (value >= 1)
                {
                    if (value <= 63)
                    {
                        m_Gain = value;
                    }
                    else
                    {
                        m_Gain = 25;
                    }
                }
                else
                {
                    m_Gain = 25;
                }       
            }
        }


        /// <summary>
        /// 自动功率参数值
        /// </summary>
        public int Power
        {
            get { return m_Power; }
            set 
            {
                // The accepted range is 1 to 15. Input below or above it, for example 0 or 20,
                // becomes 5 and not the nearest bound.
                if (value < 1)
                {
                    m_Power = 5;
                }
                else if (value > 15)
                {
                    m_Power = 5;
                }
                else
                {
                    m_Power = value;
                }
            }
        }


        /// <summary>
        /// 自动门限参数值
        /// </summary>
        public int Threshold
        {
            get { return m_Threshold; }
            set 
            {
                // The accepted range is 1 to 10. For example, 0 and 11 both become 7.
                if (value < 1)
                {
                    m_Threshold = 7;
                }
                else if (value > 10)
                {
                    m_Threshold = 7;
                }
                else
                {
                    m_Threshold = value;
                }
            }
        }


        /// <summary>
        /// 是否自动增益
        /// </summary>
        public bool IsAutoGain;


        /// <summary>
        /// 是否自动功率
        /// </summary>
        public bool IsAutoPower;


        /// <summary>
        /// 是否自动门限
        /// </summary>
        public bool IsAutoThreshold;


        /// <summary>
        /// 参数类构造函数
        /// </summary>
        public AutoControlParam()
        {
            // All three automatic modes start switched on.
            IsAutoGain = true;
            IsAutoPower = true;
            IsAutoThreshold = true;
            // These writes go to the fields directly and use the same fallback values the setters
            // apply to out-of-range input.
            m_Gain = 25;
            m_Power = 5;
            m_Threshold = 7;
        }
    }
}
