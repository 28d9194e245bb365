/*
 * A dialog that merges several acquisition files into one output file. The user adds files to a
 * checked list, picks or types an output path, then starts the transfer. The transfer reads each
 * checked file as a survey line and appends every non-null raw record to the output, going file by
 * file in list order. Both file dialogs open in the folder remembered by the history helper, and
 * each dialog's chosen folder is saved back to it.
 */
namespace iPDataOutput.Controls
{
    using FCollector.DataStruct;
    using iPCollector.DataStruct;
    using iPCollector.Functions;
    using iPDataOutput.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public class DataCombineForm : Form
    {
        /// <summary>
        /// Reused for each file during a transfer, so afterwards it holds only the last file read.
        /// </summary>
        private iPSurveyLine line;
        private HistoryDirectory historyDirectory;
        private IContainer components = null;
        private GroupBox gbOriginal;
        private GroupBox groupBox1;
        private Button btTrabsfer;
        private Button btClear;
        private Button btAdd;
        private Label label1;
        private Label label2;
        private Button btScan;
        private TextBox txtResultPath;
        private CheckedListBox clbOriPath;
        private Button btDelete;

        public DataCombineForm()
        {
            this.InitializeComponent();
            this.historyDirectory = new HistoryDirectory();
        }

        private void btAdd_Click(object sender, EventArgs e)
        {
            string[] fileNames;
            int index;
            string fileName;
            OpenFileDialog dialog = new OpenFileDialog();
            try
            {
                dialog.InitialDirectory = this.historyDirectory.GetHistoryFilePath();
                dialog.Filter = "采集文件(*" + brateZaFileSys.DataExt + ")|*" + brateZaFileSys.DataExt;
                dialog.Multiselect = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    fileNames = dialog.FileNames;
                    // The folder is taken from the first selected file, since a multiselect dialog
                    // returns files from a single folder.
                    this.historyDirectory.SaveOpenFilePath(Path.GetDirectoryName(dialog.FileName));
                    for (index = 0; index < fileNames.Length; index++)
                    {
                        fileName = fileNames[index];
                        // Duplicates are skipped by exact string comparison of the full path.
                        if (this.clbOriPath.Items.Contains(fileName))
                        {
                            continue;
                        }
                        this.clbOriPath.Items.Add(fileName);
                        // New entries start checked, so they are included in a transfer unless the
                        // user unchecks them.
                        this.clbOriPath.SetItemChecked(this.clbOriPath.Items.Count - 1, true);
                    }
                }
                return;
            }
            finally
            {
                if (dialog != null)
                {
                    dialog.Dispose();
                }
            }
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            int index;
            if (this.clbOriPath.CheckedItems.Count <= 0)
            {
                return;
            }
            // Removes the checked entries, not the selected ones, and goes from the last checked
            // index down. Removing from the front would shift the remaining CheckedIndices and
            // remove the wrong items.
            for (index = this.clbOriPath.CheckedItems.Count - 1; index > -1; index--)
            {
                this.clbOriPath.Items.RemoveAt(this.clbOriPath.CheckedIndices[index]);
            }
        }

