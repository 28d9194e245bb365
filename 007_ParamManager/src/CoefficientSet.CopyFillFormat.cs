/*
 * Moves a 4×4 matrix of correction values between the clipboard and the form's text boxes, for
 * whichever of two tabs is selected. The tab titled "0°分度盘选中矩阵修正值" maps to tbxColum00–15 and the
 * "90°" tab to tbxColum16–31, filled row by row, four boxes per row. Copy writes tab-separated
 * text with one line per row. Fill-in splits clipboard text by "\n" and then by tab, and writes
 * each cell into its box. These writes sit between TextBox_TextChange(false) and
 * TextBox_TextChange(true), or the Minor pair for 90°. Before the true call, ChangeTextBoxFormat
 * or ChangeTextBoxFormatMinor reformats all sixteen boxes.
 */
using System;
using System.Windows.Forms;

namespace ParamManager
{
    public partial class CoefficientSet : Form
    {
        /// <summary>
        /// Builds the clipboard text from the selected tab's sixteen boxes, placing them in the
        /// same row order that tsmiFillin_Click reads back, so a copy followed by a fill-in puts
        /// each value back into its own box.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tsmiCopy_Click(object sender, EventArgs e)
        {
            // Stays empty if the selected tab's title matches neither title, and that empty string
            // is still passed to the clipboard.
            string CareString = "";
            #region 当前选项卡选中，则复制该分度盘对应矩阵修正值
            // The tab is chosen by exact comparison with its visible title, so changing a tab's
            // Text in the designer without changing this string stops both copy and fill-in for
            // that tab.
            if (this.tabMatrixCorrect.SelectedTab.Text == "0°分度盘选中矩阵修正值")
            {
                // Cells in a row are joined by '\t' and each row ends with "\n", including the
                // last. For example, a first row of 1, 2, 3, 4 becomes "1\t2\t3\t4\n", and the
                // whole result has four lines plus a trailing newline.
                CareString = CareString + tbxColum00.Text + '\t';
                CareString = CareString + tbxColum01.Text + '\t';
                CareString = CareString + tbxColum02.Text + '\t';
                CareString = CareString + tbxColum03.Text + "\n";
                CareString = CareString + tbxColum04.Text + '\t';
                CareString = CareString + tbxColum05.Text + '\t';
                CareString = CareString + tbxColum06.Text + '\t';
                CareString = CareString + tbxColum07.Text + "\n";
                CareString = CareString + tbxColum08.Text + '\t';
                CareString = CareString + tbxColum09.Text + '\t';
                CareString = CareString + tbxColum10.Text + '\t';
                CareString = CareString + tbxColum11.Text + "\n";
                CareString = CareString + tbxColum12.Text + '\t';
                CareString = CareString + tbxColum13.Text + '\t';
                CareString = CareString + tbxColum14.Text + '\t';
                CareString = CareString + tbxColum15.Text + "\n";
            }
            // Since the two titles differ, at most one of the two blocks adds text.
            if (this.tabMatrixCorrect.SelectedTab.Text == "90°分度盘选中矩阵修正值")
            {
                CareString = CareString + tbxColum16.Text + '\t';
                CareString = CareString + tbxColum17.Text + '\t';
                CareString = CareString + tbxColum18.Text + '\t';
                CareString = CareString + tbxColum19.Text + "\n";
                CareString = CareString + tbxColum20.Text + '\t';
                CareString = CareString + tbxColum21.Text + '\t';
                CareString = CareString + tbxColum22.Text + '\t';
                CareString = CareString + tbxColum23.Text + "\n";
                CareString = CareString + tbxColum24.Text + '\t';
                CareString = CareString + tbxColum25.Text + '\t';
                CareString = CareString + tbxColum26.Text + '\t';
                CareString = CareString + tbxColum27.Text + "\n";
                CareString = CareString + tbxColum28.Text + '\t';
                CareString = CareString + tbxColum29.Text + '\t';
                CareString = CareString + tbxColum30.Text + '\t';
                CareString = CareString + tbxColum31.Text + "\n";
            }
            #endregion
            Clipboard.SetDataObject(CareString);
        }
        /// <summary>
        /// Fills the selected tab's boxes from clipboard text laid out as at least four
        /// "\n"-separated lines of at least four tab-separated cells. Any exception is caught and
        /// reported instead of being thrown to the menu event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tsmiFillin_Click(object sender, EventArgs e)
        {
            try
            {
                #region 变换按钮,从剪切板中复制
                // Is null when the clipboard holds no text, so the following Split throws, and the
                // catch block reports the error without changing any box.
                string Cursting = (string)Clipboard.GetDataObject().GetData(DataFormats.Text);
                if (tabMatrixCorrect.SelectedTab.Text == "0°分度盘选中矩阵修正值")
                {
                    // Text from tsmiCopy_Click ends in "\n", so it splits into five parts, the
                    // last one empty. That still passes the check below, and parts after the
                    // fourth are ignored.
                    string[] MyPaste = Cursting.Split(new string[] { "\n" }, StringSplitOptions.None);
                    // With fewer than four lines the method returns before any box is written or
                    // reformatted, and before the false call, so the text-change toggle is left as
                    // it was.
                    if (MyPaste.Length >= 4)
                    {
                        TextBox_TextChange(false);
                        #region 依次检测和拆分每一行数据
                        // Each row is checked on its own. A row with fewer than four cells, such
                        // as "1\t2\t3", leaves its four boxes unchanged while the other rows are
                        // still written. Cells after the fourth are dropped.
                        string[] MyPasteLine0 = MyPaste[0].Split('\t');
                        if (MyPasteLine0.Length >= 4)
                        {
                            tbxColum00.Text = MyPasteLine0[0];
                            tbxColum01.Text = MyPasteLine0[1];
                            tbxColum02.Text = MyPasteLine0[2];
                            tbxColum03.Text = MyPasteLine0[3];
                        }
                        string[] MyPasteLine1 = MyPaste[1].Split('\t');
                        if (MyPasteLine1.Length >= 4)
                        {
                            tbxColum04.Text = MyPasteLine1[0];
                            tbxColum05.Text = MyPasteLine1[1];
                            tbxColum06.Text = MyPasteLine1[2];
                            tbxColum07.Text = MyPasteLine1[3];
                        }
                        string[] MyPasteLine2 = MyPaste[2].Split('\t');
                        if (MyPasteLine2.Length >= 4)
                        {
                            tbxColum08.Text = MyPasteLine2[0];
                            tbxColum09.Text = MyPasteLine2[1];
                            tbxColum10.Text = MyPasteLine2[2];
                            tbxColum11.Text = MyPasteLine2[3];
                        }
                        string[] MyPasteLine3 = MyPaste[3].Split('\t');
                        if (MyPasteLine3.Length >= 4)
                        {
                            tbxColum12.Text = MyPasteLine3[0];
                            tbxColum13.Text = MyPasteLine3[1];
                            tbxColum14.Text = MyPasteLine3[2];
                            tbxColum15.Text = MyPasteLine3[3];
                        }
                        #endregion
                    }
                    else
                        return;
                    // Reformats all sixteen boxes of this tab, including those from skipped rows,
                    // so their existing text is also rewritten.
                    ChangeTextBoxFormat();//将文本框的文本修改为指定格式
                    // Comes after the formatting call, so the text that ChangeTextBoxFormat writes
                    // is also set while the false state is in effect.
                    TextBox_TextChange(true);
                }
                // Same flow as the 0° branch, but it writes tbxColum16–31 and uses the Minor
                // toggle and formatting methods.
                if (tabMatrixCorrect.SelectedTab.Text == "90°分度盘选中矩阵修正值")
                {
                    string[] MyPaste = Cursting.Split(new string[] { "\n" }, StringSplitOptions.None);
                    if (MyPaste.Length >= 4)
                    {
                        TextBox_TextChangeMinor(false);
                        #region 依次检测和拆分每一行数据
                        string[] MyPasteLine0 = MyPaste[0].Split('\t');
                        if (MyPasteLine0.Length >= 4)
                        {
                            tbxColum16.Text = MyPasteLine0[0];
                            tbxColum17.Text = MyPasteLine0[1];
                            tbxColum18.Text = MyPasteLine0[2];
                            tbxColum19.Text = MyPasteLine0[3];
                        }
                        string[] MyPasteLine1 = MyPaste[1].Split('\t');
                        if (MyPasteLine1.Length >= 4)
                        {
                            tbxColum20.Text = MyPasteLine1[0];
                            tbxColum21.Text = MyPasteLine1[1];
                            tbxColum22.Text = MyPasteLine1[2];
                            tbxColum23.Text = MyPasteLine1[3];
                        }
                        string[] MyPasteLine2 = MyPaste[2].Split('\t');
                        if (MyPasteLine2.Length >= 4)
                        {
                            tbxColum24.Text = MyPasteLine2[0];
                            tbxColum25.Text = MyPasteLine2[1];
                            tbxColum26.Text = MyPasteLine2[2];
                            tbxColum27.Text = MyPasteLine2[3];
                        }
                        string[] MyPasteLine3 = MyPaste[3].Split('\t');
                        if (MyPasteLine3.Length >= 4)
                        {
                            tbxColum28.Text = MyPasteLine3[0];
                            tbxColum29.Text = MyPasteLine3[1];
                            tbxColum30.Text = MyPasteLine3[2];
                            tbxColum31.Text = MyPasteLine3[3];
                        }
                        #endregion
                    }
                    else
                        return;
                    // Covers only tbxColum16–31, so the 0° tab's boxes are left as they are.
                    ChangeTextBoxFormatMinor();//将文本框的文本修改为指定格式
                    TextBox_TextChangeMinor(true);
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The three parts are joined with dots into one identifier. DeclaringType.FullName
                // already contains the namespace, so the result reads like
                // "ParamManager.ParamManager.CoefficientSet.tsmiFillin_Click".
                string TestCaseName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                string ClassName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
                string FunctionName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                string RunningPointName = TestCaseName + "." + ClassName + "." + FunctionName;
                // The error goes to the shared SendCurRunnningErrInfo delegate. When no handler is
                // attached, the null-conditional call does nothing and the exception is dropped.
                FCollector.DataStruct.IFlowSys.SendCurRunnningErrInfo?.Invoke(RunningPointName, ex);
            }
        }

        /// <summary>
        /// 从0分度盘或是90°分度盘选中矩阵修正值切换显示格式，更改文本框里面系数的显示格式
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ChangeTextBoxFormat()
        {
            // Passes tbxColum00–15 to SetTextBoxValueFormat one at a time, grouped four per matrix
            // row, the same boxes tsmiFillin_Click fills for the 0° tab.
            SetTextBoxValueFormat(tbxColum00);
            SetTextBoxValueFormat(tbxColum01);
            SetTextBoxValueFormat(tbxColum02);
            SetTextBoxValueFormat(tbxColum03);

            SetTextBoxValueFormat(tbxColum04);
            SetTextBoxValueFormat(tbxColum05);
            SetTextBoxValueFormat(tbxColum06);
            SetTextBoxValueFormat(tbxColum07);

            SetTextBoxValueFormat(tbxColum08);
            SetTextBoxValueFormat(tbxColum09);
            SetTextBoxValueFormat(tbxColum10);
            SetTextBoxValueFormat(tbxColum11);

            SetTextBoxValueFormat(tbxColum12);
            SetTextBoxValueFormat(tbxColum13);
            SetTextBoxValueFormat(tbxColum14);
            SetTextBoxValueFormat(tbxColum15);
        }
        /// <summary>
        /// 从0分度盘或是90°分度盘选中矩阵修正值切换显示格式，更改文本框里面系数的显示格式（90°）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ChangeTextBoxFormatMinor()
        {
            // Passes tbxColum16–31 to SetTextBoxValueFormat in matrix-row order, matching the 90°
            // fill-in branch. Each call is separate, so a box left out here keeps its pasted text
            // unformatted.
            SetTextBoxValueFormat(tbxColum16);
            SetTextBoxValueFormat(tbxColum17);
            SetTextBoxValueFormat(tbxColum18);
            SetTextBoxValueFormat(tbxColum19);

            SetTextBoxValueFormat(tbxColum20);
            SetTextBoxValueFormat(tbxColum21);
            SetTextBoxValueFormat(tbxColum22);
            SetTextBoxValueFormat(tbxColum23);

            SetTextBoxValueFormat(tbxColum24);
            SetTextBoxValueFormat(tbxColum25);
            SetTextBoxValueFormat(tbxColum26);
            SetTextBoxValueFormat(tbxColum27);

            SetTextBoxValueFormat(tbxColum28);
            SetTextBoxValueFormat(tbxColum29);
            SetTextBoxValueFormat(tbxColum30);
            SetTextBoxValueFormat(tbxColum31);
        }
    }
}
