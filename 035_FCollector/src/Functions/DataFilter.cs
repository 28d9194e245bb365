/*
 * Thins a chart series by dropping points that would land within a few pixels of their block's
 * first point on the chart's first chart area. The first point of each fixed-size block is always
 * kept. The X and Y methods run the same selection and each returns one coordinate, so their
 * outputs pair up by index only when both get the same arrays and the axis scale is unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;

namespace FCollector.Functions
{
    /// <summary>
    /// 数据过滤
    /// </summary>
    public static class DataFilter
    {
        // 最小显示像素，判断对比的点与点之间的差值，如果差值＜10，则去掉该点
        private static int PxielValue;
        // 每隔多少个点对比一次
        private static int IntervalPoint;

        /// <summary>
        /// Sets a threshold of ten pixels and blocks of twenty points. Both methods read these
        /// values, so changing them shifts the X and Y results together.
        /// </summary>
        static DataFilter()
        {
            PxielValue = 10;
            IntervalPoint = 20;
        }

        /// <summary>
        /// x轴数据
        /// </summary>
        /// <param name="VX"></param>
        /// <param name="VY"></param>
        /// <param name="chart"></param>
        /// <returns></returns>
        public static int[] TransToIdentifyDataX(int[] VX, Int16[] VY, Chart chart)
        {
            List<int> identifyList;

            // Empty input returns null here but an empty array in TransToIdentifyDataY, so callers
            // must handle both.
            if (VX.Length == 0 || VY.Length == 0)
            {
                return null;
            }

            double today, Ynext;

            int i, j;

            identifyList = new List<int>();

            // Only the shorter array's length counts. With 45 points, blocks start at 0, 20 and
            // 40, and the last block checks indices 41 to 44 before the length test breaks out.
            for (i = 0; i < Math.Min(VX.Length, VY.Length); i += IntervalPoint)
            {
                today = VX[i];
                Ynext = VY[i];
                identifyList.Add(VX[i]);

                for (j = 1; j < IntervalPoint; j++)
                {
                    if (i + j >= Math.Min(VX.Length, VY.Length))
                    {
                        break;
                    }

                    // Distance is measured from the block's first point, not from the last kept
                    // point. With that point at pixels (100, 200), a point at (105, 215) is kept
                    // because 15 > 10, while one at (108, 205) is dropped.
                    if (Math.Abs(chart.ChartAreas[0].AxisX.ValueToPixelPosition(VX[i + j]) -
                        chart.ChartAreas[0].AxisX.ValueToPixelPosition(today)) > PxielValue ||
                        Math.Abs(chart.ChartAreas[0].AxisY.ValueToPixelPosition(VY[i + j]) -
                        chart.ChartAreas[0].AxisY.ValueToPixelPosition(Ynext)) > PxielValue)
                    {
                        identifyList.Add(VX[i + j]);
                    }
                }
            }


            return identifyList.ToArray();
        }


        /// <summary>
        /// y轴数据
        /// </summary>
        /// <param name="VX"></param>
        /// <param name="VY"></param>
        /// <param name="chart"></param>
        /// <returns></returns>
        public static Int16[] TransToIdentifyDataY(int[] VX, Int16[] VY, Chart chart)
        {
            List<Int16> identifyList;


            double today, Ynext;

            int i, j;

            identifyList = new List<Int16>();

            if (VX.Length == 0 || VY.Length == 0)
            {
                return identifyList.ToArray();
            }

            for (i = 0; i < Math.Min(VX.Length, VY.Length); i += IntervalPoint)
            {
                today = VX[i];
                Ynext = VY[i];
                identifyList.Add(VY[i]);

                for (j = 1; j < IntervalPoint; j++)
                {
                    if (i + j >= Math.Min(VX.Length, VY.Length))
                    {
                        break;
                    }

                    if (Math.Abs(chart.ChartAreas[0].AxisX.ValueToPixelPosition(VX[i + j]) -
                        chart.ChartAreas[0].AxisX.ValueToPixelPosition(today)) > PxielValue ||
                        Math.Abs(chart.ChartAreas[0].AxisY.ValueToPixelPosition(VY[i + j]) -
                        chart.ChartAreas[0].AxisY.ValueToPixelPosition(Ynext)) > PxielValue)
                    {
                        identifyList.Add(VY[i + j]);
                    }
                }
            }


            return identifyList.ToArray();
        }
    }
}
