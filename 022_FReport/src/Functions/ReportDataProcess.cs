using System;
using System.Linq;
using System.Linq;

namespace FReport.Functions
{
    /// <summary>
    /// 报表数据处理
    /// </summary>
    class ReportDataProcess
    {
        #region 符合单片机逻辑数据处理
        /// <summary>
        /// 数据的整数个数
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public double SignificantFigure(double input, int i)
        {
            // Zero has no significant digit, and 1/0 below would be infinite, so it is handled
            // first.
            if (input == 0)
            {
                return 0;
            }
            else
            {
                // For magnitudes above 1, the integer digit count is subtracted: 123.456 with i =
                // 3 has log10 2.09, so 3 digits, i = 0 and the result 123.
                if (input > 1 || input < -1)
                {
                    i -= (int)Math.Log10(Math.Abs(input)) + 1;
                }
                else
                {
                    // For magnitudes up to 1, the leading zeros after the point are added: 0.0123
                    // with i = 2 gives 1/0.0123 ≈ 81.3 and log10 1.91, so i = 3 and the result is
                    // 0.012. Exactly 1 or -1 lands here with i unchanged.
                    i += (int)Math.Log10(Math.Abs(1 / input));
                }

                // Math.Round accepts only 0 to 15 digits, so a very small input that pushes i
                // above 15 throws; the Process callers catch it and return "". Midpoints round to
                // even.
                if (i >= 0)
                {
                    input = Math.Round(input, i);
                    return input;
                }
                // A negative i means more integer digits than wanted, and the value is then only
                // truncated toward zero, not rounded, so 12345.6 with i = 3 returns 12345.
                return (int)input;
            }
        }

        /// <summary>
        /// 小数点后的位数
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public int AfterPoint(double input)
        {
            // Counts the characters after the last '.' in the current culture's default text, so
            // 0.0123 gives length 6, dot at 1, result 4. A value printed without a '.' gives 0.
            string s = input.ToString();
            int length = s.Length;
            int count = 0;
            if (s.IndexOf(".") == -1)
            {
                return 0;
            }
            else
            {
                count = s.LastIndexOf(".");
            }
            return length - count - 1;
        }

