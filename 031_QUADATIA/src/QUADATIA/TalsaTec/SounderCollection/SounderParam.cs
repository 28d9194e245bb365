/*
 * Holds the settings and live depth readings of a sounder and tells listeners when some of them
 * change. Most numeric setters check a fixed range and, when the value falls outside it, store a
 * fixed fallback instead of keeping the old value. The exceptions are HError and LError, which
 * keep the old value, and RulerRange and ValidRange, which ignore an invalid value. Unit, ruler
 * and range changes all raise the shared parameterless RulerEvent. A model change raises
 * ModerlEvent, every speed assignment raises VelocityChanged, and each depth assignment raises
 * Presentdepth with a channel id. The constructor writes most backing fields directly, so it skips
 * these checks and fallbacks.
 */
using System;
using System.Linq;

namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// 测深仪参数
    /// </summary>
    public partial class SounderParam
    {
        /// <summary>
        /// Presentdepth handlers get 0 when PresentDepthH is assigned and 1 when PresentDepthL is
        /// assigned, so one handler can serve both channels.
        /// </summary>
        public delegate void EventHandlePresentDepth(int ID);
        public event EventHandlePresentDepth Presentdepth;
        /// <summary>
        /// 测深仪型号
        /// </summary>
        public SounderModle SounderM
        {
            get
            {
                return this.m_SounderM;
            }
            set
            {
                // ModerlEvent fires only on a real change; assigning the current model again is
                // silent.
                if (this.m_SounderM != value)
                {
                    this.m_SounderM = value;
                    if (ModerlEvent != null)
                    {
                        ModerlEvent();
                    }
                }

            }

        }
        /// <summary>
        /// 换能器吃水深度
        /// </summary>
        public double Draft
        {
            get { return m_Draft; }
            set
            {
                // Only 0 to 1500 inclusive is kept. Any other value, such as -5 or 2000, stores
                // 50, so a bad input never leaves the previous draft in place. The constructor
                // starts the field at 0 without going through this check.
                if ((value >= 0) && value <= 1500)
                {
                    m_Draft = value;
                }
                else
                {
                    m_Draft = 50;
                }
            }
        }
        /// <summary>
        /// No range check here; the constructor sets this property to 50.
        /// </summary>
        public double ManualSpace
        {
            get { return manualSpace; }
            set { manualSpace = value; }
        }
        /// <summary>
        /// m/s 声速
        /// </summary>
        public double SounderVelocity
        {
            get { return m_SounderVelocity; }
            set
            {
                // A speed outside 1200–1800, such as 1000, is stored as 1480.
                if (value >= 1200 && value <= 1800)
                {
                    m_SounderVelocity = value;
                }
                else
                {
                    m_SounderVelocity = 1480;
                }
                // VelocityChanged fires on every assignment, even when the value is unchanged or
                // was replaced by the 1480 fallback.
                if (VelocityChanged != null)
                {
                    this.VelocityChanged();
                }
            }
        }
        /// <summary>
        /// 浅水告警
        /// </summary>
        public double ShallowWaterAlarm
        {
            get { return m_ShallowWaterAlarm; }
            set
            {
                // Zero is excluded, so an alarm of 0 becomes 200, as does anything above 3000.
                if (value > 0 && value <= 3000)
                {
                    m_ShallowWaterAlarm = value;
                }
                else
                {
                    m_ShallowWaterAlarm = 200;
                }
            }
        }
        /// <summary>
        /// 水深变化告警
        /// </summary>
        public double DepthChangeAlarm 
        {
            get { return m_DepthChangeAlarm; }
            set
            {
                // Accepts 50 to 5000; for example, 20 is stored as 100.
                if (value >= 50 && value <= 5000)
                {
                    m_DepthChangeAlarm = value;
                }
                else
                {
                    m_DepthChangeAlarm = 100;
                }
            }
        }
        /// <summary>
        /// 高频时间发射增益 (1-8)
        /// </summary>
        public int H_TVG
        {
            get { return m_H_TVG; }
            set
            {
                // Anything outside 1 to 8 stores 4. L_TVG follows the same rule.
                if (value >= 1 && value <= 8)
                {
                    m_H_TVG = value;
                }
                else
                    m_H_TVG = 4;
            }
        }
        /// <summary>
        /// 高频浅水增益 1-40
        /// </summary>
        public int H_ShallowGain
        {
            get { return m_H_ShallowGain; }
            set
            {
                // Anything outside 1 to 40 stores 21. L_ShallowGain follows the same rule.
                if (value <= 40 && value >= 1)
                {
                    m_H_ShallowGain = value;
                }
                else
                    m_H_ShallowGain = 21;
            }
        }
        /// <summary>
        /// 低频发射时间增益 1-8
        /// </summary>
        public int L_TVG
        {
            get { return m_L_TVG; }
            set
            {
                if (value >= 1 && value <= 8)
                {
                    m_L_TVG = value;
                }
                else
                    m_L_TVG = 4;
            }
        }
        /// <summary>
        /// 低频浅水增益
        /// </summary>
        public int L_ShallowGain
        {
            get { return m_L_ShallowGain; }
            set
            {
                if (value <= 40 && value >= 1)
                {
                    m_L_ShallowGain = value;
                }
                else
                    m_L_ShallowGain = 21;
            }
        }
        /// <summary>
        /// 高频频率
        /// </summary>
        public double H_Frequency
        {
            get { return m_H_Frequency; }
            set
            {
                // Anything outside 100 to 750 becomes 200.
                if (value >= 100 && value <= 750)
                {
                    m_H_Frequency = value;
                }
                else
                {
                    m_H_Frequency = 200;
                }
            }
        }
        /// <summary>
        /// 低频频率
        /// </summary>
        public double L_Frequency
        {
            get { return m_L_Frequency; }
            set
            {
                // The low-frequency band is 10 to 50; anything else becomes 20.
                if (value >= 10 && value <= 50)
                {
                    m_L_Frequency = value;
                }
                else
                {
                    m_L_Frequency = 20;
                }
            }
        }
        /// <summary>
        /// 低频穿透力 0-500
        /// </summary>
        public double L_Penetrate
        {
            get { return m_L_Penetrate; }
            set
            {
                // The fallback here is 50, while the constructor starts the field at 100.
                if (value >= 0 && value <= 500)
                {
                    m_L_Penetrate = value;
                }
                else
                {
                    m_L_Penetrate = 50;
                }
            }
        }
        /// <summary>
        /// 当前海况导致的纵摇，涌浪值
        /// </summary>
        public double Heave
        {
            get { return m_Heave; }
            set
            {
                // Only values above 0 and up to 500 are kept; negatives, zero and anything larger
                // all store 0.
                if (value > 0 && value <= 500)
                {
                    m_Heave = value;
                }
                else
                    m_Heave = 0;
            }
        }
        /// <summary>
        /// 高频修正值
        /// </summary>
        public double HError
        {
            get { return m_HError; }
            set
            {
                // Unlike the other setters, an out-of-range value is dropped and the previous
                // correction stays. For example, 150 leaves the old value in place.
                if (value <= 100 && value >= -100)
                    m_HError = value;
            }
        }
        /// <summary>
        /// 低频修正值
        /// </summary>
        public double LError
        {
            get { return m_LError; }
            set
            {
                // The same rule as HError: a value outside -100 to 100 leaves the previous
                // correction unchanged.
                if (value <= 100 && value >= -100)
                    m_LError = value;
            }
        }

        /// <summary>
        /// 高频当前航行深度
        /// </summary>
        public double PresentDepthH
        {
            get { return m_PresentDepthH; }
            set 
            {
                // The value is stored and listeners are notified with channel 0 every time,
                // without comparing against the old depth.
                m_PresentDepthH = value; 
                if (Presentdepth != null)
                {
                    this.Presentdepth(0);
                }
            }

        }
        /// <summary>
        /// 低频当前航行深度
        /// </summary>
        public double PresentDepthL
        {
            get { return m_PresentDepthL; }
            set
            {
                // Same as PresentDepthH but notifies with channel 1.
                m_PresentDepthL = value; 
                if (Presentdepth != null)
                {
                    this.Presentdepth(1);
                }
            }
        }
        /// <summary>
        /// 当前标尺单位
        /// </summary>
        public Unit RulerUnit
        {
            get { return m_Unit; }
            set
            {
                // RulerUnit, IsAutoRuler, IsAutoRange and RulerRange all raise the same
                // RulerEvent, so a handler cannot tell which one changed and must reread whatever
                // it needs.
                if (m_Unit != value)
                {
                    m_Unit = value;
                    if (RulerEvent != null)
                    {
                        RulerEvent();
                    }
                }
            }
        }
        /// <summary>
        /// 是否自动标尺
        /// </summary>
        public bool IsAutoRuler
        {
            get { return m_IsAutoRuler; }
            set
            {
                if (m_IsAutoRuler != value)
                {
                    m_IsAutoRuler = value;
                    if (RulerEvent != null)
                    {
                        RulerEvent();
                    }
                }
            }

        }
        /// <summary>
        /// 是否自动变换量程
        /// </summary>
        public bool IsAutoRange
        {
            get { return m_IsAotuRange; }
            set
            {
                if (m_IsAotuRange != value)
                {
                    m_IsAotuRange = value;
                    if (RulerEvent != null)
                    {
                        RulerEvent();
                    }
                }
            }
        }
        /// <summary>
        /// 是否自动标尺量程
        /// </summary>
        public bool IsAutoRulerRange
        {
            // This flag is a plain store and raises no event, unlike the other ruler settings.
            get { return m_IsAutoRulerRange; }
            set { m_IsAutoRulerRange = value; }
        }
        /// <summary>
        /// 标尺量程
        /// </summary>
        public Range RulerRange
        {
            get { return m_RulerRange; }
            set
            {
                // A new range is accepted only if all of these hold: it differs from the current
                // one in Max or Min, Max > Min, Max ≤ 100000 and Min ≥ 0. Otherwise it is silently
                // ignored. For example, with the initial new Range(0, 5000), a value with Min 100
                // and Max 100 is dropped. A value with Min 0 and Max 8000 is stored and raises
                // RulerEvent.
                if ((m_RulerRange.Max != value.Max || m_RulerRange.Min != value.Min) && value.Max > value.Min && value.Max <= 100000 && value.Min >= 0)
                {
                    m_RulerRange = value;
                    if (RulerEvent != null)
                    {
                        RulerEvent();
                    }
                }
            }
        }
        /// <summary>
        /// 合法测量范围
        /// </summary>
        public Range ValidRange
        {
            get { return m_ValidRange; }
            // These are the same bounds as RulerRange, but there is no change check and no event;
            // an invalid range leaves the old one.
            set { if (value.Max > value.Min && value.Max <= 100000 && value.Min >= 0) m_ValidRange = value; }
        }

        /// <summary>
        /// 脉宽模式 
        /// </summary>
        public PulseModle PulseWidth;
        /// <summary>
        /// 声速来源
        /// </summary>
        public VelocityChoose VelocityFrom;
        /// <summary>
        /// 脉宽是否最大 
        /// </summary>
        public bool IsMaxPulse;
        /// <summary>
        /// 浅滩陡崖
        /// </summary>
        public Terrain BedTerrain;
        /// <summary>
        /// Backing fields for the range-checked gain, frequency, penetration and alarm properties.
        /// The constructor writes them directly.
        /// </summary>
        int m_H_TVG;
        int m_H_ShallowGain;
        int m_L_TVG;
        int m_L_ShallowGain;
        double m_H_Frequency;
        double m_L_Frequency;
        double m_L_Penetrate;
        double m_DepthChangeAlarm;
        double manualSpace;
        /// <summary>
        /// 电压值
        /// </summary>
        public double Voltage;
        /// <summary>
        /// 低频接收方式
        /// </summary>
        public LowCatchModle LowCatch;
        /// <summary>
        /// 是否使用涌浪补偿功能
        /// </summary>
        public bool IsUseHeave;
        /// <summary>
        /// 规程
        /// </summary>
        public double MainScaleSpace;
        public double SubScaleSpace;

        /// <summary>
        /// Backing fields for draft, sound speed and shallow-water alarm, seeded by the constructor
        /// with 0, 1480 and 200.
        /// </summary>
        double m_Draft;
        double m_SounderVelocity;
        double m_ShallowWaterAlarm;

        Range m_ValidRange;
        Range m_RulerRange;
        /// <summary>
        /// The m_IsAotuRange and m_IsAutoRulerRange flags are not set by the constructor, so they
        /// start as false.
        /// </summary>
        double m_Heave;
        bool m_IsAutoRuler;
        bool m_IsAotuRange;
        bool m_IsAutoRulerRange;
        /// <summary>
        /// m    米
        /// foot 英尺
        /// fathom 英寻
        /// </summary>
        Unit m_Unit;

        /// <summary>
        /// 测深仪版本
        /// </summary>
        SounderModle m_SounderM;
        /// <summary>
        /// The correction and depth fields start at 0. Depths change only through their setters,
        /// which notify on every write.
        /// </summary>
        double m_HError;
        double m_LError;
        double m_PresentDepthH;
        double m_PresentDepthL;
        /// <summary>
        /// Starts as an empty string in the constructor and is changed only through SounderVersion.
        /// </summary>
        string m_SounderVersion;
        /// <summary>
        /// 设备类型
        /// </summary>
        public DeviceType DeviceType = QUADATIA.TalsaTec.SounderCollection.DeviceType.Unknown;
        /// <summary>
        /// Seeds every backing field directly, so setter fallbacks and events are bypassed; only
        /// SounderM and ManualSpace go through their properties. No handler can be subscribed
        /// before the constructor returns, so the SounderM assignment raises nothing.
        /// </summary>
        public SounderParam()
        {
            m_Unit = Unit.Meter;
            m_HError = 0;
            m_LError = 0;
            m_DepthChangeAlarm = 100;
            IsUseHeave = false;
            m_L_Penetrate = 100;
            PulseWidth = PulseModle.Auto;
            IsMaxPulse = true;
            BedTerrain = Terrain.Normal;
            LowCatch = LowCatchModle.Skin;
            m_H_TVG = 4;
            m_H_ShallowGain = 21;
            m_L_TVG = 4;
            m_L_ShallowGain = 21;
            m_L_Frequency = 20;
            m_H_Frequency = 200;
            // This goes through the property, so the model check runs, but ModerlEvent has no
            // subscribers yet.
            SounderM = SounderModle.Double;
            VelocityFrom = VelocityChoose.Auto;
            m_PresentDepthL = 0;
            Voltage = 100;
            MainScaleSpace = 200;
            SubScaleSpace = 20;
            m_Heave = 0;
            m_ShallowWaterAlarm = 200;
            m_Draft = 0;
            m_SounderVelocity = 1480;
            m_PresentDepthH = 0;
            // This initial valid range lies inside the bounds that the ValidRange setter would
            // accept.
            m_ValidRange = new Range(25, 10000);
            m_RulerRange = new Range(0, 5000);
            m_IsAutoRuler = true;
            // ManualSpace has no range check, so this is the same as writing manualSpace directly.
            ManualSpace = 50;
            m_SounderVersion = "";
        }
        /// <summary>
        /// 设定深度发生变化事件
        /// </summary>
        public event RulerChange RulerEvent;
        /// <summary>
        /// 测深仪型号发生变化
        /// </summary>
        public event ModelChange ModerlEvent;
        /// <summary>
        /// 声速发生变化
        /// </summary>
        public event VelocityChangedHandler VelocityChanged;

        /// <summary>
        /// All three events use parameterless delegates. Handlers must read the new state back from
        /// this object.
        /// </summary>
        public delegate void RulerChange();
        public delegate void ModelChange();
        public delegate void VelocityChangedHandler();
        public string SounderVersion
        {
            get { return m_SounderVersion; }
            set
            {
                // No event is raised, so this comparison only avoids reassigning an equal string.
                if (value != m_SounderVersion)
                {
                    m_SounderVersion = value;
                }
            }
        }

        /// <summary>
        /// 低频接收方式
        /// </summary>
        public enum LowCatchModle
        {
            /// <summary>
            /// Each member has an explicit integer value, so casting a LowCatchModle to int gives
            /// the number shown.
            /// </summary>
            Skin = 0,
            Next = 1,
            Wide = 2,
        }

        /// <summary>
        /// 脉宽模式
        /// </summary>
        public enum PulseModle
        {
            /// <summary>
            /// The values are explicit from 0 to 4; Auto is 0 and is the mode the constructor
            /// selects.
            /// </summary>
            Auto = 0,
            Narrow = 1,
            Middle = 2,
            Wide = 3,
            NarrowMost = 4,
        }

        /// <summary>
        /// 水底地形
        /// </summary>
        public enum Terrain
        {
            /// <summary>
            /// Normal (0) is the constructor default for BedTerrain.
            /// </summary>
            Normal = 0,
            AbruptSlope = 1,
            Cliff = 2,
        }

        /// <summary>
        /// 声速来源
        /// </summary>
        public enum VelocityChoose
        {
            /// <summary>
            /// Auto is 3 rather than 0, so the default value of this enum type is Fix, not Auto.
            /// The constructor sets VelocityFrom to Auto explicitly.
            /// </summary>
            Fix = 0,
            SVP = 1,
            Comulate = 2,
            Auto = 3,
        }
    }
}
