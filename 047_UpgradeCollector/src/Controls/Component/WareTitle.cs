/*
 * Draws a section heading: a bold gray label laid over a 10-pixel-high strip whose Paint handler
 * fills it with a horizontal gradient from dark to light gray; SetTitle sets the heading text.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace UpgradeCollector.Controls.Component
{
    public partial class WareTitle : UserControl
    {
        public WareTitle()
        {
            InitializeComponent();
        }

        private void WareTitle_Paint(object sender, PaintEventArgs e)
        {
            var gra = e.Graphics;

            var dark = Color.FromArgb(120, 120, 120);
            var light = Color.FromArgb(230, 230, 230);

            // The gradient spans the strip's client rectangle, so its left edge gets the darker
            // gray and its right edge the lighter one.
            var brush = new LinearGradientBrush(this.WarePanel.ClientRectangle, dark, light, LinearGradientMode.Horizontal);
            gra.FillRectangle(brush, this.WarePanel.ClientRectangle);
        }

        public void SetTitle(string title)
        {
            this.TitleLabel.Text = title;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
