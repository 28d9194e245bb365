using FCollector.DataStruct;
using FCollector.Functions;
using FSurvey.Controls;
using FSurveyLib;
using FProjectTask;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

using FDeviceConnect;
using FCollector.Properties;
using FSurvey.Properties;
using FDeviceDriver;
using System.Reflection;

namespace IFlow
{
    public partial class MainForm : Form
    {
        #region iFlow专用
#if REPEAT_OF_FULLER_COPY // tsmiFPGAUpgrade_Click: the fuller copy in 045 MainForm.PlayBackButtonsAndUpgrade.cs is built
        private void tsmiFPGAUpgrade_Click(object sender, EventArgs e)
        {
            //FPGA升级
            if (IFlowSys.IFowTask.CurStatus == SurveyStatusType.eWorkingSurvey || IFlowSys.IFowTask.CurStatus == SurveyStatusType.eRecordingSurvey_Work)
            {
                Pub_Class.ShowMessageBox("Tips","Operation is not allowed when measuring!");
                return;
            }

            var ifow = new FPGAUpgradeForm(iflowDevice);
            ifow.ShowDialog();

            // The dialog may have changed the cache path; a non-empty value is stored in
            // Config.xml so it can be used at the next start.
            if (!string.IsNullOrEmpty(IFlowSys.FPGACachePath))
            {
                var lastConfig = new LastConfig(Path.Combine(Application.StartupPath, "Config.xml"));
                lastConfig.SaveConfigLastFPGACachePath = IFlowSys.FPGACachePath;
            }
        }
#endif
        #endregion

        #region 工作模式
        private void tsmiWorkMode_Click(object sender, EventArgs e)
        {
            var form = new WorkingModeForm();
            form.Owner = this;
            if (form.ShowDialog() != DialogResult.OK)
                return;

            // Manual mode gives back connection and new-project buttons; auto mode opens a new
            // project first and then locks these buttons.
            if (!IFlowSys.IFowTask.IsAuto)
            {
                tsbDeviceConnect.Enabled = true;
                tsbQuickConnect.Enabled = true;
                projectInfo.newProject.Enabled = true;
            }
            else
            {
                // PerformClick runs while the button is still enabled; clicking a disabled item
                // does nothing, so this must come before the disable.
                projectInfo.newProject.PerformClick();
                tsbDeviceConnect.Enabled = false;
                tsbQuickConnect.Enabled = false;
                projectInfo.newProject.Enabled = false;
            }
        }
        #endregion
        #region 修改罗盘
        private void tsbModify_Click(object sender, EventArgs e)
        {
            //修改罗盘
            if (compassCorrectForm != null)
            {
                // Any earlier correction form is disposed before a new one is made, so only one
                // instance for the current survey line exists.
                compassCorrectForm.Dispose();
                compassCorrectForm = null;
            }
            compassCorrectForm = new CompassCorrect1Form(surveyLine);
            compassCorrectForm.Owner = this;
            compassCorrectForm.ShowDialog();
        }
        #endregion

        #region 布局设置
        private void tsmDefaultLayout_Click(object sender, EventArgs e)
        {
            //iflow 初始化
            modeFlag = 1;
            // Docking layout is held while the form shrinks; Size(0, 0) is clamped to the form's
            // minimum size before the docked windows are placed again.
            dockPanel1.SuspendLayout(true);

            this.Size = new Size(0, 0);
            this.ResumeLayout(true);

            DockWindow2();
        }
        #endregion

        #region 端口设置
        private void tsmBaudRate_Click(object sender, EventArgs e)
        {
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.eWorkingSurvey || IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.eRecordingSurvey_Work)
            {
                Pub_Class.ShowMessageBox("Tips","Operation is not allowed when measuring!");
                return;
            }


            var form = new BaudrateSetting(iflowDevice);
            form.ShowDialog();
        }
        #endregion

        #region 端口管理
#if REPEAT_OF_FULLER_COPY // tsmiCommPort_Click: the fuller copy in 045 MainForm.CommPortAndWindowReset.cs is built
        private void tsmiCommPort_Click(object sender, EventArgs e)
        {
            if (IFlowSys.IFowTask.CurStatus == SurveyStatusType.eWorkingSurvey || IFlowSys.IFowTask.CurStatus == SurveyStatusType.eRecordingSurvey_Work)
            {
                Pub_Class.ShowMessageBox("Tips","Operation is not allowed when measuring!");
                return;
            }

            var form = new CommunicationManage(iflowDevice);
            form.ShowDialog();
        }
#endif
        #endregion


