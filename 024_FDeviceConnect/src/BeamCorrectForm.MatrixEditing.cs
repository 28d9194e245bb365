/*
 * Edits the sixteen-value beam correction matrix shown in text boxes tbxColum00 to tbxColum15,
 * whose index in MatrixCorrect matches the box number. The read and send buttons switch the
 * device's DataAnalyzer into BeamCorrectMode and then issue a read request or a send of the
 * matrix. For a send, the boxes are first copied into MatrixCorrect, and the DSP version decides
 * whether the matrix is converted before upload. Callbacks arriving off the UI thread are posted
 * back with BeginInvoke before they show a message or refresh the boxes. Edit handlers either
 * revert a box to its last accepted integer or, on leaving a box, reformat it to six decimals
 * clamped to ±3.
 */
#define DEBUG
#undef DEBUG

using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FDeviceDriver;
using FCollector.Functions;

namespace FDeviceConnect
{
    public partial class BeamCorrectForm : Form
    {
        #region 显示矩阵矫正参数
        /// <summary>
        ///  显示矩阵矫正参数1
        /// </summary>
        /// <param name="matrix"></param>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowMatrixValue1(string matrix)
        {
            // An empty string leaves every box unchanged.
            if (matrix != "")
            {
                string[] Matrix = matrix.Split(',');
                // A list with fewer than 16 comma-separated fields changes no box. Fields past the
                // sixteenth are ignored. Each field is written as text exactly as split, including
                // any surrounding spaces.
                if (Matrix.Length >= 16)
                {
                    tbxColum00.Text = Matrix[0];
                    tbxColum01.Text = Matrix[1];
                    tbxColum02.Text = Matrix[2];
                    tbxColum03.Text = Matrix[3];
                    tbxColum04.Text = Matrix[4];
                    tbxColum05.Text = Matrix[5];
                    tbxColum06.Text = Matrix[6];
                    tbxColum07.Text = Matrix[7];
                    tbxColum08.Text = Matrix[8];
                    tbxColum09.Text = Matrix[9];
                    tbxColum10.Text = Matrix[10];
                    tbxColum11.Text = Matrix[11];
                    tbxColum12.Text = Matrix[12];
                    tbxColum13.Text = Matrix[13];
                    tbxColum14.Text = Matrix[14];
                    tbxColum15.Text = Matrix[15];
                }
            }
        }

        #endregion

        #region 获取矩阵校正参数

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GetMatrixValue1()
        {
            // Copies the boxes in index order into the shared MatrixCorrect array, which the send
            // path reads straight afterwards. Box N always feeds element N.
            MatrixCorrect[0] = tbxColum00.Text.ToFloat();
            MatrixCorrect[1] = tbxColum01.Text.ToFloat();
            MatrixCorrect[2] = tbxColum02.Text.ToFloat();
            MatrixCorrect[3] = tbxColum03.Text.ToFloat();
            MatrixCorrect[4] = tbxColum04.Text.ToFloat();
            MatrixCorrect[5] = tbxColum05.Text.ToFloat();
            MatrixCorrect[6] = tbxColum06.Text.ToFloat();
            MatrixCorrect[7] = tbxColum07.Text.ToFloat();
            MatrixCorrect[8] = tbxColum08.Text.ToFloat();
            MatrixCorrect[9] = tbxColum09.Text.ToFloat();
            MatrixCorrect[10] = tbxColum10.Text.ToFloat();
            MatrixCorrect[11] = tbxColum11.Text.ToFloat();
            MatrixCorrect[12] = tbxColum12.Text.ToFloat();
            MatrixCorrect[13] = tbxColum13.Text.ToFloat();
            MatrixCorrect[14] = tbxColum14.Text.ToFloat();
            MatrixCorrect[15] = tbxColum15.Text.ToFloat();
        }
        #endregion

