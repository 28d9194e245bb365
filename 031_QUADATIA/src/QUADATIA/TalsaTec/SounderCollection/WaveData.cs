/*
 * Holds one sounder record: a timestamp, the raw bytes, an element array, depth and display
 * settings, motion and draft corrections, position, event marks and ping counters. Every member is
 * a field behind a property, and nothing here parses or computes a record. Setters store values
 * unchecked. Several getters correct an out-of-range value when it is read and write the corrected
 * value back into the field, so a read can change stored state. The clamp on power and gain also
 * depends on HiMaxSys.SoftwareType at the moment of the read.
 */
using System;
using System.Runtime.CompilerServices;
using QUADATIA.TalsaTec.SounderCollection;
using HCollector.DataSturct;

namespace QUADATIA.TalsaTec.SounderCollection
{
    public class WaveData
    {
        private DateTime time;
        /// <summary>
        /// Can be null when nothing has been assigned; the SourceData getter hides this from
        /// callers.
        /// </summary>
        private byte[] sourceData;
        private WaveDataType dataType;
        /// <summary>
        /// The constructor starts this as an empty array, but assigning null through the setter
        /// puts null back.
        /// </summary>
        private WaveDataElement[] elementList;
        private int depthOutput;
        private bool depthValid;
        /// <summary>
        /// Both Min and Max are adjusted in place by the RulerRange getter, so this field's
        /// contents can change on a read.
        /// </summary>
        private Range rulerRange;
        /// <summary>
        /// The Gate getter can raise Max up to Min in this field, and that change is kept after the
        /// read.
        /// </summary>
        private Range gate;
        private int threshold;
        private int power;
        private int gain;
        private int pulse;
        private int heave;
        private int draft;
        private double soundVelocity;
        private PointBLH positionBLH;
        private bool isMarkPoint;
        private string eventMark;
        private int recordNumber;
        private int markNumber;
        private DateTime pingSendTime;
        private uint pingNumber;
        /// <summary>
        /// This value and samplingRateH are stored separately and never combined here; any joining
        /// of the two happens in calling code.
        /// </summary>
        private uint samplingRateH;
        private uint samplingRateL;

