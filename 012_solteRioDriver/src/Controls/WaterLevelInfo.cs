using System;
using QUADATIA.CommunicationLibrary;
using solteRioDriver.DeviceDataStruct;

namespace solteRioDriver.Controls
{
    /// <summary>
    /// 水位计消息：ProtocolWaterLevel 把一帧 WFH-2A 数据交给它解析。
    /// </summary>
    public class WaterLevelInfo : IDataType
    {
        public delegate void GetNewDataHandle(WaterLevelInfo info);
        public event GetNewDataHandle GetNewData;

        /// <summary>站号</summary>
        public int StationName;
        /// <summary>水位（米）</summary>
        public float LevelData;
        /// <summary>收到的时间</summary>
        public DateTime Time;

        /// <summary>
        /// 解析一帧；校验不对或不是两字节的水位数据时返回 false。
        /// </summary>
        public bool Analysis(byte[] data)
        {
            WaterLevel_WFH_2A frame = new WaterLevel_WFH_2A();
            // Any payload length other than two bytes is refused, and the fields below then keep
            // the values of the last accepted frame.
            if (!frame.Analysis(data) || frame.DataLength != 2)
                return false;
            StationName = frame.StationName;
            LevelData = frame.LevelData;
            // Time is the local moment of parsing, not a time carried in the frame.
            Time = DateTime.Now;
            return true;
        }

        public void Reset()
        {
            StationName = 0;
            LevelData = 0;
            // new DateTime() is DateTime.MinValue, the "no reading" mark.
            Time = new DateTime();
        }

        public void OnGetNewData()
        {
            // The local copy keeps a handler removed on another thread between the check and the
            // call from leaving a null delegate to invoke.
            GetNewDataHandle h = GetNewData;
            if (h != null) h(this);
        }
    }
}
