/*
 * Adjusts the main form's toolbar look: icon scaling, whether buttons show text, images or both,
 * and their background image. DisplayIcon and DisplayText each walk toolStrip1's items and reshape
 * every button except toolStripButtonLayoutMenu. Both then reset that button to a visible text
 * button labelled Layout and restyle the menu items of layoutMenu and toolUpModeMenu in Arial 9pt.
 * Both read the icon size string from HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize, and
 * each returns false when it meets an item whose current style it does not convert.
 * DisplayBackground only sets or clears each toolbar item's background image.
 */
using System.Drawing;
using System.Windows.Forms;

using HCollector.DataSturct;

using Survey;

namespace SingleSurvey
{
    /// <summary>
    /// 主窗口
    /// </summary>
    public partial class SurveyMainForm : BaseForm
    {
        #region  按钮风格相关

        /// <summary>
        /// 显示图片
        /// </summary>
        /// <param name="buttonSize"></param>
        /// <param name="display"></param>
        /// <returns></returns>
        private bool DisplayIcon(Size buttonSize, bool display)
        {
            // Stays true only while every toolbar item other than the layout button already shows
            // text (Text or ImageAndText); one image-only or None item makes the method return
            // false.
            bool result = true;

            toolStrip1.ImageScalingSize = buttonSize;

            // Only the first item decides the strip's sizing mode, so the strip must hold at least
            // one item or the indexer throws. For image-only buttons the height is fixed at icon
            // height plus 2, so a 24 by 24 size gives a 26-pixel strip.
            if (toolStrip1.Items[0].DisplayStyle == ToolStripItemDisplayStyle.Image)
            {
                toolStrip1.AutoSize = false;
                toolStrip1.Height = buttonSize.Height + 2;//修改高度
            }
            else
            {
                toolStrip1.AutoSize = true;
            }

            foreach (ToolStripItem item in toolStrip1.Items)
            {
                // Skipped here because it is reset to a plain Layout text button after the loop.
                if (item.Name == "toolStripButtonLayoutMenu")
                {
                    continue;
                }

                // Items that already carry text stay visible and switch between icon-plus-text and
                // text alone; items that are image-only or None are hidden instead.
                if (item.DisplayStyle == ToolStripItemDisplayStyle.Text || item.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText)
                {
                    if (display)
                    {
                        item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                        item.Visible = true;
                    }
                    else
                    {
                        item.DisplayStyle = ToolStripItemDisplayStyle.Text;
                        // A text-only item needs the strip to grow to fit its text, which
                        // overrides a fixed height set above.
                        toolStrip1.AutoSize = true;
                        item.Visible = true;
                    }
                }
                else
                {
                    result = false;
                    item.Visible = false;
                }

                item.Size = buttonSize;
                item.ImageScaling = ToolStripItemImageScaling.SizeToFit;
                item.Margin = new Padding(1, 0, 1, 0);

                // Separators are shown again even when the branch above hid them.
                if (item is ToolStripSeparator)
                {
                    item.Visible = true;
                }
            }

            toolStripButtonLayoutMenu.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButtonLayoutMenu.Text = "Layout";
            toolStripButtonLayoutMenu.Visible = true;

            foreach (ToolStripItem item in layoutMenu.Items)
            {
                if (!(item is ToolStripMenuItem))
                {
                    continue;
                }
                item.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                // When cmstsmiDisplayText is unchecked, menu item styles are left as they were.
                // When it is checked, "24*24" gives text-only items and any other size string
                // gives image and text.
                if (HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize == "24*24" && cmstsmiDisplayText.Checked)
                {
                    item.DisplayStyle = ToolStripItemDisplayStyle.Text;
                }
                if (HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize != "24*24" && cmstsmiDisplayText.Checked)
                {
                    item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                }
            }

            // Applies the same font and style rule as the layoutMenu loop above.
            foreach (ToolStripItem item in toolUpModeMenu.Items)
            {
                if (!(item is ToolStripMenuItem))
                {
                    continue;
                }
                item.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                if (HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize == "24*24" && cmstsmiDisplayText.Checked)
                {
                    item.DisplayStyle = ToolStripItemDisplayStyle.Text;
                }
                if (HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize != "24*24" && cmstsmiDisplayText.Checked)
                {
                    item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                }
            }

            return result;
        }

