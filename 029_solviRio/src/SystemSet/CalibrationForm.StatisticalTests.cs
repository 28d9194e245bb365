/*
 * Checks how well a calibration formula fits a set of test points by running four statistics on
 * the same per-point relative errors. Each method first rebuilds the calibrated value from a test
 * value using the coefficients in cofflist: type 0 is a + b·x, type 1 is a + b·x + c·x², and type
 * 2 is a + (b + c·level)·x. The result goes through FlowSpeedProcess as text and is parsed back,
 * then syserr turns it into a percentage error against the real value. error averages these
 * errors, signTest counts positive ones, LineTest counts sign changes along increasing test
 * values, and valueTest forms a t-like ratio of the mean error to its spread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

namespace solviRio.SystemSet
{
    /// <summary>
    /// 用于校准测试
    /// </summary>
    public partial class CalibrationForm : Form
    {
        /// <summary>
        /// 计算系统误差
        /// </summary>
        /// <param name="type">类型（线性，多项式）</param>
        /// <param name="arr1">试验值</param>
        /// <param name="arr2">真实值</param>
        /// <param name="level">修正系数</param>
        /// <param name="cofflist">校准公式参数</param>
        /// <returns>相对误差</returns>
        private double error(int type, double[] arr1, double[] arr2, double[] level, double[] cofflist)
        {
            double test = 0;
            double sum = 0;
            for (int i = 0; i < arr1.Length; i++)
            {
                // Any type other than 0, 1 or 2 skips every point, so nothing is summed and the
                // method returns 0 for non-empty input.
                switch (type)
                {
                    case 0://线性
                        test = cofflist[0] + cofflist[1] * arr1[i];
                        test = double.Parse(FlowSpeedProcess(test.ToString()));
                        break;
                    case 1://多项式
                        test = cofflist[0] + cofflist[1] * arr1[i] + cofflist[2] * arr1[i] * arr1[i];
                        test = double.Parse(FlowSpeedProcess(test.ToString()));
                        break;
                    case 2://修正后
                        test = cofflist[0] + (cofflist[1] + cofflist[2] * level[i]) * arr1[i];
                        test = double.Parse(FlowSpeedProcess(test.ToString()));
                        break;
                    default:
                        continue;
                }
                // syserr receives the real value first and the computed value second, so each
                // error is (arr2[i] − computed) / computed × 100.
                var ss = syserr(arr2[i], test);
                sum = sum + double.Parse(ss.ToString());

            }
            if (arr1.Length != 0)
            {
                // The divisor is the full array length, so skipped points would still count toward
                // the average.
                var r = sum / arr1.Length;
                return double.Parse(r.ToString());
            }
            return 0;
        }

        /// <summary>
        /// 系统误差
        /// </summary>
        /// <param name="test">实验值</param>
        /// <param name="real">真实值</param>
        /// <returns>系统误差</returns>
        private double syserr(double test, double real)
        {
            // Percentage relative to the second argument, which must be nonzero. For example,
            // syserr(102, 100) gives 2.
            return (test - real) / real * 100;
        }

        /// <summary>
        /// 符号检验
        /// </summary>
        /// <param name="type">类型（线性，多项式）</param>
        /// <param name="arr1">试验值</param>
        /// <param name="arr2">真实值</param>
        /// <param name="level">修正系数</param>
        /// <param name="cofflist">校准公式参数</param>
        /// <param name="k">统计量K</param>
        /// <returns>K值</returns>
        private double signTest(int type, double[] arr1, double[] arr2, double[] level, double[] cofflist,ref double k)
        {
            double test = 0;
            // Kept as a double so the 0.5·n and √n terms below use floating-point arithmetic.
            double n = arr1.Length;
            for (int j = 0; j < arr1.Length; j++)
            {
                switch (type)
                {
                    case 0://线性
                        test = cofflist[0] + cofflist[1] * arr1[j];
                        test = double.Parse(FlowSpeedProcess(test.ToString()));
                        break;
                    case 1://多项式
                        test = cofflist[0] + cofflist[1] * arr1[j] + cofflist[2] * arr1[j] * arr1[j];
                        test = double.Parse(FlowSpeedProcess(test.ToString()));
                        break;
                    case 2://修正后
                        test = cofflist[0] + (cofflist[1] + cofflist[2] * level[j]) * arr1[j];
                        test = double.Parse(FlowSpeedProcess(test.ToString()));
                        break;
                    default:
                        continue;
                }
                // Errors are passed through string formatting and parsing before their sign is
                // tested.
                var ss = syserr(arr2[j], test);
                test = double.Parse(ss.ToString());
                // k is a ref parameter, so counts add to whatever value the caller passed in.
                // Positive errors add 1, an exact zero adds a half, and negative errors add
                // nothing.
                if (test > 0)
                {
                    k = k + 1;
                }
                else if (test == 0)
                {
                    k = k + 0.5;
                    continue;
                }
                else
                {
                    continue; 
                }

            }
            if (n == 0)
            {
                return 0;
            }
            // Continuity-corrected normal statistic for k against n/2. For example, n = 10 and k =
            // 7 give (|7 − 5| − 0.5) / (0.5·√10) ≈ 0.949.
            return (Math.Abs(k - 0.5 * n) - .5) / (.5 * Math.Sqrt(n));
        }

        /// <summary>
        /// 偏离度检验
        /// </summary>
        /// <param name="type">类型（线性，多项式）</param>
        /// <param name="arr1">试验值</param>
        /// <param name="arr2">真实值</param>
        /// <param name="level">修正系数</param>
        /// <param name="cofflist">校准公式参数</param>
        /// <param name="k">统计量K</param>
        /// <returns>K值</returns>
        private double LineTest(int type, double[] arr1, double[] arr2, double[] level, double[] cofflist, ref double k)
        {
            int n = arr1.Length;
            double test = 0;
            double n0 = 0;
            List<Velocity> list = new List<Velocity>();
            for (int i = 0; i < arr1.Length; i++)
            {
                Velocity v = new Velocity(arr1[i], arr2[i]);
                list.Add(v);
            }

            // Points are paired with their real values before sorting, so each real value stays
            // with its test value.
            List<Velocity> sortedPoints= list.OrderBy(s => s.key).ToList();//按试验流速排序
            // order holds the original indices in the same ascending order of test values, so
            // level can be looked up for each sorted point. Both sorts are stable, so equal test
            // values keep the same relative order in both.
            int[] order = Enumerable.Range(0, arr1.Length).OrderBy(j => arr1[j]).ToArray();
            for (int i = 0; i < sortedPoints.Count; i++)
            {
                switch (type)
                {
                    case 0://线性
                        test = cofflist[0] + cofflist[1] * sortedPoints[i].key;
                        test = double.Parse(FlowSpeedProcess(test.ToString()));
                        break;
                    case 1://多项式
                        test = cofflist[0] + cofflist[1] * sortedPoints[i].key + cofflist[2] * sortedPoints[i].key * sortedPoints[i].key;
                        test = double.Parse(FlowSpeedProcess(test.ToString()));
                        break;
                    case 2://修正后
                        // level is indexed through order[i], not i, because level is still in the
                        // original input order.
                        test = cofflist[0] + (cofflist[1] + cofflist[2] * level[order[i]]) * sortedPoints[i].key;
                        test = double.Parse(FlowSpeedProcess(test.ToString()));
                        break;
                    default:
                        continue;
                }
                test = syserr(sortedPoints[i].value, test);
                if (i > 0)
                {
                    // n0 starts at 0, but it is compared only from the second point on. A zero
                    // error on either side also counts as a change of sign.
                    if (test * n0 <= 0)//误差与前一个误差异号（或有一个误差为零），则统计量k自加1
                    {
                        k = k + 1;//统计量自加1
                    }
                }
                // A skipped point (unknown type) never reaches this line, so the comparison then
                // uses the last processed error.
                n0 = test;//第i个误差作为下一次循环的对比值
            }
            // Normal approximation with n − 1 possible sign changes. For example, n = 11 and k = 3
            // give (5 − 3 − 0.5) / (0.5·√10) ≈ 0.949. At least two points are needed for a nonzero
            // denominator.
            var z = (.5 * (n - 1) - k - .5) / (.5 * Math.Sqrt(n - 1));
            // The pass or fail result goes into the linetest field, and z is returned either way.
            // With n = 11, the test passes only when k ≥ 5.
            if (k >= .5 * (n - 1))
            {
                linetest = true;
                return z;
            }
            else
            {
                linetest = false;
                return z;
            }

        }

        /// <summary>
        /// 数值对比
        /// </summary>
        /// <param name="type">类型（线性，多项式）</param>
        /// <param name="arr1">试验值</param>
        /// <param name="arr2">真实值</param>
        /// <param name="level">修正系数</param>
        /// <param name="cofflist">校准公式参数</param>
        /// <returns>K值</returns>
        private double valueTest(int type, double[] arr1, double[] arr2, double[] level, double[] cofflist)
        {
            double test = 0.0, t = 0.0, testavg = 0.0;
            List<double> list = new List<double>();
            for (int i = 0; i < arr1.Length; i++)
            {
                switch (type)
                {
                    case 0://线性
                        test = cofflist[0] + cofflist[1] * arr1[i];
                        test = double.Parse(FlowSpeedProcess(test.ToString()));
                        break;
                    case 1://多项式
                        test = cofflist[0] + cofflist[1] * arr1[i] + cofflist[2] * arr1[i] * arr1[i];
                        test = double.Parse(FlowSpeedProcess(test.ToString()));
                        break;
                    case 2://修正后
                        test = cofflist[0] + (cofflist[1] + cofflist[2] * level[i]) * arr1[i];
                        test = double.Parse(FlowSpeedProcess(test.ToString()));
                        break;
                    default:
                        continue;
                }
                // As in error, each entry is (real − computed) / computed × 100.
                t = syserr(arr2[i], test);
                test = double.Parse(t.ToString());
                list.Add(test);
            }
            // The list must hold one error per element of arr2, because the loop below indexes it
            // up to arr2.Length.
            t = list.Average();
            testavg = double.Parse((t).ToString());
            double s = 0;
            for (int i = 0; i < arr2.Length; i++)
            {
                s = s + Math.Pow(list[i] - testavg, 2);
            }
            // Standard error of the mean, √(Σ(e − mean)² / (m(m − 1))). For errors 1, 2 and 3 this
            // gives s = 2 and sigma = √(2/6) ≈ 0.577.
            double sigma = Math.Sqrt(s / ((list.Count) * (list.Count - 1)));
            // With the example above, k = 2 / 0.577 ≈ 3.46. The larger k is, the further the mean
            // error sits from zero relative to its spread.
            double k = Math.Abs(testavg / sigma);
            // The verdict from knCaculate is stored in the valuetest field, and the statistic
            // itself is returned.
            valuetest = knCaculate(arr1.Length, k);
            return k;
        }
    }
}
