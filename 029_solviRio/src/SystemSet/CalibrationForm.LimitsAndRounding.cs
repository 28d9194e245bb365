/*
 * Clamps the calibration form's numeric inputs to their ranges, updates the linearity and
 * deviation verdict labels, and formats and scores flow-speed values. FlowSpeedProcess rounds a
 * speed to three significant figures when its magnitude is 1 or more, and to two below that. It
 * uses SignificantFigure to do the rounding and AfterPoint to count decimals before padding or
 * trimming. stdDevCaculate evaluates one of three fitted models for each reading and passes every
 * fitted velocity through FlowSpeedProcess. It collects those velocities in vel and turns the
 * relative residuals into a percentage spread, which randomCaculate then doubles.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace solviRio.SystemSet
{
    public partial class CalibrationForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Pulls the value back inside Minimum..Maximum; the numLine, numPositive, numDeviation and
        /// numSign handlers repeat the same two checks.
        /// </summary>
        private void numTotal_ValueChanged(object sender, System.EventArgs e)
        {
            if (numTotal.Value < numTotal.Minimum)
                numTotal.Value = numTotal.Minimum;
            if (numTotal.Value > numTotal.Maximum)
                numTotal.Value = numTotal.Maximum;
        }
        private void numLine_ValueChanged(object sender, System.EventArgs e)
        {
            if (numLine.Value < numLine.Minimum)
                numLine.Value = numLine.Minimum;
            if (numLine.Value > numLine.Maximum)
                numLine.Value = numLine.Maximum;
            var cirt = Convert.ToDouble(numLine.Value);
            // The linetest flag wins over the entered value: when it is set, the label shows its
            // message and the 1.64 threshold is never checked.
            if (linetest)
            {
                lblLineTest.Text = "传感器工作正常，数据非线性！";
                return;
            }
            // Only values strictly below 1.64 get this message; 1.64 itself and anything above
            // fall through to the last one.
            if (cirt < 1.64)
            {
                lblLineTest.Text = "合格！";
                return;
            }
            lblLineTest.Text = "此项数据非阳性！";
        }
        private void numPositive_ValueChanged(object sender, System.EventArgs e)
        {
            if (numPositive.Value < numPositive.Minimum)
                numPositive.Value = numPositive.Minimum;
            if (numPositive.Value > numPositive.Maximum)
                numPositive.Value = numPositive.Maximum;
        }
        private void numDeviation_ValueChanged(object sender, System.EventArgs e)
        {
            if (numDeviation.Value < numDeviation.Minimum)
            {
                numDeviation.Value = numDeviation.Minimum;
            }
            if (numDeviation.Value > numDeviation.Maximum)
                numDeviation.Value = numDeviation.Maximum;
            // The verdict depends only on the valuetest flag, not on the number just entered.
            if (!valuetest)
            {
                lblDeviation.Text = "此项数据非阳性！";
                return;
            }
            lblDeviation.Text = "合格！";
        }

        private void numSign_ValueChanged(object sender, System.EventArgs e)
        {
            if (numSign.Value < numSign.Minimum)
                numSign.Value = numSign.Minimum;
            if (numSign.Value > numSign.Maximum)
                numSign.Value = numSign.Maximum;
        }

       
        public string FlowSpeedProcess(string str)
        {
            try
            {
                string value = "";
                // The exponent form a double prints for tiny or huge values (e.g. "1E-05") is read
                // as well.
                decimal speed = decimal.Parse(str, System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowExponent);
                decimal abs = Math.Abs(speed);
                // Zero converts to a false boolean, so a zero speed returns an empty string rather
                // than a formatted number.
                if (!Convert.ToBoolean((float)Convert.ToDouble(speed)))
                {
                    return "";
                }
                // Magnitudes of 1 or more keep three significant figures and are padded to three
                // digits: 5 becomes 5.00, 1.5 becomes 1.50, and 12.345 rounds to 12.3 and stays.
                if ((abs > 1m) || (abs == 1m))
                {
                    speed = Convert.ToDecimal(SignificantFigure(speed, 3));
                    value = speed.ToString();
                    string integer = Math.Abs(speed).ToString();
                    if (value.Contains("."))
                    {
                        // Digits are counted on the absolute value so a minus sign is not counted;
                        // -1.5 gives digits 15 and becomes -1.50.
                        string digits = integer.Replace(".", "");
                        if (digits.Length == 2)
                            value += "0";
                        else if (digits.Length == 1)
                            value += "00";
                    }
                    else if (integer.Length == 1)
                    {
                        value += ".00";
                    }
                    else if (integer.Length == 2)
                    {
                        value += ".0";
                    }
                    return value;
                }
                // Below 1 only two significant figures remain; for example 0.0456 rounds to 0.046,
                // 0.04 pads to 0.040 and 0.5 pads to 0.50.
                speed = Convert.ToDecimal(SignificantFigure(speed, 2));
                value = speed.ToString();
                abs = Math.Abs(speed);
                if (abs == 0m)
                {
                    return "0.0";
                }
                int places = AfterPoint(speed);
                // Under 0.1 at most three decimals survive, so 0.00456 goes to 0.0046 and then
                // 0.005; values from 0.1 up to 1 keep two.
                if (abs < 0.1m)
                {
                    if (places > 3)
                        value = Math.Round(speed, 3).ToString();
                    else if (places == 2)
                        value += "0";
                }
                else if (places > 2)
                {
                    value = Math.Round(speed, 2).ToString();
                }
                else if (places == 1)
                {
                    value += "0";
                }
                return value;
            }
            catch
            {
                // Any parse or conversion failure yields an empty string, the same result as a
                // zero speed.
                return "";
            }
        }

        /// <summary>
        /// Turns n into a decimal-place count from the base-10 magnitude. 12.345 with n=3 gives
        /// 3-1-1=1 place, and 0.0456 with n=2 gives 2+1=3 places. A negative count is raised to 0,
        /// so 12345 with n=3 keeps every integer digit.
        /// </summary>
        public string SignificantFigure(decimal aNumber, int n)
        {
            double doubleValue = Convert.ToDouble(aNumber.ToString());
            decimal value;
            if (!Convert.ToBoolean((float)doubleValue))
                return "0";
            if (doubleValue == 0.0)
            {
                return "0";
            }
            if ((doubleValue > 1.0) || (doubleValue < -1.0))
                n = n - (int)Math.Log10(Math.Abs(doubleValue)) - 1;
            else
                n += (int)Math.Log10(1.0 / Math.Abs(doubleValue));
            if (n < 0)
            {
                n = 0;
            }
            value = Math.Round(aNumber, n);
            return value.ToString();
        }

        /// <summary>
        /// Counts the characters after the first '.' in the decimal's string form, so trailing
        /// zeros held by its scale count: 0.040 gives 3, and 12 gives 0.
        /// </summary>
        public int AfterPoint(decimal input)
        {
            string numberText = input.ToString();
            if (numberText.Contains("."))
            {
                int decimalPlaces = numberText.Length - numberText.IndexOf(".") - 1;
                return decimalPlaces;
            }
            return 0;
        }

        /// <summary>
        /// type picks the model: 0 is linear in arr1, 1 is quadratic, and 2 uses a slope that
        /// shifts with level. Any other type leaves the sum at zero and adds nothing to vel. arr2,
        /// and level for type 2, must be at least as long as arr1.
        /// </summary>
        private double stdDevCaculate(int type, double[] arr1, double[] arr2, double[] level, double[] cofflist, ref List<double> vel)
        {
            double sumOfSquares = 0.0;
            double velocity = 0.0;
            if (type == 0)
            {
                for (int i = 0; i < arr1.Length; i++)
                {
                    velocity = cofflist[0] + cofflist[1] * arr1[i];
                    // Each fitted velocity is rounded through FlowSpeedProcess first, so the
                    // residual is taken against the formatted value that also goes into vel.
                    velocity = Convert.ToDouble(FlowSpeedProcess(velocity.ToString("F5")));
                    vel.Add(velocity);
                    // The residual is relative to the fitted velocity, not to the measured one.
                    sumOfSquares += Math.Pow((arr2[i] - velocity) / velocity, 2.0);
                }
            }
            else if (type == 1)
            {
                for (int j = 0; j < arr1.Length; j++)
                {
                    velocity = cofflist[0] + cofflist[1] * arr1[j] + cofflist[2] * arr1[j] * arr1[j];
                    velocity = Convert.ToDouble(FlowSpeedProcess(velocity.ToString("F5")));
                    vel.Add(velocity);
                    sumOfSquares += Math.Pow((arr2[j] - velocity) / velocity, 2.0);
                }
            }
            else if (type == 2)
            {
                for (int j = 0; j < arr1.Length; j++)
                {
                    velocity = cofflist[0] + (cofflist[1] + cofflist[2] * level[j]) * arr1[j];
                    velocity = Convert.ToDouble(FlowSpeedProcess(velocity.ToString("F5")));
                    vel.Add(velocity);
                    sumOfSquares += Math.Pow((arr2[j] - velocity) / velocity, 2.0);
                }
            }

            // Four points with relative residuals 0.01, -0.02, 0.01 and 0 sum to 0.0006. Dividing
            // by 4-2 gives 0.0003, whose square root is about 0.01732. Multiplied by 100 and
            // passed through the F2 round trip, that gives 1.73.
            double stdDev = Math.Sqrt(sumOfSquares / (arr1.Length - 2)) * 100.0;
            stdDev = Convert.ToDouble(stdDev.ToString("F2"));
            return stdDev;
        }

        private double randomCaculate(double stddev)
        {
            // Twice the standard deviation, rounded to two decimals through a string: 1.73 gives
            // 3.46.
            return Convert.ToDouble((2.0 * stddev).ToString("F2"));
        }
    }
}
