/*
 * Handles the project and replay side of the main window: it creates or opens a project, switches
 * views through FormtoMenu, and steps or auto-plays through the records of the current survey
 * line. Replay position lives in surveyLine.m_CurIndex. Each step handler keeps it inside
 * HFlowRecordList before calling RefreshLineInterface. Manual steps set the task status to 任务完成
 * for the refresh and then back to 处于测验状态, while play holds 任务完成 until the timer stops. Project
 * paths go to a recent-file store, which ShowLogFile reads back to rebuild the open-project
 * drop-down and pick the next dialog path.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using HCollector.DataSturct;
using iHCollector.Controls;
using solteRioDriver;
using solviRio.SystemSet;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace iFlow_H
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 根据测量状态设置菜单和工具栏
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ControlState1(bool measuring)
        {
            // Most entry points are disabled and the replay controls are hidden while measuring
            // is true. Stop is the only control that is enabled by measuring rather than by
            // !measuring.
            tsmNewProject.Enabled = !measuring;
            tsbCreateProject.Enabled = !measuring;
            tsbStart.Enabled = !measuring;
            tsmStart.Enabled = !measuring;
            tsmSysParam.Enabled = !measuring;
            tsbStop.Enabled = measuring;
            tsmStop.Enabled = measuring;
            tsmOpenProject.Enabled = !measuring;
            tsbFirst.Visible = !measuring;
            tsbLast.Visible = !measuring;
            tsbPlay.Visible = !measuring;
            tsbNext.Visible = !measuring;
            tsbEnd.Visible = !measuring;
            tbFrequency.Visible = !measuring;
            tsbPingNum.Visible = !measuring;
            tsbSearch.Visible = !measuring;
            tsmClose.Enabled = !measuring;
        }

        /// <summary>
        /// 设置菜单项
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmProject_Click(object sender, EventArgs e)
        {
            // The clicked item is passed on unchanged, so FormtoMenu decides from whichever menu
            // item raised the event; the echo, speed, parameter, profile-table and vector handlers
            // make the same call.
            this.FormtoMenu(sender);
        }

        /// <summary>
        /// 新建工程
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmNewProject_Click(object sender, EventArgs e)
        {
            // Replay navigation leaves the status at 处于测験状态, so a project being replayed triggers
            // this prompt. No abandons creation entirely; Yes closes the current project through
            // tsmClose_Click with null arguments before the parameter dialog opens.
            if (GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.处于测验状态)
            {
                if (ShowMessageWithOptions(GetPlayingBackTipText(), GetTipsText(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                {
                    return;
                }
                this.tsmClose_Click(null, null);
            }
            // Only an OK result runs the completion steps, in order: project-created handling, the
            // stored completionAction delegate, then ShowProjectName to record and display the new
            // path.
            if (new ParamSetForm(this.surveyLine, 0).ShowDialog() == DialogResult.OK)
            {
                this.MainForm_ProjectCreateCompleted(false);
                this.completionAction();
                this.ShowProjectName();
            }
        }

        /// <summary>
        /// 初始化测线管理器
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitSurveyManager()
        {
            // The manager is replaced and given a fresh empty line before the change handler is
            // attached.
            surveyManager = new HSurveyLineManager();
            SetCurrentLine(surveyManager, new HSurveyLine());
            surveyManager.OnCurLineChange += new Action<HSurveyLine>(SurveyManager_OnCurLineChange);
            // The status moves to 设定任务 only when a device exists and its analyzer reports Sending;
            // otherwise the current status is kept.
            if (adcpDevice != null && GetProtocolState(adcpDevice.DataAnalyzer) == HDeviceState.Sending)
            {
                SetSurveyStatus(IFlowSys.IFowTask, SurveyStatusType.设定任务);
            }
        }

        /// <summary>
        /// 打开文件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmOpenProject_Click(object sender, EventArgs e)
        {
            // The File drop-down is closed first so it is not left open behind the modal dialog.
            this.tsmFile.HideDropDown();
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = IFlowSys.OpenFileInitPath;
            openFileDialog.Filter = (string)GetResourceString(1972);
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            openFileDialog.RestoreDirectory = true;
            if (DialogResult.OK == openFileDialog.ShowDialog())
            {
                // ShowLogFile rereads the recent list after opening, which refreshes both the
                // drop-down and the next initial path.
                this.FileOpen(openFileDialog.FileName);
                this.ShowLogFile();
            }
        }

        /// <summary>
        /// 回声图
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmEcho_Click(object sender, EventArgs e)
        {
            this.FormtoMenu(sender);
        }

        /// <summary>
        /// 速度图
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmSpeedImage_Click(object sender, EventArgs e)
        {
            this.FormtoMenu(sender);
        }

        /// <summary>
        /// 参数表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmParameter_Click(object sender, EventArgs e)
        {
            this.FormtoMenu(sender);
        }

        /// <summary>
        /// 速度矩阵表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmProfileTable_Click(object sender, EventArgs e)
        {
            this.FormtoMenu(sender);
        }

        /// <summary>
        /// 打开设备
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsConnect_Click(object sender, EventArgs e)
        {
            // Toolbar buttons forward to their menu items with PerformClick, so each action has a
            // single handler.
            tsmConnect.PerformClick();
        }

        /// <summary>
        /// 创建项目
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsbCreateProject_Click(object sender, EventArgs e)
        {
            tsmNewProject.PerformClick();
        }

        /// <summary>
        /// 开始测量
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsbStart_Click(object sender, EventArgs e)
        {
            tsmStart.PerformClick();
        }

        /// <summary>
        /// 停止测量
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsbStop_Click(object sender, EventArgs e)
        {
            tsmStop.PerformClick();
        }

        /// <summary>
        /// 起点影像
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsbFirst_Click(object sender, EventArgs e)
        {
            // Shared guard: with no line or an empty record list there is no valid index, so the
            // status is left untouched.
            if (this.surveyLine == null || this.surveyLine.HFlowRecordList.Count <= 0)
            {
                return;
            }
            // Status is switched to 任务完成 for the refresh and restored to 处于测验状态 afterwards; every
            // step handler uses the same bracket.
            SetSurveyStatus(IFlowSys.IFowTask, SurveyStatusType.任务完成);
            this.surveyLine.m_CurIndex = 0;
            RefreshLineInterface(this.surveyLine);
            SetSurveyStatus(IFlowSys.IFowTask, SurveyStatusType.处于测验状态);
        }

        /// <summary>
        /// 上一屏影像
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsbLast_Click(object sender, EventArgs e)
        {
            if (this.surveyLine == null || this.surveyLine.HFlowRecordList.Count <= 0)
            {
                return;
            }
            SetSurveyStatus(IFlowSys.IFowTask, SurveyStatusType.任务完成);
            // Decrement, then clamp. At index 0 this gives -1, which is reset to 0, so the first
            // record is redrawn.
            this.surveyLine.m_CurIndex--;
            if (this.surveyLine.m_CurIndex < 0)
            {
                this.surveyLine.m_CurIndex = 0;
            }
            RefreshLineInterface(this.surveyLine);
            SetSurveyStatus(IFlowSys.IFowTask, SurveyStatusType.处于测验状态);
        }

        /// <summary>
        /// 下一屏影像
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsbNext_Click(object sender, EventArgs e)
        {
            if (this.surveyLine == null || this.surveyLine.HFlowRecordList.Count <= 0)
            {
                return;
            }
            SetSurveyStatus(IFlowSys.IFowTask, SurveyStatusType.任务完成);
            this.surveyLine.m_CurIndex++;
            // Clamp to the last valid index. With 10 records at index 9, the increment gives 10,
            // which is set back to 9.
            if (this.surveyLine.m_CurIndex >= this.surveyLine.HFlowRecordList.Count)
            {
                this.surveyLine.m_CurIndex = this.surveyLine.HFlowRecordList.Count - 1;
            }
            RefreshLineInterface(this.surveyLine);
            SetSurveyStatus(IFlowSys.IFowTask, SurveyStatusType.处于测验状态);
        }

        /// <summary>
        /// 终点影像
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsbEnd_Click(object sender, EventArgs e)
        {
            if (this.surveyLine == null || this.surveyLine.HFlowRecordList.Count <= 0)
            {
                return;
            }
            SetSurveyStatus(IFlowSys.IFowTask, SurveyStatusType.任务完成);
            // Count - 1 is the last valid index; the guard above ensures Count is at least 1.
            this.surveyLine.m_CurIndex = this.surveyLine.HFlowRecordList.Count - 1;
            RefreshLineInterface(this.surveyLine);
            SetSurveyStatus(IFlowSys.IFowTask, SurveyStatusType.处于测验状态);
        }

        /// <summary>
        /// 播放/暂停
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsbPlay_Click(object sender, EventArgs e)
        {
            // The playing flag, button image and timer must change together; timePlay_Tick also
            // flips the flag when replay reaches the end. Starting leaves the status at 任务完成 for
            // the whole run, and pausing restores 处于测验状态.
            if (!this.playing)
            {
                this.tsbPlay.Image = (Image)GetPauseImage();
                this.playing = !this.playing;
                // The tick rate comes from timePlay.Interval, which tbFrequency_Scroll sets.
                this.timePlay.Start();
                SetSurveyStatus(IFlowSys.IFowTask, SurveyStatusType.任务完成);
            }
            else
            {
                this.tsbPlay.Image = (Image)GetPlayImage();
                this.playing = !this.playing;
                this.timePlay.Stop();
                SetSurveyStatus(IFlowSys.IFowTask, SurveyStatusType.处于测验状态);
            }
        }

        /// <summary>
        /// 播放数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void timePlay_Tick(object sender, EventArgs e)
        {
            // Same empty guard as the step handlers; the timer keeps running if it returns here.
            if (this.surveyLine == null || this.surveyLine.HFlowRecordList.Count <= 0)
            {
                return;
            }
            // The index advances before the bounds test. With 10 records at index 9, it becomes
            // 10, fails the test, and is stepped back to 9 below.
            this.surveyLine.m_CurIndex++;
            if (this.surveyLine.m_CurIndex < this.surveyLine.HFlowRecordList.Count)
            {
                RefreshLineInterface(this.surveyLine);
            }
            else
            {
                this.surveyLine.m_CurIndex--;
                // Flipping the flag here assumes playback was on, which holds because only
                // tsbPlay_Click starts the timer.
                this.playing = !this.playing;
                this.tsbPlay.Image = (Image)GetPlayImage();
                // Disabling the timer has the same effect as Stop, so no further ticks arrive
                // until play is pressed again.
                this.timePlay.Enabled = false;
                SetSurveyStatus(IFlowSys.IFowTask, SurveyStatusType.处于测验状态);
            }
        }

        /// <summary>
        /// 频率调节
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tbFrequency_Scroll(object sender, EventArgs e)
        {
            // A value of 0 would divide by zero, so that case uses a fixed 2000 ms interval.
            // Otherwise the value is ticks per second with integer division: 4 gives 250 ms, 3
            // gives 333 ms.
            if (this.tbFrequency.Value != 0)
            {
                this.timePlay.Interval = 1000 / this.tbFrequency.Value;
                this.tipFrequency.SetToolTip(this.tbFrequency, this.tbFrequency.Value.ToString() + GetResourceString(2076));
            }
            else
            {
                this.timePlay.Interval = 2000;
                this.tipFrequency.SetToolTip(this.tbFrequency, (string)GetResourceString(2062));
            }
        }

        /// <summary>
        /// 矢量图
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmVelocity_Click(object sender, EventArgs e)
        {
            this.FormtoMenu(sender);
        }

        /// <summary>
        /// 显影当前工程路径
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowProjectName()
        {
            // The current project path is saved to the recent-file store first, then shown in the
            // status strip.
            SaveRecentFile(new RecentFile(this.historyFilePath, 5), IFlowSys.CurProjectPath);
            this.tssCurrentPath.Text = (string)GetCurrentProjectPath();
        }

        /// <summary>
        /// 解析历史路径
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowLogFile()
        {
            // The store is built with the same path and argument as in ShowProjectName, so it
            // reads the list that ShowProjectName writes.
            RecentFile recentFile = new RecentFile(this.historyFilePath, 5);
            this.historyFilePathArr = (string[])GetRecentFileList(recentFile);
            // The first listed entry becomes the open dialog's initial path; an empty list falls
            // back to HiMaxSys.ProjectsDirectoy.
            if (this.historyFilePathArr.Length != 0)
            {
                IFlowSys.OpenFileInitPath = this.historyFilePathArr[0];
            }
            else
            {
                IFlowSys.OpenFileInitPath = HiMaxSys.ProjectsDirectoy;
            }
            this.DisplayHistoryPath();
        }

        /// <summary>
        /// 显示历史路径
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisplayHistoryPath()
        {
            // Old entries are removed from the end backwards so the remaining indices stay valid;
            // without clearing, each refresh would add duplicates.
            for (int index = this.tsmOpenProject.DropDownItems.Count - 1; index >= 0; index--)
            {
                this.tsmOpenProject.DropDownItems.RemoveAt(index);
            }
            for (int i = 0; i < this.historyFilePathArr.Length; i++)
            {
                ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem();
                toolStripMenuItem.Text = (string)GetFileNameOnly(this.historyFilePathArr[i]);
                // The text shows only the file name while Tag keeps the full path; every entry
                // shares the MenuItem_Click handler.
                toolStripMenuItem.Tag = this.historyFilePathArr[i];
                toolStripMenuItem.Click += new EventHandler(this.MenuItem_Click);
                this.tsmOpenProject.DropDownItems.Add(toolStripMenuItem);
            }
        }
    }
}
