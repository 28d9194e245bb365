/*
 * Turns repeated measurement passes into summary statistics by reading the per-pass lists in
 * MEAResultList, each entry a float array of at least four columns, and writing means, standard
 * deviations and relative errors into the static arrays of FlowSum. GetMeaSummary runs the three
 * stages in a fixed order: means first, then standard deviations, which are taken around those
 * means, then errors, which divide each deviation by its mean. Both averaging and spread skip any
 * value equal to -32.768, -32768 or -327.68. DataClear empties the pass lists and resets the mean
 * arrays before a new set of passes is collected.
 */
using System;
using System.Collections.Generic;

namespace FCollector.Functions
{
/// <summary>
/// Holds no state of its own: every input comes from MEAResultList and every result goes to static
/// FlowSum fields, so each instance works on the same shared data.
/// </summary>
public class CalSummary
{
/// <summary>
/// The order matters: GetStandardDeviation reads the Mean arrays that GetMean writes, and GetError
/// reads both, so calling them in another order would use stale or zero means.
/// </summary>
public void GetMeaSummary()
{
    GetMean();
    GetStandardDeviation();
    GetError();
}

/// <summary>
/// Empties every per-pass list, including ones this class does not read, such as the file-name and
/// start-time lists.
/// </summary>
public void DataClear()
{
    MEAResultList.MeanWaterList.Clear();
    MEAResultList.WaterDireList.Clear();
    MEAResultList.QPerAList.Clear();
    MEAResultList.SperWList.Clear();
    MEAResultList.TotalFlowList.Clear();
    MEAResultList.TotalAreaList.Clear();
    MEAResultList.RiverWideList.Clear();
    MEAResultList.TrackLengthList.Clear();
    MEAResultList.BoatDireList.Clear();
    MEAResultList.LineLengthList.Clear();
    MEAResultList.MeanBoatList.Clear();
    MEAResultList.StartEdgeList.Clear();
    MEAResultList.MaxDepthList.Clear();
    MEAResultList.MaxWaterList.Clear();
    MEAResultList.OneTimeMeanDepthList.Clear();
    MEAResultList.SinglePingList.Clear();
    MEAResultList.FileNameList.Clear();
    MEAResultList.StartTimeList.Clear();
    // New zero arrays are assigned rather than cleared in place, so any code still holding a
    // previous array keeps its old values. The Std and Error arrays are not reset here; the next
    // GetMeaSummary overwrites all four columns of each.
    FlowSum.MeanWaterDirection = new float[4];
    FlowSum.MeanWater = new float[4];
    FlowSum.MeanWide = new float[4];
    FlowSum.MeanBoat = new float[4];
    FlowSum.MeanArea = new float[4];
    FlowSum.MeanBoatDirection = new float[4];
    FlowSum.MeanFlow = new float[4];
    FlowSum.MeanDepth = new float[4];
    FlowSum.MeanMaxDepth = new float[4];
    FlowSum.MeanMaxWater = new float[4];
    FlowSum.MeanTrackLength = new float[4];
    FlowSum.MeanLineLength = new float[4];
    FlowSum.MeanSPerW = new float[4];
    FlowSum.MeanQPerA = new float[4];
}

/// <summary>
/// 计算平均值、最大值
/// </summary>
private void GetMean()
{
    FlowSum.MeanFlow = CalMeanValue(MEAResultList.TotalFlowList);
    FlowSum.MeanArea = CalMeanValue(MEAResultList.TotalAreaList);
    FlowSum.MeanWide = CalMeanValue(MEAResultList.RiverWideList);
    FlowSum.MeanTrackLength = CalMeanValue(MEAResultList.TrackLengthList);
    FlowSum.MeanBoatDirection = CalMeanValue(MEAResultList.BoatDireList);
    FlowSum.MeanLineLength = CalMeanValue(MEAResultList.LineLengthList);
    FlowSum.MeanBoat = CalMeanValue(MEAResultList.MeanBoatList);
    FlowSum.MeanWater = CalMeanValue(MEAResultList.MeanWaterList);
    FlowSum.MeanWaterDirection = CalMeanValue(MEAResultList.WaterDireList);
    FlowSum.MeanDepth = CalMeanValue(MEAResultList.OneTimeMeanDepthList);
    FlowSum.MeanMaxDepth = CalMeanValue(MEAResultList.MaxDepthList);
    FlowSum.MeanMaxWater = CalMeanValue(MEAResultList.MaxWaterList);
    // MeanQPerA and MeanSPerW are ratios of the means, not means of per-pass ratios. For example,
    // mean flow 100 and mean area 50 give 2, and with mean width 25, area over width is also 2. A
    // zero denominator stores 0.
    for (int i = 0; i < 4; i++)
    {
        FlowSum.MeanQPerA[i] = FlowSum.MeanArea[i] == 0 ? 0 : FlowSum.MeanFlow[i] / FlowSum.MeanArea[i];
        FlowSum.MeanSPerW[i] = FlowSum.MeanWide[i] == 0 ? 0 : FlowSum.MeanArea[i] / FlowSum.MeanWide[i];
    }
}

/// <summary>
/// 计算标准差
/// </summary>
private void GetStandardDeviation()
{
    FlowSum.StdFlow = CalStandardDeviation(MEAResultList.TotalFlowList, FlowSum.MeanFlow);
    FlowSum.StdArea = CalStandardDeviation(MEAResultList.TotalAreaList, FlowSum.MeanArea);
    FlowSum.StdWide = CalStandardDeviation(MEAResultList.RiverWideList, FlowSum.MeanWide);
    FlowSum.SMaxWater = CalStandardDeviation(MEAResultList.MaxWaterList, FlowSum.MeanMaxWater);
    FlowSum.StdTrackLength = CalStandardDeviation(MEAResultList.TrackLengthList, FlowSum.MeanTrackLength);
    FlowSum.SWaterDir = CalStandardDeviation(MEAResultList.WaterDireList, FlowSum.MeanWaterDirection);
    FlowSum.StdLineLength = CalStandardDeviation(MEAResultList.LineLengthList, FlowSum.MeanLineLength);
    FlowSum.StdBoat = CalStandardDeviation(MEAResultList.MeanBoatList, FlowSum.MeanBoat);
    FlowSum.SBoatDir = CalStandardDeviation(MEAResultList.BoatDireList, FlowSum.MeanBoatDirection);
    FlowSum.StdMeanDepth = CalStandardDeviation(MEAResultList.OneTimeMeanDepthList, FlowSum.MeanDepth);
    FlowSum.StdMaxDepth = CalStandardDeviation(MEAResultList.MaxDepthList, FlowSum.MeanMaxDepth);
    FlowSum.StdWater = CalStandardDeviation(MEAResultList.MeanWaterList, FlowSum.MeanWater);
    // Each array in the ratio lists is cast element by element to float into new lists, so the
    // float-based helpers below can take them.
    List<float[]> qPerA = MEAResultList.QPerAList.ConvertAll(t => Array.ConvertAll(t, v => (float)v));
    List<float[]> sPerW = MEAResultList.SperWList.ConvertAll(t => Array.ConvertAll(t, v => (float)v));
    // The mean of the ratios computed here serves only as the centre for the spread and is not
    // stored anywhere.
    float[] stdQPerA = CalStandardDeviation(qPerA, CalMeanValue(qPerA));
    float[] stdSPerW = CalStandardDeviation(sPerW, CalMeanValue(sPerW));
    for (int i = 0; i < 4; i++)
    {
        // These spreads are taken over the ratio of each pass, around the mean of those ratios.
        // GetError divides them by MeanQPerA and MeanSPerW.
        FlowSum.StdQperArea[i] = stdQPerA[i];
        FlowSum.StdSperW[i] = stdSPerW[i];
    }
}

/// <summary>
/// 求百分比误差
/// </summary>
private void GetError()
{
    // Each error is the standard deviation divided by its mean, stored as a fraction, not scaled
    // by 100. For example, std 0.5 and mean 10 give 0.05. A zero mean stores 0 instead of
    // dividing.
    for (int i = 0; i < 4; i++)
    {
        FlowSum.FlowError[i] = FlowSum.MeanFlow[i] == 0 ? 0 : FlowSum.StdFlow[i] / FlowSum.MeanFlow[i];
        FlowSum.AreaError[i] = FlowSum.MeanArea[i] == 0 ? 0 : FlowSum.StdArea[i] / FlowSum.MeanArea[i];
        FlowSum.QperAreaError[i] = FlowSum.MeanQPerA[i] == 0 ? 0 : FlowSum.StdQperArea[i] / FlowSum.MeanQPerA[i];
        FlowSum.WaterError[i] = FlowSum.MeanWater[i] == 0 ? 0 : FlowSum.StdWater[i] / FlowSum.MeanWater[i];
        FlowSum.WaterDirError[i] = FlowSum.MeanWaterDirection[i] == 0 ? 0 : FlowSum.SWaterDir[i] / FlowSum.MeanWaterDirection[i];
        FlowSum.MaxWaterError[i] = FlowSum.MeanMaxWater[i] == 0 ? 0 : FlowSum.SMaxWater[i] / FlowSum.MeanMaxWater[i];
        FlowSum.BoatError[i] = FlowSum.MeanBoat[i] == 0 ? 0 : FlowSum.StdBoat[i] / FlowSum.MeanBoat[i];
        FlowSum.BoatDirError[i] = FlowSum.MeanBoatDirection[i] == 0 ? 0 : FlowSum.SBoatDir[i] / FlowSum.MeanBoatDirection[i];
        FlowSum.DepthError[i] = FlowSum.MeanDepth[i] == 0 ? 0 : FlowSum.StdMeanDepth[i] / FlowSum.MeanDepth[i];
        FlowSum.MaxDepthError[i] = FlowSum.MeanMaxDepth[i] == 0 ? 0 : FlowSum.StdMaxDepth[i] / FlowSum.MeanMaxDepth[i];
        FlowSum.WideError[i] = FlowSum.MeanWide[i] == 0 ? 0 : FlowSum.StdWide[i] / FlowSum.MeanWide[i];
        FlowSum.TrackLengthError[i] = FlowSum.MeanTrackLength[i] == 0 ? 0 : FlowSum.StdTrackLength[i] / FlowSum.MeanTrackLength[i];
        FlowSum.LineLengthError[i] = FlowSum.MeanLineLength[i] == 0 ? 0 : FlowSum.StdLineLength[i] / FlowSum.MeanLineLength[i];
        FlowSum.SperWError[i] = FlowSum.MeanSPerW[i] == 0 ? 0 : FlowSum.StdSperW[i] / FlowSum.MeanSPerW[i];
    }
}

/// <summary>
/// 计算标准差
/// </summary>
/// <param name="arr">数组</param>
/// <param name="average">平均值</param>
/// <returns></returns>
private float[] CalStandardDeviation(List<float[]> arr, float[] average)
{
    // Columns where no value survives the filter stay 0, so an empty list yields four zeros.
    float[] Results = new float[4];
    for (int i = 0; i < 4; i++)
    {
        double sum = 0;
        float allnum = 0;
        for (int j = 0; j < arr.Count; j++)
        {
            // The same three excluded values as in CalMeanValue, so the spread is taken over
            // exactly the values that formed the mean passed in.
            if (arr[j][i] != -32.768f && arr[j][i] != -32768f && arr[j][i] != -327.68f)
            {
                // The sum is kept in double; the root is divided by the count n, not n minus 1.
                // For example, the values 2 and 4 with mean 3 give squares 1 and 1, sum 2, 2/2 =
                // 1, root 1.
                sum += Math.Pow(arr[j][i] - average[i], 2);
                allnum++;
            }
            
        }

        // With no counted values the column keeps its default 0 instead of dividing by zero.
        if (allnum != 0)
            Results[i] = (float)Math.Sqrt(sum / allnum);
    }
    return Results;
}

/// <summary>
/// 计算平均值
/// </summary>
/// <param name="arr">数组</param>
/// <returns></returns>
private float[] CalMeanValue(List<float[]> arr)
{
    // Each array in the list must have at least four elements, otherwise indexing column 3 throws.
    float sum;
    float allnum;

    float[] Results = new float[4];
    for (int k = 0; k < 4; k++)
    {
        sum = 0;
        allnum = 0;
        for (int i = 0; i < arr.Count; i++)
        {
            // Matches on exact float equality, so only values identical to these constants are
            // dropped. For example, a column 1, -32768, 3 sums to 4 over a count of 2, giving 2.
            if (arr[i][k] != -32.768f && arr[i][k] != -32768f && arr[i][k] != -327.68f)
            {
                sum += arr[i][k];
                allnum++;
            }
        }

        // A column whose values were all excluded, or an empty list, gives 0, which later makes
        // GetError store 0 for that column.
        if (allnum != 0)
            Results[k] = sum / allnum;
    }
    return Results;
}
}

/// <summary>
/// A struct that has only static fields, so its data is one shared copy for the whole program and
/// no instance is ever needed. Every array has length four, indexed by the same column as the pass
/// arrays, and CalSummary fills them.
/// </summary>
public struct FlowSum
{
    /// <summary>
    /// 流量平均值
    /// </summary>
    public static float[] MeanFlow = new float[4];

