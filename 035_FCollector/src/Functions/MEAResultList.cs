/*
 * Holds process-wide result storage as public static lists that any code can read, append to or
 * replace; the class has no methods of its own. Every list starts empty when the class is first
 * used. Nothing here clears the lists, links their entries or keeps their lengths equal, so
 * callers decide how entries line up and when the lists are reset.
 */
using System.Collections.Generic;

namespace FCollector.Functions
{
    /// <summary>
    /// Being static, the class has a single copy of each list for the whole program, and nothing
    /// here guards concurrent access to these non-thread-safe List instances.
    /// </summary>
    public static class MEAResultList
    {
        /// <summary>
        /// The fields are not readonly, so a caller can replace a list with a new instance as well
        /// as change its contents.
        /// </summary>
        public static List<string> FileNameList = new List<string>();
        public static List<string> StartEdgeList = new List<string>();
        public static List<string> SinglePingList = new List<string>();
        public static List<string> WaterModeList = new List<string>();
        public static List<string> BottomModeList = new List<string>();
        public static List<string> WaterPingsList = new List<string>();
        public static List<string> BottomPingsList = new List<string>();


        public static List<string> CellSizeList = new List<string>();
        public static List<string> CellNumbersList = new List<string>();

        public static List<string> StartTimeList = new List<string>();
        public static List<string> EndTimeList = new List<string>();
        public static List<string> DurationList = new List<string>();
        public static List<string> PingNumsList = new List<string>();
        /// <summary>
        /// Unlike the text lists above, this list stores int values directly.
        /// </summary>
        public static List<int> BadPingList = new List<int>();

        /// <summary>
        /// Each entry is an array whose length this class does not fix, so readers must check an
        /// entry's length before indexing into it.
        /// </summary>
        public static List<float[]> TotalFlowList = new List<float[]>();
        public static List<float[]> TopFlowList = new List<float[]>();
        public static List<float[]> BottomFlowList = new List<float[]>();
        public static List<float[]> MeasureFlowList = new List<float[]>();
        public static List<float[]> LeftFlowList = new List<float[]>();
        public static List<float[]> RightFlowList = new List<float[]>();
        /// <summary>
        /// These two lists hold one float per entry, not an array like the neighbouring lists.
        /// </summary>
        public static List<float> LeftDistanceList = new List<float>();
        public static List<float> RightDistanceList = new List<float>();
        public static List<float[]> LeftDepthList = new List<float[]>();
        public static List<float[]> RightDepthList = new List<float[]>();
        public static List<float[]> RiverWideList = new List<float[]>();
        public static List<float[]> TotalAreaList = new List<float[]>();
        /// <summary>
        /// These two lists store double-precision arrays, unlike the float arrays around them.
        /// </summary>
        public static List<double[]> QPerAList = new List<double[]>();
        public static List<double[]> SperWList = new List<double[]>();
        public static List<float[]> MeanBoatList = new List<float[]>();
        public static List<float[]> BoatDireList = new List<float[]>();
        public static List<float[]> TrackLengthList = new List<float[]>();
        public static List<float[]> LineLengthList = new List<float[]>();
        public static List<float[]> MeanWaterList = new List<float[]>();
        public static List<float[]> WaterDireList = new List<float[]>();
        public static List<float[]> MaxWaterList = new List<float[]>();
        public static List<float[]> OneTimeMeanDepthList = new List<float[]>();
        public static List<float[]> MaxDepthList = new List<float[]>();

    }
}