        /// <summary>
        /// 流速后处理
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string FlowSpeedProcess(string str)
        {
            try
            {
                double speed = Convert.ToDouble(str);
                // Values below 1, including every negative, keep two significant figures and then
                // at most three decimals, so 0.000456 becomes 0.00046 and then 0.
                if (speed < 1)
                {
                    speed = SignificantFigure(speed, 2);
                    if (AfterPoint(speed) > 3)
                    {
                        speed = Math.Round(speed, 3);
                    }
                }
                else if (speed == 1)
                {
                    // Exactly 1 and values above it keep three significant figures, so 2.3456
                    // becomes 2.35 and 1234.5 becomes 1234.
                    speed = SignificantFigure(speed, 3);
                }
                else if (speed > 1)
                {
                    speed = SignificantFigure(speed, 3);
                }
                // NaN matches no branch and comes out as "NaN". The default ToString drops
                // trailing zeros, so 0.50 prints as "0.5".
                return speed.ToString();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 流速后处理
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string FlowSpeedProcess(object obj)
        {
            try
            {
                // Applies the same rules as the string overload, with the equal-to-1 and above-1
                // cases merged; a null object converts to 0, and a value that cannot convert is
                // caught and gives "".
                double speed = Convert.ToDouble(obj);
                if (speed < 1)
                {
                    speed = SignificantFigure(speed, 2);
                    if (AfterPoint(speed) > 3)
                    {
                        speed = Math.Round(speed, 3);
                    }
                }
                else if (speed >= 1)
                {
                    speed = SignificantFigure(speed, 3);
                }
                return speed.ToString();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 水深后处理
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string DepthProcess(string str)
        {
            try
            {
                double depth = Convert.ToDouble(str);
                int wholeDepth;
                // At 100 and above the fraction is dropped by truncation, so 123.9 gives "123".
                if (depth >= 100)
                {
                    wholeDepth = (int)depth;
                    return wholeDepth.ToString();
                }

                // Between 5 and 100 one decimal is kept (12.345 gives 12.3); below 5, including
                // negatives, two are kept (4.567 gives 4.57).
                if (depth >= 5)
                {
                    depth = Math.Round(depth, 1);
                }
                else
                {
                    depth = Math.Round(depth, 2);
                }

                return depth.ToString();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 水深后处理
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string DepthProcess(object obj)
        {
            try
            {
                // Applies the same rules as the string overload.
                double depth = Convert.ToDouble(obj);
                int wholeDepth;
                if (depth >= 100)
                {
                    wholeDepth = (int)depth;
                    return wholeDepth.ToString();
                }

                if (depth >= 5)
                {
                    depth = Math.Round(depth, 1);
                }
                else
                {
                    depth = Math.Round(depth, 2);
                }

                return depth.ToString();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 河宽后处理
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string WidthProcess(string str)
        {
            try
            {
                double width = Convert.ToDouble(str);
                // Three significant figures come first, then a decimal cap set by the rounded
                // size: 7.456 becomes 7.46 and then 7.5, and 0.4567 becomes 0.457 and then 0.46.
                width = SignificantFigure(width, 3);
                // The threshold is tested after the significant-figure step, so 4.996 rounds to 5
                // and takes the one-decimal branch.
                if (width >= 5)
                {
                    if (AfterPoint(width) > 1)
                    {
                        width = Math.Round(width, 1);
                    }
                }
                else
                {
                    if (AfterPoint(width) > 2)
                    {
                        width = Math.Round(width, 2);
                    }
                }
                return width.ToString();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 河宽后处理
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string WidthProcess(object obj)
        {
            try
            {
                double width = Convert.ToDouble(obj);
                // Same steps as the string overload.
                width = SignificantFigure(width, 3);
                if (width >= 5)
                {
                    if (AfterPoint(width) > 1)
                    {
                        width = Math.Round(width, 1);
                    }
                }
                else
                {
                    if (AfterPoint(width) > 2)
                    {
                        width = Math.Round(width, 2);
                    }
                }
                return width.ToString();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 流量后处理
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string DischargeProcess(string str)
        {
            try
            {
                double discharge = Convert.ToDouble(str);
                // Three significant figures, then at most two decimals: 0.01234 becomes 0.0123 and
                // then 0.01, while 56.789 becomes 56.8 and is kept.
                discharge = SignificantFigure(discharge, 3);
                if (AfterPoint(discharge) > 2)
                {
                    discharge = Math.Round(discharge, 2);
                }
                return discharge.ToString();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 流量后处理
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string DischargeProcess(object obj)
        {
            try
            {
                double discharge = Convert.ToDouble(obj);
                // Same steps as the string overload.
                discharge = SignificantFigure(discharge, 3);
                if (AfterPoint(discharge) > 2)
                {
                    discharge = Math.Round(discharge, 2);
                }
                return discharge.ToString();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 相对误差5％的判断
        /// </summary>
        /// <param name="str">单次测速流速</param>
        /// <param name="average">单次平均流速</param>
        /// <returns></returns>
        public bool IsErrorOver(string str, string average)
        {
            bool istrue = false;
            try
            {
                // Takes the relative gap between the average and the magnitude of the single
                // reading: average 1.00 and reading -1.06 give 0.06, above 5%, so the result is
                // true. Only the reading's sign is dropped; the average is used as is. Double
                // division does not throw: a zero average with a nonzero reading gives infinity
                // and true, while both zero give NaN and false.
                if (Math.Abs((Convert.ToDouble(average) - Math.Abs(Convert.ToDouble(str))) / Convert.ToDouble(average)) > 0.05)
                {
                    istrue = true;
                }
            }
            catch
            {
                // Unparseable input counts as over the limit.
                istrue = true;
            }
            return istrue;
        }

        /// <summary>
        /// 单次平均水道转换成的数据
        /// </summary>
        /// <param name="leftValue">左水道值</param>
        /// <param name="rightValue">右水道值</param>
        /// <returns></returns>
        public string OneTimeAverage(string leftValue, string rightValue)
        {
            string result = "";
            double res = 0;
            try
            {
                // Null and empty are treated alike. When both sides have values, their magnitudes
                // are averaged and formatted to three decimals: "-1.2" and "1.5" give 1.35, shown
                // as "1.350".
                if (leftValue != "" && leftValue != null && rightValue != "" && rightValue != null)
                {
                    res = (Math.Abs(Convert.ToDouble(leftValue)) + Math.Abs(Convert.ToDouble(rightValue))) / 2;
                }
                else if (leftValue == "" || leftValue == null)
                {
                    // A single present side is returned exactly as given, without absolute value
                    // or formatting. When both are missing no branch returns, so res stays 0 and
                    // the result is "0.000".
                    if (rightValue != "" && rightValue != null)
                    {
                        return rightValue;
                    }
                }
                else if (rightValue == "" || rightValue == null)
                {
                    return leftValue;
                }
                result = res.ToString("F3");
            }
            catch
            {
                result = "";
            }
            return result;
        }

        /// <summary>
        /// 总平均流速的后处理
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string TotalFlowSpeedProcess(string str)
        {
            string data = "";
            try
            {
                double speed = Convert.ToDouble(str);
                // Unlike the other processors, the fixed-point format keeps trailing zeros: 0.05
                // gives "0.050" and 1.2 gives "1.20". Negative speeds are all below 0.1 and get
                // three decimals.
                if (speed < 0.1)
                {
                    speed = Math.Round(speed, 3);
                    data = speed.ToString("F3");
                }
                else
                {
                    speed = Math.Round(speed, 2);
                    data = speed.ToString("F2");
                }
            }
            catch
            {
                data = "";
            }
            return data;
        }

        /// <summary>
        /// 总平均流速的后处理
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string TotalFlowSpeedProcess(object obj)
        {
            string data = "";
            try
            {
                // Same rules as the string overload.
                double speed = Convert.ToDouble(obj);
                if (speed < 0.1)
                {
                    speed = Math.Round(speed, 3);
                    data = speed.ToString("F3");
                }
                else
                {
                    speed = Math.Round(speed, 2);
                    data = speed.ToString("F2");
                }
            }
            catch
            {
                data = "";
            }
            return data;
        }

        /// <summary>
        /// 秒数转成时间
        /// </summary>
        /// <param name="second"></param>
        /// <returns></returns>
        public string SecondConvertToTime(double second)
        {
            // The seconds are added to a fixed midnight, and the day part counts whole days since
            // then. For example, 90061 seconds gives "1天01时01分01秒".
            DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0);
            dateTime = dateTime.AddSeconds(second);
            // The day count comes from the TimeSpan rather than a "dd" specifier, which shows day
            // of month and would restart after 31 days. The Chinese characters are not format
            // specifiers and are copied literally. Negative seconds give a time before midnight
            // and a day count truncated toward zero: -1 gives "0天23时59分59秒".
            return (dateTime - new DateTime(1970, 1, 1, 0, 0, 0)).Days + dateTime.ToString("天HH时mm分ss秒");
        }

        /// <summary>
        /// 求两个数的平均值
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        public Double AverageNumber(double first, double second)
        {
            // The sum is taken before halving, so two values near double.MaxValue give infinity.
            return (first + second) / 2;
        }

        /// <summary>
        /// 数据平均值
        /// </summary>
        /// <param name="datas">数据集合</param>
        /// <returns></returns>
        public float DataAverage(float[] datas)
        {
            // Enumerable.Average throws on an empty sequence, so null and empty arrays return 0
            // instead.
            if (datas != null && datas.Length != 0)
            {
                return datas.Average();
            }
            else
            {
                return 0;
            }
            
        }

        /// <summary>
        /// 数据平均值
        /// </summary>
        /// <param name="datas">数据集合</param>
        /// <returns></returns>
        public double DataAverage(object[] obj)
        {
            double d = 0;
            for (int i = 0; i < obj.Length; i++)
            {
                d += Convert.ToDouble(obj[i]);
            }
            return d / obj.Length;
        }

        /// <summary>
        /// 计算误差
        /// </summary>
        /// <param name="datas">数据集合</param>
        /// <returns></returns>
        public float DataError(float[] datas)
        {
            // Computes the sample standard deviation with an n - 1 divisor: {1, 2, 3} has mean 2
            // and squared deviations summing to 2, and 2 / 2 = 1 has square root 1. One element
            // gives 0 / 0, NaN. An empty array never runs the lambda, so the sum is 0 and the
            // result is the square root of 0 / -1, zero.
            return (float)Math.Sqrt((float)datas.Sum(d => Math.Pow(d - datas.Average(), 2)) / (datas.Count() - 1));
        }
        #endregion
    }
}
