/*
 * A four-part dotted-address editor made of four three-character text boxes separated by dot
 * labels inside a bordered panel. Each box's KeyPress handler filters keys and moves focus forward
 * when a part is complete or a dot is typed, and back on backspace in an empty part. KeyDown
 * handlers let the arrow keys cross part boundaries. IPText joins or splits the four parts, and
 * any part's text change is forwarded through IPtextChanged.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace ControlLib
{
    public class IPTextBox : UserControl
    {
        private readonly IContainer components = null;
        /// <summary>
        /// textBox1 to textBox4 hold the parts from left to right, and label1 to label3 draw the
        /// dots between them.
        /// </summary>
        private TextBox textBox1;
        private TextBox textBox2;
        private Label label1;
        private Panel panel1;
        private TextBox textBox3;
        private TextBox textBox4;
        private Label label2;
        private Label label3;

        public IPTextBox()
        {
            InitializeComponent();
        }
		/// <summary>
		/// Handlers receive the inner text box that changed as sender, not this control.
		/// </summary>
		public delegate void IPtextchangeHandler (object sender, EventArgs e);
		public event IPtextchangeHandler IPtextChanged;
        
        public string IPText
        {
            get
            {
                // Empty parts still produce the dots, so a blank control returns "...".
                return textBox1.Text + "." + textBox2.Text + "." + textBox3.Text + "." +
                       textBox4.Text;
            }
            set
            {
                if (value != "" && value != null)
                {
                    string[] parts = new string[4];
                    // The split is capped at four pieces, so "1.2.3.4.5" puts "4.5" in the last
                    // box.
                    string[] split = value.Split(".".ToCharArray(), 4);
                    // Fewer than four pieces leave the remaining slots null, so "10.0.1" fills
                    // three boxes and sets the fourth to null.
                    Array.Copy(split, parts, split.Length);
                    textBox1.Text = parts[0];
                    textBox2.Text = parts[1];
                    textBox3.Text = parts[2];
                    textBox4.Text = parts[3];
                }
                else
                {
                    textBox1.Text = "";
                    textBox2.Text = "";
                    textBox3.Text = "";
                    textBox4.Text = "";
                }
            }
        }

        private void IPTextBox_Enter(object sender, EventArgs e)
        {
            textBox1.Font = Font;
            textBox2.Font = Font;
            textBox3.Font = Font;
            textBox4.Font = Font;
            label2.Font = Font;
            label1.Font = Font;
            label3.Font = Font;
        }

        private void TextBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            // Only digits, '.' and backspace (char 8) get through; any other key is swallowed.
            if (c.ToString() != "." && !Char.IsDigit(c) && c != 8)
            {
                e.Handled = true;
                return;
            }
            if (c.ToString() == ".")
            {
                // A dot advances only when the part has text that is not entirely selected. The
                // dot itself is never inserted.
                if (textBox1.Text != "" && textBox1.Text.Length != textBox1.SelectionLength)
                {
                    if (IsValid(textBox1.Text))
                    {
                        textBox2.Focus();
                        textBox2.SelectAll();
                    }
                    else
                        textBox1.SelectAll();
                }
                e.Handled = true;
                return;
            }
            // Auto-advance applies only when a third digit is typed into a two-digit part that is
            // not fully selected.
            if (textBox1.SelectionLength == textBox1.Text.Length || textBox1.Text.Length != 2 || c == 8)
                return;
            string partText = textBox1.Text + c;
            // For example, "19" plus '2' gives 192, which is valid, so focus moves on while the
            // unhandled '2' still lands in this box. "25" plus '6' gives 256, which fails, so the
            // part is selected and the digit dropped.
            if (IsValid(partText))
            {
                textBox2.Focus();
                textBox2.SelectAll();
            }
            else
            {
                textBox1.SelectAll();
                e.Handled = true;
            }
        }

        private void TextBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            if (c.ToString() != "." && !Char.IsDigit(c) && c != 8)
            {
                e.Handled = true;
                return;
            }
            if (c.ToString() == ".")
            {
                if (textBox2.Text != "" && textBox2.Text.Length != textBox2.SelectionLength)
                {
                    if (IsValid(textBox2.Text))
                    {
                        textBox3.Focus();
                        textBox3.SelectAll();
                    }
                    else
                        textBox2.SelectAll();
                }
                e.Handled = true;
                return;
            }
            // A fully selected part is also true when the part is empty, because both lengths are
            // 0. Typing then simply replaces the selection.
            if (textBox2.SelectionLength == textBox2.Text.Length)
            {
                // Backspace in an empty part jumps to the previous part with the caret at its end,
                // so deleting can continue across parts.
                if (textBox2.Text.Length == 0 && c == 8)
                {
                    textBox1.Focus();
                    textBox1.SelectionStart = textBox1.Text.Length;
                }
                return;
            }
            if (textBox2.Text.Length != 2 || c == 8)
                return;
            string partText = textBox2.Text + c;
            if (IsValid(partText))
            {
                textBox3.Focus();
                textBox3.SelectAll();
            }
            else
            {
                textBox2.SelectAll();
                e.Handled = true;
            }
        }

        private void TextBox3_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            if (c.ToString() != "." && !Char.IsDigit(c) && c != 8)
            {
                e.Handled = true;
                return;
            }
            if (c.ToString() == ".")
            {
                if (textBox3.Text != "" && textBox3.Text.Length != textBox3.SelectionLength)
                {
                    if (IsValid(textBox3.Text))
                    {
                        textBox4.Focus();
                        textBox4.SelectAll();
                    }
                    else
                        textBox3.SelectAll();
                }
                e.Handled = true;
                return;
            }
            if (textBox3.SelectionLength == textBox3.Text.Length)
            {
                if (textBox3.Text.Length == 0 && c == 8)
                {
                    textBox2.Focus();
                    textBox2.SelectionStart = textBox2.Text.Length;
                }
                return;
            }
            if (textBox3.Text.Length != 2 || c == 8)
                return;
            string partText = textBox3.Text + c;
            if (IsValid(partText))
            {
                textBox4.Focus();
                textBox4.SelectAll();
            }
            else
            {
                textBox3.SelectAll();
                e.Handled = true;
            }
        }

        private void TextBox4_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            // The last part has no following part, so '.' is rejected here along with other
            // non-digits.
            if (!Char.IsDigit(c) && c != 8)
            {
                e.Handled = true;
                return;
            }
            if (textBox4.SelectionLength == textBox4.Text.Length)
            {
                if (textBox4.Text.Length == 0 && c == 8)
                {
                    textBox3.Focus();
                    textBox3.SelectionStart = textBox3.Text.Length;
                }
                return;
            }
            if (textBox4.Text.Length != 2 || c == 8)
                return;
            string partText = textBox4.Text + c;
            // A valid third digit needs no focus change here and is inserted normally.
            if (!IsValid(partText))
            {
                textBox4.SelectAll();
                e.Handled = true;
            }
        }

        private void TextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Right) return;
            // Right arrow crosses into the next part only when the caret is already at the end of
            // the text.
            if (textBox1.SelectionStart == textBox1.TextLength)
                textBox2.Focus();
        }

        private void TextBox2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right)
            {
                if (textBox2.SelectionStart == textBox2.TextLength)
                    textBox3.Focus();
            }
            else if (e.KeyCode == Keys.Left)
            {
                // Left arrow crosses back only when the caret is at position 0.
                if (textBox2.SelectionStart == 0)
                    textBox1.Focus();
            }
        }

        private void TextBox3_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right)
            {
                if (textBox3.SelectionStart == textBox3.TextLength)
                    textBox4.Focus();
            }
            else if (e.KeyCode == Keys.Left)
            {
                if (textBox3.SelectionStart == 0)
                    textBox2.Focus();
            }
        }

        private void TextBox4_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Left) return;
            if (textBox4.SelectionStart == 0)
                textBox3.Focus();
        }

        /// <summary>
        /// Entering the surrounding panel always sends focus to the first part, since only the
        /// first text box has TabStop turned on.
        /// </summary>
        private void panel1_Enter(object sender, EventArgs e)
        {
            textBox1.Focus();
        }

        /// <summary>
        /// Shared by all four text boxes, so the event fires once per part edit, including each of
        /// the four assignments made by the IPText setter.
        /// </summary>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            if (IPtextChanged != null)
				IPtextChanged(sender, e);
        }

        /// <summary>
        /// Any empty or non-numeric part makes int.Parse throw, which the catch turns into false.
        /// For example, "10.0..1" is invalid.
        /// </summary>
        public bool IsValid()
        {
            bool result;
            try
            {
                int i = int.Parse(textBox1.Text);
                if (i < 0 || i > 255)
                    return false;
                i = int.Parse(textBox2.Text);
                if (i < 0 || i > 255)
                    return false;
                i = int.Parse(textBox3.Text);
                if (i < 0 || i > 255)
                    return false;
                i = int.Parse(textBox4.Text);
                result = i >= 0 && i <= 255;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Range failures show a 0-255 message box before returning false, while parse failures
        /// return false silently. Because of this, the key handlers only pop up the box for numbers
        /// out of range.
        /// </summary>
        private bool IsValid(string partText)
        {
            bool result;
            try
            {
                int i = int.Parse(partText);
                if (i < 0 || i > 255)
                {
                    MessageBox.Show(string.Format("ip地址, 0-255", (string) null),
                        string.Format("错误", (string) null));
                    result = false;
                }
                else
                    result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Releases the designer component container, if there is one, before the base UserControl
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the layout: parts at x = 5, 46, 87 and 129, with dot labels between them. Each
        /// part has MaxLength 3, which matches the two-digits-plus-one auto-advance rule. Only
        /// textBox1 has TabStop, so tabbing into the control lands on the first part.
        /// </summary>
        private void InitializeComponent()
        {
            textBox2 = new TextBox();
            textBox1 = new TextBox();
            label3 = new Label();
            panel1 = new Panel();
            textBox4 = new TextBox();
            textBox3 = new TextBox();
            label2 = new Label();
            label1 = new Label();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // textBox2
            // 
            textBox2.BackColor = SystemColors.Window;
            textBox2.BorderStyle = BorderStyle.None;
            textBox2.Location = new Point(46, 2);
            textBox2.MaxLength = 3;
            textBox2.Name = "textBox2";
            textBox2.Size = new Size(30, 14);
            textBox2.TabIndex = 1;
            textBox2.TabStop = false;
            textBox2.TextAlign = HorizontalAlignment.Center;
            textBox2.TextChanged += textBox_TextChanged;
            textBox2.KeyDown += TextBox2_KeyDown;
            textBox2.KeyPress += TextBox2_KeyPress;
            // 
            // textBox1
            // 
            textBox1.BackColor = SystemColors.Window;
            textBox1.BorderStyle = BorderStyle.None;
            textBox1.Location = new Point(5, 2);
            textBox1.MaxLength = 3;
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(30, 14);
            textBox1.TabIndex = 0;
            textBox1.TabStop = true;
            textBox1.TextAlign = HorizontalAlignment.Center;
            textBox1.TextChanged += textBox_TextChanged;
            textBox1.KeyDown += TextBox1_KeyDown;
            textBox1.KeyPress += TextBox1_KeyPress;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.BackColor = SystemColors.Window;
            label3.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            label3.Location = new Point(120, 4);
            label3.Name = "label3";
            label3.Size = new Size(12, 12);
            label3.TabIndex = 0;
            label3.Text = ".";
            // 
            // panel1
            // 
            panel1.BackColor = SystemColors.Window;
            panel1.BorderStyle = BorderStyle.Fixed3D;
            panel1.Controls.Add(textBox4);
            panel1.Controls.Add(textBox3);
            panel1.Controls.Add(textBox2);
            panel1.Controls.Add(textBox1);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(label1);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(167, 20);
            panel1.TabIndex = 4;
            // 
            // textBox4
            // 
            textBox4.BackColor = SystemColors.Window;
            textBox4.BorderStyle = BorderStyle.None;
            textBox4.Location = new Point(129, 2);
            textBox4.MaxLength = 3;
            textBox4.Name = "textBox4";
            textBox4.Size = new Size(30, 14);
            textBox4.TabIndex = 3;
            textBox4.TabStop = false;
            textBox4.TextAlign = HorizontalAlignment.Center;
            textBox4.TextChanged += textBox_TextChanged;
            textBox4.KeyDown += TextBox4_KeyDown;
            textBox4.KeyPress += TextBox4_KeyPress;
            // 
            // textBox3
            // 
            textBox3.BackColor = SystemColors.Window;
            textBox3.BorderStyle = BorderStyle.None;
            textBox3.Location = new Point(87, 2);
            textBox3.MaxLength = 3;
            textBox3.Name = "textBox3";
            textBox3.Size = new Size(30, 14);
            textBox3.TabIndex = 2;
            textBox3.TabStop = false;
            textBox3.TextAlign = HorizontalAlignment.Center;
            textBox3.TextChanged += textBox_TextChanged;
            textBox3.KeyDown += TextBox3_KeyDown;
            textBox3.KeyPress += TextBox3_KeyPress;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.BackColor = SystemColors.Window;
            label2.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            label2.Location = new Point(79, 4);
            label2.Name = "label2";
            label2.Size = new Size(12, 12);
            label2.TabIndex = 0;
            label2.Text = ".";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.BackColor = SystemColors.Window;
            label1.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            label1.Location = new Point(37, 4);
            label1.Name = "label1";
            label1.Size = new Size(12, 12);
            label1.TabIndex = 0;
            label1.Text = ".";
            // 
            // IPTextBox
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panel1);
            Name = "IPTextBox";
            Size = new Size(167, 20);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
