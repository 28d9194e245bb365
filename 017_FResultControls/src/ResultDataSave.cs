using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace FResult.Controls
{
    /// <summary>
    /// Asks whether PD7 data is saved and into which folder. OK gives IsSave and PD7SaveDirectory
    /// to the caller; a folder that does not exist is created on OK.
    /// </summary>
    public class ResultDataSave : Form
    {
        private CheckBox chkSave;
        private TextBox txtFolder;
        private Button btScan;
        private Button btOK;
        private Button btCancel;

        public bool IsSave { get; private set; }

        public string PD7SaveDirectory { get; private set; }

        public ResultDataSave(bool isSave, string saveDirectory)
        {
            IsSave = isSave;
            PD7SaveDirectory = saveDirectory;
            chkSave = new CheckBox { Text = "Save PD7 data", Location = new Point(12, 12), AutoSize = true, Checked = isSave };
            txtFolder = new TextBox { Location = new Point(12, 40), Size = new Size(300, 21), Text = saveDirectory };
            btScan = new Button { Text = "Browse", Location = new Point(318, 39), Size = new Size(75, 23) };
            btOK = new Button { Text = "OK", Location = new Point(237, 76), Size = new Size(75, 23) };
            // Cancel closes through its DialogResult alone, so IsSave and PD7SaveDirectory keep
            // the values passed to the constructor.
            btCancel = new Button { Text = "Cancel", Location = new Point(318, 76), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };
            btScan.Click += new EventHandler(btScan_Click);
            // OK has no DialogResult of its own: btOK_Click sets it only after the folder step
            // succeeds, so a failure keeps the dialog open.
            btOK.Click += new EventHandler(btOK_Click);
            Controls.AddRange(new Control[] { chkSave, txtFolder, btScan, btOK, btCancel });
            AcceptButton = btOK;
            CancelButton = btCancel;
            Text = "PD7 data save";
            ClientSize = new Size(405, 111);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        private void btScan_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // The browser opens at the folder already typed, if it exists.
                dialog.SelectedPath = txtFolder.Text;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    txtFolder.Text = dialog.SelectedPath;
                }
            }
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // The folder is created only when saving is checked; unchecked, the typed text is
            // handed back as it stands.
            if (chkSave.Checked)
            {
                try
                {
                    // Nothing happens for a folder that already exists; an empty or invalid path
                    // throws, the message is shown, and the dialog stays open.
                    Directory.CreateDirectory(txtFolder.Text);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
            }
            IsSave = chkSave.Checked;
            PD7SaveDirectory = txtFolder.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
