/*
 * Binds a WinForms TextBox to a longitude that is held as degrees, as radians and as text laid out
 * as degrees:minutes:seconds followed by an E or W letter. Setting longRadian, longAngle or
 * strText updates all three forms together and writes the text to the host box when one is
 * registered. Regist hooks the box's key events and normalizes its current text. KeyPress then
 * turns typing into fixed-width overwrite editing, and KeyUp parses the box text back into the
 * angle fields without rewriting the box. An uppercase W suffix marks a negative angle.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace QUADATIA.CoordSetCE
{
    public class LongitudeInput
    {
        /// <summary>
        /// Radian form of the longitude, kept in step with _longAngle by every setter and by KeyUp.
        /// </summary>
        private double _longRad;
        private double _longAngle;
        /// <summary>
        /// Last formatted text; the setters push it into the host box, while KeyUp reads it back
        /// from the box.
        /// </summary>
        private string _text = "0°0′0.000″";
        /// <summary>
        /// Box bound by Regist; null before that and after UnRegist.
        /// </summary>
        private TextBox _host;

        public double longRadian
        {
            get { return _longRad; }
            set
            {
                //将输入弧度转换为度分秒
                double dblValue;
                int X, Y;
                double Z1;
                //将输入弧度转换为角度
                while (value < (-Math.PI))
                {
                    value += 2 * Math.PI;
                }
                while (value > Math.PI)
                {
                    value -= 2 * Math.PI;
                }
                _longRad = value;
                // A 1e-9 degree offset is added to the stored angle before the split below, so a
                // positive angle that comes out a hair under a whole number, such as
                // 29.9999999999, truncates to 30 rather than 29.
                _longAngle = _longRad * 180 / Math.PI + 0.000000001;
                //保存角度到成员变量
                dblValue = _longAngle;
                if (_longAngle < 0)
                {
                    dblValue = -_longAngle;
                }
                // Splits the magnitude into whole degrees, whole minutes and fractional seconds:
                // 12.5125 gives X=12, Y=30 (0.5125*60=30.75 truncated), Z1=45, and the text
                // becomes 012:30:45.00000000E.
                X = (int)dblValue;
                Y = (int)((dblValue - X) * 60);
                Z1 = (dblValue - X - Y / 60.0) * 3600;
                // The hemisphere letter follows the sign of the wrapped radian value, while the
                // digits use only its magnitude.
                if (value < 0)
                {
                    _text = X.ToString("000") + ":" + Y.ToString("00") + ":" + Z1.ToString("0.00000000") + "W";
                }
                else
                {
                    _text = X.ToString("000") + ":" + Y.ToString("00") + ":" + Z1.ToString("0.00000000") + "E";
                }
                if (_host != null)
                {
                    _host.Text = _text;
                }
                return;
            }
        }
        public double longAngle
        {
            get { return _longAngle; }
            set
            {
                double dblValue;
                int X, Y;
                double Z1;
                bool negFlag = false;
                // Unlike longRadian, degrees outside [-180, 180] throw instead of wrapping, and no
                // offset is added before the split.
                if (value > 180 || value < -180)
                {
                    throw new Exception("这真的很奇怪0.0");
                }
                _longAngle = value;
                _longRad = value * Math.PI / 180.0;
                if (value < 0)
                {
                    negFlag = true;
                    dblValue = -value;
                }
                else
                {
                    dblValue = value;
                }
                X = (int)dblValue;
                Y = (int)((dblValue - X) * 60);
                Z1 = (dblValue - X - Y / 60.0) * 3600;
                if (negFlag)
                {
                    _text = X.ToString("000") + ":" + Y.ToString("00") + ":" + Z1.ToString("0.00000000") + "W";
                }
                else
                {
                    _text = X.ToString("000") + ":" + Y.ToString("00") + ":" + Z1.ToString("0.00000000") + "E";
                }
                if (_host != null)
                {
                    _host.Text = _text;
                }
                return;
            }
        }
        public string strText
        {
            get { return _text; }
            set
            {
                double x, y, z1;
                Regex regex;
                string s;
                string first;
                string last;
                String[] ss;
                if (value != null)
                {
                    value = value.Trim();
                }
                // Null, empty or all-blank input resets every form to zero.
                if (value == null || value.Length == 0)
                {
                    _text = "0°0′0.000″";
                    _longAngle = 0;
                    _longRad = 0;
                    if (_host != null)
                    {
                        _host.Text = _text;
                    }
                    return;
                }
                first = value.Substring(0, 1);
                last = value.Substring(value.Length - 1);
                bool hasSuffix = last.Equals("E") || last.Equals("W") || last.Equals("e") || last.Equals("w");
                // The fullwidth plus is accepted as a plus sign; a leading sign is later turned
                // into a suffix letter.
                bool hasSign = first.Equals("+") || first.Equals("-") || first.Equals("＋");
                // Reads _host.MaxLength, so a host must be registered before a non-empty value is
                // set. Longer input keeps MaxLength-1 body characters after any sign, then adds
                // one suffix letter.
                if (value.Length >= _host.MaxLength)
                {
                    if (hasSuffix)
                    {
                        // With both a sign and a suffix, the suffix decides the hemisphere and the
                        // sign is dropped, so "+12W" and "-12W" are both west.
                        if (hasSign)
                        {
                            value = value.Substring(1, _host.MaxLength - 1) + last;
                        }
                        else
                        {
                            value = value.Substring(0, _host.MaxLength - 1) + last;
                        }
                    }
                    else if (first.Equals("+") || first.Equals("＋"))
                    {
                        value = value.Substring(1, _host.MaxLength - 1) + "E";
                    }
                    else if (first.Equals("-"))
                    {
                        value = value.Substring(1, _host.MaxLength - 1) + "W";
                    }
                    else
                    {
                        value = value.Substring(0, _host.MaxLength - 1) + "E";
                    }
                }
                else
                {
                    // Short input follows the same sign rules without cutting: "-12:30" becomes
                    // "12:30W", and "12" becomes "12E".
                    if (hasSuffix)
                    {
                        if (hasSign)
                        {
                            value = value.Substring(1);
                        }
                    }
                    else if (first.Equals("+") || first.Equals("＋"))
                    {
                        value = value.Substring(1) + "E";
                    }
                    else if (first.Equals("-"))
                    {
                        value = value.Substring(1) + "W";
                    }
                    else
                    {
                        value = value + "E";
                    }
                }
                // Accepts one to three degree digits, then optionally a colon with one or two
                // minute digits, then optionally a colon with one or two second digits and up to
                // eight decimals, ending in one hemisphere letter of either case.
                regex = new Regex("^\\d{1,3}(:\\d{1,2}(:\\d{1,2}(\\.\\d{1,8})?)?)?[EWew]$");
                s = value.Substring(0, value.Length - 1);
                s = s.Trim(new char[] { ':' });
                // Text that fails the pattern is not an error; it silently becomes zero.
                if (!regex.IsMatch(value))
                {
                    _text = "0°0′0.000″";
                    _longAngle = 0;
                    _longRad = 0;
                }
                else
                {
                    ss = s.Split(new char[] { ':' });
                    // The number of colon-separated parts decides which fields are read; missing
                    // minutes or seconds count as zero.
                    switch (ss.Length)
                    {
                        case 1:
                            x = double.Parse(ss[0]);
                            y = 0;
                            z1 = 0;
                            break;
                        case 2:
                            x = double.Parse(ss[0]);
                            y = double.Parse(ss[1]);
                            z1 = 0;
                            break;
                        case 3:
                            x = double.Parse(ss[0]);
                            y = double.Parse(ss[1]);
                            z1 = double.Parse(ss[2]);
                            break;
                        default:
                            x = 0;
                            y = 0;
                            z1 = 0;
                            break;
                    }
                    // For "12:30W", x=12 and y=30 give the text 012:30:0.00000000W and the angle
                    // 12.5, which is then negated to -12.5.
                    _text = x.ToString("000") + ":" + y.ToString("00") + ":" + z1.ToString("0.00000000") + value.Substring(value.Length - 1);
                    _longAngle = x + y / 60.0 + z1 / 3600.0;
                    _longRad = _longAngle / 180.0 * Math.PI;
                    // Only an uppercase W negates the angle.
                    if (value.Substring(value.Length - 1).Equals("W"))
                    {
                        _longAngle = -_longAngle;
                        _longRad = -_longRad;
                    }
                }
                if (_host != null)
                {
                    _host.Text = _text;
                }
            }
        }
        /// <summary>
        /// MaxLength 17 is the width of a full value such as 180:00:00.000000E, whose colons sit at
        /// 3 and 6, its dot at 9 and its suffix at 16; the key handlers rely on these caret
        /// positions. The final line runs the strText normalization on the box's current text.
        /// </summary>
        public void Regist(TextBox hostTextbox)
        {
            _host = hostTextbox;
            hostTextbox.KeyDown += new KeyEventHandler(_host_KeyDown);
            hostTextbox.KeyPress += new KeyPressEventHandler(_host_KeyPress);
            hostTextbox.KeyUp += new KeyEventHandler(_host_KeyUp);
            hostTextbox.MaxLength = 17;
            strText = _host.Text;
        }
        /// <summary>
        /// Unhooks the handlers and restores 32767, the WinForms TextBox default MaxLength.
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
        /// Delete is swallowed so the text length and field positions cannot shift.
        /// </summary>
        private void _host_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                e.Handled = true;
            }
        }

        private void _host_KeyPress(object sender, KeyPressEventArgs e)
        {
            string s;
            int x;
            char c;
            string y;
            // A read-only box accepts no character at all.
            if (_host.ReadOnly)
            {
                e.Handled = true;
                return;
            }
            // Ctrl-V and Ctrl-C fall through to the box's default handling.
            if (e.KeyChar == 22)//Control-V
            {
                return;
            }
            if (e.KeyChar == 3)//Control-C
            {
                return;
            }
            // Collapsing the selection makes a typed character replace a single character rather
            // than the selected range.
            if (_host.SelectionLength > 0)
            {
                _host.SelectionLength = 0;
            }
            s = _host.Text;
            x = _host.SelectionStart;
            c = e.KeyChar;
            // Backspace zeroes the character before the caret instead of removing it: a "0" is
            // inserted at the caret, and the default backspace that follows deletes the character
            // before it, so with the caret at 5, index 4 becomes 0 and the caret lands on 4.
            if (c == 8)
            {
                // With the caret past the suffix, the caret only moves back onto the suffix.
                if (x == _host.MaxLength)
                {
                    _host.SelectionStart = _host.MaxLength - 1;
                    e.Handled = true;
                    return;
                }
                if (x <= 0)
                {
                    return;
                }
                // A caret just after a separator steps back over it, so the digit before the colon
                // or dot is zeroed, not the separator.
                if (x == 4)
                {
                    x = 3;
                }
                else if (x == 7)
                {
                    x = 6;
                }
                else if (x == 10)
                {
                    x = 9;
                }
                s = s.Insert(x, "0");
                _host.Text = s;
                _host.SelectionStart = x;
                return;
            }
            // Digits overwrite in place, and the suffix position never takes one.
            if (char.IsNumber(c))
            {
                if (x >= _host.MaxLength - 1)
                {
                    return;
                }
                // Typing onto a separator moves on to the next digit slot.
                if (x == 3 || x == 6 || x == 9)
                {
                    x++;
                }
                y = s.Substring(0, x) + c.ToString() + s.Substring(Math.Min(x + 1, s.Length));
                // If the text with this digit written over position x is still a valid value up to
                // 179°, the old character is removed and the default handling inserts the digit
                // there, giving overwrite typing.
                if (new Regex("^(0\\d\\d|1[0-7]\\d):\\d\\d:\\d\\d\\.\\d{1,8}[EW]$").IsMatch(y))
                {
                    s = s.Remove(x, 1);
                    _host.Text = s;
                    _host.SelectionStart = x;
                    return;
                }
                // A degree part beginning with 18 or 19 clamps the whole value to 180°E, with the
                // caret left on the third degree digit.
                if (new Regex("^1[89]\\d:").IsMatch(y))
                {
                    _host.Text = "180:00:00.000000E";
                    _host.SelectionStart = 2;
                }
                // Any digit that would give an invalid value is discarded.
                e.Handled = true;
                return;
            }
            // Other characters get special treatment only at the suffix position; elsewhere they
            // go to default handling.
            if (x != _host.MaxLength - 1)
            {
                return;
            }
            // E or W, in either case, replaces the suffix letter, stored in uppercase.
            if (c.ToString().Equals("E") || c.ToString().Equals("W") || c.ToString().Equals("e") || c.ToString().Equals("w"))
            {
                _host.Text = s.Substring(0, x) + c.ToString().ToUpper();
                _host.SelectionStart = x + 1;
                e.Handled = true;
            }
        }
        /// <summary>
        /// Parses the box text into the angle fields after every key release, but never writes to
        /// the box.
        /// </summary>
        private void _host_KeyUp(object sender, KeyEventArgs e)
        {
            double dblValue;
            double X, Y, Z;
            string[] ss;
            _text = _host.Text;
            // The last character, taken as the suffix, is dropped and the rest is split on colons;
            // anything but three numeric parts counts as zero.
            ss = (_text.Length > 0 ? _text.Substring(0, _text.Length - 1) : _text).Split(new char[] { ':' });
            if (ss.Length == 3
                && double.TryParse(ss[0], NumberStyles.Float | NumberStyles.AllowThousands, null, out X)
                && double.TryParse(ss[1], NumberStyles.Float | NumberStyles.AllowThousands, null, out Y)
                && double.TryParse(ss[2], NumberStyles.Float | NumberStyles.AllowThousands, null, out Z))
            {
            }
            else
            {
                X = 0;
                Y = 0;
                Z = 0;
                _text = "0°0′0.000″";
            }
            // For 012:30:45.000000W the three parts give 12 + 30/60 + 45/3600 = 12.5125, negated
            // to -12.5125 by the W check below.
            dblValue = X + Y / 60.0 + Z / 3600.0;
            _longAngle = dblValue;
            _longRad = _longAngle / 180 * Math.PI;
            if (_text.Substring(_text.Length - 1).Equals("W"))
            {
                _longAngle = -_longAngle;
                _longRad = -_longRad;
            }
        }
    }
}
