using System;
namespace FCollector.DataStruct
{
    /// <summary>
    /// ADP底跟踪数据结构体
    /// id 125(0x7D)
    /// 此数据结构反映出的ADP报文，大多数的数值为整数，在图形上显示直接带入各变量范围即可
    /// </summary>
    public partial class PD4_OutData : ADPBaseStruct
    {
        public const short Data_ID = 125;

        /// <summary>
        /// 数据结构系数，应该与AD2CP_DeviceStatus里的DataStructure一致
        /// </summary>
        public int DataStructure;

        /// <summary>
        /// 报文的字节数，
        /// 
        /// 此域为整数，在图形上显示直接带入各变量范围即可
        /// </summary>
        public int BytesNum
        {
            get;
            private set;
        }

        /// <summary>
        /// 系统配置
        /// 
        /// 此域为整数，在图形上显示直接带入各变量范围即可
        /// </summary>
        public SystemConfigStruct SystemConfig
        {
            get;
            private set;
        }

        /// <summary>
        /// 东向速度(底跟踪)
        /// 
        /// cm/s
        /// </summary>
        public float EastVelBtm
        {
            get;
            private set;
        }

        /// <summary>
        /// 北向速度（底跟踪）
        /// 
        /// cm/s
        /// </summary>
        public float NorthVelBtm
        {
            get;
            private set;
        }

        /// <summary>
        /// 垂直速度（底跟踪）
        /// 
        /// cm/s
        /// </summary>
        public float UpVelBtm
        {
            get;
            private set;
        }

        /// <summary>
        /// 错误指标（底跟踪）
        /// 
        /// m/s
        /// </summary>
        public float EVelBtm
        {
            get;
            private set;
        }

        /// <summary>
        /// 东向速度（大地坐标）
        /// 
        /// cm/s
        /// </summary>
        public float EastVelWtm
        {
            get;
            private set;
        }

        /// <summary>
        /// 北向速度（大地坐标）
        /// 
        /// mm/s
        /// </summary>
        public float NorthVelWtm
        {
            get;
            private set;
        }

        /// <summary>
        /// 垂直速度（大地坐标）
        /// 
        /// mm/s
        /// </summary>
        public float UpVelWtm
        {
            get;
            private set;
        }

        /// <summary>
        /// 错误指标（大地坐标）
        /// 
        /// mm/s
        /// </summary>
        public float EVelWtm
        {
            get;
            private set;
        }

        /// <summary>
        /// 第一波速传感器距底距离
        /// 
        /// m
        /// </summary>
        public float Bm1RngBtm
        {
            get;
            private set;
        }

        /// <summary>
        /// 第二波速传感器距底距离
        /// 
        /// M
        /// </summary>
        public float Bm2RngBtm
        {
            get;
            private set;
        }

        /// <summary>
        /// 第三波速传感器距底距离
        /// 
        /// M
        /// </summary>
        public float Bm3RngBtm
        {
            get;
            private set;
        }

        /// <summary>
        /// 第四波速传感器距底距离
        /// 
        /// M
        /// </summary>
        public float Bm4RngBtm
        {
            get;
            private set;
        }

        /// <summary>
        /// 参考层的近层边界
        /// 
        /// 最近距离，从换能器面开始算起，该范围内的数据，由于回波相关性差，且回波可能受密度等因素，容易造成计算结果偏差，因此设置以下参考范围max~min，设置好后，ADP会记录这个范围内的数据，将数据以均值的方式参与计算，计算方式以及范围，见对应的参考层，可以调节范围，得到此数据后，应将其反馈至设置接口，便于得到最优数据，增加精度
        /// 
        /// m
        /// </summary>
        public float RefLayStart
        {
            get;
            private set;
        }

        /// <summary>
        /// 参考层的远层边界
        /// 
        /// 最近距离，从换能器面开始算起，该范围内的数据，由于回波相关性差，且回波可能受密度等因素，容易造成计算结果偏差，因此设置以下参考范围max~min，设置好后，ADP会记录这个范围内的数据，将数据以均值的方式参与计算，计算方式以及范围，见对应的参考层，可以调节范围，得到此数据后，应将其反馈至设置接口，便于得到最优数据，增加精度
        /// 
        /// m
        /// </summary>
        public float RefLayEnd
        {
            get;
            private set;
        }

        /// <summary>
        /// 时间戳—时
        /// </summary>
        public short TOPHour
        {
            get;
            private set;
        }

        /// <summary>
        /// 时间戳—分
        /// </summary>
        public short TOPMin
        {
            get;
            private set;
        }

        /// <summary>
        /// 时间戳—秒
        /// </summary>
        public short TOPSec
        {
            get;
            private set;
        }

        /// <summary>
        /// 时间戳—百分之一秒
        /// </summary>
        public short TOPHunSec
        {
            get;
            private set;
        }

        /// <summary>
        /// 声速
        /// </summary>
        public float SpeedOfSound
        {
            get;
            private set;
        }

        /// <summary>
        /// 温度
        /// 
        /// 摄氏度
        /// </summary>
        public float Temperature
        {
            get;
            private set;
        }
        /// <summary>
        /// Used by Clone, which fills the properties through their private setters.
        /// </summary>
        public PD4_OutData()
        {
        }

