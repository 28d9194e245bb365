/*
 * Fits three model kinds to paired samples (arr1 as input, arr2 as measured) and checks the fit:
 * type 0 is a + b·x, type 1 is a + b·x + c·x², and type 2 is a + (b + c·level)·x. Apart from the
 * R² routine, each test rebuilds the fitted value from the coefficient array, rounds it to three
 * decimals, passes it through FlowSpeedProcess, and compares it with the measured value through
 * syserr. The sign or size of that result then feeds a run count, a sign count or a mean test.
 * LineTest and valueTest also store pass flags in the form's linetest and valuetest fields.
 * knCaculate supplies the threshold that valueTest compares against.
 */
namespace solviRio.SystemSet
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class VelCaculateForm : Form
    {
        /// <summary>
        /// Returns R² = 1 − residualSum/totalSum, where totalSum is taken around the mean of arr2.
        /// A type other than 0–2 returns 0. If all arr2 values are equal, totalSum is 0, and the
        /// double division yields infinity or NaN instead of throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double coefficientCaculate(int type, double[] arr1, double[] arr2, double[] level, double[] result)
        {
            double rSquared = 0.0;
            double residualSum = 0.0;
            double totalSum = 0.0;
            switch (type)
            {
                case 0:
                {
                    for (int i = 0; i < arr1.Length; i++)
                    {
                        residualSum += Math.Pow((result[0] + (result[1] * arr1[i])) - arr2[i], 2.0);
                        totalSum += Math.Pow(arr2[i] - arr2.ToList<double>().Average(), 2.0);
                    }
                    rSquared = 1.0 - (residualSum / totalSum);
                    break;
                }
                case 1:
                {
                    for (int i = 0; i < arr1.Length; i++)
                    {
                        residualSum += Math.Pow(
                            (result[0] + (result[1] * arr1[i])) + ((result[2] * arr1[i]) * arr1[i]) - arr2[i], 2.0
                        );
                        totalSum += Math.Pow(arr2[i] - arr2.ToList<double>().Average(), 2.0);
                    }
                    rSquared = 1.0 - (residualSum / totalSum);
                    break;
                }
                case 2:
                {
                    for (int i = 0; i < arr1.Length; i++)
                    {
                        // For type 2 the slope changes per sample as result[1] +
                        // result[2]·level[i], so level must be at least as long as arr1.
                        residualSum += Math.Pow((result[0] + ((result[1] + (result[2] * level[i])) * arr1[i])) - arr2[i], 2.0);
                        totalSum += Math.Pow(arr2[i] - arr2.ToList<double>().Average(), 2.0);
                    }
                    rSquared = 1.0 - (residualSum / totalSum);
                    break;
                }
            }
            return rSquared;
        }

        /// <summary>
        /// Counts sign changes of the syserr result along points sorted by arr1 and adds them to k.
        /// k is passed by ref and never reset, so the caller must zero it first. Returns a
        /// normal-approximation statistic and sets linetest.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double LineTest(int type, double[] arr1, double[] arr2, double[] level, double[] cofflist, ref double k)
        {
            int length = arr1.Length;
            double deviation = 0.0;
            double previousDeviation = 0.0;
            List<Velocity> list = new List<Velocity>();
            for (int i = 0; i < arr1.Length; i++)
            {
                list.Add(new Velocity(arr1[i], arr2[i]));
            }
            // Sorting by key puts adjacent points next to each other, so a sign change means the
            // fitted curve crosses the data between neighbours.
            List<Velocity> sortedPoints = list.OrderBy<Velocity, double>(x => x.key).ToList<Velocity>();
            if (type == 0)
            {
                for (int m = 0; m < sortedPoints.Count; m++)
                {
                    deviation = cofflist[0] + (cofflist[1] * sortedPoints[m].key);
                    deviation = Convert.ToDouble(this.FlowSpeedProcess(deviation.ToString("F3")));
                    deviation = this.syserr(sortedPoints[m].value, deviation);
                    // The test is product <= 0, so a zero result on either side of a pair also
                    // counts as a change.
                    if ((m > 0) && ((deviation * previousDeviation) <= 0.0))
                    {
                        k += 1.0;
                    }
                    previousDeviation = deviation;
                }
            }
            else if (type == 1)
            {
                for (int n = 0; n < arr1.Length; n++)
                {
                    deviation = cofflist[0] + (cofflist[1] * sortedPoints[n].key) + ((cofflist[2] * sortedPoints[n].key) * sortedPoints[n].key);
                    deviation = Convert.ToDouble(this.FlowSpeedProcess(deviation.ToString("F3")));
                    deviation = this.syserr(sortedPoints[n].value, deviation);
                    if ((n > 0) && ((deviation * previousDeviation) <= 0.0))
                    {
                        k += 1.0;
                    }
                    previousDeviation = deviation;
                }
            }
            else if (type == 2)
            {
                // order sorts indices by arr1 in the same way sortedPoints was sorted, so
                // level[order[j]] belongs to sortedPoints[j]. Both OrderBy calls are stable, so
                // tied arr1 values keep the same relative order in each.
                int[] order = Enumerable.Range(0, arr1.Length).OrderBy<int, double>(idx => arr1[idx]).ToArray<int>();
                for (int j = 0; j < arr1.Length; j++)
                {
                    deviation = cofflist[0] + (cofflist[1] + (cofflist[2] * level[order[j]])) * sortedPoints[j].key;
                    deviation = Convert.ToDouble(this.FlowSpeedProcess(deviation.ToString("F3")));
                    deviation = this.syserr(sortedPoints[j].value, deviation);
                    if ((j > 0) && ((deviation * previousDeviation) <= 0.0))
                    {
                        k += 1.0;
                    }
                    previousDeviation = deviation;
                }
            }
            // With length 11 and k = 3, this is (5 − 3 − 0.5)/(0.5·√10) ≈ 1.5/1.581 ≈ 0.949.
            double statistic = (0.5 * (length - 1) - k - 0.5) / (0.5 * Math.Sqrt(length - 1));
            double halfPairs = 0.5 * (length - 1);
            // Passes when the sign changes reach at least half of the length − 1 adjacent pairs.
            // In the example above, k = 3 is below 5, so linetest is false.
            if (k >= halfPairs)
            {
                this.linetest = true;
            }
            else
            {
                this.linetest = false;
            }
            return statistic;
        }

        /// <summary>
        /// Counts positive syserr results as 1 and zero results as 0.5, adding them to the ref k
        /// without resetting it. Returns the continuity-corrected deviation of k from length/2. A
        /// type outside 0–2 leaves k unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double signTest(int type, double[] arr1, double[] arr2, double[] level, double[] cofflist, ref double k)
        {
            double deviation;
            int length = arr1.Length;
            if ((type == 0) || (type == 1))
            {
                for (int i = 0; i < arr1.Length; i++)
                {
                    int index;
                    if (type == 0)
                    {
                        index = i;
                        deviation = cofflist[0] + (cofflist[1] * arr1[index]);
                    }
                    else
                    {
                        index = i;
                        deviation = (cofflist[0] + (cofflist[1] * arr1[index])) + ((cofflist[2] * arr1[index]) * arr1[index]);
                    }
                    deviation = Convert.ToDouble(this.FlowSpeedProcess(deviation.ToString("F3")));
                    deviation = this.syserr(arr2[index], deviation);
                    // After rounding to three decimals, any result with magnitude below 0.0005
                    // becomes 0 and counts as a half.
                    deviation = Convert.ToDouble(deviation.ToString("F3"));
                    if (deviation > 0.0)
                    {
                        k += 1.0;
                    }
                    else if (deviation == 0.0)
                    {
                        k += 0.5;
                    }
                }
            }
            if (type == 2)
            {
                for (int j = 0; j < arr1.Length; j++)
                {
                    deviation = cofflist[0] + (cofflist[1] + (cofflist[2] * level[j])) * arr1[j];
                    deviation = Convert.ToDouble(this.FlowSpeedProcess(deviation.ToString("F3")));
                    deviation = this.syserr(arr2[j], deviation);
                    deviation = Convert.ToDouble(deviation.ToString("F3"));
                    if (deviation > 0.0)
                    {
                        k += 1.0;
                    }
                    else if (deviation == 0.0)
                    {
                        k += 0.5;
                    }
                }
            }
            // With length 10 and k = 8, this is (|8 − 5| − 0.5)/(0.5·√10) = 2.5/1.581 ≈ 1.581.
            return (Math.Abs(k - (0.5 * length)) - 0.5) / (0.5 * Math.Sqrt(length));
        }

        /// <summary>
        /// Chooses a threshold from n − 1 by range and passes only when |t| is strictly below it.
        /// For n = 20, n − 1 = 19 falls in the below-25 bucket, so the limit is 1.73 and t = 1.8
        /// fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool knCaculate(int n, double t)
        {
            double limit;
            int degreesOfFreedom = n - 1;
            if (degreesOfFreedom < 7)
            {
                limit = 1.94;
            }
            else if (degreesOfFreedom < 9)
            {
                limit = 1.86;
            }
            else if (degreesOfFreedom < 13)
            {
                limit = 1.81;
            }
            else if (degreesOfFreedom < 0x12)
            {
                // 0x12 is 18 and 0x19 is 25, so these buckets cover 13–17 and 18–24.
                limit = 1.75;
            }
            else if (degreesOfFreedom < 0x19)
            {
                limit = 1.73;
            }
            else if (degreesOfFreedom < 45)
            {
                limit = 1.7;
            }
            else if (degreesOfFreedom <= 60)
            {
                limit = 1.67;
            }
            else
            {
                limit = 1.65;
            }
            return Math.Abs(t) < limit;
        }

        /// <summary>
        /// Collects the rounded syserr results and tests whether their mean differs from zero by
        /// |mean/standard error|. Stores the knCaculate verdict in valuetest. A type outside 0–2
        /// leaves the list empty, and Average then throws InvalidOperationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double valueTest(int type, double[] arr1, double[] arr2, double[] level, double[] cofflist)
        {
            double num = 0.0;
            double statistic = 0.0;
            double sumOfSquares = 0.0;
            double t = 0.0;
            List<double> list = new List<double>();
            if (type == 0)
            {
                for (int i = 0; i < arr1.Length; i++)
                {
                    num = cofflist[0] + (cofflist[1] * arr1[i]);
                    num = Convert.ToDouble(this.FlowSpeedProcess(num.ToString("F3")));
                    t = this.syserr(arr2[i], num);
                    num = Convert.ToDouble(t.ToString("F3"));
                    list.Add(num);
                }
            }
            else if (type == 1)
            {
                for (int j = 0; j < arr1.Length; j++)
                {
                    num = (cofflist[0] + (cofflist[1] * arr1[j])) + ((cofflist[2] * arr1[j]) * arr1[j]);
                    num = Convert.ToDouble(this.FlowSpeedProcess(num.ToString("F3")));
                    t = this.syserr(arr2[j], num);
                    num = Convert.ToDouble(t.ToString("F3"));
                    list.Add(num);
                }
            }
            else if (type == 2)
            {
                for (int m = 0; m < arr1.Length; m++)
                {
                    num = cofflist[0] + (cofflist[1] + (cofflist[2] * level[m])) * arr1[m];
                    num = Convert.ToDouble(this.FlowSpeedProcess(num.ToString("F3")));
                    t = this.syserr(arr2[m], num);
                    num = Convert.ToDouble(t.ToString("F3"));
                    list.Add(num);
                }
            }
            t = list.Average();
            // The mean is rounded to three decimals before use, so both the spread and the
            // statistic are measured from the rounded value.
            double s = Convert.ToDouble(t.ToString("F3"));
            // The loop runs to arr2.Length but indexes list, which has arr1.Length entries, so the
            // two arrays must be the same length.
            for (int k = 0; k < arr2.Length; k++)
            {
                sumOfSquares += Math.Pow(list[k] - s, 2.0);
            }
            // This is the standard error of the mean, √(Σ(d − s)²/(n(n − 1))). For results 1, 2,
            // 3: s = 2, the sum is 2, and the standard error is √(2/6) ≈ 0.577, giving a statistic
            // of 3.464. With n = 3, the limit is 1.94, so valuetest becomes false.
            double standardError = Math.Sqrt(sumOfSquares / (list.Count * (list.Count - 1)));
            statistic = Math.Abs(s / standardError);
            this.valuetest = this.knCaculate(arr1.Length, statistic);
            return statistic;
        }
    }
}
