using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceConnect;
using FDeviceDriver;
using System.IO;

namespace IFlow
{
    public partial class MainForm : Form
    {
        #region 菜单功能

#if REPEAT_OF_FULLER_COPY // tsmBottom_Click, tsmiPDData_Click: the fuller copy in 010 MainForm.TimersAndProjectSave.cs is built
        private void tsmBottom_Click(object sender, EventArgs e)
        {
            // When modeFlag is 0 the panel is parented to this form and shown every time, without
            // reading or toggling the menu check mark.
            if (0 == modeFlag)
            {
                SetMdiParentForm(bottomTrackForm, this);
                ShowForm(bottomTrackForm);
                return;
            }

            // In any other mode the menu item acts as a toggle: the check state follows the
            // panel's visibility.
            if (!IsMenuItemChecked(tsmiBottomTrack))
            {
                ShowForm(bottomTrackForm);
                SetMenuItemChecked(tsmiBottomTrack, true);
            }
            else
            {
                SetMenuItemChecked(tsmiBottomTrack, false);
                SetFormHidden(bottomTrackForm, true);
            }
        }

        private void tsmiPDData_Click(object sender, EventArgs e)
        {
            if (0 == modeFlag)
            {
                SetMdiParentForm(pdDataForm, this);
                ShowForm(pdDataForm);
                return;
            }

            if (IsMenuItemChecked(tsmiPDData))
            {
                SetMenuItemChecked(tsmiPDData, false);
                SetFormHidden(pdDataForm, true);
            }
            else
            {
                // The profile panel is reloaded only when it reports stale data, and before it is
                // shown, so it never appears with old contents.
                if (NeedsDataReload(pdDataForm))
                {
                    ReloadFormData(pdDataForm, this, new EventArgs());
                }
                ShowForm(pdDataForm);
                SetMenuItemChecked(tsmiPDData, true);
            }
        }
#endif

        public void tsmiPDData_Click()
        {
            // This overload only marshals onto the UI thread; called from the UI thread itself it
            // does nothing.
            if (IsInvokeRequired(this))
            {
                InvokeHandler(this, new EventHandler(OpenPdDataForm));
            }
        }

        #endregion

        /// <summary>
        /// Fires when the timed survey runs out and marks the current survey as finished.
        /// </summary>
#if REPEAT_OF_FULLER_COPY // timer1_Tick, timer2_Tick, tsmSaveProject_Click: the fuller copy in 010 MainForm.TimersAndProjectSave.cs is built
        private void timer1_Tick(object sender, EventArgs e)
        {
            //结束当前测验
            SetTimerEnabled(timer1, false);
            SetTaskSurveyStatus(IFlowSys.IFowTask, SurveyStatusType.Finished);
            ShowMessage(GetTimerMessage());
        }


        private void timer2_Tick(object sender, EventArgs e)
        {
            // StartFlag is cleared and the timer stopped before the protocol switches to GetData,
            // so this tick takes effect only once.
            StartFlag = false;
            SetTimerEnabled(timer2, false);
            ShowMessage(GetTimerMessage());
            SetProtocolState(iflowDevice.DataAnalyzer, DeviceState.GetData);
        }

