/*
 * Holds one set of sounder control parameters: shared settings, a high-frequency block and a
 * low-frequency block, plus version strings and two flags. Most numeric setters store a value only
 * when it differs from the current one, replace some zeros with defaults, and then raise
 * ParamChange; the two pulse-width setters also raise a per-channel event. FromByte fills the
 * object from a received byte array at fixed offsets, mostly by writing fields directly, so it
 * skips the setters' defaults and events. ToBytes builds an outgoing frame from the current
 * values, with zero padding after each block. The two auto-control properties are recomputed on
 * every read from flags in the static SounderConfig rather than from stored state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QUADATIA.TalsaTec.SounderCollection
{
    public partial class DFControlStruct
    {
        /// <summary>
        /// Raised with no arguments after a notifying setter has stored a new value. The string and
        /// bool properties never raise it. Most of FromByte does not raise it either, but its write
        /// through SoundSpeed can.
        /// </summary>
        public event Action ParamChange;
        /// <summary>
        /// ToBytes writes these characters first, one ASCII byte per char, so their count sets the
        /// offset of every later field in the outgoing frame. A null array makes ToBytes throw, and
        /// ToBytes has no catch.
        /// </summary>
        public char[] HeadCMD0;//帧头
        /// <summary>
        /// ToBytes writes this value unchanged and never computes it from the real frame size.
        /// FromByte reads it from offset 4.
        /// </summary>
        public uint NumberOfBytesInCMDatagram;//帧长
        /// <summary>
        /// Has no zero default. ToBytes writes it right after the length field, and FromByte never
        /// assigns it.
        /// </summary>
        uint controlCommand;//控制命令

        /// <summary>
        /// FromByte reads this at offset 16. ToBytes writes it right after the control command.
        /// </summary>
        private uint sounderChannelModle;//SoundChannelModle通道模式
        /// <summary>
        /// Neither FromByte nor ToBytes touches this or trigOut, so they are only reachable through
        /// the TrigIn and TrigOut properties.
        /// </summary>
        private uint trigIn;//外触发
        private uint trigOut;//外触发输出控制
        /// <summary>
        /// The setter does no clamping, so any uint is accepted and stored.
        /// </summary>
        private uint pingRate;//Ping Rate的最大值为 50Hz
        /// <summary>
        /// A zero written through the SoundSpeed setter becomes 14800. FromByte uses that setter,
        /// so a zero in a received frame also becomes 14800.
        /// </summary>
        private uint soundSpeed;//声速
        private uint range;//量程
        private uint validRange;//有效范围
        private uint trackGateRatio;//跟踪门比例
        private uint shallowWaterAlarm;//浅水报警
        private uint calibratePlateDepth;//校准极板深度
        private uint calibrateWidth;//校准宽度
        private uint upDataControlSwitch;//算法参数更新开关
        private uint parasResetSwitch;//参数复位开关

        //高
        private uint frequencyH;//频率
        private uint pulseWidthH;//脉宽
        private uint powerH;//发射功率
        private uint gainManualH;//灵敏度（手动增益）
        private uint gainTVGKH;//TVG控制参数_k（起始增益）
        private uint gainTVGH;//TVG控制参数_a（时变增益）
        private uint powerAbsorbSwitchH;//功率吸收开关
        private uint electricDetectSwitchH;//电尺探测模式
        /// <summary>
        /// This is outside both byte layouts. AutoControlOptionH also looks at a high pulse mode,
        /// but it reads the one held by SounderConfig.DFControlCMD0, not this field.
        /// </summary>
        private DFSounderParam.DFPulseModle pulseWidthModleH;//脉宽模式

        //低
        private uint frequencyL;//频率
        private uint pulseWidthL;//脉宽
        private uint powerL;//发射功率
        private uint gainManualL;//灵敏度（手动增益）
        private uint gainTVGKL;//TVG控制参数_k（起始增益）
        private uint gainTVGL;//TVG控制参数_a（时变增益）
        private uint powerAbsorbSwitchL;//功率吸收开关
        private uint electricDetectSwitchL;//电尺探测模式

        private uint lastPingDepth;//该指令没意义了，根据算法
        /// <summary>
        /// FromByte reads this at offset 136 as the last value it parses. ToBytes does not write
        /// it.
        /// </summary>
        private uint rawDataUpload;
        private DFSounderParam.DFPulseModle pulseWidthModleL;//脉宽模式
        /// <summary>
        /// These strings and the two flags below are plain storage with no events, and they are in
        /// neither byte layout.
        /// </summary>
        private string sn;//套件SN
        private string algorithm;//算法程序
        private string linuxVer;//母板Linux系统
        private string fpgaVer;//发射板FPGA程序
        private string linuxApp;//串口母板上传Linux应用程序版本
        private bool isHD680;
        private bool isAdmin;

        /// <summary>
        /// Both auto-control fields are cleared and rebuilt on every getter call, so a value stored
        /// through a setter is lost at the next read.
        /// </summary>
        private uint autoControlOptionH;//自动增益高频
        private uint autoControlOptionL;//自动增益低频

        /// <summary>
        /// [方案2]指令参数发生变化
        /// </summary>
        public event Action<uint> ValueChangeL;
        /// <summary>
        /// [方案2]指令参数发生变化
        /// </summary>
        public event Action<uint> ValueChangeH;
        /// <summary>
        /// 控制命令
        /// </summary>
        public uint ControlCommand
        {
            get { return controlCommand; }
            set
            {
                // This is the pattern shared by every notifying setter. Assigning the current
                // value is ignored and raises nothing, and the event fires only after the field is
                // updated, so handlers read the new value.
                if (controlCommand != value)
                {
                    controlCommand = value;

                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }
        /// <summary>
        /// TrigIn 机械、同步
        /// </summary>
        public uint TrigIn
        {
            get { return trigIn; }
            set
            {
                if (trigIn != value)
                {
                    trigIn = value;

                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }
        /// <summary>
        /// TrigOut机械、同步
        /// </summary>
        public uint TrigOut
        {
            get { return trigOut; }
            set
            {
                if (trigOut != value)
                {
                    trigOut = value;
                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }
        /// <summary>
        /// SN码
        /// </summary>
        public string SN
        {
            // SN and the version strings below only store what they are given; an equal value
            // skips the assignment and no event is raised.
            get { return sn; }
            set
            {
                if (sn != value)
                {
                    sn = value;
                }
            }
        }
        /// <summary>
        /// 算法版本
        /// </summary>
        public string Algorithm
        {
            get { return algorithm; }
            set
            {
                if (algorithm != value)
                {
                    algorithm = value;
                }
            }
        }
        /// <summary>
        /// 嵌入式版本(Linux系统)
        /// </summary>
        public string LinuxVer
        {
            get { return linuxVer; }
            set
            {
                if (linuxVer != value)
                {
                    linuxVer = value;
                }
            }
        }
        /// <summary>
        /// FPGA版本
        /// </summary>
        public string FPGAVer
        {
            get { return fpgaVer; }
            set
            {
                if (fpgaVer != value)
                {
                    fpgaVer = value;
                }
            }
        }
        /// <summary>
        /// App版本
        /// </summary>
        public string LinuxApp
        {
            get { return linuxApp; }
            set
            {
                if (linuxApp != value)
                {
                    linuxApp = value;
                }
            }
        }
        /// <summary>
        /// 是否是680板卡
        /// </summary>
        public bool IsHD680
        {
            get { return isHD680; }
            set
            {
                if (isHD680 != value)
                {
                    isHD680 = value;
                }
            }
        }
        /// <summary>
        /// 权限 1-admin 0-user
        /// </summary>
        public bool IsAdmin
        {
            get { return isAdmin; }
            set
            {
                if (isAdmin != value)
                {
                    isAdmin = value;
                }
            }
        }

        /// <summary>
        /// 自动控制参数
        /// </summary>
        public uint AutoControlOptionH
        {
            get
            {
                // Resetting to zero first stops flags from a previous read piling up. The weights
                // are 1 for auto power, 2 for auto TVG, 4 for auto threshold, 8 when the
                // configured high pulse mode is 常规1, and 16 for auto range. Each weight is a
                // distinct power of two, so += acts as a bitwise OR. Example: auto power and auto
                // range on, all else off, gives 1 + 16 = 17.
                autoControlOptionH = 0;
                if (SounderConfig.DFAutoControl.IsAutoPowerH) autoControlOptionH += 1u;
                if (SounderConfig.DFAutoControl.IsAutoGainTVGBH) autoControlOptionH += 2u;
                if (SounderConfig.DFAutoControl.IsAutoThresholdH) autoControlOptionH += 4u;
                // This compares the mode held by SounderConfig.DFControlCMD0, not this instance's
                // pulseWidthModleH, so the result follows the configured object even when this
                // instance differs.
                if (SounderConfig.DFControlCMD0.PulseWidthModleH == DFSounderParam.DFPulseModle.常规1) autoControlOptionH += 8u;
                // IsAutoRange is a single flag read by both getters, so bit 16 is always the same
                // in AutoControlOptionH and AutoControlOptionL.
                if (SounderConfig.DFSounderSet.IsAutoRange) autoControlOptionH += 16u;

                return autoControlOptionH;
            }
            set
            {
                // The value is stored, but the getter overwrites it before returning, so
                // assignments have no lasting effect.
                autoControlOptionH = value;
            }
        }

        public uint AutoControlOptionL
        {
            get
            {
                // Uses the same bit layout as the high getter but takes the low-frequency flags.
                // Example: with only IsAutoGainTVGBL and IsAutoThresholdL set, the result is 2 + 4
                // = 6.
                autoControlOptionL = 0;
                if (SounderConfig.DFAutoControl.IsAutoPowerL) autoControlOptionL += 1u;
                if (SounderConfig.DFAutoControl.IsAutoGainTVGBL) autoControlOptionL += 2u;
                if (SounderConfig.DFAutoControl.IsAutoThresholdL) autoControlOptionL += 4u;
                if (SounderConfig.DFControlCMD0.PulseWidthModleL == DFSounderParam.DFPulseModle.常规1) autoControlOptionL += 8u;
                if (SounderConfig.DFSounderSet.IsAutoRange) autoControlOptionL += 16u;

                return autoControlOptionL;
            }
            set
            {
                // As with the high setter, the next read recomputes the field and discards this
                // value.
                autoControlOptionL = value;
            }
        }

        /// <summary>
        /// SoundChannelModle通道模式
        /// </summary>
        public uint SounderChannelModle
        {
            get { return sounderChannelModle; }
            set
            {
                if (sounderChannelModle != value)
                {
                    sounderChannelModle = value;
                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }
        /// <summary>
        /// Ping Rate的最大值为 50Hz
        /// </summary>
        public uint PingRate
        {
            get { return pingRate; }
            set
            {
                if (pingRate != value)
                {
                    pingRate = value;
                    if (ParamChange == null) return;
                    ParamChange();
                }

            }
        }
        /// <summary>
        /// 声速
        /// </summary>
        public uint SoundSpeed
        {
            get { return soundSpeed; }
            set
            {
                if (soundSpeed != value)
                {
                    // Zero maps to 14800. The change check compares the raw input, not the
                    // substituted value. So with the field already at 14800, assigning 0 passes
                    // the check, stores 14800 again and raises ParamChange. With the field still
                    // at its initial 0, assigning 0 fails the check and the field stays 0.
                    soundSpeed = value == 0u ? 14800u : value;// 1480.0;
                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }
        /// <summary>
        /// 量程
        /// </summary>
        public uint Range
        {
            get { return range; }
            set
            {
                if (range != value)
                {
                    // Same zero substitution with 40 as the default. The event fires after the
                    // substituted value is stored, so handlers see 40, not 0.
                    range = value == 0u ? 40u : value;
                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }
        /// <summary>
        /// 有效范围
        /// </summary>
        public uint ValidRange
        {
            get { return validRange; }
            set
            {
                if (validRange != value)
                {
                    validRange = value;
                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }
        /// <summary>
        /// 跟踪门宽度，以测深为中心，正负 范围
        /// </summary>
        public uint TrackGateRatio
        {
            get { return trackGateRatio; }
            set
            {
                if (trackGateRatio != value)
                {
                    trackGateRatio = value;
                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }
        /// <summary>
        /// 浅水报警
        /// </summary>
        public uint ShallowWaterAlarm
        {
            get { return shallowWaterAlarm; }
            set
            {
                if (shallowWaterAlarm != value)
                {
                    shallowWaterAlarm = value;
                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }
        /// <summary>
        /// 校准极板深度.
        /// </summary>
        public uint CalibratePlateDepth
        {
            get { return calibratePlateDepth; }
            set
            {
                if (calibratePlateDepth != value)
                {
                    calibratePlateDepth = value;
                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }
        /// <summary>
        /// 校准宽度. 
        /// </summary>
        public uint CalibrateWidth
        {
            get { return calibrateWidth; }
            set
            {
                if (calibrateWidth != value)
                {
                    calibrateWidth = value;
                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }
        /// <summary>
        /// 算法参数更新开关
        /// </summary>
        public uint UPDataControlSwitch
        {
            get { return upDataControlSwitch; }
            set
            {
                if (upDataControlSwitch != value)
                {
                    upDataControlSwitch = value;
                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }
        /// <summary>
        /// 参数复位开关
        /// </summary>
        public uint ParasResetSwitch
        {
            get { return parasResetSwitch; }
            set
            {
                if (parasResetSwitch != value)
                {
                    parasResetSwitch = value;
                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }

        #region 高频
        /// <summary>
        /// 频率
        /// </summary>
        public uint FrequencyH
        {
            get { return frequencyH; }
            set
            {
                if (frequencyH != value)
                {
                    frequencyH = value;
                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }
        /// <summary>
        /// 脉宽
        /// </summary>
        public uint PulseWidthH
        {
            get { return pulseWidthH; }
            set
            {
                if (pulseWidthH != value)
                {
                    // Zero becomes 10. The two events are checked separately rather than with an
                    // early return, so ValueChangeH still fires when ParamChange has no
                    // subscribers. ValueChangeH receives the stored value, so assigning 0 reports
                    // 10.
                    pulseWidthH = value == 0 ? 10 : value;
                    if (ParamChange != null)
                        ParamChange();
                    if (ValueChangeH != null)
                        ValueChangeH(pulseWidthH);
                }
            }
        }
        /// <summary>
        /// 脉宽模式
        /// </summary>
        public DFSounderParam.DFPulseModle PulseWidthModleH
        {
            get { return pulseWidthModleH; }
            set
            {
                if (pulseWidthModleH != value)
                {
                    // The pulse mode has no default. Changing it raises ParamChange, and
                    // AutoControlOptionH reflects the mode held by SounderConfig.DFControlCMD0.
                    pulseWidthModleH = value;
                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }
        /// <summary>
        /// 功率
        /// </summary>
        public uint PowerH
        {
            get { return powerH; }
            set
            {
                if (powerH != value)
                {
                    // Zero becomes 1 through this setter. FromByte writes powerH directly, so a
                    // parsed zero stays zero.
                    powerH = value == 0 ? 1 : value;
                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }
        /// <summary>
        /// 灵敏度
        /// </summary>
        public uint GainManualH
        {
            get { return gainManualH; }
            set
            {
                if (gainManualH != value)
                {
                    gainManualH = value;
                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }
        /// <summary>
        /// TVG控制参数_k
        /// </summary>
        public uint GainTVGKH
        {
            get { return gainTVGKH; }
            set
            {
                if (gainTVGKH != value)
                {
                    gainTVGKH = value;
                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }
        /// <summary>
        /// TVG控制参数_a
        /// </summary>
        public uint GainTVGBH
        {
            // The property is named GainTVGBH but is backed by gainTVGH. ToBytes writes it as the
            // sixth high-channel value.
            get { return gainTVGH; }
            set
            {
                if (gainTVGH != value)
                {
                    gainTVGH = value;
                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }
        /// <summary>
        /// 功率吸收开关
        /// </summary>
        public uint PowerAbsorbSwitchH
        {
            get { return powerAbsorbSwitchH; }
            set
            {
                if (powerAbsorbSwitchH != value)
                {
                    powerAbsorbSwitchH = value;
                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }
        /// <summary>
        /// 电尺探测开关
        /// </summary>
        public uint ElectricDetectSwitchH
        {
            get { return electricDetectSwitchH; }
            set
            {
                if (electricDetectSwitchH != value)
                {
                    electricDetectSwitchH = value;
                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }
        #endregion

        #region 低频
        /// <summary>
        /// 频率
        /// </summary>
        public uint FrequencyL
        {
            get { return frequencyL; }
            set
            {
                if (frequencyL != value)
                {
                    frequencyL = value;
                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }
        /// <summary>
        /// 脉宽
        /// </summary>
        public uint PulseWidthL
        {
            get { return pulseWidthL; }
            set
            {
                if (pulseWidthL != value)
                {
                    // Zero becomes 3 for the low channel, against 10 for the high one, and
                    // ValueChangeL then receives 3.
                    pulseWidthL = value == 0 ? 3 : value;
                    if (ParamChange != null)
                        ParamChange();
                    if (ValueChangeL != null)
                        ValueChangeL(pulseWidthL);//脉宽--》校准脉宽
                }
            }
        }
        /// <summary>
        /// 脉宽模式
        /// </summary>
        public DFSounderParam.DFPulseModle PulseWidthModleL
        {
            get { return pulseWidthModleL; }
            set
            {
                if (pulseWidthModleL != value)
                {
                    pulseWidthModleL = value;
                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }
        /// <summary>
        /// 功率
        /// </summary>
        public uint PowerL
        {
            get { return powerL; }
            set
            {
                if (powerL != value)
                {
                    // Same rule as PowerH: zero becomes 1 here, but FromByte's direct write can
                    // leave 0.
                    powerL = value == 0 ? 1 : value;
                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }
        /// <summary>
        /// 灵敏度
        /// </summary>
        public uint GainManualL
        {
            get { return gainManualL; }
            set
            {
                if (gainManualL != value)
                {
                    gainManualL = value;
                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }
        /// <summary>
        /// TVG控制参数_k
        /// </summary>
        public uint GainTVGKL
        {
            get { return gainTVGKL; }
            set
            {
                if (gainTVGKL != value)
                {
                    gainTVGKL = value;
                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }
        /// <summary>
        /// TVG控制参数_a
        /// </summary>
        public uint GainTVGBL
        {
            // The property is named GainTVGBL but is backed by gainTVGL. ToBytes writes it as the
            // sixth low-channel value.
            get { return gainTVGL; }
            set
            {
                if (gainTVGL != value)
                {
                    gainTVGL = value;
                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }
        /// <summary>
        /// 功率吸收开关
        /// </summary>
        public uint PowerAbsorbSwitchL
        {
            get { return powerAbsorbSwitchL; }
            set
            {
                if (powerAbsorbSwitchL != value)
                {
                    powerAbsorbSwitchL = value;
                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }
        /// <summary>
        /// 电尺探测开关
        /// </summary>
        public uint ElectricDetectSwitchL
        {
            get { return electricDetectSwitchL; }
            set
            {
                if (electricDetectSwitchL != value)
                {
                    electricDetectSwitchL = value;
                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }
        #endregion

        /// <summary>
        /// 最新定探测深度(该指令没有意义了，原因是由算法计算)
        /// </summary>
        public uint LastPingDepth
        {
            get { return lastPingDepth; }
            set
            {
                if (lastPingDepth != value)
                {
                    lastPingDepth = value;
                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }
        /// <summary>
        /// 原始数据开关打开
        /// </summary>
        public uint RawDataUpload
        {
            get { return rawDataUpload; }
            set
            {
                if (rawDataUpload != value)
                {
                    rawDataUpload = value;
                    if (ParamChange == null) return;
                    ParamChange();
                }
            }
        }
        /// <summary>
        /// Byte[]串口控制字转换指令
        /// </summary>
        /// <param name="ping"></param>
        /// <returns></returns>
        public bool FromByte(byte[] ping)
        {
            // Any exception is caught and reported as false, for example a null array or one
            // shorter than the 140 bytes the reads reach. Fields assigned before the failure keep
            // their new values, so a false result can leave the object partly updated.
            try
            {
                int offset = 0;
                // Takes bytes 0 to 7 as ASCII characters; bytes above 127 decode to '?'.
                HeadCMD0 = Encoding.ASCII.GetChars(ping, offset, 8);

                // The offset advances by only 4, so the length is read from bytes 4 to 7, the same
                // bytes that also form the last four header characters.
                offset += 4;
                NumberOfBytesInCMDatagram = BitConverter.ToUInt32(ping, offset);
                offset += 4;
                // pingRate is read at offset 8 and written straight to the field, with no
                // ParamChange. Each later read follows in a 4-byte step.
                pingRate = BitConverter.ToUInt32(ping, offset);
                offset += 4;
                // This is the only read that goes through a property. A zero here is stored as
                // 14800, and ParamChange may fire while the rest of the frame is still unparsed.
                SoundSpeed = BitConverter.ToUInt32(ping, offset);
                offset += 4;
                sounderChannelModle = BitConverter.ToUInt32(ping, offset);//SoundChannelModle通道模式
                offset += 4;
                // Written directly, so a zero stays zero instead of becoming the setter's 40.
                range = BitConverter.ToUInt32(ping, offset);
                offset += 4;
                validRange = BitConverter.ToUInt32(ping, offset);
                offset += 4;
                trackGateRatio = BitConverter.ToUInt32(ping, offset);
                offset += 4;
                shallowWaterAlarm = BitConverter.ToUInt32(ping, offset);
                offset += 4;
                calibratePlateDepth = BitConverter.ToUInt32(ping, offset);
                offset += 4;
                calibrateWidth = BitConverter.ToUInt32(ping, offset);
                offset += 4;
                upDataControlSwitch = BitConverter.ToUInt32(ping, offset);
                offset += 4;
                // parasResetSwitch at offset 48 is the last value of the shared block.
                parasResetSwitch = BitConverter.ToUInt32(ping, offset);

                //高
                offset += 12;
                frequencyH = BitConverter.ToUInt32(ping, offset);
                offset += 4;
                // A raw write: a zero pulse width is kept instead of the setter's 10, and
                // ValueChangeH is not raised.
                pulseWidthH = BitConverter.ToUInt32(ping, offset);
                offset += 4;
                powerH = BitConverter.ToUInt32(ping, offset);
                offset += 4;
                gainManualH = BitConverter.ToUInt32(ping, offset);
                offset += 4;
                gainTVGKH = BitConverter.ToUInt32(ping, offset);
                offset += 4;
                gainTVGH = BitConverter.ToUInt32(ping, offset);
                offset += 4;
                powerAbsorbSwitchH = BitConverter.ToUInt32(ping, offset);
                offset += 4;
                // electricDetectSwitchH at offset 88 ends the high block.
                electricDetectSwitchH = BitConverter.ToUInt32(ping, offset);

                //低
                offset += 12;
                frequencyL = BitConverter.ToUInt32(ping, offset);
                offset += 4;
                pulseWidthL = BitConverter.ToUInt32(ping, offset);
                offset += 4;
                powerL = BitConverter.ToUInt32(ping, offset);
                offset += 4;
                gainManualL = BitConverter.ToUInt32(ping, offset);
                offset += 4;
                gainTVGKL = BitConverter.ToUInt32(ping, offset);
                offset += 4;
                gainTVGL = BitConverter.ToUInt32(ping, offset);
                offset += 4;
                powerAbsorbSwitchL = BitConverter.ToUInt32(ping, offset);
                offset += 4;
                electricDetectSwitchL = BitConverter.ToUInt32(ping, offset);
                offset += 4;
                // lastPingDepth is read at 132 and rawDataUpload at 136. The final increment
                // leaves the offset at 140, which is not used afterwards.
                lastPingDepth = BitConverter.ToUInt32(ping, offset);
                offset += 4;
                rawDataUpload = BitConverter.ToUInt32(ping, offset);
                offset += 4;
            }
            catch
            {
                return false;
            }

            // Reached only when every read succeeded.
            return true;
        }
        /// <summary>
        /// 指令转换成Byte
        /// </summary>
        /// <returns></returns>
        public byte[] ToBytes()
        {
            // Builds the frame in write order. Each value is 4 bytes in the host byte order that
            // BitConverter uses, which is little-endian on common .NET hosts.
            List<byte> lst = new List<byte>();
            // With an 8-character header the length field lands at offset 8, and every later
            // offset moves by the header length.
            lst.AddRange(Encoding.ASCII.GetBytes(HeadCMD0));
            lst.AddRange(BitConverter.GetBytes(NumberOfBytesInCMDatagram));
            // The shared block is written in this order: length, control command, channel mode,
            // ping rate, sound speed, then range through the reset switch. Most values are read
            // through properties whose getters just return the fields.
            lst.AddRange(BitConverter.GetBytes(controlCommand));
            lst.AddRange(BitConverter.GetBytes(SounderChannelModle));
            lst.AddRange(BitConverter.GetBytes(pingRate));

            lst.AddRange(BitConverter.GetBytes(SoundSpeed));
            lst.AddRange(BitConverter.GetBytes(this.Range));
            lst.AddRange(BitConverter.GetBytes(ValidRange));
            lst.AddRange(BitConverter.GetBytes(TrackGateRatio));
            lst.AddRange(BitConverter.GetBytes(ShallowWaterAlarm));
            lst.AddRange(BitConverter.GetBytes(CalibratePlateDepth));
            lst.AddRange(BitConverter.GetBytes(CalibrateWidth));
            lst.AddRange(BitConverter.GetBytes(UPDataControlSwitch));
            lst.AddRange(BitConverter.GetBytes(ParasResetSwitch));
            // 32 zero bytes close the shared block. With an 8-character header they occupy offsets
            // 60 to 91, and FrequencyH starts at 92.
            lst.AddRange(new byte[32]);

            //高
            lst.AddRange(BitConverter.GetBytes(FrequencyH));
            lst.AddRange(BitConverter.GetBytes(PulseWidthH));
            lst.AddRange(BitConverter.GetBytes(PowerH));
            lst.AddRange(BitConverter.GetBytes(GainManualH));
            lst.AddRange(BitConverter.GetBytes(GainTVGKH));
            lst.AddRange(BitConverter.GetBytes(GainTVGBH));
            lst.AddRange(BitConverter.GetBytes(PowerAbsorbSwitchH));
            lst.AddRange(BitConverter.GetBytes(ElectricDetectSwitchH));
            // Eight 4-byte values plus these 32 zero bytes make each channel block 64 bytes long.
            lst.AddRange(new byte[32]);

            //低
            lst.AddRange(BitConverter.GetBytes(FrequencyL));
            lst.AddRange(BitConverter.GetBytes(PulseWidthL));
            lst.AddRange(BitConverter.GetBytes(PowerL));
            lst.AddRange(BitConverter.GetBytes(GainManualL));
            lst.AddRange(BitConverter.GetBytes(GainTVGKL));
            lst.AddRange(BitConverter.GetBytes(GainTVGBL));
            lst.AddRange(BitConverter.GetBytes(PowerAbsorbSwitchL));
            lst.AddRange(BitConverter.GetBytes(ElectricDetectSwitchL));
            // The total size is the header length plus 212 bytes: 13 shared values (52), 16
            // channel values (64) and three 32-byte pads (96). An 8-character header gives 220
            // bytes. LastPingDepth, RawDataUpload, TrigIn, TrigOut and both pulse modes are not
            // written.
            lst.AddRange(new byte[32]);

            // Each call returns a new array, so callers can modify it without affecting this
            // object or later frames.
            return lst.ToArray();
        }
    }
}
