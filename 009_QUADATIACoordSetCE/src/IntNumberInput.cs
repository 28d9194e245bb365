/*
 * Keeps an integer within minvalue and maxvalue and mirrors it into an optional WinForms text box.
 * Once Regist binds a box, KeyPress blocks any keystroke whose resulting text would fail
 * CheckValid. KeyUp resets the box to "0" when its text has become invalid anyway. Number clamps
 * values assigned to it, while strText turns null, blank or invalid text into "0". Both setters
 * keep _number, _text and the box text in step.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;


namespace QUADATIA.CoordSetCE
{
    public class IntNumberInput
    {
        /// <summary>
        /// 数字
        /// </summary>
        private int _number;
        /// <summary>
        /// 数字文本
        /// </summary>
        private string _text;

        /// <summary>
        /// Bound text box. It is null until Regist and again after UnRegist, so every setter checks
        /// it before writing text back.
        /// </summary>
        private TextBox _host;


        /// <summary>
        /// 数字
        /// </summary>
        public int Number
        {
            get
            {
                return this._number;
            }
            set
            {
                // Out-of-range values are clamped rather than rejected: with minvalue 10,
                // assigning 3 stores 10 and shows "10".
                if (value < this.minvalue)
                {
                    this._number = this.minvalue;
                    this._text = this._number.ToString();
                    if (_host != null)
                    {
                        _host.Text = _text;
                    }
                    return;
                }
                if (value > this.maxvalue)
                {
                    this._number = this.maxvalue;
                    this._text = this._number.ToString();
                    if (_host != null)
                    {
                        _host.Text = _text;
                    }
                    return;
                }
                this._number = value;
                this._text = this._number.ToString();
                if (_host != null)
                {
                    _host.Text = _text;
                }

            }
        }

        /// <summary>
        /// 数字文本
        /// </summary>
        public string strText
        {
            get
            {
                return this._text;
            }
            set
            {
                // Surrounding whitespace is trimmed first, so " 42 " is kept as "42"; null, blank
                // or text failing CheckValid becomes "0".
                if (value == null)
                {
                    this._text = "0";
                }
                else
                {
                    value = value.Trim();
                    if (value.Length == 0)
                    {
                        this._text = "0";
                    }
                    else if (this.CheckValid(value))
                    {
                        this._text = value;
                    }
                    else
                    {
                        this._text = "0";
                    }
                }
                // If _text does not parse, the catch falls back to minvalue.
                try
                {
                    this._number = int.Parse(this._text);
                }
                catch
                {
                    this._number = this.minvalue;
                }
                if (_host != null)
                {
                    _host.Text = _text;
                }
            }
        }

        /// <summary>
        /// 允许最大值
        /// </summary>
        public int maxvalue;
        /// <summary>
        /// 允许最小值
        /// </summary>
        public int minvalue;
        /// <summary>
        /// 是否允许为空
        /// </summary>
        public bool sign;
        /// <summary>
        /// 构造函数
        /// </summary>
        public IntNumberInput()
        {
            // By default the whole int range is accepted and the text starts as "0".
            this._text = "0";
            minvalue = int.MinValue;
            this.sign = true;
            maxvalue = int.MaxValue;
        }

        /// <summary>
        /// 将文本框和当前数字输入框进行绑定
        /// </summary>
        /// <param name="hostTextbox"></param>
        public void Regist(TextBox hostTextbox)
        {
            // _host is set before strText so that the setter writes the normalized text back into
            // the box; for example, "abc" becomes "0".
            _host = hostTextbox;
            this.strText = _host.Text;
            _host.KeyPress += new KeyPressEventHandler(_host_KeyPress);
            _host.KeyUp += new KeyEventHandler(_host_KeyUp);
        }

        /// <summary>
        /// 解绑定
        /// </summary>
        public void UnRegist()
        {


            if (_host != null)
            {
                // Removing a newly created delegate still detaches the handler, because delegates
                // compare equal by target and method.
                _host.KeyPress -= new KeyPressEventHandler(_host_KeyPress);
            }
            else
            {
                return;
            }
            _host.KeyUp -= new KeyEventHandler(_host_KeyUp);
            _host = null;
        }

        void _host_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // A read-only box swallows every key, control keys included.
                if (_host.ReadOnly)
                {
                    e.Handled = true;
                    return;
                }
                // Backspace and three other control characters pass through unchecked; any invalid
                // text they leave behind is caught by KeyUp.
                if (e.KeyChar == '\b' || e.KeyChar == (char)22 || e.KeyChar == (char)24 || e.KeyChar == (char)3)
                {
                    return;
                }
                else if ("0123456789".IndexOf(e.KeyChar) != -1)
                {
                    // Builds the text as it would read after the digit replaces the selection.
                    // With text "12", the caret at 1 and nothing selected, typing 5 gives "152".
                    string tmps = String.Empty;
                    if (_host.Text.Length > 0)
                    {
                        tmps = _host.Text.Substring(0, _host.SelectionStart);
                    }
                    tmps += e.KeyChar.ToString();
                    if (_host.SelectionStart + _host.SelectionLength < _host.Text.Length)
                    {
                        tmps += _host.Text.Substring(_host.SelectionStart + _host.SelectionLength);
                    }
                    if (!this.CheckValid(tmps))
                    {
                        e.Handled = true;

                        return;
                    }

                }
                else
                {
                    // Every other character, a minus sign included, is blocked, so a negative
                    // value cannot be typed.
                    e.Handled = true;

                    return;
                }
            }
            catch
            {
                _host.Text = "0";
            }
        }

        void _host_KeyUp(object sender, KeyEventArgs e)
        {
            // Catches edits that KeyPress never vetted, such as deletions or pasted text, and
            // resets the box text to "0".
            if (!this.CheckValid(_host.Text))
            {
                _host.Text = "0";
            }
        }

        public bool CheckValid(string s)
        {
            int re;
            // Only digit strings pass, so signs, spaces and the empty string fail; TryParse then
            // rejects values beyond the int range, such as "99999999999".
            if (!Regex.IsMatch(s, "^\\d{1,}$"))
            {
                return false;
            }


            re = this.minvalue;

            try
            {
                int strvalue = 0;
                if (( int.TryParse( s, out strvalue) ) != true)
                {
                    return (false);
                }
                re = strvalue;
            }
            catch
            {
                return false;
            }
            // Both bounds are inclusive: with minvalue 10 and maxvalue 99, "10" and "99" pass,
            // while "9" and "100" fail.
            if (re < this.minvalue)
            {
                return false;
            }
            return re <= this.maxvalue;
        }
    }
}
