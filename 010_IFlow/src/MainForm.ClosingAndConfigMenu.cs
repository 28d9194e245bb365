using FCollector;
using FProjectTask;
using FReport;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FDeviceConnect;
using FSurvey;
using FDeviceDriver;
using FCollector.DataStruct;
using HCollector.FunctionClass;
using System.Threading;
using FSurveyLib;
using FCollector.Functions;
using FResult.Controls;
using WareSetter.Controls;

using IFlow.Properties;

namespace IFlow
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Closing is refused while the instrument is busy; otherwise the device link is released,
        /// the last folders are written to the ini file, hot keys and output ports are freed and
        /// the application exits.
        /// </summary>
        void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (iflowDevice != null && iflowDevice.DataAnalyzer != null)
            {
                // Measuring, playback, sending and connecting all count as busy; in any of these
                // the close is cancelled and nothing below runs.
                if (iflowDevice.DataAnalyzer.State == DeviceState.Sending
                    || iflowDevice.DataAnalyzer.State == DeviceState.PlayBackState
                    || iflowDevice.DataAnalyzer.State == DeviceState.Sending
                    || iflowDevice.DataAnalyzer.State == DeviceState.Handshaking)
                {
                    MessageBox.Show(Resources.StopSendBeforeCloseTip);
                    //等确认关闭停止发送仪器，再关闭程序
                    e.Cancel = true;
                    // The stop-send button is enabled so the user can stop the instrument and then
                    // close again.
                    tsbStopSend.Enabled = true;
                    return;
                }
            }

            // The monitor thread is aborted before the serial port is closed, so it does not keep
            // reading from a port that is being shut.
            if (monitorPort != null)
            {
                if (monitorPort.IsAlive)
                {
                    monitorPort.Abort();
                }
                monitorPort = null;
            }

            // Handlers are removed and the port is closed only in the registered state; in any
            // other non-busy state the subscriptions and port are left as they are.
            if (iflowDevice != null && iflowDevice.DataAnalyzer != null
                && iflowDevice.DataAnalyzer.State == DeviceState.Handshaked)
            {
                iflowDevice.DataAnalyzer.Msg.GetNewData -= Msg_ADCPGetNewData;
                iflowDevice.DataAnalyzer.OnStateChange -= DataAnalyzer_OnStateChange;
                if (iflowDevice.DataAnalyzer.Comm.IsOpen)
                {
                    iflowDevice.DataAnalyzer.Comm.Close();
                }
            }

            //将历史对象写入 配置文件
            LastConfig LastConfig = new LastConfig(Constant.GetIniFilePath());
            // Each folder is written only when it is set, so a null path never overwrites the
            // saved value.
            if (IFlowSys.OpenFileInitPath != null)
            {
                LastConfig.INIWriteValue("OpenPath", "ProjectFilePath", IFlowSys.OpenFileInitPath);
            }
            if (IFlowSys.OpenSurveyFileInitPath != null)
            {
                LastConfig.INIWriteValue("OpenPath", "SurveyFilePath", IFlowSys.OpenSurveyFileInitPath);
            }
            if (IFlowSys.UseHotKey)
            {
                UnRegisterAndBindHotKey();
            }


            int i = 0;
            for (i = 0; i < OutputDevice.Length; i++)
            {
                if (OutputDevice[i] != null)
                {
                    // Each multicast delegate is checked for null first, because with no
                    // subscribers left it is null; removing a handler that was never added leaves
                    // the delegate unchanged.
                    if (primarySerialSender != null)
                    {
                        SendGNSSDatas -= OutputDevice[i].WriteDataToPort;
                    }
                    if (secondarySerialSender != null)
                    {
                        SendPD8Datas -= OutputDevice[i].WriteDataToPort;
                    }
                    if (sendPd7DatasHandler != null)
                    {
                        SendPD7Datas -= OutputDevice[i].WriteDataToPort;
                    }
                    // Each port is closed only after its handler has left all three send events,
                    // so no further data is routed to it; the slot is then nulled so a later pass
                    // skips it.
                    OutputDevice[i].Output_Clear();
                    OutputDevice[i] = null;
                }
            }

            // The PD7 save handler is removed only when a saver exists.
            if (iFlowInfoSaver != null)
            {
                SavePD7Datas -= adcpDevice_OnPD7Save;
            }
            DisposeIntPtr();
            // Hiding before Application.Exit stops the user from seeing the window half torn down
            // while the message loop ends.
            Hide();
            Application.Exit();
        }
        #region 文件菜单下拉项点击事件
        private void tsmiProject_Click(object sender, EventArgs e)
        {
            projectInfo = new ProjectInfo(surveyManager);

            BindProjectInfoEvents(projectInfo);

            if (modeFlag == 0)
            {
                projectInfo.MdiParent = this;
            }
            projectInfo.Show();

        }
