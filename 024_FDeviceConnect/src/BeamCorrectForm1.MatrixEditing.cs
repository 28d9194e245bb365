/*
 * Handles the 4*4 matrix entry on this form: context menus on right-click, integer-only input
 * checks, tidying the sixteen matrix cells when they lose focus, copying and pasting the grid, and
 * asking the device for its APD data. Copy and paste use the same layout: four lines of four
 * tab-separated values, row by row from tbxColum00 to tbxColum15. Paste fills the cells between
 * TextBox_TextChange(false) and TextBox_TextChange(true), then calls ChangeTextBoxFormat before
 * the second call. textBox1_TextChanged uses each box's Tag to hold its last accepted text.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Linq;
using FDeviceDriver;

namespace FDeviceConnect
{
    /// <summary>
    /// 考虑光电信号分布非均匀性的数据录入界面（4*4）
    /// </summary>
    public partial class BeamCorrectForm1 : Form
    {
        #region 方法区
        /// <summary>
        /// Shows cmsRightClickMenu on a right click only, anchored to whichever control raised the
        /// event, because e.Location is relative to that sender and would land in the wrong place
        /// against another control.
        /// </summary>
        void Send_Mouse_Click(object sender, MouseEventArgs e)
        {
            GroupBox group = sender as GroupBox;

            TextBox tbx = sender as TextBox;

            PictureBox pictureBox = sender as PictureBox;

            Panel panel = sender as Panel;

            if (e.Button == MouseButtons.Right)
            {
                if (group != null)
                {
                    cmsRightClickMenu.Show(group, e.Location);
                }
                else if (tbx != null)
                {
                    cmsRightClickMenu.Show(tbx, e.Location);
                }
                else if (pictureBox != null)
                {
                    cmsRightClickMenu.Show(pictureBox, e.Location);
                }
                else if (panel != null)
                {
                    cmsRightClickMenu.Show(panel, e.Location);
                }
                else
                {
                    // Any sender that is not one of the four control types anchors the menu to the
                    // form itself.
                    cmsRightClickMenu.Show(this, e.Location);
                }
            }
        }

        /// <summary>
        /// Same as Send_Mouse_Click but opens cmsRightClickMenu1, so controls wired to this handler
        /// get the second menu.
        /// </summary>
        void Read_Mouse_Click(object sender, MouseEventArgs e)
        {
            GroupBox group = sender as GroupBox;

            TextBox tbx = sender as TextBox;

            PictureBox pictureBox = sender as PictureBox;

            Panel panel = sender as Panel;

            if (e.Button == MouseButtons.Right)
            {
                if (group != null)
                {
                    cmsRightClickMenu1.Show(group, e.Location);
                }
                else if (tbx != null)
                {
                    cmsRightClickMenu1.Show(tbx, e.Location);
                }
                else if (pictureBox != null)
                {
                    cmsRightClickMenu1.Show(pictureBox, e.Location);
                }
                else if (panel != null)
                {
                    cmsRightClickMenu1.Show(panel, e.Location);
                }
                else
                {
                    cmsRightClickMenu1.Show(this, e.Location);
                }
            }
        }

        /// <summary>
        /// 在Sender为TextBox的提前下进行正则表达式校验
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            TextBox tbx = sender as TextBox;
            if (tbx == null)
            {
                return;
            }
            // Empty or blank text is accepted so the box can be cleared; accepted text is saved in
            // Tag as the value to roll back to, e.g. "12" is stored, then typing "12a" fails and
            // the box returns to "12".
            if (IsMatchNumber(tbx.Text) || string.IsNullOrEmpty(tbx.Text.Trim()))
            {
                tbx.Tag = tbx.Text;
            }
            else
            {
                tbx.Text = tbx.Tag as string;
                // Resetting Text moves the caret, so it is put back at the end to let typing
                // continue naturally.
                tbx.SelectionStart = tbx.Text.Length;
            }
        }

        /// <summary>
        /// 满足正则表达式返回true,不满足返回false
        /// </summary>
        /// <param name="inputStr"></param>
        /// <returns></returns>
        private bool IsMatchNumber(string inputStr)
        {
            // Accepts an optional minus and digits only, e.g. "-42" passes, while "4.2" and "+4"
            // fail.
            if (Regex.IsMatch(inputStr, @"^-?\d+$"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 主动读取APD全部信息，下位机返回APD全部信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReading_Click(object sender, EventArgs e)
        {
            // Returns quietly when the device or its analyzer is missing, and sends nothing
            // without a comm link; the state is set before the read request goes out.
            if (dev == null)
            {
                return;
            }
            if (dev.DataAnalyzer == null)
            {
                return;
            }
            if (dev.Comm != null)
            {
                dev.DataAnalyzer.State = DeviceState.ReadADPInfo;
                dev.DataAnalyzer.ReadDeviceInfo(dev.Comm);
            }
        }

        private void AnalysisMatrixData(byte[] buf)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(delegate
                {
                }));
            }
        }

        /// <summary>
        /// byte数组转string
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private string ToHexStrFromByte(byte[] data)
        {
            // Each byte becomes two lowercase hex digits with no separator, e.g. {0x0A, 0xFF}
            // gives "0aff".
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                sb.Append(string.Format("{0:x2}", data[i]));
            }
            return sb.ToString();
        }



        /// <summary>
        /// 十六个矩阵点的域值设置正则表达式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Colums_Leave(object sender, EventArgs e)
        {
            // Runs when a matrix cell loses focus; non-TextBox senders are ignored.
            TextBox tbx = null;
            if (sender != null)
            {
                tbx = sender as TextBox;
            }
            if (tbx != null)
            {
                SetTextBoxValueFormat(tbx);
            }
        }

        /// <summary>
        /// 十六个矩阵点的域值设置正则表达式
        /// </summary>
        /// <param name="tbx"></param>
        private void SetTextBoxValueFormat(TextBox tbx)
        {
            // Only plain decimals pass (optional minus, digits, optional fraction, no exponent);
            // anything else, including an empty box, is reset to "0.000000".
            if (!new Regex(@"^-?\d+(\.\d+)?$").IsMatch(tbx.Text))
            {
                tbx.Text = "0.000000";
                return;
            }

            float val = float.Parse(tbx.Text);

            if (val != 0)
            {
                // Values above 3 or below -3 keep the parsed float's default text with no fixed
                // decimal count.
                if (val > 3)
                {
                    tbx.Text = val + "";
                }

                else if (val < -3)
                {
                    tbx.Text = val + "";
                }

                else
                {
                    // Values in [-3, 3] are cut, not rounded, to six decimals via the int cast,
                    // e.g. 1.2345678 gives 1234567.8, then 1234567, shown as "1.234567";
                    // -0.0000019 becomes "-0.000001" because the cast truncates toward zero.
                    val = val * 1000000;

                    int truncated = (int)val;

                    tbx.Text = (truncated / 1000000f).ToString(@"0.000000");
                }
            }

            else
            {
                // Zero, including "-0" or "0.0", is shown as "0.000000".
                tbx.Text = "0.000000";
            }
        }

        /// <summary>
        /// 窗体关闭按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 复制操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiCopy_Click(object sender, EventArgs e)
        {
            // Each row ends with CRLF and cells are tab-separated, so a spreadsheet pastes this as
            // a 4*4 grid and tsmiFillin_Click can read it back.
            Clipboard.SetText($"" +
                $"{tbxColum00.Text}\t{tbxColum01.Text}\t{tbxColum02.Text}\t{tbxColum03.Text}\r\n" +
                $"{tbxColum04.Text}\t{tbxColum05.Text}\t{tbxColum06.Text}\t{tbxColum07.Text}\r\n" +
                $"{tbxColum08.Text}\t{tbxColum09.Text}\t{tbxColum10.Text}\t{tbxColum11.Text}\r\n" +
                $"{tbxColum12.Text}\t{tbxColum13.Text}\t{tbxColum14.Text}\t{tbxColum15.Text}\r\n");
        }

        /// <summary>
        /// 粘贴操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiFillin_Click(object sender, EventArgs e)
        {
            // Any clipboard or indexing exception is swallowed by the empty catch, so a failed
            // paste gives no message.
            try
            {
                string clipboardText = Clipboard.GetText();

                // Text without CRLF line breaks, such as a single value or LF-only lines, is
                // ignored.
                if (clipboardText.Contains("\r\n"))
                {
                    // A trailing CRLF leaves an empty last element, so text from tsmiCopy_Click
                    // splits into five entries.
                    string[] lines = clipboardText.Split(new String[] { "\r\n" }, StringSplitOptions.None);

                    // 1024 / 256 is 4, so fewer than four lines abort before any cell changes.
                    if (lines.Length < 1024 / 256)
                    {
                        return;
                    }

                    // Called before the sixteen writes; the matching TextBox_TextChange(true) call
                    // comes only after all rows are written.
                    TextBox_TextChange(false);

                    //第一行
                    if (lines[0].Contains("\t"))
                    {
                        string[] lin0 = lines[0].Split('\t');

                        // A row with no tab or fewer than four fields is skipped and its four
                        // cells keep their old values; fields past the fourth are dropped.
                        if (lin0.Length >= 4)
                        {
                            tbxColum00.Text = lin0[0];

                            tbxColum01.Text = lin0[1];

                            tbxColum02.Text = lin0[2];

                            tbxColum03.Text = lin0[3];
                        }
                    }

                    //第二行
                    if (lines[1].Contains("\t"))
                    {
                        string[] lin1 = lines[1].Split('\t');

                        if (lin1.Length >= 4)
                        {
                            tbxColum04.Text = lin1[0];

                            tbxColum05.Text = lin1[1];

                            tbxColum06.Text = lin1[2];

                            tbxColum07.Text = lin1[3];
                        }
                    }

                    //第三行
                    if (lines[2].Contains("\t"))
                    {
                        string[] lin2 = lines[2].Split('\t');

                        if (lin2.Length >= 4)
                        {
                            tbxColum08.Text = lin2[0];

                            tbxColum09.Text = lin2[1];

                            tbxColum10.Text = lin2[2];

                            tbxColum11.Text = lin2[3];
                        }
                    }

                    //第四行
                    if (lines[3].Contains("\t"))
                    {
                        string[] lin3 = lines[3].Split('\t');

                        if (lin3.Length >= 4)
                        {
                            tbxColum12.Text = lin3[0];

                            tbxColum13.Text = lin3[1];

                            tbxColum14.Text = lin3[2];

                            tbxColum15.Text = lin3[3];
                        }
                    }

                    // Runs once after all rows are written, before TextBox_TextChange(true).
                    ChangeTextBoxFormat();

                    //调用TextBox_TextChange(true)方法检查Text在规定域值内
                    TextBox_TextChange(true);
                }
            }

            catch (Exception)
            {
            }
        }
        #endregion
    }
}
