namespace FDeviceDriver
{
    /// <summary>
    /// 测量状态结构体
    /// </summary>
    public struct MeasureStart
    {
        /// <summary>
        /// 控制采集指令(0-停止,1-启动)
        /// </summary>
        public static bool Measurestart = false;
    }

    /// <summary>
    /// 设备网络模式开始标志位
    /// </summary>
    public struct NetWorkMode
    {
        /// <summary>
        /// 当网络模式开始位为false时,DeviceDriver发送的所有数据,均不传输到网络模块
        /// </summary>
        public static bool NetWorkStart = false;

        /// <summary>
        /// 网络模式,发送缓存时的变量
        /// </summary>
        public static bool NetSaveDataStart = false;

        /// <summary>
        /// 是否深拷贝一份网络数据
        /// </summary>
        public static bool NetDataDeal = false;
    }
}
