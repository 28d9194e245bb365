using System.Drawing;
using System.Windows.Forms;
using Survey;
namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        /// <summary>
        /// Applies the default toolbar and menu look; every item is given a fixed height of 50 and
        /// a width by its kind, so this runs after the toolbar items exist.
        /// </summary>
        private void setDefaultMode()
        {
#if OTHER_MAP_ENGINE // ValueWidth/ShowTitle belong to another tool strip control; BaseForm's toolStrip1 is a plain ToolStrip
            toolStrip1.ValueWidth = 52;
            toolStrip1.ShowTitle = false;
#endif
            foreach (ToolStripItem item in toolStrip1.Items)
            {
                item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                // Exact type match, so classes derived from ToolStripButton fall to the 55-wide
                // branch instead.
                if (item.GetType() == typeof(ToolStripButton))
                {
                    item.Size = new Size(65, 50);
                    // Buttons are 65 wide when IsVertical holds and 30 otherwise.
                    if (toolStrip1.Orientation != Orientation.Vertical)
                        item.Size = new Size(30, 50);
                }
                else if ("MenuStrip" == item.Name)
                {
                    item.Size = new Size(30, 50);
                }
                else
                {
                    item.Size = new Size(55, 50);
                }
                item.ImageScaling = ToolStripItemImageScaling.SizeToFit;
            }
            this.toolStripButtonLayoutMenu.Text = "";
            foreach (ToolStripItem item in layoutMenu.Items)
            {
                if (item is ToolStripMenuItem)
                {
                    // Each menu item gets its own Font instance at 9 points, regular style.
                    item.Font = new System.Drawing.Font("黑体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                    item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                }
            }
            foreach (ToolStripItem item in toolUpModeMenu.Items)
            {
                if (item is ToolStripMenuItem)
                {
                    item.Font = new System.Drawing.Font("黑体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                    item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                }
            }
        }
    }
}
