using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceDriver;
using FSurvey.Controls;
using FSurveyLib;
using FVerticalVelocity;
using FVerticalVelocity.Properties;
using HCollector.DataSturct;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.ConstrainedExecution;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace IFlow
{
    #region 窗体界面
    /// <summary>
    /// 固定点垂向流速剖面测量界面，显示测流垂线上流速变化图形和图像、流速断面图等。
    /// </summary>
    public partial class FixedPointOfVerticalForm : Form
    {
        #region 事件
        private void ResetAllSubWindowsStatus(FSurveyLine line)
        {
            fVerticalSpeedContourForm.ResetFormToInitState(line);
            fVerticalSpeedProfileForm.ResetFormToInitState(line);
            fVerticalProfileForm.ResetFormToInitState(line);
            fVerticalParameterForm.ResetFormToInitState(line);
            fVerticalProfileTable.ResetFormToInitState(line);
        }

#if REPEAT_OF_FULLER_COPY // SurveyManager_OnLoadingFile: the fuller copy in FixedPointOfVerticalForm_.cs is built
        private void SurveyManager_OnLoadingFile(int loaded, int total)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(delegate
                {
                    // This is the percentage of packets loaded, so 30 of 120 shows 30. total must
                    // be non-zero, or the division throws inside the queued delegate. The callback
                    // is only acted on when raised off the UI thread; a call made on the UI thread
                    // is ignored.
                    progressBarX1.Value = loaded * 100 / total;
                    if (progressBarX1.Value >= 100)
                    {
                        MessageShow("已接收完数据包，现数据进行解包和校验...");                  
                    }

                }));
            }
        }
#endif
#if REPEAT_OF_FULLER_COPY // SurveyManager_OnLoadingFileErrTip: the fuller copy in FixedPointOfVerticalForm_.cs is built
        /// <summary>
        /// 读文件时报错的行号和内容等数据填充入列表框
        /// </summary>
        /// <param name="ErrorLineList"></param>
        private void SurveyManager_OnLoadingFileErrTip(List<string> ErrorLineList)
        {
            // Like the progress callback, the error list is only shown when raised from a worker
            // thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(delegate
                {
                    ListBoxErrorShow(ErrorLineList);
                }));
            }


        }
