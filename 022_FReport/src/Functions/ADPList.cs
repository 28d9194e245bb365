/*
 * Holds the program's shared store for parsed ADP data as public static fields of one class, with
 * no methods. Raw data is kept as lists of byte lists, one outer list per data section such as
 * beam speed, correlation, bottom track and the fixed and variable leaders. Decoded values sit in
 * typed lists, one per quantity and, for bottom track, one per beam 1 to 4, beside single scalar
 * fields for frame header and temperature values. Each list is created once when the type is
 * initialized and is not cleared or replaced in this class, so all readers and writers share the
 * same instances.
 */
using System;
using System.Collections.Generic;

namespace FReport.Functions
{
    /// <summary>
    /// Instances carry no state because every member is static, so data is reached through the type
    /// name and lasts for the life of the process.
    /// </summary>
    class ADPList
    {
        /// <summary>
        /// Each element is one inner list of bytes; the outer list grows by one per entry added and
        /// keeps everything added until a caller removes it.
        /// </summary>
        public static List<List<byte>> FrameByteList = new List<List<byte>>();
        /// <summary>
        /// Same layout as the list above: which section these bytes belong to is told only by which
        /// list holds them.
        /// </summary>
        public static List<List<byte>> BeamSpeedList = new List<List<byte>>();
        public static List<List<byte>> ENUSpeedList = new List<List<byte>>();
        public static List<List<byte>> CorrelationList = new List<List<byte>>();
        public static List<List<byte>> EchoStrongList = new List<List<byte>>();
        public static List<List<byte>> GoodDataList = new List<List<byte>>();
        public static List<List<byte>> EchoStrongFiveList = new List<List<byte>>();
        public static List<List<byte>> BottomTrackList = new List<List<byte>>();
        /// <summary>
        /// Fixed and variable leader bytes get their own outer lists, kept apart from the
        /// per-section data lists.
        /// </summary>
        public static List<List<byte>> FixedLeaderList = new List<List<byte>>();
        public static List<List<byte>> VariableLeaderList = new List<List<byte>>();

        #region [数据解析相关变量]

        //数据帧ID
        public static int WA;
        //电文长度
        public static int WB;
        //电文类型
        public static int WC;
        //消息代码
        public static int WD;
        //数据提取标志
        public static int WE;
        //姿态
        public static float WF;
        //陀螺
        public static float WG;
        //采集器的温度
        public static float WH;

        //六个温度
        //1
        public static float WN;
        //2
        public static float WP;
        //3
        public static int WQ;
        //4
        public static float WS;
        //5
        public static int WT;
        //6
        public static float WV;

        //数据/计算结果标记
        public static List<float> DFList = new List<float>();
        //声学多普勒流剖面仪ADP各单元测量正确个数
        public static List<Int32> DataArrayCountList = new List<Int32>();
        //时间
        public static List<double> RTCTimeSecondsList = new List<double>();
        //方向(载体方向)
        public static List<float> HeadingList = new List<float>();
        //纵倾(横摇)
        public static List<float> PitchList = new List<float>();
        //横倾(纵摇)
        public static List<float> RollList = new List<float>();
        //压力
        public static List<float> PressureList = new List<float>();
        //温度
        public static List<float> TemperatureList = new List<float>();

        //底跟踪距离1-4
        public static List<float> BottomTrackBeam1DepthList = new List<float>();
        /// <summary>
        /// Beams 2 to 4 each have a separate list rather than an indexed collection, so code that
        /// covers all four beams must name each list in turn.
        /// </summary>
        public static List<float> BottomTrackBeam2DepthList = new List<float>();
        public static List<float> BottomTrackBeam3DepthList = new List<float>();
        public static List<float> BottomTrackBeam4DepthList = new List<float>();
        //底跟踪波速1-4
        public static List<float> BottomTrackBeam1SpeedList = new List<float>();
        public static List<float> BottomTrackBeam2SpeedList = new List<float>();
        public static List<float> BottomTrackBeam3SpeedList = new List<float>();
        public static List<float> BottomTrackBeam4SpeedList = new List<float>();
        //底跟踪回波幅度1-4
        public static List<float> BottomTrackBeam1EchoIntensityList = new List<float>();
        public static List<float> BottomTrackBeam2EchoIntensityList = new List<float>();
        public static List<float> BottomTrackBeam3EchoIntensityList = new List<float>();
        public static List<float> BottomTrackBeam4EchoIntensityList = new List<float>();
        //底跟踪地速(东北天系)东北天和倾角
        public static List<float> BottomTrackEastSpeedList = new List<float>();
        /// <summary>
        /// The error speed list sits with the east, north and up speeds as a fourth component.
        /// </summary>
        public static List<float> BottomTrackNorthSpeedList = new List<float>();
        public static List<float> BottomTrackUpSpeedList = new List<float>();
        public static List<float> BottomTrackErrorSpeedList = new List<float>();
        //底跟踪表征值1-4
        public static List<float> BottomTrackBeam1CorrelationList = new List<float>();
        /// <summary>
        /// Correlation values for beams 2 to 4, one list per beam as with the depths above.
        /// </summary>
        public static List<float> BottomTrackBeam2CorrelationList = new List<float>();
        public static List<float> BottomTrackBeam3CorrelationList = new List<float>();
        public static List<float> BottomTrackBeam4CorrelationList = new List<float>();
        //底跟踪有效值1-4
        public static List<float> BottomTrackBeam1GoodDataList = new List<float>();
        /// <summary>
        /// Good-data values for beams 2 to 4; as with every list here, items in different lists
        /// line up only if callers add to them in step.
        /// </summary>
        public static List<float> BottomTrackBeam2GoodDataList = new List<float>();
        public static List<float> BottomTrackBeam3GoodDataList = new List<float>();
        public static List<float> BottomTrackBeam4GoodDataList = new List<float>();

        //GPGGA定位系统(定位数据)
        public static List<GPGGA> GPGGAList = new List<GPGGA>();

        //卫星数
        public static List<int> SatellitesList = new List<int>();
        //VTG
        public static List<float[]> VTGList = new List<float[]>();

        //NMEA数据
        public static List<string> NMEAList = new List<string>();

        #endregion
    }
}
