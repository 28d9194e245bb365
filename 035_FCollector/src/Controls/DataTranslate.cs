/*
 * Static helpers that turn raw byte buffers into numeric arrays, cut float arrays laid out as four
 * equal consecutive blocks, replace marker strings in text tables with "NaN", and interpolate
 * between samples. The class holds no state and none of its methods call each other, so they can
 * be used in any order. Bad input is reported differently from method to method: some return null,
 * some return an empty or partial array, and some let the exception reach the caller, so check
 * which one applies before changing a call site.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace FCollector.Controls
{
    public static class DataTranslate
    {
        /// <summary>
        /// Both indices are inclusive, so StartIndex 2 and EndIndex 5 copy 4 bytes. A null source
        /// or an out-of-range index throws inside the try, so the message is printed and null is
        /// returned. EndIndex = StartIndex - 1 gives an empty array.
        /// </summary>
        public static byte[] splitByte(byte[] Sourse, int StartIndex, int EndIndex)
        {
            try
            {
                byte[] tmp = new byte[EndIndex - StartIndex + 1];
                Array.Copy(Sourse, StartIndex, tmp, 0, tmp.Length);
                return tmp;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Reads one float per 4 bytes in the host byte order and drops any 1 to 3 trailing bytes.
        /// A null array is caught and gives an empty result.
        /// </summary>
        public static float[] Bytes2Float(byte[] array)
        {
            List<float> floatList = new List<float>();
            try
            {
                for (int n = 0; n < array.Length / 4; n++)
                {
                    floatList.Add(BitConverter.ToSingle(array, n * 4));
                }
            }
            catch
            {
            }
            return floatList.ToArray();
        }

        /// <summary>
        /// Convert.ToSingle parses with the current culture. A string that cannot be parsed throws,
        /// because nothing here catches it.
        /// </summary>
        public static float[] stringToFloat(String[] array)
        {
            List<float> list = new List<float>();
            for (int n = 0; n < array.Length; n++)
            {
                list.Add(Convert.ToSingle(array[n]));
            }
            return list.ToArray();
        }

        /// <summary>
        /// Each 2-byte signed value is divided by 1000. For example, 1000 becomes 1.0 and -500
        /// becomes -0.5. Null returns null, but an odd length returns an empty array, so callers
        /// must handle both results.
        /// </summary>
        public static float[] byteToInt(byte[] arry)
        {
            List<float> list = new List<float>();
            float floatValue;
            if (arry == null)
            {
                return null;
            }
            else
            {
                if (arry.Length % 2 != 0)
                {
                    return list.ToArray();
                }
                else
                {
                    for (int n = 0; n < arry.Length / 2; n++)
                    {
                        floatValue = BitConverter.ToInt16(arry, n * 2) / 1000f;
                        list.Add(floatValue);
                    }
                    return list.ToArray();
                }
            }
        }

        /// <summary>
        /// Same checks as byteToInt, but each value is divided by 100, so 1000 becomes 10.0.
        /// </summary>
        public static float[] byteToInt1(byte[] arry)
        {
            List<float> list = new List<float>();
            float floatValue;
            if (arry == null)
            {
                return null;
            }
            else
            {
                if (arry.Length % 2 != 0)
                {
                    return list.ToArray();
                }
                else
                {
                    for (int n = 0; n < arry.Length / 2; n++)
                    {
                        floatValue = BitConverter.ToInt16(arry, n * 2) / 100f;
                        list.Add(floatValue);
                    }
                    return list.ToArray();
                }
            }
        }

        /// <summary>
        /// The values are not scaled, despite the local's name. A length that is not a multiple of
        /// 4 returns an empty array, and null returns null.
        /// </summary>
        public static int[] byteToInt32(byte[] arry)
        {
            List<int> list = new List<int>();
            if (arry == null)
            {
                return null;
            }
            else
            {
                if (arry.Length % 4 != 0)
                {
                    return list.ToArray();
                }
                else
                {
                    for (int n = 0; n < (arry.Length / 4); n++)
                    {
                        int floatValue = (BitConverter.ToInt32(arry, n * 4));
                        list.Add(floatValue);
                    }
                    return list.ToArray();
                }
            }
        }

        /// <summary>
        /// Keeps the raw 16-bit values as floats with no scaling. Here a null array is caught and
        /// gives an empty array instead of null.
        /// </summary>
        public static float[] byteToIntO(byte[] arry)
        {
            int n;
            List<float> list = new List<float>();
            try
            {
                if (arry.Length % 2 != 0)
                    return list.ToArray();
                for (n = 0; n < (arry.Length / 2); n++)
                {
                    list.Add(BitConverter.ToInt16(arry, n * 2));
                }
            }
            catch
            {
                return list.ToArray();
            }
            return list.ToArray();
        }

        /// <summary>
        /// Copies f.Length / 4 consecutive elements starting at flag. When the run passes the end,
        /// the exception is swallowed and the elements read so far are returned. With length 8:
        /// flag 6 gives f[6], f[7]; flag 7 gives only f[7].
        /// </summary>
        public static float[] partFloatArrayA(float[] f, int flag)
        {
            int n;
            int k;
            List<float> list = new List<float>();
            try
            {
                n = flag;
                k = 0;
                for (; k < f.Length / 4; n++)
                {
                    list.Add(f[n]);
                    k++;
                }
            }
            catch
            {
            }
            return list.ToArray();
        }

        /// <summary>
        /// Averages element n of each of the four blocks. With length 8 the interval is 2, so the
        /// result is (f0+f2+f4+f6)/4 and (f1+f3+f5+f7)/4. Elements past 4 * interval are ignored.
        /// </summary>
        public static float[] TakeAverage(float[] f)
        {
            List<float> list = new List<float>();
            int interval;
            int n;
            interval = f.Length / 4;
            for (n = 0; n < f.Length / 4; n++)
            {
                list.Add((f[n] + f[n + interval] + f[n + 2 * interval] + f[n + 3 * interval]) / 4);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Returns the first block, f.Length / 4 elements long.
        /// </summary>
        public static float[] GetGoodA(float[] f)
        {
            List<float> list = new List<float>();
            int n;
            for (n = 0; n < f.Length / 4; n++)
            {
                list.Add(f[n]);
            }
            return list.ToArray();
        }

        public static float[] GetGoodC(float[] f)
        {
            List<float> list = new List<float>();
            int n;
            // With length 8 the start is 3, so f[3]..f[7] are returned (5 elements). For a length
            // below 4 the start is -1, and reading f[-1] throws.
            n = 2 * (f.Length / 4) - 1;
            for (; n < f.Length; n++)
            {
                list.Add(f[n]);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Sorting boxed floats uses Single.CompareTo, which puts NaN below every number. An empty
        /// input throws when the last element is read. On a tie, Y2's maximum is returned.
        /// </summary>
        public static float GetMaxYArr(float[] Y1, float[] Y2)
        {
            ArrayList arrayList1 = new ArrayList(Y1);
            ArrayList arrayList2 = new ArrayList(Y2);
            //对弧线的速度进行排序，获取最大
            arrayList1.Sort();
            //对原始数据内差波速进行排序
            arrayList2.Sort();
            //判断排序后的最大值，取最大值
            if (((float)arrayList1[arrayList1.Count - 1]) > ((float)arrayList2[arrayList2.Count - 1]))
                return (float)arrayList1[arrayList1.Count - 1];
            else
                return (float)arrayList2[arrayList2.Count - 1];
        }

        /// <summary>
        /// The buffer is read as four records of cell + 1 Int16 values each, and the last value of
        /// each record is taken. With cell 3 the offsets are 6, 14, 22 and 30. flag 0 divides by
        /// 1000; any other flag keeps the raw value. A short buffer throws to the caller.
        /// </summary>
        public static float[] GetEarthData(byte[] tempbyte, int cell, int flag)
        {
            List<float> list = new List<float>();
            if (flag == 0)
            {
                for (int n = 0; n < 4; n++)
                {
                    list.Add(BitConverter.ToInt16(tempbyte, 2 * cell + n * 2 * (cell + 1)) / 1000f);
                }
            }
            else
            {
                for (int n = 0; n < 4; n++)
                {
                    list.Add(BitConverter.ToInt16(tempbyte, 2 * cell + n * 2 * (cell + 1)));
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Changes the caller's array in place and returns that same array.
        /// </summary>
        public static string[] ExceptionDeal(string[] arr)
        {
            int nn = 0, n, i;
            for (nn = 0; nn < arr.Length; nn++)
            {
                if (arr[nn] == "****")
                {
                    arr[nn] = "NaN";
                }
            }
            //定义内差波速部分数值为NaN，传输至表格
            if (arr.Length / 4 > 80)
            {
                // n * arr.Length / 4 is evaluated as (n * arr.Length) / 4. With length 400 (blocks
                // of 100), indices 81-99, 181-199, 281-299 and 381-399 become "NaN", so the first
                // 81 entries of each block are kept.
                for (n = 0; n < 4; n++)
                {
                    for (i = 81 + n * arr.Length / 4; i < arr.Length * (n + 1) / 4; i++)
                    {
                        arr[i] = "NaN";
                    }
                }
            }
            return arr;
        }

        /// <summary>
        /// Like ExceptionDeal, but a single "*" is also treated as missing. The block ranges are
        /// the same, because (n + 1) * arr.Length / 4 equals arr.Length * (n + 1) / 4.
        /// </summary>
        public static string[] ExceptionSpeedDeal(string[] arr)
        {
            int nn = 0, n, i;
            for (nn = 0; nn < arr.Length; nn++)
            {
                if (arr[nn] == "****" || arr[nn] == "*")
                {
                    arr[nn] = "NaN";
                }
            }
            //定义内差波速部分数值为NaN，传输至表格
            if (arr.Length / 4 > 80)
            {
                for (n = 0; n < 4; n++)
                {
                    for (i = 81 + n * arr.Length / 4; i < (n + 1) * arr.Length / 4; i++)
                    {
                        arr[i] = "NaN";
                    }
                }
            }
            return arr;
        }

        /// <summary>
        /// Treats "M" and "MR" as missing and applies the same per-block cutoff after index 80.
        /// </summary>
        public static string[] ExceptionDepthDeal(string[] arr)
        {
            int nn = 0, n, i;
            for (nn = 0; nn < arr.Length; nn++)
            {
                if (arr[nn] == "M" || arr[nn] == "MR")
                {
                    arr[nn] = "NaN";
                }
            }
            //定义内差波速部分数值为NaN，传输至表格
            if (arr.Length / 4 > 80)
            {
                for (n = 0; n < 4; n++)
                {
                    for (i = 81 + n * arr.Length / 4; i < arr.Length * (n + 1) / 4; i++)
                    {
                        arr[i] = "NaN";
                    }
                }
            }
            return arr;
        }

        /// <summary>
        /// Returns the index of the first element greater than var, together with the index before
        /// it. The pair brackets var only when fArr is ascending. If fArr[0] is already greater,
        /// the result is {-1, 0}. If var is not positive or no element exceeds it, the result is
        /// null.
        /// </summary>
        public static int[] GetNearestIndex(float[] fArr, float var)
        {
            int n;
            if (var > 0)
            {
                for (n = 0; n < fArr.Length; n++)
                {
                    if (var < fArr[n])
                    {
                        return new int[] { n - 1, n };
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Only the upper bound is checked: an index past the end gives NaN, but a negative index
        /// throws.
        /// </summary>
        public static float GetNearestElement(float[] fArr, int index)
        {
            if (index < fArr.Length)
            {
                return fArr[index];
            }
            return float.NaN;
        }

        public static float GetXSolution(float VX1, float VY1, float VX2, float VY2, float VY)
        {
            // Linear interpolation that finds the x where the line through (VX1,VY1) and (VX2,VY2)
            // reaches VY. Through (0,0) and (10,20), VY 5 gives 2.5. When VY1 equals VY2 the float
            // division gives infinity or NaN.
            return ((VY - VY1) * (VX2 - VX1) / (VY2 - VY1)) + VX1;
        }

        public static float GetAverage(float[] floatArr)
        {
            float sum;
            int n;
            sum = 0;
            for (n = 0; n < floatArr.Length; n++)
            {
                sum += floatArr[n];
            }
            // For an empty array this is 0/0, so the result is NaN; a null array throws.
            return sum / floatArr.Length;
        }
    }
}
