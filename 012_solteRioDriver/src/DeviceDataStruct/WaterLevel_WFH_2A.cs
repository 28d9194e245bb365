using System;
using System.Linq;
using solteRioDriver.Controls;
namespace solteRioDriver.DeviceDataStruct
{
    /// <summary>
    /// 水位数据协议
    /// </summary>
    public class WaterLevel_WFH_2A : BaseDataStruct
    {
        /// <summary>
        /// 初始化 <see cref="WaterLevel_WFH_2A"/> class.
        /// </summary>
        public WaterLevel_WFH_2A() : base()
        {
        }

        /// <summary>
        /// 初始化 <see cref="WaterLevel_WFH_2A"/> class.
        /// </summary>

        public WaterLevel_WFH_2A(byte[] data) : base(data)
        {
        }
        /// <summary>
        /// 分析解析 使用数据
        /// </summary>
        public override bool Analysis(byte[] data)
        {
            // The base stores the frame first, so the parameterless overload parses the new bytes.
            if (!base.Analysis(data))
            {
                return false;
            }

            return this.Analysis();
        }
        /// <summary>
        /// 解析数据
        /// </summary>
        public override bool Analysis()
        {
            if (!base.Analysis())
                return false;
            try
            {
                // The checksum covers every byte except the last two, which BitConverter reads as
                // a UInt16 in machine byte order (low byte first on x86).
                if (CRCCheck.crcExamine( Data.ToList().Take(Data.Length - 2).ToArray(), 1, Data.Length - 2) != BitConverter.ToUInt16(Data, Data.Length - 2))
                    return false;

                this.StationName = Data[0];
                this.DataType = Data[1];
                this.DataLength = Data[2];
                // A water-level reading always carries two data bytes, so any other length leaves
                // LevelData unset.
                if (DataLength != 2)
                    return true;
                // The integer part is byte 3 and byte 4 counts hundredths, so 12 and 34 give
                // 12.34.
                this.LevelData = Data[3] + Data[4] / 100f;

                return true;
            }
            catch
            {
                // Frames shorter than five bytes, or null data, throw on indexing and are reported
                // as false here.
                return false;
            }
        }
        /// <summary>
        /// 站点数据
        /// </summary>
        /// <value>
        /// The station name.
        /// </value>
        public int StationName { get; private set; }

        /// <summary>
        /// 数据类型
        /// </summary>
        /// <value>
        /// The type of the data.
        /// </value>
        public int DataType { get; private set; }
        /// <summary>
        /// 数据长度 水位的数据长度2
        /// </summary>
        /// <value>
        /// The length of the data.
        /// </value>
        public int DataLength { get; private set; }

        /// <summary>
        /// 测量数据
        /// </summary>
        /// <value>
        /// The level data.
        /// </value>
        public float LevelData { get; private set; }
    }
}
