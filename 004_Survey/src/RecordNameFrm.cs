/*
 * Builds a record name from up to three optional parts (a flag text, a numeric line code and a
 * timestamp), then checks it before storing the choices back into the project's shared line-name
 * configuration. The constructor copies that configuration into fields, and Load pushes those
 * fields into the controls. Every checkbox, text or code change rebuilds the name through GetName.
 * OK rejects empty or invalid names and names whose .his file already exists, then writes the
 * settings back, saves the project and closes with OK. Callers then read LineName and
 * SelectedLine.
 */
using HCollector.DataSturct;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Survey
{
    public class RecordNameFrm : Form
    {

        // These are the 3 options for the name convention
        private string NameFlag;
        private bool bNameFlag = true;

        private int LineCode;
        private bool bLineCode = true;

        private int CodeIncrement = 1;

        private bool bTime;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.CheckBox checkBoxFlag;
        private System.Windows.Forms.TextBox textBoxFlag;
        private System.Windows.Forms.CheckBox checkBoxLineCode;
        private System.Windows.Forms.CheckBox checkBoxTime;
        private System.Windows.Forms.TextBox textBoxTime;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDownIncrement;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.NumericUpDown numericUpDownCode;

        public RecordNameFrm()
        {
            InitializeComponent();

            SetTheme();

            // The configuration is read once here into fields; the controls are filled from these
            // fields only when the form loads.
            SurveyLineName LineConfig = HiMaxSys.ProjectTask.SurveyLineNameConfig;

            NameFlag = LineConfig.Head;
            LineCode = LineConfig.Code;

            bNameFlag = LineConfig.UseHead;

            CodeIncrement = LineConfig.Increase;
            bLineCode = LineConfig.UseCode;

            bTime = LineConfig.UseTime;
        }



        /// <summary>
        /// 装载主题色
        /// </summary>
        private void SetTheme()
        {
            BackColor = HiMaxSys.themestyle.Backgroudcolor;
            ForeColor = HiMaxSys.themestyle.Text_forecolor;

            // Only direct children of the form are recoloured. Buttons first get the general
            // colours, then their own back colour.
            foreach (Control c in this.Controls)
            {
                c.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                c.ForeColor = HiMaxSys.themestyle.Text_forecolor;

                if ((c is Button))
                {
                    c.BackColor = HiMaxSys.themestyle.Button_backcolor;
                }

            }
        }

        // set the record line name
        public void SetLineNum(int baseNum, bool bSwitch)
        {
            // A negative base number leaves the code and name untouched.
            if (baseNum < 0)
                return;

            // With bSwitch the code advances by the current increment: base 5 with increment 1
            // shows 6.
            if (bSwitch)
                numericUpDownCode.Text = (baseNum + CodeIncrement).ToString();
            else
                numericUpDownCode.Text = baseNum.ToString();

            textBoxName.Text = GetName();
            
        }

        // convector the dateme
        private string DateToString(DateTime time)
        {
            string timeStamp;
            // Format is year, two-digit month and day, underscore, then two-digit hour, minute and
            // second. Only the year is not zero-padded.
            timeStamp = time.Year.ToString() +time.Month.ToString("00") + time.Day.ToString("00") + "_" + time.Hour.ToString("00") + time.Minute.ToString("00") + time.Second.ToString("00");
            return timeStamp;
        }

        // get user define name
        private string GetName()
        {
            // Flag and code are joined with no separator, and the time follows an underscore only
            // if something precedes it. Flag "L", code 12 and time "T" give "L12_T"; with every
            // box unchecked the result is empty.
            string recordName;
            recordName = "";
            if (checkBoxFlag.Checked)
                recordName = recordName + textBoxFlag.Text;
            if(checkBoxLineCode.Checked)
            {
                recordName = recordName + numericUpDownCode.Value.ToString();
            }
            if (checkBoxTime.Checked)
            {
                if (recordName != "")
                    recordName = recordName + "_" + textBoxTime.Text;
                else
                    recordName = textBoxTime.Text;
            }
            return recordName;
        }

        

        private void RecordNameFrm_Load(object sender, EventArgs e)
        {
            // auto fill the time in the text box
            textBoxTime.Text = DateToString(DateTime.Now);
            textBoxTime.Enabled = bTime;

            // fill the other default set up
            textBoxFlag.Text = NameFlag;
            textBoxFlag.Enabled = bNameFlag;
            checkBoxFlag.Checked = bNameFlag;
            numericUpDownCode.Enabled = bLineCode;
            numericUpDownIncrement.Enabled = bLineCode;
            numericUpDownIncrement.Text = CodeIncrement.ToString();


            // The suggested code is the stored code plus the increment: stored 7 with increment 2
            // shows 9.
            numericUpDownCode.Text = (LineCode + CodeIncrement).ToString();

            checkBoxLineCode.Checked = bLineCode;
            checkBoxTime.Checked = bTime;

            // Rebuilt once more after all defaults are set, since the change handlers fired above
            // may have run with only part of the state in place.
            textBoxName.Text = GetName();

            buttonOK.Focus();

        }

        /// <summary>
        /// Shared by all three checkboxes. It enables each input to match its box and rebuilds the
        /// name.
        /// </summary>
        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            textBoxFlag.Enabled = checkBoxFlag.Checked;
            numericUpDownCode.Enabled = checkBoxLineCode.Checked;
            numericUpDownIncrement.Enabled = checkBoxLineCode.Checked;
            textBoxTime.Enabled = checkBoxTime.Checked;
            textBoxName.Text = GetName();
        }


        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            char[] invalidPathChars = System.IO.Path.GetInvalidFileNameChars();
            for (int i = 0; i < invalidPathChars.Length; i++)
            {
                // Any invalid file-name character is swallowed. Backspace, char 8, is also in that
                // set, so it is exempted to keep deletion working.
                if (e.KeyChar == invalidPathChars[i] && e.KeyChar != (char)8)
                {
                    e.Handled = true;
                    return;
                }
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string name = textBoxName.Text;
            char[] invalidPathChars = System.IO.Path.GetInvalidFileNameChars();
            // An empty name leaves the dialog open without any message.
            if (name == "")
            { 
                return; 
            }

            if (name.IndexOfAny(invalidPathChars) >= 0)
            {
                System.Windows.Forms.MessageBox.Show(Survey.Properties.Resources.StringInvalidChars);
                return;
            }

            // The record file sits in a TaskTime folder beside the project file, named after the
            // record with a .his extension.
            name = System.IO.Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + "\\TaskTime\\" + name + ".his";
            if (System.IO.File.Exists(name))
            {
                System.Windows.Forms.MessageBox.Show(Survey.Properties.Resources.StringSurveyFileExist);
                return;
            }

            // This is the same configuration object the constructor read, so the changes are
            // visible to the rest of the program before saving. Both numeric values are truncated
            // to int.
            SurveyLineName LineConfig = HiMaxSys.ProjectTask.SurveyLineNameConfig;

            LineConfig.UseHead = checkBoxFlag.Checked;
            LineConfig.Head = textBoxFlag.Text;
            LineConfig.UseCode = checkBoxLineCode.Checked;

            LineConfig.Increase = (int)numericUpDownIncrement.Value;
            LineConfig.Code = (int)numericUpDownCode.Value;
            LineConfig.UseTime = checkBoxTime.Checked;

            UpdateTime();

            // Persists the updated naming settings with the project.
            HiMaxSys.ProjectTask.SaveParam(HiMaxSys.CurrentProjectPath);

            this.DialogResult = DialogResult.OK;
            this.Close();
        }


        private void UpdateTime()
        {
            // Runs only when time is used and the name still contains the time text. If the user
            // edited it out of the name box, nothing is replaced. Only the name box changes; the
            // time box keeps its old text.
            if (checkBoxTime.Checked && textBoxTime.Text != "")
                if (textBoxName.Text.Contains(textBoxTime.Text))
                {
                    string timeStr = DateToString(DateTime.Now);
                    textBoxName.Text = textBoxName.Text.Replace(textBoxTime.Text, timeStr);
                }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void textBoxFlag_TextChanged(object sender, EventArgs e)
        {
            textBoxName.Text = GetName();
        }

        private void numericUpDownCode_ValueChanged(object sender, EventArgs e)
        {
            textBoxName.Text = GetName();
        }

        private void textBoxTime_TextChanged(object sender, EventArgs e)
        {
            textBoxName.Text = GetName();
        }

        /// <summary>
        /// KeyPreview is on, so Escape cancels from any control.
        /// </summary>
        private void RecordNameFrm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        /// <summary>
        /// Returns whatever the name box holds, including direct user edits made after the name was
        /// generated.
        /// </summary>
        public string LineName
        {
            get 
            { 
                return textBoxName.Text; 
            }
        }

        /// <summary>
        /// The code control's value truncated to an int.
        /// </summary>
        public int SelectedLine
        { 
            get 
            { 
                return (int)numericUpDownCode.Value; 
            } 
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and captions come from the form's resources. The increment may range from -1000
        /// to 1000, and the code from zero to 100000.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordNameFrm));
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.checkBoxFlag = new System.Windows.Forms.CheckBox();
            this.textBoxFlag = new System.Windows.Forms.TextBox();
            this.checkBoxLineCode = new System.Windows.Forms.CheckBox();
            this.checkBoxTime = new System.Windows.Forms.CheckBox();
            this.textBoxTime = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownIncrement = new System.Windows.Forms.NumericUpDown();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.numericUpDownCode = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIncrement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCode)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // checkBoxFlag
            // 
            resources.ApplyResources(this.checkBoxFlag, "checkBoxFlag");
            this.checkBoxFlag.Name = "checkBoxFlag";
            this.checkBoxFlag.UseVisualStyleBackColor = true;
            this.checkBoxFlag.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // textBoxFlag
            // 
            resources.ApplyResources(this.textBoxFlag, "textBoxFlag");
            this.textBoxFlag.Name = "textBoxFlag";
            this.textBoxFlag.TextChanged += new System.EventHandler(this.textBoxFlag_TextChanged);
            this.textBoxFlag.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // checkBoxLineCode
            // 
            resources.ApplyResources(this.checkBoxLineCode, "checkBoxLineCode");
            this.checkBoxLineCode.Name = "checkBoxLineCode";
            this.checkBoxLineCode.UseVisualStyleBackColor = true;
            this.checkBoxLineCode.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxTime
            // 
            resources.ApplyResources(this.checkBoxTime, "checkBoxTime");
            this.checkBoxTime.Name = "checkBoxTime";
            this.checkBoxTime.UseVisualStyleBackColor = true;
            this.checkBoxTime.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // textBoxTime
            // 
            resources.ApplyResources(this.textBoxTime, "textBoxTime");
            this.textBoxTime.Name = "textBoxTime";
            this.textBoxTime.TextChanged += new System.EventHandler(this.textBoxTime_TextChanged);
            this.textBoxTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numericUpDownIncrement
            // 
            resources.ApplyResources(this.numericUpDownIncrement, "numericUpDownIncrement");
            this.numericUpDownIncrement.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownIncrement.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numericUpDownIncrement.Name = "numericUpDownIncrement";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // numericUpDownCode
            // 
            resources.ApplyResources(this.numericUpDownCode, "numericUpDownCode");
            this.numericUpDownCode.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDownCode.Name = "numericUpDownCode";
            this.numericUpDownCode.ValueChanged += new System.EventHandler(this.numericUpDownCode_ValueChanged);
            // 
            // RecordNameFrm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.numericUpDownCode);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.numericUpDownIncrement);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxTime);
            this.Controls.Add(this.checkBoxTime);
            this.Controls.Add(this.checkBoxLineCode);
            this.Controls.Add(this.textBoxFlag);
            this.Controls.Add(this.checkBoxFlag);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecordNameFrm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.RecordNameFrm_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RecordNameFrm_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIncrement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
