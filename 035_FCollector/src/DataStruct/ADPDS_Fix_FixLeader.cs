/*
 * Turns a raw fixed-leader byte buffer, held by the ADPBaseStruct base, into typed settings: DSP
 * and FPGA versions, system mode bits, cell layout, thresholds, coordinate frame, serial number
 * and ping timing. Analysis reads fields at fixed offsets and reads the trailing fields only when
 * the buffer is long enough (54, 58 and more than 60 bytes). From those values it derives the
 * device type, SamplingCount (via EchoFiveTimer), a version class and WorkMode, in that order. For
 * some frequencies it also writes a model name into the shared IFlowSys.SendCMD.WN setting. Clone
 * copies the parsed values onto a new instance that gets no byte buffer.
 */
using System;
using System.Linq;

namespace FCollector.DataStruct
{
    /// <summary>
    /// 数据类型头部
    /// </summary>
    public class ADPDS_Fix_FixLeader : ADPBaseStruct
    {
        /// <summary>
        /// 版本号类型
        /// </summary>
        public Versiontype VersionType { get;private set; }
        /// <summary>
        /// 版本号
        /// </summary>
        public string DSPVertion { get; private set; }

        /// <summary>
        /// 系统工作模式
        /// </summary>
        public SystemModeStruct SystemMode { get;private set; }

        /// <summary>
        /// 设备类型
        /// </summary>
        public DeviceType Device { get;private set; }
        /// <summary>
        /// 水层数量
        /// </summary>
        public ushort WaterLayerCount { get; private set; }
        /// <summary>
        /// 几发一次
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
        /// 流速剖面水层模式
        /// </summary>
        public int WaterMode { get; private set; }
        /// <summary>
        /// 阀值
        /// </summary>
        public byte MinThreshold { get; private set; }
        /// <summary>
        /// 跟踪可用性
        /// </summary>
        public float Availability { get; private set; }
        /// <summary>
        /// 速度阈值
        /// </summary>
        public float VelocityThreshold { get; private set; }
        /// <summary>
        /// 第一水层厚度
        /// </summary>
        public float FirstLayerDistance { get; private set; }
        /// <summary>
        /// 声波波宽（16 bit）
        /// </summary>
        public short PulseWidth { get; private set; }
        /// <summary>
        /// 最大不模糊速度(单位0.01m/s)
        /// </summary>
        public float AmbiguityVelocity { get; private set; }

        /// <summary>
        /// 异常声标阈值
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
        /// 坐标系统
        /// </summary>
        public CoordinateTrans CoorTrans { get; private set; }
        /// <summary>
        /// 设备序列号（年）
        /// </summary>
        public long SerialYear { get; private set; }
        /// <summary>
        /// 设备序列号
        /// </summary>
        public long SerialNumber { get; private set; }
        /// <summary>
        /// 采样数
        /// </summary>
        public long SamplingCount { get; private set; }
        /// <summary>
        /// 几min几点几秒发射
        /// </summary>
        public float PingInterval { get; private set; }
        /// <summary>
        /// 频率
        /// </summary>
        public int Frequency { get;private set; }

        /// <summary>
        /// 工作模式
        /// </summary>
        public iFlowWorkMode WorkMode { get; private set; }
        /// <summary>
        /// Set only when the buffer is longer than 60 bytes; otherwise it keeps its previous value,
        /// which is null on a fresh instance.
        /// </summary>
        public string FpgaVertion { get; private set; }

        /// <summary>
        /// Used by Clone; no byte buffer is passed to the base.
        /// </summary>
        public ADPDS_Fix_FixLeader()
        {
        }

        /// <summary>
        /// Only hands the bytes to the base; no field is decoded until Analysis is called.
        /// </summary>
        public ADPDS_Fix_FixLeader(byte[] data) : base(data)
        {

        }

