/*
 * Fills the owning form's rich text box with the stored text and bolds its first characters, as an
 * event handler whose owner, text and length must all be set before it runs.
 */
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
            internal PDDataForm owner;
            internal string showPDText;
            internal int length;

            internal void ShowText(object sender, EventArgs e)
            {
                owner.rtPDData.Text = "";
                // Forces a repaint of the emptied box before the new text is assigned.
                owner.rtPDData.Refresh();
                owner.rtPDData.Text = showPDText;
                owner.rtPDData.SelectionStart = 0;
                // Bolds the first length characters; e.g. 4 bolds characters 0 to 3.
                owner.rtPDData.SelectionLength = length;
                owner.rtPDData.SelectionFont = new Font(owner.rtPDData.Font, FontStyle.Bold);
                owner.rtPDData.SelectionLength = 0;
            }
        }
    }
}
