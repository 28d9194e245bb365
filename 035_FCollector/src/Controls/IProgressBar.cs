/*
 * Draws the progress bar itself instead of leaving it to the system, with a black one-pixel
 * border, BackColor inside it and a black bar whose width follows Value divided by Maximum.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FCollector.Controls
{
    public class IProgressBar : ProgressBar
    {
        public IProgressBar()
        {
            // UserPaint makes the control paint itself, so the OnPaint override below draws it.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                cp.Style = cp.Style | 4;
                return cp;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            SolidBrush fill = null;
            Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
            if (ProgressBarRenderer.IsSupported)
            {
                ProgressBarRenderer.DrawHorizontalBar(e.Graphics, rect);
            }
            Pen pen = new Pen(Color.Black, 1f);
            e.Graphics.DrawRectangle(pen, rect);
            e.Graphics.FillRectangle(new SolidBrush(BackColor), 1, 1, rect.Width - 1, rect.Height - 1);
            rect.Height -= 1;
            // Example: Width 101 gives rect.Width 100, and Value 50 of Maximum 100 then gives 100
            // * 0.5 - 1 = 49 filled pixels, starting at x = 1.
            rect.Width = (int)(rect.Width * ((double)Value / Maximum)) - 1;
            fill = new SolidBrush(Color.Black);
            e.Graphics.FillRectangle(fill, 1, 1, rect.Width, rect.Height);
        }
    }
}
