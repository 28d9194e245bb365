using System.Windows.Forms;

namespace solviRio.HelpSet
{
    /// <summary>
    /// 基本设置页: the page SoftwareSetForm shows in its gbShow box (TopLevel off, docked Fill).
    /// </summary>
    public class BasicSetForm : Form
    {
        public BasicSetForm()
        {
            Name = "BasicSetForm";
            Text = "基本设置";
            FormBorderStyle = FormBorderStyle.None;
        }
    }
}
