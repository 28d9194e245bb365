/*
 * Smooths plain series and river-bed profile points with median filters, and replaces outliers
 * found by a local mean and standard deviation. ProcessRiverBottomData chains the two point
 * operations: it replaces spikes over a 5-point window first, then applies a 3-point median. The
 * point methods keep each X and change only Y, and every method returns as many values as it
 * receives.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ResourceLibrary.Common
{
    public static class DataSmoother
    {
        /// <summary>
        /// 使用中值滤波平滑数据。
        /// </summary>
        /// <param name="originalData">原始数据</param>
        /// <param name="windowSize">窗口大小</param>
        /// <returns>平滑后的数据</returns>
        public static List<double> SmoothWithMedianFilter(double[] originalData, int windowSize)
        {
            // 窗口大小必须是奇数
            if (windowSize % 2 == 0)
            {
                throw new ArgumentException("Window size must be an odd number.");
            }

            // 如果数据点小于窗口大小，直接返回原始数据
            if (originalData == null || originalData.Length < windowSize)
            {
                return originalData.ToList();
            }

            // Example with window 3 on [1, 9, 2, 8, 3]: half is 1, so the two end values are
            // copied. The medians of [1,9,2], [9,2,8] and [2,8,3] then give [1, 2, 8, 3, 3].
            double[] smoothedData = new double[originalData.Length];
            int halfWindowSize = windowSize / 2;

            // 处理边界：距离边界小于窗口大小一半的数据直接返回
            for (int i = 0; i < halfWindowSize; i++)
            {
                smoothedData[i] = originalData[i];
                smoothedData[originalData.Length - 1 - i] = originalData[originalData.Length - 1 - i];
            }

            // 滑动窗口计算中值
            for (int i = halfWindowSize; i < originalData.Length - halfWindowSize; i++)
            {
                // A fresh copy of each window is sorted, so the source array is never reordered. A
                // window size of 1 gives half 0, and each value is copied unchanged.
                double[] window = new double[windowSize];
                Array.Copy(originalData, i - halfWindowSize, window, 0, windowSize);
                Array.Sort(window); // 对窗口内数据排序
                smoothedData[i] = window[halfWindowSize]; // 取中间数据
            }

            return smoothedData.ToList();
        }

        /// <summary>  
        /// 使用中值滤波平滑河床数据。  
        /// </summary>  
        /// <param name="originalData">原始数据</param>  
        /// <param name="windowSize">窗口大小</param>  
        /// <returns>平滑后的数据</returns>  
        public static List<PointF> SmoothRiverBottomWithMedian(List<PointF> originalData, int windowSize)
        {
            // 如果数据点小于窗口大小，直接返回原始数据  
            if (originalData == null || originalData.Count < windowSize)
            {
                // Here the length check runs before the odd check, so a list shorter than the
                // window is copied even when the window size is even.
                return new List<PointF>(originalData);
            }

            // 窗口大小必须是奇数  
            if (windowSize % 2 == 0)
            {
                throw new ArgumentException("Window size must be an odd number.");
            }

            // Points are appended in order: left edge, middle, then right edge. This keeps each
            // output index matched to its input index.
            List<PointF> smoothedData = new List<PointF>();
            int halfWindowSize = windowSize / 2;

            // 处理边界：距离边界小于窗口大小一半的数据直接返回  
            for (int i = 0; i < halfWindowSize; i++)
            {
                smoothedData.Add(originalData[i]);
            }

            // 滑动窗口计算中值  
            for (int i = halfWindowSize; i < originalData.Count - halfWindowSize; i++)
            {
                List<float> windowY = new List<float>();
                for (int j = i - halfWindowSize; j <= i + halfWindowSize; j++)
                {
                    windowY.Add(originalData[j].Y);
                }

                windowY.Sort();
                // After sorting, index half is the middle of windowSize values. With window 3 and
                // Y values 4, 1, 7, the sorted list is 1, 4, 7 and the point gets Y 4.
                float medianY = windowY[halfWindowSize];

                // 保持x坐标不变，更新y坐标  
                PointF smoothedPoint = new PointF(originalData[i].X, medianY);
                smoothedData.Add(smoothedPoint);
            }

            // 处理右边界  
            for (int i = originalData.Count - halfWindowSize; i < originalData.Count; i++)
            {
                smoothedData.Add(originalData[i]);
            }

            return smoothedData;
        }

        /// <summary>  
        /// 剔除河床数据中的极端值，并进行平滑处理。  
        /// </summary>  
        /// <param name="originalData">原始数据</param>  
        /// <param name="sigmaThreshold">阈值，用于确定极端值的范围，默认为2.5倍标准差</param>  
        /// <param name="windowSize">窗口大小</param>  
        /// <returns>平滑后的数据</returns>  
        public static List<PointF> RemoveRiverBottomSpikes(List<PointF> originalData, double sigmaThreshold = 2.5, int windowSize = 5)
        {
            // 窗口大小必须是奇数  
            if (windowSize % 2 == 0)
            {
                throw new ArgumentException("Window size must be an odd number.");
            }

            List<PointF> cleanedData = new List<PointF>();
            int halfWindowSize = windowSize / 2;

            // Windows are clipped at the ends, so the first point uses only itself and the next
            // half points. The mean and spread always include the point being tested, and they are
            // read from the original list, not from points already replaced.
            for (int i = 0; i < originalData.Count; i++)
            {
                // 确定当前点的窗口范围  
                int start = Math.Max(0, i - halfWindowSize);
                int end = Math.Min(originalData.Count - 1, i + halfWindowSize);

                // 计算窗口内的平均值和标准差  
                List<float> windowY = new List<float>();
                for (int j = start; j <= end; j++)
                {
                    windowY.Add(originalData[j].Y);
                }
                double mean = windowY.Average();
                double stdDev = CalculateStandardDeviation(windowY, mean);

                // 确定上下阈值  
                double lowerBound = mean - sigmaThreshold * stdDev;
                double upperBound = mean + sigmaThreshold * stdDev;

                // 剔除极端值  
                float y = originalData[i].Y;
                // The bounds are inclusive. Example with Y values 1, 1, 10, 1, 1 and the defaults:
                // the middle point's window has mean 2.8 and standard deviation 3.6, so the bounds
                // are 2.8 ± 9, that is -6.2 to 11.8, and 10 is kept.
                if (y < lowerBound || y > upperBound)
                {
                    y = (float)mean; // 用窗口内的平均值替换极端值  
                }

                // 保持x坐标不变，更新y坐标  
                PointF cleanedPoint = new PointF(originalData[i].X, y);
                cleanedData.Add(cleanedPoint);
            }

            return cleanedData;
        }

        /// <summary>  
        /// 计算标准差。  
        /// </summary>  
        /// <param name="data">数据集</param>  
        /// <param name="mean">平均值</param>  
        /// <returns>标准差</returns>  
        private static double CalculateStandardDeviation(List<float> data, double mean)
        {
            // Computes the population standard deviation, dividing the squared differences by the
            // count, not the count minus one. The only caller always passes at least one value,
            // because each window includes the point itself.
            double sumOfSquaresOfDifferences = 0.0;
            foreach (float value in data)
            {
                sumOfSquaresOfDifferences += (value - mean) * (value - mean);
            }
            return Math.Sqrt(sumOfSquaresOfDifferences / data.Count);
        }

        /// <summary>  
        /// 综合处理河床数据，包括剔除极端值和平滑处理。  
        /// </summary>  
        /// <param name="originalData">原始数据</param>  
        /// <returns>处理后的数据</returns>  
        public static List<PointF> ProcessRiverBottomData(List<PointF> originalData)
        {
            // 第一步：剔除极端值  
            List<PointF> cleanedData = RemoveRiverBottomSpikes(originalData);

            // 第二步：使用中值滤波平滑数据  
            List<PointF> smoothedData = SmoothRiverBottomWithMedian(cleanedData, windowSize: 3);

            // The median step runs on the cleaned list, so its 3-point window sees the replaced
            // values rather than the originals.
            return smoothedData;
        }
    }
}
