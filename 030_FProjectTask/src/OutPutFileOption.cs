/*
 * Shows a Windows Forms dialog where the user picks an output folder, a project name and naming
 * options, and keeps a live preview of the project and PD0 file names those choices produce. The
 * options are separator, measurement count, section, date, part splitting and a PD0 name prefix.
 * Most input handlers store a value in a field and call UpdateFilePreviewInfo, which rebuilds the
 * proposed project folder name and the preview path from those fields and the current radio and
 * check box states. btnSave_Click then validates the names, writes the derived project paths into
 * the shared IFlowSys state, records the path in the recent-file history and copies the naming
 * fields into IFlowSys.IFowTask.PD0FileSet. It reports the outcome through PassOrNot. The last
 * chosen folder is read from and written back to a config file under the application startup path
 * through LastConfig.
 */
using FCollector.Functions;
using System;
using System.IO;
using System.Windows.Forms;

using HCollector.DataSturct;
using System.Reflection;
using System.Text.RegularExpressions;
using FCollector.DataStruct;
using FSurveyLib;

namespace FProjectTask
{
    public class OutPutFileOption : Form
    {
        #region 变量
        /// <summary>
        /// Base project name used by the preview; it follows tbxFileName but keeps its last
        /// non-empty value while the box is cleared.
        /// </summary>
        private string iFlowProjectName = Properties.Resources.newProject;
        /// <summary>
        /// Result of GenFileTools.CheckAndGetNewPath; only a value above zero is appended to the
        /// name.
        /// </summary>
        private int measureNum;
        /// <summary>
        /// Section text appended when cbxSection is checked; reset to empty whenever the preview
        /// runs with the box unchecked.
        /// </summary>
        private string sectionNum = "";
        private string measureDate = "";
        /// <summary>
        /// Separator from the last preview refresh; btnSave_Click copies this value, not the radio
        /// buttons, into PD0FileSet.
        /// </summary>
        private string spacer = Properties.Resources.strUnderLine;
        private string filePath = Properties.Resources.sNewProjectSaveUrl;
        /// <summary>
        /// Set to the project name only while cbxAddPD0Name is checked, otherwise empty; passed to
        /// PD0FileSet on save.
        /// </summary>
        private string prefix = "";
        /// <summary>
        /// Starts empty to match the designer default of rbtnNoDate; updated only by
        /// ridioButton_CheckedChanged.
        /// </summary>
        private string dateTimeFormat = "";
        private FSurveyLineManager surveyManager = null;

        /// <summary>
        /// Result flag for the caller: true only after btnSave_Click has accepted the names and set
        /// the project paths, false after any rejection or exception.
        /// </summary>
        public bool PassOrNot = false;

        #endregion
        public RecentFile recentFile;
        /// <summary>
        /// Read at save time, so a caller can change it before btnSave_Click runs.
        /// </summary>
        public string historyFilePath = System.Windows.Forms.Application.StartupPath + Properties.Resources.sHistoryFile1;

        public event Action ProjectCreateCompleted;

        #region 方法？

        public OutPutFileOption(FSurveyLineManager surveyManager)
        {
            InitializeComponent();

            // The config is read before tbxFilePath is filled, so a previously browsed folder
            // overrides the resource default.
            LastConfig lastConfig = new LastConfig(Application.StartupPath + Properties.Resources.sFProjectConfigFile);
            IFlowSys.FileHistoryPath = lastConfig.LoadLastPara(null, Properties.Resources.sSampleSet, Properties.Resources.sFileHistoryPath);

            if (IFlowSys.FileHistoryPath != "")
            {
                filePath = IFlowSys.FileHistoryPath;
            }
            // The folder is created up front so the measurement count lookup and the folder
            // browser both start from an existing directory.
            if (!Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }
            // Setting the text fires tbxFilePath_TextChanged, which also stores filePath and
            // refreshes the preview; the explicit call below repeats the refresh.
            tbxFilePath.Text = filePath;

            UpdateFilePreviewInfo();
            this.surveyManager = surveyManager;

            // A default project path is seeded into both IFlowSys and HiMaxSys only when IFlowSys
            // has none yet, using the name held at that moment.
            if (IFlowSys.CurrentProjectPath == "")
            {
                IFlowSys.CurrentProjectPath = filePath + @"\" + iFlowProjectName + IFlowSys.strProExtension;
                HiMaxSys.CurrentProjectPath = filePath + @"\" + iFlowProjectName + IFlowSys.strProExtension;
            }
            // The button stays hidden; btnSave_Click is public so the hosting code can run the
            // save step itself.
            btnSave.Visible = false;
        }

