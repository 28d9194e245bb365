// Stand-in for the outside HCollector.FunctionClass.MProgressBarForm, the modal progress dialog
// that 015 (HSurveyLine flow calculation) and 005 run long jobs under: the caller hooks its work
// to backgroundWorker1.DoWork, starts the worker and shows the dialog; the work reports
// (percent, string[] { caption, text }); the dialog closes when the work ends. btnCancel asks the
// worker to stop.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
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

        private readonly SynchronizationContext outerContext = SynchronizationContext.Current;

        public MProgressBarForm()
        {
            // Made outside the program's message loop (a test's thread, holding another context), the
            // dialog's thread gets the Windows Forms context that Application.Run gives it, so the
            // worker's end is posted back here while the dialog is shown; the old one is put back on close.
            if (!(outerContext is WindowsFormsSynchronizationContext))
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            backgroundWorker1 = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            lblCaption = new Label { Location = new Point(12, 10), Size = new Size(336, 18) };
            progressBar1 = new ProgressBar { Location = new Point(12, 32), Size = new Size(336, 20), Minimum = 0, Maximum = 100 };
            lblText = new Label { Location = new Point(12, 58), Size = new Size(250, 18) };
            btnCancel = new Button { Location = new Point(273, 56), Size = new Size(75, 23), Text = "Cancel" };
            ClientSize = new Size(360, 90);
            Controls.AddRange(new Control[] { lblCaption, progressBar1, lblText, btnCancel });
            ShowInTaskbar = false;

            btnCancel.Click += (s, e) => { if (backgroundWorker1.IsBusy) backgroundWorker1.CancelAsync(); };
            backgroundWorker1.ProgressChanged += BackgroundWorker1_ProgressChanged;
            backgroundWorker1.RunWorkerCompleted += (s, e) =>
            {
                DialogResult = e.Cancelled ? DialogResult.Cancel : DialogResult.OK;
                Close();
            };
        }

        /// <summary>
        /// A work that ended before the dialog was shown closes it as soon as it shows.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (!backgroundWorker1.IsBusy)
                Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            SynchronizationContext.SetSynchronizationContext(outerContext);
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
