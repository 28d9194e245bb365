/*
 * Handles the matrix inputs of a coefficient form. Two methods attach or detach one shared
 * TextChanged handler, one for the boxes tbxColum00–15 and one for tbxColum16–31. ChangeMatrix
 * reorders and sign-flips the 16-entry MatrixCorrect array. The transfer button reads the matrix
 * values and, on the third tab only, sends MatrixCorrect through GNSSController. MatrixCorrect is
 * the state these methods share, so whatever GetMatrixValue or ChangeMatrix last left in it is
 * what gets sent.
 */
using System;
using System.Windows.Forms;
using HCollector;

namespace ParamManager
{
    public partial class CoefficientSet : Form
    {
        /// <summary>
        /// With isCon true, each of the sixteen boxes tbxColum00 to tbxColum15 gets
        /// textBox1_TextChanged added, and with false it is removed. Removal works with a fresh
        /// delegate because delegates compare equal by target and method. Calling with true twice
        /// in a row attaches the handler twice, so it would then run twice per edit.
        /// </summary>
        private void TextBox_TextChange(bool isCon)
        {
            if (isCon)
            {
                tbxColum00.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum01.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum02.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum03.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum04.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum05.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum06.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum07.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum08.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum09.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum10.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum11.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum12.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum13.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum14.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum15.TextChanged += new EventHandler(textBox1_TextChanged);
            }
            else
            {
                tbxColum00.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum01.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum02.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum03.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum04.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum05.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum06.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum07.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum08.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum09.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum10.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum11.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum12.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum13.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum14.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum15.TextChanged -= new EventHandler(textBox1_TextChanged);
            }
        }

        /// <summary>
        /// Same attach or detach switch for the second group of sixteen boxes, tbxColum16 to
        /// tbxColum31, so the two groups can be toggled independently.
        /// </summary>
        private void TextBox_TextChangeMinor(bool isCon)
        {
            if (isCon)
            {
                tbxColum16.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum17.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum18.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum19.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum20.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum21.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum22.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum23.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum24.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum25.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum26.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum27.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum28.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum29.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum30.TextChanged += new EventHandler(textBox1_TextChanged);
                tbxColum31.TextChanged += new EventHandler(textBox1_TextChanged);
            }
            else
            {
                tbxColum16.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum17.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum18.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum19.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum20.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum21.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum22.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum23.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum24.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum25.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum26.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum27.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum28.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum29.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum30.TextChanged -= new EventHandler(textBox1_TextChanged);
                tbxColum31.TextChanged -= new EventHandler(textBox1_TextChanged);
            }
        }

        private void cbxBeamChange_MouseDown(object sender, MouseEventArgs e)
        {
        }
        /// <summary>
        /// 将输入的值转换成矩阵的形式，直接写，不反向转换
        /// </summary>
        /// <param name="change"></param>
        private void ChangeMatrix(bool change)
        {
            // A separate 16-element buffer is needed because every output slot reads a different
            // input slot; writing straight into MatrixCorrect would let later reads see values
            // already overwritten. MatrixCorrect must hold at least 16 entries or the reads below
            // throw.
            float[] TempArray = null;
            TempArray = new float[16];
            // Source entries 0–7 are always negated and 8–15 are copied unchanged, only their
            // order differs by branch. With change true, result slots 0..7 take the negatives of
            // sources 6,7,5,4,2,3,1,0, and slots 8..15 take sources 10,11,9,8,14,15,13,12. With
            // false, slots 0..7 take the negatives of 7,6,4,5,3,2,0,1, and slots 8..15 take
            // 11,10,8,9,15,14,12,13.
            if (change)
            {
                // Worked example for change true: if MatrixCorrect[6] is 2.5, the new element 0 is
                // -2.5, and element 8 is the old element 10 unchanged.
                TempArray[0] = -MatrixCorrect[6];
                TempArray[4] = -MatrixCorrect[2];
                TempArray[8] = MatrixCorrect[10];
                TempArray[12] = MatrixCorrect[14];
                TempArray[1] = -MatrixCorrect[7];
                TempArray[5] = -MatrixCorrect[3];
                TempArray[9] = MatrixCorrect[11];
                TempArray[13] = MatrixCorrect[15];
                TempArray[2] = -MatrixCorrect[5];
                TempArray[6] = -MatrixCorrect[1];
                TempArray[10] = MatrixCorrect[9];
                TempArray[14] = MatrixCorrect[13];
                TempArray[3] = -MatrixCorrect[4];
                TempArray[7] = -MatrixCorrect[0];
                TempArray[11] = MatrixCorrect[8];
                TempArray[15] = MatrixCorrect[12];
            }
            else
            {
                // Applying the true branch twice does not return the starting array: element 0
                // becomes -(-M[1]) = M[1], not M[0], matching the summary's note that no reverse
                // conversion is done.
                TempArray[0] = -MatrixCorrect[7];
                TempArray[4] = -MatrixCorrect[3];
                TempArray[8] = MatrixCorrect[11];
                TempArray[12] = MatrixCorrect[15];
                TempArray[1] = -MatrixCorrect[6];
                TempArray[5] = -MatrixCorrect[2];
                TempArray[9] = MatrixCorrect[10];
                TempArray[13] = MatrixCorrect[14];
                TempArray[2] = -MatrixCorrect[4];
                TempArray[6] = -MatrixCorrect[0];
                TempArray[10] = MatrixCorrect[8];
                TempArray[14] = MatrixCorrect[12];
                TempArray[3] = -MatrixCorrect[5];
                TempArray[7] = -MatrixCorrect[1];
                TempArray[11] = MatrixCorrect[9];
                TempArray[15] = MatrixCorrect[13];
            }
            // The buffer's clone replaces the MatrixCorrect reference, so any other holder of the
            // old array keeps the old values.
            MatrixCorrect = (float[])TempArray.Clone();
        }
        /// <summary>
        /// 上传转换文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTransfor_Click(object sender, EventArgs e)
        {
            // The matrix values are gathered first on every click, even when the selected tab is
            // not the one that sends.
            GetMatrixValue();
            // Only the tab at index 2 triggers a send; on any other tab the click does nothing
            // beyond GetMatrixValue.
            if (tabMatrixCorrect.SelectedIndex.Equals(2))
            {
                // A true result from SetMatrixCorrect shows the MatrixInfo15 text as both title
                // and message with the argument 3. A false result instead calls ShowMatrixValue,
                // so the form displays MatrixCorrect again.
                if (GNSSController.SetMatrixCorrect(MatrixCorrect))
                    messageBox.Show(Info.MatrixInfo15, Info.MatrixInfo15, 3);
                else
                    ShowMatrixValue();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's component container is released only on an explicit dispose, not when
            // disposing is false, and the base form's Dispose always runs afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
