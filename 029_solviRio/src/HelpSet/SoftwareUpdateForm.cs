using System.Windows.Forms;

namespace solviRio.HelpSet
{
    /// <summary>
    /// 软件更新页: the page SoftwareSetForm shows first in its gbShow box; it names the running version.
    /// </summary>
    public class SoftwareUpdateForm : Form
    {
        public SoftwareUpdateForm()
        {
            Name = "SoftwareUpdateForm";
            Text = "软件更新";
            FormBorderStyle = FormBorderStyle.None;
            Controls.Add(new Label { AutoSize = true, Left = 12, Top = 12, Text = Application.ProductName + " " + Application.ProductVersion });
        }
    }
}
