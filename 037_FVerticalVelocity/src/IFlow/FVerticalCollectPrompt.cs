using System;
using System.Drawing;
using System.Windows.Forms;
using FCollector.DataStruct;

namespace IFlow
{
    /// <summary>
    /// The prompt shown while a vertical is being taken: how much of the collection time has
    /// passed, and the line the vertical belongs to.
    /// </summary>
    public class FVerticalCollectPrompt : Form
    {
        /// <summary>The line whose vertical is being taken.</summary>
        public FSurveyLine line;

        private readonly Label lblInfo = new Label();
        private readonly ProgressBar pbTiming = new ProgressBar();

        public FVerticalCollectPrompt()
        {
            Text = "Vertical";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 70);
            TopMost = true;
            lblInfo.SetBounds(10, 8, 300, 20);
            pbTiming.SetBounds(10, 36, 300, 20);
            Controls.Add(lblInfo);
            Controls.Add(pbTiming);
        }

        /// <summary>Elapsed seconds of the collection time; called from the collecting thread.</summary>
        public void OnLoadingFverticalDatasTiming(int elapsed, int total)
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new Action<int, int>(OnLoadingFverticalDatasTiming), elapsed, total);
                return;
            }
            pbTiming.Maximum = Math.Max(1, total);
            pbTiming.Value = Math.Max(0, Math.Min(pbTiming.Maximum, elapsed));
            lblInfo.Text = (line != null ? line.LineName + "  " : "") + elapsed + " / " + total + " s";
        }

        public override void Refresh()
        {
            if (line != null)
                lblInfo.Text = line.LineName;
            base.Refresh();
        }
    }
}
