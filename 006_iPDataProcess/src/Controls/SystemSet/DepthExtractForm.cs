/*
 * Lets the user choose a .dat destination and exports the manager's Lines to it through
 * DataFunction.DepthOutPut. The browse button fills the path box from a save dialog and stores the
 * chosen folder in HistoryDirectory for the next dialog. The transfer button checks the typed path
 * against a pattern, an existing drive root, the extension and whether the file is open elsewhere
 * before writing, and shows a message for each outcome. The clear button only empties the path
 * box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using iPCollector.DataStruct;
using iPCollector.Functions;

namespace iPDataProcess.Controls.SystemSet
{
    public class DepthExtractForm : Form
    {
        private brateZaManager manager;
        private HistoryDirectory historyDirectory;
        private IContainer components;
        private GroupBox gbSave;
        private Label label2;
        private Button btSaveScan;
        private TextBox txtSavePath;
        private Button btTrabsfer;
        private Button btClear;

        /// <summary>
        /// Chains to the parameterless constructor first, so the controls and historyDirectory
        /// exist before manager is stored.
        /// </summary>
        public DepthExtractForm(brateZaManager manager) : this()
        {
            this.manager = manager;
        }

        public DepthExtractForm()
        {
            InitializeComponent();
            historyDirectory = new HistoryDirectory();
        }

        private void btSaveScan_Click(object sender, EventArgs e)
        {
            SaveFileDialog sDlg = new SaveFileDialog();
            sDlg.Title = Properties.Resources.strSaveFile;
            sDlg.Filter = Properties.Resources.PostExcelFilter; 
            // Opens in the last folder saved by the call below, so repeated exports start where
            // the previous one ended.
            sDlg.InitialDirectory = historyDirectory.GetHistoryFilePath();
            if (sDlg.ShowDialog() == DialogResult.OK)
            {
                historyDirectory.SaveOpenFilePath(System.IO.Path.GetDirectoryName(sDlg.FileName));
                txtSavePath.Text = sDlg.FileName;
            }
        }

        private void btTrabsfer_Click(object sender, EventArgs e)
        {
            // With no lines there is nothing to export, so it returns without any message.
            if (manager.Lines.Length == 0)
            {
                return;
            }
            string fileExt;
            // Accepts a drive root, folders made of word characters, whitespace, dots or hyphens,
            // and a word-character name ending in lowercase .dat; for example C:\data\run1.dat
            // matches, while C:\run 1.dat fails because the name holds a space.
            if (System.Text.RegularExpressions.Regex.IsMatch(this.txtSavePath.Text, @"^([a-zA-Z]:\\)([\s\.\-\w]+\\)*(\w+)\.dat$"))
            {
                // The drive root taken from the path must exist, or the path is reported as
                // illegal.
                if (System.IO.Directory.Exists(System.IO.Path.GetPathRoot(txtSavePath.Text)))
                {
                    if ((fileExt = System.IO.Path.GetExtension(this.txtSavePath.Text)) != ".dat" && fileExt != ".DAT")
                    {
                        MessageBox.Show(Properties.Resources.strErrorFileType);
                        return;
                    }
                    // Stops before writing if another process holds the file open.
                    if (iPCollector.Functions.FileFunction.FileIsOpen(this.txtSavePath.Text))
                    {
                        MessageBox.Show(Properties.Resources.strFileOpen);
                        return;
                    }
                    iPCollector.Functions.DataFunction.DepthOutPut(this.manager.Lines, this.txtSavePath.Text);
                    MessageBox.Show(Properties.Resources.strDataOutPut);
                    return;
                }
                else
                {
                    MessageBox.Show(Properties.Resources.strIllegalPath);
                    return;
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.strIllegalPath);
                return;
            }
        }

        private void btClear_Click(object sender, EventArgs e)
        {
            this.txtSavePath.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DepthExtractForm));
            this.gbSave = new GroupBox();
            this.label2 = new Label();
            this.btSaveScan = new Button();
            this.txtSavePath = new TextBox();
            this.btTrabsfer = new Button();
            this.btClear = new Button();
            this.gbSave.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSave
            // 
            resources.ApplyResources(this.gbSave, "gbSave");
            this.gbSave.Controls.Add(this.label2);
            this.gbSave.Controls.Add(this.btSaveScan);
            this.gbSave.Controls.Add(this.txtSavePath);
            this.gbSave.Name = "gbSave";
            this.gbSave.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btSaveScan
            // 
            resources.ApplyResources(this.btSaveScan, "btSaveScan");
            this.btSaveScan.BackColor = SystemColors.ButtonHighlight;
            this.btSaveScan.Name = "btSaveScan";
            this.btSaveScan.UseVisualStyleBackColor = false;
            this.btSaveScan.Click += new EventHandler(this.btSaveScan_Click);
            // 
            // txtSavePath
            // 
            resources.ApplyResources(this.txtSavePath, "txtSavePath");
            this.txtSavePath.Name = "txtSavePath";
            // 
            // btTrabsfer
            // 
            resources.ApplyResources(this.btTrabsfer, "btTrabsfer");
            this.btTrabsfer.BackColor = SystemColors.ButtonHighlight;
            this.btTrabsfer.Name = "btTrabsfer";
            this.btTrabsfer.UseVisualStyleBackColor = false;
            this.btTrabsfer.Click += new EventHandler(this.btTrabsfer_Click);
            // 
            // btClear
            // 
            resources.ApplyResources(this.btClear, "btClear");
            this.btClear.BackColor = SystemColors.ButtonHighlight;
            this.btClear.Name = "btClear";
            this.btClear.UseVisualStyleBackColor = false;
            this.btClear.Click += new EventHandler(this.btClear_Click);
            // 
            // DepthExtractForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.btClear);
            this.Controls.Add(this.btTrabsfer);
            this.Controls.Add(this.gbSave);
            this.Name = "DepthExtractForm";
            this.ShowIcon = false;
            this.gbSave.ResumeLayout(false);
            this.gbSave.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
