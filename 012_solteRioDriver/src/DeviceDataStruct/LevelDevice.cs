using HCollector.DataSturct;
using solteRioDriver.Controls;

namespace solteRioDriver.DeviceDataStruct
{
    /// <summary>
    /// 水位计设备设置：串口、波特率、串口属性与数据格式。
    /// </summary>
    public class LevelDevice
    {
        /// <summary>
        /// 串口名称，空表示不连接。
        /// </summary>
        public string PortName = "";
        /// <summary>
        /// 通讯波特率。
        /// </summary>
        public int BaudRate = 9600;
        /// <summary>
        /// 串口属性。
        /// </summary>
        public PortSettings Settings = new PortSettings();
        /// <summary>
        /// 水位计数据格式。
        /// </summary>
        public WaterLevelDataType DeviceType = WaterLevelDataType.WFH2A;
    }
}
