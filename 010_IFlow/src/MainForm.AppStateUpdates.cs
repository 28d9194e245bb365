using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceConnect;
using FDeviceDriver;
using FProjectTask;
using FSurvey;
using FSurvey.Controls;
using FSurveyLib;
using IFlow.Properties;

namespace IFlow
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 更新输出端口配置
        /// </summary>
#if REPEAT_OF_FULLER_COPY // UpdateOutputDeviceSetting: the fuller copy in 045 MainForm.OutputAndMenuState.cs is built
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateOutputDeviceSetting()
        {
            // The loop runs over outDataPorts but also indexes OutputDevice, so OutputDevice must
            // be at least as long as outDataPorts.
            for (int i = 0; i < outDataPorts.Length; i++)
            {
                if (outDataPorts[i].status)
                {
                    if (OutputDevice[i] != null)
                    {
                        // Handlers are detached before the port is closed so no send event writes
                        // to a port that is being shut; removing a handler that was never added
                        // has no effect.
                        SendGNSSDatas -= OutputDevice[i].WriteDataToPort;
                        SendPD8Datas -= OutputDevice[i].WriteDataToPort;
                        SendPD7Datas -= OutputDevice[i].WriteDataToPort;

                        OutputDevice[i].CloseSerialPort();
                        OutputDevice[i] = null;
                    }

                    // A fresh output is always built for an enabled port, even if its settings did
                    // not change, so every call reopens the port.
                    OutputDevice[i] = new SerialOutput();

                    OpenOrReopenSerialPort_ForOutput(ref OutputDevice[i], outDataPorts[i].outPort.BaudRate, outDataPorts[i].outPort.PortName);

                    // Each data kind is attached only when its flag is set, so one port can
                    // receive any mix of GNSS, PD7 and PD8 data; the indexer expects all three
                    // keys to be present.
                    if (outDataPorts[i].outData["GNSS"])
                        SendGNSSDatas += OutputDevice[i].WriteDataToPort;

                    if (outDataPorts[i].outData["PD7"])
                        SendPD7Datas += OutputDevice[i].WriteDataToPort;

                    if (outDataPorts[i].outData["PD8"])
                        SendPD8Datas += OutputDevice[i].WriteDataToPort;
                }
                else
                {
                    if (OutputDevice[i] != null)
                    {
                        // Here the port is closed before the handlers are detached, the reverse of
                        // the enabled branch; a send raised in between reaches a closed port.
                        OutputDevice[i].CloseSerialPort();

                        SendGNSSDatas -= OutputDevice[i].WriteDataToPort;
                        SendPD7Datas -= OutputDevice[i].WriteDataToPort;
                        SendPD8Datas -= OutputDevice[i].WriteDataToPort;

                        OutputDevice[i] = null;
                    }
                }
            }
        }