#endif
        /// <summary>
        /// 打开新项目的设置窗口，DockContent方式打开 【文件】-【新建工程】
        /// </summary>
        /// <param name="sender">触发时间的对象</param>
        /// <param name="e">事件解除对象</param>
        private void tsmiNewProject_Click(object sender, EventArgs e)
        {
            projectInfo.newProject.PerformClick();
        }
        /// <summary>
        /// 主窗口关闭且设备已连接时执行，尝试启动设备，并触发“新建工程”流程
        /// </summary>
        /// <param name="isValid">主窗口是否关闭的标记</param>
        private void MainForm_OnCloseAndDeviceConn(bool isValid)
        {
            try
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new Action(delegate
                    {
                        // The call is re-entered on the UI thread, so the branch below always runs
                        // with access to the toolbar and form state.
                        MainForm_OnCloseAndDeviceConn(isValid);
                    }));
                }
                else
                {
                    if (IsADCPDeviceConnected())
                    {
                        if (isValid==false)
                        {
                            // The main window is not closing, so the new-project flow is only
                            // flagged here. TryReopenNewProjectAfterDeviceConnect acts on the flag
                            // later, once the device is confirmed online.
                            reopenNewProjectAfterDeviceConnect = true;
                        }
                        else if (tsbDeviceConnect != null && !tsbDeviceConnect.Checked)
                        {
                            tsbDeviceConnect_Click(null, null);
                        }
                    }
                    
                }
            }
            catch (Exception ex)
            {
                IFlowSys.SendCurRunnningErrInfo?.Invoke($"{this.GetType().FullName}.{System.Reflection.MethodInfo.GetCurrentMethod().Name}()", ex);
            }
        }
        /// <summary>
        /// 判断设备是否在线可控(激活、采集)
        /// 使用场景：
        ///   1) “新建工程”的地方，避免离线状态也可以采集或控制
        ///   2) “退出主程序”等则需要运行时，判断当前设备是否在线
        /// </summary>
        /// <returns></returns>
        private bool IsADCPDeviceConnected()
        {
            if (iflowDevice == null)
                return false;

            // A device whose analyzer is not an Analyzer has no readable state, so it is treated
            // as offline.
            if (!(iflowDevice.DataAnalyzer is ProtocolIFlow analyzer))
                return false;

            DeviceState state = analyzer.State;

            // These states count as online even if the port looks closed. The analyzer state is
            // trusted first, and the port is only checked when the state is none of these three.
            if (state == DeviceState.Actived || state == DeviceState.Collecting || state == DeviceState.Pinging)
                return true;

            if (iflowDevice.Comm == null || !iflowDevice.Comm.IsOpen)
                return false;

            // Neither an active state nor an open port was found, so any non-default state
            // reported over an open port counts as online. An open port whose state is still the
            // default counts as offline.
            return state != default(DeviceState);
        }
        /// <summary>
        /// 关闭窗体时，若设备可控，新建工程，等待用户重新开始
        /// </summary>
        private void TryReopenNewProjectAfterDeviceConnect()
        {
            if (reopenNewProjectAfterDeviceConnect == true)
            {
                if (IsADCPDeviceConnected() == true)
                {
                    // The flag is cleared before the click is queued, so one connection triggers
                    // at most one new-project prompt.
                    reopenNewProjectAfterDeviceConnect = false;

                    if (projectInfo != null && projectInfo.newProject != null && projectInfo.newProject.Enabled)
                        BeginInvoke(new Action(delegate
                        {
                            projectInfo.newProject.PerformClick();
                        }));
                }
            }
        }
        private void tsmiOpenProject_Click(object sender, EventArgs e)
        {
            mnsFile.HideDropDown();
            projectInfo.tsnOpenProject.PerformClick();
            ShowLogFile();
        }
        /// <summary>
        /// 【文件】-【关闭工程】
        /// </summary>
        private void tsmiCloseProjet_Click(object sender, EventArgs e)
        {
            // The steps run in this order. Commands are stopped and the project is reset before
            // the manager's files are closed. The sub-windows then get a fresh empty line rather
            // than null, and the add-in is told last.
            ResetVerticalSendingCommands();
            InitProject();
            surveyManager.CurrentLine = null;
            surveyManager.fileDirectory = "";
            surveyManager.Dispose();
            surveyLine = new FSurveyLine(); //new
            ResetAllSubWindowsStatus(surveyLine);
            FIFlowFSX.SendMsgToAddIn(IFlowSys.IFowTask, SurveyStatusType.UninitializeSurvey);
        }
        private void tsmiSpeedContour_Click(object sender, EventArgs e)
        {
            // A non-zero modeFlag means the docked layout is active, so the view is routed through
            // the dock handling instead of being shown as a floating owned window.
            if (modeFlag != 0)
                FormtoMenu(sender);
            else
            {
                fVerticalSpeedContourForm.Show(this);
                fVerticalSpeedContourForm.Activate();
            }
        }
        private void tsmiProfile_Click(object sender, EventArgs e)
        {
            if (modeFlag != 0)
                FormtoMenu(sender);
            else
            {
                fVerticalProfileForm.Show(this);
                fVerticalProfileForm.Activate();
            }
        }
        private void tsmiSpeedProfile_Click(object sender, EventArgs e)
        {
            if (modeFlag != 0)
                FormtoMenu(sender);
            else
            {
                fVerticalSpeedProfileForm.Show(this);
                fVerticalSpeedProfileForm.Activate();
            }

        }

        private void tsmiParameter_Click(object sender, EventArgs e)
        {
            if (modeFlag != 0)
                FormtoMenu(sender);
            else
            {
                fVerticalParameterForm.Show(this);
                fVerticalParameterForm.Activate();
            }
        }
        private void tsmDefaultLayout_Click(object sender, EventArgs e)
        {
            // Switching to the docked layout sets modeFlag, so later view commands dock their
            // forms.
            modeFlag = 1;
            dockPanel1.Visible = true;
            this.IsMdiContainer = true;
            HideDockContents();
            DockWindow();
            SetfFormView();
            // Graph views are refreshed after the docking layout has been applied, on a later
            // message-loop pass.
            this.BeginInvoke((MethodInvoker)RefreshDockedGraphViews);
        }

        private void tsmiMeasureManage_Click(object sender, EventArgs e)
        {
            // A new project pane is created on every call, replacing the previous projectInfo
            // reference; it is joined to this window as the first one is.
            projectInfo = new FVerticalProjectInfo(surveyManager);
            JoinProjectInfo();
            if (modeFlag != 0)
                projectInfo.Show(dockPanel1, DockState.DockLeft);
            else
            {
                projectInfo.Show(this);
                projectInfo.Activate();
            }

        }

        /// <summary>
        /// 获取最近打开工程路径信息
        /// </summary>
        private void GetLastPathsInfo()
        {
            LastConfig lastCfg = new LastConfig(IFlowFSX.ConfigIni);
            IFlowSys.OpenFileInitPath = lastCfg.LoadLastPara(null, "File", "OpenFileInitPath");
            IFlowSys.OpenSurveyFileInitPath = lastCfg.LoadLastPara(null, "File", "OpenSurveyFileInitPath");
        }
        /// <summary>
        /// 显示测试历史文件列表
        /// </summary>
        private void ShowLogFile()
        {
            #region 选择打开文件位置历史
            // The recent-file store is created only once, on the first call. Later calls only
            // re-read its Value.
            if (historyFilePathArr == null)
            {
                historyFilePath = projectInfo.historyFilePath;
                // At most 5 recent project paths are kept.
                recentFile = new RecentFile(historyFilePath, 5);

            }
            historyFilePathArr = recentFile.GetFileStringList();
            //获取默认文件打开路径
            if (historyFilePathArr.Length == 0)
            {
                // With no history, the open dialog starts in the projects directory. Otherwise it
                // starts at the first history entry.
                IFlowSys.OpenFileInitPath = HiMaxSys.ProjectsDirectoy;
            }
            else
            {
                IFlowSys.OpenFileInitPath = historyFilePathArr[0];
            }
            DisplayHistoryPath();
            #endregion
        }
        /// <summary>
        /// 绑定最近打开为选项
        /// </summary>
        private void DisplayHistoryPath()
        {
            // Items are removed from the end backwards, so the indices still to be removed do not
            // shift.
            int DeleteIndex = tsmiOpenProject.DropDownItems.Count - 1;
            //删除原有条目Item
            while (DeleteIndex >= 0)
            {
                tsmiOpenProject.DropDownItems.RemoveAt(DeleteIndex);
                DeleteIndex--;
            }
            for (int i = 0; i < historyFilePathArr.Length; i++)
            {
                string FormName = Path.GetFileName(historyFilePathArr[i]);
                ToolStripMenuItem toolStripItem = new ToolStripMenuItem
                {
                    Text = FormName,
                    ToolTipText = historyFilePathArr[i]

                };
                toolStripItem.Click += MenuItem_Click;

                // 添加到‘工程’菜单项下的二级子菜单中
                tsmiOpenProject.DropDownItems.Add(toolStripItem);
            }
        }
        /// <summary>
        /// 打开最近的文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;

            int index = tsmiOpenProject.DropDownItems.IndexOf(menuItem);

            // historyFilePathArr must stay in step with the dropdown items, because the clicked
            // item's position is used as an index into the array.
            if (File.Exists(historyFilePathArr[index]))
            {
                projectInfo.FileOpen(historyFilePathArr[index]);
            }
            else
            {
                // The missing entry is dropped from both the menu and the array at the same index,
                // so later clicks still map to the right paths. The entry is not removed from
                // recentFile here, so it can come back the next time the list is rebuilt.
                tsmiOpenProject.DropDownItems.RemoveAt(index);
                historyFilePathArr = historyFilePathArr.Where((path, i) => i != index).ToArray();
                MessageBox.Show(Resources.FileNotExist);
            }
        }
        #endregion

        /// <summary>
        /// 选择单位—固定自定义
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiUnitCustom_Click(object sender, EventArgs e)
        {
            using (UnitTypeSetForm utForm = new UnitTypeSetForm())
            {
                utForm.BringToFront();
                if (utForm.ShowDialog() == DialogResult.OK)
                {
                    tsmiUnitMetric.Checked = false;
                    tsmiUnitNautical.Checked = false;
                    tsmiUnitEnglish.Checked = false;
                    // Custom is checked only after the dialog returns OK. The other unit items are
                    // cleared first so exactly one unit option stays checked.
                    if (tsmiUnitCustom.Checked == false)
                    {
                        tsmiUnitCustom.Checked = true;
                    }
                    FIFlowFSX.SendMsgToAddIn(IFlowSys.IFowTask, UnitType.Custom);
                    SavingUnitSetInfos();
                }
            }
        }
    }
    #endregion


}