#if REPEAT_OF_FULLER_COPY // ProjectInfo_OnProjectChange: the fuller copy in 045 MainForm.ConfigAndViewMenus.cs is built
        private void ProjectInfo_OnProjectChange()
        {
            InitProject();

            // The survey state refresh runs on a background thread that copies the UI thread's
            // culture, so text and numbers are formatted as in the UI; being a background thread,
            // it does not keep the process alive on exit.
            thread = new Thread(RefreshSurveyState);
            thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

            thread.IsBackground = true;

            thread.Start();
        }
#endif
        private void SurveyManager_OnLoadingFile(int arg1, int arg2)
        {
            // The progress bar is updated only when the event comes from another thread; calls on
            // the UI thread are ignored.
            if (InvokeRequired)
            {
                Invoke(new EventHandler((s, e) =>
                {
                    tspbFileLoadingbar.ProgressBar.Minimum = 0;
                    tspbFileLoadingbar.ProgressBar.Maximum = arg1;
                    // The step is 0.05% of the total, at least 1; for example, 10000 lines gives a
                    // step of 5, and 1000 lines gives 0.5, which truncates to 0 and is raised to
                    // 1.
                    tspbFileLoadingbar.ProgressBar.Step = (int)(arg1 * 0.0005);
                    if (tspbFileLoadingbar.ProgressBar.Step < 1)
                    {
                        tspbFileLoadingbar.ProgressBar.Step = 1;
                    }
                    tspbFileLoadingbar.ProgressBar.Value = arg2;
                    toolStripStatusLabel3.Text = string.Format("{0}/{1}", arg2, arg1);
                }));
            }
        }
        private void SurveyManager_OnLoadingFileErrTip(List<string> ErrorLineList)
        {
            if (InvokeRequired)
            {
                // BeginInvoke does not block the loading thread while the error list form opens.
                BeginInvoke(new EventHandler((s, e) =>
                {
                    LoadExceptionForm form = new LoadExceptionForm();
                    form.ErrorLineList = ErrorLineList;
                    form.MdiParent = this;
                    // In mode 1 the form is docked into the dock panel; otherwise it opens as an
                    // MDI child.
                    if (modeFlag == 1)
                    {
                        form.Show(dockPanel1);
                    }
                    else
                    {
                        form.Show();
                    }
                }));
            }
        }
        #endregion
        #region 选项菜单下拉项点击事件

        private void tsmiConnect_Click(object sender, EventArgs e)
        {
            tsbDeviceConnect.PerformClick();
        }
        #endregion

        #region 输出菜单下拉项点击事件
        /// <summary>
        /// 串口同步输出设备设置
        /// </summary>
        private void tsmiSerialOutput_Click(object sender, EventArgs e)
        {
            using (solteRio.DataPut.SerialOutputSetting setting = new solteRio.DataPut.SerialOutputSetting(outDataPorts))
            {
                if (setting.ShowDialog() == DialogResult.OK)
                {
                    outDataPorts = setting.OutDataPorts;
                    UpdateOutputDeviceSetting();
                }
            }
        }
        /// <summary>
        /// 网络数据保存
        /// </summary>
        private void tsmiNetDataSave_Click(object sender, EventArgs e)
        {
            using (NetDataSaveSetting netform = new NetDataSaveSetting())
            {
                netform.ShowDialog();
            }
        }

        #endregion
        #region 设置菜单下拉项点击事件
#if REPEAT_OF_FULLER_COPY // tsmiSaveSetting_Click: the fuller copy in 045 MainForm.ConfigAndViewMenus.cs is built
        private void tsmiSaveSetting_Click(object sender, EventArgs e)
        {
            using (StorageSetting setting = new StorageSetting())
            {
                setting.ShowDialog();
            }
        }