        private string GetSymbolBySelected()
        {
            #region 分隔符

            string symbol;
            // Only the custom option reads tbxCustomSymbol, taken as typed, so it may be several
            // characters or empty; no selection yields an empty separator.
            if (rbtnNoSymbol.Checked)
            {
                symbol = "";
            }
            else if (rbtnUnderLine.Checked)
            {
                symbol = Properties.Resources.strUnderLine;
            }
            else if (rbtnCustom.Checked)
            {
                symbol = tbxCustomSymbol.Text;
            }
            else
            {
                symbol = "";
            }
            return symbol;
            #endregion
        }

        private string GetDateTimeBySelected()
        {
            #region 时间格式

            DateTime moment;
            string sDateTime;
            // DateTime.Now is formatted at each call, so the preview shows the time of its last
            // refresh, not the time of saving.
            if (rbtnLongDate.Checked)
            {

                moment = DateTime.Now;
                sDateTime = moment.ToString(Properties.Resources.sDateFormat);
            }
            else if (rbtnShortDate.Checked)
            {

                moment = DateTime.Now;
                sDateTime = moment.ToString(Properties.Resources.sDateFormatshirt);
            }
            else if (rbtnNoDate.Checked)
            {
                sDateTime = "";
            }
            else
            {
                sDateTime = "";
            }

            return sDateTime;
            #endregion
        }

        private void tbxFileName_TextChanged(object sender, EventArgs e)
        {
            // Empty text is ignored so the preview keeps the previous name while the user retypes;
            // tbxFileName_Leave then restores the default.
            if (tbxFileName.Text.ToString() != "")
            {
                iFlowProjectName = tbxFileName.Text;

                UpdateFilePreviewInfo();
            }

        }

        private void tbxFileName_Leave(object sender, EventArgs e)
        {
            if (tbxFileName.Text.ToString() == "")
            {
                // Assigning the default text fires tbxFileName_TextChanged again, which brings
                // iFlowProjectName back in line with the box.
                tbxFileName.Text = Properties.Resources.newProject;
            }
        }

        private void cbxAddPD0Name_CheckedChanged(object sender, EventArgs e)
        {
            UpdateFilePreviewInfo();
        }

        private void tbxFilePath_TextChanged(object sender, EventArgs e)
        {
            // Same pattern as the file name: empty text is skipped here and tbxFilePath_Leave
            // restores the default folder.
            if (tbxFilePath.Text.ToString() != "")
            {
                filePath = tbxFilePath.Text;

                UpdateFilePreviewInfo();
            }

        }

        private void tbxFilePath_Leave(object sender, EventArgs e)
        {
            if (tbxFilePath.Text.ToString() == "")
            {
                tbxFilePath.Text = Properties.Resources.sNewProjectSaveUrl;
            }
        }

