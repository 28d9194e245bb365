/*
 * Handles the export dialog's controls: reordering the chosen record fields, picking a separator
 * and picking an output target. When the combine box is checked the target is one CSV file,
 * otherwise a folder. The OK button builds a CustomFormat from the separator and the list order,
 * saves it, stores it in currentFormat and then runs ExportRecords on a new thread. While an
 * export is running, the same button only raises CancelExport. Azimuth turns two
 * latitude/longitude pairs into a bearing in degrees.
 */
using HCollector.DataSturct;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Crom.Controls.Docking;
using FCollector.DataStruct;

namespace SingleSurvey.Controls
{
    public partial class SurveysExportFrm : HCollector.Controls.SkinForm
    {
        /// <summary>
        /// Swaps the selected item with the one below by copying the lower item above it and then
        /// removing that lower item. For example, with A,B,C and index 0, inserting B gives B,A,B,C
        /// and removing at 2 leaves B,A,C.
        /// </summary>
        private void buttonDown_Click(object sender, EventArgs e)
        {
            int index = listBoxMode.SelectedIndex;
            if (index < 0)
                return;

            // The last item has nothing below it, so it stays where it is.
            if (index >= listBoxMode.Items.Count - 1)
                return;

            listBoxMode.Items.Insert(index, listBoxMode.Items[index + 1]);
            listBoxMode.Items.RemoveAt(index + 2);
        }

        private void comboBoxSeparator_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 3 is the entry that uses the typed separator, so the text box is editable only
            // then.
            if (comboBoxSeparator.SelectedIndex == 3)
            {
                textBoxSeparator.Enabled = true;
            }
            else
            {
                textBoxSeparator.Enabled = false;
            }
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // Only the folder branch updates filePath; a chosen file appears only in
            // textBoxSavePath.
            if (this.cbxFileCombine.Checked == true)
            {
                var dialog = new SaveFileDialog();
                if (comboBoxSeparator.SelectedIndex == 0)
                {
                    dialog.Filter = "Csv File (*.csv)|*.csv";
                }
                else
                {
                    dialog.Filter = "Csv File (*.csv)|*.csv";
                }
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.textBoxSavePath.Text = dialog.FileName;
                }
            }
            else
            {
                var dialog = new FolderBrowserDialog();

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    filePath = dialog.SelectedPath;
                    this.textBoxSavePath.Text = dialog.SelectedPath;
                }
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {            
            // During an export this button acts as cancel: it sets the flag and does not start a
            // second export.
            if (IsExporting)
            {
                CancelExport = true;
                return;
            }

            if (listBoxMode.Items.Count == 0)
            {
                Warning(CrossLanguage.GetLanguage("SaveSequeue"));
                return;
            }

            if (this.textBoxSavePath.Text != "")
            {
                var format = new CustomFormat();

                // A Data value of zero means the separator comes from the first character typed in
                // textBoxSeparator.
                var separator = (char)((ComboxItem)this.comboBoxSeparator.SelectedItem).Data;
                if (separator != 0)
                {
                    format.Separator = separator;
                }
                else
                {
                    var inputsep = this.textBoxSeparator.Text;
                    if (inputsep.Length > 0)
                    {
                        format.Separator = inputsep[0];
                    }
                    else
                    {
                        Warning(CrossLanguage.GetLanguage("InputSeparator"));
                        return;
                    }
                }

                // The list order becomes the field order stored in format.data.
                var data = new List<RecordAttr>();
                foreach (ComboxItem item in this.listBoxMode.Items)
                {
                    var attr = (RecordAttr)item.Data;
                    data.Add(attr);
                }
                
                format.data = data.ToArray();

                this.SaveFormat(format);
                this.currentFormat = format;

                Thread thread = new Thread(ExportRecords);
                // Copying both cultures makes the worker format numbers and look up text the same
                // way the UI thread does.
                thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

                thread.Start();
            }
            else
            {
                Warning(CrossLanguage.GetLanguage("FilePath"));
                return;
            }
        }

        /// <summary>
        /// Projects both points to UTM, then takes the angle of the x axis to the vector between
        /// them as 0 to 360 degrees. If dx=0 and dy=-5, Acos gives 90 and the negative dy turns it
        /// into 270. Points less than 0.0001 apart return 0.
        /// </summary>
        private double Azimuth(double B1, double L1, double B2, double L2)
        {
            double x1 = 0, y1 = 0, x2 = 0, y2 = 0, dx, dy, l, a;
            Projection.UTM.UTM_Btox(B1, L1, ref x1, ref y1);
            Projection.UTM.UTM_Btox(B2, L2, ref x2, ref y2);
            dx = x2 - x1;
            dy = y2 - y1;
            l = Math.Sqrt(dx * dx + dy * dy);
            if (l < 0.0001) return 0.0;
            a = Math.Acos(dx / l);
            if (dy < 0.0) a = 2 * Math.PI - a;
            return a / Math.PI * 180.0;
        }

    }
}
