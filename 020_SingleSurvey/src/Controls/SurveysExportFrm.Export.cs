using System;
using System.Windows.Forms;

namespace SingleSurvey.Controls
{
    // The number formats and the progress events of the record export (SurveysExportFrm.ExportRecords.cs).
    public partial class SurveysExportFrm
    {
        /// <summary>Coordinates, heights, depths and speed: millimetres.</summary>
        private const string readerFormat = "0.000";
        /// <summary>Angles and PDOP.</summary>
        private const string angleFormat = "0.00";
        /// <summary>Whole numbers; also the text of a zero speed or heading.</summary>
        private const string zeroText = "0";
        private const string dateTimeFormat = "yyyy-MM-dd HH:mm:ss.fff";
        /// <summary>Between the column names of the header line.</summary>
        private const string headerSeparator = ",";

        /// <summary>One export run: its files and the form's UI updates (raised on the UI thread).</summary>
        private class ExportEvent
        {
            public SurveysExportFrm Owner;
            public string[] Files;
            public bool OnlyMark;
            public string saveFile;

            public void BeginEvent(object sender, EventArgs e)
            {
                Owner.progressBar1.Minimum = 0;
                Owner.progressBar1.Maximum = Files == null ? 0 : Files.Length;
                Owner.progressBar1.Value = 0;
                Owner.buttonOK.Enabled = false;
            }

            public void EndEvent(object sender, EventArgs e)
            {
                MessageBox.Show(Owner, Owner.CancelExport ? Properties.Resources.StringStopExport : Properties.Resources.StringExportSuccess);
            }

            public void FatalEvent(object sender, EventArgs e)
            {
                MessageBox.Show(Owner, Properties.Resources.StringExportFail);
            }

            public void FinishEvent(object sender, EventArgs e)
            {
                Owner.buttonOK.Enabled = true;
            }
        }

        /// <summary>Progress of the export to one file per survey: Index is the survey done.</summary>
        private class FileEvent
        {
            public ExportEvent Export;
            public int Index;

            public void EachFileEvent(object sender, EventArgs e)
            {
                ProgressBar bar = Export.Owner.progressBar1;
                bar.Value = Math.Min(bar.Maximum, Index + 1);
            }
        }

        /// <summary>Progress of the export of all surveys into one file.</summary>
        private class CombineFileEvent : FileEvent
        {
        }
    }
}