        /// <summary>
        /// 按下保存按钮
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// </summary>
        public void btnSave_Click(object sender, EventArgs e)
        {
            // Any exception in the path and file operations below is caught, logged with its
            // namespace, class and method, and turns PassOrNot to false.
            try
            {
                string sfile = tbxFileName.Text.ToString();
                string projectFileName = tbxProjectFileName.Text;
                string projectPath = tbxFilePath.Text;

                if (!Directory.Exists(projectPath))
                {
                    Directory.CreateDirectory(projectPath);
                }

                // Both the base name and the derived project folder name must pass
                // IsSafeSqlString; a custom separator such as "-" therefore makes the derived name
                // fail even when the base name is valid.
                if (sfile == "" || !IsSafeSqlString(sfile) || projectFileName == "" || !IsSafeSqlString(projectFileName))
                {
                    MessageBox.Show(Properties.Resources.strInvaildSymbol);
                    PassOrNot = false;
                    return;
                }

                // Only the parent folder is created above; the project folder path built here is
                // checked for absence but not created in this method.
                projectPath = projectPath + @"\" + projectFileName;

                //如果已经存在同名的文件夹,请重新输入文件名
                if (Directory.Exists(projectPath))
                {
                    MessageBox.Show(Properties.Resources.strSameName);
                    PassOrNot = false;
                    return;
                }

                // Two paths are derived from the folder: CurProjectPath lies inside it as
                // folder\name plus strZ2PathManager, while CurrentProjectPath is the folder path
                // plus the project extension, beside it.
                IFlowSys.CurProjectPath = projectPath + @"\" + projectFileName + FCollector.DataStruct.IFlowSys.strZ2PathManager;
                IFlowSys.CurrentProjectPath = projectPath + IFlowSys.strProExtension;
                PassOrNot = true;

                //历史路径更新
                recentFile = new RecentFile(historyFilePath, 5);
                // The new path is added to the history file before it becomes the initial path for
                // later open dialogs.
                recentFile.WriteRecentFile(IFlowSys.CurProjectPath);
                IFlowSys.OpenFileInitPath = IFlowSys.CurProjectPath;

                #region 设置PD0文件相关参数

                IFlowSys.IFowTask.PD0FileSet.UsePart = cbxNum.Checked;
                // The designer limits nudFileMaxSize to 1 through 10240 with a default of 10, so
                // the int cast stays in range.
                IFlowSys.IFowTask.PD0FileSet.FileMaxSize = (int)nudFileMaxSize.Value;
                // These fields hold whatever the most recent UpdateFilePreviewInfo or radio
                // handler set, so they match the preview the user last saw.
                IFlowSys.IFowTask.PD0FileSet.Spancer = spacer;
                IFlowSys.IFowTask.PD0FileSet.Prefix = prefix;
                IFlowSys.IFowTask.PD0FileSet.SectionName = sectionNum;
                IFlowSys.IFowTask.PD0FileSet.DateFormat = dateTimeFormat;
                #endregion
            }
            catch (Exception ex)
            {
                string strNameSpace = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                string strClassName = MethodBase.GetCurrentMethod().DeclaringType.FullName;
                string strMethod = MethodBase.GetCurrentMethod().Name;
                string strMessage = strNameSpace + ":" + strClassName + ":" + strMethod;
                IFlowSys.SendCurRunnningErrInfo?.Invoke(strMessage, ex);
                MessageBox.Show(Properties.Resources.strPathError);
                PassOrNot = false;
            }
        }