        #region 发送和保存按钮单击事件
        /// <summary>
        /// 发送和保存按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnSending_Click(object sender, EventArgs e)
        {
            if (dev != null)
            {
                if (dev.DataAnalyzer != null)
                {
                    // Devices of other types return here before any state change, so a send to
                    // them neither alters the analyzer state nor resets SendTimes.
                    if (!IsMatrixCorrectDevice(dev.DeviceType))
                    {
                        return;
                    }
                    // Must run before either send call, otherwise the stale contents of
                    // MatrixCorrect would be uploaded instead of what is in the boxes.
                    GetMatrixValue1();
                    SendTimes = 0;
                    dev.DataAnalyzer.State = DeviceState.BeamCorrectMode;

                    float DSPSoftVer;
                    // Parsing uses the invariant culture, so "4.5" reads as 4.5 regardless of the
                    // PC's decimal separator. If parsing fails, DSPSoftVer stays 0 and neither
                    // branch below runs, so nothing is sent even though the mode was already set.
                    float.TryParse(FCollector.DataStruct.IFlowSys.DSPSoftVersion, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out DSPSoftVer);
                    // Example: version 4.5 sends the converted matrix, 5.0 or 6.1 send
                    // MatrixCorrect unchanged, and 3.9 sends nothing.
                    if (DSPSoftVer >= 4.0 && DSPSoftVer < 5.0)// i口雷达系统DSP版本在4.0与5.0之间，上传转换后的校正参数
                    {
                        dev.DataAnalyzer.SendBeamMatrixCorrect(dev.Comm, ConvertMatrixCorrect(MatrixCorrect), 0);
                    }
                    else if (DSPSoftVer >= 5.0)  //i口雷达系统DSP版本大于等于5.0，上传矫正后的矩阵
                    {
                        dev.DataAnalyzer.SendBeamMatrixCorrect(dev.Comm, MatrixCorrect, 0);
                    }
                }
            }
        }

        #endregion

