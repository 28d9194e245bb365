using System.Windows.Forms;

namespace SingleSurvey
{
    public partial class SurveyMainForm
    {
        /// <summary>
        /// 单选菜单: 勾选 item，同一菜单中的其他项取消勾选
        /// </summary>
        private void CheckMenuItem(ToolStripMenuItem item, object sender)
        {
            if (item.Owner != null)
            {
                foreach (ToolStripItem other in item.Owner.Items)
                {
                    if (other is ToolStripMenuItem && other != item)
                        ((ToolStripMenuItem)other).Checked = false;
                }
            }
            item.Checked = true;
        }
    }
}