        private void UpdateFilePreviewInfo()
        {
            string filename;
            string pd0Name;
            string pd0ProjectName = "";
            string path;

            // Separator and date are read fresh on every refresh, so a change to any option alters
            // all the names built below at once.
            spacer = GetSymbolBySelected();
            measureDate = GetDateTimeBySelected();

            if (chbMeasureNum.Checked == true)
            {//报选中添加测次时
                if (iFlowProjectName != "")
                {
                    // With name "River", separator "_" and a returned count of 3, filename becomes
                    // "River_3"; a count of 0 or less falls back to the strMainProject resource.
                    measureNum = FCollector.Functions.GenFileTools.CheckAndGetNewPath(iFlowProjectName, spacer, filePath);
                }
                else
                {
                    measureNum = 0;
                }

                if (measureNum > 0)
                {
                    filename = iFlowProjectName + spacer + measureNum.ToString();
                }
                else
                {
                    filename = Properties.Resources.strMainProject;
                }
            }
            else
            {
                filename = iFlowProjectName;
            }

            if (iFlowProjectName != "")
            {
                pd0ProjectName = iFlowProjectName;
            }

            if (cbxAddPD0Name.Checked)
            {
                prefix = iFlowProjectName;
            }
            else
            {
                prefix = "";
            }

            pd0Name = Properties.Resources.strPD0Tag;
            // pd0ProjectName is the same as pd0Name but led by the project name, e.g. "River" +
            // "_" + strPD0Tag; it is used only when cbxAddPD0Name is checked.
            pd0ProjectName = pd0ProjectName != "" ? pd0ProjectName + spacer + Properties.Resources.strPD0Tag : Properties.Resources.strPD0Tag;

            if (cbxNum.Checked == true)
            {
                pd0Name = pd0Name != "" ? pd0Name + spacer + Properties.Resources.strPartTag : Properties.Resources.strPartTag;
                pd0ProjectName = pd0ProjectName != "" ? pd0ProjectName + spacer + Properties.Resources.strPartTag : Properties.Resources.strPartTag;
            }

            if (cbxSection.Checked == true)
            {//报选中添加断面时
                // Each later part is joined with the separator only when the name so far is
                // non-empty, so no leading separator appears when iFlowProjectName is empty and no
                // measurement count is used.
                filename = filename != "" ? filename + spacer + sectionNum : sectionNum;
                pd0Name = pd0Name != "" ? pd0Name + spacer + sectionNum : sectionNum;
                pd0ProjectName = pd0ProjectName != "" ? pd0ProjectName + spacer + sectionNum : sectionNum;
            }
            else
            {
                sectionNum = "";
            }

            // The date is appended last to all three names, after the part tag and the section.
            if (measureDate != "")
            {
                filename = filename != "" ? filename + spacer + measureDate : measureDate;
                pd0Name = pd0Name != "" ? pd0Name + spacer + measureDate : measureDate;
                pd0ProjectName = pd0ProjectName != "" ? pd0ProjectName + spacer + measureDate : measureDate;
            }

            // Preview layout: folder, stringShouFooter, project folder name, strPreviewSeparator,
            // PD0 name, separator, strPreviewSuffix.
            path = filePath + Properties.Resources.stringShouFooter;
            path += filename + Properties.Resources.strPreviewSeparator;
            if (cbxAddPD0Name.Checked)
            {
                path += pd0ProjectName;
            }
            else
            {
                path += pd0Name;
            }
            path = path + spacer + Properties.Resources.strPreviewSuffix;

            // Setting this box fires tbxProjectFileName_TextChanged against the old preview;
            // tbxFileScan is assigned afterwards, so the freshly built path is the one that
            // remains.
            tbxProjectFileName.Text = filename;
            tbxFileScan.Text = path;
        }

     
        #region 主动释放相关资源
        /// <summary>
        /// 释放相关变量
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this branch only runs if another
            // part of the form sets it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #endregion
        #region 控件
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.TextBox tbxFileName;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;

        private System.Windows.Forms.CheckBox cbxNum;
        private System.Windows.Forms.CheckBox cbxSection;
        private System.Windows.Forms.CheckBox chbMeasureNum;
        private System.Windows.Forms.GroupBox FileNameScangroupBox;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;

