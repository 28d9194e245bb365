/*
 * Parses one variable-leader block held in the base class's Data bytes into clock time, ping
 * count, sound velocity, draft, attitude, salinity, temperature and heading fields. Analysis runs
 * the base check first. It then requires the identifier 128 in the first two bytes before reading
 * fixed offsets, and it reports failure as false instead of throwing. ByteToTime turns seven clock
 * bytes into a DateTime. As a side effect, Analysis writes IFlowSys.IFowTask.ParaSet.ExternalFlag
 * from the heading mode byte, so that shared setting follows the last block parsed.
 */
using System;

namespace FCollector.DataStruct.PD0Struct
{
    /// <summary>
    /// TRDI PD0可变纲结构 
    /// </summary>
    public class TRDIPD0_VariableLeader : ADPBaseStruct
    {
        #region 字段属性
        private DateTime rtcTime;
        /// <summary>
        /// RTC时间
        /// </summary>
        public DateTime RTCTime { get => rtcTime; set => rtcTime = value; }
        private float soundVelocity;
        /// <summary>
        /// 声速
        /// </summary>
        public float SoundVelocity { get => soundVelocity; set => soundVelocity = value; }
        private float transducerDraft;
        /// <summary>
        /// 升沉
        /// </summary>
        public float TransducerDraft { get => transducerDraft; set => transducerDraft = value; }
        private float headingInner;
        /// <summary>
        /// 自容型航向
        /// </summary>
        public float HeadingInner { get => headingInner; set => headingInner = value; }
        private float pitch;
        /// <summary>
        /// 纵摇
        /// </summary>
        public float Pitch { get => pitch; set => pitch = value; }
        private float roll;
        /// <summary>
        /// 横摇
        /// </summary>
        public float Roll { get => roll; set => roll = value; }
        private float salinity;
        /// <summary>
        /// 盐度
        /// </summary>
        public float Salinity { get => salinity; set => salinity = value; }
        private float temperature;
        /// <summary>
        /// 温度
        /// </summary>
        public float Temperature { get => temperature; set => temperature = value; }
        private float headingOuter;
        /// <summary>
        /// 外部航向设备航向
        /// </summary>
        public float HeadingOuter { get => headingOuter; set => headingOuter = value; }
        private HeadingType headingMode;
        /// <summary>
        /// 航向模式
        /// </summary>
        public HeadingType HeadingMode { get => headingMode; set => headingMode = value; }
        private uint pingNum;
        /// <summary>
        /// ping数
        /// </summary>
        public uint PingNum { get => pingNum; set => pingNum = value; }
        #endregion
        #region 方法
        #region 构造
        /// <summary>
        /// 构造函数
        /// </summary>
        public TRDIPD0_VariableLeader() { }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data">可变纲字节数组</param>
        public TRDIPD0_VariableLeader(byte[] data) : base(data) { }
        #endregion
        #region 解析
        /// <summary>
        /// 解析方法
        /// </summary>
        /// <returns></returns>
        public override bool Analysis()
        {
            // The base check must pass before any byte of Data is read here.
            if (!base.Analysis())
                return false;
            try
            {
                // BitConverter reads in the machine's byte order, so on a little-endian machine
                // 128 means byte 0 is 0x80 and byte 1 is 0x00.
                if (BitConverter.ToInt16(Data, 0) == 128)
                {
                    if (Data.Length >= 12)
                    {
                        // The ping number is split: bytes 2 and 3 form the low word, byte 11 is
                        // the third byte, and the top byte is zero. On a little-endian machine,
                        // Data[2]=0x10, Data[3]=0x00 and Data[11]=0x01 give 16 + 65536 = 65552.
                        byte[] time=new byte[] {Data[2],Data[3]
                            ,Data[11],0};
                        byte[] tdate = new byte[7];
                        Array.Copy(Data, 4, tdate, 0, tdate.Length);
                        RTCTime = ByteToTime(tdate);
                        PingNum = BitConverter.ToUInt32(time, 0);
                        // Raw integers are scaled by fixed divisors, so a heading word of 9000 at
                        // offset 18 becomes 90.00 and a signed pitch of -250 becomes -2.50.
                        SoundVelocity = BitConverter.ToInt16(Data, 14) / 10F;
                        TransducerDraft = BitConverter.ToInt16(Data, 16) / 10F;
                        HeadingInner = BitConverter.ToUInt16(Data, 18) / 100F;
                        Pitch = BitConverter.ToInt16(Data, 20) / 100F;
                        Roll = BitConverter.ToInt16(Data, 22) / 100F;
                        Salinity = BitConverter.ToInt16(Data, 24) / 1F;
                        Temperature = BitConverter.ToInt16(Data, 26) / 100F;
                        HeadingOuter = BitConverter.ToUInt16(Data, 54) / 100F;
                        HeadingMode = (HeadingType)Data[56];
                        // Inner and InnerCompass both set ExternalFlag to 0, and every other mode
                        // value sets it to 1, including a byte not defined in HeadingType.
                        if(HeadingMode!=HeadingType.Inner)
                        {
                            if(HeadingMode==HeadingType.InnerCompass)
                            {
                                //内部电子罗盘
                                IFlowSys.IFowTask.ParaSet.ExternalFlag = 0;
                            }
                            else
                            {
                                //使用外部航向
                                IFlowSys.IFowTask.ParaSet.ExternalFlag = 1;
                            }
                        }
                        else
                        {
                            IFlowSys.IFowTask.ParaSet.ExternalFlag = 0;
                        }
                        return true;
                    }
                    // A block shorter than 12 bytes is rejected before any field is set.
                    return false;
                }
                else
                    return false;
            }
            catch
            {
                // Any exception, such as a read past the end of the array or an out-of-range clock
                // field in ByteToTime, yields false. Fields assigned before the throw keep their
                // new values.
                return false;
            }
        }
        /// <summary>
        /// 获取RTC时间
        /// </summary>
        /// <param name="data">RTC时间字节组</param>
        /// <returns>RTC时间</returns>
        private DateTime ByteToTime(byte[] data)
        {
            // The year is stored as an offset from 2000, and the last byte is in hundredths of a
            // second, so 45 becomes 450 milliseconds. A zero month or day makes the DateTime
            // constructor throw, and Analysis catches that.
            int year = data[0] + 2000;
            int month = data[1];
            int day = data[2];
            int hour = data[3];
            int minute = data[4];
            int second = data[5];
            int milSec = data[6] * 10;
            return new DateTime(year, month, day, hour, minute, second, milSec);
        }
        #endregion
        #endregion
    }
}
