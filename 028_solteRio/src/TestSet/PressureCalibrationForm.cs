/*
 * Provides a pressure calibration dialog over a device link. The buttons send collect, search, set
 * and calibrate commands through iHFlow.DataAnalyzer on iHFlow.Comm. Replies come back as events;
 * the handlers marshal them onto the UI thread, parse the kPa value, and keep it in
 * pressureCollect or pressureSearch. When calibration completes, the box shows the difference
 * between those two values. The input box accepts at most one decimal, and its value is clamped to
 * minValue..maxValue by a KeyPress filter and two Leave handlers that share the allowInput flag.
 */
using HCollector.FunctionClass;
using iHCollector.DataStruct;
using solteRioDriver;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace solteRio.TestSet
{
    public partial class PressureCalibrationForm : Form
    {
        /// <summary>
        /// Can be null; each button handler checks it and does nothing in that case.
        /// </summary>
        private QuadatiaHIFlow iHFlow;
        /// <summary>
        /// Limits used both for clamping the typed value and for the warning text.
        /// </summary>
        private double minValue = -12.7;
        private double maxValue = 12.7;
        /// <summary>
        /// One-shot flag. txtValue_Leave sets it when it refills an empty box, and
        /// ValidateNumberInput clears it and skips that one validation.
        /// </summary>
        private bool allowInput = false;
        /// <summary>
        /// The last parsed collect and search readings. Both start at 0 and feed the difference
        /// shown after calibration.
        /// </summary>
        private double pressureCollect;
        private double pressureSearch;
        /// <summary>
        /// Opens the dialog over a device link. A null link is allowed: the collect, search and set
        /// handlers then do nothing, and so does the calibrate handler.
        /// </summary>
        public PressureCalibrationForm(QuadatiaHIFlow iflow)
        {
            InitializeComponent();
            iHFlow = iflow;
            this.lblCollectValue.Text = "0";
            this.txtValue.Text = "0";
            this.txtValue.ForeColor = Color.Gray;
            this.txtValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox1_KeyPress);
            // This handler is added after the designer's txtValue_Leave, so that one runs first.
            // For an empty box it writes "0" and sets allowInput, so validation is skipped on that
            // leave.
            this.txtValue.Leave += new System.EventHandler(this.TextBox1_Leave);
        }

        /// <summary>
        /// Filters keys as they are typed: backspace, one leading minus sign, one point and digits,
        /// with at most one digit after the point. Digits before the point are not limited; the
        /// range is enforced later on Leave.
        /// </summary>
        private void TextBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox textbox = sender as TextBox;
            string boxText = textbox.Text;
            int selectionStart = textbox.SelectionStart;

            // 允许退格键
            if (e.KeyChar == (char)Keys.Back)
            {
                return;
            }

            // 负号只允许在开头输入，并确保只有一个负号
            if (e.KeyChar == '-')
            {
                if (selectionStart != 0 || boxText.Contains("-"))
                {
                    e.Handled = true;
                }
                return;
            }

            // 处理小数点
            if (e.KeyChar == '.')
            {
                // 已有小数点则不允许再输入
                if (boxText.Contains("."))
                {
                    e.Handled = true;
                    return;
                }

                // 文本为空或只有负号时，自动补上0
                if (string.IsNullOrEmpty(boxText) || (boxText == "-" && selectionStart == 1))
                {
                    // For example, "-" with the caret at 1 becomes "-0." and the caret moves to 3.
                    // In the other cases the point is accepted as typed.
                    textbox.Text = boxText.Insert(selectionStart, "0.");
                    textbox.SelectionStart = selectionStart + 2;
                    e.Handled = true;
                }
                return;
            }

            // 禁止输入数字以外的字符
            if (!char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
                return;
            }

            // 确保最多一位小数
            if (boxText.Contains("."))
            {
                int dotIndex = boxText.IndexOf('.');
                // Only digits typed after the point are counted. For "3.5" with the caret at 3,
                // the decimal part "5" already has one digit, so the key is refused.
                if (selectionStart > dotIndex)
                {
                    string decimalPart = boxText.Substring(dotIndex + 1);
                    int selectionLength = textbox.SelectionLength;

                    // 已选中的小数部分会被替换，不计入位数
                    if (selectionLength > 0)
                    {
                        // For "3.5" with the "5" selected, selectionStart is 2 and dotIndex is 1,
                        // so Remove(0, 1) leaves "" and the typed digit replaces the selected one.
                        decimalPart = decimalPart.Remove(selectionStart - dotIndex - 1, selectionLength);
                    }
                    if (decimalPart.Length >= 1)
                    {
                        e.Handled = true;
                        return;
                    }
                }
            }
        }

        private void TextBox1_Leave(object sender, EventArgs e)
        {
            System.ComponentModel.CancelEventArgs eArgs = new CancelEventArgs();
            // The CancelEventArgs is created here rather than taken from the Leave event.
            ValidateNumberInput(sender as TextBox, eArgs);
        }

        /// <summary>
        /// 验证用户输入的内容是否为有效的数字，并校验范围
        /// </summary>
        /// <param name="textBox">输入框控件</param>
        private void ValidateNumberInput(TextBox textBox, CancelEventArgs e)
        {
            // 输入框刚被重置为0时不再校验
            if (allowInput)
            {
                // Consumes the flag, so the next leave is validated again.
                allowInput = false;
                return;
            }

            // 校验输入是否为空
            if (string.IsNullOrEmpty(textBox.Text))
            {
                // 如果为空返回0
                textBox.Text = "0";
                return;
            }

            // 只有负号时返回0
            if (textBox.Text == "-")
            {
                textBox.Text = "0";
                return;
            }

            // NumberStyles.Any with the invariant culture accepts a point as the decimal
            // separator, plus signs, spaces and separators.
            if (!double.TryParse(textBox.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out double result))
            {
                // 提示输入无效
                MessageBox.Show("请输入一个有效的数值范围在：" + minValue + "~" + maxValue + "之间的数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBox.Text = "0";
                textBox.SelectAll();
                // 保留焦点
                e.Cancel = true;
                return;
            }

            // 校验范围
            if (result < minValue)
            {
                // Out-of-range values are clamped to the nearest limit rather than rejected. For
                // example, 15 becomes "12.7" and -20 becomes "-12.7".
                textBox.Text = minValue.ToString(CultureInfo.InvariantCulture);
                textBox.SelectAll();
                e.Cancel = true;
            }
            else if (result > maxValue)
            {
                textBox.Text = maxValue.ToString(CultureInfo.InvariantCulture);
                textBox.SelectAll();
                e.Cancel = true;
            }
        }

        private void btnCollect_Click(object sender, EventArgs e)
        {
            //把接收压力采集命令的方法ShowCollectText绑定到OnReceiveCollectStrs事件中
            if (iHFlow != null)
            {
                // Removing the handler before adding it keeps a single subscription however many
                // times the button is clicked.
                iHFlow.DataAnalyzer.OnReceiveCollectStrs -= ShowCollectText;
                iHFlow.DataAnalyzer.OnReceiveCollectStrs += ShowCollectText;
                //然后调用SendPressureCalibrationCollect()方法， 发送压力采集指令
                iHFlow.DataAnalyzer.SendPressureCalibrationCollect(iHFlow.Comm);
            }
        }

        /// <summary>
        /// 显示当前采集的压力值
        /// </summary>
        /// <param name="collectStrs"></param>
        private void ShowCollectText(string collectStrs)
        {
            if (InvokeRequired)
            {
                // The reply event is raised off the UI thread, so BeginInvoke queues the parse and
                // the label update onto the UI thread without blocking the caller.
                this.BeginInvoke(new EventHandler((object e, EventArgs g) =>
                {
                    // Expects a reply like "$COLLECT:<number>kPa" with optional ';' or '|'. The
                    // value starts after the first ':' in the string. double.Parse reads a point as
                    // the decimal separator and throws on any other text left over.
                    if (collectStrs != null && collectStrs.Contains("$COLLECT:") && collectStrs.Contains("kPa"))
                    {
                        // For example, "$COLLECT:1.234kPa;" gives "1.234kPa;", then "1.234", then
                        // the label shows "1.234".
                        int index = collectStrs.IndexOf(":");
                        if (index >= 0 && index < collectStrs.Length - 1)
                        {
                            string valueText = collectStrs.Substring(index + 1);
                            valueText = valueText.Replace("kPa", "");
                            //去掉字符串中的分隔符
                            valueText = valueText.Replace(";", "").Replace("|", "").Trim();
                            pressureCollect = double.Parse(valueText, CultureInfo.InvariantCulture);
                            // This formats with the current culture, unlike the text box, which is
                            // only displayed here and never parsed back.
                            lblCollectValue.Text = pressureCollect.ToString("0.000");
                        }
                    }
                }));
            }

        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (iHFlow != null)
            {
                //绑定压力查询的数据接收事件 OnReceiveSearchStrs
                iHFlow.DataAnalyzer.OnReceiveSearchStrs -= ShowSearchText;
                // Like the collect handler, this removes and then re-adds the handler so there is
                // only one subscription.
                iHFlow.DataAnalyzer.OnReceiveSearchStrs += ShowSearchText;
                //发送压力查询命令
                iHFlow.DataAnalyzer.SendPressureCalibrationSearch(iHFlow.Comm);
            }
        }

        /// <summary>
        /// Parses the same "$COLLECT:…kPa" format as ShowCollectText, but stores the value in
        /// pressureSearch and writes it into the editable box.
        /// </summary>
        private void ShowSearchText(string collectStrs)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new EventHandler((object e, EventArgs g) =>
                {
                    if (collectStrs != null && collectStrs.Contains("$COLLECT:") && collectStrs.Contains("kPa"))
                    {
                        int index = collectStrs.IndexOf(":");
                        if (index >= 0 && index < collectStrs.Length - 1)
                        {
                            string valueText = collectStrs.Substring(index + 1);
                            valueText = valueText.Replace("kPa", "");
                            //去掉字符串中的分隔符
                            valueText = valueText.Replace(";", "").Replace("|", "").Trim();
                            pressureSearch = double.Parse(valueText, CultureInfo.InvariantCulture);
                            // Written with the invariant culture so that btnSet_Click can parse it
                            // back with a point as the separator.
                            txtValue.Text = pressureSearch.ToString("0.000", CultureInfo.InvariantCulture);
                        }
                    }
                }));
            }

        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            if (iHFlow == null)
            {
                return;
            }

            string strSet;
            //校验输入
            if (string.IsNullOrEmpty(this.txtValue.Text) || txtValue.Text == "0")
            {
                // The check is done on the text, so only an empty box or the exact text "0" is
                // refused here.
                MessageBox.Show("不能准确为0，因无法调整，请输入0以外的数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Sends tenths of a kPa as an integer. For example, "-3.5" becomes -35.0, which is
            // sent as "-35". Math.Round absorbs binary fraction error. A three-decimal value
            // filled in from a search, such as "1.234", is rounded to 12.
            strSet = ((long)Math.Round(double.Parse(this.txtValue.Text, CultureInfo.InvariantCulture) * 10)).ToString(CultureInfo.InvariantCulture);

            //调用SendPressureCalibrationSet()方法，并传入strSet参数，设置当前被校正压力的压力值
            iHFlow.DataAnalyzer.SendPressureCalibrationSet(iHFlow.Comm, strSet);

        }

        private void btnCalibration_Click(object sender, EventArgs e)
        {
            if (iHFlow == null)
            {
                return;
            }

            if (MessageBox.Show("确定执行校正？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                //先取消 OnReceiveCollectStrs、OnReceiveSearchStrs 和 OnPressureCalibration 事件绑定的方法
                iHFlow.DataAnalyzer.OnReceiveCollectStrs -= ShowCollectText;
                // All three handlers are re-bound before the command, so replies that arrive
                // during calibration still update the readings.
                iHFlow.DataAnalyzer.OnReceiveSearchStrs -= ShowSearchText;
                iHFlow.DataAnalyzer.OnPressureCalibration -= ShowPressureCalibration;
                //再重新绑定，ShowPressureCalibration绑定到OnPressureCalibration事件
                iHFlow.DataAnalyzer.OnReceiveCollectStrs += ShowCollectText;
                iHFlow.DataAnalyzer.OnReceiveSearchStrs += ShowSearchText;
                iHFlow.DataAnalyzer.OnPressureCalibration += ShowPressureCalibration;
                iHFlow.DataAnalyzer.PressureCalibration(iHFlow.Comm);
            }
        }

        /// <summary>
        /// 校正完成后显示压力差值
        /// </summary>
        private void ShowPressureCalibration()
        {
            if (this.InvokeRequired)
            {
                // For example, a collected value of 1.250 and a searched value of 1.000 give
                // "0.250". If no reply has been parsed yet, the field's 0 is used.
                this.BeginInvoke(new EventHandler((object e, EventArgs g) =>
                {
                    //显示当前界面的压力值
                    txtValue.Text = (pressureCollect - pressureSearch).ToString("0.000", CultureInfo.InvariantCulture);

                }));
            }



        }

        private void txtValue_Enter(object sender, EventArgs e)
        {
            // "0" works as a grey placeholder and is cleared when the box gets focus.
            if (txtValue.Text == "0")
            {
                this.txtValue.Text = string.Empty;
                this.txtValue.ForeColor = SystemColors.WindowText;
            }
        }

        private void txtValue_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtValue.Text))
            {
                // This is set before the text is rewritten to "0", so the Leave validation that
                // runs next skips this programmatic reset.
                this.allowInput = true;
                this.txtValue.Text = "0";
                this.txtValue.ForeColor = Color.Gray;
            }
        }
    }
}