        /// <summary>
        /// Designer defaults: measurement count checked, underline separator and no date selected,
        /// and nudFileMaxSize 1 to 10240 starting at 10. Each Checked value is set before its
        /// handler is attached, so no refresh runs during setup.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutPutFileOption));
            this.nudFileMaxSize = new System.Windows.Forms.NumericUpDown();
            this.lblFileMaxSize = new System.Windows.Forms.Label();
            this.tbxSectionNum = new System.Windows.Forms.TextBox();
            this.cbxSection = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbxNum = new System.Windows.Forms.CheckBox();
            this.lblFileSizeUnit = new System.Windows.Forms.Label();
            this.chbMeasureNum = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tbxCustomSymbol = new System.Windows.Forms.TextBox();
            this.rbtnCustom = new System.Windows.Forms.RadioButton();
            this.rbtnUnderLine = new System.Windows.Forms.RadioButton();
            this.rbtnNoSymbol = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbtnShortDate = new System.Windows.Forms.RadioButton();
            this.rbtnLongDate = new System.Windows.Forms.RadioButton();
            this.rbtnNoDate = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.FileNameScangroupBox = new System.Windows.Forms.GroupBox();
            this.tbxFileScan = new System.Windows.Forms.TextBox();
            this.cbxAddPD0Name = new System.Windows.Forms.CheckBox();
            this.tbxFileName = new System.Windows.Forms.TextBox();
            this.lblFileName = new System.Windows.Forms.Label();
            this.tbxProjectFileName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.tbxFilePath = new System.Windows.Forms.TextBox();
            this.lblFilePath = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.nudFileMaxSize)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.FileNameScangroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // nudFileMaxSize
            // 
            resources.ApplyResources(this.nudFileMaxSize, "nudFileMaxSize");
            this.nudFileMaxSize.Maximum = new decimal(new int[] {
            10240,
            0,
            0,
            0});
            this.nudFileMaxSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudFileMaxSize.Name = "nudFileMaxSize";
            this.nudFileMaxSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // lblFileMaxSize
            // 
            resources.ApplyResources(this.lblFileMaxSize, "lblFileMaxSize");
            this.lblFileMaxSize.Name = "lblFileMaxSize";
            // 
            // tbxSectionNum
            // 
            resources.ApplyResources(this.tbxSectionNum, "tbxSectionNum");
            this.tbxSectionNum.Name = "tbxSectionNum";
            this.tbxSectionNum.TextChanged += new System.EventHandler(this.tbxSectionNum_TextChanged);
            this.tbxSectionNum.Leave += new System.EventHandler(this.tbxSectionNum_Leave);
            // 
            // cbxSection
            // 
            resources.ApplyResources(this.cbxSection, "cbxSection");
            this.cbxSection.Name = "cbxSection";
            this.cbxSection.UseVisualStyleBackColor = true;
            this.cbxSection.CheckedChanged += new System.EventHandler(this.cbxSection_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.nudFileMaxSize);
            this.groupBox2.Controls.Add(this.lblFileSizeUnit);
            this.groupBox2.Controls.Add(this.lblFileMaxSize);
            this.groupBox2.Controls.Add(this.tbxSectionNum);
            this.groupBox2.Controls.Add(this.cbxNum);
            this.groupBox2.Controls.Add(this.cbxSection);
            this.groupBox2.Controls.Add(this.chbMeasureNum);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // cbxNum
            // 
            resources.ApplyResources(this.cbxNum, "cbxNum");
            this.cbxNum.Name = "cbxNum";
            this.cbxNum.UseVisualStyleBackColor = true;
            this.cbxNum.CheckedChanged += new System.EventHandler(this.chbNum_CheckedChanged);
            // 
            // lblFileSizeUnit
            // 
            resources.ApplyResources(this.lblFileSizeUnit, "lblFileSizeUnit");
            this.lblFileSizeUnit.Name = "lblFileSizeUnit";
            // 
            // chbMeasureNum
            // 
            resources.ApplyResources(this.chbMeasureNum, "chbMeasureNum");
            this.chbMeasureNum.Checked = true;
            this.chbMeasureNum.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbMeasureNum.Name = "chbMeasureNum";
            this.chbMeasureNum.UseVisualStyleBackColor = true;
            this.chbMeasureNum.CheckedChanged += new System.EventHandler(this.chbMeasureNum_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.tbxCustomSymbol);
            this.groupBox4.Controls.Add(this.rbtnCustom);
            this.groupBox4.Controls.Add(this.rbtnUnderLine);
            this.groupBox4.Controls.Add(this.rbtnNoSymbol);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // tbxCustomSymbol
            // 
            resources.ApplyResources(this.tbxCustomSymbol, "tbxCustomSymbol");
            this.tbxCustomSymbol.Name = "tbxCustomSymbol";
            this.tbxCustomSymbol.TextChanged += new System.EventHandler(this.tbxCustomSymbol_TextChanged);
            this.tbxCustomSymbol.Leave += new System.EventHandler(this.tbxCustomSymbol_Leave);
            // 
            // rbtnCustom
            // 
            resources.ApplyResources(this.rbtnCustom, "rbtnCustom");
            this.rbtnCustom.Name = "rbtnCustom";
            this.rbtnCustom.UseVisualStyleBackColor = true;
            this.rbtnCustom.CheckedChanged += new System.EventHandler(this.ridioButton_CheckedChanged);
            // 
            // rbtnUnderLine
            // 
            resources.ApplyResources(this.rbtnUnderLine, "rbtnUnderLine");
            this.rbtnUnderLine.Checked = true;
            this.rbtnUnderLine.Name = "rbtnUnderLine";
            this.rbtnUnderLine.TabStop = true;
            this.rbtnUnderLine.UseVisualStyleBackColor = true;
            this.rbtnUnderLine.CheckedChanged += new System.EventHandler(this.ridioButton_CheckedChanged);
            // 
            // rbtnNoSymbol
            // 
            resources.ApplyResources(this.rbtnNoSymbol, "rbtnNoSymbol");
            this.rbtnNoSymbol.Name = "rbtnNoSymbol";
            this.rbtnNoSymbol.UseVisualStyleBackColor = true;
            this.rbtnNoSymbol.CheckedChanged += new System.EventHandler(this.ridioButton_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rbtnLongDate);
            this.groupBox3.Controls.Add(this.rbtnShortDate);
            this.groupBox3.Controls.Add(this.rbtnNoDate);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // rbtnShortDate
            // 
            resources.ApplyResources(this.rbtnShortDate, "rbtnShortDate");
            this.rbtnShortDate.Name = "rbtnShortDate";
            this.rbtnShortDate.UseVisualStyleBackColor = true;
            this.rbtnShortDate.CheckedChanged += new System.EventHandler(this.ridioButton_CheckedChanged);
            // 
            // rbtnLongDate
            // 
            resources.ApplyResources(this.rbtnLongDate, "rbtnLongDate");
            this.rbtnLongDate.Name = "rbtnLongDate";
            this.rbtnLongDate.UseVisualStyleBackColor = true;
            this.rbtnLongDate.CheckedChanged += new System.EventHandler(this.ridioButton_CheckedChanged);
            // 
            // rbtnNoDate
            // 
            resources.ApplyResources(this.rbtnNoDate, "rbtnNoDate");
            this.rbtnNoDate.Checked = true;
            this.rbtnNoDate.Name = "rbtnNoDate";
            this.rbtnNoDate.TabStop = true;
            this.rbtnNoDate.UseVisualStyleBackColor = true;
            this.rbtnNoDate.CheckedChanged += new System.EventHandler(this.ridioButton_CheckedChanged);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.tbxFileName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.tbxProjectFileName);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cbxAddPD0Name);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.btnBrowse);
            this.groupBox1.Controls.Add(this.lblFileName);
            this.groupBox1.Controls.Add(this.FileNameScangroupBox);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.tbxFilePath);
            this.groupBox1.Controls.Add(this.lblFilePath);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // FileNameScangroupBox
            // 
            this.FileNameScangroupBox.Controls.Add(this.tbxFileScan);
            resources.ApplyResources(this.FileNameScangroupBox, "FileNameScangroupBox");
            this.FileNameScangroupBox.Name = "FileNameScangroupBox";
            this.FileNameScangroupBox.TabStop = false;
            // 
            // tbxFileScan
            // 
            this.tbxFileScan.BackColor = System.Drawing.SystemColors.Control;
            this.tbxFileScan.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxFileScan.ForeColor = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(this.tbxFileScan, "tbxFileScan");
            this.tbxFileScan.Name = "tbxFileScan";
            this.tbxFileScan.ReadOnly = true;
            // 
            // cbxAddPD0Name
            // 
            resources.ApplyResources(this.cbxAddPD0Name, "cbxAddPD0Name");
            this.cbxAddPD0Name.Name = "cbxAddPD0Name";
            this.cbxAddPD0Name.UseVisualStyleBackColor = true;
            this.cbxAddPD0Name.CheckedChanged += new System.EventHandler(this.cbxAddPD0Name_CheckedChanged);
            // 
            // tbxFileName
            // 
            resources.ApplyResources(this.tbxFileName, "tbxFileName");
            this.tbxFileName.Name = "tbxFileName";
            this.tbxFileName.TextChanged += new System.EventHandler(this.tbxFileName_TextChanged);
            this.tbxFileName.Leave += new System.EventHandler(this.tbxFileName_Leave);
            // 
            // lblFileName
            // 
            resources.ApplyResources(this.lblFileName, "lblFileName");
            this.lblFileName.Name = "lblFileName";
            // 
            // tbxProjectFileName
            // 
            resources.ApplyResources(this.tbxProjectFileName, "tbxProjectFileName");
            this.tbxProjectFileName.Name = "tbxProjectFileName";
            this.tbxProjectFileName.TextChanged += new System.EventHandler(this.tbxProjectFileName_TextChanged);
            this.tbxProjectFileName.Leave += new System.EventHandler(this.tbxProjectFileName_Leave);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // tbxFilePath
            // 
            resources.ApplyResources(this.tbxFilePath, "tbxFilePath");
            this.tbxFilePath.Name = "tbxFilePath";
            this.tbxFilePath.TextChanged += new System.EventHandler(this.tbxFilePath_TextChanged);
            this.tbxFilePath.Leave += new System.EventHandler(this.tbxFilePath_Leave);
            // 
            // lblFilePath
            // 
            resources.ApplyResources(this.lblFilePath, "lblFilePath");
            this.lblFilePath.Name = "lblFilePath";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // OutPutFileOption
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "OutPutFileOption";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFileMaxSize)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.FileNameScangroupBox.ResumeLayout(false);
            this.FileNameScangroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        private void cbxSection_CheckedChanged(object sender, EventArgs e)
        {
            // Turning the section on takes the box text at once; turning it off clears sectionNum
            // so it drops out of every name.
            if (cbxSection.Checked)
            {
                tbxSectionNum.Enabled = true;
                sectionNum = tbxSectionNum.Text;
            }
            else
            {
                tbxSectionNum.Enabled = false;
                sectionNum = "";
            }
            UpdateFilePreviewInfo();
        }

        private void tbxSectionNum_TextChanged(object sender, EventArgs e)
        {
            // Empty text is ignored until tbxSectionNum_Leave restores strMainProject, which fires
            // this handler again.
            if (tbxSectionNum.Text.ToString() != "")
            {
                if (cbxSection.Checked)
                {
                    sectionNum = tbxSectionNum.Text;
                }
                else
                {
                    sectionNum = "";
                }

                UpdateFilePreviewInfo();
            }

        }

        private void tbxSectionNum_Leave(object sender, EventArgs e)
        {
            if (tbxSectionNum.Text.ToString() == "")
            {
                tbxSectionNum.Text = Properties.Resources.strMainProject;
            }
        }

        private void chbNum_CheckedChanged(object sender, EventArgs e)
        {

            // The size label, unit and input are usable only while part splitting is on; the
            // preview then gains strPartTag.
            if (cbxNum.Checked)
            {
                lblFileSizeUnit.Enabled = true;
                lblFileMaxSize.Enabled = true;
                nudFileMaxSize.Enabled = true;
            }
            else
            {
                lblFileSizeUnit.Enabled = false;
                lblFileMaxSize.Enabled = false;
                nudFileMaxSize.Enabled = false;
            }
            UpdateFilePreviewInfo();

        }

        /// <summary>
        /// All five radio buttons share this handler, and it runs for both the button being
        /// unchecked and the one being checked. The date format follows whichever date button is
        /// checked, while separator changes only need the preview refresh.
        /// </summary>
        private void ridioButton_CheckedChanged(object sender, EventArgs e)
        {
            #region 时间选项

            if (rbtnNoDate.Checked)
            {
                dateTimeFormat = "";
            }

            if (rbtnShortDate.Checked)
            {
                dateTimeFormat = Properties.Resources.sDateFormatshirt;
            }

            if (rbtnLongDate.Checked)
            {
                dateTimeFormat = Properties.Resources.sDateFormat;
            }

            UpdateFilePreviewInfo();
            #endregion

        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();

            // The dialog opens at the current folder and lets the user create a new one.
            folderBrowserDialog.SelectedPath = filePath;
            folderBrowserDialog.ShowNewFolderButton = true;

            //根据按下确定或取消按钮来选择保存新建文件或更新还是保存文件
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // Setting the text already updates filePath and the preview through
                // tbxFilePath_TextChanged; the later lines also persist the choice.
                tbxFilePath.Text = folderBrowserDialog.SelectedPath;
                filePath = folderBrowserDialog.SelectedPath;

                //保存更新后的文件路经数据
                IFlowSys.FileHistoryPath = folderBrowserDialog.SelectedPath;

                //更新写入方式
                LastConfig lastconfig = new LastConfig(Application.StartupPath + Properties.Resources.sFProjectConfigFile);
                // Writing the folder to the config file lets the constructor start from it the
                // next time the dialog opens.
                lastconfig.INIWriteValue(Properties.Resources.sSampleSet, Properties.Resources.sFileHistoryPath, IFlowSys.FileHistoryPath.ToString());

                UpdateFilePreviewInfo();
            }
        }

        private void chbMeasureNum_CheckedChanged(object sender, EventArgs e)
        {
            UpdateFilePreviewInfo();

        }

        /// <summary>
        /// 检测字符串是否安全的sql字符,检查输入的字符串是否合法的pathname
        /// </summary>
        /// <param name="str">所要验证的字符串</param>
        /// <returns>如果合法的PathName返回true，反之返回false</returns>
        public static bool IsSafeSqlString(string str)
        {
            // The character class rejects '-', '|', ';', ',', '/', '(', ')', '[', ']', '{', '}',
            // '%', '@', '*', '!' and the single quote. For example, "River_2" passes and "River-2"
            // fails; backslash, space and '.' are not in the set.
            return !Regex.IsMatch(str, @"[-|;|,|\/|\(|\)|\[|\]|\}|\{|%|@|\*|!|\']");
        }

        private GroupBox groupBox3;
        private RadioButton rbtnLongDate;
        private RadioButton rbtnShortDate;
        private RadioButton rbtnNoDate;
        private TextBox tbxSectionNum;
        private TextBox tbxFileScan;
        private Button btnSave;
        private Button btnBrowse;
        private TextBox tbxFilePath;
        private Label lblFilePath;
        private GroupBox groupBox4;
        private RadioButton rbtnCustom;
        private RadioButton rbtnUnderLine;
        private RadioButton rbtnNoSymbol;
        private Label lblFileMaxSize;
        private TextBox tbxCustomSymbol;
        private Label lblFileSizeUnit;
        private NumericUpDown nudFileMaxSize;
        private CheckBox cbxAddPD0Name;
        private Label label2;
        private TextBox tbxProjectFileName;
        private Label label1;
        #endregion
        #region 事件
        #region tbxCustomSymbol 自定义分隔符
        private void tbxCustomSymbol_TextChanged(object sender, EventArgs e)
        {
            // The preview is refreshed only for non-empty text, and the text affects it only while
            // rbtnCustom is checked.
            if (tbxCustomSymbol.Text != "")
            {
                UpdateFilePreviewInfo();
            }
        }

        private void tbxCustomSymbol_Leave(object sender, EventArgs e)
        {
            if (tbxCustomSymbol.Text == "")
            {
                // Leaving the box empty restores the underline separator, which fires
                // tbxCustomSymbol_TextChanged and refreshes the preview.
                tbxCustomSymbol.Text = Properties.Resources.strUnderLine;
            }
        }

        private void tbxProjectFileName_TextChanged(object sender, EventArgs e)
        {
            if (tbxProjectFileName.Text != "")
            {
                // The preview path is split on backslashes, and the segment just before the first
                // one equal to strZ2Static is replaced with the project name. For example, with
                // segments D:, Out, A, strZ2Static, x, segment "A" becomes the box text. If no
                // segment matches, or the match is the first segment, the path is rejoined
                // unchanged.
                string s = tbxFileScan.Text;
                if (s.Contains(@"\"))
                {
                    string[] sLength = s.Split('\\');
                    if (sLength != null)
                    {
                        if (sLength.Length != 0)
                        {
                            for (int i = 0; i < sLength.Length; i++)
                            {
                                if (sLength[i].Equals(Properties.Resources.strZ2Static) && i > 0)
                                {
                                    sLength[i - 1] = tbxProjectFileName.Text;
                                    break;
                                }
                            }
                            for (int j = 0; j < sLength.Length; j++)
                            {
                                if (j == 0)
                                {
                                    s = sLength[j];
                                }
                                else
                                {
                                    s = s + @"\" + sLength[j];
                                }
                            }
                            tbxFileScan.Text = s;
                        }
                    }
                }
            }

        }

        private void tbxProjectFileName_Leave(object sender, EventArgs e)
        {
            if (tbxProjectFileName.Text == "")
            {
                // An empty project folder name falls back to the newProject resource, which fires
                // tbxProjectFileName_TextChanged again.
                tbxProjectFileName.Text = Properties.Resources.newProject;
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// Forwards the notification to ProjectCreateCompleted subscribers; the null-conditional
        /// call does nothing when none are attached.
        /// </summary>
        private void FlowRateConfgPage_ProjectCreateCompleted()
        {
            ProjectCreateCompleted?.Invoke();
        }
    }
}