        //时间
        public DateTime Time
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.time;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.time = value;
            }
        }

        //原始数据
        public byte[] SourceData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // When no array is stored, a new empty array is returned on each call and is not
                // kept in the field. Writes into that returned array are therefore lost, and two
                // calls return different instances.
                if (this.sourceData == null)
                {
                    return new byte[0];
                }
                return this.sourceData;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.sourceData = value;
            }
        }

        //数据类型
        public WaveDataType DataType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.dataType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.dataType = value;
            }
        }

        //元素列表
        public WaveDataElement[] ElementList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Same handling as SourceData. A null field gives a fresh zero-length array that
                // is not stored, so callers can loop over the result without a null check.
                if (this.elementList == null)
                {
                    return new WaveDataElement[0];
                }
                return this.elementList;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.elementList = value;
            }
        }

        //深度输出值
        public int DepthOutput
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.depthOutput;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.depthOutput = value;
            }
        }

        //深度是否有效标志
        public bool DepthValid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.depthValid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.depthValid = value;
            }
        }

        //标尺范围
        public Range RulerRange
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // An empty or inverted span is widened to 1000 units above Min. For example, Min
                // 50 and Max 20 becomes Max 1050, and Min 0 with Max 0 becomes Max 1000. The
                // change stays in the field, so the next read finds a valid span.
                if (this.rulerRange.Max <= this.rulerRange.Min)
                {
                    this.rulerRange.Max = this.rulerRange.Min + 1000.0;
                }
                return this.rulerRange;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.rulerRange = value;
            }
        }

        //门限
        public int Threshold
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The threshold is kept in the range 1 to 10 and the clamped value is written
                // back. For example, a stored 0 reads as 1 and a stored 12 reads as 10. After the
                // first read, the field itself holds the clamped value.
                if (this.threshold < 1)
                {
                    this.threshold = 1;
                }
                if (this.threshold > 10)
                {
                    this.threshold = 10;
                }
                return this.threshold;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.threshold = value;
            }
        }

        //功率
        public int Power
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Power has a lower bound of 1 for every software type; a stored 0 or a negative
                // value reads as 1.
                if (this.power < 1)
                {
                    this.power = 1;
                }
                // The upper bound of 15 applies only when HiMaxSys.SoftwareType is HiMax350ADP at
                // read time. A stored 20 reads as 20 under any other type. Once a read under
                // HiMax350ADP has clamped it, the field keeps 15 even if the type changes later.
                if (this.power > 15 && HiMaxSys.SoftwareType == HiMaxType.HiMax350ADP)
                {
                    this.power = 15;
                }
                return this.power;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.power = value;
            }
        }

        //增益
        public int Gain
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Negative gain reads as 0 for every software type, and that 0 is stored back into
                // the field.
                if (this.gain < 0)
                {
                    this.gain = 0;
                }
                // As with Power, the cap of 63 applies only under HiMax350ADP. A stored 70 reads
                // as 63 there and as 70 otherwise, and a clamp made by a read is permanent.
                if (this.gain > 63 && HiMaxSys.SoftwareType == HiMaxType.HiMax350ADP)
                {
                    this.gain = 63;
                }
                return this.gain;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.gain = value;
            }
        }

        //船升沉值(单位：毫米)
        public int Heave
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The heave value is limited to ±2000 (millimetres, per the property comment) on
                // read. A stored 2500 becomes 2000 and -3000 becomes -2000. The clamped value
                // replaces the field.
                if (this.heave < -2000)
                {
                    this.heave = -2000;
                }
                if (this.heave > 2000)
                {
                    this.heave = 2000;
                }
                return this.heave;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.heave = value;
            }
        }

        //声速
        public double SoundVelocity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.soundVelocity;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.soundVelocity = value;
            }
        }

        //吃水深度值(单位：毫米)
        public int Draft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Only the lower bound is enforced: a negative draft such as -300 reads and stays
                // as 0, and no upper limit applies.
                if (this.draft < 0)
                {
                    this.draft = 0;
                }
                return this.draft;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.draft = value;
            }
        }

        //记录位置
        public PointBLH PositionBLH
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.positionBLH;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.positionBLH = value;
            }
        }

        //某个事件标记点
        public bool IsMarkPoint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.isMarkPoint;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.isMarkPoint = value;
            }
        }

        //事件标记
        public string EventMark
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.eventMark;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.eventMark = value;
            }
        }

        //波门范围
        public Range Gate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // An inverted gate is collapsed to zero width rather than widened the way
                // RulerRange is. For example, Min 5 with Max 3 becomes Max 5, while Max equal to
                // Min is left unchanged.
                if (this.gate.Max < this.gate.Min)
                {
                    this.gate.Max = this.gate.Min;
                }
                return this.gate;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.gate = value;
            }
        }

        //脉宽
        public int Pulse
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.pulse;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.pulse = value;
            }
        }

        //接收包记录号
        public int RecordNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.recordNumber;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.recordNumber = value;
            }
        }

        //接收包中事件号
        public int MarkNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.markNumber;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.markNumber = value;
            }
        }

        //Ping发送时间
        public DateTime PingSendTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.pingSendTime;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.pingSendTime = value;
            }
        }

        //Ping编号
        public uint PingNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.pingNumber;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.pingNumber = value;
            }
        }

        //采样率(高)
        public uint SamplingRateH
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.samplingRateH;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.samplingRateH = value;
            }
        }

        //采样率(低)
        public uint SamplingRateL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.samplingRateL;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.samplingRateL = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WaveData()
        {
            // Starting with an empty array means the field is non-null for a new object, though
            // the ElementList getter guards against null anyway. All other fields keep their
            // default values until set, and the clamping getters correct numeric defaults such as
            // a threshold or power of 0 on first read.
            this.elementList = new WaveDataElement[0];
        }
    }
}
