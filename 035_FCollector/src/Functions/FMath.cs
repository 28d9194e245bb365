/*
 * Static numeric, byte, string and image helpers. Two overloads of rdiExamine sum a byte range
 * into 16 bits, and only the array overload adds one when the global Newcrc setting converts to
 * true. IsValid screens out NaN, infinities, values at or beyond ±32768 and four exact sentinel
 * values. The averaging, standard-deviation and moving-average methods all drop values IsValid
 * rejects before doing any arithmetic. The remaining members are independent and share no state,
 * so they need no call order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;


using System.Runtime.CompilerServices;

namespace FCollector.Functions
{
    /// <summary>
    /// 數學函數
    /// </summary>
    public static partial class FMath
    {
        #region rdi - Run Check

        /// <summary>
        /// rdi - Run Check '檢查數值範圍'
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="Sset"></param>
        /// <param name="Eset"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static UInt16 rdiExamine(byte[] buffer, int Sset, int Eset)
        {
            // The sum is kept in 64 bits so no byte total can wrap before the final narrowing.
            UInt64 total = 0;
            UInt64 result = 0;
            // Any range that fails these checks leaves total at zero, so a bad range still yields
            // a result (0, or 1 when the flag is set) rather than an exception.
            if (buffer != null && buffer.Length != 0 && Sset < Eset && Eset <= buffer.Length)
            {
                for (int i = Sset; i < Eset; i++)
                    total += buffer[i];
            }
            // Convert.ToBoolean reads the setting on every call, so changing it at runtime changes
            // the next checksum; when it is true the sum is raised by one before narrowing.
            if (Convert.ToBoolean(FCollector.DataStruct.IFlowSys.IFowTask.extra.Newcrc))
                result = total + 1;
            else
                result = total;
            // The cast keeps only the low 16 bits, for example a byte total of 70000 returns 70000
            // - 65536 = 4464.
            return (UInt16)result;
        }
        /// <summary>
        /// rdi - Run Check '檢查數值範圍'
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="Sset"></param>
        /// <param name="Eset"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static UInt16 rdiExamine(List<byte> buffer, int Sset, int Eset)
        {
            // Unlike the array overload this one never reads the Newcrc setting, so the same bytes
            // can give a result one lower here.
            UInt64 total = 0;
            // These nested checks accept the same ranges as the array overload's single condition;
            // anything else returns zero.
            if (buffer != null && buffer.Count != 0)
            {
                if (Sset < Eset)
                {
                    if (Eset <= buffer.Count)
                    {
                        for (int i = Sset; i < Eset; i++)
                            total += buffer[i];
                    }
                }
            }
            // Narrowed to 16 bits exactly as in the array overload.
            return (UInt16)total;
        }

        #endregion

        //雙座標方位角度換算
        /// <summary>
        /// 角度轉換弧度
        /// </summary>
        /// <param name="angle"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float AngleToRadian(float angle)
        {
            // Computed in double, then narrowed to float, so 180 returns π rounded to float
            // precision.
            return (float)((angle * Math.PI) / 180);
        }

        /// <summary>
        /// 確認數值是否符合標準
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsValid(float value)
        {
            // Each sentinel is matched only by exact float equality, so a value such as 32.7681f
            // passes this check.
            if (value == 32.768f)
            {
                return false;
            }
            if (value == -32.768f)
            {
                return false;
            }
            if (value == 327.68f)
            {
                return false;
            }
            if (value == -327.68f)
            {
                return false;
            }
            if (float.IsNaN(value))
            {
                return false;
            }
            if (float.IsInfinity(value))
            {
                return false;
            }
            // Values of 32768 or more in magnitude are rejected, so 32767.9 is valid and 32768 is
            // not.
            if (value >= 32768)
            {
                return false;
            }
            if (value <= -32768)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 確認數值是否符合標準
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsValid(double value)
        {
            // These are double literals, so a float sentinel widened to double, such as
            // (double)32.768f, does not match them; callers holding doubles that came from floats
            // route through the float overload instead.
            if (value == 32.768)
            {
                return false;
            }
            if (value == -32.768)
            {
                return false;
            }
            if (value == 327.68)
            {
                return false;
            }
            if (value == -327.68)
            {
                return false;
            }
            if (double.IsNaN(value))
            {
                return false;
            }
            if (double.IsInfinity(value))
            {
                return false;
            }
            if (value >= 32768)
            {
                return false;
            }
            if (value <= -32768)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 經緯度計算
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BLtoString(double data)
        {
            string _result = string.Empty;
            double d, m, s;

            // Math.Floor rounds toward minus infinity, so -1.5 gives -2 degrees and 30 minutes
            // rather than -1.
            d = Math.Floor(data); //取位數
            // Minutes are the whole part of the fractional degree times 60; for 121.5 this gives
            // 30.
            m = Math.Floor((data - Math.Floor(data)) * 60);
            // Seconds are what remains after degrees and minutes, in seconds. For 121.5 this is
            // (121.5 - 121 - 0.5) * 3600 = 0, so the text is 121°30′0.000000″ with N6 following
            // the current culture.
            s = ((data - d - m / 60.0) * 3600);
            return d + "°" + m + "′" + s.ToString("N6") + "″";
        }

        /// <summary>
        /// 回傳資料平均
        /// </summary>
        /// <param name="arr"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetAverage(List<double> arr)
        {
            if (arr.Count > 0)
            {
                decimal sum = 0;
                //數量
                int cnt = 0;

                for (int i = 0; i < arr.Count; i++)
                {
                    // Each entry is narrowed to float so the float sentinels apply. This check
                    // must run before the decimal conversion because converting NaN or infinity to
                    // decimal throws OverflowException.
                    if (IsValid((float)arr[i]))
                    {
                        // Summing in decimal avoids accumulated rounding; values that pass IsValid
                        // are well inside decimal's range.
                        sum += (decimal)arr[i];
                        cnt++;
                    }
                }

                // When every entry is rejected the method returns 0, just as it does for an empty
                // list.
                if (cnt == 0)
                {
                    return 0;
                }

                // The decimal mean is narrowed to float before being returned as double, so the
                // result carries only float precision; for {1, 2, NaN} it is 1.5.
                float data = (float)(sum / cnt);

                return data;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 判斷資料
        /// </summary>
        /// <param name="data"></param>
        /// <param name="dataSet"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsErrorData(float data, float[] dataSet)
        {
            // A null or empty reference set returns false.
            if (dataSet != null && dataSet.Length != 0)
            {
                //平均數（Average，Arithmetic Mean）
                double avg = dataSet.Average();

                //標準差（Standard Deviation）
                double sd = Math.Sqrt(dataSet.Select(d => (d - avg) * (d - avg)).Average());

                //Z-Score 是一種過濾離群值（outlier）的一種方式
                //過濾掉異常數值（Z-score 大於 |2.2|）
                float z = (data - (float)avg) / (float)sd;
                // True means the value lies strictly within 2.2 population standard deviations of
                // the set's mean. For {1, 2, 3} the mean is 2 and sd is about 0.816, so 3 gives z
                // ≈ 1.22 (true) and 4 gives z ≈ 2.45 (false). If every element is equal, sd is 0,
                // z becomes NaN or infinity, and the result is false.
                if (z > -2.2 && z < 2.2)
                    return true;
                else
                    return false;
            }

            return false;
        }


        /// <summary>
        /// 回傳資料平均
        /// </summary>
        /// <param name="arr"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float GetAverage(float[] arr)
        {
            // The count is a float and the sum a double; both skip entries that IsValid rejects.
            float arrLen = 0;
            double arrSum = 0;

            for (int i = 0; i < arr.Length; i++)
            {
                if (IsValid(arr[i]))
                {
                    arrSum += arr[i];
                    arrLen++;
                }
            }

            if (arrLen > 0)
            {
                // The double sum is narrowed to float before division; for {2, 4, NaN} this
                // returns 3.
                return (float)(arrSum) / arrLen;
            }
            else
            {
                // Both an empty array and an array with no valid entries give 0.
                return 0f;
            }
        }

        /// <summary>
        /// 計算標準差
        /// </summary>
        /// <param name="arr"></param>
        /// <param name="average"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetStandardDeviation(List<double> arr, double average)
        {
            // This is the population form (divides by the count, not count - 1) around a mean
            // supplied by the caller, for example from GetAverage over the same list.
            double sd = 0;
            double len = 0;

            // (observation - avg) = deviations & squared
            for (int i = 0; i < arr.Count; i++)
            {
                // Entries are screened as floats, which matches how GetAverage(List<double>) picks
                // its entries.
                if (IsValid((float)arr[i]))
                {
                    sd += (Math.Pow((arr[i] - average), 2));
                    len++;
                }
            }
            // For {2, 4} with average 3 this is sqrt((1 + 1) / 2) = 1. With no valid entries it is
            // 0 / 0, which is NaN.
            return Math.Sqrt(sd / len);
        }
        /// <summary>
        /// 回傳陣列 (依照長度指定)
        /// </summary>
        /// <param name="mByte"></param>
        /// <param name="startIndex"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] SplitByteArray(byte[] mByte, int startIndex, int length)
        {
            // A range past the end or a null array raises an exception inside the loop, and the
            // catch turns it into an empty array. For {10, 20, 30, 40}, start 1 and length 2
            // return {20, 30}, while start 3 and length 2 return empty.
            try
            {
                List<byte> ListmByte = new List<byte>();

                // A length of zero or less runs no iterations and returns an empty array without
                // any exception.
                for (int i = startIndex; i < startIndex + length; i++)
                {
                    ListmByte.Add(mByte[i]);
                }

                return ListmByte.ToArray();
            }
            catch
            {
                return new byte[0] { };
            }


        }

        /// <summary>
        /// 查詢子字串出現的所有位置,回傳List
        /// </summary>
        /// <param name="str"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<int> AllIndexesOf(this string str, string value)
        {
            List<int> indexes = new List<int>();
            // An empty search value would match at the same index forever, so it returns an empty
            // list at once.
            if (value == string.Empty)
                return indexes;

            // The index moves past each whole match, so matches never overlap:
            // "aaaa".AllIndexesOf("aa") gives [0, 2].
            for (int index = 0; ; index += value.Length)
            {
                // This IndexOf overload compares using the current culture.
                index = str.IndexOf(value, index);
                if (index == -1)
                    break;
                indexes.Add(index);
            }
            return indexes;
        }

        /// <summary>
        /// 從byte陣列抽出string, 並以 (int)startdex 起始, (int)size 長度計算.
        /// </summary>
        /// <param name="mbyte"></param>
        /// <param name="startdex"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] SplitByteLength(byte[] mbyte, int startdex, int size)
        {
            List<byte> MbyteList = new List<byte>();

            // The range is checked before copying, so a short array yields an empty result instead
            // of an exception. A null array is not guarded here, unlike SplitByteArray.
            if (mbyte.Length >= startdex + size)
            {
                for (int i = startdex; i < startdex + size; i++)
                {
                    MbyteList.Add(mbyte[i]);
                }
            }

            return MbyteList.ToArray();
        }

        /// <summary>
        /// 禁止輸入非數字型態
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean IsNumeric(string str)
        {
            if (str == null || str.Length == 0)
            {
                return false;
            }
            else
            {
                // Characters outside ASCII are encoded as '?', so they fail the digit test below.
                var ascArray = new ASCIIEncoding().GetBytes(str);

                for (var i = 0; i < ascArray.Length; i++)
                {
                    // Only the bytes for '0' to '9' pass. A sign, decimal point or space makes
                    // "-1" or "12.5" return false.
                    if (ascArray[i] >= 48 && ascArray[i] <= 57)
                    {
                        continue;
                    }
                    else
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// 取得副檔名(含.)
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFileSuffix(string path)
        {
            string typeName = "";
            try
            {
                // For "a/b.txt" the last dot is at 3 and the substring from there to the end is
                // ".txt".
                int temp = path.LastIndexOf(".");
                var typeSize = path.Length - temp;
                // When there is no dot, LastIndexOf gives -1 and Substring throws. That exception,
                // like one from a null path, is swallowed and leaves the empty string.
                typeName = path.Substring(temp, typeSize);
            }
            catch
            { }
            return typeName;
        }
        /// <summary>
        /// 經改成陣列,若資料小於array數,平均以陣列最大值回傳,直到arr的資料用完為止
        /// </summary>
        /// <param name="arr"></param>
        /// <param name="arrayNum"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float[] GetMovingAverage(List<float> arr, int arrayNum)
        {
            List<float> movingAverage = new List<float>();
            // The window buffer is reused for every window and refilled by Array.Copy before each
            // average.
            float[] array = new float[arrayNum];
            // A null or empty input returns null rather than an empty array.
            if (arr == null || arr.Count < 1)
            {
                return null;
            }
            float[]
            floatArray = arr.Where(t => IsValid(t)).ToArray();

            // With more valid values than the window size, each full window gives one average, so
            // there are count - arrayNum + 1 results. With arrayNum 3, {1, 2, 3, 4, 5} gives {2,
            // 3, 4}.
            if (floatArray.Length > arrayNum)
            {
                for (int i = arrayNum; i <= floatArray.Length; i++)
                {
                    Array.Copy(floatArray, i - arrayNum, array, 0, arrayNum);
                    movingAverage.Add(array.Average());
                }
            }
            else if (floatArray.Length <= arrayNum && floatArray.Length > 1)
            {
                // With two to arrayNum valid values, a single running pairwise mean is built,
                // which weights later values more. For {2, 4, 6} this is (2 + 4) / 2 = 3, then (3
                // + 6) / 2 = 4.5.
                float avgValue = floatArray[0];
                for (int i = 2; i <= floatArray.Length; i++)
                {
                    avgValue = (avgValue + floatArray[i - 1]) / 2;
                }

                movingAverage.Add(avgValue);
            }
            else if (floatArray.Length == 1)
            {
                movingAverage.Add(floatArray[0]);
            }
            else
            {
                // Reached only when every input value fails IsValid.
                return null;
            }

            return movingAverage.ToArray();

        }

        /// <summary>
        /// 改變val的值到newVal，如果目前val不同
        /// </summary>
        /// <param name="oriData"></param>
        /// <param name="nowData">目前的值</param>
        /// <returns>如果值已經改變則回傳true</returns>

        //改成以ref傳參數指向記憶體空間兩個變數可互相操作運算
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsEqual(ref float oriData, float nowData)
        {
            // The result is true only when the value changed, and in that case the caller's
            // variable is updated. Because NaN never equals NaN, a NaN value reports a change on
            // every call.
            if (oriData == nowData) return false;
            oriData = nowData;
            return true;
        }

        /// <summary>
        /// 改變val的值到newVal，如果目前val不同
        /// </summary>
        /// <param name="oriData"></param>
        /// <param name="nowData">目前的值</param>
        /// <returns>如果值已經改變則回傳true</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsEqual(ref int oriData, int nowData)
        {
            // Same change-and-store rule as the float overload, using exact integer equality.
            if (oriData == nowData) return false;
            oriData = nowData;
            return true;
        }

        /// <summary>
        /// 改變val的值到newVal，如果目前val不同
        /// </summary>
        /// <param name="oriData"></param>
        /// <param name="nowData">目前的值</param>
        /// <returns>如果值已經改變則回傳true</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsEqual(ref double oriData, double nowData)
        {
            // Same rule with exact double equality, so values that differ only by rounding count
            // as a change.
            if (oriData == nowData) return false;
            oriData = nowData;
            return true;
        }

        /// <summary>
        /// 比較兩張圖片是否相同
        /// </summary>
        /// <param name="firstImage">PictureBox1.Image</param>
        /// <param name="secondImage">PictureBox2.Image</param>
        ///<remarks>
        ///bool imagesAreEqual = GeneralMethods.ImageCompareString(new Bitmap(@"D:\1.jpeg"), new Bitmap(@"D:\2.jpeg"));
        ///if (imagesAreEqual) MessageBox.Show("They are identical!", "Ok");
        ///else System.Windows.MessageBox.Show("They are different!", "Error");
        ///</remarks>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ImageCompareString(Bitmap firstImage, Bitmap secondImage)
        {
            string firstString;

            using (MemoryStream fistrImageStream = new MemoryStream())
            {
                // Both images are re-encoded as PNG, so the images count as equal only when the
                // encoded PNG bytes match exactly, including any metadata the encoder writes.
                firstImage.Save(fistrImageStream, ImageFormat.Png);
                firstString = System.Convert.ToBase64String(fistrImageStream.ToArray());
                fistrImageStream.Position = 0;
            }

            string secondString;

            using (MemoryStream secondImageStream = new MemoryStream())
            {
                secondImage.Save(secondImageStream, ImageFormat.Png);
                secondString = System.Convert.ToBase64String(secondImageStream.ToArray());
            }

            // Comparing the Base64 text is equivalent to comparing the PNG bytes, since Base64
            // maps each byte sequence to one string.
            return firstString.Equals(secondString) ? true : false;
        }


        /// <summary>
        /// 計算時間
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static uint GetHundredthsOfSecondsPCTime()
        {
            // Local time is used, so the count restarts at midnight and follows local clock
            // changes.
            DateTime now = DateTime.Now;
            int hour = now.Hour;
            int minute = now.Minute;
            int second = now.Second;
            int ms = now.Millisecond;

            // Example: at 01:00:00.500 this gives 500 / 10 + 360000 = 360050.
            return (uint)((ms / 10) + (hour * 60 * 60 * 100) + (minute * 60 * 100) + (second * 100));
        }

        /// <summary>
        /// 指定時間的秒數(目前固定回傳0)
        /// </summary>
        /// <param name="datetime"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static uint GetSecondsOfTime(DateTime datetime)
        {

            int hour = datetime.Hour;
            int minute = datetime.Minute;
            int second = datetime.Second;
            int rv = 0;

            return (uint)(rv);
        }


    }
}
