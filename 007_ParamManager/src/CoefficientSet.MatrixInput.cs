/*
 * Reads, checks and formats two sets of sixteen matrix coefficients typed into text boxes on the
 * form, and turns their editing on or off. While typing, the text-changed handler keeps each box's
 * last accepted text in its Tag and puts it back when an edit makes the text unacceptable. On
 * leaving a box, Colums_Leave calls SetTextBoxValueFormat to clamp the value to -3..3 with six
 * decimals. GetMatrixValue later copies the boxes into float arrays. The beam-correct checkbox
 * enables the boxes, sets a shared task flag and gates the right-click menu.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using static FCollector.DataStruct.IFlowSys;

namespace ParamManager
{
	public partial class CoefficientSet : Form
	{
		private void GetMatrixValue()
		{
			// The test compares raw text with "0", so "0.0", which SetTextBoxValueFormat writes
			// for zero, still counts as a matrix being present; when the first box is exactly "0"
			// the existing MatrixCorrect is kept, not cleared.
			bool hasMatrix = this.tbxColum00.Text != "0";
			if (hasMatrix)
			{
				// A new array is made on each call; boxes 00 to 15 fill indices 0 to 15 in order.
				this.MatrixCorrect = new float[16];
				this.MatrixCorrect[0] = FCollector.Functions.TextValues.ToFloat(this.tbxColum00.Text);
				this.MatrixCorrect[1] = FCollector.Functions.TextValues.ToFloat(this.tbxColum01.Text);
				this.MatrixCorrect[2] = FCollector.Functions.TextValues.ToFloat(this.tbxColum02.Text);
				this.MatrixCorrect[3] = FCollector.Functions.TextValues.ToFloat(this.tbxColum03.Text);
				this.MatrixCorrect[4] = FCollector.Functions.TextValues.ToFloat(this.tbxColum04.Text);
				this.MatrixCorrect[5] = FCollector.Functions.TextValues.ToFloat(this.tbxColum05.Text);
				this.MatrixCorrect[6] = FCollector.Functions.TextValues.ToFloat(this.tbxColum06.Text);
				this.MatrixCorrect[7] = FCollector.Functions.TextValues.ToFloat(this.tbxColum07.Text);
				this.MatrixCorrect[8] = FCollector.Functions.TextValues.ToFloat(this.tbxColum08.Text);
				this.MatrixCorrect[9] = FCollector.Functions.TextValues.ToFloat(this.tbxColum09.Text);
				this.MatrixCorrect[10] = FCollector.Functions.TextValues.ToFloat(this.tbxColum10.Text);
				this.MatrixCorrect[11] = FCollector.Functions.TextValues.ToFloat(this.tbxColum11.Text);
				this.MatrixCorrect[12] = FCollector.Functions.TextValues.ToFloat(this.tbxColum12.Text);
				this.MatrixCorrect[13] = FCollector.Functions.TextValues.ToFloat(this.tbxColum13.Text);
				this.MatrixCorrect[14] = FCollector.Functions.TextValues.ToFloat(this.tbxColum14.Text);
				this.MatrixCorrect[15] = FCollector.Functions.TextValues.ToFloat(this.tbxColum15.Text);
			}
			// The second set works the same way, but it is gated only by box 16 and fills
			// MatrixCorrectLow from boxes 16 to 31.
			bool hasLowMatrix = this.tbxColum16.Text != "0";
			if (hasLowMatrix)
			{
				this.MatrixCorrectLow = new float[16];
				this.MatrixCorrectLow[0] = FCollector.Functions.TextValues.ToFloat(this.tbxColum16.Text);
				this.MatrixCorrectLow[1] = FCollector.Functions.TextValues.ToFloat(this.tbxColum17.Text);
				this.MatrixCorrectLow[2] = FCollector.Functions.TextValues.ToFloat(this.tbxColum18.Text);
				this.MatrixCorrectLow[3] = FCollector.Functions.TextValues.ToFloat(this.tbxColum19.Text);
				this.MatrixCorrectLow[4] = FCollector.Functions.TextValues.ToFloat(this.tbxColum20.Text);
				this.MatrixCorrectLow[5] = FCollector.Functions.TextValues.ToFloat(this.tbxColum21.Text);
				this.MatrixCorrectLow[6] = FCollector.Functions.TextValues.ToFloat(this.tbxColum22.Text);
				this.MatrixCorrectLow[7] = FCollector.Functions.TextValues.ToFloat(this.tbxColum23.Text);
				this.MatrixCorrectLow[8] = FCollector.Functions.TextValues.ToFloat(this.tbxColum24.Text);
				this.MatrixCorrectLow[9] = FCollector.Functions.TextValues.ToFloat(this.tbxColum25.Text);
				this.MatrixCorrectLow[10] = FCollector.Functions.TextValues.ToFloat(this.tbxColum26.Text);
				this.MatrixCorrectLow[11] = FCollector.Functions.TextValues.ToFloat(this.tbxColum27.Text);
				this.MatrixCorrectLow[12] = FCollector.Functions.TextValues.ToFloat(this.tbxColum28.Text);
				this.MatrixCorrectLow[13] = FCollector.Functions.TextValues.ToFloat(this.tbxColum29.Text);
				this.MatrixCorrectLow[14] = FCollector.Functions.TextValues.ToFloat(this.tbxColum30.Text);
				this.MatrixCorrectLow[15] = FCollector.Functions.TextValues.ToFloat(this.tbxColum31.Text);
			}
		}
		/// <summary>
		/// Sets the same state on all 32 coefficient boxes, both picture boxes and the default
		/// button, so the whole matrix area is switched as one unit.
		/// </summary>
		private void SetBeamCorrectMatrixEnable(bool Enable)
		{
			this.tbxColum00.Enabled = Enable;
			this.tbxColum01.Enabled = Enable;
			this.tbxColum02.Enabled = Enable;
			this.tbxColum03.Enabled = Enable;
			this.tbxColum04.Enabled = Enable;
			this.tbxColum05.Enabled = Enable;
			this.tbxColum06.Enabled = Enable;
			this.tbxColum07.Enabled = Enable;
			this.tbxColum08.Enabled = Enable;
			this.tbxColum09.Enabled = Enable;
			this.tbxColum10.Enabled = Enable;
			this.tbxColum11.Enabled = Enable;
			this.tbxColum12.Enabled = Enable;
			this.tbxColum13.Enabled = Enable;
			this.tbxColum14.Enabled = Enable;
			this.tbxColum15.Enabled = Enable;
			this.tbxColum16.Enabled = Enable;
			this.tbxColum17.Enabled = Enable;
			this.tbxColum18.Enabled = Enable;
			this.tbxColum19.Enabled = Enable;
			this.tbxColum20.Enabled = Enable;
			this.tbxColum21.Enabled = Enable;
			this.tbxColum22.Enabled = Enable;
			this.tbxColum23.Enabled = Enable;
			this.tbxColum24.Enabled = Enable;
			this.tbxColum25.Enabled = Enable;
			this.tbxColum26.Enabled = Enable;
			this.tbxColum27.Enabled = Enable;
			this.tbxColum28.Enabled = Enable;
			this.tbxColum29.Enabled = Enable;
			this.tbxColum30.Enabled = Enable;
			this.tbxColum31.Enabled = Enable;
			this.pictureBox1.Enabled = Enable;
			this.pictureBox2.Enabled = Enable;
			this.sbtnDefault.Enabled = Enable;
		}
		private void textBox1_TextChanged(object sender, EventArgs e)
		{
			TextBox textBox = sender as TextBox;
			bool isTextBox = textBox != null;
			if (isTextBox)
			{
				// The pattern already matches an empty string, so the trim test adds only
				// whitespace-only text. Each accepted text becomes the fallback stored in Tag.
				bool isAccepted = this.IsMatchNumber(textBox.Text) || string.IsNullOrEmpty(textBox.Text.Trim());
				if (isAccepted)
				{
					textBox.Tag = textBox.Text;
				}
				else
				{
					// Rejected input reverts to the last accepted text. The caret is then moved to
					// the end so typing continues after the restored value.
					textBox.Text = (textBox.Tag as string);
					textBox.SelectionStart = textBox.Text.Length;
				}
			}
		}
		private bool IsMatchNumber(string inputStr)
		{
			// The whole text must be an optional sign followed by digits with at most one decimal
			// point, so partly typed numbers such as "-", "0" or "0." pass while typing.
			return Regex.IsMatch(inputStr, "^[+-]?\\d*\\.?\\d*$");
		}
		private void Colums_Leave(object sender, EventArgs e)
		{
			TextBox textBox = sender as TextBox;
			bool isTextBox = textBox != null;
			if (isTextBox)
			{
				this.SetTextBoxValueFormat(textBox);
			}
		}
		private void SetTextBoxValueFormat(TextBox tbx)
		{
			// A value that is not an optional sign followed by digits with an optional decimal
			// point, such as "-" or ".", is reset to "0.0" rather than being parsed.
			System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("^[+-]?(\\d+\\.?\\d*|\\.\\d+)$");
			// Only text passing this stricter pattern is parsed, so partial inputs that the typing
			// check allowed are reset here.
			bool success = regex.Match(tbx.Text).Success;
			if (!success)
			{
				tbx.Text = "0.0";
			}
			else
			{
				float value = FCollector.Functions.TextValues.ToFloat(tbx.Text);
				// Zero is handled first; a tiny nonzero value such as 0.0000001 instead goes
				// through the scaling below and comes out as "0.000000".
				bool isZero = value == 0f;
				if (isZero)
				{
					tbx.Text = "0.0";
				}
				else
				{
					// Out-of-range values are clamped and written with one decimal, while in-range
					// values get six.
					bool isAboveMax = value > 3f;
					if (isAboveMax)
					{
						tbx.Text = "3.0";
					}
					else
					{
						bool isBelowMin = value < -3f;
						if (isBelowMin)
						{
							tbx.Text = "-3.0";
						}
						else
						{
							// Scaling by a million and casting to int truncates toward zero past
							// the sixth decimal. For example, 1.23456789 becomes about 1234567.9,
							// then 1234567, and is written as "1.234567".
							value *= 1000000f;
							int scaledValue = (int)value;
							tbx.Text = (scaledValue / 1000000f).ToString("0.000000");
						}
					}
				}
			}
		}
		private void cbxBeamCorrect_CheckedChanged(object sender, EventArgs e)
		{
			this.SetBeamCorrectMatrixEnable(this.cbxBeamCorrect.Checked);
			// The shared static flag IFowTask.CustMtx follows the checkbox, so unchecking it also
			// clears that flag.
			IFowTask.CustMtx = this.cbxBeamCorrect.Checked;
		}
		private void Mouse_Click(object sender, MouseEventArgs e)
		{
			// The menu opens only on a right click while beam correction is checked and enableFlag
			// is set; other clicks do nothing.
			bool showMenu = this.cbxBeamCorrect.Checked && this.enableFlag && e.Button == MouseButtons.Right;
			if (showMenu)
			{
				// e.Location is relative to the control that raised the event, so the menu is
				// shown against that same control. For any other kind of sender, it is shown
				// against the form.
				GroupBox groupBox = sender as GroupBox;
				TextBox textBox = sender as TextBox;
				PictureBox pictureBox = sender as PictureBox;
				bool isGroupBox = groupBox != null;
				if (isGroupBox)
				{
					this.cmsRightClickMenu.Show(groupBox, e.Location);
				}
				else
				{
					bool isTextBox = textBox != null;
					if (isTextBox)
					{
						this.cmsRightClickMenu.Show(textBox, e.Location);
					}
					else
					{
						bool isPictureBox = pictureBox != null;
						if (isPictureBox)
						{
							this.cmsRightClickMenu.Show(pictureBox, e.Location);
						}
						else
						{
							this.cmsRightClickMenu.Show(this, e.Location);
						}
					}
				}
			}
		}
	}
}
