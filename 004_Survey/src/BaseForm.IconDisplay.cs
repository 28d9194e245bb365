/*
 * Handles a form's toolbar icon-size menu and switches the toolStrip1 items between icon-only,
 * icon-with-text and text-only looks. The two click handlers store the chosen size in
 * HiMaxSys.CurrentDisplayConfig, picking the survey, planline or result toolbar entry by ChildType
 * 1, 2 or 3. They then call DisplayIcon with a 24 or 20 pixel size. DisplayText reads the same
 * stored size back to lay items out again when text is turned off, using CancelDisplayText for
 * each item. Both layout passes skip items tagged "CanResize", so those items keep their own style
 * and size.
 */
using HCollector.DataSturct;
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
namespace Survey
{
	public partial class BaseForm : DockContent
	{
		/// <summary>
		/// Reads cmstsmiMidIcon.Checked as the new choice and stores the size for the toolbar that
		/// ChildType selects. It then unchecks the small and big items so that only one size option
		/// stays checked.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void cmstsmiMidIcon_Click(object sender, EventArgs e)
		{
			if (cmstsmiMidIcon.Checked)
			{
				if (ChildType == 1)
				{
					HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize = "Mid";
				}
				if (ChildType == 2)
				{
					HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.IconSize = "Mid";
				}
				if (ChildType == 3)
				{
					HiMaxSys.CurrentDisplayConfig.ToolStripResult.IconSize = "Mid";
				}
			}
			else
			{
				if (ChildType == 1)
				{
					HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize = "Default";
				}
				if (ChildType == 2)
				{
					HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.IconSize = "Mid";
				}
				if (ChildType == 3)
				{
					HiMaxSys.CurrentDisplayConfig.ToolStripResult.IconSize = "Mid";
				}
			}
			cmstsmiSmallIcon.Checked = false;
			cmstsmiBigIcon.Checked = false;
			// DisplayIcon returns false when any item is in Image-only style. The mid item is then
			// checked again, because those buttons go on showing images at 24 by 24.
			if (!this.DisplayIcon(new Size(24, 24), cmstsmiMidIcon.Checked))
			{
				cmstsmiMidIcon.Checked = true;
			}
		}
		/// <summary>
		/// Follows the same flow as the mid handler but at 20 by 20 pixels. When the small item is
		/// unchecked, "Default" is stored for whichever toolbar ChildType selects.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void cmstsmiSmallIcon_Click(object sender, EventArgs e)
		{
			cmstsmiBigIcon.Checked = false;
			cmstsmiMidIcon.Checked = false;
			if (cmstsmiSmallIcon.Checked)
			{
				if (ChildType == 1)
				{
					HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize = "Small";
				}
				if (ChildType == 2)
				{
					HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.IconSize = "Small";
				}
				if (ChildType == 3)
				{
					HiMaxSys.CurrentDisplayConfig.ToolStripResult.IconSize = "Small";
				}
			}
			else
			{
				if (ChildType == 1)
				{
					HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize = "Default";
				}
				if (ChildType == 2)
				{
					HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.IconSize = "Default";
				}
				if (ChildType == 3)
				{
					HiMaxSys.CurrentDisplayConfig.ToolStripResult.IconSize = "Default";
				}
			}
			// As with the mid size, a false result (some item is icon-only) checks the small item
			// again.
			if (!this.DisplayIcon(new Size(20, 20), cmstsmiSmallIcon.Checked))
			{
				cmstsmiSmallIcon.Checked = true;
			}
		}
		/// <summary>
		/// Sets or clears the shared Resource.background image on every toolStrip1 item. Stretch
		/// layout is applied in both cases, so turning the image on later needs no extra step.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DisplayBackground(bool diplay)
		{
			foreach (ToolStripItem current in this.toolStrip1.Items)
			{
				if (diplay)
				{
					current.BackgroundImage = Resource.background;
				}
				else
				{
					current.BackgroundImage = null;
				}
				current.BackgroundImageLayout = ImageLayout.Stretch;
			}
		}
		/// <summary>
		/// Applies buttonSize as the strip's image scaling size and as each item's size, and shows
		/// or hides item text according to display. Returns true only if every item not tagged
		/// "CanResize" was in Text or ImageAndText style.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool DisplayIcon(Size buttonSize, bool display)
		{
			bool result = true;
			this.toolStrip1.ImageScalingSize = buttonSize;
			// Only the first item's style decides between an auto-sized strip and a fixed height
			// of the icon plus 2; for example, 24 gives 26. The strip needs at least one item, or
			// this indexing throws.
			if (this.toolStrip1.Items[0].DisplayStyle != ToolStripItemDisplayStyle.Image)
			{
				this.toolStrip1.AutoSize = true;
			}
			else
			{
				this.toolStrip1.AutoSize = false;
				this.toolStrip1.Height = buttonSize.Height + 2;
			}
			foreach (ToolStripItem current in this.toolStrip1.Items)
			{
				if ("CanResize".Equals(current.Tag))
				{
					continue;
				}
				if (current.DisplayStyle == ToolStripItemDisplayStyle.Text || current.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText)
				{
					if (display)
					{
						current.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
						current.AutoSize = true;
					}
					else
					{
						current.DisplayStyle = ToolStripItemDisplayStyle.Text;
						this.toolStrip1.AutoSize = true;
						current.AutoSize = true;
					}
				}
				else
				{
					// Image-only items keep their style and get a fixed size. The false result
					// tells the click handler to keep its size option checked.
					result = false;
					current.AutoSize = false;
				}
				current.Size = buttonSize;
				current.ImageScaling = ToolStripItemImageScaling.SizeToFit;
				current.Margin = new Padding(1, 0, 1, 0);
				// Separators go back to auto-size after the shared sizing, so they are not held at
				// buttonSize.
				if (current is ToolStripSeparator)
				{
					current.AutoSize = true;
				}
			}
			return result;
		}
		/// <summary>
		/// Turns item text on or off and returns false when any item not tagged "CanResize" is
		/// text-only. With text on, image items become ImageAndText and auto-size; with text off,
		/// they go back to icon-only at the size stored for the current toolbar.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool DisplayText(bool diplay)
		{
			bool result = true;
			string iconSize;
			if (diplay)
			{
				this.toolStrip1.AutoSize = true;
			}
			else
			{
				this.toolStrip1.AutoSize = false;
				// Survey's stored size is the fallback for any ChildType other than 2 or 3. "Mid"
				// gives 24 by 24 icons and a height of 26. A value matching none of Small, Mid or
				// Big, such as "Default", leaves the strip's scaling and height unchanged.
				iconSize = HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize;
				if (ChildType == 2)
				{
					iconSize = HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.IconSize;
				}
				else if (ChildType == 3)
				{
					iconSize = HiMaxSys.CurrentDisplayConfig.ToolStripResult.IconSize;
				}
				if (iconSize == "Small")
				{
					this.toolStrip1.ImageScalingSize = new Size(20, 20);
					this.toolStrip1.Height = 20 + 2;
				}
				else if (iconSize == "Mid")
				{
					this.toolStrip1.ImageScalingSize = new Size(24, 24);
					this.toolStrip1.Height = 24 + 2;
				}
				else if (iconSize == "Big")
				{
					this.toolStrip1.ImageScalingSize = new Size(32, 32);
					this.toolStrip1.Height = 32 + 2;
				}
			}
			foreach (ToolStripItem current in this.toolStrip1.Items)
			{
				if ("CanResize".Equals(current.Tag))
				{
					continue;
				}
				if (current.DisplayStyle == ToolStripItemDisplayStyle.Image || current.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText)
				{
					if (diplay)
					{
						current.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
						current.AutoSize = true;
						continue;
					}
					// The stored size is read again for each item. An unmatched value means
					// CancelDisplayText is not called, and the item keeps its current style.
					iconSize = HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize;
					if (ChildType == 2)
					{
						iconSize = HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.IconSize;
					}
					else if (ChildType == 3)
					{
						iconSize = HiMaxSys.CurrentDisplayConfig.ToolStripResult.IconSize;
					}
					if (iconSize == "Small")
					{
						this.CancelDisplayText(new Size(20, 20), current);
					}
					else if (iconSize == "Mid")
					{
						this.CancelDisplayText(new Size(24, 24), current);
					}
					else if (iconSize == "Big")
					{
						this.CancelDisplayText(new Size(32, 32), current);
					}
				}
				else
				{
					// Text-only items stay text-only whether text is being turned on or off, and
					// they make the result false.
					current.DisplayStyle = ToolStripItemDisplayStyle.Text;
					current.AutoSize = true;
					result = false;
				}
			}
			return result;
		}
		/// <summary>
		/// Makes one item icon-only at a fixed buttonSize with 1 pixel left and right margins, the
		/// same layout DisplayIcon gives image items.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CancelDisplayText(Size buttonSize, ToolStripItem item)
		{
			item.DisplayStyle = ToolStripItemDisplayStyle.Image;
			item.AutoSize = false;
			item.Size = buttonSize;
			item.ImageScaling = ToolStripItemImageScaling.SizeToFit;
			item.Margin = new Padding(1, 0, 1, 0);
			if (item is ToolStripSeparator)
			{
				item.AutoSize = true;
			}
		}
		/// <summary>
		/// Releases the components container, when there is one, only on an explicit dispose, then
		/// lets DockContent release the rest.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