        #region 读取信息
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BeamCorrectInfos(string infos, bool Issend)
        {
            // The message and refresh run only through this BeginInvoke path, which is taken when
            // the caller is on a thread other than the form's.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(delegate
                {
                    // 在UI线程中执行
                    // 这里可以更新UI控件，例如MessageBox
                    MessageBox.Show(infos, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (Issend == false)//发送模式下此参数不刷新：校正参数点击读取信息和ShowMatrixValue1()同时调用时,会出现跨线程操作无效的情况
                    {
                        // Issues a fresh read from the device and then refreshes the boxes, both
                        // inside the UI-thread delegate.
                        dev.DataAnalyzer.ReadingBeamMatrixCorrect(dev.Comm);
                        ShowMatrixValue1();

                    }


                }));
            }

        }
        #endregion

        /// <summary>
        /// 右键菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Mouse_Click(object sender, MouseEventArgs e)
        {
            // Only a right click opens the menu. The pattern cases pick the clicked control as the
            // anchor, and e.X and e.Y are used as offsets within that anchor.
            if (MouseButtons.Right == e.Button)
            {
                switch (sender)
                {
                    #region //使用Sender判断单击鼠标时鼠标区域
                    case GroupBox NodeGroupBox:
                        cmsRightClickMenu.Show(NodeGroupBox, e.X, e.Y);
                        break;
                    case TextBox textBox:
                        cmsRightClickMenu.Show(textBox, e.X, e.Y);
                        break;

                    case PictureBox PictureBox:

                        cmsRightClickMenu.Show(PictureBox, e.X, e.Y);
                        break;
                    case Panel panel:

                        cmsRightClickMenu.Show(panel, e.X, e.Y);
                        break;
                    default:

                        // Senders of any other type anchor the menu to the form itself.
                        cmsRightClickMenu.Show(this, e.X, e.Y);
                        break;
                        #endregion
                }
            }
        }

        #region 显示设置的参数

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (sender is TextBox textbox)
            {
                // Tag holds the last accepted text. Text that fails the integer check is replaced
                // by that value, and text that passes becomes the new Tag.
                if (!IsMatchNumber(textbox.Text))
                    textbox.Text = textbox.Tag as string;
                else
                    textbox.Tag = textbox.Text;
            }
        }

        /// <summary>
        /// 判断是否数字
        /// </summary>
        /// <param name="inputStr"></param>
        /// <returns></returns>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsMatchNumber(string inputStr)
        {
            // Accepts only whole numbers with an optional leading minus and no leading zeros, or a
            // single "0". Examples: "12" and "-7" match, while "007", "1.5" and "-0" do not.
            if (Regex.IsMatch(inputStr, @"(^-?[1-9]\d*$)|(^0$)"))
                return true;
            else
                return false;
        }
        #endregion

        #region 读取校正参数
        /// <summary>
        /// 读取校正参数按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnReading_Click(object sender, EventArgs e)
        {
            if (dev != null)
            {
                if (dev.DataAnalyzer != null)
                {
                    if (!IsMatrixCorrectDevice(dev.DeviceType))
                    {
                        return;
                    }
                    // Switches the analyzer into correction mode before the read request goes out.
                    // The reply is not handled in this method.
                    dev.DataAnalyzer.State = DeviceState.BeamCorrectMode;
                    dev.DataAnalyzer.ReadingBeamMatrixCorrect(dev.Comm);
                }
            }
        }
        #endregion

        #region 矩阵矫正参数解析
        /// <summary>
        /// 矩阵矫正参数解析
        /// </summary>
        /// <param name="buf"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AnalysisMatrixData(byte[] buf)
        {
            if (this.InvokeRequired)
            {

                // The buf argument is not read here; the boxes are refreshed on the UI thread
                // through BeginInvoke.
                this.BeginInvoke(new EventHandler(delegate { ShowMatrixValue1(); }));
            }
        }
        #endregion

        #region 辅助功能
        /// <summary>
        /// 转换成十六进制字符串
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string ToHexStrFromByte(byte[] data)
        {
            // Each byte becomes two uppercase hex digits with no separators. Example: {0x0A, 0xFF}
            // gives "0AFF", and an empty array gives "".
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                result.Append(string.Format("{0:X2}", data[i]));
            }
            return result.ToString();
        }
        #endregion

        #region 校正参数格式化
        /// <summary>
        /// 校正参数textbox离开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Colums_Leave(object sender, EventArgs e)
        {
            TextBox tbx;
            tbx = sender as TextBox;
            if (tbx != null)
            {
                SetTextBoxValueFormat(tbx);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetTextBoxValueFormat(TextBox tbx)
        {
            // Accepts 1 to 9 integer digits with an optional minus sign and an optional 1 to 10
            // digit fraction. Anything else, such as "1e3", ".5" or "", is replaced with zero.
            if (!new Regex(@"^-?\d{1,9}(\.\d{1,10})?$").IsMatch(tbx.Text))     //允许负号
            {
                tbx.Text = "0.000000";
                return;
            }

            // The regex has already guaranteed the text is a plain decimal before it is converted
            // here.
            float ValueF = tbx.Text.ToFloat();

            // Out-of-range input is clamped to ±3, so typing 5 leaves 3.000000 in the box.
            if (ValueF < -3)
            {
                tbx.Text = "-3.000000";
                return;
            }
            else if (ValueF > 3)
            {
                tbx.Text = "3.000000";
                return;
            }
            else if (ValueF == 0f)
            {
                // A value of zero, including an input like "-0.0", is written as unsigned
                // "0.000000".
                tbx.Text = "0.000000";
                return;
            }
            else
            {
                // Scaling by one million and casting to int truncates toward zero rather than
                // rounding. Example: 1.2345678 becomes 1234567.8, then 1234567, which is shown as
                // "1.234567". A value such as -0.0000004 truncates to 0, so it is shown as
                // "0.000000". Because float precision applies, the last digit can differ by one
                // from the typed digits. Within ±3 the scaled value stays at most 3,000,000, well
                // inside int range.
                ValueF *= 1000000;
                int Value = (int)ValueF;
                tbx.Text = (Value / 1000000f).ToString("0.000000");
                return;
            }
        }
        #endregion

        #region 窗体关闭
        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing the form ends editing; no values are sent or saved here.
            Close();
        }
        #endregion
    }
}