#endif

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenLogFile()
        {
            // 打开日志文件
            ShowLogFile();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartDeveloperModeDetection()
        {
            BeginDetectDeveloperMode();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeAppInfo()
        {
            try
            {

                ///编译时间开始
                DateTime dt = System.IO.File.GetLastWriteTimeUtc(Assembly.GetAssembly(this.GetType()).Location);
                ///获取结果
                IFlowSys.SoftwareCompileTime = dt.ToString("yyyy-M-d");
                ///编译时间结束

                IFlowSys.IFowTask.OnSurveyStatusChange += IFowTask_OnSurveyStatusChange;
                IFlowSys.IFowTask.OnCurReferChange += IFowTask_OnReferTypeChange;
                InitIntPtr();
                IFlowSys.SendCurRunnningErrInfo += OnRecordRunningErrInfo;

                if (IFlowSys.UseHotKey)
                    RegisterAndBindHotKey();
                GetLastPathsInfo();
                GetCacheSetting();

                string title = "QUADATIA IFlow（ RiverSurveyor）";
                string versionName = ": v" + IFlowSys.SoftwareVersion;

                string auther = "© QUADATIA";
                string asKeyDes = "使用快捷键 Ctrl+Shift+R 进行开发者模式切换";
                string asPrevilidgeMaxitumDeiption = "使用权限最高者可设置默认开发者模式, 如果最高权限密码未设置, 程序默认只能启动用户模式";
                // The success text is added after the key description, while the conflict text
                // tells the user to change the hot key in settings.
                string hotKeyDescription = IFlowSys.IsHotKeyRegisterSuccess ? " (热键正常)" : "热键冲突，请在设置里面修改热键";


                RecordSoftWareToSystemForm(title, versionName, auther, asKeyDes + hotKeyDescription, IFlowSys.DSPSoftVersion, asPrevilidgeMaxitumDeiption, Has_Read_Approved);
            }
            catch (Exception ex)
            {
                // Any failure while setting up app info is logged instead of stopping start-up, so
                // later steps in this block are skipped.
                OnRecordRunningErrInfo("Record_about_software_" + GetType().Name, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetDeveloperMode(bool isDeveloperMode)
        {
            // Invoke on a disposed form throws, so a late call after closing is ignored.
            if (this.IsDisposed)
                return;

            // Controls may only be touched on the UI thread, so calls from other threads are
            // marshalled through Invoke, which waits for the change to finish.
            if (this.InvokeRequired == false)
            {
                ApplyDeveloperMode(isDeveloperMode);
            }
            else
            {
                this.Invoke(new Action(() => ApplyDeveloperMode(isDeveloperMode)));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshSurveyState()
        {
            //设置项目已经被修改

            IFlowSys.ChangeProject = true;

            // The loading handlers are attached only for this reload and removed right after, so
            // other loads do not report through them and repeated calls do not stack duplicates.
            surveyManager.OnLoadingFile += SurveyManager_OnLoadingFile;
            surveyManager.OnLoadingFileErr += SurveyManager_OnLoadingFileErrTip;

            // ChangeProject stays true only while the line data loads; if loading throws, the flag
            // stays true and the handlers stay attached.
            surveyManager.LoadSurveyLineData(false);

            IFlowSys.ChangeProject = false;

            surveyManager.OnLoadingFile -= SurveyManager_OnLoadingFile;
            surveyManager.OnLoadingFileErr -= SurveyManager_OnLoadingFileErrTip;

            // With no lines there is nothing to check or replay.
            if (surveyManager.Lines.Length == 0)
                return;

            // The error check and replay window run only after the survey has ended, not while
            // data is still being collected.
            if (IFlowSys.IFowTask.SurveyStatus != SurveyStatusType.EN_SURVEY_ENDED)
                return;

            //统计错误数据比例过高的测线
            int errorLineCount = 0;
            FSurveyLine[] lines = surveyManager.Lines;
            for (int i = 0; i < lines.Length; i++)
            {
                FSurveyLine line = lines[i];
                // A line with no flow records divides by zero in float, giving NaN (0/0) or
                // Infinity; NaN fails the check and is not counted, Infinity is counted. Example:
                // 30 error pings out of 100 records gives 0.3, above the 0.2 limit, so the line is
                // counted.
                if (line.ErrorPinNum / (float)line.OriFlowRecordList.Count > 0.2)
                    errorLineCount++;
            }

            if (errorLineCount > 0)
                MessageBox.Show("部分测线错误数据比例超过20%，请检查数据");

            // The replay window is opened only after the warning box has been dismissed, since
            // MessageBox.Show blocks.
            ShowOrClosePalyForm(surveyManager.CurrentLine, true);
        }

        /// <summary>
        /// PD数据回顾
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPdDataClick(object sender, EventArgs e)
        {
            //窗口处于折叠模式，取消折叠状态
            if (pdDataForm.IsHidden)
            {
                // A hidden dock window must be shown again before Activate can bring it forward.
                pdDataForm.Show();
            }
            pdDataForm.Activate();
            tsmiPDData.Checked = true;
        }

        /// <summary>
        /// 界面-测验数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateCollectStatus()
        {
            this.tssCollectState.Text = ((CollectState)IFlowSys.IFowTask.SurveyStatus).GetDescription();
            // Red marks any state other than ended, so an active survey stands out in the status
            // bar.
            this.tssCollectState.ForeColor = IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.EN_SURVEY_ENDED ? Color.Black : Color.Red;
        }

        /// <summary>
        /// 导入流程文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPlayClick(object sender, EventArgs e)
        {
            tsbPlay.PerformClick();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnStopSendRequested(object sender, EventArgs e)
        {
            this.tsbStopSend.Enabled = false;
            this.tssEquipmentState.Text = ((CollectState)IFlowSys.IFowTask.SurveyStatus).GetDescription();
        }

        /// <summary>
        /// 关闭子窗口并刷新图表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseAllSubForms()
        {
            try
            {
                try
                {
                    if (iflowDevice?.DataAnalyzer?.Msg != null)
                    {
                        // Removing before adding keeps exactly one subscription, however often
                        // this method runs.
                        iflowDevice.DataAnalyzer.Msg.GetNewData -= Msg_ADCPGetNewData;
                        iflowDevice.DataAnalyzer.Msg.GetNewData += Msg_ADCPGetNewData;
                    }
                }
                catch
                {
                }

                if (speedContourForm != null && !speedContourForm.IsDisposed)
                {
                    try
                    {
                        // Each window is guarded on its own so one failure does not stop the
                        // others from being handled.
                        speedContourForm.CurrentLineChange(surveyLine);
                    }
                    catch
                    {
                        // A chart that fails to refresh is torn down rather than left showing
                        // stale data.
                        speedContourForm.Dispose();
                        speedContourForm.Close();
                    }
                }
                if (timeSeriesesForm != null && !timeSeriesesForm.IsDisposed)
                {
                    try
                    {
                        timeSeriesesForm.CurrentLineChange(surveyManager.CurrentLine);
                    }
                    catch
                    {
                        timeSeriesesForm.Dispose();
                        timeSeriesesForm.Close();
                    }
                }

                if (stickShipForm != null && !stickShipForm.IsDisposed)
                {
                    try
                    {
                        stickShipForm.Close();
                    }
                    catch
                    {

                    }
                }

                if (profileForm != null && !profileForm.IsDisposed)
                {
                    try
                    {
                        profileForm.Close();
                    }
                    catch
                    {

                    }
                }
                if (originalData != null && !originalData.IsDisposed)
                {
                    try
                    {
                        originalData.Dispose();
                        originalData.Close();
                    }
                    catch
                    {

                    }
                }

                try
                {
                    // The dock panel is re-enabled and redrawn last, after the sub-windows are
                    // refreshed or closed.
                    if (dockPanel1 != null) dockPanel1.Enabled = true;
                    if (dockPanel1 != null) dockPanel1.Invalidate();
                }
                catch
                {

                }
            }
            catch (Exception ex)
            {
                IFlowSys.SendCurRunnningErrInfo?.Invoke(nameof(CloseAllSubForms), ex);
            }
        }

        /// <summary>
        /// 设备连接后更新记录按钮状态
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateRecordButtons()
        {
            tsbRecord.Enabled = true;
            tsmiRecord.Enabled = true;

            // The record buttons are enabled before the project is reopened, so the project step
            // runs with recording already available.
            TryReopenNewProjectAfterDeviceConnect();
        }

        /// <summary>
        /// 状态显示初始化
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateToolStripState()
        {
            //设备
            tsmiConnect.Enabled = true;
            tsbDeviceConnect.Enabled = true;
            tsbQuickConnect.Enabled = true;

            //记录
            tsbRecord.Enabled = false;
            tsmiRecord.Enabled = false;
            tsbStopSend.Enabled = false;
            tsmiStopSend.Enabled = false;

            //项目
            projectInfo.newProject.Enabled = true;
            tsmiNewProject.Enabled = true;
            tsmiOpenProject.Enabled = true;
            tsmiCloseProjet.Enabled = true;
            tsmSaveProject.Enabled = true;

            //播放
            tsmiOpenLineData.Enabled = true;

            tsbRecord.Image = Resources.Open_ZH_6_1;
            tsbRecord.Text = "设备未连接";
            tsmiRecord.Image = Resources.Open_ZH_6_1;
            tsmiRecord.Text = "设备未连接";

            tsmiPrintPreview.Enabled = true;

            // The device status flags are reset with the toolbar so the shown state matches a
            // disconnected device.
            FCollector.DataStruct.iFlowAcquireStatue.ADCPStatus = false;
            FCollector.DataStruct.iFlowAcquireStatue.HeadingStatus = false;
            FCollector.DataStruct.iFlowAcquireStatue.GPSStatus = false;
        }

        /// <summary>
        /// 新建项目
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnableNewProject()
        {
            projectInfo.newProject.PerformClick();
        }

        /// <summary>
        /// 加载热键和单位设置
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadAppSettings()
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            GettingHotKeySetInfos();
            GettingUnitSetInfos();
            stopwatch.Stop();
            Debug.WriteLine("加载设置耗时: " + stopwatch.ElapsedMilliseconds.ToString() + " ms");
        }
    }
}
