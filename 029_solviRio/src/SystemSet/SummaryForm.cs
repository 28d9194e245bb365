/*
 * Lets the user pick the folder for a project's .hsp file and how collected data files are split
 * and named. InitControl fills in the folder and the project name from IFlowSys and the given
 * state. Editing the name or browsing to a folder keeps the preview path in txtScan up to date. On
 * OK, btOK_Click creates the project folder and file through a new ConfigXML, points IFlowSys at
 * it, and writes the project nodes via SaveProjectFile. It then copies the radio and check choices
 * into the static iHFlowFileSaveSetting, so the results reach other code through shared static
 * settings and Config.ini.
 */
using System;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using iHCollector.Controls;
using FCollector;
using FCollector.Functions;
using iHCollector;
using iHCollector.Functions;
using FCollector.DataStruct;
namespace solviRio.SystemSet
{
    public class SummaryForm : Form
    {
        private HSurveyLine line;
        /// <summary>
        /// Parent folder under which the project subfolder is created; it starts from
        /// IFlowSys.FileHistoryPath and changes when the user browses.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Serves as the project name, the subfolder name and the .hsp file name at once;
        /// txtFileName_TextChanged keeps it equal to txtFileName.
        /// </summary>
        private string projectName;
        private System.ComponentModel.IContainer components;
        private Button btOK;
        private Button btCancel;
        private GroupBox gbFileSave;
        private GroupBox groupBox1;
        private TextBox txtScan;
        private Label lblResult;
        private Button btScan;
        private TextBox textFilePath;
        private Label label1;
        private TextBox txtFileName;
        private Label label13;
        private GroupBox groupBox2;
        private RadioButton rbDay;
        private RadioButton rbSecond;
        private RadioButton rbNull;
        private RadioButton rbYear;
        private RadioButton rbMonth;
        private Label label4;
        private Label label3;
        private Label label2;
        private GroupBox groupBox3;
        private RadioButton rbtnLongDate;
        private RadioButton rbtnShortDate;
        private RadioButton rbtnNoDate;
        private NumericUpDown numSecond;
        private NumericUpDown numMinute;
        private NumericUpDown numHour;
        private CheckBox chkAVG;

        /// <summary>
        /// Builds the controls only; filePath and projectName stay empty until InitControl runs.
        /// </summary>
        public SummaryForm()
        {
            InitializeComponent();

            filePath = "";
            projectName = "";
        }
        /// <summary>
        /// The chained this() call creates the controls before InitControl sets their text and
        /// visibility.
        /// </summary>
        public SummaryForm(HSurveyLine line, int state) : this()
        {
            this.line = line;
            InitControl(state);
        }

