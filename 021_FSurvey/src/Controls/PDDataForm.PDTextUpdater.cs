using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace FSurvey.Controls
{
    public partial class PDDataForm : DockContent
    {
        private sealed partial class PDTextUpdater
        {
            internal PDDataForm ps;
            internal string showPDText;
            internal int length;

            internal void ShowText(object sender, EventArgs e)
            {
                // Clearing and repainting before assigning the new text makes the box visibly
                // redraw, even when the new text is identical.
                ps.rtPDData.Text = "";
                ps.rtPDData.Refresh();
                ps.rtPDData.Text = showPDText;
                ps.rtPDData.SelectionStart = 0;
                ps.rtPDData.SelectionLength = length;
                // Only the first length characters become bold.
                ps.rtPDData.SelectionFont = new Font(ps.rtPDData.Font, FontStyle.Bold);
                // Collapsing the selection leaves none of the text highlighted.
                ps.rtPDData.SelectionLength = 0;
            }
        }
    }
}