        /// <summary>
        /// 显示背景色
        /// </summary>
        /// <param name="diplay"></param>
        private void DisplayBackground(bool diplay)
        {
            // Each item receives the form's BackgroundImage or none. Stretch layout is set in both
            // cases.
            foreach (ToolStripItem item in toolStrip1.Items)
            {
                if (diplay)
                {
                    // 设置按钮背景色
                    item.BackgroundImage = this.BackgroundImage;
                }
                else
                {
                    // 停止设置按钮背景色
                    item.BackgroundImage = null;
                }
                item.BackgroundImageLayout = ImageLayout.Stretch;
            }
        }

        private bool DisplayText(bool diplay)
        {
            // Becomes false when any non-layout item is text-only or None. Such items are forced
            // to Text and kept visible.
            bool result = true;
            string FontSize = null;

            if (diplay)
            {
                toolStrip1.AutoSize = true;
            }
            else
            {
                // Without text, the strip height is fixed from the configured icon size, so
                // "32*32" gives 32 by 32 scaling and a 34-pixel strip. Any other string leaves
                // scaling and height as they were.
                toolStrip1.AutoSize = false;

                FontSize = HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize;

                if (FontSize == "20*20")
                {
                    toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
                    toolStrip1.Height = new System.Drawing.Size(20, 20).Height + 2;//修改高度
                }
                else if (FontSize == "24*24")
                {
                    toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
                    toolStrip1.Height = new System.Drawing.Size(24, 24).Height + 2;//修改高度
                }
                else if (FontSize == "32*32")
                {
                    toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
                    toolStrip1.Height = new System.Drawing.Size(32, 32).Height + 2;//修改高度
                }
            }

            foreach (ToolStripItem item in toolStrip1.Items)
            {
                if (item.Name == "toolStripButtonLayoutMenu")
                {
                    continue;
                }

                // Items whose style has no image are set to Text and skipped, so they keep their
                // label in both modes.
                if (item.DisplayStyle != ToolStripItemDisplayStyle.Image && item.DisplayStyle != ToolStripItemDisplayStyle.ImageAndText)
                {
                    item.DisplayStyle = ToolStripItemDisplayStyle.Text;
                    item.Visible = true;
                    result = false;
                    continue;
                }

                if (diplay)
                {
                    item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    item.Visible = true;
                }
                else
                {
                    // An IconSize outside the three known strings leaves the item untouched.
                    FontSize = HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize;

                    if (FontSize == "20*20")
                    {
                        CancelDisplayText(new Size(20, 20), item);
                    }
                    else if (FontSize == "24*24")
                    {
                        CancelDisplayText(new Size(24, 24), item);
                    }
                    else if (FontSize == "32*32")
                    {
                        CancelDisplayText(new Size(32, 32), item);
                    }
                }
            }

            toolStripButtonLayoutMenu.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButtonLayoutMenu.Text = "Layout";
            toolStripButtonLayoutMenu.Visible = true;

            // Unlike DisplayIcon, these menu items always get image and text, whatever the
            // checkbox state or icon size.
            foreach (ToolStripItem item in layoutMenu.Items)
            {
                if (!(item is ToolStripMenuItem))
                {
                    continue;
                }
                item.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }

            foreach (ToolStripItem item in toolUpModeMenu.Items)
            {
                if (!(item is ToolStripMenuItem))
                {
                    continue;
                }
                item.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }
            return result;
        }

        /// <summary>
        /// Turns an item into a hidden image-only button of the given size with 1-pixel side
        /// margins. Separators are made visible again right after.
        /// </summary>
        private void CancelDisplayText(Size buttonSize, ToolStripItem item)
        {
            item.DisplayStyle = ToolStripItemDisplayStyle.Image;
            item.Visible = false;

            item.Size = buttonSize;
            item.ImageScaling = ToolStripItemImageScaling.SizeToFit;
            item.Margin = new Padding(1, 0, 1, 0);

            if (item is ToolStripSeparator)
            {
                item.Visible = true;
            }
        }

        #endregion
    }

}