        #region [控件初始化]
        /// <summary>
        /// 控件初始化
        /// </summary>
        /// <param name="state"></param>
        private void InitControl(int state)
        {
            // An empty FileHistoryPath falls back to a relative "HistoryData" folder, resolved
            // against the current working directory. The folder is created here if missing, so the
            // folder browser has a real starting point.
            filePath = FCollector.DataStruct.IFlowSys.FileHistoryPath == "" ? "HistoryData" : FCollector.DataStruct.IFlowSys.FileHistoryPath;
            if (!Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }
            textFilePath.Text = filePath;

            // State 0 starts a new project: the form stays editable, and CheckAndGetNewPath may
            // set projectName through its ref argument. States 1 to 3 take the name from the
            // current project path and disable the whole form; only state 3 shows OK and Cancel.
            // Any other state leaves projectName empty, as the constructor set it.
            switch (state)
            {
                case 0:
                    this.btOK.Visible = false;
                    this.btCancel.Visible = false;
                    this.Enabled = true;
                    FCollector.Functions.GenFileTools.CheckAndGetNewPath("站点", filePath, ref projectName);
                    break;
                case 1:
                    this.btOK.Visible = false;
                    this.btCancel.Visible = false;
                    this.Enabled = false;
                    projectName = Path.GetFileNameWithoutExtension(FCollector.DataStruct.IFlowSys.CurProjectPath);
                    break;
                case 2:
                    this.btOK.Visible = false;
                    this.btCancel.Visible = false;
                    this.Enabled = false;
                    projectName = Path.GetFileNameWithoutExtension(FCollector.DataStruct.IFlowSys.CurProjectPath);
                    break;
                case 3:
                    this.btOK.Visible = true;
                    this.btCancel.Visible = true;
                    this.Enabled = false;
                    projectName = Path.GetFileNameWithoutExtension(FCollector.DataStruct.IFlowSys.CurProjectPath);
                    break;
            }
            // When this changes the text, txtFileName_TextChanged fires, writes projectName back
            // and rebuilds the preview.
            txtFileName.Text = projectName;
            // Preview of the file btOK_Click will create; for example, filePath "HistoryData" and
            // name "P" give "HistoryData\P\P.hsp".
            txtScan.Text = string.Concat(filePath, @"\", projectName, @"\", projectName, ".hsp");
        }
        #endregion
        #region [退出]
        private void btCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
        #region [保存设置]
        public void btOK_Click(object sender, EventArgs e)
        {
            if (ToolFunction.IsSafeSqlString(projectName))
            {
                MessageBox.Show(solviRio.Properties.Resources.strInvaildSymbol);
            }
            // CreateDirectory does nothing when the folder already exists, so saving into an
            // existing project folder goes ahead.
            Directory.CreateDirectory(Path.Combine(filePath, projectName));
            //保存路径
            string wnewFile = Path.Combine(filePath, projectName, projectName + ".hsp");

            //通过上述路径创建一个控制配置类
            iHCollector.DataStruct.iHFlowSys.ProjectConfig = new iHCollector.DataStruct.pgmDataStruct.ConfigXML(wnewFile);
            // CurProjectPath and CurrentProjectPath switch to the new project only when the file
            // is created. If creation fails the dialog stays open and no settings are applied.
            if (iHCollector.DataStruct.iHFlowSys.ProjectConfig.CreateProjectFile())
            {
                FCollector.DataStruct.IFlowSys.CurProjectPath = wnewFile;
                FCollector.DataStruct.IFlowSys.CurrentProjectPath = Path.Combine(filePath, projectName);
                //保存
                SaveProjectFile(wnewFile);
            }
            else
            {
                return;
            }

            //存储方式 - 整编处理
            if (rbNull.Checked)
                iHCollector.DataStruct.iHFlowFileSaveSetting.fileDivide = iHCollector.DataStruct.FileDivide.None;
            else if (rbSecond.Checked)
            {
                iHCollector.DataStruct.iHFlowFileSaveSetting.fileDivide = iHCollector.DataStruct.FileDivide.Second;
                // Converts the split interval to seconds; for example, 1 h, 30 min and 15 s give
                // 3600 + 1800 + 15 = 5415. numMinute and numSecond each allow 0 to 60.
                // divideSecond is written only when rbSecond is checked, so otherwise its earlier
                // value stays.
                iHCollector.DataStruct.iHFlowFileSaveSetting.divideSecond = (int)numHour.Value * 60 * 60 + (int)numMinute.Value * 60 + (int)numSecond.Value;
            }
            else if (rbDay.Checked)
                iHCollector.DataStruct.iHFlowFileSaveSetting.fileDivide = iHCollector.DataStruct.FileDivide.Day;
            else if (rbMonth.Checked)
                iHCollector.DataStruct.iHFlowFileSaveSetting.fileDivide = iHCollector.DataStruct.FileDivide.Month;
            else if (rbYear.Checked)
                iHCollector.DataStruct.iHFlowFileSaveSetting.fileDivide = iHCollector.DataStruct.FileDivide.Year;
            //文件命名方式
            if (rbtnNoDate.Checked)
                iHCollector.DataStruct.iHFlowFileSaveSetting.fileNameType = iHCollector.DataStruct.FileNameType.NoDate;
            else if (rbtnShortDate.Checked)
                iHCollector.DataStruct.iHFlowFileSaveSetting.fileNameType = iHCollector.DataStruct.FileNameType.ShortDate;
            else if (rbtnLongDate.Checked)
                iHCollector.DataStruct.iHFlowFileSaveSetting.fileNameType = iHCollector.DataStruct.FileNameType.LongDate;
            //是否输出断面平均数据
            if (chkAVG.Checked)
                iHCollector.DataStruct.iHFlowFileSaveSetting.AVGOutput = true;
            else
                iHCollector.DataStruct.iHFlowFileSaveSetting.AVGOutput = false;

            // Setting DialogResult before Close lets a ShowDialog caller tell a completed save
            // from Cancel or a failed file creation.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private float GetNumFromCommand(string strCMD)
        {
            float result = 0f;
            if (strCMD != string.Empty)
            {
                char[] chars = strCMD.ToCharArray();
                int digit = 0;
                for (int n = 0; n < chars.Length; n++)
                {
                    if (int.TryParse(chars[n].ToString(), out digit))
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// 保存工程文件
        /// </summary>
        /// <param name="filepath">
        /// 保存路径
        /// </param>
        public void SaveProjectFile(string filepath)
        {
            //将工程的属性写入节点中
            iHCollector.DataStruct.iHFlowSys.ProjectConfig.ModifyNodeInfo("ProjectName", projectName);
            //写站点名称
            iHCollector.DataStruct.iHFlowSys.ProjectConfig.ModifyNodeInfo("StationName", iHCollector.DataStruct.iHFlowSys.ProjectName);
            // Version and save time come from the running application and the local clock;
            // DateTime.Now.ToString uses the current culture's format.
            iHCollector.DataStruct.iHFlowSys.ProjectConfig.ModifyNodeInfo("SoftVersion", Application.ProductVersion);
            iHCollector.DataStruct.iHFlowSys.ProjectConfig.ModifyNodeInfo("SoftTime", DateTime.Now.ToString());
            // Runs after the four ModifyNodeInfo calls above, so it is the last ProjectConfig call
            // in this save.
            iHCollector.DataStruct.iHFlowSys.ProjectConfig.SaveProject(filepath);
        }
        #endregion
        #region [浏览文件夹]
        /// <summary>
        /// Browsing changes this dialog's folder and also persists it: FileHistoryPath is updated
        /// and written to Config.ini under History/Historypath in the startup folder, so the next
        /// InitControl starts there. A project name is then chosen again for the new folder.
        /// </summary>
        private void btScan_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fo = new FolderBrowserDialog();
            fo.SelectedPath = filePath;
            fo.ShowNewFolderButton = true;
            if (fo.ShowDialog() == DialogResult.OK)
            {
                textFilePath.Text = fo.SelectedPath;
                filePath = fo.SelectedPath;
                FCollector.DataStruct.IFlowSys.FileHistoryPath = fo.SelectedPath;

                //写入到文件地址记录文件中
                FCollector.Functions.LastConfig lastconfig = new FCollector.Functions.LastConfig(Application.StartupPath + @"\Config.ini");
                lastconfig.INIWriteValue("History", "Historypath", FCollector.DataStruct.IFlowSys.FileHistoryPath.ToString());
                //站点
                FCollector.Functions.GenFileTools.CheckAndGetNewPath(solviRio.Properties.Resources.strStation, filePath, ref projectName);
                txtScan.Text = string.Concat(filePath, @"\", projectName, @"\", projectName, ".hsp");
                txtFileName.Text = projectName;
            }
        }
        #endregion

        /// <summary>
        /// Runs on each keystroke and whenever code sets the text, keeping projectName and the
        /// preview equal to what btOK_Click will use.
        /// </summary>
        private void txtFileName_TextChanged(object sender, EventArgs e)
        {
            projectName = txtFileName.Text;
            txtScan.Text = string.Concat(filePath, @"\", projectName, @"\", projectName, ".hsp");
        }
        #region [释放资源]
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container when it exists; base.Dispose handles the
            // form and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region [窗体构造代码]
        /// <summary>
        /// 窗体构造代码
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SummaryForm));
            btOK = new Button();
            btCancel = new Button();
            gbFileSave = new GroupBox();
            groupBox2 = new GroupBox();
            numHour = new NumericUpDown();
            label4 = new Label();
            label3 = new Label();
            label2 = new Label();
            rbSecond = new RadioButton();
            rbNull = new RadioButton();
            rbDay = new RadioButton();
            rbYear = new RadioButton();
            rbMonth = new RadioButton();
            numSecond = new NumericUpDown();
            numMinute = new NumericUpDown();
            groupBox3 = new GroupBox();
            rbtnLongDate = new RadioButton();
            rbtnNoDate = new RadioButton();
            rbtnShortDate = new RadioButton();
            label13 = new Label();
            txtFileName = new TextBox();
            chkAVG = new CheckBox();
            btScan = new Button();
            textFilePath = new TextBox();
            label1 = new Label();
            groupBox1 = new GroupBox();
            lblResult = new Label();
            txtScan = new TextBox();
            gbFileSave.SuspendLayout();
            groupBox3.SuspendLayout();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numSecond).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numMinute).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numHour).BeginInit();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // btOK
            // 
            resources.ApplyResources(btOK, "btOK");
            btOK.Name = "btOK";
            btOK.UseVisualStyleBackColor = true;
            btOK.Click += btOK_Click;
            // 
            // btCancel
            // 
            resources.ApplyResources(btCancel, "btCancel");
            btCancel.Name = "btCancel";
            btCancel.UseVisualStyleBackColor = true;
            btCancel.Click += btCancel_Click;
            // 
            // gbFileSave
            // 
            resources.ApplyResources(gbFileSave, "gbFileSave");
            gbFileSave.Controls.Add(chkAVG);
            gbFileSave.Controls.Add(groupBox3);
            gbFileSave.Controls.Add(groupBox2);
            gbFileSave.Controls.Add(groupBox1);
            gbFileSave.Controls.Add(btScan);
            gbFileSave.Controls.Add(textFilePath);
            gbFileSave.Controls.Add(label1);
            gbFileSave.Controls.Add(txtFileName);
            gbFileSave.Controls.Add(label13);
            gbFileSave.Name = "gbFileSave";
            gbFileSave.TabStop = false;
            // 
            // chkAVG
            // 
            resources.ApplyResources(chkAVG, "chkAVG");
            chkAVG.Checked = true;
            chkAVG.CheckState = CheckState.Checked;
            chkAVG.Name = "chkAVG";
            chkAVG.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            resources.ApplyResources(groupBox3, "groupBox3");
            groupBox3.Controls.Add(rbtnLongDate);
            groupBox3.Controls.Add(rbtnShortDate);
            groupBox3.Controls.Add(rbtnNoDate);
            groupBox3.Name = "groupBox3";
            groupBox3.TabStop = false;
            // 
            // rbtnLongDate
            // 
            resources.ApplyResources(rbtnLongDate, "rbtnLongDate");
            rbtnLongDate.Name = "rbtnLongDate";
            rbtnLongDate.UseVisualStyleBackColor = true;
            // 
            // rbtnShortDate
            // 
            resources.ApplyResources(rbtnShortDate, "rbtnShortDate");
            rbtnShortDate.Name = "rbtnShortDate";
            rbtnShortDate.UseVisualStyleBackColor = true;
            // 
            // rbtnNoDate
            // 
            resources.ApplyResources(rbtnNoDate, "rbtnNoDate");
            rbtnNoDate.Checked = true;
            rbtnNoDate.Name = "rbtnNoDate";
            rbtnNoDate.TabStop = true;
            rbtnNoDate.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            resources.ApplyResources(groupBox2, "groupBox2");
            groupBox2.Controls.Add(numSecond);
            groupBox2.Controls.Add(numMinute);
            groupBox2.Controls.Add(numHour);
            groupBox2.Controls.Add(label4);
            groupBox2.Controls.Add(label3);
            groupBox2.Controls.Add(label2);
            groupBox2.Controls.Add(rbYear);
            groupBox2.Controls.Add(rbMonth);
            groupBox2.Controls.Add(rbDay);
            groupBox2.Controls.Add(rbSecond);
            groupBox2.Controls.Add(rbNull);
            groupBox2.Name = "groupBox2";
            groupBox2.TabStop = false;
            // 
            // numSecond
            // 
            resources.ApplyResources(numSecond, "numSecond");
            numSecond.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            numSecond.Name = "numSecond";
            // 
            // numMinute
            // 
            resources.ApplyResources(numMinute, "numMinute");
            numMinute.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            numMinute.Name = "numMinute";
            // 
            // numHour
            // 
            resources.ApplyResources(numHour, "numHour");
            numHour.Name = "numHour";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // rbYear
            // 
            resources.ApplyResources(rbYear, "rbYear");
            rbYear.Name = "rbYear";
            rbYear.UseVisualStyleBackColor = true;
            // 
            // rbMonth
            // 
            resources.ApplyResources(rbMonth, "rbMonth");
            rbMonth.Name = "rbMonth";
            rbMonth.UseVisualStyleBackColor = true;
            // 
            // rbDay
            // 
            resources.ApplyResources(rbDay, "rbDay");
            rbDay.Name = "rbDay";
            rbDay.UseVisualStyleBackColor = true;
            // 
            // rbSecond
            // 
            resources.ApplyResources(rbSecond, "rbSecond");
            rbSecond.Name = "rbSecond";
            rbSecond.UseVisualStyleBackColor = true;
            // 
            // rbNull
            // 
            resources.ApplyResources(rbNull, "rbNull");
            rbNull.Checked = true;
            rbNull.Name = "rbNull";
            rbNull.TabStop = true;
            rbNull.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Controls.Add(txtScan);
            groupBox1.Controls.Add(lblResult);
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // txtScan
            // 
            resources.ApplyResources(txtScan, "txtScan");
            txtScan.BackColor = SystemColors.Window;
            txtScan.Name = "txtScan";
            txtScan.ReadOnly = true;
            // 
            // lblResult
            // 
            resources.ApplyResources(lblResult, "lblResult");
            lblResult.Name = "lblResult";
            // 
            // btScan
            // 
            resources.ApplyResources(btScan, "btScan");
            btScan.Name = "btScan";
            btScan.UseVisualStyleBackColor = true;
            btScan.Click += btScan_Click;
            // 
            // textFilePath
            // 
            resources.ApplyResources(textFilePath, "textFilePath");
            textFilePath.Name = "textFilePath";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // txtFileName
            // 
            resources.ApplyResources(txtFileName, "txtFileName");
            txtFileName.Name = "txtFileName";
            txtFileName.TextChanged += txtFileName_TextChanged;
            // 
            // label13
            // 
            resources.ApplyResources(label13, "label13");
            label13.Name = "label13";
            // 
            // SummaryForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(gbFileSave);
            Controls.Add(btCancel);
            Controls.Add(btOK);
            Name = "SummaryForm";
            ShowIcon = false;
            gbFileSave.ResumeLayout(false);
            gbFileSave.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numSecond).EndInit();
            ((System.ComponentModel.ISupportInitialize)numMinute).EndInit();
            ((System.ComponentModel.ISupportInitialize)numHour).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
