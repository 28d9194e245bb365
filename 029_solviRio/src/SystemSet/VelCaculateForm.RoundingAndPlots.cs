/*
 * Formats flow-speed readings to a fixed number of significant figures for display, turns test
 * statistics into pass or fail labels, draws point and spline series on chart1, keeps three
 * numeric inputs within ±100, and releases designer components. FlowSpeedProcess parses the text
 * and calls SignificantFigure to round it: three figures at or above 1, two below 1. It then uses
 * AfterPoint to count decimals and pads or trims the text to match. The label handlers read the
 * linetest and valuetest fields of the form. AddScatterPlot and AddLinePlot both draw into
 * ChartArea2.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using solviRio.SystemSet;


namespace solviRio.SystemSet
{
    public partial class VelCaculateForm : Form
    {
          public string FlowSpeedProcess(string str)  //计算流量数据进行有效数字处理
          {
              string speedText = "";
              decimal speedValue;
              string magnitudeText;
              decimal speedMagnitude;
              string digits;
              string formatted;

              try
              {
                  speedText = "";//定义结果字符串
                  speedValue = Convert.ToDecimal(str);
                  int decimalCount;
                  speedMagnitude = Math.Abs(speedValue);
                  // A zero input returns "0.00".
                  if ((float)speedValue == 0)
                  {
                      formatted = "0.00";
                  }
                  //1.对平均速度做有效数字处理
                  //1.1 确定平均速度的量纲
                  else if (speedMagnitude >= 1)//当流量平均值的绝对值>=1
                  {
                      //1.2对待处理的平均速度保留三位有效数字
                      speedValue = Convert.ToDecimal(SignificantFigure(speedValue, 3));
                      //1.3将处理后的结果转化为字符串
                      speedText = speedValue.ToString();
                      //1.4提取数字位数
                      magnitudeText = Math.Abs(speedValue).ToString();
                      //1.5 位数不足三位时补零
                      if (speedText.Contains("."))
                      {
                          // The digit count comes from the absolute text so a minus sign is not
                          // counted; 2.5 gives "25", two digits, so one zero is appended to make
                          // 2.50.
                          digits = magnitudeText.Replace(".", "");
                          if (digits.Length == 2)
                          {
                              speedText = speedText + "0";
                          }
                          else if (digits.Length == 1)
                          {
                              speedText = speedText + "00";
                          }
                      }
                      else
                      {
                          // Whole results are padded the same way: 5 gets ".00" and 42 gets ".0".
                          // Three or more integer digits, such as 1234, which SignificantFigure
                          // leaves unrounded, get no decimals.
                          if (magnitudeText.Length == 1)
                          {
                              speedText = speedText + ".00";
                          }
                          else if (magnitudeText.Length == 2)
                          {
                              speedText = speedText + ".0";
                          }
                      }
                      formatted = speedText;
                  }
                  else // 当流量平均值的绝对值<1
                  {
                      // Below 1 only two figures are kept. Decimal rounding goes to even on
                      // midpoints, so 0.125 becomes 0.12 rather than 0.13.
                      speedValue = Convert.ToDecimal(SignificantFigure(speedValue, 2));
                      speedText = speedValue.ToString();
                      speedMagnitude = Math.Abs(speedValue);
                      if (speedMagnitude == 0)//处理后的值=0时
                      {
                          formatted = "0.00";
                      }
                      else
                      {
                          decimalCount = AfterPoint(speedValue);
                          // Below 0.1 the text shows at most three decimals: 0.0012 is rounded to
                          // 0.001, and a two-decimal result such as 0.05 is padded to 0.050.
                          if (speedMagnitude < 0.1m)
                          {
                              if (decimalCount > 3)
                              {
                                  speedText = Math.Round(speedValue, 3).ToString();
                              }
                              else if (decimalCount == 2)
                              {
                                  speedText = speedText + "0";
                              }
                          }
                          else
                          {
                              // From 0.1 up to 1 the text shows two decimals, so 0.3 becomes 0.30.
                              if (decimalCount > 2)
                              {
                                  speedText = Math.Round(speedValue, 2).ToString();
                              }
                              else if (decimalCount == 1)
                              {
                                  speedText = speedText + "0";
                              }
                          }
                          formatted = speedText;
                      }
                  }
              }
              catch
              {
                  // Any parse or conversion failure, such as non-numeric text, yields an empty
                  // string instead of an exception.
                  formatted = "";
              }
              return formatted;


          }
        /// <summary>
        /// Rounds e to n significant figures and returns the result as text, with zero returned
        /// early as "0.00". The logarithm is taken on a double copy, while the rounding itself is
        /// done on the decimal.
        /// </summary>
        public string SignificantFigure(decimal e, int n) //提取有效数字
        {
            double doubleValue;
            decimal rounded;
            doubleValue = Convert.ToDouble(e.ToString());
            if (doubleValue == 0) //1.判断是否为0
            {
                return "0.00";
            }
            // Decimals to keep are the requested figures minus the integer digits, or plus the
            // leading zeros after the point. For 12.345 with 3 figures, floor(log10) is 1, so
            // n = 1 and the result is 12.3.
            n = n - (int)Math.Floor(Math.Log10(Math.Abs(doubleValue))) - 1;
            // Clamping means large values keep their whole integer part: 1234 with three figures
            // gives n = -1, then 0, so the result stays 1234.
            if (n < 0)
            {
                n = 0;
            }  //负数：有效数字截取至整数部分；
            rounded = Math.Round(e, n);
            return (rounded).ToString();
        }
        /// <summary>
        /// Counts the characters after the first "." in the decimal's text, which follows its
        /// scale, so 0.050 gives 3 and 12 gives 0.
        /// </summary>
        public int AfterPoint(decimal input)//计算output,确定要保留的有效数字
        {
            string s = input.ToString();
            if (s.IndexOf(".") > 0)
                return s.Length - s.IndexOf(".") - 1;
            else return 0;
        }


        /// <summary>
        /// Shows the pass text while the value is below 1.15 and the fail text otherwise. The check
        /// is repeated on every change.
        /// </summary>
        private void numSigntest_ValueChanged(object sender, EventArgs e)
        {
            if ((double)numSigntest.Value < 1.15)
            {
                lblSigntest.Text = "合格";
            }
            else
            {
                lblSigntest.Text = "不合格";
            }
        }
        /// <summary>
        /// When linetest is true, n stays 0 and the label is cleared. Otherwise values below 1.64
        /// pass and the rest fail.
        /// </summary>
        private void numLine_ValueChanged(object sender, EventArgs e)
        {
            double i = (double)numLine.Value;
            int n = 0;
            if (!linetest)
            {
                if (i < 1.64)
                {
                    n = 1;
                }
                else
                {
                    n = 2;
                }
            }
            switch (n)
            {
                case 1:
                    lblLineTest.Text = "合格";
                    break;
                case 2:
                    lblLineTest.Text = "不合格";
                    break;
                default:
                    lblLineTest.Text = "";
                    break;
            }

        }
        /// <summary>
        /// The label depends only on the valuetest field, not on the control's new value.
        /// </summary>
        private void numDeviation_ValueChanged(object sender, EventArgs e)
        {
            if (valuetest)
            {
                lblDeviation.Text = "合格";
            }
            else
            {
                lblDeviation.Text = "不合格";
            }
        }
        /// <summary>
        /// Builds series "1" of red circular markers in ChartArea2 from paired arrays, so arrY must
        /// be at least as long as arrX. The style settings are reapplied on each pass, but only the
        /// points accumulate.
        /// </summary>
        private void AddScatterPlot(double[] arrX, double[] arrY)//画散点图
        {
            System.Windows.Forms.DataVisualization.Charting.Series SeriesPoint1 = new System.Windows.Forms.DataVisualization.Charting.Series("1");
            int k;
            for (k = 0; k < arrX.Length; k++)
            {


                SeriesPoint1.ChartArea = "ChartArea2";
                SeriesPoint1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
                SeriesPoint1.Color = System.Drawing.Color.Gray;
                SeriesPoint1.LabelBackColor = System.Drawing.Color.Red;
                SeriesPoint1.MarkerColor = System.Drawing.Color.Red;
                SeriesPoint1.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
                SeriesPoint1.MarkerSize = 5;
                SeriesPoint1.Points.AddXY(arrX[k], arrY[k]);//添加点
            }
            // Series names are unique within chart1.Series, so adding while a series "1" is still
            // present fails.
            chart1.Series.Add(SeriesPoint1);
        }
        /// <summary>
        /// Draws paired arrays as a dashed blue spline of width 3 with no markers, in series "2" on
        /// ChartArea2. The same length rule as for the scatter plot applies.
        /// </summary>
        private void AddLinePlot(double[] arrX, double[] arrY)//画线
        {
            System.Windows.Forms.DataVisualization.Charting.Series SeriesLine = new System.Windows.Forms.DataVisualization.Charting.Series("2");
            int k;
            for (k = 0; k < arrX.Length; k++)
            {
                SeriesLine.ChartArea = "ChartArea2";

                SeriesLine.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
                SeriesLine.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
                SeriesLine.Color = System.Drawing.Color.Blue;
                SeriesLine.BorderWidth = 3;
                SeriesLine.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.None;
                SeriesLine.Points.AddXY(arrX[k], arrY[k]);//添加线

            }

            chart1.Series.Add(SeriesLine);
        }

        /// <summary>
        /// Clamps the entered value to the range -100 to 100. Writing Value raises this handler
        /// again, but the new value is already in range, so the second call changes nothing.
        /// </summary>
        private void numRandom_ValueChanged(object sender, EventArgs e)
        {

            if (numRandom.Value > 100)
            {
                numRandom.Value = 100;
            }
            if (numRandom.Value < -100)
            {
                numRandom.Value = -100;
            }
        }

        /// <summary>
        /// Same ±100 clamp as numRandom, applied to numstd.
        /// </summary>
        private void numstd_ValueChanged(object sender, EventArgs e)
        {
            if (numstd.Value > 100)
            {
                numstd.Value = 100;

            }
            if (numstd.Value < -100)
            {
                numstd.Value = -100;

            }
        }

        /// <summary>
        /// Same ±100 clamp as numRandom, applied to numError.
        /// </summary>
        private void numError_ValueChanged(object sender, EventArgs e)
        {
            if (numError.Value > 100)
            {
                numError.Value = 100;
            }
            if (numError.Value < -100)
            {
                numError.Value = -100;
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose call with disposing set
            // to true, and only when any were created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
