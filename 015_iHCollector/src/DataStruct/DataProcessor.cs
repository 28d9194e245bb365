/*
 * Turns a grid of layered velocity readings (one row per measurement) into one indicator velocity
 * per row, then cleans that series. CalcIndicatorFlow takes each row's layer range and can run
 * amplitude-based quality control on the x layers. It then averages the layers and, for some flow
 * types, combines x and y into a magnitude. The series then passes through jump replacement,
 * extreme-value handling, window smoothing and rounding, in that order. Most helpers and passes
 * treat an exact zero as the end of valid data and stop there. All methods are static and share no
 * state; most passes change their input array in place, while smoothing returns a new array.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace iHCollector.DataStruct
{
    /// <summary>
    /// 测流数据处理类，处理异常值、极值、平滑、精度等
    /// </summary>
    public class DataProcessor
    {
        #region 原有处理方法（保持不变）
        /// <summary>
        /// 处理数据中的异常值（模糊小概率数据）
        /// </summary>
        public static double[] AbnormalProcess(double[] V, AbnormalParams P)
        {
            // A null input comes back as null, and with the pass disabled the same array is
            // returned untouched.
            if (V == null) return null;
            if (!P.enable) return V;

            // Each value is compared with its predecessor in place, so a replaced value becomes
            // the reference for the next step: with d=0.5 and e=0.1, the series 1.0, 2.0, 1.1
            // becomes 1.0, 1.0, 1.1, because 1.1 is then checked against 1.0.
            for (int i = 1; i < V.Length; i++)
            {
                if (double.IsNaN(V[i])) continue;
                if (double.IsNaN(V[i-1])) continue;
                // The first exact zero ends the pass, and later values are left as they are.
                if (V[i] == 0) break;

                // Replacement needs a relative jump of at least d times the previous magnitude,
                // and the previous magnitude must exceed e, so jumps away from near-zero values
                // are kept.
                if (Math.Abs(V[i] - V[i-1]) >= P.d * Math.Abs(V[i-1]))
                {
                    if (Math.Abs(V[i-1]) > P.e)
                    {
                        // 前值替代
                        V[i] = V[i-1];
                    }
                }
            }

            return V;
        }

        /// <summary>
        /// 计算指标流速
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double[] CalcIndicatorFlow(DataStructure Data, Parameters P)
        {
            if (Data == null) return new double[0];
            if (Data.Vx_layer == null) return new double[0];

            // There is one output per row of Vx_layer; every slot starts as NaN, so a flowType
            // other than 0 to 3 leaves the whole result NaN.
            int ABVn = Data.Vx_layer.GetLength(0);
            double[] ABVx = new double[ABVn];
            double[] ABVy = new double[ABVn];
            double[] ABV = new double[ABVn];
            for (int i = 0; i < ABVn; i++)
            {
                ABVx[i] = double.NaN;
                ABVy[i] = double.NaN;
                ABV[i] = double.NaN;
            }

            try
            {
                int i = 0;
                for(; i < ABVn; i++)
                {
                    int TYPE = P.flowType;
                    double[] V1;
                    double[] V2;
                    int[] nanpos1;
                    int n1;

                    switch (TYPE)
                    {
                        case 0:
                            // This reads columns s to t-1, cut at the first zero. An empty or
                            // all-NaN row gives a count of 0, and the zero sum divided by it
                            // yields NaN.
                            V1 = GetRow(Data.Vx_layer, i, P.layer.s, P.layer.t - 1);
                            nanpos1 = FindNonNanPositions(V1);
                            n1 = CalculateCount(nanpos1, P.layer.t, P.layer.s);
                            ABV[i] = SumNonNan(V1, nanpos1) / n1;
                            break;

                        case 1:
                            V1 = GetRow(Data.Vx_layer, i, P.layer.s, P.layer.t-1);
                            // 质量控制
                            V1 = SmartQcLayers(V1, GetRow(Data.AMP,i, P.layer.s, P.layer.t - 1), P.SQC);
                            // Positions come from the row after quality control, so layers it set
                            // to NaN drop out of the sum; with removeMode other than 0 the cut
                            // tail also shrinks the divisor.
                            nanpos1 = FindNonNanPositions(V1);
                            n1 = CalculateCount(nanpos1, P.layer.t, P.layer.s);
                            ABV[i] = SumNonNan(V1, nanpos1) / n1;  
                            break;

                        case 2:
                            V1 = GetRow(Data.Vx_layer, i, P.layer.s, P.layer.t - 1);
                            V2 = GetRow(Data.Vy_layer, i, P.layer.s, P.layer.t - 1);
                            // Both sums use the valid positions of the x row; y values that are
                            // NaN or past the end of a shorter y row are skipped but still counted
                            // in the divisor.
                            nanpos1 = FindNonNanPositions(V1);
                            n1 = CalculateCount(nanpos1, P.layer.t, P.layer.s);
                            ABVx[i] = SumNonNan(V1, nanpos1) / n1;
                            ABVy[i] = SumNonNan(V2, nanpos1) / n1;
                            // 合力计算
                            ABV[i] = Math.Sqrt(Math.Pow(ABVx[i], 2) + Math.Pow(ABVy[i], 2));
                            break;

                        case 3:  // 合力流速
                            V1 = GetRow(Data.Vx_layer, i, P.layer.s, P.layer.t - 1);
                            V2 = GetRow(Data.Vy_layer, i, P.layer.s, P.layer.t - 1);

                            // 质量控制
                            V1 = SmartQcLayers(V1, GetRow(Data.AMP, i, P.layer.s, P.layer.t - 1), P.SQC);
                            // Only the x layers go through quality control, and y is summed at the
                            // positions that survive it, so a layer removed from x is dropped from
                            // y too; averages of 3 and 4 give a resultant of 5.
                            nanpos1 = FindNonNanPositions(V1);
                            n1 = CalculateCount(nanpos1, P.layer.t, P.layer.s);
                            ABVx[i] = SumNonNan(V1, nanpos1) / n1;
                            ABVy[i] = SumNonNan(V2, nanpos1) / n1;
                            // 合力计算
                            ABV[i] = Math.Sqrt(Math.Pow(ABVx[i], 2) + Math.Pow(ABVy[i], 2));
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The message is printed and the exception rethrown, so no partial result is
                // returned.
                Console.WriteLine(ex.Message);
                throw;
            }

            // Each cleaning pass sees the previous one's output; a zero written by extreme-value
            // mode 1 cuts off smoothing windows and rounding at that point.
            ABV = AbnormalProcess(ABV, P.abnormal);

            // 极值处理
            ABV = ExtremeValueProcess(ABV, P.extreme);

            // 平滑处理
            ABV = SmoothProcess(ABV, P.smooth);

            ABV = RoundEffectiveDigits(ABV, P.round);

            return ABV;
        }


        /// <summary>
        /// 极值处理
        /// </summary>
        public static double[] ExtremeValueProcess(double[] V, ExtremeParams P)
        {
            // There is no enable flag, so this pass runs on every non-null array, in place, and
            // stops at the first zero.
            if (V == null) return null;

            List<double> temp;
            int i = 0; 
            for (; i < V.Length; i++)
            {
                if (double.IsNaN(V[i])) continue;
                if (V[i] == 0) break;

                // A value is extreme when it lies inside [f, g], or at or below h, or at or above
                // j; with f=1, g=2, h=-5 and j=10, the values 1.5, -6 and 12 qualify and 3 does
                // not.
                if ((V[i] >= P.f && V[i] <= P.g) || V[i] <= P.h || V[i] >= P.j)
                {
                    switch (P.mode)
                    {
                        case 0:  // 保持不变
                            V[i] = V[i];
                            break;
                        case 1:  // 置零
                            V[i] = 0;
                            break;
                        case 2:  // 替换为NaN
                            V[i] = double.NaN;
                            break;
                        case 3:  // 替换为前值
                            // The first element has no predecessor and stays as it is.
                            if (i > 0) V[i] = V[i - 1];
                            break;
                        case 4:  // 前后值平均
                            // Only interior elements are averaged. The left neighbour may already
                            // have been replaced in this pass, while the right one is still
                            // original. NaN neighbours are skipped, and if both are NaN the value
                            // stays.
                            if (i > 0 && i < V.Length - 1)
                            {
                                temp = new List<double>();
                                if (!double.IsNaN(V[i - 1])) temp.Add(V[i - 1]);
                                if (!double.IsNaN(V[i + 1])) temp.Add(V[i + 1]);
                                V[i] = temp.Count() > 0 ? temp.Average() : V[i];
                            }
                            break;
                    }
                }
            }

            return V;
        }

        /// <summary>
        /// 平滑处理
        /// </summary>
        public static double[] SmoothProcess(double[] V, SmoothParams P)
        {
            if (V == null) return null;
            if (!P.enable) return V;

            // Windows read the original V while results go to a copy, so a replacement never feeds
            // into a later window.
            int n = V.Length;
           
            double[] tempArr = new double[n];
            Array.Copy(V, tempArr, n);

            int i = 0;
            double mean;
            for (; i < n; i++)
            {
                List<double> windowValues = new List<double>();
                // The window spans m values before and n after i, clipped to the array, and
                // includes V[i] itself; it ends early at the first zero found scanning from its
                // left edge.
                int lowerBound = Math.Max(0, i - P.m);
                int upperBound = Math.Min(n - 1, i + P.n);
                for (int j = lowerBound; j <= upperBound; j++)
                {
                    if (V[j] == 0) break;
                    windowValues.Add(V[j]);
                }

                // 统计窗口内的有效值
                List<double> validValues = new List<double>();
                foreach (double val in windowValues)
                {
                    // 跳过NaN和0
                    if (!double.IsNaN(val) && val != 0)
                    {
                        validValues.Add(val);
                    }
                }

                // 计算平滑后的mean值
                mean = validValues.Count > 0 ? validValues.Average() : double.NaN;

                // A window without valid values gives a NaN mean, and NaN current values are kept
                // unchanged.
                if (double.IsNaN(V[i])) continue;

                // Take m=n=1 and z=1.5 on 1, 1, 4. At the last index the window is 1, 4 with mean
                // 2.5, and 4 >= 3.75, so 4 is replaced. The middle 1 against mean 2 stays. A NaN
                // mean makes this test false.
                if (Math.Abs(V[i]) >= P.z * Math.Abs(mean))
                {
                    if (P.mode == 0)  // 替换为均值
                    {
                        tempArr[i] = mean;
                    }
                    else  // 替换为NaN
                    {
                        tempArr[i] = double.NaN;
                    }
                }
            }
            return tempArr;
        }

        /// <summary>
        /// 按有效数字精度处理
        /// </summary>
        public static double[] RoundEffectiveDigits(double[] V, RoundParams P)
        {
            if (V == null) return null;
            int i = 0;
            for (; i < V.Length; i++)
            {
                if (double.IsNaN(V[i])) continue;
                // Values after the first zero are left unrounded.
                if (V[i] == 0) break;

                if (P.mode == 0) //保持两位小数
                {
                    // Math.Round without a mode rounds midpoints to the even digit.
                    V[i] = Math.Round(V[i], 2);
                }
                else
                {
                    V[i] = Math.Round(V[i], 3);
                }
            }
     
            return V;
        }
        #endregion

        #region 智能质量控制
        /// <summary>
        /// 智能质量控制（SQC）异常值处理
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double[] SmartQcLayers(double[] vx, double[] amp, SmartQCParams P)
        {
            // This works in place on vx; a missing amplitude row or disabled QC returns vx
            // unchanged.
            if (vx == null) return null;
            if (amp == null) return vx;
            if (!P.enable) return vx;

            int i = 1;
            for (; i < vx.Length; i++)
            {
                if (double.IsNaN(vx[i])) continue;
                if (double.IsNaN(vx[i - 1])) continue;
                // The pass stops and keeps the rest as it is when amplitudes run out, an amplitude
                // is zero or a velocity is zero; the amp row from GetRow already ends at its first
                // zero, so it can be shorter than vx.
                if (amp.Length == 0) return vx;
                if (i >= amp.Length || amp[i] == 0) return vx;
                if (vx[i] == 0) return vx;

                double ampChange = amp[i] - amp[i-1];
                // Only layers whose amplitude rise over the previous layer lies strictly between d
                // and e are checked; a NaN change fails both tests and is skipped.
                if (!(ampChange > P.d)) continue;
                if (!(ampChange < P.e)) continue;

                // Velocities above b are removed whatever their ratio.
                if (vx[i] > P.b)
                {
                    vx[i] = double.NaN;
                    continue;
                }

                // Within [a, b], a layer is removed when it is at least c times the previous one;
                // with a=0.5, b=3 and c=2, a value of 1.0 after 0.4 (ratio 2.5) goes. The layer
                // after a removed one then follows a NaN and is skipped.
                if (vx[i] >= P.a && vx[i] <= P.b && vx[i] / vx[i - 1] >= P.c)
                {
                    if (P.removeMode == 0) vx[i] = double.NaN;
                    else
                    {
                        // 该层包含该流速以后均不考虑
                        int cutQ = i;
                        // With removeMode other than 0, this layer and all later ones are blanked
                        // and the pass ends.
                        for (int c = cutQ; c < vx.Length; c++)
                        {
                            vx[c] = double.NaN;
                        }
                        return vx;
                    }
                }
            }
            return vx;
        }
        #endregion

        #region 工具方法（优化版，保证精度）

        /// <summary>
        /// 获取行数据（遇0截止）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static double[] GetRow(dynamic matrix, int rowIndex, int startCol, int endCol)
        {
            // With endCol = t-1 the span is t-s columns, so s=2 and t=8 read columns 2 to 7.
            // Indexing on dynamic binds at run time. NaN is not equal to zero, so NaN entries are
            // kept, and the first exact zero ends the row.
            int l = endCol - startCol + 1;
            List<double> vals = new List<double>();
            for (int j = 0; j < l; j++)
            {
                if (matrix[rowIndex, startCol + j] == 0) break;
                vals.Add(matrix[rowIndex, startCol + j]);
            }
            return vals.ToArray();
        }

        /// <summary>
        /// 查找非NaN值的索引位置（优化版）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static int[] FindNonNanPositions(dynamic array)
        {
            List<int> indices = new List<int>();
            int i = 0;
            // Indices come out ascending, which CalculateCount relies on when it takes the last
            // one as the maximum. Entries equal to -32.768 are left out like NaN, and the first
            // zero ends the scan.
            for (; i < array.Length; i++)
            {
                if (array[i] == 0) break;
                if (!double.IsNaN(array[i]) && array[i] != -32.768)
                {
                    indices.Add(i);
                }
            }
            return indices.ToArray();
        }

        /// <summary>
        /// 计算非NaN值的总数量
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static int CalculateCount(dynamic nonanPos, int t, int s)
        {
            int maxIndex = 0;
            if (nonanPos != null && nonanPos.Length > 0)
            {
                maxIndex = nonanPos[nonanPos.Length - 1];
            }
            else
            {
                // A count of 0 makes the caller's average 0/0, which is NaN.
                return 0;
            }

            // The divisor is the layer span, capped at the last valid index: with s=2, t=8 and
            // last valid index 3, this gives 3+1=4; the span itself is at most t-s=6. It
            // counts skipped NaN layers inside the span, so the average is not over valid values
            // only.
            if (t - s > maxIndex + 1)
            {
                // A row from GetRow with the same s and t holds at most t-s values, so maxIndex+1
                // never exceeds t-s and both branches return maxIndex+1.
                return maxIndex + 1;
            }
            else
            {
                return t - s;
            }
        }

        /// <summary>
        /// 计算非NaN值之和（优化版）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static double SumNonNan(dynamic array, dynamic indices)
        {
            double sum = 0;
            int i = 0;
            if (indices != null)
            {
                for (; i < indices.Length; i++)
                {
                    int index = indices[i];
                    // Indices past the end of the array are ignored, which matters when x
                    // positions are applied to a shorter y row; NaN and zero entries add nothing.
                    if (index < array.Length)
                    {
                        if (double.IsNaN(array[index])) continue;
                        if (array[index] == 0) continue;
                        sum += array[index];
                    }
                }
            }
            return sum;
        }

        /// <summary>
        /// 按有效数字数量进行舍入
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static double RoundToSignificantDigits(double value, int significantDigits)
        {
            // Zero, NaN and infinities are returned as they are, since the logarithm below has no
            // finite value for them.
            if (value == 0 || double.IsNaN(value) || double.IsInfinity(value))
                return value;

            // 计算数量级
            double scale = Math.Pow(10, Math.Floor(Math.Log10(Math.Abs(value))));
            // The scale is the power of ten of the leading digit. For 0.012345 with 3 digits, the
            // scale is 0.01 and 1.2345 rounds away from zero to 1.23, giving about 0.0123 after
            // multiplying back.
            return Math.Round(value / scale, significantDigits - 1, MidpointRounding.AwayFromZero) * scale;
        }
        #endregion
    }
}