        /// <summary>
        /// The raw record is handed to the base class. No field is decoded until Analysis runs.
        /// </summary>
        public PD4_OutData(byte[] data)
          : base(data)
        {
        }
        /// <summary>
        /// 解析来自仪器的数据
        /// 返回值表示该码表产生数据是否符合数据结构规定，
        /// 外部可依此跟新码表的状态。
        /// </summary>
        /// <returns>如果数据符合数据结构规定，则返回true，否则返回false</returns>
        public override bool Analysis(byte[] data)
        {
            // The result is false on a type mismatch, a format mismatch or a read that throws, and
            // true only after every field has been assigned.
            bool isSuccess;
            // The base class takes the data argument as Data, and parsing stops early when it is
            // null.
            if (!base.Analysis(data))
            {
                return false;
            }
            try
            {
                // Both the record type and DataStructure must match before any field is read.
                // DataStructure defaults to 0 and is never set here, so a caller has to assign it
                // first or every record is rejected.
                if (Data[0] == Data_ID && Data[1] == DataStructure)
                {
                    // The declared length is read but never compared with Data.Length. A short
                    // buffer instead makes a later read throw.
                    BytesNum = BitConverter.ToInt16(Data, 2);
                    // Velocities are signed 16-bit little-endian raw values divided by 1000, so
                    // raw -1500 gives -1.5. Offset 4 is skipped, so the bottom-track block starts
                    // at byte 5.
                    EastVelBtm = BitConverter.ToInt16(Data, 5) / 1000f;
                    NorthVelBtm = BitConverter.ToInt16(Data, 7) / 1000f;
                    UpVelBtm = BitConverter.ToInt16(Data, 9) / 1000f;
                    EVelBtm = BitConverter.ToInt16(Data, 11) / 1000f;
                    // Beam ranges use a divisor of 100, so raw 1234 gives 12.34.
                    Bm1RngBtm = BitConverter.ToInt16(Data, 13) / 100f;
                    Bm2RngBtm = BitConverter.ToInt16(Data, 15) / 100f;
                    Bm3RngBtm = BitConverter.ToInt16(Data, 17) / 100f;
                    Bm4RngBtm = BitConverter.ToInt16(Data, 19) / 100f;
                    // Earth-frame velocities start at byte 22, leaving byte 21 unread between the
                    // last beam range and this block.
                    EastVelWtm = BitConverter.ToInt16(Data, 22) / 1000f;
                    NorthVelWtm = BitConverter.ToInt16(Data, 24) / 1000f;
                    UpVelWtm = BitConverter.ToInt16(Data, 26) / 1000f;
                    EVelWtm = BitConverter.ToInt16(Data, 28) / 1000f;
                    // Reference layer bounds use a divisor of 10, so raw 55 gives 5.5.
                    RefLayStart = BitConverter.ToInt16(Data, 30) / 10f;
                    RefLayEnd = BitConverter.ToInt16(Data, 32) / 10f;
                    // Time-stamp fields are single bytes widened to short, so each stays in the
                    // range 0 to 255.
                    TOPHour = Data[35];
                    TOPMin = Data[36];
                    TOPSec = Data[37];
                    TOPHunSec = Data[38];
                    // Sound speed is divided by 10 (raw 15000 gives 1500.0) and temperature by 100
                    // (raw 2150 gives 21.5). The last field read ends at byte 44, so a record
                    // needs at least 45 bytes.
                    SpeedOfSound = BitConverter.ToInt16(Data, 41) / 10f;
                    Temperature = BitConverter.ToInt16(Data, 43) / 100f;
                    isSuccess = true;
                }
                else
                {
                    isSuccess = false;
                }
            }
            catch
            {
                isSuccess = false;
            }
            return isSuccess;
        }

        /// <summary>
        /// Builds a new instance and copies every decoded value into it. DataStructure,
        /// SystemConfig and the base-class buffer are not copied, so the copy cannot be parsed
        /// again without setting those up. A PD5_OutData, whose own fields this class cannot set,
        /// is copied whole instead, those three included.
        /// </summary>
        public object Clone()
        {
            if (this is PD5_OutData)
                return MemberwiseClone();
            PD4_OutData pD4_OutDatum = new PD4_OutData();
            pD4_OutDatum.BytesNum = BytesNum;
            pD4_OutDatum.EastVelBtm = EastVelBtm;
            pD4_OutDatum.NorthVelBtm = NorthVelBtm;
            pD4_OutDatum.UpVelBtm = UpVelBtm;
            pD4_OutDatum.EVelBtm = EVelBtm;
            pD4_OutDatum.Bm1RngBtm = Bm1RngBtm;
            pD4_OutDatum.Bm2RngBtm = Bm2RngBtm;
            pD4_OutDatum.Bm3RngBtm = Bm3RngBtm;
            pD4_OutDatum.Bm4RngBtm = Bm4RngBtm;
            pD4_OutDatum.EastVelWtm = EastVelWtm;
            pD4_OutDatum.NorthVelWtm = NorthVelWtm;
            pD4_OutDatum.UpVelWtm = UpVelWtm;
            pD4_OutDatum.EVelWtm = EVelWtm;
            pD4_OutDatum.RefLayStart = RefLayStart;
            pD4_OutDatum.RefLayEnd = RefLayEnd;
            pD4_OutDatum.TOPHour = TOPHour;
            pD4_OutDatum.TOPMin = TOPMin;
            pD4_OutDatum.TOPSec = TOPSec;
            pD4_OutDatum.TOPHunSec = TOPHunSec;
            pD4_OutDatum.SpeedOfSound = SpeedOfSound;
            pD4_OutDatum.Temperature = Temperature;
            PD4_OutData pD4_OutDatum1 = pD4_OutDatum;
            return pD4_OutDatum1;
        }
    }
}
