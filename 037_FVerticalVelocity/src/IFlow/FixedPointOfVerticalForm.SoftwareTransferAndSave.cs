/*
 * Handles this form's menu commands for handing off to other programs, saving the project and
 * switching to English, and keeps the status bar, buttons and window title in step with the survey
 * status. The three hand-off handlers share one flow. Each asks the user to confirm, writes a
 * value to an ini file in the config directory, then starts an executable from that directory only
 * if the file exists and no process with that name is running. Saving writes the task and per-line
 * parameters, either to the current project path or to a path the user picks. The language switch
 * and any status change both end in IFowTask_OnSurveyStatusChange, which in turn calls
 * ShowProjectInfoInWindowsFormTittle.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


using DeviceDriver;
using FDeviceDriver;
using FCollector.DataStruct;
using FCollector.Functions;
using FSurveyLib;

namespace IFlow
{
    public partial class FixedPointOfVerticalForm : Form
    {
        // 归位后续处理
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiiPostProcessing_Click(object sender, EventArgs e)
        {
            // Any answer other than OK, including closing the box, returns before the ini file is
            // touched, so nothing is written or launched.
            if (ShowMessageWithIcon(GetTransferText(), GetTipsText(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }

            // The hand-off handlers differ only in the value written here (string 2246 in this
            // one) and in the executable name. The write happens before the checks below, so the
            // config changes even when the launch is then skipped.
            WriteIniValue(new FCollector.Functions.LastConfig(CombinePath(GetConfigDirectory(), GetString(1682))), GetString(2144), GetString(2170), GetString(2246));

            string softPath = CombinePath(GetConfigDirectory(), GetString(2252));

            // A missing executable makes the handler return without any message, and the form
            // stays open.
            if (!FileExists(softPath))
            {
                return;
            }
            // Processes are looked up by file name without extension, so an already running copy
            // blocks a second start and also leaves this form open.
            if (((Array)GetProcessesByName(GetFileNameWithoutExtension(softPath))).Length >= 1)
            {
                return;
            }

            StartProcess(softPath);

            // Reached only after a process was started, so the owner form closes only on a real
            // hand-off.
            CloseOwnerForm(this);
        }

        // 双频求和超宽带软件
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiiFlowSoftware_Click(object sender, EventArgs e)
        {

            if (ShowMessageWithIcon(GetTransferText(), GetTipsText(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }

            // Same flow as the post-processing handler, but stores string 2028 and launches
            // executable 2222.
            WriteIniValue(new FCollector.Functions.LastConfig(CombinePath(GetConfigDirectory(), GetString(1682))), GetString(2144), GetString(2170), GetString(2028));

            string softPath = CombinePath(GetConfigDirectory(), GetString(2222));

            if (!FileExists(softPath))
            {
                return;
            }
            if (((Array)GetProcessesByName(GetFileNameWithoutExtension(softPath))).Length >= 1)
            {
                return;
            }
            StartProcess(softPath);

            CloseOwnerForm(this);
        }

        // 双频求和高分辨软件
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiiFlowH_Click(object sender, EventArgs e)
        {
            if (ShowMessageWithIcon(GetTransferText(), GetTipsText(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }

            // Same flow again, storing string 2190 and launching executable 2196.
            WriteIniValue(new FCollector.Functions.LastConfig(CombinePath(GetConfigDirectory(), GetString(1682))), GetString(2144), GetString(2170), GetString(2190));

            string softPath = CombinePath(GetConfigDirectory(), GetString(2196));
            if (!FileExists(softPath))
            {
                return;
            }
            if (((Array)GetProcessesByName(GetFileNameWithoutExtension(softPath))).Length >= 1)
            {
                return;
            }
            StartProcess(softPath);

            CloseOwnerForm(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FixedPointOfVerticalForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        // 保存工程文件
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmSaveProject_Click(object sender, EventArgs e)
        {
            // Without a survey manager there are no lines to save, so the user is only told to
            // open a project.
            if (null == surveyManager)
            {
                MessageBox.Show((string)GetOpenProjectTipsText());
                return;
            }

            // A current project whose extension doesn't match string 2296 can't be saved in place,
            // so the save goes through the file dialog instead.
            if (!StringEquals(GetFileExtension(FCollector.DataStruct.IFlowSys.CurProjectPath), GetString(2296)))
            {
                SaveProjectInfoByCustomPath();
                return;
            }

            // Answering No does not cancel the save; it falls back to choosing a new path.
            if (ShowMessage(GetSaveProgramText(), GetTipsText(), MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                SaveProjectInfoByCustomPath();
                return;
            }

            // The in-place save writes only per-line parameters to the current path. Unlike
            // SaveProjectInfoByCustomPath, it doesn't call SaveTaskParamV3 and shows no success
            // message.
            string path = FCollector.DataStruct.IFlowSys.CurProjectPath;

            FSurveyLine[] fSurveyLines = (FSurveyLine[])GetManagerLines(surveyManager);
            // Each line's back parameters, file name, GPS offset and EA values go to the same
            // path, with 0 as the last argument for every line.
            for (int i = 0; i < fSurveyLines.Length; i++)
            {
                FSurveyLine fSurveyLine = fSurveyLines[i];

                TaskSaveLineParam(FCollector.DataStruct.IFlowSys.IFowTask, path, fSurveyLine.BackPara, fSurveyLine.FileName, fSurveyLine.BackGPSOffset, fSurveyLine.BackEA, 0);
            }
        }

        // 选择目录路径并保存
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveProjectInfoByCustomPath()
        {
            string path = "";
            // The suggested file name comes from the parent of a DirectoryInfo built on the
            // current project path, not from the project file's own name.
            string fileName = (string)GetFileSystemName(GetParentDirectory(new DirectoryInfo(FCollector.DataStruct.IFlowSys.CurProjectPath)));

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            SetDialogTitle(saveFileDialog, GetSaveFileText());
            SetDialogFilter(saveFileDialog, GetString(2310));
            SetDialogInitialDirectory(saveFileDialog, "");
            SetDialogRestoreDirectory(saveFileDialog, true);
            SetDialogFileName(saveFileDialog, fileName);

            // Cancelling the dialog returns before anything is written and without a message.
            if (ShowFileDialog(saveFileDialog) != DialogResult.OK)
                return;

            path = (string)GetDialogFileName(saveFileDialog);

            // Task parameters are written to the chosen path first, then the loop below adds each
            // survey line's parameters to that same path.
            SaveTaskParamV3(FCollector.DataStruct.IFlowSys.IFowTask, path);

            FSurveyLine[] fSurveyLines = (FSurveyLine[])GetManagerLines(surveyManager);
            for (int i = 0; i < fSurveyLines.Length; i++)
            {
                FSurveyLine fSurveyLine = fSurveyLines[i];
                TaskSaveLineParam(FCollector.DataStruct.IFlowSys.IFowTask, path, fSurveyLine.BackPara, fSurveyLine.FileName, fSurveyLine.BackGPSOffset, fSurveyLine.BackEA, 0);
            }

            MessageBox.Show((string)GetSaveSucceededText());
        }

        // 英文
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiEnglish_Click(object sender, EventArgs e)
        {
            // If English is already checked, the handler returns, so the language is not
            // re-applied.
            if (tsmiEnglish.Checked)
                return;

            // Changing the language is refused while the task is Accquiring, Complete or Laoding,
            // with one shared message.
            if (TaskGetSurveyStatus(FCollector.DataStruct.IFlowSys.IFowTask) == SurveyStatusType.Accquiring || TaskGetSurveyStatus(FCollector.DataStruct.IFlowSys.IFowTask) == SurveyStatusType.Complete || TaskGetSurveyStatus(FCollector.DataStruct.IFlowSys.IFowTask) == SurveyStatusType.Laoding)
            {
                MessageBox.Show((string)GetPreparingText());
                return;
            }
            // Saving and Pause get a different message. Only other statuses, such as New, let the
            // change go ahead.
            if (TaskGetSurveyStatus(FCollector.DataStruct.IFlowSys.IFowTask) == SurveyStatusType.Saving || TaskGetSurveyStatus(FCollector.DataStruct.IFlowSys.IFowTask) == SurveyStatusType.Pause)
            {
                MessageBox.Show((string)GetRecordingDataText());
                return;
            }

            // The language index is set before LanguageSet runs, and the two menu checks are then
            // swapped so exactly one stays checked.
            FCollector.DataStruct.IFlowSys.CurrentLanguage = 1;
            LanguageSet(GetString(2344));
            tsmiEnglish.Checked = true;
            tsmiChinese.Checked = false;
            // Replaying the current status through the change handler rebuilds the status-bar
            // text, colour and window title in the new language.
            IFowTask_OnSurveyStatusChange(TaskGetSurveyStatus(FCollector.DataStruct.IFlowSys.IFowTask));
        }

        // 测量状态改变
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void IFowTask_OnSurveyStatusChange(SurveyStatusType obj)
        {
            // Each case sets the status-bar text and colour. Buttons change only when a device
            // exists and its analyzer is in the state that case checks.
            switch (obj)
            {
                case SurveyStatusType.Accquiring:
                    tssCollectState.Text = (string)GetRecordingText();
                    SetItemForeColor(tssCollectState, GetBlueColor());
                    break;
                case SurveyStatusType.New:
                    tssCollectState.Text = (string)GetReadyText();
                    SetItemForeColor(tssCollectState, GetGreenColor());
                    if (iflowDevice != null)
                    {
                        // For New, recording is enabled and stop-send disabled only if the
                        // analyzer is CONNECTED or RECEIVEDATA. The menu items tsmiRecord and
                        // tsmiStopSend are left as they are.
                        if (iflowDevice.DataAnalyzer.State == DeviceState.CONNECTED || iflowDevice.DataAnalyzer.State == DeviceState.RECEIVEDATA)
                        {
                            SetToolStripItemEnabled(tsbRecord, true);
                            SetToolStripItemEnabled(tsbStopSend, false);
                        }
                    }
                    break;
                case SurveyStatusType.Pause:
                    tssCollectState.Text = (string)GetPlaybackText();
                    SetItemForeColor(tssCollectState, GetBlueColor());
                    if (iflowDevice != null)
                    {
                        // For Pause, both the toolbar and menu versions are updated, but only
                        // while data is being received.
                        if (iflowDevice.DataAnalyzer.State == DeviceState.RECEIVEDATA)
                        {
                            SetToolStripItemEnabled(tsbRecord, true);
                            SetToolStripItemEnabled(tsmiRecord, true);
                            SetToolStripItemEnabled(tsmiStopSend, false);
                            SetToolStripItemEnabled(tsbStopSend, false);
                        }
                    }
                    break;
                case SurveyStatusType.Complete:
                    tssCollectState.Text = (string)GetAutoPlaybackText();
                    SetItemForeColor(tssCollectState, GetRedColor());
                    // Complete stops timer1 and leaves every button as it was.
                    SetTimerEnabled(timer1, false);
                    break;
                case SurveyStatusType.Saving:
                    tssCollectState.Text = (string)GetCollectingText();
                    SetItemForeColor(tssCollectState, GetBlueColor());
                    if (iflowDevice != null)
                    {
                        if (iflowDevice.DataAnalyzer.State == DeviceState.RECEIVEDATA)
                        {
                            // While Saving with data arriving, record and stop-send are disabled
                            // in both the toolbar and the menu.
                            SetToolStripItemEnabled(tsbRecord, false);
                            SetToolStripItemEnabled(tsmiRecord, false);
                            SetToolStripItemEnabled(tsmiStopSend, false);
                            SetToolStripItemEnabled(tsbStopSend, false);
                        }
                    }
                    break;
                // Other statuses, such as Laoding, keep the old text, colour and buttons, but
                // still reach the result-item and title updates below.
                default:
                    break;
            }


            // The result menu is disabled only during Accquiring and re-enabled for every other
            // status.
            if (obj == SurveyStatusType.Accquiring)
            {
                SetToolStripItemEnabled(tsmiResult, false);
            }
            else
            {
                SetToolStripItemEnabled(tsmiResult, true);
            }

            ShowProjectInfoInWindowsFormTittle();
        }

        // 显示工程信息
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowProjectInfoInWindowsFormTittle()
        {
            string statename = "";
            // The status is read once here to pick the label, and read again for each check below.
            SurveyStatusType tempState = TaskGetSurveyStatus(FCollector.DataStruct.IFlowSys.IFowTask);
            switch (tempState)
            {
                case SurveyStatusType.Pause:
                    {
                        statename = (string)GetStatusPlaybackText();
                        break;
                    }
                case SurveyStatusType.Accquiring:
                    {
                        statename = (string)GetStatusRecordingText();
                        break;
                    }
                case SurveyStatusType.Complete:
                    {
                        statename = (string)GetStatusPlaybackAutoText();
                        break;
                    }
                case SurveyStatusType.Saving:
                    {
                        statename = (string)GetStatusNoProjectSendText();
                        break;
                    }
                // Laoding gets a label, but the check below returns the plain title first, so that
                // label is never shown.
                case SurveyStatusType.Laoding:
                    {
                        statename = (string)GetStatusNoneText();
                        break;
                    }
                case SurveyStatusType.New:
                    {
                        statename = (string)GetStatusReadyText();
                        break;
                    }
                default:
                    {
                        statename = "";
                        break;
                    }
            }

            // While loading, and in New with no survey manager, the title shows only the software
            // info.
            if (TaskGetSurveyStatus(FCollector.DataStruct.IFlowSys.IFowTask) == SurveyStatusType.Laoding)
            {
                SetControlText(this, GetSoftwareInfoText());
                return;
            }
            if (TaskGetSurveyStatus(FCollector.DataStruct.IFlowSys.IFowTask) == SurveyStatusType.New)
            {
                if (null == surveyManager)
                {
                    SetControlText(this, GetSoftwareInfoText());
                    return;
                }
            }
            // An empty label, reached only through the default case, also gives the plain
            // software-info title.
            if (StringEquals(statename, ""))
            {
                SetControlText(this, GetSoftwareInfoText());
                return;
            }

            // The full title joins the software info, a separator, the project path, a second
            // separator, the status label and a closing string, in that order.
            SetControlText(this, string.Concat(new string[] { (string)GetSoftwareInfoText(), GetString(2352), FCollector.DataStruct.IFlowSys.CurProjectPath, GetString(2362), statename, GetString(2372) }));
        }
    }
}
