/*
 * Works out padded start and end values for two axes whose spans keep a given width-to-height
 * ratio. The two-argument GetInterval picks a round step from the decimal exponent returned by
 * TransTo10Count. GetMin and GetMax snap a bound outward to a multiple of that step. SetXYBeginEnd
 * uses them to pad one axis and size the other around its midpoint, while the params overload of
 * GetInterval can enlarge a step through the 1, 2, 5 sequence.
 */
using System;

namespace FCollector.Functions
{
    public static class IntervalTool
    {
        /// <summary>
        /// 传入xmin，xmax, ymin, ymax，以及radio长宽比，返回X、Y轴的起点和终点
        /// </summary> 
        public static float[] SetXYBeginEnd(float xmin, float xmax, float ymin, float ymax, float radio, params int[] flagAndWidth)
        {
            // Holds x start, x end, y start, y end in that order.
            float[] result = new float[4];

            float xDiff = xmax - xmin;
            float yDiff = ymax - ymin;
            float xInterval = GetInterval(xmin, xmax, 1);
            float yInterval = GetInterval(ymin, ymax, 1);
            // The negated comparison sends equal spans, and a NaN ratio when both spans are zero,
            // to the X-first branch.
            if (!(xDiff / yDiff < 1))//x轴较长
            {
                result[0] = (float)GetMin(xmin, xInterval) - xInterval;//x轴的最小值
                result[1] = (float)GetMax(xmax, xInterval) + xInterval;
                float width = result[1] - result[0];
                float height = width / radio;
                // If the height derived from the ratio already covers the Y data, Y is centred on
                // its midpoint; otherwise Y is padded and X is resized from it, so the data stays
                // inside both ranges.
                if (height > yDiff)
                {
                    result[2] = (ymin + ymax) / 2 - height / 2;
                    result[3] = (ymin + ymax) / 2 + height / 2;
                }
                else
                {
                    // Padding adds one step beyond each snapped bound, e.g. ymin 3.7, ymax 12.4
                    // with step 1 gives 2 to 14.
                    result[2] = (float)GetMin(ymin, yInterval) - yInterval;//y轴的最小值
                    result[3] = (float)GetMax(ymax, yInterval) + yInterval;
                    height = result[3] - result[2];
                    width = height * radio;
                    result[0] = (xmax + xmin) / 2 - width / 2;
                    result[1] = (xmax + xmin) / 2 + width / 2;
                }
            }
            else//纵轴较长
            {
                result[2] = (float)GetMin(ymin, yInterval) - yInterval;//y轴的最小值
                result[3] = (float)GetMax(ymax, yInterval) + yInterval;
                float height = result[3] - result[2];
                float width = height * radio;
                if (width > xDiff)
                {
                    result[0] = (xmax + xmin) / 2 - width / 2;
                    result[1] = (xmax + xmin) / 2 + width / 2;
                }
                else
                {
                    result[0] = (float)GetMin(xmin, xInterval) - xInterval;//x轴的最小值
                    result[1] = (float)GetMax(xmax, xInterval) + xInterval;
                    width = result[1] - result[0];
                    height = width / radio;
                    result[2] = (ymin + ymax) / 2 - height / 2;
                    result[3] = (ymin + ymax) / 2 + height / 2;
                }
            }
            return result;
        }

        /// <summary>
        /// Rounds down to a multiple of interval, e.g. 23 with step 5 gives 20 and -3 gives -5.
        /// </summary>
        private static double GetMin(float min, float interval)
        {
            return Math.Floor(min / interval) * interval;
        }
        /// <summary>
        /// Rounds up to a multiple of interval, e.g. 23 with step 5 gives 25.
        /// </summary>
        public static double GetMax(float max, float interval)
        {
            return Math.Ceiling(max / interval) * interval;
        }

        public static float GetInterval(float min, float max, params int[] flagAndWidth)
        {
            // A span of 8.7 is treated as 9; flagAndWidth needs at least one element because index
            // 0 is read.
            float Z = (float)Math.Ceiling(max - min);//展开到整数的范围
            Int32 flag = flagAndWidth[0];
            float interval = GetInterval(Z, flag);
            // A third element N is needed before the step is enlarged.
            if (flagAndWidth.Length <= 2)
            {
                return interval;
            }
            Int32 Y = TransTo10Count(interval); //得到interval的10进制长度
            int N = flagAndWidth[2];
            Int32 width = flagAndWidth[1];
            // Example: Z 37, flag 1 gives base step 5; with width 200 and N 10 the loop goes 5,
            // 10, 20, 50 and stops once the step reaches Z.
            if (width < N * interval / Z)
            {
                return interval;
            }
            while (width >= N * interval / Z && interval < Z)
            {
                //取得间距的首位数字，按1,2,5的顺序放大
                Int32 head = (int)(interval / Math.Pow(10, Y));
                switch (head)
                {
                    case 1:
                        interval = (float)(Math.Pow(10, Y) * 2);
                        break;
                    case 2:
                        interval = (float)(Math.Pow(10, Y) * 5);
                        break;
                    case 5:
                        Y++;
                        interval = (float)Math.Pow(10, Y);
                        break;
                    default:
                        return interval;
                }
            }
            return interval;
        }
        /// <summary>
        /// 转换为十进制数，代表小数点向右移动位数（正数）或者向左移动位数（负数）
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static Int32 TransTo10Count(float val)
        {
            // Counts the scalings by ten that bring val into [1, 10): 0.03 gives -2, 250 gives 2.
            Int32 result = 0;
            if (val < 1)
            {
                while (val < 1)
                {
                    val *= 10;
                    result++;
                }
                return -result;
            }
            else if (val >= 10)
            {
                while (val >= 10)
                {
                    val /= 10;
                    result++;
                }
                return result;
            }
            else
            {
                return result;
            }

        }
        /// <summary>
        /// 获取左右变化区间，flag=1为粗分，其他值为细分
        /// </summary>
        /// <param name="difference"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public static float GetInterval(float difference, Int32 flag)
        {
            // Coarse mode uses a step of 1 for any span up to 10.
            if (flag == 1 && difference <= 10)
            {
                return 1;
            }
            if (difference < 0.00001)//值极小
            {
                return 0.00001f;
            }
            float i = TransTo10Count(difference);
            // baseLine becomes the mantissa rounded up to one decimal, e.g. 37 gives i 1 and 3.7.
            double baseLine = difference * Math.Pow(10, -i);
            baseLine *= 10;
            baseLine = (float)Math.Ceiling(baseLine);
            baseLine /= 10;

            // Mantissas between 1 and 2 get 0.2 times the power of ten, except exactly 1.5, which
            // gets 0.5.
            if (baseLine < 2 && baseLine > 1)
            {
                if (baseLine == 1.5)
                {
                    return (float)(Math.Pow(10, i) * 0.5);
                }
                return (float)(Math.Pow(10, i) * 0.2f);
            }

            // Otherwise the mantissa's ceiling picks the step: 1 gives 0.1, 2 to 5 give 0.5, above
            // 5 give 1, times 10^i; 3.7 with i 1 gives 5.
            Int32 ceilBase = (int)Math.Ceiling(baseLine);
            if (ceilBase == 1)
            {
                return (float)(Math.Pow(10, i) * 0.1);
            }
            else if (ceilBase <= 5)
            {
                return (float)(Math.Pow(10, i) * 0.5);
            }
            return (float)(Math.Pow(10, i) * 1);
        }
    }
}
