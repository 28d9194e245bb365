/*
 * Carries one measurement record. It holds calculation settings, boat speed and multi-beam depth
 * arrays, a single-cell array, the mean depth, the distance from the track to the section line,
 * numeric latitude and longitude, a depth list, a time stamp and the number of valid cells.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace iPCollector.DataStruct
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]

    public struct ORIDATA
    {
        public int cacuType;

        public int WN;                       // 异常数据个数 

        public float WS;                     // 异常数据权重   

        public float DF;                     // 平滑因子

        /// <summary>
        /// Only Vearth and Depth have a fixed marshaled length, four each. EnuSpeedArray and Mcell
        /// have no size attribute.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]

        public float[] Vearth;               // 保存用UVW方向的船速，w代表水深           

        public float[] EnuSpeedArray;        // 大地坐标系上的船速

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]

        public float[] Depth;                // 多波束深度

        public float[] Mcell;                // 单网格数据

        public float Hmean;                  // 多波束深度均值

        public float Disline;                // 断面线和船轨线之间的投影距离

        public double Latitude;              // 纬度

        public double Longitude;             // 经度

        public List<float> DepthList;        // 水深列表

        public DateTime RTCTime;             // RTC时间

        public int ValidCell;                // 有效层数
    }
}
