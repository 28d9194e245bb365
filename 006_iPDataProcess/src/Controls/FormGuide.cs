using WeifenLuo.WinFormsUI.Docking;

namespace iPDataProcess.Controls
{
    /// <summary>
    /// 窗体停靠辅助
    /// </summary>
    public static class FormGuide
    {
        /// <summary>
        /// 最大化: shows the content as a document of its dock panel, filling the document area.
        /// </summary>
        public static void maxWindow(DockContent content)
        {
            if (content.DockPanel != null)
            {
                content.Show(content.DockPanel, DockState.Document);
            }
        }
    }
}
