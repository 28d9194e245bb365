/*
 * Handles the correction form's clipboard copy, its switch between two correction matrices, and
 * its disposal. The copy handler joins one of two blocks of sixteen text boxes, chosen by the
 * selected tab, into lines and puts them on the clipboard. The mode combo box redraws the grid
 * from MatrixCorrect or MatrixCorrectLow through ShowMatrixValue1.
 */
namespace FDeviceConnect
{
#region using                             // using指令

using System;
using System.Windows.Forms;

#endregion      
    public partial class BeamCorrectForm1 : System.Windows.Forms.Form
    {       
        private void tsmiCopy1_Click(object sender, System.EventArgs e)
        {
            // Each box value is followed by CRLF, so the result has sixteen lines and also ends
            // with CRLF.
            string src = "";
            // The selected tab's text is compared with a bare CRLF. A match picks boxes 24 to 39,
            // and any other text picks 124 to 139.
            if (tabData.SelectedTab.Text == "\r\n")
            {
                src = src + tbxColum24.Text + "\r\n";
                src = src + tbxColum25.Text + "\r\n";
                src = src + tbxColum26.Text + "\r\n";
                src = src + tbxColum27.Text + "\r\n";
                src = src + tbxColum28.Text + "\r\n";
                src = src + tbxColum29.Text + "\r\n";
                src = src + tbxColum30.Text + "\r\n";
                src = src + tbxColum31.Text + "\r\n";
                src = src + tbxColum32.Text + "\r\n";
                src = src + tbxColum33.Text + "\r\n";
                src = src + tbxColum34.Text + "\r\n";
                src = src + tbxColum35.Text + "\r\n";
                src = src + tbxColum36.Text + "\r\n";
                src = src + tbxColum37.Text + "\r\n";
                src = src + tbxColum38.Text + "\r\n";
                src = src + tbxColum39.Text + "\r\n";
            }
            else
            {
                src = src + tbxColum124.Text + "\r\n";
                src = src + tbxColum125.Text + "\r\n";
                src = src + tbxColum126.Text + "\r\n";
                src = src + tbxColum127.Text + "\r\n";
                src = src + tbxColum128.Text + "\r\n";
                src = src + tbxColum129.Text + "\r\n";
                src = src + tbxColum130.Text + "\r\n";
                src = src + tbxColum131.Text + "\r\n";
                src = src + tbxColum132.Text + "\r\n";
                src = src + tbxColum133.Text + "\r\n";
                src = src + tbxColum134.Text + "\r\n";
                src = src + tbxColum135.Text + "\r\n";
                src = src + tbxColum136.Text + "\r\n";
                src = src + tbxColum137.Text + "\r\n";
                src = src + tbxColum138.Text + "\r\n";
                src = src + tbxColum139.Text + "\r\n";
            }
            // Because of the appended line breaks, src is never empty here, even when every box is
            // blank.
            Clipboard.SetText(src);
        }

        #region 切换高低分辨 

        private void cbWorkMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected. That case, and any index above 1,
            // leaves the shown matrix unchanged.
            int mode = cbWorkMode.SelectedIndex;
            if (mode == 0)
            {
                ShowMatrixValue1(MatrixCorrect);
            }
            else if (mode == 1)
            {
                ShowMatrixValue1(MatrixCorrectLow);//低分辨
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when called with disposing true.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
