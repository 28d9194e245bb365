/*
 * Decodes a TRDI PD0 fixed-leader block into typed settings, reading fixed byte offsets from the
 * Data buffer the base class holds. Analysis(byte[]) first passes the buffer to the base class,
 * then calls the parameterless Analysis to decode it. That method unpacks the two
 * system-configuration bytes through GetSystemMode and the coordinate byte through GetCoordinate.
 * It then picks Device from the decoded frequency, writes a matching device string into
 * IFlowSys.SendCMD.WN, and finally calls EchoFiveTimer to derive SamplingCount from blind range,
 * layer count and layer thickness. Clone copies the decoded properties into a new instance.
 */
using System;
using System.Runtime.CompilerServices;

namespace FCollector.DataStruct.PD0Struct
{
    /// <summary>
    /// TRDI ADP设备数据结构1
    /// </summary>
    public class TRDIPD0_FixLeader : ADPBaseStruct
    {
        #region 属性
        /// <summary>
        /// DSP固件版本
        /// </summary>
        public string DSPVertion { get; private set; }

        /// <summary>
        /// 系统配置
        /// </summary>
        public SystemModeStruct SystemMode { get; private set; }

        /// <summary>
        /// 设备类型
        /// </summary>
        public DeviceType Device { get; private set; }

        /// <summary>
        /// 水层数
        /// </summary>
        public ushort WaterLayerCount { get; private set; }

        /// <summary>
        /// 单脉冲平均次数
        /// </summary>
        public string PingCount { get; private set; }

        /// <summary>
        /// 水层厚度
        /// </summary>
        public float WaterLayerThickness { get; private set; }

        /// <summary>
        /// 盲区距离
        /// </summary>
        public float BlindRange { get; private set; }

        /// <summary>
        /// 换能器深度
        /// </summary>
        public byte MinThreshold { get; private set; }

        /// <summary>
        /// 流速可用标志
        /// </summary>
        public float Availability { get; private set; }

        /// <summary>
        /// 流速门限值
        /// </summary>
        public float VelocityThreshold { get; private set; }

        /// <summary>
        /// 第一层中心线距离
        /// </summary>
        public float FirstLayerDistance { get; private set; }

        /// <summary>
        /// 脉冲宽度
        /// </summary>
        public short PulseWidth { get; private set; }

        /// <summary>
        /// 流速模糊值
        /// </summary>
        public float AmbiguityVelocity { get; private set; }

        /// <summary>
        /// 虚假目标门限
        /// </summary>
        public byte PhoneyTargetThreshold { get; private set; }

        /// <summary>
        /// 系统质量
        /// </summary>
        public byte SystemQuality { get; private set; }

        /// <summary>
        /// 系统带宽
        /// </summary>
        public short SystemBandwidth { get; private set; }

        /// <summary>
        /// 坐标系转换
        /// </summary>
        public CoordinateTrans CoorTrans { get; private set; }

        /// <summary>
        /// 序列号年
        /// </summary>
        public long SerialYear { get; private set; }

        /// <summary>
        /// 序列号:键盘输入
        /// </summary>
        public long SerialNumber { get; private set; }

        /// <summary>
        /// 采样点数
        /// </summary>
        public long SamplingCount { get; private set; }

        /// <summary>
        /// 单脉冲间隔
        /// </summary>
        public float PingInterval { get; private set; }
        #endregion