        private void btScan_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = Resources.strSaveFile;
            dialog.InitialDirectory = this.historyDirectory.GetHistoryFilePath();
            dialog.Filter = "采集文件(*" + brateZaFileSys.DataExt + ")|*" + brateZaFileSys.DataExt;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Only records the path; nothing is created until the transfer runs.
                this.txtResultPath.Text = dialog.FileName;
                this.historyDirectory.SaveOpenFilePath(Path.GetDirectoryName(dialog.FileName));
            }
        }

        private void btTrabsfer_Click(object sender, EventArgs e)
        {
            FileStream fs;
            BinaryWriter bw;
            int index;
            if (this.clbOriPath.CheckedItems.Count <= 0)
            {
                MessageBox.Show(Resources.strNullPath);
                return;
            }
            // The path must start with a drive letter and backslash, contain no whitespace, and
            // end in the data extension. The drive root must also exist.
            if (!Regex.IsMatch(this.txtResultPath.Text, @"^([a-zA-Z]:\\)(\S)*(" + brateZaFileSys.DataExt + ")$")
                || !Directory.Exists(Path.GetPathRoot(this.txtResultPath.Text)))
            {
                MessageBox.Show(Resources.strIllegalPath);
                return;
            }
            if (Path.GetExtension(this.txtResultPath.Text) != brateZaFileSys.DataExt)
            {
                MessageBox.Show(Resources.strErrorFileType);
                return;
            }
            // Missing intermediate folders are created, so only the drive needs to exist
            // beforehand.
            if (!Directory.Exists(Path.GetDirectoryName(this.txtResultPath.Text)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(this.txtResultPath.Text));
            }
            // Append mode extends an existing file rather than replacing it, so running the
            // transfer twice to the same path doubles its contents.
            fs = new FileStream(this.txtResultPath.Text, FileMode.Append);
            try
            {
                bw = new BinaryWriter(fs);
                for (index = 0; index < this.clbOriPath.CheckedItems.Count; index++)
                {
                    this.line = new iPSurveyLine();
                    this.line.FilePath = this.clbOriPath.CheckedItems[index].ToString();
                    this.line.ReadSurveyLine(this.line.FilePath);
                    // Records are written back to back with no header or separator between files.
                    // Entries without raw data are left out.
                    foreach (ADPInfo info in this.line.ResultDatas)
                    {
                        if (info.OriData == null)
                        {
                            continue;
                        }
                        bw.Write(info.OriData);
                    }
                }
                // If reading or writing throws, the finally block still releases the stream, the
                // exception propagates, and the success message is not shown.
                bw.Flush();
                bw.Close();
                fs.Close();
            }
            finally
            {
                if (fs != null)
                {
                    fs.Dispose();
                }
            }
            MessageBox.Show(Resources.strTransferSuccess);
        }

        private void btClear_Click(object sender, EventArgs e)
        {
            this.clbOriPath.Items.Clear();
            this.txtResultPath.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: each control takes its text and placement from the form's resources,
        /// and the button Click events are wired to the handlers above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DataCombineForm));
            this.gbOriginal = new GroupBox();
            this.clbOriPath = new CheckedListBox();
            this.label1 = new Label();
            this.btDelete = new Button();
            this.btAdd = new Button();
            this.groupBox1 = new GroupBox();
            this.label2 = new Label();
            this.btScan = new Button();
            this.txtResultPath = new TextBox();
            this.btTrabsfer = new Button();
            this.btClear = new Button();
            this.gbOriginal.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.gbOriginal, "gbOriginal");
            this.gbOriginal.Controls.Add(this.clbOriPath);
            this.gbOriginal.Controls.Add(this.label1);
            this.gbOriginal.Controls.Add(this.btDelete);
            this.gbOriginal.Controls.Add(this.btAdd);
            this.gbOriginal.Name = "gbOriginal";
            this.gbOriginal.TabStop = false;
            resources.ApplyResources(this.clbOriPath, "clbOriPath");
            this.clbOriPath.CheckOnClick = true;
            this.clbOriPath.FormattingEnabled = true;
            this.clbOriPath.Name = "clbOriPath";
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.btDelete, "btDelete");
            this.btDelete.BackColor = SystemColors.ButtonHighlight;
            this.btDelete.Name = "btDelete";
            this.btDelete.UseVisualStyleBackColor = false;
            this.btDelete.Click += new EventHandler(this.btDelete_Click);
            resources.ApplyResources(this.btAdd, "btAdd");
            this.btAdd.BackColor = SystemColors.ButtonHighlight;
            this.btAdd.Name = "btAdd";
            this.btAdd.UseVisualStyleBackColor = false;
            this.btAdd.Click += new EventHandler(this.btAdd_Click);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btScan);
            this.groupBox1.Controls.Add(this.txtResultPath);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this.btScan, "btScan");
            this.btScan.BackColor = SystemColors.ButtonHighlight;
            this.btScan.Name = "btScan";
            this.btScan.UseVisualStyleBackColor = false;
            this.btScan.Click += new EventHandler(this.btScan_Click);
            resources.ApplyResources(this.txtResultPath, "txtResultPath");
            this.txtResultPath.Name = "txtResultPath";
            resources.ApplyResources(this.btTrabsfer, "btTrabsfer");
            this.btTrabsfer.BackColor = SystemColors.ButtonHighlight;
            this.btTrabsfer.Name = "btTrabsfer";
            this.btTrabsfer.UseVisualStyleBackColor = false;
            this.btTrabsfer.Click += new EventHandler(this.btTrabsfer_Click);
            resources.ApplyResources(this.btClear, "btClear");
            this.btClear.BackColor = SystemColors.ButtonHighlight;
            this.btClear.Name = "btClear";
            this.btClear.UseVisualStyleBackColor = false;
            this.btClear.Click += new EventHandler(this.btClear_Click);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ControlLightLight;
            this.Controls.Add(this.btClear);
            this.Controls.Add(this.btTrabsfer);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbOriginal);
            this.ShowIcon = false;
            this.Name = "DataCombineForm";
            this.gbOriginal.ResumeLayout(false);
            this.gbOriginal.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