        private void tsmSaveProject_Click(object sender, EventArgs e)
        {
            if (surveyManager == null)
            {
                ShowMessage(GetNoSurveyMessage());
                return;
            }
            // Only a current project path that contains this text may be saved in place; any other
            // path goes straight to the custom-path dialog.
            if (!ContainsText(NormalizeText(IFlowSys.CurProjectPath), DecodeString(2042)))
            {
                SaveProjectInfoByCustomPath();
                return;
            }
            // Answering anything but Yes does not cancel the save; it falls back to choosing a
            // custom path.
            if (ShowConfirmMessage(GetSaveConfirmText(), GetSaveConfirmCaption(), MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                SaveProjectInfoByCustomPath();
                return;
            }

            string SurveyPath = IFlowSys.CurProjectPath;
            // Each survey line is written with its own parameters, file name, GPS offset and EA
            // values; an empty set of lines writes nothing.
            FSurveyLine[] surveyLines = (FSurveyLine[])GetSurveyLines(surveyManager);
            for (int i = 0; i < surveyLines.Length; i++)
            {
                FSurveyLine l = surveyLines[i];
                IFlowSys.IFowTask.SaveLineParam(SurveyPath, l.BackPara, l.FileName, l.BackGPSOffset, l.BackEA);
            }
        }
#endif

        //保存工程文件
        private void SaveProjectInfoByCustomPath()
        {
            string SurveyPath = "";
            string projectName = string.IsNullOrEmpty(IFlowSys.CurProjectPath) ? "" : (string)GetFileSystemName(GetDirectoryParent(new DirectoryInfo(IFlowSys.CurProjectPath)));

            System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            SetDialogTitle(saveFileDialog, GetSaveDialogTitle());
            SetDialogFilter(saveFileDialog, DecodeString(2056));
            SetDialogInitialDirectory(saveFileDialog, "");
            SetDialogRestoreDirectory(saveFileDialog, true);
            SetDialogFileName(saveFileDialog, projectName);

            if (ShowCommonDialog(saveFileDialog) != DialogResult.OK)
            {
                return;
            }

            // SurveyPath is assigned only after the user confirms the dialog; a cancel returns
            // before the task or any survey line is touched.
            SurveyPath = (string)GetDialogFileName(saveFileDialog);
            // The new project path goes to the task before the per-line loop, so every line below
            // is saved against the path chosen here.
            IFlowSys.IFowTask.UpDateEnvironment(SurveyPath);

            FSurveyLine[] surveyLines = (FSurveyLine[])GetSurveyLines(surveyManager);
            for (int i = 0; i < surveyLines.Length; i++)
            {
                FSurveyLine l = surveyLines[i];
                IFlowSys.IFowTask.SaveLineParam(SurveyPath, l.BackPara, l.FileName, l.BackGPSOffset, l.BackEA);
            }

            ShowMessage(GetSaveFinishedMessage());
        }


        /// <summary>
        /// 设备序列号
        /// </summary>
#if REPEAT_OF_FULLER_COPY // tsmiDeviceSerialNum_Click, tsmiDiskManage_Click: the fuller copy in 010 MainForm.TimersAndProjectSave.cs is built
        private void tsmiDeviceSerialNum_Click(object sender, EventArgs e)
        {
            // A Finished survey is blocked as well as a Running one, so the device dialogs open
            // only before a survey has started.
            if (GetTaskSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.Finished ||
                GetTaskSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.Running)
            {
                ShowMessage(GetWorkingNotOperateText());
                return;
            }

            DeviceSerialNumber test = new DeviceSerialNumber(iflowDevice);
            SetFormOwner(test, this);
            SetFormStartPosition(test, FormStartPosition.CenterScreen);
            ShowFormDialog(test);
        }

        /// <summary>
        /// 磁盘管理
        /// </summary>
        private void tsmiDiskManage_Click(object sender, EventArgs e)
        {
            if (GetTaskSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.Finished ||
                GetTaskSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.Running)
            {
                ShowMessage(GetWorkingNotOperateText());
                return;
            }
            DiskManage test = new DiskManage(iflowDevice);
            SetFormOwner(test, this);
            ShowFormDialog(test);
        }
#endif

        private void tsmiDataCut_Click(object sender, EventArgs e)
        {
            // The tool is started only when its executable sits in the application directory;
            // otherwise the menu item does nothing.
            string path = (string)CombinePath(GetApplicationDirectory(), DecodeString(2090));
            if (FileExists(path))
            {
                StartProcessByName(path);
            }
        }


        private void tsmiPD0Output_Click(object sender, EventArgs e)
        {
            if (surveyManager == null)
            {
                ShowMessage(GetNullProjectMessage());
                return;
            }
            // Export needs at least one survey line; an open project with no lines gets the
            // no-data message instead.
            if (((Array)GetSurveyLines(surveyManager)).Length == 0)
            {
                ShowMessage(GetNoDataMessage());
                return;
            }

            //选择目录文件夹
            FolderBrowserDialog folder = new FolderBrowserDialog();
            SetFolderDescription(folder, GetFolderDescriptionText());
            SetShowNewFolderButton(folder, true);

            if (ShowCommonDialog(folder) == DialogResult.OK)
            {
                try
                {
                    string SavePath = (string)GetSelectedPath(folder);

                    SaveWinriverIIPD0File(SavePath);
                }
                catch (Exception error)
                {
                    ShowMessage(GetExportFailedMessage());
                    // The namespace, class and method names are joined with a separator so the
                    // error report names where the export failed.
                    String nameSpace = GetMemberDeclaringType(GetCurrentMethodBase()).Namespace;
                    String className = GetMemberDeclaringType(GetCurrentMethodBase()).FullName;
                    String methodName = (string)GetMemberName(GetCurrentMethodBase());

                    string errInfo = (string)ConcatStringArray(new string[] { nameSpace, DecodeString(1018), className, DecodeString(1018), methodName });
                    // The handler is copied to a local first so it cannot become null between the
                    // check and the call.
                    var sendErrInfo = IFlowSys.SendCurRunnningErrInfo;
                    if (sendErrInfo != null)
                    {
                        sendErrInfo(errInfo, error);
                    }
                }
            }
        }


        // MMT导出
#if REPEAT_OF_FULLER_COPY // tsmiMMT_Click: the fuller copy in 010 MainForm.DataOutputMenu.cs is built
        private void tsmiMMT_Click(object sender, EventArgs e)
        {
            if (surveyManager == null)
            {
                ShowMessage(GetNullProjectMessage());
                return;
            }
            if (((Array)GetSurveyLines(surveyManager)).Length == 0)
            {
                ShowMessage(GetNoDataMessage());
                return;
            }

            // The suggested file name is the name of the directory above the current project path.
            string MMTFileName = (string)GetFileSystemName(GetDirectoryParent(new DirectoryInfo((string)GetCurrentProjectPath())));

            System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            SetDialogFilter(saveFileDialog, DecodeString(2120));
            SetDialogInitialDirectory(saveFileDialog, "");
            SetDialogRestoreDirectory(saveFileDialog, true);
            SetDialogFileName(saveFileDialog, MMTFileName);

            if (ShowCommonDialog(saveFileDialog) == DialogResult.OK)
            {
                string FilePath = (string)GetDialogFileName(saveFileDialog);
                string MmtPath = (string)GetFileSystemFullName(GetPathParent(FilePath));

                MMTFile mmtFile = new MMTFile();
                // Any existing file at the chosen path is deleted before writing, so the new file
                // never merges with old contents.
                if (FileExists(FilePath))
                {
                    DeleteFile(FilePath);
                }
                WriteMmtFile(mmtFile, FilePath, GetSurveyLines(surveyManager));

                // The profile files are written to the folder that holds the new summary file, so
                // the two stay together.
                SaveWinriverIIPD0File(MmtPath);
            }
        }
#endif

    }
}
