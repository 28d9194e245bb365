using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace FSurvey.Controls.MDIChart
{
    /// <summary>
    /// 单波束噪声曲线: one of the four panes of OriginalData1Form. It draws the points handed to
    /// RefreshChartInfo (X: cell, Y: noise/intensity) as a line scaled to the pane.
    /// </summary>
    public class SubNoiseChart : DockContent
    {
        private readonly BeamNum beam;
        private PointF[] points = new PointF[0];

        public SubNoiseChart(BeamNum beam)
        {
            this.beam = beam;
            this.Text = beam.ToString();
            this.DoubleBuffered = true;
            this.BackColor = Color.White;
            this.CloseButtonVisible = false;
        }

        /// <summary>
        /// 刷新曲线; may be called from the receiving thread.
        /// </summary>
        public void RefreshChartInfo(PointF[] data)
        {
            points = data ?? new PointF[0];
            if (IsDisposed) return;
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(Invalidate));
            else
                Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            PointF[] pts = points;
            Rectangle area = Rectangle.Inflate(ClientRectangle, -20, -20);
            e.Graphics.DrawRectangle(Pens.Gray, area);
            if (pts.Length < 2 || area.Width <= 0 || area.Height <= 0) return;
            float minX = float.MaxValue, maxX = float.MinValue, minY = float.MaxValue, maxY = float.MinValue;
            foreach (PointF p in pts)
            {
                minX = Math.Min(minX, p.X); maxX = Math.Max(maxX, p.X);
                minY = Math.Min(minY, p.Y); maxY = Math.Max(maxY, p.Y);
            }
            float sx = maxX > minX ? area.Width / (maxX - minX) : 0;
            float sy = maxY > minY ? area.Height / (maxY - minY) : 0;
            PointF[] screen = new PointF[pts.Length];
            for (int i = 0; i < pts.Length; i++)
                screen[i] = new PointF(area.Left + (pts[i].X - minX) * sx, area.Bottom - (pts[i].Y - minY) * sy);
            Color[] colors = { Color.Red, Color.Green, Color.Blue, Color.Orange };
            using (Pen pen = new Pen(colors[((int)beam + 3) % 4]))
                e.Graphics.DrawLines(pen, screen);
        }
    }
}