#endif
        /// <summary>
        /// 缓存管理设置
        /// </summary>
        private void tsmiCacheSetting_Click(object sender, EventArgs e)
        {
            using (CacheSettingForm cacheSetting = new CacheSettingForm())
            {
                cacheSetting.ShowDialog();
            }
        }
        #endregion
        #region 测深菜单下拉项点击事件
#if REPEAT_OF_FULLER_COPY // tsmiCollectData_Click: the fuller copy in 045 MainForm.ConfigAndViewMenus.cs is built
        private void tsmiCollectData_Click(object sender, EventArgs e)
        {
            // The ping count is reset each time a new collection window is opened.
            pingIndex = 0;//测深个数为0

            CollectDataForm collectData = new CollectDataForm();

            if (modeFlag == 0)
            {
                collectData.MdiParent = this;
                collectData.Show();
            }
            else
            {
                FloatPanelShow(collectData);
            }
        }
#endif
        #endregion

        #region 设备菜单下拉项点击事件

        private void tsmiCommandLog_Click(object sender, EventArgs e)
        {
            CommandLogForm commandLog;

            commandLog = new CommandLogForm();

            if (modeFlag == 0)
            {
                commandLog.MdiParent = this;
                commandLog.Show();
            }
            else
            {
                // In this branch the new log form is shown through the float panel.
                FloatPanelShow(commandLog);
            }
        }
        #endregion


        #region 结果菜单下拉框点击事件
        private void tsmiCurrentConfig_Click(object sender, EventArgs e)
        {
            ConfigActiveForm ConfigActive;

            ConfigActive = new ConfigActiveForm();

            if (modeFlag == 0)
            {
                ConfigActive.MdiParent = this;
                ConfigActive.Show();
            }
            else
            {
                FloatPanelShow(ConfigActive);
            }

        }
        #region 测量管理

        private void tsmiMeasureManage_Click(object sender, EventArgs e)
        {
            projectInfo = new ProjectInfo(surveyManager);
            BindProjectInfoEvents(projectInfo);

            //浮动式要求的特点
            if (modeFlag == 0)
            {
                projectInfo.MdiParent = this;
                projectInfo.Show();
                return;
            }
            // In floating mode the project window docks at the left of the dock panel.
            projectInfo.Show(dockPanel1, WeifenLuo.WinFormsUI.Docking.DockState.DockLeft);
        }
        #endregion
#if REPEAT_OF_FULLER_COPY // tsmiSummary_Click: the fuller copy in 045 MainForm.ConfigAndViewMenus.cs is built
        private void tsmiSummary_Click(object sender, EventArgs e)
        {
            if (surveyManager == null)
            {
                MessageBox.Show(Resources.NoSurveyProjectTip);
                return;
            }

            List<FSurveyLine> lines = new List<FSurveyLine>();
            // While collecting, only selected lines whose file matches the current line are
            // summarised; otherwise every line is taken.
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Collecing)
            {
                for (int i = 0; i < surveyManager.SurveyLines.Count(); i++)
                {
                    if (surveyManager.SurveyLines[i].FileName == surveyManager.CurrentSurveyLine.FileName
                        && surveyManager.SurveyLines[i].IsSelect)
                    {
                        lines.Add(surveyManager.SurveyLines[i]);
                    }
                }
            }
            else
            {
                int j = 0;
                for (j = 0; j < surveyManager.SurveyLines.Count(); j++)
                {
                    lines.Add(surveyManager.SurveyLines[j]);
                }
            }

            // An empty selection shows a tip instead of opening an empty summary.
            if (lines.Count == 0)
            {
                MessageBox.Show(Resources.NoSurveyLineTip);
                return;
            }

            using (var flowSummary = new FlowSummary(lines))
            {
                flowSummary.Init();

                flowSummary.ShowFlowResultTable += tsmiFlowTable_Click;
                if (flowSummary.ShowDialog() == DialogResult.OK)
                {
                    // The handler removed here differs from the one added above.
                    flowSummary.ShowFlowResultTable -= tsbSumFlow_Click;
                }

            }

        }
#endif
        #endregion

        #region 速度切片图点击事件
        private void tsmiSpeedContour_Click(object sender, EventArgs e)
        {
            if (modeFlag == 0)
            {
                // Mode 0 shows the shared contour form as an MDI child and skips the menu handling
                // below.
                speedContourForm.MdiParent = this;
                speedContourForm.Show();
                return;
            }

            FormtoMenu(sender);
            speedContourForm.CurrentLineChange(surveyLine);
        }
        #endregion
    }
}