        /// <summary>
        /// Returns false if the base check fails, if the first two bytes are not zero, or if any
        /// read throws, for example when the buffer is shorter than 52 bytes. Properties assigned
        /// before the failing read keep their new values.
        /// </summary>
        public override bool Analysis()
        {
            if (!base.Analysis())
            {
                return false;
            }
            try
            {
                // The leading 16-bit word must be zero, or the buffer is rejected before any
                // property changes.
                if (BitConverter.ToInt16(Data, 0) != 0)
                {
                    return false;
                }

                // The version is byte 3 then byte 2, each as two upper-case hex digits, so
                // Data[3]=0x05 and Data[2]=0x12 give "0512".
                int t = Data[3], h = Data[2];

                string str = t.ToString("X2") + h.ToString("X2");

                // Joining the string's own characters gives back the same text, so DSPVertion
                // equals str.
                DSPVertion = string.Join("", str.ToCharArray());


                //系统工作状态信息

                byte[] bt = new byte[2];

                // Bytes 4 and 5 hold the bit fields that GetSystemMode decodes.
                Array.Copy(Data, 4, bt, 0, bt.Length);

                // Device depends on this decoded frequency. For 75k, 150k and 2400k no branch
                // matches, so Device keeps its previous value.
                SystemMode = GetSystemMode(bt);
                //根据系统工作模式设置设备类型
                if (SystemMode.WorkFrequency.Equals(FrequencyType.Sys600k))
                {
                    Device = DeviceType.RP600;
                    // Writes to shared global command state as a side effect of parsing.
                    // Frequencies other than 300k, 600k and 1200k leave WN unchanged.
                    IFlowSys.SendCMD.WN = "RP600";

                }
                else if (SystemMode.WorkFrequency.Equals(FrequencyType.Sys1200k))
                {
                    Device = DeviceType.RP1200;
                    IFlowSys.SendCMD.WN = "RP1200";
                }
                else if (SystemMode.WorkFrequency.Equals(FrequencyType.Sys300k))
                {

                    Device = DeviceType.RP300;
                    IFlowSys.SendCMD.WN = "RP300";
                }
                else if (SystemMode.WorkFrequency.Equals(FrequencyType.Sys3000k))
                {

                    Device = DeviceType.RP9;
                }
                else if (SystemMode.WorkFrequency.Equals(FrequencyType.Sys10M))
                {

                    Device = DeviceType.RV10;
                }

                // The cell count is 16-bit, with the low byte at 9 and the high byte at 53.
                // Shorter buffers get a zero high byte, capping the count at 255. On a
                // little-endian machine, Data[9]=0x2C and Data[53]=0x01 give 300.
                byte[] lynn;
                if (Data.Length < 54)
                {
                    lynn = new byte[] { Data[9], 0 };
                }
                else
                {
                    lynn = new byte[] { Data[9], Data[53] };
                }
                WaterLayerCount = BitConverter.ToUInt16(lynn, 0);

                // Signed 16-bit value at offset 10, stored as decimal text.
                PingCount = BitConverter.ToInt16(Data, 10).ToString();

                // Raw hundredths: a raw 50 becomes 0.5.
                WaterLayerThickness = BitConverter.ToInt16(Data, 12) / 100f;

                BlindRange = BitConverter.ToInt16(Data, 14) / 100f;

                WaterMode = Data[16];

                MinThreshold = Data[17];

                // Used raw with no scaling; byte 18 is not read.
                Availability = Data[19];

                // Raw thousandths: a raw 250 becomes 0.25.
                VelocityThreshold = BitConverter.ToInt16(Data, 20) / 1000f;
                CoorTrans = GetCoordinate(Data[25]);

                FirstLayerDistance = BitConverter.ToInt16(Data, 32) / 100f;

                PulseWidth = BitConverter.ToInt16(Data, 34);

                AmbiguityVelocity = BitConverter.ToInt16(Data, 36) / 100f;

                PhoneyTargetThreshold = Data[38];

                SystemQuality = Data[39];

                // Frequency and SystemQuality both come from byte 39; Frequency keeps only its
                // lowest bit.
                Frequency = GetFrequence(Data[39]);

                // Offset 50 is the farthest fixed read, so this line sets the 52-byte minimum
                // length.
                SystemBandwidth = BitConverter.ToInt16(Data, 50);
                //序列号
                if (Data.Length >= 58)
                {
                    // Read only when bytes 54–57 exist. SerialYear combines two bytes in decimal,
                    // so 2 and 3 give 23.
                    SerialNumber = BitConverter.ToInt16(Data, 54);
                    SerialYear = Data[56] * 10 + Data[57];
                }

                // Must run after BlindRange, WaterLayerCount, WaterLayerThickness and Device are
                // set, because it reads all four to compute SamplingCount.
                EchoFiveTimer(BlindRange, WaterLayerCount, WaterLayerThickness, Device);
                // Minutes at byte 22, seconds at 23, hundredths at 24; for example 1, 5, 50 gives
                // 65.5 seconds.
                PingInterval = Data[22] * 60 + Data[23] + Data[24] / 100f;
                // Index 60 is needed, so the length must exceed 60. The FPGA version uses the same
                // high-byte-first hex format from bytes 60 and 59.
                if (Data.Length > 60)
                {
                    t = Data[60];
                    h = Data[59];
                    str = t.ToString("X2") + h.ToString("X2");
                    FpgaVertion = string.Join("", str.ToCharArray());

                }

                // This is an exact float comparison. A raw value of 257 divided by 100f rounds to
                // the same float as the literal, so it selects TRDI.
                if (AmbiguityVelocity == 2.57f)
                {
                    VersionType = Versiontype.TRDI;
                }
                else
                {
                    try
                    {
                        float relutVer = 0;
                        // An optional leading "v" segment is skipped before parsing. "0512" has no
                        // dot, so it parses whole as 512 and gives Ver5. Text containing hex
                        // letters fails to parse and also falls to Ver5 through the catch.
                        string[] dspArray = DSPVertion.Split(new Char[] { '.' });
                        if (dspArray[0] == "v")
                        {
                            relutVer = float.Parse(dspArray[1]);
                        }
                        else
                        {
                            relutVer = float.Parse(dspArray[0]);
                        }
                        if (relutVer < 4)
                        {
                            VersionType = Versiontype.Ver;
                        }
                        else if (relutVer < 5)
                        {
                            VersionType = Versiontype.Ver4;
                        }
                        else
                        {
                            VersionType = Versiontype.Ver5;
                        }
                    }
                    catch
                    {
                        VersionType = Versiontype.Ver5;
                    }
                }

                // Evaluated last because it needs SystemMode, WaterMode and Frequency, which are
                // all set above.
                WorkMode = GetWorkMode(SystemMode.WorkFrequency, WaterMode, Frequency);

                return true;
            }
            catch (Exception ex)
            {
                // The exception is only printed, so the caller sees just false.
                Console.WriteLine(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// 根据工作频率和水层模式计算工作模式
        /// </summary>
        /// <param name="type">工作频率模式类型</param>
        /// <param name="watermode">水层模式</param>
        /// <param name="fre">带宽模式：0：窄带，1：宽带</param>
        /// <returns></returns>
        private iFlowWorkMode GetWorkMode(FrequencyType type, int watermode, int fre)
        {
            // RP1200 is returned for any frequency the switch does not list.
            iFlowWorkMode workMode = iFlowWorkMode.RP1200;
            switch (type)
            {
                //对应RP75
                case FrequencyType.Sys75k:
                    workMode = iFlowWorkMode.RP75;
                    break;

                //对应RP150
                case FrequencyType.Sys150k:
                    workMode = iFlowWorkMode.RP150;
                    break;

                //对应RP300
                case FrequencyType.Sys300k:
                    workMode = iFlowWorkMode.RP300;
                    break;

                //对应RP600
                case FrequencyType.Sys600k:
                    workMode = iFlowWorkMode.RP600;
                    break;

                //对应RP1200
                case FrequencyType.Sys1200k:
                    workMode = iFlowWorkMode.RP1200;
                    break;

                //对应RP2400
                case FrequencyType.Sys2400k:
                    workMode = iFlowWorkMode.RP2400;
                    break;

                //对应RP9
                case FrequencyType.Sys3000k:
                    // For 3000k, water mode 3 takes priority. Otherwise bit 0 of byte 39 (0 or 1)
                    // picks the high or low variant.
                    if (watermode == 3) workMode = iFlowWorkMode.RP9;
                    else if (fre == 0) workMode = iFlowWorkMode.RP9High;
                    else if (fre == 1) workMode = iFlowWorkMode.RP9Low;
                    break;

                //对应RV10
                case FrequencyType.Sys10M: workMode = iFlowWorkMode.RV10; break;
            }
            return workMode;
        }
        /// <summary>
        /// Overwrites SamplingCount and can be called on its own. The sum (cellcount+1)*ws+wf is
        /// scaled by 2.766/1500 and rounded to three decimals. Example: 20 cells, ws 0.5, wf 0.3
        /// gives 10.8, then 0.0199152, rounded to 0.020. A non-RP9 device then gets floor(19200)/96
        /// = 200.
        /// </summary>
        public void EchoFiveTimer(float wf, int cellcount, float ws, DeviceType type)
        {
            //计算数量
            double v = 2.766 * (((cellcount + 1) * ws) + wf) / 1500d;
            // Rounds through text formatted and parsed with the current culture, so both steps use
            // the same decimal separator.
            v = Convert.ToDouble(v.ToString("f3"));

            // RP9 uses its own cap and a direct ×10000 scale, so 0.020 gives 200.
            if (type == DeviceType.RP9)
            {
                if (v > 0.142) v = 0.142;
                SamplingCount = ((int)(v * 10000));
                return;
            }

            // Other devices are capped at 0.056 before the ×960000/96 scaling.
            if (v >= 0.056) v = 0.056;

            SamplingCount = ((int)(Math.Floor(Math.Floor(v * 960000) / 96)));

        }

        /// <summary>
        /// Lets the base take the new buffer, then reruns the full parse, so every rule of
        /// Analysis() applies.
        /// </summary>
        public override bool Analysis(byte[] data)
        {
            if (!base.Analysis(data))
            {
                return false;
            }

            return Analysis();
        }
        /// <summary>
        /// 处理系统工作模式
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private SystemModeStruct GetSystemMode(byte[] data)
        {
            // Byte 0 packs bits 0–2 frequency, bit 3 beam shape, bits 4–5 sensor, bit 6 draft and
            // bit 7 direction. Byte 1 packs bits 0–1 beam range and bits 4–7 beam count. Example:
            // mode 0x84 gives 1200k, Concave, Sensor1, NoneDraft and Up.
            SystemModeStruct temp = new SystemModeStruct();

            byte mode = data[0];

            //工作频率
            int comp = mode & 0x07;

            if (comp == 0x00) temp.WorkFrequency = FrequencyType.Sys75k;
            else if (comp == 0x01) temp.WorkFrequency = FrequencyType.Sys150k;
            else if (comp == 0x02) temp.WorkFrequency = FrequencyType.Sys300k;
            else if (comp == 0x03) temp.WorkFrequency = FrequencyType.Sys600k;
            else if (comp == 0x04) temp.WorkFrequency = FrequencyType.Sys1200k;
            else if (comp == 0x05) temp.WorkFrequency = FrequencyType.Sys2400k;
            else if (comp == 0x06) temp.WorkFrequency = FrequencyType.Sys3000k;
            else if (comp == 0x07) temp.WorkFrequency = FrequencyType.Sys10M;

            comp = mode & 0x08;
            if (comp == 0x00) temp.BeamShape = BeamShapeType.Concave;
            else temp.BeamShape = BeamShapeType.Convex;

            comp = mode & 0x30;

            // A sensor value of 0x30 matches no branch and leaves SensorConfigure at its default.
            if (comp == 0x00) temp.SensorConfigure = SensorType.Sensor1;
            else if (comp == 0x10) temp.SensorConfigure = SensorType.Sensor2;
            else if (comp == 0x20) temp.SensorConfigure = SensorType.Sensor3;

            comp = mode & 0x40;
            if (comp == 0x00) temp.TransducerDraft = TransducerDraftType.NoneDraft;
            else temp.TransducerDraft = TransducerDraftType.WithDraft;

            comp = mode & 0x80;
            if (comp == 0x00) temp.TransducerDrection = TransducerDrectionType.Down;
            else temp.TransducerDrection = TransducerDrectionType.Up;

            byte workdata = data[1];

            comp = workdata & 0x03;

            if (comp == 0x00) temp.BeamRange = BeamRangeType.Range15;
            else if (comp == 0x01) temp.BeamRange = BeamRangeType.Range20;
            else if (comp == 0x02) temp.BeamRange = BeamRangeType.Range30;
            else if (comp == 0x03) temp.BeamRange = BeamRangeType.RangeOther;

            // 240 is 0xF0, the upper nibble. Values other than 0x40, 0x50, 0x90 and 0xF0 leave
            // BeamJanus at its default.
            comp = workdata & 240;

            if (comp == 0x40) temp.BeamJanus = BeamJanusType.Bean4;
            else if (comp == 0x50) temp.BeamJanus = BeamJanusType.Beam5;
            else if (comp == 0x90) temp.BeamJanus = BeamJanusType.Beam9;
            else if (comp == 0xF0) temp.BeamJanus = BeamJanusType.Beam5x;

            return temp;
        }

        /// <summary>
        /// 处理信号频宽
        /// </summary>
        /// <param name="data"></param>
        /// <returns>0 窄带 1宽带</returns>
        private int GetFrequence(byte data)
        {
            // Returns bit 0 only, so 0x03 gives 1 and 0x02 gives 0.
            var bit = data & 0x01;

            if (bit == 0) return 0;
            else if (bit == 1) return 1;

            return 0;
        }

        /// <summary>
        /// 转换为二进制字符数组
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private char[] GetBinaryStrFromByte(byte data)
        {
            // Builds eight characters, most significant first. Each pass shifts right and then
            // left to clear bit 0 and compares with the saved value to read that bit. 0x05 gives
            // "00000101".
            string result = "";

            byte tmp = data;

            for (int count = 0; count < 8; count++)
            {
                byte rs = tmp;
                tmp >>= 1;
                tmp <<= 1;
                if (tmp != rs)
                {
                    result = "1" + result;
                }
                else
                {
                    result = "0" + result;
                }
                tmp >>= 1;
            }

            return result.ToCharArray();

        }

        /// <summary>
        /// 获得坐标变换
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public CoordinateTrans GetCoordinate(byte data)
        {
            // The frame index is the value divided by 8 (bits 3 and up), except that a raw 1 also
            // maps to Instrument. 16 gives Ship, 25 gives Earth, and 0, 2–7 or 32 and above give
            // Beam.
            CoordinateTrans result = CoordinateTrans.Beam;

            int id = data / 8;
            if (data == 1)
            {
                id = 1;
            }

            switch (id)
            {
                case 1:
                    result = CoordinateTrans.Instrument;
                    break;
                case 2:
                    result = CoordinateTrans.Ship;
                    break;
                case 3:
                    result = CoordinateTrans.Earth;
                    break;
                default:
                    result = CoordinateTrans.Beam;
                    break;
            }

            return result;
        }


        /// <summary>
        /// Copies the parsed property values listed below onto a new instance built with the
        /// parameterless constructor and returns it as object.
        /// </summary>
        public object Clone()
        {
            var result = new ADPDS_Fix_FixLeader();

            result.DSPVertion = this.DSPVertion;

            result.FpgaVertion = this.FpgaVertion;
            result.SystemMode = this.SystemMode;

            result.Device = this.Device;

            result.WaterLayerCount = this.WaterLayerCount;

            result.PingCount = this.PingCount;

            result.WaterLayerThickness = this.WaterLayerThickness;

            result.BlindRange = this.BlindRange;

            result.MinThreshold = this.MinThreshold;

            result.Availability = this.Availability;

            result.VelocityThreshold = this.VelocityThreshold;

            result.FirstLayerDistance = this.FirstLayerDistance;

            result.PulseWidth = this.PulseWidth;

            result.AmbiguityVelocity = this.AmbiguityVelocity;

            result.PhoneyTargetThreshold = this.PhoneyTargetThreshold;

            result.SystemQuality = this.SystemQuality;

            result.SystemBandwidth = this.SystemBandwidth;

            result.CoorTrans = this.CoorTrans;

            result.SerialYear = this.SerialYear;

            result.SerialNumber = this.SerialNumber;

            result.SamplingCount = this.SamplingCount;

            result.PingInterval = this.PingInterval;

            result.Frequency = this.Frequency;

            return result;
        }

    }

}
