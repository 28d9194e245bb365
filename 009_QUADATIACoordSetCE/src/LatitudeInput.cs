/*
 * Keeps one latitude as radians, signed degrees and a degree-minute-second text with an N or S
 * mark, and updates all three whenever any one is set. Setting the radian or degree property
 * formats the text, while setting the text parses it: a leading sign becomes a trailing hemisphere
 * letter, and the numbers are split on ':' or on the degree and minute signs. Regist binds a
 * TextBox, limits it to 16 characters, loads its current text and hooks key handlers that edit in
 * place, so a typed digit can overwrite the character under the caret and Backspace leaves a ○
 * placeholder. After each key release the box's text is parsed again into the numeric fields.
 * While a box is bound, each setter writes the new text into it, and UnRegist unhooks the handlers
 * and clears the binding.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
//============类和接口声明文件
//----------------公用结构型
//-----------------公用类声明
using QUADATIA.CoordLib; 


namespace QUADATIA.CoordSetCE
{
      /// <summary>
      /// Holds a latitude and can drive one bound text box; without a box, only the two numeric
      /// setters and the empty-text case of strText can be used.
      /// </summary>
      public class LatitudeInput
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public LatitudeInput()
        {

            _latRad = 0;
            _text = "N 00°00′00.00″";
           
        }



        #region 成员变量
        /// <summary>
        /// 内部纬度变量
        /// </summary>
        private double _latRad;
        /// <summary>
        /// Signed degrees, negative for south; the setters and the KeyUp handler always change
        /// _latRad, _latAng and _text together.
        /// </summary>
        private double _latAng;
        private string _text;
        /// <summary>
        /// The bound text box, or null; while it is set, each setter copies _text into its Text.
        /// </summary>
        private TextBox _host;

         #endregion

        #region 成员属性
        /// <summary>
        /// 纬度弧度
        /// </summary>
        public double latRadian
        {
            get
            {
                return _latRad;
            }
            set
            {
                // Brings the angle into [-π/2, π/2] by whole steps of π, e.g. 2.0 rad becomes
                // about -1.1416 rad, which turns the hemisphere to south.
                while (value > Math.PI / 2)
                {
                    value = value - Math.PI;
                }
                while (value < -Math.PI / 2)
                {
                    value = value + Math.PI;
                }

                _latRad = value;
                // The extra 1e-9 degree lets a value that floating-point error left just under a
                // whole degree or minute truncate up to it; the latAngle getter then returns this
                // shifted value.
                _latAng = _latRad * 180 / Math.PI+0.000000001;

                double _sign = 0;
                int degree = 0;
                int minute = 0;
                double second = 0;

                if (_latAng < 0)
                {
                    _sign = -_latAng;
                }
                else
                {
                    _sign = _latAng;
                }
                // Whole degrees and minutes are truncated and the remainder becomes seconds, e.g.
                // 30.5125 gives 30, then 0.5125*60 = 30.75 gives 30, then (0.5125 - 0.5)*3600 =
                // 45, so the text is "30° 30′ 45.00″N".
                degree = (int)_sign;
                minute = (int)((_sign - degree) * 60);
                second = (_sign - degree - minute / 60.0) * 3600;

                // The hemisphere comes from the normalized radian value, so zero is shown as N.
                if (value < 0)
                {
                    _text = degree.ToString() + "° " +
                               minute.ToString() + "′ " +
                               second.ToString("f2") + "″S";

                }
                else
                {
                    _text = degree.ToString() + "° " +
                                minute.ToString() + "′ " +
                                second.ToString("f2") + "″N";

                }

                if (_host != null) _host.Text = _text;
            }
        }
        /// <summary>
        /// 纬度度
        /// </summary>
        public double latAngle
        {
            get
            {
                return _latAng;
            }
            set
            {
                // Out-of-range values throw before any field is changed, so the previous latitude
                // stays in place.
                if (value > 90 || value < -90)
                {
                    throw new System.Exception("纬度度数要在-90°和90°之间！");
                
                }

                _latAng = value;

                double _sign = 0;
                int degree = 0;
                int minute = 0;
                double second = 0;

                // Unlike latRadian, no offset is added, so the latAngle getter returns exactly the
                // value that was set.
                _latRad = value * Math.PI / 180;
                if (value < 0)
                {
                    _sign = -value;
                }
                else
                {
                    _sign = value;
                }
                degree = (int)_sign;
                minute = (int)((_sign - degree) * 60);
                second = (_sign - degree - minute / 60.0) * 3600;

                if (value < 0)
                {
                    _text = degree.ToString() + "° " +
                               minute.ToString() + "′ " +
                               second.ToString("f2") + "″S";

                }
                else
                {
                    _text = degree.ToString() + "° " +
                             minute.ToString() + "′ " +
                             second.ToString("f2") + "″N";

                }
                if (_host != null) _host.Text = _text;
            }
        
        
        }
      


        /// <summary>
        /// 文本框内的显示文本
        /// </summary>
        public string strText
        {
            get
            {
                return _text;
            }
            set 
            {
                if (value != null)
                {
                    value = value.Trim();
                }

                #region 如果文本被删空
                // Null, empty or all-blank text resets the latitude to zero north.
                if (value == null || value.Length == 0)
                {
                    _text = "N 00°00′00.00″";
                    _latAng = 0;
                    _latRad = 0;

                    if (_host != null) _host.Text = _text;
                    return;
                }
                #endregion

                string first = value.Substring(0, 1);
                string last = value.Substring(value.Length - 1);
                // Only a trailing N, S, n or s counts as a hemisphere mark.
                bool hasUnit = last.Equals("N") || last.Equals("S") || last.Equals("s") || last.Equals("n");

                #region 去掉第一个符号，把南北符号放到最后
                // Non-empty text reads _host.MaxLength, so it can only be set once a box is bound;
                // shorter text keeps its length, and a leading '+', 'N' or '-' is replaced by a
                // trailing N or S.
                if (value.Length < _host.MaxLength)
                {
                    if (hasUnit)
                    {
                        // When a trailing letter is present, a leading '-', '+' or 'N' is dropped
                        // and the letter alone sets the hemisphere, so "-30S" and "30S" both
                        // become "30S".
                        if (first.Equals("+") || first.Equals("-") || first.Equals("N"))
                        {
                            value = value.Substring(1);
                        }
                    }
                    else
                    {
                        if (first.Equals("+") || first.Equals("N"))
                        {
                            value = value.Substring(1) + "N";
                        }
                        else if (first.Equals("-"))
                        {
                            value = value.Substring(1) + "S";
                        }
                        else
                        {
                            value = value + "N";
                        }
                    }
                }
                else
                {
                    // Text at or over the limit is cut to MaxLength - 1 characters plus the
                    // hemisphere letter, so with a limit of 16 the result has 16 characters.
                    if (hasUnit)
                    {
                        if (first.Equals("+") || first.Equals("-") || first.Equals("N"))
                        {
                            value = value.Substring(1, _host.MaxLength - 1) + last;  //截取第一个符号
                        }
                        else
                        {
                            value = value.Substring(0, _host.MaxLength - 1) + last;
                        }
                    }
                    else
                    {
                        if (first.Equals("+") || first.Equals("N"))
                        {
                            value = value.Substring(1, _host.MaxLength - 1) + "N";
                        }
                        else if (first.Equals("-"))
                        {
                            value = value.Substring(1, _host.MaxLength - 1) + "S";
                        }
                        else
                        {
                            value = value.Substring(0, _host.MaxLength - 1) + "N";
                        }
                    }
                }
                #endregion

                #region 分割出度分秒
                // The hemisphere letter is left out of the numbers, and any ':' left at either end
                // is trimmed.
                string numText = value.Substring(0, value.Length - 1);
                numText = numText.Trim(':');

                // The whole value must start with at least two digits, for example "5N" fails
                // because it cannot fill both digit groups; any text that fails is reset to zero
                // north.
                if (!Regex.IsMatch(value, @"^(-?\d+)(°\s|:)?(\d+)(′\s|:)?(\d+.?\d*″?)?(S|N)?$"))
                {
                    _text = "N 00°00′00.00″";
                    _latAng = 0;
                    _latRad = 0;

                    if (_host != null) _host.Text = _text;
                    return;
                }

                // Degrees, minutes and seconds are split on ':' or on the degree and minute signs; a
                // text with no separator yields one part and is read as whole degrees, e.g. "30N"
                // gives 30° 0′ 0″.
                string[] veString = numText.Replace("° ", ":").Replace("′ ", ":").Replace("″", "").Split(':');

                double degree = 0;
                double minute = 0;
                double second = 0;

                switch (veString.Length)
                {
                    case 3:
                        degree = double.Parse(veString[0]);
                        minute = double.Parse(veString[1]);
                        second = double.Parse(veString[2]);
                        break;

                    case 2:
                        degree = double.Parse(veString[0]);
                        minute = double.Parse(veString[1]);
                        second = 0;
                        break;

                    case 1:
                        degree = double.Parse(veString[0]);
                        minute = 0;
                        second = 0;
                        break;

                    default:
                        degree = 0;
                        minute = 0;
                        second = 0;
                        break;
                }
                #endregion

                #region 计算纬度值
                // The text is rebuilt from the parsed numbers without range checks, so "30:75N" is
                // shown with 75 minutes and gives 31.25°, and degrees above 90 are kept.
                _text = degree.ToString() + "° " +
                           minute.ToString() + "′ " +
                           second.ToString("f2") + "″" + value.Substring(value.Length - 1);

                // For "-30° 15′ 20.5″" the value became "30° 15′ 20.5″S", giving 30 + 15/60 +
                // 20.5/3600 = 30.2557°, then negated for south.
                _latAng = degree + minute / 60.0 + second / 3600.0;
                _latRad = _latAng / 180 * Math.PI;

                if (value.Substring(value.Length - 1).Equals("S"))
                {
                    _latAng = -_latAng;
                    _latRad = -_latRad;
                }
                #endregion

                if (_host != null) _host.Text = _text;
             }
        }
        #endregion
        #region 成员函数
       
        
        /// <summary>
        /// 绑定文本框
        /// </summary>
        /// <param name="hostTextbox">输入控件句柄</param>
        public void Regist(TextBox hostTextbox)
        {
            _host = hostTextbox;
            // _host must be set before strText is assigned, because the setter reads its
            // MaxLength; the limit of 16 therefore also sets where the loaded text is cut.
            _host.MaxLength = 16;
            strText = _host.Text;

            // The handlers read and write _host directly, so they stay hooked only while a box is
            // bound.
            _host.KeyDown += new KeyEventHandler(_host_KeyDown);
            _host.KeyPress += new KeyPressEventHandler(_host_KeyPress);
            _host.KeyUp += new KeyEventHandler(_host_KeyUp);
            
 
        }

       

        /// <summary>
        /// 解除绑定
        /// </summary>
        public void UnRegist()
        {
            if (_host == null) return;
            // Removing a new delegate works because delegates with the same target and method
            // compare equal.
            _host.KeyDown -= new KeyEventHandler(_host_KeyDown);
            _host.KeyPress -= new KeyPressEventHandler(_host_KeyPress);
            _host.KeyUp -= new KeyEventHandler(_host_KeyUp);
            // Restores the TextBox default length limit of 32767.
            _host.MaxLength = 32767;
            _host = null;
 
        }

       //键盘处理事件
        private void _host_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Delete key is marked handled here; other keys go on to KeyPress and KeyUp.
            if (e.KeyData == Keys.Delete)
            {
                e.Handled = true;   //将Handled设置为true，指示已经处理过KeyDown事件
            
            }
            
        }

        private void _host_KeyPress(object sender, KeyPressEventArgs e)
        {
            int _chnged;
            string _vText;
            char _inputC;

            #region 如果是只读的文本框不准做编辑
            if (_host.ReadOnly)
            {
                e.Handled = true;
                return;
            }
            #endregion

            // Ctrl+V and Ctrl+C leave Handled false, so the box's own paste and copy run, and the
            // pasted text is parsed again at KeyUp.
            if (e.KeyChar == 22)  //Ctrl+V粘贴的键码是22
            {
                return;
            }
            if (e.KeyChar == 3)  //Ctrl+C复制的键码是3
            {
                return;
            }

            #region 取消鼠标选中的区域
            // Collapsing the selection makes each key act on one caret position instead of
            // replacing a range.
            if (_host.SelectionLength > 0)
            {
                _host.SelectionLength = 0;
            }
            #endregion

            _vText = _host.Text;
            _chnged = _host.SelectionStart;

            //输入Backspace
            if (e.KeyChar == 8)
            {
                // At the very end of a full box, Backspace only moves the caret back one place.
                if (_chnged == _host.MaxLength)
                {
                    _host.SelectionStart = _host.MaxLength - 1;
                    e.Handled = true;
                    return;
                }
                if (_chnged <= 0)
                {
                    return;
                }
                // A caret at 3, 6 or 9 is moved back one place before the placeholder is inserted.
                if (_chnged == 3)
                {
                    _chnged = 2;
                }
                else if (_chnged == 6)
                {
                    _chnged = 5;
                }
                else if (_chnged == 9)
                {
                    _chnged = 8;
                }

                // Handled stays false, so the box's own Backspace still runs after the ○ is
                // inserted at the caret.
                _vText = _vText.Insert(_chnged, "○");
                _host.Text = _vText;
                _host.SelectionStart = _chnged;
                return;
            }

            //输入南北符号
            if (!char.IsNumber(e.KeyChar))
            {
                // Non-digits anywhere except position MaxLength - 1 are left to the box's default
                // input.
                if (_chnged != _host.MaxLength - 1)
                {
                    return;
                }
                _inputC = e.KeyChar;
                if (_inputC.ToString().Equals("N") || _inputC.ToString().Equals("S") ||
                    _inputC.ToString().Equals("s") || _inputC.ToString().Equals("n"))
                {
                    // Keeps the first MaxLength - 1 characters and puts the uppercase hemisphere
                    // letter last.
                    _host.Text = _vText.Substring(0, _chnged) + _inputC.ToString().ToUpper();
                    _host.SelectionStart = _chnged + 1;
                    e.Handled = true;
                }
                return;
            }

            //输入数字
            if (_chnged >= _host.MaxLength - 1)
            {
                return;
            }
            // At or beyond position MaxLength - 1, or past the end of the text, the digit gets the
            // box's normal insert; a digit typed at 2, 5 or 8 lands one place to the right.
            if (_chnged == 2 || _chnged == 5 || _chnged == 8)
            {
                _chnged++;
            }

            if (_chnged >= _vText.Length)
            {
                return;
            }
            // Builds a trial text with the typed digit in place of the character at the caret,
            // e.g. typing 4 at position 1 of "30° 15′ 20″" gives "34° 15′ 20″".
            string _tempStr = _vText.Substring(0, _chnged) + e.KeyChar.ToString() + _vText.Substring(_chnged + 1);
            // If the trial text fits the pattern, the character at the caret is removed and
            // Handled stays false, so the box then inserts the typed digit there and the length is
            // unchanged.
            if (Regex.IsMatch(_tempStr, @"^(-?\d+)(°\s)?(\d+)(′\s)?(\d+.?)?(S|N)?$"))
            {
                _vText = _vText.Remove(_chnged, 1);  //删除一个字符，由按下的数字键补上
                _host.Text = _vText;
                _host.SelectionStart = _chnged;
                return;
            }
            // Otherwise a trial that is only a plain number resets the box to the zero template;
            // in both fallback cases the typed digit is discarded.
            if (Regex.IsMatch(_tempStr, @"^-?[0-9]*[.]?[0-9]*$"))//含有小数点的浮点型
            {
                _host.Text = "00° 00′ 00.00″";
                _host.SelectionStart = 1;
            }
            e.Handled = true;
        }

        private void _host_KeyUp(object sender, KeyEventArgs e)
        {
            double degree=0;
            double minute=0;
            double second=0;
            string[] veString = null;

            // _text takes the box's text exactly as typed, without the reformatting that strText
            // would apply.
            _text = _host.Text;
            // The trailing mark is removed and the degree and minute signs become ':' before
            // splitting; anything other than exactly three parts resets the value to zero north.
            veString = (_text.Length > 0 ? _text.Substring(0, _text.Length - 1) : _text).Replace("° ", ":").Replace("′ ", ":").Replace("″", "").Split(':');

            if (veString.Length == 3)
            {
                try
                {
                    degree = double.Parse(veString[0]);
                    minute = double.Parse(veString[1]);
                    second = double.Parse(veString[2]);
                }
                catch (FormatException)
                {
                    degree = 0;
                    minute = 0;
                    second = 0;
                    _text = "N 00°00′00.00″";
                }
            }
            else
            {
                degree = 0;
                minute = 0;
                second = 0;
                _text = "N 00°00′00.00″";
            }

            _latAng = degree + minute / 60.0 + second / 3600.0;
            _latRad = _latAng / 180 * Math.PI;

            // Empty text ends in the else branch above, so _text is never empty when its last
            // character is read here.
            if (_text.Substring(_text.Length - 1, 1).Equals("S"))  //负值表示南纬
            {
                _latAng = -_latAng;
                _latRad = -_latRad;
            }
        }
        #endregion


    }
}
