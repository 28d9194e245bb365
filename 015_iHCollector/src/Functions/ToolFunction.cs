/*
 * Static helpers for a WinForms tool: text checks by regular expression or character range, a
 * byte-range sum, conversions between DateTime and seconds since 1970, and formatting floats to a
 * given number of decimals. The two MonitorText overloads validate a text box against a range.
 * They fall back to the last good value kept in the box's Tag, or else to a default, and use
 * GetStringFromFloat to rewrite the text. No state is shared between calls except what MonitorText
 * stores in each box's Tag.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace iHCollector.Functions
{
    public static class ToolFunction
    {
        /// <summary>
        ///  判断字符串是否安全  (数据库执行是否有SQL注入内容)  模式串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsSafeSqlString(string str)
        {
            // Returns true when str contains at least one character from the class, that is any of
            // - | ; , / ( ) [ ] } { % @ * ! or a single quote; the bars inside the brackets are
            // literal members, not alternation. A null str makes Regex.IsMatch throw.
            return Regex.IsMatch(str, "[-|;|,|\\/|\\(|\\)|\\[|\\]|\\}|\\{|%|@|\\*|!|\\']");
        }

        /// <summary>
        /// 求和
        /// </summary>
        /// <param name="buffer">数组</param>
        /// <param name="Sset">起始位置</param>
        /// <param name="Eset">结束位置</param>
        /// <returns>和</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int CalcuLateSum(byte[] buffer, int Sset, int Eset)
        {
            // The range is half-open, from Sset up to but not including Eset, and it yields 0 when
            // the guard fails. For example, buffer {1,2,3,4} with Sset 1 and Eset 3 gives 2+3 = 5.
            var sum = 0;

            if (
                buffer != null
                &&
                buffer.Length != 0
                &&
                Sset < Eset
                &&
                Eset <= buffer.Length
                )
            {
                int i;
                for (i = Sset; i < Eset; i++) sum += buffer[i];
            }
            return sum;
        }

        /// <summary>
        /// 字符串是否为十进制数
        /// </summary>
        /// <param name="s">字符串</param>
        /// <returns>是否为十进制数</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsNumeric(string s)
        {
            // Every part is optional, so "-12.5", "12." and ".5" match, and so do "", "-" and ".";
            // "1e3" and "+1" do not. A null s throws.
            return System.Text.RegularExpressions.Regex.IsMatch(s, @"^[-]?[0-9]*[.]?[0-9]*$");
        }
        ///<summary>
        ///测试是否包含中文字符
        ///</summary>
        ///<param name="str"></param>
        ///<returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Justice2(string str)
        {
            char[] cstr = str.ToCharArray();
            for (int i = 0; i < cstr.Length; i++)
            {
                // The test passes only for chars in the inclusive range U+4E00..U+9FBB. An empty
                // string never enters the loop and returns false.
                if (cstr[i] < 0x4E00)
                    continue;
                if (cstr[i] > 0x9FBB)
                    continue;

                return true;
            }
            return false;
        }
        ///<summary>
        ///秒数转换为时间日期
        ///</summary>
        ///<param name="second">TimeStamp</param>
        ///<returns>时间日期</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DateTime SecondsToDateTime(double second)
        {
            //获取1970年1月1日0时0分0秒0毫秒
            var dt = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // The epoch has Kind Unspecified, so ToLocalTime treats it as UTC and shifts it to the
            // machine's zone. If AddSeconds leaves the DateTime range it throws, and the catch
            // returns the local form of the epoch, as it does for 0 seconds.
            try //如果转换出错,则返回应该时间
            {
                //添加指定的秒数
                var time = dt.AddSeconds(second);
                //返回计算后的本地时间日期
                return time.ToLocalTime();
            }
            catch
            {
                //如果转换出错,则返回应该时间
                return dt.ToLocalTime();
            }
        }
        /// <summary>
        /// 将Date类型时间转换Seconds类型
        /// </summary>
        /// <param name="time">待转换的时间</param>
        /// <returns>Seconds类型时间</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double DateTimeToSeconds(DateTime time)
        {
            //1970 1 1
            var zoneDt = new DateTime(1970, 1, 1, 0, 0, 0);
            // The epoch is moved into local time, so the input is read as local time. An input
            // equal to dt1970 gives 0.
            var dt1970 = System.TimeZone.CurrentTimeZone.ToLocalTime(zoneDt);
            try
            {
                var ts = time - dt1970;
                return ts.TotalSeconds;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 文本框监视限制输入
        /// </summary>
        /// <param name="min">最小值</param>
        /// <param name="max">最大值</param>
        /// <param name="precision">小数位数</param>
        /// <param name="defaultValue">默认值</param>
        /// <param name="textBox"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool MonitorText(float min, float max,
            int precision, float defaultValue, TextBox textBox)
        {
            bool res;
            try
            {
                var toolTip = new ToolTip();
                float value;
                // The value must parse and lie inside [min, max], both ends inclusive. The
                // normalized text is then written back, and the same text is stored in Tag as the
                // last accepted value that later bad input falls back to.
                if (float.TryParse(textBox.Text, out value) && !(value < min) && !(value > max))
                {
                    textBox.Text = GetStringFromFloat(value, precision);
                    textBox.Tag = textBox.Text;
                    res = true;
                }
                else
                {
                    float oldf;
                    // The box is restored from Tag only if Tag holds a string that parses and lies
                    // within the current range, since min and max may differ from when it was
                    // stored. Tag is left unchanged here because it already equals the restored
                    // text.
                    if (textBox.Tag is string
                        && float.TryParse((string)textBox.Tag, out oldf)
                        && oldf >= min && oldf <= max)
                    {
                        textBox.Text = GetStringFromFloat(float.Parse((string)textBox.Tag), precision);
                    }
                    else
                    {
                        textBox.Text = GetStringFromFloat(defaultValue, precision);
                        textBox.Tag = textBox.Text;
                    }
                    // float.MaxValue for max is read as having no upper bound, so an empty tip is
                    // shown in that case. The tip appears at mid-width for 2000 ms.
                    if (max != float.MaxValue)
                        toolTip.Show("范围(" + min + "), (" + max + ")", textBox, textBox.Width / 2, 0, 2000);
                    else
                        toolTip.Show("", textBox, textBox.Width / 2, 0, 2000);
                    res = false;
                }
            }
            catch
            {
                // Any exception, for example from formatting or showing the tip, reports the input
                // as rejected without changing the text any further.
                res = false;
            }
            return res;
        }

        /// <summary>
        /// 文本框监视限制输入
        /// </summary>
        /// <param name="min">最小值</param>
        /// <param name="max">最大值</param>
        /// <param name="precision">小数位数</param>
        /// <param name="defaultValue">默认值</param>
        /// <param name="textBox"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool MonitorText(float min, float max,
            int precision, float defaultValue, ToolStripTextBox textBox)
        {
            bool res;
            try
            {
                // This overload follows the same path as the TextBox version but never calls Show
                // on the tooltip it creates.
                var toolTip = new ToolTip();
                float value;
                if (float.TryParse(textBox.Text, out value) && !(value < min) && !(value > max))
                {
                    textBox.Text = GetStringFromFloat(value, precision);
                    textBox.Tag = textBox.Text;
                    res = true;
                }
                else
                {
                    float oldf;
                    if (textBox.Tag is string
                        && float.TryParse((string)textBox.Tag, out oldf)
                        && oldf >= min && oldf <= max)
                    {
                        textBox.Text = GetStringFromFloat(float.Parse((string)textBox.Tag), precision);
                    }
                    else
                    {
                        textBox.Text = GetStringFromFloat(defaultValue, precision);
                        textBox.Tag = textBox.Text;
                    }
                    res = false;
                }
            }
            catch
            {
                res = false;
            }
            return res;
        }

        /// <summary>
        /// 获取精度字符串
        /// </summary>
        /// <param name="inputData">输入内容</param>
        /// <param name="precision">精度</param>
        /// <returns>字符串</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetStringFromFloat(float inputData, int precision)
        {
            string res;
            var tempS = inputData.ToString();
            var index = tempS.IndexOf('.');
            // The value is rounded only when it has more decimals than precision. For 3.14159 with
            // precision 2, tempS is "3.14159", index is 1 and 7-2 = 5 > 2, so "F2" gives "3.14". A
            // value of 2.5 with precision 3 stays "2.5" and is not padded. When ToString gives no
            // '.', as with a comma separator from the culture or exponent output, the text is
            // returned unchanged.
            if (tempS.Length - (index + 1) > precision && index != -1)//小数位数超出位数
            {
                var formatS = "F" + precision;
                res = inputData.ToString(formatS);
            }
            else
                res = tempS;
            return res;
        }
    }
}
