/*
 * Turns raw measurement strings into display text for depth, flow speed and width, and fills the
 * form's water-level fields from a chosen level file. SignificantFigure rounds to a count of
 * significant figures and AfterPoint counts digits after the separator; FlowSpeedProcess and
 * WidthProcess chain both, then pad or trim the text to a set number of decimals. The depth
 * methods round by magnitude bands instead. The button handler parses "time,level" lines into a
 * dictionary and passes the span of the form's lines list to UpdateWaterLevelInfo, which finds
 * same-day samples through TimeJuge1 and writes the converted levels.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FCollector.DataStruct;
using FReport.Properties;

namespace FReport
{
    public partial class FlowResult : Form
    {
        /// <summary>
        /// 用于计算百分比有效数字的小数点位数计算
        /// 返回存储变量类型“String”  
        /// </summary>
        /// <param name="e">输入原始数据</param>
        /// <param name="n">有效数字个数</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string SignificantFigure(decimal e, int n)
        {
            // The digit count is worked out on a double copy, but the rounding itself is done on
            // the original decimal e, so the returned text keeps decimal precision.
            double d = 0.0;
            decimal c = 0;
            d = Convert.ToDouble(e.ToString());
            // Any zero input, positive or negative, returns "0" before Math.Log10 is reached,
            // which would otherwise give negative infinity.
            if (!Convert.ToBoolean((float)d) || d == 0)
            {
                return "0";
            }
            // For |d| > 1 the decimals kept are n minus the integer digits. Example: 12.345
            // with n = 3 gives floor(log10) = 1, so n = 3 - 1 - 1 = 1 and the result is 12.3.
            // For |d| <= 1 they are n plus the leading zeros after the point. Example: 0.0123
            // with n = 2 gives floor(log10) = -2, so n = 2 + 2 - 1 = 3 and the result is 0.012.
            n = n - (int)Math.Floor(Math.Log10(Math.Abs(d))) - 1;
            // A negative n means the value has more integer digits than n allows. Decimals are
            // then clamped to 0, and the returned text comes from e alone. Example: 12345 with n =
            // 3 gives n = 3 - 4 - 1 = -2, so n becomes 0 and the result is "12345".
            if (n < 0)
            {
                d = Math.Round(d / Math.Pow(10, 0 - n), 0) * Math.Pow(10, 0 - n);
                n = 0;
            }
            // Math.Round on a decimal rounds half to even and never adds trailing zeros, so 1.2
            // rounded to 2 places stays "1.2". The callers pad such results themselves.
            c = Math.Round(e, n);
            return c.ToString();
        }

        /// <summary>
        /// 输入值小数点的位数计算
        /// </summary>
        /// <param name="input">测量值数据</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int AfterPoint(decimal input)
        {
            // The count is taken from the decimal's own text, so trailing zeros in its scale are
            // counted. For example, 1.50 gives 2 and 3 gives 0.
            string s = input.ToString();
            if (s.Contains(Resources.strPoint))
            {
                return s.Length - s.IndexOf(Resources.strPoint) - 1;
            }
            else
            {
                return 0;
            }
        }

        //瞬深的计算
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string DepthProcess(string str)
        {
            // Zero, and any text Convert.ToDecimal cannot parse, both give an empty string. Other
            // values are rounded by band: above 100 to a whole number, above 5 up to 100 to one
            // decimal, and 5 or below, negatives included, to two decimals.
            string DepthStr = "";
            try
            {
                decimal depth = Convert.ToDecimal(str);
                if (Convert.ToBoolean((float)Convert.ToDouble(depth)))
                {
                    if (depth > 100)
                    {
                        // Convert.ToInt32 rounds a decimal half to even, so 123.6 becomes "124"
                        // and 100.5 would become "100".
                        int depthInt = Convert.ToInt32(depth);
                        DepthStr = depthInt.ToString();
                    }
                    else if (depth > 5 && depth <= 100)
                    {
                        depth = Math.Round(depth, 1);
                        DepthStr = depth.ToString();
                    }
                    else if (depth == 0)
                    {
                        DepthStr = "0";
                    }
                    else
                    {
                        // Example: 3.456 rounds to "3.46".
                        depth = Math.Round(depth, 2);
                        DepthStr = depth.ToString();
                    }
                }
                else
                {
                    DepthStr = "";
                }
            }
            catch
            {
                DepthStr = "";
            }
            return DepthStr;
        }

        //瞬深的计算
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string DepthProcessNew(string str)
        {
            // Uses the same bands as DepthProcess without the whole-number band, so 123.46 gives
            // "123.5" rather than "123". Zero and unparsable text give an empty string.
            string DepthStr = "";
            try
            {
                decimal depth = Convert.ToDecimal(str);
                if (Convert.ToBoolean((float)Convert.ToDouble(depth)))
                {
                    if (depth > 5)
                    {
                        depth = Math.Round(depth, 1);
                    }
                    else
                    {
                        depth = Math.Round(depth, 2);
                    }
                    DepthStr = depth.ToString();
                }
                else
                {
                    DepthStr = "";
                }
            }
            catch
            {
                DepthStr = "";
            }
            return DepthStr;
        }

        //流速的计算
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string FlowSpeedProcess(string str)
        {
            // Magnitudes of 1 or more keep three significant figures and smaller ones keep two,
            // with the sign kept. Zero or unparsable input gives an empty string.
            string SpeedStr = "";
            try
            {
                string FlowSpeed = "";
                decimal speedValue = Convert.ToDecimal(str);
                decimal speedMagnitude = Math.Abs(speedValue);
                if (Convert.ToBoolean((float)Convert.ToDouble(speedValue)))
                {
                    if (speedMagnitude >= 1 || speedMagnitude == 1)
                    {
                        speedValue = Convert.ToDecimal(SignificantFigure(speedValue, 3));
                        FlowSpeed = speedValue.ToString();
                        string magnitudeText = Math.Abs(speedValue).ToString();
                        // Digits are counted on the magnitude text with the separator removed, so
                        // the minus sign is not counted. Example: 1.2 rounds to "1.2", whose
                        // digits "12" have length 2, so "0" is appended to make "1.20".
                        if (FlowSpeed.Contains(Resources.strPoint))
                        {
                            string digits = magnitudeText.Replace(Resources.strPoint, Resources.strNull);
                            if (digits.Length == 2)
                            {
                                FlowSpeed += "0";
                            }
                            else if (digits.Length == 1)
                            {
                                FlowSpeed += Resources.strMov;
                            }
                        }
                        else if (magnitudeText.Length == 1)
                        {
                            FlowSpeed += Resources.strMov;
                        }
                        else if (magnitudeText.Length == 2)
                        {
                            FlowSpeed += Resources.strMov;
                        }
                        SpeedStr = FlowSpeed;
                    }
                    else
                    {
                        // Example: 0.05 gives floor(log10) = -2, so three decimals are kept. The
                        // result "0.05" has count 2, and since it is at most 0.1 a "0" is
                        // appended, giving "0.050".
                        speedValue = Convert.ToDecimal(SignificantFigure(speedValue, 2));
                        FlowSpeed = speedValue.ToString();
                        speedMagnitude = Math.Abs(speedValue);
                        if (speedMagnitude == 0)
                        {
                            SpeedStr = Resources.strNull;
                        }
                        else
                        {
                            int count = AfterPoint(speedValue);
                            // Values of 0.1 or less are held to three decimals. Example: 0.00123
                            // keeps two significant figures as 0.0012, whose count of 4 exceeds 3,
                            // so it is rounded again to "0.001".
                            if (speedMagnitude <= 0.1M)
                            {
                                if (count > 3)
                                {
                                    FlowSpeed = Math.Round(speedValue, 3).ToString();
                                }
                                else if (count == 2)
                                {
                                    FlowSpeed += "0";
                                }
                            }
                            else
                            {
                                // Values above 0.1 are held to two decimals. Example: 0.5 has
                                // count 1, so it becomes "0.50".
                                if (count > 2)
                                {
                                    FlowSpeed = Math.Round(speedValue, 2).ToString();
                                }
                                else if (count == 1)
                                {
                                    FlowSpeed += "0";
                                }
                            }
                            SpeedStr = FlowSpeed;
                        }
                    }
                }
                else
                {
                    SpeedStr = "";
                }
            }
            catch
            {
                SpeedStr = "";
            }
            return SpeedStr;
        }

        /// <summary>
        /// Keeps three significant figures, then adjusts the decimals. Widths of 5 or more keep at
        /// most one decimal, and smaller widths, negatives included, are brought to two decimals.
        /// Zero and unparsable text give an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string WidthProcess(string str)
        {
            string WidthStr = "";
            try
            {
                decimal width = Convert.ToDecimal(str);
                if (Convert.ToBoolean((float)Convert.ToDouble(width)))
                {
                    width = Convert.ToDecimal(SignificantFigure(Convert.ToDecimal(str), 3));
                    WidthStr = width.ToString();
                    int count = AfterPoint(width);
                    // Example: 5.67 keeps three figures as 5.67, and its count of 2 is over 1, so
                    // it becomes "5.7". By contrast, 12.34 becomes 12.3 with a count of 1 and is
                    // left as "12.3".
                    if (width >= 5 || width == 5)
                    {
                        if (count > 1)
                        {
                            WidthStr = Math.Round(width, 1).ToString();
                        }
                        else if (count == 0 && WidthStr.Length < 3)
                        {
                            WidthStr = WidthStr + Resources.strMov;
                        }
                    }
                    else
                    {
                        // Example: 2.5 has count 1, so it becomes "2.50". The value 3 has count 0,
                        // so Resources.strMov is appended instead.
                        if (count > 2)
                        {
                            WidthStr = Math.Round(width, 2).ToString();
                        }
                        else if (count == 0)
                        {
                            WidthStr = WidthStr + Resources.strMov;
                        }
                        else if (count == 1)
                        {
                            WidthStr = WidthStr + "0";
                        }
                    }
                }
                else
                {
                    WidthStr = "";
                }
            }
            catch
            {
                WidthStr = "";
            }
            return WidthStr;
        }

        /// <summary>
        /// The dialog allows several files to be selected, but only FileName, which is the first
        /// selected file, is read. The form's fields change only when that file gives at least one
        /// level and the lines list is not empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnTimeSetOK_Click(object sender, EventArgs e)
        {
            //已选择的文件解析出来的信息
            List<string> resultListFile = new List<string>();
            //读取水文文件
            OpenFileDialog openFileDialog = new OpenFileDialog();
            Dictionary<DateTime, float> waterLevelList = new Dictionary<DateTime, float>();
            openFileDialog.Title = Resources.strWaterLevelFile;
            openFileDialog.Filter = Resources.strFiletXTcSV;
            // FilterIndex is 1-based, so this preselects the second entry of
            // Resources.strFiletXTcSV.
            openFileDialog.FilterIndex = 2;
            openFileDialog.Multiselect = true;
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The file is read with the system default code page, not UTF-8.
            string[] fileLines = File.ReadAllLines(openFileDialog.FileName, Encoding.Default);
            for (int i = 0; i < fileLines.Length; i++)
            {
                string currentLine = fileLines[i];
                // Only lines containing Resources.strMov are read. Each must be "time,level" with
                // a parsable date first and a float second. Other lines are skipped.
                if (currentLine.Contains(Resources.strMov))
                {
                    string[] strInfo = currentLine.Split(',');
                    // A repeated timestamp keeps the first level read for it.
                    DateTime levelTime;
                    float levelValue;
                    if (strInfo.Length < 2 || !DateTime.TryParse(strInfo[0], out levelTime)
                        || !float.TryParse(strInfo[1], out levelValue) || waterLevelList.ContainsKey(levelTime))
                    {
                        continue;
                    }
                    waterLevelList.Add(levelTime, levelValue);
                    resultListFile.Add(strInfo[0]);
                }
            }
            // The time span runs from the first entry's start to the last entry's end, so lines is
            // expected to be in time order.
            if (lines.Count > 0)
            {
                DateTime startTime = lines[0].StartRecordTime;
                DateTime stopTime = lines[lines.Count - 1].EndRecordTime;
                if (waterLevelList.Count > 0)
                {
                    UpdateWaterLevelInfo(startTime, stopTime, waterLevelList);
                }
            }
        }

        /// <summary>
        /// Each sample is looked up through its timestamp. If no usable sample is found for either
        /// the start or the end, a message is shown and the numeric fields keep their old values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateWaterLevelInfo(DateTime startTime, DateTime stopTime, Dictionary<DateTime, float> waterLevelList)
        {
            //水位时间排序
            List<DateTime> waterTiemList = new List<DateTime>();
            float startWaterLevel = 0, endWaterLevel = 0, averageWaterLevel = 0, correctWaterLevel = 0;
            if (waterLevelList.Count > 0)
            {
                waterTiemList.AddRange(waterLevelList.Select(j => j.Key).ToArray());
                // TimeJuge1 uses the first and last list items as range bounds, so the keys must
                // be sorted ascending first.
                waterTiemList = waterTiemList.OrderBy(j => j).ToList();
                DateTime tempTime = default(DateTime);
                // tempTime is reused for the end lookup. Each successful TimeJuge1 call overwrites
                // it before it is used as a key.
                if (TimeJuge1(startTime, waterTiemList, ref tempTime))
                {
                    startWaterLevel = waterLevelList[tempTime];
                }
                else
                {
                    MessageBox.Show(Resources.strStartWaterLevelErr);
                    return;
                }
                if (TimeJuge1(stopTime, waterTiemList, ref tempTime))
                {
                    endWaterLevel = waterLevelList[tempTime];
                }
                else
                {
                    MessageBox.Show(Resources.strEndWaterLevelErr);
                    return;
                }
                //计算取中水位线
                averageWaterLevel = (startWaterLevel + endWaterLevel) / 2;
                // The corrected level starts out equal to the average of the start and end levels.
                // Example: levels of 10.2 and 10.6 give 10.4 for both fields.
                correctWaterLevel = averageWaterLevel;
            }
            // Levels are stored as read from the file and converted to the task's current length
            // unit only for display.
            numStartWaterLevel.Value = (decimal)(iFlowUnit.ChangeLengthUnit(startWaterLevel, IFlowSys.IFowTask.CurUnit.Lengthunit));
            numEndWaterLevel.Value = (decimal)(iFlowUnit.ChangeLengthUnit(endWaterLevel, IFlowSys.IFowTask.CurUnit.Lengthunit));
            numAveragerWaterLevel.Value = (decimal)(iFlowUnit.ChangeLengthUnit(averageWaterLevel, IFlowSys.IFowTask.CurUnit.Lengthunit));
            numCorrectWaterLevel.Value = (decimal)(iFlowUnit.ChangeLengthUnit(correctWaterLevel, IFlowSys.IFowTask.CurUnit.Lengthunit));
        }

        /// <summary>
        /// Returns true and sets key to the same-day sample nearest to time. The time must lie
        /// strictly between the first and last items, so a time equal to either bound fails.
        /// timeList must be sorted and must not be empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool TimeJuge1(DateTime time, List<DateTime> timeList, ref DateTime key)
        {
            //时间在范围内
            bool found = false;
            int endCompare, gapMinutes, result = 10000;
            int startCompare = DateTime.Compare(time, timeList[0]);
            //计算时间差
            endCompare = DateTime.Compare(time, timeList[timeList.Count - 1]);
            if (startCompare > 0 && endCompare < 0)
            {
                foreach (var item in timeList)
                {
                    // Only samples on the same calendar date are considered. A time inside the
                    // range whose date has no samples returns false.
                    if (time.Date.Equals(item.Date))
                    {
                        // The gap is taken from the Hours and Minutes parts only, so seconds are
                        // ignored. Example: at 10:07, samples at 10:00 and 10:15 give gaps of 7
                        // and 8, so 10:00 is chosen.
                        int timeSpanHour = (time - item).Hours;
                        int timeSpanMini = (time - item).Minutes;
                        gapMinutes = Math.Abs(timeSpanHour * 60 + timeSpanMini);
                        // The starting value of 10000 is above the largest same-day gap of 1439
                        // minutes, so the first same-date sample is always taken. On a tie, the
                        // earlier sample wins because the test is strict.
                        if (gapMinutes < result)
                        {
                            result = gapMinutes;
                            key = item;
                            found = true;
                        }
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Parses each string with Convert.ToDateTime, which throws on text it cannot read. The
        /// list's first and last items serve as the range bounds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void TimeJuge(DateTime date, List<string> result, bool isStart)
        {
            int endCompare, b, gapMinutes, closestGap = 10000;
            int startCompare = DateTime.Compare(date, Convert.ToDateTime(result[0]));
            //计算时间差
            endCompare = DateTime.Compare(date, Convert.ToDateTime(result[result.Count - 1]));
            if (startCompare > 0 && endCompare < 0)
            {
                foreach (var item in result)
                {
                    DateTime temp = date.Date;
                    // As in TimeJuge1, only items on the same date are compared, using hour and
                    // minute differences.
                    if (temp.Equals(Convert.ToDateTime(item).Date))
                    {
                        int timeSpanHour = (date - Convert.ToDateTime(item)).Hours;
                        int timeSpanMini = (date - Convert.ToDateTime(item)).Minutes;
                        gapMinutes = Math.Abs(timeSpanHour * 60 + timeSpanMini);
                        if (gapMinutes < closestGap)
                        {
                            closestGap = gapMinutes;
                        }
                    }
                }
            }
            else
            {
                // isStart picks the message: true reports the start time, and false reports the end
                // time.
                if (isStart)
                {
                    MessageBox.Show(Resources.strStartWaterLevelErr);
                }
                else
                {
                    MessageBox.Show(Resources.strEndWaterLevelErr);
                }
            }
        }
    }
}