    /// <summary>
    /// 面积平均值
    /// </summary>
    public static float[] MeanArea = new float[4];

    /// <summary>
    ///  流量/面积
    /// </summary>
    public static float[] MeanQPerA = new float[4];
    /// <summary>
    /// 流速平均值
    /// </summary>
    public static float[] MeanWater = new float[4];
    /// <summary>
    /// 流速角度平均值
    /// </summary>
    public static float[] MeanWaterDirection = new float[4];
    /// <summary>
    /// 表面最大流速
    /// </summary>
    public static float[] MeanMaxWater = new float[4];
    /// <summary>
    /// 船速平均值
    /// </summary>
    public static float[] MeanBoat = new float[4];
    /// <summary>
    /// 运动方向平均值
    /// </summary>
    public static float[] MeanBoatDirection = new float[4];
    /// <summary>
    /// 面积/宽度平均值
    /// </summary>
    public static float[] MeanSPerW = new float[4];
    /// <summary>
    /// 水深平均值
    /// </summary>
    public static float[] MeanDepth = new float[4];
    /// <summary>
    /// 最大水深平均值
    /// </summary>
    public static float[] MeanMaxDepth = new float[4];
    /// <summary>
    /// 宽度平均值
    /// </summary>
    public static float[] MeanWide = new float[4];
    /// <summary>
    /// 航迹长
    /// </summary>
    public static float[] MeanTrackLength = new float[4];
    /// <summary>
    /// 航线长
    /// </summary>
    public static float[] MeanLineLength = new float[4];

