namespace solviRio.SystemSet
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class VelCaculateForm : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double coefficientCaculate(int type, double[] arr1, double[] arr2, double[] level, double[] result)
        {
            double num = 0.0;
            double num2 = 0.0;
            double num3 = 0.0;
            switch (type)
            {
                case 0:
                {
                    for (int num4 = 0; num4 < arr1.Length; num4++)
                    {
                        num2 += Math.Pow((result[0] + (result[1] * arr1[num4])) - arr2[num4], 2.0);
                        num3 += Math.Pow(arr2[num4] - arr2.ToList<double>().Average(), 2.0);
                    }
                    // R-squared = 1 - residual / total sum of squares. If every arr2 value is
                    // equal, the total is 0 and the double division gives NaN or -Infinity, with
                    // no exception. A type other than 0, 1 or 2 returns 0.
                    num = 1.0 - (num2 / num3);
                    break;
                }
                case 1:
                {
                    for (int num5 = 0; num5 < arr1.Length; num5++)
                    {
                        num2 += Math.Pow(
                            (result[0] + (result[1] * arr1[num5])) + ((result[2] * arr1[num5]) * arr1[num5]) - arr2[num5], 2.0
                        );
                        num3 += Math.Pow(arr2[num5] - arr2.ToList<double>().Average(), 2.0);
                    }
                    num = 1.0 - (num2 / num3);
                    break;
                }
                case 2:
                {
                    for (int num6 = 0; num6 < arr1.Length; num6++)
                    {
                        // Type 2 model: a + (b + c·level)·x, where the slope depends on the level.
                        num2 += Math.Pow((result[0] + ((result[1] + (result[2] * level[num6])) * arr1[num6])) - arr2[num6], 2.0);
                        num3 += Math.Pow(arr2[num6] - arr2.ToList<double>().Average(), 2.0);
                    }
                    num = 1.0 - (num2 / num3);
                    break;
                }
            }
            return num;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private double LineTest(int type, double[] arr1, double[] arr2, double[] level, double[] cofflist, ref double k)
        {
            int length = arr1.Length;
            double num3 = 0.0;
            double num = 0.0;
            List<Velocity> list = new List<Velocity>();
            for (int i = 0; i < arr1.Length; i++)
            {
                list.Add(new Velocity(arr1[i], arr2[i]));
            }
            // Points are sorted by key so that sign changes are counted between neighbouring
            // values.
            List<Velocity> list2 = list.OrderBy<Velocity, double>(x => x.key).ToList<Velocity>();
            if (type == 0)
            {
                for (int m = 0; m < list2.Count; m++)
                {
                    num3 = cofflist[0] + (cofflist[1] * list2[m].key);
                    num3 = Convert.ToDouble(this.FlowSpeedProcess(num3.ToString("F3")));
                    num3 = this.syserr(list2[m].value, num3);
                    // A zero deviation makes the product zero, so it counts as a change next to
                    // either neighbour.
                    if ((m > 0) && ((num3 * num) <= 0.0))
                    {
                        // k is only added to and never reset, so the caller sets its starting
                        // value.
                        k += 1.0;
                    }
                    num = num3;
                }
            }
            else if (type == 1)
            {
                for (int n = 0; n < arr1.Length; n++)
                {
                    num3 = cofflist[0] + (cofflist[1] * list2[n].key) + ((cofflist[2] * list2[n].key) * list2[n].key);
                    num3 = Convert.ToDouble(this.FlowSpeedProcess(num3.ToString("F3")));
                    num3 = this.syserr(list2[n].value, num3);
                    if ((n > 0) && ((num3 * num) <= 0.0))
                    {
                        k += 1.0;
                    }
                    num = num3;
                }
            }
            else if (type == 2)
            {
                for (int j = 0; j < arr1.Length; j++)
                {
                    num3 = cofflist[0] + (cofflist[1] + (cofflist[2] * level[j])) * list2[j].key;
                    num3 = Convert.ToDouble(this.FlowSpeedProcess(num3.ToString("F3")));
                    num3 = this.syserr(list2[j].value, num3);
                    if ((j > 0) && ((num3 * num) <= 0.0))
                    {
                        k += 1.0;
                    }
                    num = num3;
                }
            }
            // Sign-change statistic: u = ((n-1)/2 - k - 0.5) / (sqrt(n-1)/2). For n = 11 and k = 3
            // this gives (5 - 3 - 0.5) / 1.581 = 0.949.
            double num7 = (0.5 * (length - 1) - k - 0.5) / (0.5 * Math.Sqrt((double)(length - 1)));
            double num8 = 0.5 * (length - 1);
            // The test passes once the changes reach half of the n-1 neighbour pairs, so with n =
            // 11 it needs k >= 5.
            if (k >= num8)
            {
                this.linetest = true;
            }
            else
            {
                this.linetest = false;
            }
            return num7;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private double signTest(int type, double[] arr1, double[] arr2, double[] level, double[] cofflist, ref double k)
        {
            double num3;
            int length = arr1.Length;
            if ((type == 0) || (type == 1))
            {
                for (int i = 0; i < arr1.Length; i++)
                {
                    int num2;
                    if (type == 0)
                    {
                        num2 = i;
                        num3 = cofflist[0] + (cofflist[1] * arr1[num2]);
                    }
                    else
                    {
                        num2 = i;
                        num3 = (cofflist[0] + (cofflist[1] * arr1[num2])) + ((cofflist[2] * arr1[num2]) * arr1[num2]);
                    }
                    num3 = Convert.ToDouble(this.FlowSpeedProcess(num3.ToString("F3")));
                    num3 = this.syserr(arr2[num2], num3);
                    // The deviation is rounded to three decimals first, so any |deviation| below
                    // 0.0005 counts as zero and adds only half.
                    num3 = Convert.ToDouble(num3.ToString("F3"));
                    if (num3 > 0.0)
                    {
                        k += 1.0;
                    }
                    else if (num3 == 0.0)
                    {
                        k += 0.5;
                    }
                }
            }
            if (type == 2)
            {
                for (int j = 0; j < arr1.Length; j++)
                {
                    num3 = cofflist[0] + (cofflist[1] + (cofflist[2] * level[j])) * arr1[j];
                    num3 = Convert.ToDouble(this.FlowSpeedProcess(num3.ToString("F3")));
                    num3 = this.syserr(arr2[j], num3);
                    num3 = Convert.ToDouble(num3.ToString("F3"));
                    if (num3 > 0.0)
                    {
                        k += 1.0;
                    }
                    else if (num3 == 0.0)
                    {
                        k += 0.5;
                    }
                }
            }
            // Sign statistic: u = (|k - n/2| - 0.5) / (sqrt(n)/2). For n = 10 and k = 8 this gives
            // 2.5 / 1.581 = 1.58.
            return (Math.Abs(k - (0.5 * length)) - 0.5) / (0.5 * Math.Sqrt((double)length));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool knCaculate(int n, double t)
        {
            double num;
            int num2 = n - 1;
            // The limit is picked from n - 1; for example n = 20 gives 19 < 0x19 (25), so 1.73.
            // Returns true only while |t| stays below the limit.
            if (num2 < 7)
            {
                num = 1.94;
            }
            else if (num2 < 9)
            {
                num = 1.86;
            }
            else if (num2 < 13)
            {
                num = 1.81;
            }
            else if (num2 < 0x12)
            {
                num = 1.75;
            }
            else if (num2 < 0x19)
            {
                num = 1.73;
            }
            else if (num2 < 45)
            {
                num = 1.7;
            }
            else if (num2 <= 60)
            {
                num = 1.67;
            }
            else
            {
                num = 1.65;
            }
            return Math.Abs(t) < num;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private double valueTest(int type, double[] arr1, double[] arr2, double[] level, double[] cofflist)
        {
            double num = 0.0;
            double num2 = 0.0;
            double num3 = 0.0;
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
            double s = Convert.ToDouble(t.ToString("F3"));
            // This indexes list, which holds arr1.Length items, so arr2 must not be longer than
            // arr1.
            for (int k = 0; k < arr2.Length; k++)
            {
                num3 += Math.Pow(list[k] - s, 2.0);
            }
            // Standard error of the mean deviation. With n = 1 this is 0/0, giving NaN, and the
            // Abs(t) < limit check in knCaculate is then false.
            double num7 = Math.Sqrt(num3 / (list.Count * (list.Count - 1)));
            // Example: deviations 1, 2, 3 give mean 2, sum of squares 2, error sqrt(2/6) = 0.577
            // and t = 3.46. For n = 3 the limit is 1.94, so the test fails.
            num2 = Math.Abs(s / num7);
            this.valuetest = this.knCaculate(arr1.Length, num2);
            return num2;
        }
    }
}
