/*
 * Accumulates velocity totals across eight slots: X, Y, magnitude and direction sums, each with a
 * per-slot sample count. It also holds four further per-slot double arrays, depth totals, a time
 * stamp and the position as text. Sequential layout, 8-byte packing and fixed-length array
 * attributes give the struct a set shape when it is marshaled.
 */
using System;
using System.Runtime.InteropServices;

namespace iPCollector.DataStruct
{
    /// <summary>
    /// Sequential layout keeps the fields in declaration order when marshaled. Pack = 8 limits
    /// alignment padding to at most eight bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]

    public struct ADCPTEMPVEL
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8 )]
        public float[] SumVX;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public float[] SumVY;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public double[] SumV;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public double[] SumVd;

        /// <summary>
        /// There is one count per slot, matching the eight elements of each sum array.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8 )]
        public int[] SumNum;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public double[] Vsix;     

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public double[] Dsix;    

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public double[] Vdlx; 
       
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public double[] Vdly;     

        public double SumDepth;        // 深度累加和

        public double MeanDepth;       // 深度均值

        public int DepthPingCount;     // 深度测量次数

        public DateTime RTCTime;       // RTC时间

        public string Latitude;        // 纬度

        public string Longitude;       // 经度
    }
}
