using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace QUADATIA.CoordSetCE
{
	/// <summary>
	/// 数值输入框，在数值框文本改变的同时，数值也随着改变。
	/// </summary>
	/// <example>
	///    public NumberInput m_strTextBoxX = new NumberInput();
	///    public NumberInput m_strTextBoxY = new NumberInput();
	///    public NumberInput m_strTextBoxZ = new NumberInput();
	///    public TextBox m_xTextBox;
	/// 
	///    private void Form1_Load(object sender, EventArgs e)
	///    {
	///        m_strTextBoxX.Regist(m_xTextBox);
	///    }
	///    
	///    private void Form1_FormClosing(object sender, FormClosingEventArgs e)
	///    {
	///        m_strTextBoxX.UnRegist();
	///    }
	///    
	///    public double X
	///    {
	///        get
	///        {
	///            return m_strTextBoxX.Number;
	///        }
	///    }
	///    
	/// </example>
	public class NumberInput
	{
		/// <summary>
		/// 双精度的数值内容。
		/// </summary>
		public double Number
		{
			set
			{
				_number = value;
				// "f3" always shows three decimals, so 1.5 shows as "1.500".
				_text = _number.ToString("f3");
				if (_host != null)
				{
					_host.Text = _text;
				}
			}

			get
			{
				return _number;
			}
		}

		/// <summary>
		/// 字符串文本内容。
		/// </summary>
		public string strText
		{
			set
			{
				if (!((value == null)))
				{
					value = value.Trim();
					if ((value.Length <= 0))
					{
						_text = "";
						_number = 0;
					}
					else
					{
						System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex("^[-+]?[0-9.]+([eE][-+]?[0-9]+)?$");
						if (re.IsMatch(value) || value == "-")
						{
							_text = value;

							// A lone minus is kept as text but counts as zero.
							if ((_text == "-"))
							{
								_number = 0;
							}
							else
							{
								double.TryParse(_text, out _number);
							}
						}
						else
						{
							_text = "";
							_number = 0;
						}
					}
				}
				else
				{
					_text = "";
					_number = 0;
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

		double _number;
		string _text;
		TextBox _host;
		bool flag;

		/// <summary>
		/// 在数值输入框上面注册。
		/// </summary>
		/// <param name="hostTextbox">TextBox输入框。</param>
		public void Regist(TextBox hostTextbox)
		{
			_host = hostTextbox;
			// Existing text goes through the same check, so text that does not match is cleared.
			strText = _host.Text;
			flag = false;

			_host.KeyPress += _host_KeyPress;
			_host.KeyUp += _host_KeyUp;
		}

		/// <summary>
		/// 清除数值输入框的设置。
		/// </summary>
		public void UnRegist()
		{
			if (_host != null)
			{
				_host.KeyPress -= _host_KeyPress;
				_host.KeyUp -= _host_KeyUp;
			}

			_host = null;
		}

		void _host_KeyPress(object sender, KeyPressEventArgs e)
		{
			// A read-only box swallows every key here, copy included.
			if (_host.ReadOnly)
			{
				e.Handled = true;
				return;
			}

			// Codes 22, 24 and 3 are Ctrl+V, Ctrl+X and Ctrl+C. Leaving them unhandled lets the
			// box paste, cut or copy; pasted text is not filtered here but is checked on KeyUp
			// through strText.
			if (e.KeyChar == '\b' || e.KeyChar == (char)22 || e.KeyChar == (char)24 || e.KeyChar == (char)3)
			{//backspace, Ctrl+V, Ctrl+X, Ctrl+C
				return;
			}

			System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex("[.]");
			string strExpress = _host.Text;
			if (re.IsMatch(strExpress))
			{
				flag = true;
			}
			else
			{
				flag = false;
			}

			char pointChar = '.';

			if (char.IsNumber(e.KeyChar))
			{
				return;
			}

			if ((e.KeyChar == pointChar))
			{//小数点
				if (!flag)
				{
					flag = true;
					return;
				}
				else
				{
					e.Handled = true;
					return;
				}
			}

			if ('-' == e.KeyChar)
			{//符号
				// A minus is let through only while the caret is at the very start.
				if ((_host.SelectionStart <= 0))
				{
					return;
				}
				else
				{
					e.Handled = true;
					return;
				}
			}

			if ((e.KeyChar != '\b'))
			{
				e.Handled = true;
			}
		}

		void _host_KeyUp(object sender, KeyEventArgs e)
		{
			// KeyUp comes after the key has changed the box, so reading the text here keeps
			// _number in step. The strText setter writes back to the box, which clears text that
			// fails the pattern.
			strText = _host.Text;

			if (strText.Length > 0)
			{
				// A lone minus is an entry still being typed. It keeps its text and counts as zero
				// instead of being parsed.
				if (strText == "-")
				{
					_number = 0;
					return;
				}
				double.TryParse(strText, out _number);
			}
			else
			{
				_number = 0;
			}
		}
	}
}
