using System.Windows.Forms;

namespace FCollector.Controls
{
    /// <summary>
    /// The main window's tool strip docking areas (left, right, bottom): a ToolStripPanel that
    /// paints its background like the window's tool strips.
    /// </summary>
    public class ToolStripPanelEx : ToolStripPanel
    {
        public ToolStripPanelEx()
        {
            RenderMode = ToolStripRenderMode.ManagerRenderMode;
        }
    }
}
