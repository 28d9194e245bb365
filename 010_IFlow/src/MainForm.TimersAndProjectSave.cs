using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceConnect;
using FDeviceDriver;
using FProjectTask;
using FReport;
using FSurvey;
using FSurvey.Controls;
using FSurveyLib;
using HCollector;
using Logger;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace IFlow
{
    /// <summary>
    /// 初始化框架
    /// </summary>
    public partial class MainForm : Form
    {
        #region 各种按钮的函数
        /// <summary>
        /// 底部轨迹
        /// </summary>
        private void tsmBottom_Click(object sender, EventArgs e)
        {
            // When modeFlag is 0, the existing form is docked into the main window instead of
            // creating a new floating panel.
            if (modeFlag != 0)
            {
                if (!FormtoMenu(sender))
                {
                    bottomTrackForm = new BottomTrackForm(surveyLine);
                    bottomTrackForm.ChangeMenuView = this.SetfFormView;
                    FloatPanelShow(bottomTrackForm);
                    ToolStripMenuItem item = sender as ToolStripMenuItem;
                    // When the sender is not a menu item, the form is still shown, but it is not
                    // recorded in MenuitemForm and no check mark is toggled.
                    if (item == null)
                    {
                        return;
                    }
                    item.Checked = !item.Checked;
                    MenuitemForm[item] = bottomTrackForm;
                }
            }
            else
            {
                DockingMdi(bottomTrackForm, this);
                AutoHideAndTopMost(bottomTrackForm);
            }
        }
        /// <summary>
        /// PD/RMS Profile
        /// </summary>
        private void tsmiPDData_Click(object sender, EventArgs e)
        {
            if (modeFlag != 0)
            {
                if (!FormtoMenu(sender))
                {
                    pdDataForm = new PDDataForm(surveyLine);
                    pdDataForm.ChangeMenuView = this.SetfFormView;
                    // An already loaded profile is refreshed before the panel is shown, so it
                    // opens with current data.
                    if (pdDataForm.IsProfileLoaded)
                    {
                        pdDataForm.RefreshProfile(this, new EventArgs());
                    }
                    FloatPanelShow(pdDataForm);
                    ToolStripMenuItem item = sender as ToolStripMenuItem;
                    if (item == null)
                    {
                        return;
                    }
                    item.Checked = !item.Checked;
                    MenuitemForm[item] = pdDataForm;
                }
            }
            else
            {
                DockingMdi(pdDataForm, this);
                AutoHideAndTopMost(pdDataForm);
            }
        }

        /// <summary>
        /// PD/RMS Profile（在界面线程中打开）
        /// </summary>
#if REPEAT_OF_FULLER_COPY // tsmiPDData_Click: the fuller copy in 045 MainForm.ProjectSaveAndDataCut.cs is built
        public void tsmiPDData_Click()
        {
            // The work is marshalled to the UI thread so this can be called from other threads;
            // nothing happens while the form has no handle.
            if (IsHandleCreated)
            {
                Invoke(new EventHandler(OnPdDataClick));
            }
        }
#endif

        #endregion

        #region 定时器Timer

        /// <summary>
        /// 启动仪器
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // One-shot start timeout: the task is recorded as started and the timer is turned off
            // so it fires only once.
            FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.Start;
            timer1.Stop();
            timer1.Enabled = false;
            StatusTip.MessageTipShow(DevCommStrings.deviceStatusTip);
        }

        /// <summary>
        /// 尝试重新连接设备
        /// </summary>
        /// <param name="timeoutMs">连接超时时间（毫秒）</param>
        /// <returns>连接是否成功</returns>
        private async Task<bool> TryReconnectDeviceAsync(int timeoutMs = 10000)
        {
            Logs.LogFile.WriteLine($"开始尝试重新连接设备，超时时间：{timeoutMs}ms");

            try
            {
                // 1. 先释放现有连接
                if (iflowDevice != null)
                {
                    CommandAssist.DeviceDisConnect(iflowDevice);
                    Logs.LogFile.WriteLine("已释放现有CAN连接");
                }

                // 2. 等待0.8秒，确保CAN通道完全释放
                await Task.Delay(800);
                Logs.LogFile.WriteLine("已完成CAN连接释放释放等待");

                // 3. 重新初始化CAN通道
                if (iflowDevice != null)
                {
                    // If channel initialisation fails, no connect is attempted at all.
                    bool canChannelResult = CommandAssist.CanChannelCenter(iflowDevice);
                    Logs.LogFile.WriteLine($"CAN通道重初始化结果：{canChannelResult}");

                    if (!canChannelResult)
                    {
                        Logs.LogFile.WriteLine("CAN通道初始化失败，连接重试失败");
                        return false;
                    }

                    // 4. 尝试建立设备连接（在后台任务中执行，加超时控制）
                    var connectTask = Task.Run(() => CommandAssist.DeviceConnect(iflowDevice));
                    // The timeout clock starts only after the CAN channel has been reinitialised,
                    // so the 800 ms wait and the channel setup are not counted against timeoutMs.
                    var timeoutTask = Task.Delay(timeoutMs);

                    // Whichever finishes first wins; on timeout the connect task is not cancelled
                    // and keeps running in the background, so the link may still come up after
                    // this method has already returned false.
                    var completedTask = await Task.WhenAny(connectTask, timeoutTask);

                    if (completedTask == connectTask)
                    {
                        // 连接任务完成
                        int connectResult = await connectTask;
                        Logs.LogFile.WriteLine($"设备连接结果：{connectResult}");

                        // A device connect result of 0 is the only value treated as success; any
                        // other code counts as a failed reconnect.
                        return connectResult == 0;
                    }
                    else
                    {
                        // 超时
                        Logs.LogFile.WriteLine("设备连接超时！");
                        return false;
                    }
                }
                else
                {
                    Logs.LogFile.WriteLine("设备对象为null，无法重连");
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logs.LogFile.WriteLine($"尝试重新连接设备时发生异常: {ex.Message}");
                Logs.LogFile.WriteLine($"异常详情: {ex}");
                return false;
            }
        }

        /// <summary>
        /// 检测连接正常性
        /// </summary>
        private void srrTimer_Tick(object sender, EventArgs e)
        {
            // IsOpen may throw when the port is in a bad state, so a throw is treated the same as
            // a closed port.
            bool connectionSuccess = false;
            try
            {
                connectionSuccess = iflowDevice?.Comm?.IsOpen ?? false;
            }
            catch
            { }
            Logs.LogFile.WriteLine($"{DateTime.Now}:connectCmd:{connectionSuccess} State:{iflowDevice?.DataAnalyzer?.State}");
            // Without an analyzer there is nothing to watch, so the timer stops for good and the
            // collect status is refreshed on the UI thread.
            if (iflowDevice?.DataAnalyzer == null)
            {
                srrTimer.Stop();
                if (IsHandleCreated)
                {
                    Invoke(new Action(UpdateCollectStatus));
                }
                return;
            }
            // Once the survey has ended this watchdog has no further work, so it stops instead of
            // trying to reopen the port.
            if (iflowDevice.DataAnalyzer.State == DeviceState.SurveyEnd)
            {
                srrTimer.Stop();
                return;
            }

            bool portOpened = false;
            try
            {
                if (iflowDevice?.Comm != null)
                {
                    portOpened = iflowDevice.Comm.IsOpen;
                }
            }
            catch
            { }
            Logs.LogFile.WriteLine($"{DateTime.Now}:通信口状态:{portOpened}");
            // An open port counts as healthy, and the tick ends without touching the survey state.
            if (portOpened)
            {
                return;
            }

            //连接失败，尝试重新打开通信口
            if (iflowDevice?.Comm != null)
            {
                try
                {
                    int portNumber = iflowDevice.CommPort;
                    if (!string.IsNullOrEmpty(portNumber.ToString()))
                    {
                        // If the port reopens, the survey keeps running and the watchdog stays
                        // active for the next tick.
                        iflowDevice.Comm.Open();
                        if (iflowDevice.Comm.IsOpen)
                        {
                            Logs.LogFile.WriteLine($"{DateTime.Now}:重新打开通信口成功！");
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logs.LogFile.WriteLine($"{DateTime.Now}:重新打开通信口异常:{ex.Message}");
                }
            }

            //启动通讯状态检查定时器
            if (commCheckTimer != null && !commCheckTimer.Enabled)
            {
                commCheckTimer.Start();
            }
            // Setting SurveyEnd here also makes later ticks return early if the timer is started
            // again.
            iflowDevice.DataAnalyzer.State = DeviceState.SurveyEnd;
            FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.Stop;
            FCollector.DataStruct.iFlowAcquireStatue.ADCPStatus = false;
            FCollector.DataStruct.iFlowAcquireStatue.OriDataStatus = false;
            ScreenShotHelper.StopRecording();
            srrTimer.Stop();
            StatusTip.MessageTipShow(DevCommStrings.deviceStatusTip);
            IsReStop = false;
            GetSatSTimes = 0;
            ResetStopStatus();
            // Invoke needs a window handle; before the handle exists or after it is gone, the stop
            // request is skipped.
            if (IsHandleCreated)
            {
                Invoke(new EventHandler(OnStopSendRequested));
            }
        }
        /// <summary>
        /// 测试模式
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            // In test mode, the timeout clears the start flag and returns the device to Idle. This
            // assumes iflowDevice and its analyzer already exist.
            StartFlag = false;
            timer2.Enabled = false;
            StatusTip.MessageTipShow(DevCommStrings.deviceStatusTip);
            iflowDevice.DataAnalyzer.State = DeviceState.Idle;
        }


        #endregion

        #region 菜单状态结束

        /// <summary>
        /// 项目保存
        /// </summary>
        private void tsmSaveProject_Click(object sender, EventArgs e)
        {
            if (surveyManager == null)
            {
                StatusTip.MessageTipShow(DevCommStrings.noSurveyLine);
                return;
            }

            // A project without a path goes through the Save As dialog.
            if (string.IsNullOrEmpty(FCollector.DataStruct.IFlowSys.CurProjectPath))
            {
                SaveProjectInfoByCustomPath();
                return;
            }
            // Answering anything but Yes also falls back to the Save As dialog.
            if (MessageBox.Show(DevCommStrings.saveToCurrentPath, DevCommStrings.tip, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                SaveProjectInfoByCustomPath();
                return;
            }
            string curProjectPath = FCollector.DataStruct.IFlowSys.CurProjectPath;
            FCollector.DataStruct.IFlowSys.IFowTask.SaveParam(curProjectPath);

            // Backup data is saved per line next to the project file, after the project info, so
            // each line's parameters, offsets and file name are kept with it.
            foreach (FSurveyLine line in surveyManager.Lines)
            {
                FCollector.DataStruct.IFlowSys.IFowTask.SaveLineParam1(curProjectPath, line.BackPara, line.FileName, line.BackGPSOffset, line.BackEA, line.lineId);
            }
        }

        /// <summary>
        /// 项目另存到用户选择的路径
        /// </summary>
#if REPEAT_OF_FULLER_COPY // SaveProjectInfoByCustomPath: the fuller copy in 045 MainForm.ProjectSaveAndDataCut.cs is built
        private void SaveProjectInfoByCustomPath()
        {
            string curProjectName = "";
            // The dialog opens in the parent folder of the current project path, when there is one.
            string initialDirectory = string.IsNullOrEmpty(FCollector.DataStruct.IFlowSys.CurProjectPath) ? "" : new DirectoryInfo(FCollector.DataStruct.IFlowSys.CurProjectPath).Parent.FullName;
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = DevCommStrings.saveProjectTitle;
            saveFileDialog.Filter = "Project File(*.*)|*.*";
            saveFileDialog.FileName = "";
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.InitialDirectory = initialDirectory;
            // Cancelling the dialog saves nothing and shows no message.
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            curProjectName = saveFileDialog.FileName;
            FCollector.DataStruct.IFlowSys.IFowTask.SaveParam(curProjectName);

            foreach (FSurveyLine line in (FSurveyLine[])surveyManager.GetAllLines())
            {
                FCollector.DataStruct.IFlowSys.IFowTask.SaveLineParam1(curProjectName, line.BackPara, line.FileName, line.BackGPSOffset, line.BackEA, line.lineId);
            }
            StatusTip.MessageTipShow(DevCommStrings.saveSuccess);
        }
#endif
        /// <summary>
        /// 设备序列码
        /// </summary>
        private void tsmiDeviceSerialNum_Click(object sender, EventArgs e)
        {
            // Serial-number editing is refused while the task is starting or surveying, so device
            // settings are not changed mid-acquisition.
            if (FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Start || FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Survey)
            {
                StatusTip.MessageTipShow(DevCommStrings.damageSucc);
                return;
            }
            DeviceSerialNumber deviceSerialNumberForm = new DeviceSerialNumber(iflowDevice);
            deviceSerialNumberForm.Owner = this;
            deviceSerialNumberForm.StartPosition = FormStartPosition.CenterScreen;
            deviceSerialNumberForm.ShowDialog();
        }
        /// <summary>
        /// 磁盘管理
        /// </summary>
        private void tsmiDiskManage_Click(object sender, EventArgs e)
        {
            // The disk dialog is blocked during Start or Survey for the same reason as the
            // serial-number dialog.
            if (FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Start || FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Survey)
            {
                StatusTip.MessageTipShow(DevCommStrings.damageSucc);
                return;
            }
            DiskManage diskManage = new DiskManage(iflowDevice, false);
            diskManage.Owner = this;
            diskManage.ShowDialog();
        }
        #endregion
    }
}