        #region 构造
        /// <summary>
        /// 构造函数 
        /// </summary>
        public TRDIPD0_FixLeader()
            : base()
        {
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="data"></param>
        public TRDIPD0_FixLeader(byte[] data)
            : base(data)
        {
        }
        #endregion

        #region 重载
        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public override bool Analysis(byte[] data)
        {
            // Field decoding runs only if the base class accepts the buffer; otherwise false is
            // returned before any property declared here is touched.
            if (base.Analysis(data))
            {
                // The result is that of the field decoder, so a buffer can pass the base check and
                // still be rejected here.
                return Analysis();
            }

            return false;
        }

        /// <summary>
        /// 解析数据
        /// </summary>
        /// <returns></returns>
        public override bool Analysis()
        {
            //基础解析
            if (!base.Analysis())
            {
                // On a failed base check the properties keep whatever values an earlier parse
                // left.
                return false;
            }
            // Any exception below is turned into false. Properties assigned before the throw keep
            // their new values, so a failed parse can leave a mix of old and new settings.
            try
            {
                // Only a record whose first two bytes read as zero (native-endian Int16) is
                // decoded; any other value returns false.
                if (BitConverter.ToInt16(Data, 0) == 0)
                {
                    #region RDI
                    //DSP固件版本
                    DSPVertion = Data[3].ToString();

                    //系统配置
                    byte[] bits = new byte[2];
                    // Bytes 4 and 5 are the two system-configuration bytes that GetSystemMode
                    // splits into bit fields.
                    Array.Copy(Data, 4, bits, 0, bits.Length);
                    // This must run before the device selection below, because
                    // SystemMode.WorkFrequency decides Device.
                    SystemMode = this.GetSystemMode(bits);

                    //实际真实频率，用于设备类型判断
                    FrequencyType model = SystemMode.WorkFrequency;

                    //流速门限值
                    VelocityThreshold = BitConverter.ToInt16(Data, 20) / 1000f;

                    //流速模糊值
                    AmbiguityVelocity = BitConverter.ToInt16(Data, 36) / 100f;

                    //单脉冲平均次数
                    PingCount = BitConverter.ToInt16(Data, 10).ToString();

                    //水层厚度
                    WaterLayerThickness = BitConverter.ToInt16(Data, 12) / 100f;

                    //盲区距离
                    BlindRange = BitConverter.ToInt16(Data, 14) / 100f;

                    //第一层中心线距离
                    FirstLayerDistance = BitConverter.ToInt16(Data, 32) / 100f;

                    //脉冲宽度
                    PulseWidth = BitConverter.ToInt16(Data, 34);

                    //换能器深度
                    MinThreshold = Data[17];

                    //虚假目标门限
                    PhoneyTargetThreshold = Data[38];

                    //流速可用标志
                    Availability = Data[19];

                    // Copied raw from byte 39 with no scaling, like the other single-byte fields
                    // here.
                    SystemQuality = Data[39];

                    //系统带宽
                    SystemBandwidth = BitConverter.ToInt16(Data, 50);

                    //序列号
                    SerialYear = Data[56] * 10 + Data[57];
                    // SerialYear is byte 56 times ten plus byte 57, so bytes 2 and 4 give 24.
                    // SerialNumber is a signed Int16 from bytes 54–55, so raw values above 32767
                    // come out negative. A buffer shorter than 58 bytes throws at byte 57 and ends
                    // in the catch.
                    SerialNumber = BitConverter.ToInt16(Data, 54);

                    //水层数
                    byte[] range;
                    // The layer count is 16 bits wide: byte 9 is the low byte and byte 53 the high
                    // byte. The high byte is taken only when index 53 exists.
                    if (Data.Length >= 54)
                    {
                        range = new byte[] { Data[9], Data[53] };
                    }
                    else
                    {
                        range = new byte[] { Data[9], 0 };
                    }

                    // Worked example on a little-endian machine: byte 9 = 0x1E and byte 53 = 0x01
                    // give 0x011E = 286. With a zero high byte the count is just 30.
                    WaterLayerCount = BitConverter.ToUInt16(range, 0);

                    // Only 300, 600 and 1200 kHz set Device and WN. For any other frequency,
                    // Device keeps its prior value (the enum default on a fresh instance) and WN
                    // is left unchanged.
                    if (model.Equals(FrequencyType.Sys600k))
                    {
                        Device = DeviceType.RP600;
                        // Parsing has a side effect outside this object's properties: the last
                        // leader decoded at a matching frequency decides this command string.
                        IFlowSys.SendCMD.WN = "DEVICE=ADP_600";
                    }
                    else if (model.Equals(FrequencyType.Sys1200k))
                    {
                        Device = DeviceType.RP1200;
                        IFlowSys.SendCMD.WN = "DEVICE=ADP_1200";
                    }
                    else if (model.Equals(FrequencyType.Sys300k))
                    {
                        Device = DeviceType.RP300;
                        IFlowSys.SendCMD.WN = "DEVICE=ADP_300";
                    }

                    //单脉冲间隔
                    PingInterval = Data[22] * 60 + Data[23] + Data[24] / 100f;

                    //坐标转换
                    CoorTrans = this.GetCoordinate(Data[25]);

                    //取样点数量
                    EchoFiveTimer(BlindRange, WaterLayerCount, WaterLayerThickness, Device);
                    #endregion
                }
                else
                {
                    // A non-zero leading Int16 marks data this decoder does not handle.
                    return false;
                }
                // True is returned only after every field, including SamplingCount, has been set.
                return true;
            }
            catch
            {
                // The exception is swallowed, so callers see only false, with no reason.
                return false;
            }
        }
        #endregion

        #region 方法

        /// <summary>
        /// 取样点五次定时器
        /// </summary>
        /// <param name="wf"></param>
        /// <param name="cellcount"></param>
        /// <param name="ws"></param>
        /// <param name="type"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EchoFiveTimer(float wf, int cellcount, float ws, DeviceType type)
        {
            // Here wf is the blind range, cellcount the layer count and ws the layer thickness.
            // Example: wf 0.5, cellcount 30, ws 0.25 gives 2.766 × (31 × 0.25 + 0.5) / 1500 =
            // 2.766 × 8.25 / 1500 ≈ 0.015213.
            var dSamplingTimer = 2.766 * ((cellcount + 1) * ws + wf) / 1500;
            // The value is rounded to three decimals through a string round trip, so 0.015213
            // becomes 0.015. Formatting and parsing both use the current culture, so the round
            // trip stays consistent. Passing through float can make the result sit just below the
            // printed decimal, which matters for the truncations below.
            dSamplingTimer = Convert.ToSingle(dSamplingTimer.ToString("0.000"));
            // RP1200 devices use a larger cap and a plain scale; every other device type,
            // including unmatched ones, takes the else branch.
            if (type == DeviceType.RP1200)
            {
                if (dSamplingTimer > 0.142)
                {
                    // The cap keeps SamplingCount at or below about 1420 for RP1200.
                    dSamplingTimer = 0.142;
                }
                // Converting to int truncates toward zero, so a timer just under a round value
                // gives one count less.
                SamplingCount = (int)(dSamplingTimer * 10000);
            }
            else
            {
                if (dSamplingTimer >= 0.056)
                {
                    // For non-RP1200 devices, timers of 0.056 or more are pinned to 0.056, which
                    // gives 53760 / 96 = 560 samples at most.
                    dSamplingTimer = 0.056;
                }
                // This is roughly the timer times 10000, floored twice: first the 960000-scaled
                // product, then the division by 96.
                SamplingCount = (int)Math.Floor(Math.Floor(dSamplingTimer * 960000) / 96);
            }
        }

        /// <summary>
        /// 获取系统配置
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private SystemModeStruct GetSystemMode(byte[] data)
        {
            // Fields that no case below matches keep their default values in this new instance.
            SystemModeStruct model = new SystemModeStruct();

            var config = data[0];
            // Bit 7 of the first byte gives the transducer direction: set means Up, clear means
            // Down.
            var Bit = config & 0x80;
            if (Bit == 0x80)
            {
                model.TransducerDrection = TransducerDrectionType.Up;
            }
            else
            {
                model.TransducerDrection = TransducerDrectionType.Down;
            }

            // Bit 6 selects the draft setting.
            Bit = config & 0x40;
            if (Bit == 0x40)
            {
                model.TransducerDraft = TransducerDraftType.WithDraft;
            }
            else
            {
                model.TransducerDraft = TransducerDraftType.NoneDraft;
            }
            // Bits 5–4: 0x20 gives Sensor3, 0x10 gives Sensor2 and 0x00 gives Sensor1. The value
            // 0x30 matches none of them and leaves the default.
            Bit = config & 0x30;
            if (Bit == 0x20)
            {
                model.SensorConfigure = SensorType.Sensor3;
            }
            if (Bit == 0x10)
            {
                model.SensorConfigure = SensorType.Sensor2;
            }
            if (Bit == 0x00)
            {
                model.SensorConfigure = SensorType.Sensor1;
            }

            // Bit 3 selects convex or concave beam shape.
            Bit = config & 0x8;
            if (Bit == 0x8)
            {
                model.BeamShape = BeamShapeType.Convex;
            }
            else
            {
                model.BeamShape = BeamShapeType.Concave;
            }

            // The low three bits give the frequency. Values 6 and 7 leave WorkFrequency at its
            // default, so Analysis then selects no device. Example: 0xCA gives Up, WithDraft,
            // Sensor1, Convex and 0xCA & 7 = 2, which is Sys300k.
            Bit = config & 0x7;
            switch (Bit)
            {
                case 0:
                    model.WorkFrequency = FrequencyType.Sys75k;
                    break;
                case 1:
                    model.WorkFrequency = FrequencyType.Sys150k;
                    break;
                case 2:
                    model.WorkFrequency = FrequencyType.Sys300k;
                    break;
                case 3:
                    model.WorkFrequency = FrequencyType.Sys600k;
                    break;
                case 4:
                    model.WorkFrequency = FrequencyType.Sys1200k;
                    break;
                case 5:
                    model.WorkFrequency = FrequencyType.Sys2400k;
                    break;
            }

            // The second configuration byte's low two bits give the beam range. All four values
            // are mapped, so BeamRange is always set.
            config = data[1];
            Bit = config & 0x3;
            switch (Bit)
            {
                case 0:
                    model.BeamRange = BeamRangeType.Range15;
                    break;
                case 1:
                    model.BeamRange = BeamRangeType.Range20;
                    break;
                case 2:
                    model.BeamRange = BeamRangeType.Range30;
                    break;
                case 3:
                    model.BeamRange = BeamRangeType.RangeOther;
                    break;
            }

            // The high nibble gives the beam layout. Only 0x40, 0x50 and 0xF0 are recognised, and
            // any other nibble leaves BeamJanus at its default. Example: 0x41 gives Bean4 with
            // Range20.
            Bit = config & 0xF0;
            switch (Bit)
            {
                case 0x40:
                    model.BeamJanus = BeamJanusType.Bean4;
                    break;
                case 0x50:
                    model.BeamJanus = BeamJanusType.Beam5;
                    break;
                case 0xF0:
                    model.BeamJanus = BeamJanusType.Beam5x;
                    break;
            }

            return model;
        }

        /// <summary>
        /// 坐标系转换
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CoordinateTrans GetCoordinate(byte data)
        {
            CoordinateTrans val = CoordinateTrans.Beam;
            // Integer division by 8 keys the choice on bits 3 and up, so 15 maps to 1 and 23 maps
            // to 2. The raw value 1 is forced to 1 as well, although 1 / 8 would give 0.
            int bins = data / 8;
            if (data == 1)
                bins = 1;

            // The resulting mapping: 1 and 3 give Earth, and every other key gives Beam, including
            // 0, 2 and anything above 3. For example, 0x0F (15) gives Earth and 0x17 (23) gives
            // Beam.
            if (bins == 0)
            {
                val = CoordinateTrans.Beam;
            }
            else if (bins == 1)
            {
                val = CoordinateTrans.Earth;
            }
            else if (bins == 2)
            {
                val = CoordinateTrans.Beam;
            }
            else if (bins == 3)
            {
                val = CoordinateTrans.Earth;
            }
            else
            {
                val = CoordinateTrans.Beam;
            }

            return val;
        }
        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Clone()
        {
            // The initializer copies every property declared in this class through their private
            // setters. Base-class state comes only from the parameterless constructor, and
            // SystemMode is assigned as-is, without its own clone step.
            return new TRDIPD0_FixLeader()
            {
                DSPVertion = this.DSPVertion,
                SystemMode = this.SystemMode,
                Device = this.Device,
                WaterLayerCount = this.WaterLayerCount,
                PingCount = this.PingCount,
                WaterLayerThickness = this.WaterLayerThickness,
                BlindRange = this.BlindRange,
                MinThreshold = this.MinThreshold,
                Availability = this.Availability,
                VelocityThreshold = this.VelocityThreshold,
                FirstLayerDistance = this.FirstLayerDistance,
                PulseWidth = this.PulseWidth,
                AmbiguityVelocity = this.AmbiguityVelocity,
                PhoneyTargetThreshold = this.PhoneyTargetThreshold,
                SystemQuality = this.SystemQuality,
                SystemBandwidth = this.SystemBandwidth,
                CoorTrans = this.CoorTrans,
                SerialYear = this.SerialYear,
                SerialNumber = this.SerialNumber,
                SamplingCount = this.SamplingCount,
                PingInterval = this.PingInterval
            };
        }
        #endregion
    }
}