    #region 误差分析
    /// <summary>
    /// 流量标准差
    /// </summary>
    public static float[] StdFlow = new float[4];
    /// <summary>
    /// 断面面积标准差
    /// </summary>
    public static float[] StdArea = new float[4];
    /// <summary>
    /// 流速面积系数标准差
    /// </summary>
    public static float[] StdQperArea = new float[4];
    /// <summary>
    /// 表面流速标准差
    /// </summary>
    public static float[] StdWater = new float[4];
    /// <summary>
    /// 流速方向标准差
    /// </summary>
    public static float[] SWaterDir = new float[4];
    /// <summary>
    /// 最大流速标准差
    /// </summary>
    public static float[] SMaxWater = new float[4];
    /// <summary>
    /// 船速标准差
    /// </summary>
    public static float[] StdBoat = new float[4];
    /// <summary>
    /// 船速方向标准差
    /// </summary>
    public static float[] SBoatDir = new float[4];
    /// <summary>
    /// 面积宽度系数标准差
    /// </summary>
    public static float[] StdSperW = new float[4];
    /// <summary>
    /// 水深标准差
    /// </summary>
    public static float[] StdMeanDepth = new float[4];
    /// <summary>
    /// 最大水深标准差
    /// </summary>
    public static float[] StdMaxDepth = new float[4];
    /// <summary>
    /// 宽度标准差
    /// </summary>
    public static float[] StdWide = new float[4];
    /// <summary>
    /// 航迹长标准差
    /// </summary>
    public static float[] StdTrackLength = new float[4];
    /// <summary>
    /// 航线长标准差
    /// </summary>
    public static float[] StdLineLength = new float[4];

