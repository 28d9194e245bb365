// Stand-in for the outside HCollector.FunctionClass.MProgressBarForm, the modal progress dialog
// that 015 (HSurveyLine flow calculation) and 005 run long jobs under: the caller hooks its work
// to backgroundWorker1.DoWork, starts the worker and shows the dialog; the work reports
// (percent, string[] { caption, text }); the dialog closes when the work ends. btnCancel asks the
// worker to stop.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HCollector.FunctionClass
{
    public partial class MProgressBarForm : Form
    {
        public BackgroundWorker backgroundWorker1;
        public Button btnCancel;
        public ProgressBar progressBar1;
        public Label lblCaption;
        public Label lblText;

        public MProgressBarForm()
        {
            backgroundWorker1 = worker = new Worker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            lblCaption = new Label { Location = new Point(12, 10), Size = new Size(336, 18) };
            progressBar1 = new ProgressBar { Location = new Point(12, 32), Size = new Size(336, 20), Minimum = 0, Maximum = 100 };
            lblText = new Label { Location = new Point(12, 58), Size = new Size(250, 18) };
            btnCancel = new Button { Location = new Point(273, 56), Size = new Size(75, 23), Text = "Cancel" };
            ClientSize = new Size(360, 90);
            Controls.AddRange(new Control[] { lblCaption, progressBar1, lblText, btnCancel });
            ShowInTaskbar = false;

            btnCancel.Click += (s, e) => { if (backgroundWorker1.IsBusy) backgroundWorker1.CancelAsync(); };
            backgroundWorker1.ProgressChanged += BackgroundWorker1_ProgressChanged;
            // The dialog watches the work's end itself: the worker's completion event is posted to the
            // context of the thread that started it, which outside the program's message loop (a test's
            // thread) need not be this dialog's.
            endWatch.Tick += (s, e) =>
            {
                if (!worker.Ended) return;
                endWatch.Stop();
                DialogResult = worker.Cancelled ? DialogResult.Cancel : DialogResult.OK;
                Close();
            };
        }

        private readonly Worker worker;
        private readonly Timer endWatch = new Timer { Interval = 50 };

        /// <summary>A worker that marks the end of its work on the worker thread.</summary>
        private sealed class Worker : BackgroundWorker
        {
            public volatile bool Ended;
            public bool Cancelled;

            protected override void OnDoWork(DoWorkEventArgs e)
            {
                try { base.OnDoWork(e); }
                finally { Cancelled = e.Cancel; Ended = true; }
            }
        }

        /// <summary>
        /// Once shown, the dialog closes when the work has ended, also when it ended before.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            endWatch.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) endWatch.Dispose();
            base.Dispose(disposing);
        }

        private void BackgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Value = Math.Max(progressBar1.Minimum, Math.Min(progressBar1.Maximum, e.ProgressPercentage));
            if (e.UserState is string[] texts)
            {
                if (texts.Length > 0) lblCaption.Text = texts[0];
                if (texts.Length > 1) lblText.Text = texts[1];
            }
            else if (e.UserState is string text)
            {
                lblText.Text = text;
            }
        }
    }
}
