using System;
using System.Drawing;
using System.Windows.Forms;

namespace FSurvey
{
    partial class SurveysExportForm
    {
        /// <summary>
        /// The export dialog: the attributes on the left, the chosen ones on the right with the
        /// buttons between them, the save path, the progress bar and the dialog buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBoxUser = new GroupBox();
            this.listBoxAttr = new ListBox();
            this.buttonAdd = new Button();
            this.buttonRemove = new Button();
            this.buttonUp = new Button();
            this.buttonDown = new Button();
            this.listBoxMode = new ListBox();
            this.label3 = new Label();
            this.textBoxSavePath = new TextBox();
            this.buttonBrowse = new Button();
            this.progressBar1 = new ProgressBar();
            this.btInput = new Button();
            this.btSave = new Button();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.groupBoxUser.SuspendLayout();
            this.SuspendLayout();
            //
            // groupBoxUser
            //
            this.groupBoxUser.Controls.Add(this.listBoxAttr);
            this.groupBoxUser.Controls.Add(this.buttonAdd);
            this.groupBoxUser.Controls.Add(this.buttonRemove);
            this.groupBoxUser.Controls.Add(this.buttonUp);
            this.groupBoxUser.Controls.Add(this.buttonDown);
            this.groupBoxUser.Controls.Add(this.listBoxMode);
            this.groupBoxUser.Location = new Point(12, 12);
            this.groupBoxUser.Name = "groupBoxUser";
            this.groupBoxUser.Size = new Size(536, 300);
            this.groupBoxUser.TabStop = false;
            this.groupBoxUser.Text = "Export attributes";
            //
            // listBoxAttr
            //
            this.listBoxAttr.FormattingEnabled = true;
            this.listBoxAttr.Location = new Point(12, 22);
            this.listBoxAttr.Name = "listBoxAttr";
            this.listBoxAttr.SelectionMode = SelectionMode.MultiExtended;
            this.listBoxAttr.Size = new Size(210, 264);
            //
            // buttonAdd
            //
            this.buttonAdd.Location = new Point(232, 60);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new Size(72, 25);
            this.buttonAdd.Text = ">";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
            //
            // buttonRemove
            //
            this.buttonRemove.Location = new Point(232, 95);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new Size(72, 25);
            this.buttonRemove.Text = "<";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new EventHandler(this.buttonRemove_Click);
            //
            // buttonUp
            //
            this.buttonUp.Location = new Point(232, 150);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new Size(72, 25);
            this.buttonUp.Text = "Up";
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new EventHandler(this.buttonUp_Click);
            //
            // buttonDown
            //
            this.buttonDown.Location = new Point(232, 185);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new Size(72, 25);
            this.buttonDown.Text = "Down";
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new EventHandler(this.buttonDown_Click);
            //
            // listBoxMode
            //
            this.listBoxMode.FormattingEnabled = true;
            this.listBoxMode.Location = new Point(314, 22);
            this.listBoxMode.Name = "listBoxMode";
            this.listBoxMode.SelectionMode = SelectionMode.MultiExtended;
            this.listBoxMode.Size = new Size(210, 264);
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 325);
            this.label3.Name = "label3";
            this.label3.Text = "Save path:";
            //
            // textBoxSavePath
            //
            this.textBoxSavePath.Location = new Point(90, 322);
            this.textBoxSavePath.Name = "textBoxSavePath";
            this.textBoxSavePath.Size = new Size(370, 21);
            //
            // buttonBrowse
            //
            this.buttonBrowse.Location = new Point(468, 320);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new Size(80, 25);
            this.buttonBrowse.Text = "Browse...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new EventHandler(this.buttonBrowse_Click);
            //
            // progressBar1
            //
            this.progressBar1.Location = new Point(12, 352);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(536, 14);
            this.progressBar1.Visible = false;
            //
            // btInput, btSave: the template buttons; no handler of theirs is in this form's code.
            //
            this.btInput.Location = new Point(12, 375);
            this.btInput.Name = "btInput";
            this.btInput.Size = new Size(90, 25);
            this.btInput.Text = FSurvey.Properties.Resources.strTemplate;
            this.btInput.UseVisualStyleBackColor = true;
            this.btInput.Visible = false;
            this.btSave.Location = new Point(108, 375);
            this.btSave.Name = "btSave";
            this.btSave.Size = new Size(90, 25);
            this.btSave.Text = FSurvey.Properties.Resources.strSave;
            this.btSave.UseVisualStyleBackColor = true;
            this.btSave.Visible = false;
            //
            // buttonOK
            //
            this.buttonOK.Location = new Point(372, 375);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(85, 25);
            this.buttonOK.Text = FSurvey.Properties.Resources.strStartExpoirt;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.Location = new Point(463, 375);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(85, 25);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            //
            // SurveysExportForm
            //
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(560, 412);
            this.Controls.Add(this.groupBoxUser);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxSavePath);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btInput);
            this.Controls.Add(this.btSave);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SurveysExportForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Export";
            this.FormClosing += new FormClosingEventHandler(this.SurveysExportFrm_FormClosing);
            this.Load += new EventHandler(this.CSurveysExportFrm_Load);
            this.groupBoxUser.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Puts the chosen file into the save-path box.
        /// </summary>
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                // Filter entries come in description|pattern pairs, so this offers two choices.
                dialog.Filter = "*.xls|*.xls|*.dat|*.dat";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The box changes only on OK; cancelling keeps the path typed before.
                    textBoxSavePath.Text = dialog.FileName;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form is disposed even when there are no components.
            base.Dispose(disposing);
        }
    }
}
