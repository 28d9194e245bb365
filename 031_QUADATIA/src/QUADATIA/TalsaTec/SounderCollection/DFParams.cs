/*
 * Holds a set of sounder transmit parameters, kept as separate low-frequency (L) and
 * high-frequency (H) channel values, and turns them into one byte block with GetBytes. The
 * constructor loads defaults through Initialization. When some setters actually change a value,
 * they raise ParamChange with a freshly built block, so listeners always get the whole parameter
 * set rather than the single field. Pulse widths change only by choosing a PulseModle, which maps
 * to a fixed width per channel. Manual and diffusion gains are stored packed by GetValue, with the
 * dB figure in the upper 16 bits, and are unpacked by GetView when read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QUADATIA.TalsaTec.SounderCollection
{
    public partial class DFParams
    {
        /// <summary>
        /// Listeners receive the complete block built by GetBytes, not only the field that changed.
        /// </summary>
        public delegate void ParamChangeEventHandler(byte[] param);

        private string m_Head;
        private int m_DataType;
        private int m_Range;
        private int m_FrameRate;
        private int m_SamplingRateL;
        private int m_SamplingRateH;
        private int m_SignalType;
        private int m_StartFrequencyL;
        private int m_EndFrequencyL;
        private int m_StartFrequencyH;
        private int m_EndFrequencyH;
        private int m_PulseWidthL;
        private int m_PulseWidthH;
        private int m_PowerL;
        private int m_PowerH;
        private int m_GainManualL;
        private int m_GainAbsorbL;
        private int m_GainDiffusionL;
        private int m_GainManualH;
        private int m_GainAbsorbH;
        private int m_GainDiffusionH;
        private int m_CheckData;
        private string m_End;

        private SounderParam.PulseModle m_PulseWidthModleL;
        private SounderParam.PulseModle m_PulseWidthModleH;

        /// <summary>
        /// Raised only by the setters of Range, both pulse modes, both powers and the manual and
        /// diffusion gains, and only when the stored value really differs. The other setters change
        /// their field silently, so those values reach listeners only with the next raising change
        /// or an explicit GetBytes call.
        /// </summary>
        public event ParamChangeEventHandler ParamChange;

        /// <summary>
        /// Public flags with no logic in this class; the constructor sets all seven to true.
        /// </summary>
        public bool IsAutoRange;
        public bool IsAutoPowerL;
        public bool IsAutoPowerH;
        public bool IsAutoGainManualL;
        public bool IsAutoGainManualH;
        public bool IsAutoPulseWidthL;
        public bool IsAutoPulseWidthH;


        #region 发送参数属性

        public string Head
        {
            get { return m_Head; }
            set { m_Head = value; }
        }

        public int DataType
        {
            get { return m_DataType; }
            set { m_DataType = value; }
        }

        public int Range
        {
            get { return m_Range; }
            set
            {
                // Assigning the current range again does nothing, so no duplicate event is raised.
                if (m_Range != value)
                {
                    m_Range = value;

                    // With no subscriber the new value is still kept, just not announced.
                    if (ParamChange == null)
                        return;

                    ParamChange(GetBytes());
                }
            }
        }

        public int FrameRate
        {
            get { return m_FrameRate; }
            set { m_FrameRate = value; }
        }

        public int SamplingRateL
        {
            get { return m_SamplingRateL; }
            set { m_SamplingRateL = value; }
        }

        public int SamplingRateH
        {
            get { return m_SamplingRateH; }
            set { m_SamplingRateH = value; }
        }

        public int SignalType
        {
            get { return m_SignalType; }
            set { m_SignalType = value; }
        }

        public int StartFrequencyL
        {
            get { return m_StartFrequencyL; }
            set { m_StartFrequencyL = value; }
        }

        public int EndFrequencyL
        {
            get { return m_EndFrequencyL; }
            set { m_EndFrequencyL = value; }
        }

        public int StartFrequencyH
        {
            get { return m_StartFrequencyH; }
            set { m_StartFrequencyH = value; }
        }

        public int EndFrequencyH
        {
            get { return m_EndFrequencyH; }
            set { m_EndFrequencyH = value; }
        }

        /// <summary>
        /// Read-only: after construction the width changes only through PulseWidthModleL.
        /// </summary>
        public int PulseWidthL
        {
            get { return m_PulseWidthL; }

        }

        public int PulseWidthH
        {
            get { return m_PulseWidthH; }

        }

        public SounderParam.PulseModle PulseWidthModleL
        {
            get { return m_PulseWidthModleL; }
            set
            {
                // The mode is stored before the width is mapped, and reassigning the current mode
                // raises nothing.
                if (m_PulseWidthModleL != value)
                {
                    m_PulseWidthModleL = value;

                    // Auto and Narrow both give 200, Middle 500, Wide 1000 and NarrowMost 40. A
                    // value matching no case leaves the previous width in place but still raises
                    // the event.
                    switch (value)
                    {
                        case SounderParam.PulseModle.Auto:
                            m_PulseWidthL = 200;
                            break;
                        case SounderParam.PulseModle.Narrow:
                            m_PulseWidthL = 200;
                            break;
                        case SounderParam.PulseModle.Middle:
                            m_PulseWidthL = 500;
                            break;
                        case SounderParam.PulseModle.Wide:
                            m_PulseWidthL = 1000;
                            break;
                        case SounderParam.PulseModle.NarrowMost:
                            m_PulseWidthL = 40;
                            break;
                    }

                    if (ParamChange != null)
                    {
                        ParamChange(this.GetBytes());
                    }
                }
            }
        }

        public SounderParam.PulseModle PulseWidthModleH
        {
            get { return m_PulseWidthModleH; }
            set
            {
                if (m_PulseWidthModleH != value)
                {
                    m_PulseWidthModleH = value;

                    // Same scheme as the L channel with the H widths: Auto and Narrow 100, Middle
                    // 400, Wide 800, NarrowMost 10.
                    switch (value)
                    {
                        case SounderParam.PulseModle.Auto:
                            m_PulseWidthH = 100;
                            break;
                        case SounderParam.PulseModle.Narrow:
                            m_PulseWidthH = 100;
                            break;
                        case SounderParam.PulseModle.Middle:
                            m_PulseWidthH = 400;
                            break;
                        case SounderParam.PulseModle.Wide:
                            m_PulseWidthH = 800;
                            break;
                        case SounderParam.PulseModle.NarrowMost:
                            m_PulseWidthH = 10;
                            break;
                    }

                    if (ParamChange != null)
                        ParamChange(GetBytes());
                }
            }
        }

        /// <summary>
        /// Like Range, an unchanged power value raises no event.
        /// </summary>
        public int PowerL
        {
            get { return m_PowerL; }
            set
            {
                if (m_PowerL != value)
                {
                    m_PowerL = value;

                    if (ParamChange != null)
                        ParamChange(GetBytes());
                }
            }
        }

        public int PowerH
        {
            get { return m_PowerH; }
            set
            {
                if (m_PowerH != value)
                {
                    m_PowerH = value;

                    if (ParamChange != null)
                        ParamChange(GetBytes());
                }
            }
        }

        public int GainManualL
        {
            get
            {
                int dB;
                int rest;
                // Only the upper 16 bits are returned and the lower part is dropped, so a stored
                // 786432 reads back as 12.
                GetView(m_GainManualL, out dB, out rest);
                return dB;
            }
            set
            {
                // The dB value is packed before the comparison, so setting 12 stores 786432 and
                // compares it with the packed field; this setter always leaves the lower half
                // zero.
                int gain = GetValue(value);
                if (m_GainManualL != gain)
                {
                    m_GainManualL = gain;

                    if (ParamChange != null)
                        ParamChange(GetBytes());
                }
            }
        }

        /// <summary>
        /// Unlike the manual and diffusion gains, this is stored and serialized as given, unpacked,
        /// and raises no event.
        /// </summary>
        public int GainAbsorbL
        {
            get { return m_GainAbsorbL; }
            set { m_GainAbsorbL = value; }
        }

        public int GainDiffusionL
        {
            get
            {
                int dB;
                int rest;
                GetView(m_GainDiffusionL, out dB, out rest);
                return dB;
            }
            set
            {
                // Packed the same way as GainManualL, so the getter returns the value that was set
                // as long as it fits in the upper half.
                int gain = GetValue(value);
                if (m_GainDiffusionL != gain)
                {
                    m_GainDiffusionL = gain;

                    if (ParamChange != null)
                        ParamChange(GetBytes());
                }
            }
        }

        public int GainManualH
        {
            get
            {
                int dB;
                int rest;
                GetView(m_GainManualH, out dB, out rest);
                return dB;
            }
            set
            {
                int gain = GetValue(value);
                if (m_GainManualH != gain)
                {
                    m_GainManualH = gain;

                    if (ParamChange != null)
                        ParamChange(GetBytes());
                }
            }
        }

        /// <summary>
        /// Stored unpacked and silent, like GainAbsorbL.
        /// </summary>
        public int GainAbsorbH
        {
            get { return m_GainAbsorbH; }
            set { m_GainAbsorbH = value; }
        }

        public int GainDiffusionH
        {
            get
            {
                int dB;
                int rest;
                GetView(m_GainDiffusionH, out dB, out rest);
                return dB;
            }
            set
            {
                int gain = GetValue(value);
                if (m_GainDiffusionH != gain)
                {
                    m_GainDiffusionH = gain;

                    if (ParamChange != null)
                        ParamChange(GetBytes());
                }
            }
        }

        #endregion

        #region 方法

        public DFParams()
        {
            // Defaults must be loaded first; the auto flags are then all switched on.
            Initialization();
            IsAutoRange = true;
            IsAutoPowerL = true;
            IsAutoPowerH = true;
            IsAutoGainManualL = true;
            IsAutoGainManualH = true;
            IsAutoPulseWidthL = true;
            IsAutoPulseWidthH = true;
        }

        /// <summary>
        /// Fields go out in a fixed order, each int as four bytes in the machine's byte order
        /// through BitConverter. The layout is: start marker, 20 ints from DataType to
        /// GainDiffusionH (80 bytes), 36 zero bytes for nine unused int slots, four more zero
        /// bytes, then the end marker. Gains are written packed, as held in the fields, not as
        /// their dB view.
        /// </summary>
        public byte[] GetBytes()
        {
            List<byte> temp = new List<byte>();
            // Writes the literal rather than m_Head, so assigning Head does not change the output.
            temp.AddRange(Encoding.ASCII.GetBytes("头标识号"));
            temp.AddRange(BitConverter.GetBytes(m_DataType));
            temp.AddRange(BitConverter.GetBytes(m_Range));
            temp.AddRange(BitConverter.GetBytes(m_FrameRate));
            temp.AddRange(BitConverter.GetBytes(m_SamplingRateL));
            temp.AddRange(BitConverter.GetBytes(m_SamplingRateH));
            temp.AddRange(BitConverter.GetBytes(m_SignalType));
            temp.AddRange(BitConverter.GetBytes(m_StartFrequencyL));
            temp.AddRange(BitConverter.GetBytes(m_EndFrequencyL));
            temp.AddRange(BitConverter.GetBytes(m_StartFrequencyH));
            temp.AddRange(BitConverter.GetBytes(m_EndFrequencyH));
            temp.AddRange(BitConverter.GetBytes(m_PulseWidthL));
            temp.AddRange(BitConverter.GetBytes(m_PulseWidthH));
            temp.AddRange(BitConverter.GetBytes(m_PowerL));
            temp.AddRange(BitConverter.GetBytes(m_PowerH));
            // Packed form, e.g. 12 dB is written as 786432.
            temp.AddRange(BitConverter.GetBytes(m_GainManualL));
            temp.AddRange(BitConverter.GetBytes(m_GainAbsorbL));
            temp.AddRange(BitConverter.GetBytes(m_GainDiffusionL));
            temp.AddRange(BitConverter.GetBytes(m_GainManualH));
            temp.AddRange(BitConverter.GetBytes(m_GainAbsorbH));
            temp.AddRange(BitConverter.GetBytes(m_GainDiffusionH));
            // Changing this padding would shift the end marker's offset within the block.
            temp.AddRange(new byte[4 * 9]);
            temp.AddRange(new byte[4]);//临时数据
            temp.AddRange(Encoding.ASCII.GetBytes("结束标识号"));
            return temp.ToArray();
        }

        /// <summary>
        /// 参数初始化
        /// </summary>
        private void Initialization()
        {
            // Gains start at 0, which is also the packed form of 0 dB. The pulse widths equal what
            // Narrow mode would set, but the mode fields are left untouched here.
            m_Head = "头标识号";
            m_DataType = 1;           //返回数据类型 
            m_Range = 30;             //垂直采样距离
            m_FrameRate = 1;
            m_SamplingRateL = 160;      //低频采样率
            m_SamplingRateH = 160;     //高频采样率
            m_SignalType = 0;                        //信号类型
            m_StartFrequencyL = 24;         //50K始止频率
            m_EndFrequencyL = 0;
            m_StartFrequencyH = 200;       //200K始止频率
            m_EndFrequencyH = 0;
            m_PulseWidthL = 200;             //低频脉宽
            m_PulseWidthH = 100;            //高频脉宽
            m_PowerL = 3;        //低频功率
            m_PowerH = 3;            //高频功率
            m_GainManualL = 0;     //增益
            m_GainAbsorbL = 0;         //低频吸收增益
            m_GainDiffusionL = 0;        //低频扩散增益
            m_GainManualH = 0;     //高频增益
            m_GainAbsorbH = 0;         //高频吸收增益          
            m_GainDiffusionH = 0;        //高频扩散增益
            m_End = "结束标识号";
        }

        /// <summary>
        /// Packs a into the upper 16 bits and adds b below it. With b at its default of 0,
        /// GetValue(12) is 12 &lt;&lt; 16 = 786432. An a of 32768 or more reaches the sign bit, and
        /// the result turns negative.
        /// </summary>
        private int GetValue(int a, int b = 0)
        {
            return (((a << 16) + b));
        }

        /// <summary>
        /// Inverse of GetValue: b gets the lower 16 bits and a the rest shifted down, so
        /// GetView(786437) gives b = 5 and a = 12.
        /// </summary>
        private void GetView(int c, out int a, out int b)
        {
            b = c & 0x0000ffff;
            // Subtracting b first clears the low half before the arithmetic shift. The shift keeps
            // the sign, so a packed -3 (-196608) reads back as -3.
            a = (c - b) >> 16;
        }
        #endregion
    }
}
