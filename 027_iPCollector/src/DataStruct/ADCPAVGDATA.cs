/*
 * Holds the running state for averaging ADCP readings over an interval. Running sums sit next to
 * their means for boat speed, depth and per-cell values, along with a ping count, a time stamp and
 * the position as text.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace iPCollector.DataStruct
{
    public struct ADCPAVGDATA
    {
        /// <summary>
        /// The attribute only gives the marshaled length of two elements. The managed array still
        /// has to be allocated before use.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public float[] SumBoat;   // 五波束船速累加和

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public double[] AvgBoat;       // 五波束船速均值

        public double SumDepth;       // 深度累加和

        public double MeanDepth;      // 深度均值

        /// <summary>
        /// This is the number of depth readings added into SumDepth. It is the count that pairs
        /// with the depth sum.
        /// </summary>
        public int DepthPingCount;    // 深度测量次数

        public DateTime RTCTime;      // RTC时间

        public string Latitude;       // 纬度

        public string Longitude;      // 经度

        public List<float[]> SumEcell;

        public List<float[]> AvgVcell;

        public int SumNum;

        public int ValidCell;                // 有效层数
    }
}