    /// <summary>
    /// 流量误差
    /// </summary>
    public static float[] FlowError = new float[4];
    /// <summary>
    /// 面积误差
    /// </summary>
    public static float[] AreaError = new float[4];
    /// <summary>
    /// 流速面积系数误差
    /// </summary>
    public static float[] QperAreaError = new float[4];
    /// <summary>
    /// 流速误差
    /// </summary>
    public static float[] WaterError = new float[4];
    /// <summary>
    /// 流速方向误差
    /// </summary>
    public static float[] WaterDirError = new float[4];
    /// <summary>
    /// 最大流速误差
    /// </summary>
    public static float[] MaxWaterError = new float[4];
    /// <summary>
    /// 船速误差
    /// </summary>
    public static float[] BoatError = new float[4];
    /// <summary>
    /// 船速方向误差
    /// </summary>
    public static float[] BoatDirError = new float[4];
    /// <summary>
    /// 面积宽度系数误差
    /// </summary>
    public static float[] SperWError = new float[4];
    /// <summary>
    /// 水深误差
    /// </summary>
    public static float[] DepthError = new float[4];
    /// <summary>
    /// 最大水深误差
    /// </summary>
    public static float[] MaxDepthError = new float[4];
    /// <summary>
    /// 宽度误差
    /// </summary>
    public static float[] WideError = new float[4];
    /// <summary>
    /// 航迹长误差
    /// </summary>
    public static float[] TrackLengthError = new float[4];
    /// <summary>
    /// 航线长误差
    /// </summary>
    public static float[] LineLengthError = new float[4];
    #endregion
}
}