        #region 导出当前观测数据
        /// <summary>
        /// 导出当前测线数据到选择的文件夹
        /// </summary>
#if REPEAT_OF_FULLER_COPY // tsmiMeaProjectData_Click: the fuller copy in 045 MainForm.CommPortAndWindowReset.cs is built
        private void tsmiMeaProjectData_Click(object sender, EventArgs e)
        {
            if (surveyManager == null)
            {
                Pub_Class.ShowMessageBox(Pub_Class.CreateInstance().ChineseLanguageSet("没有测线数据!"));
                return;
            }
            // An empty manager is treated like a missing one, and no file dialog is shown.
            if (surveyManager.Length == 0)
            {
                Pub_Class.ShowMessageBox(Pub_Class.CreateInstance().ChineseLanguageSet("没有测线数据!"));
                return;
            }

            // The dialog starts one folder above the working directory; Parent is null at a drive
            // root, which would throw here.
            string initialPath = new DirectoryInfo(Environment.CurrentDirectory).Parent.FullName;
            string file = "";

            List<byte[]> data = new List<byte[]>();
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.Title = "选择保存路径";
            fileDialog.FileName = "";
            fileDialog.RestoreDirectory = true;
            fileDialog.InitialDirectory = initialPath;
            if (fileDialog.ShowDialog() != DialogResult.OK) return;

            MeaHandle handle = null;
            try
            {
                handle = new MeaHandle();
                // Lines are written with indexes starting at 1, so the first survey line is saved
                // as index 1.
                handle.Open(fileDialog.FileName);

                for (int i = 0; i < surveyManager.Length; i++)
                {
                    // Only the line open in the window is first saved to the project folder, so
                    // the export carries its unsaved records.
                    if (surveyManager.Lines[i].LineName != surveyLine.LineName)
                    {
                        handle.Save(i + 1, surveyManager.Lines[i]);
                    }
                    else
                    {
                        surveyManager.Lines[i].SaveFile(IFlowSys.CurProjectPath);
                        handle.Save(i + 1, surveyManager.Lines[i]);
                    }
                    // Each line also gets a raw .fsl file named after the line, placed in the
                    // folder chosen in the dialog.
                    file = Path.Combine(Path.GetDirectoryName(fileDialog.FileName), (surveyManager.CurrentLine[i]).FileName + ".fsl");
                    data = (surveyManager.CurrentLine[i]).iFlowRecordList.Select(k => k.ToBytes()).ToList();

                    surveyManager.SaveByteFile(data, file);
                }

                Pub_Class.ShowMessageBox(Pub_Class.CreateInstance().ChineseLanguageSet("保存成功!"));
            }
            catch (Exception ex)
            {
                // Namespace, type and method name are joined with tabs to tag the error report.
                string projectName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                string fullName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
                string method = System.Reflection.MethodBase.GetCurrentMethod().Name;
                string log = (projectName + "\t" + fullName + "\t" + method);
                IFlowSys.SendCurRunnningErrInfo?.Invoke(log, ex);
                Pub_Class.ShowMessageBox(Pub_Class.CreateInstance().ChineseLanguageSet("保存失败!"));
            }
            finally
            {
                handle?.Close();
            }
        }
#endif
        #endregion
        #region 语言切换
        private void tsmEnglish_Click(object sender, EventArgs e)
        {
            if (tsmEnglish.Checked)
                return;

            // Language change also refuses the block state, and is refused during parameter or
            // code download, because the window is rebuilt.
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.eRecordingSurvey_Work ||
                  IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.eWorkingSurvey ||
                  IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.eBlock)
            {
                Pub_Class.ShowMessageBox("Tips","Operation is not allowed when measuring!");
                return;
            }

            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.eDownloadingParam ||
                  IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.eDownloadingCode)
            {
                Pub_Class.ShowMessageBox("Tips","Operation is not allowed when downloading!");
                return;
            }

            IFlowSys.CurrentLanguage = (int)EnumLanguage.English;
            LanguageSet("en-US");
            tsmEnglish.Checked = true;
            tsmChinese.Checked = false;

            // The status handler runs again so the rebuilt controls show the current survey state.
            IFowTask_OnSurveyStatusChange(IFlowSys.IFowTask.SurveyStatus);
        }

        private void resetForAllLanguage()
        {
            resetMainWindows();
            var lastConfig = new LastConfig(Path.Combine(Application.StartupPath, "Config.xml"));
            lastConfig.SaveConfigLanguage = IFlowSys.CurrentLanguage.ToString();
        }

#if REPEAT_OF_FULLER_COPY // resetMainWindows: the fuller copy in 045 MainForm.CommPortAndWindowReset.cs is built
        private void resetMainWindows()
        {
            // Plots are disconnected before the controls are torn down, so no update reaches a
            // disposed control.
            DisConnectedAllPlot();

            if (this.Controls.Count > 0)
            {
                foreach (var ctr in this.Controls)
                {
                    ControlDispose(ctr as Control);
                }
            }
            this.Controls.Clear();

            // The dock panel and menu form list are released and set to null before
            // InitializeComponent creates them again.
            dockPanel1.Dispose();
            dockPanel1 = null;

            MenuitemForm.Clear();
            MenuitemForm = null;

            CloseAllContents();
            ReleaseAllControls();

            // Collecting and waiting for finalizers frees the old controls before the new set is
            // built.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            InitializeComponent();

            // The load handler is run again because the rebuilt form never raises Load a second
            // time.
            MainForm_Load(this, new EventArgs());

            // An open project is reloaded so its lines and the current map show again in the new
            // controls.
            if (surveyManager != null)
            {
                projectInfo.ReloadProject();

                if (surveyLine != null && surveyLine.iFlowRecordList != null)
                    surveyLine.RefreshMap(surveyLine.iFlowRecordList);
            }
        }
#endif
        #endregion
    }
}
