/*
 * Checks a textbox's numeric entry against a range and rounds it to a set precision. Accepted text
 * is also stored in the textbox's Tag as the last good value. Rejected text is replaced by that
 * Tag value if it is still in range, otherwise by the default, and a tooltip is shown.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using ParamManager.Properties;

namespace ParamManager.Function
{
    public class ParamsMonitor
    {
        public delegate void TextboxDelegate(TextBox textbox);

        /// <summary>
        /// Holds a delegate taking a TextBox.
        /// </summary>
        public TextboxDelegate tbDelegate;
        public ToolTip tipMessage = new ToolTip();
        /// <summary>
        /// 监控文本框输入数值
        /// </summary>
        /// <param name="min">下限</param>
        /// <param name="max">上限</param>
        /// <param name="precision">小数点位数</param>
        /// <param name="defaultvalue">默认值</param>
        /// <param name="textBox">对应的文本框</param>
        /// <returns>输入值有效时返回true</returns>
        public bool MonitorText(float min, float max, int precision, float defaultvalue, TextBox textBox)
        {
            try
            {
                float input;
                float textboxvalue;
                string value;
                // The entry is accepted only if it parses and lies within min to max, both ends
                // included.
                if (float.TryParse(textBox.Text, out input) && !(input < min) && !(input > max))
                {
                    value = GetStringFromFloat(input, precision);
                    textBox.Text = value;
                    textBox.Tag = value;
                    return true;
                }
                // The text is restored from Tag but Tag itself is left unchanged, since it already
                // holds that value.
                if (textBox.Tag is string && float.TryParse(textBox.Tag as string, out textboxvalue) && textboxvalue <= max && textboxvalue >= min)
                {
                    textBox.Text = GetStringFromFloat(float.Parse(textBox.Tag as string), precision);
                }
                else
                {
                    value = GetStringFromFloat(defaultvalue, precision);
                    textBox.Text = value;
                    textBox.Tag = value;
                }

                // A max of float.MaxValue counts as no upper bound, so the range tip is blanked
                // instead.
                if (max < float.MaxValue)
                {
                    tipMessage.Show(string.Concat(Resources.strRange, min.ToString(), "~", max.ToString(), Resources.strRange), textBox, textBox.Width / 2, 0, 2000);
                }
                else
                {
                    tipMessage.Show("", textBox, textBox.Width / 2, 0, 2000);
                }
            }
            catch
            {
                return false;
            }
            // Reaching here means the entry was rejected and replaced.
            return false;
        }

        public string GetStringFromFloat(float inputData, int precision)
        {
            string returndata;
            string cleaninputData = inputData.ToString();
            int precisioncount = cleaninputData.IndexOf('.');
            // Text without '.' or with few enough decimals is kept unpadded, so 2.5 at precision 2
            // stays "2.5". With too many decimals it is rounded, so 3.14159 becomes "3.14".
            if (cleaninputData.Length - (precisioncount + 1) <= precision || precisioncount == -1)
            {
                returndata = cleaninputData;
                return returndata;
            }

            returndata = inputData.ToString($"F{precision.ToString()}");
            return returndata;
        }
    }
}
