/*
 * Keeps one angle in three synced forms (radians, decimal degrees and a signed "D:MM:SS.SS"
 * string) and can drive a bound WinForms TextBox as a fixed-layout angle editor. Setting Radian,
 * Angle or strText recomputes the other two forms and writes the text back to the host box if one
 * is bound. Regist must run before strText is set with real text, because that setter reads the
 * host's MaxLength. While bound, the key handlers turn typing into overwrite edits of the
 * template. KeyUp then re-parses the box text into _Ang and _Rad, with "*" marking text that could
 * not be read.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace QUADATIA.CoordSetCE
{
    /// <summary>
    /// 角度输入。
    /// </summary>
    public class AngleInput
    {
        /// <summary>
        /// Radian value; it has the same sign as _Ang and _text once any setter or KeyUp finishes.
        /// </summary>
        private double _Rad;
        private double _Ang;
        /// <summary>
        /// "*" is the placeholder for an empty or unparseable angle; every reset path stores it
        /// with both numbers at zero.
        /// </summary>
        private string _text = "*";

        private TextBox _host;

        public double Radian
        {
            set
            {
                // Folds the value into [-2π, 2π] by whole turns, e.g. 7 becomes about 0.7168.
                while (value > Math.PI * 2)
                    value -= Math.PI * 2;
                while (value < -Math.PI * 2)
                    value += Math.PI * 2;

                _Rad = value;

                string s = "";
                double rad = 0;
                if (_Rad < 0)
                {
                    s = "-";
                    rad = Math.Abs(_Rad);
                }
                else
                {
                    s = "+";
                    rad = _Rad;
                }

                // The tiny bias lifts results such as 29.9999999 just past the whole value, so the
                // int truncations below give the intended degree and minute.
                _Ang = rad * 180 / Math.PI + .000000001;
                // π/2 traces to 90.000000001, so degree 90, minute 0, seconds near 0, and the text
                // is "+90:00:00.00".
                int degree = (int)_Ang;
                int minute = (int)((_Ang - degree) * 60);
                double second = (_Ang - degree - minute / 60.0) * 3600;
                // Degrees and minutes were split from the magnitude, and only now does _Ang take
                // the sign back.
                if (_Rad < 0)
                    _Ang = -_Ang;

                _text = s + degree.ToString("0") + ":" + minute.ToString("00") + ":" + second.ToString("00.00");
                if (_host != null)
                {
                    _host.Text = _text;
                }
            }
            get
            {
                return _Rad;
            }
        }

        public double Angle
        {
            set
            {
                // Takes off whole turns while the value is above 360; other values are kept as
                // given.
                while (value > 360)
                    value -= 360;

                _Ang = value;
                _Rad = value / 180.0 * Math.PI;

                string s = "";
                if (_Ang < 0)
                {
                    s = "-";
                    _Ang = Math.Abs(_Ang);
                }
                else
                {
                    s = "+";
                }

                // 30.5 traces to degree 30, minute 30, second 0, giving "+30:30:00.00".
                int degree = (int)_Ang;
                int minute = (int)((_Ang - degree) * 60);
                double second = (_Ang - degree - minute / 60.0) * 3600;
                // _Ang was made positive for the split and now takes the caller's signed value
                // back.
                _Ang = value;

                _text = s + degree.ToString("0") + ":" + minute.ToString("00") + ":" + second.ToString("00.00");
                if (_host != null)
                {
                    _host.Text = _text;
                }
            }
            get
            {
                return _Ang;
            }
        }

        public string strText
        {
            set
            {
                if (value != null)
                    value = value.Trim();

                if (value == null || value.Length == 0)
                {
                    _text = "*";
                    _Ang = 0.0;
                    _Rad = 0.0;
                }
                else
                {
                    // This branch reads _host, so it needs Regist to have run first.
                    if (value.Length > _host.MaxLength)
                        value = value.Substring(0, _host.MaxLength - 1);

                    // Accepts optional "-", degrees, then optional ":minutes", optional ":seconds"
                    // and an optional decimal fraction, e.g. "12", "12:30", "12:30:15.5".
                    Regex reg = new Regex("^-?[0-9]\\d*(\\:[0-9]\\d*(\\:[0-9]\\d*)?(\\.[0-9]+)?)?$");
                    string str = "";
                    string sign = value.Substring(0, 1);
                    // An ASCII or full-width plus is dropped and the text is written with "+"; a
                    // "-" is remembered so the result can be negated.
                    if (sign == "-" || sign == "+" || sign == "＋")
                        str = value.Substring(1);
                    else
                        str = value;
                    // Leading and trailing colons are trimmed, so "12:30:" parses as "12:30".
                    str = str.Trim(new char[] { ':' });

                    if (!reg.IsMatch(str))
                    {
                        _text = "*";
                        _Ang = 0.0;
                        _Rad = 0.0;
                    }
                    else
                    {
                        double d = 0, m = 0, s = 0;
                        string[] s_arr = str.Split(new char[] { ':' });
                        if (s_arr.Length == 3)
                        {
                            d = Double.Parse(s_arr[0]);
                            m = Double.Parse(s_arr[1]);
                            s = Double.Parse(s_arr[2]);
                        }
                        else if (s_arr.Length == 2)
                        {
                            d = Double.Parse(s_arr[0]);
                            m = Double.Parse(s_arr[1]);
                            s = 0.0;
                        }
                        else if (s_arr.Length == 1)
                        {
                            d = Double.Parse(s_arr[0]);
                            m = 0.0;
                            s = 0.0;
                        }
                        else
                        {
                            d = 0.0;
                            m = 0.0;
                            s = 0.0;
                        }

                        // "-12:30:15" gives 12 + 30/60 + 15/3600 = 12.5041667 degrees, and both
                        // values are negated below.
                        _Ang = d + m / 60.0 + s / 3600.0;
                        _Rad = _Ang / 180.0 * Math.PI;

                        if (sign == "-")
                        {
                            _Ang = -_Ang;
                            _Rad = -_Rad;
                            _text = sign + d.ToString("0") + ":" + m.ToString("00") + ":" + s.ToString("00.00");
                        }
                        else
                        {
                            _text = "+" + d.ToString("0") + ":" + m.ToString("00") + ":" + s.ToString("00.00");
                        }
                    }
                }

                if (_host != null)
                {
                    _host.Text = _text;
                }
            }
            get
            {
                return _text;
            }
        }

        /// <summary>
        /// Binds the box, caps it at 17 characters, then normalizes its current text through
        /// strText so the editor starts from a canonical string.
        /// </summary>
        public void Regist(TextBox hostTextbox)
        {
            _host = hostTextbox;
            _host.MaxLength = 17;
            strText = _host.Text;
            _host.KeyDown += new KeyEventHandler(_host_KeyDown);
            _host.KeyPress += new KeyPressEventHandler(_host_KeyPress);
            _host.KeyUp += new KeyEventHandler(_host_KeyUp);
        }

        /// <summary>
        /// Detaches the handlers and puts the TextBox default MaxLength of 32767 back.
        /// </summary>
        public void UnRegist()
        {
            if (_host != null)
            {
                _host.KeyDown -= new KeyEventHandler(_host_KeyDown);
                _host.KeyPress -= new KeyPressEventHandler(_host_KeyPress);
                _host.KeyUp -= new KeyEventHandler(_host_KeyUp);

                _host.MaxLength = 32767;

                _host = null;
            }
        }

        /// <summary>
        /// Delete is swallowed so characters after the caret cannot be pulled left out of the fixed
        /// layout.
        /// </summary>
        private void _host_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
                e.Handled = true;
        }

        private void _host_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_host.ReadOnly)
            {
                e.Handled = true;
                return;
            }

            // Character codes 22 and 3 fall through to the box's default handling without edits.
            if (e.KeyChar == 22 || e.KeyChar == 3)
                return;

            if (_host.SelectionLength > 0)
                _host.SelectionLength = 0;
            if (_host.Text.Length == 0)
                return;

            // sub is the text without its sign character, laid out as "DDD:MM:SS.SS" with
            // separators at 3, 6 and 9.
            string sub = _host.Text.Substring(1);
            int index = _host.SelectionStart;
            // For backspace, index becomes the full-text position before the caret. For digits not
            // at the caret start, it becomes the matching position in sub.
            if (index != 0 || e.KeyChar == 8 || e.KeyChar == '-')
                index--;

            if (e.KeyChar == 8)
            {
                // Backspace on a separator (full-text 4, 7 or 10) moves to the digit before it,
                // which is then overwritten with "0" and not removed, so the layout keeps its
                // length.
                if (index == 4)
                    index = 3;
                else if (index == 7)
                    index = 6;
                else if (index == 10)
                    index = 9;

                if (index > 0)
                {
                    _host.Text = _host.Text.Substring(0, index) + "0" + _host.Text.Substring(index + 1);
                    _host.SelectionStart = index;
                }
                else if (index == 0)
                {
                    // Backspace on the sign resets it to "+".
                    _host.Text = "+" + sub;
                    _host.SelectionStart = 0;
                }
                e.Handled = true;
            }
            else if (char.IsNumber(e.KeyChar))
            {
                // At or past the last position the key is left to default handling.
                if (index >= _host.MaxLength - 1)
                    return;

                // A digit typed onto a separator goes into the next digit slot.
                if (index == 3 || index == 6 || index == 9)
                    index++;

                // Overwrites the character at index in sub, so the text length stays the same.
                string newDigits = sub.Substring(0, Math.Min(index, sub.Length)) + e.KeyChar.ToString() + (index < sub.Length ? sub.Substring(index + 1) : "");
                if (new Regex("^-?[0-9]\\d*(\\:[0-9]\\d*(\\:[0-9]\\d*)?(\\.[0-9]+)?)?$").IsMatch(newDigits))
                {
                    _host.Text = _host.Text.Substring(0, 1) + newDigits;
                    // index + 2 moves the caret past the sign and the digit just typed.
                    _host.SelectionStart = index + 2;
                }
                else if (new Regex("^[0-9]{3}:[0-9]{2}:[0-9]{2}\\.[0-9]{2}$").IsMatch(newDigits))
                {
                    _host.Text = _host.Text.Substring(0, 3) + "0:00:00.00";
                    _host.SelectionStart = 3;
                }
                e.Handled = true;
            }
            else if (e.KeyChar == '-')
            {
                // A minus only takes effect at the very start, where it replaces the sign.
                if (_host.SelectionStart <= 0)
                {
                    _host.Text = e.KeyChar.ToString() + sub;
                    _host.SelectionStart = 1;
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Rebuilds _Ang and _Rad from the box after each key. It needs exactly three colon fields
        /// after the sign; any other shape, or a field that fails Double.Parse, zeroes both values
        /// and sets "*".
        /// </summary>
        private void _host_KeyUp(object sender, KeyEventArgs e)
        {
            double degree, minute, second;
            _text = _host.Text;

            string[] s = (_text.Length > 0 ? _text.Substring(1) : _text).Split(new char[] { ':' });
            if (s.Length == 3)
            {
                try
                {
                    degree = Double.Parse(s[0]);
                    minute = Double.Parse(s[1]);
                    second = Double.Parse(s[2]);
                }
                catch (FormatException)
                {
                    minute = second = degree = 0.0;
                    _text = "*";
                }
            }
            else
            {
                minute = second = degree = 0.0;
                _text = "*";
            }

            _Ang = degree + minute / 60.0 + second / 3600.0;
            _Rad = _Ang / 180 * Math.PI;
            // The sign is read from the first character of the stored text, so "*" leaves the
            // values positive zero.
            if (_text.Substring(0, 1).Equals("-"))
            {
                _Rad = -_Rad;
                _Ang = -_Ang;
            }
        }
    }
}
