/*
 * Handles the form's actions for stopping the device's sending and recording verticals.
 * tsbStopSend_Click closes edge setting by building and saving an edge vertical. tsbVertical_Click
 * locks the project and connect controls, takes parameter snapshots and saves a new vertical after
 * a one-second wait. Both check the shared IFlowSys.IFowTask.SurveyStatus, which moves through 静止
 * and 正在处理 and is then set to 空闲 or 手动采集 by ResetStopStatus. NoSending, IsReStop, GetSatSTimes and
 * StopSendTimer carry state from tsbVertical_Click into StopSendTimer_Tick, which returns the
 * analyzer from Stop to Connected and stops the timer. Menu items forward to toolbar buttons, and
 * the language handlers switch the UI culture and store the choice.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;
using FVerticalVelocity;
using FDeviceDriver;
using FSurveyLib;
using FVerticalVelocity.DataStruct;
using FVerticalVelocity.FunctionClass;
using HCollector.FunctionClass;

namespace IFlow

{
    public partial class FixedPointOfVerticalForm : Form

    {
        /// <summary>
        /// Acts only while the status is 静止. During 正在测时深 the user is told to wait, and any other
        /// status returns silently. isSettingEdge is set while the EdgeSet dialog is open, so
        /// tsbVertical_Click refuses to start meanwhile; a result other than OK returns before the
        /// line is touched.
        /// </summary>
        private void tsbStopSend_Click(object sender, EventArgs e)
        {
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.正在测时深)
            {
                MessageBox.Show(HCollector.ConfigFile.Resource.GetString("ADCPProcessInWAIT"));
                return;
            }
            if (IFlowSys.IFowTask.SurveyStatus != SurveyStatusType.静止)
            {
                return;
            }
            isSettingEdge = true;
            if (new ParamManager.EdgeSet(this.surveyLine).ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Both snapshots are taken only after EdgeSet returned OK, from the task's current
            // ParaSet.
            surveyLine.CurParaSet = (ParaSet)IFlowSys.IFowTask.ParaSet.Clone();
            surveyLine.BackPara = (ParaSet)IFlowSys.IFowTask.ParaSet.Clone();
            // Index 0 holds the left-bank level and index 1 the right-bank level; the start level
            // is the start bank's, as is the edge vertical's level below picked by Leftstart.
            surveyLine.StartWaterLevel = IFlowSys.curWaterLevel[IFlowSys.IFowTask.ParaSet.Leftstart == 1 ? 0 : 1];
            surveyLine.EndWaterLevel = IFlowSys.curWaterLevel[IFlowSys.IFowTask.ParaSet.Leftstart == 1 ? 1 : 0];
            // Once the edge is set, recording and vertical info open up, while stop-send and
            // vertical are disabled.
            tsbRecord.Enabled = true;
            tsmiRecord.Enabled = true;
            tsbStopSend.Enabled = false;
            tsmiStopSend.Enabled = false;
            tsbVertical.Enabled = false;
            tsmiVertical.Enabled = false;
            tsbVerticalInfo.Enabled = true;
            tsbQuickConnect.Enabled = true;
            isSettingEdge = false;
            // The task offset and EA angle are saved with the line; the edge vertical is written separately below.
            IFlowSys.IFowTask.SaveLineParam(IFlowSys.CurProjectPath, IFlowSys.IFowTask.ParaSet,
                 surveyLine.FileName, IFlowSys.IFowTask.Offset, IFlowSys.IFowTask.EAAngle);
            // The status stays 正在处理 while the edge vertical is built and saved; ResetStopStatus
            // below moves it on to 空闲 or 手动采集.
            IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.正在处理;
            var vd = new VerticalData(true);
            // Leftstart 1 picks index 1, otherwise index 0, so the edge vertical takes the level
            // opposite StartWaterLevel, the same one as EndWaterLevel.
            if (IFlowSys.IFowTask.ParaSet.Leftstart == 1)
            {
                vd.Level = IFlowSys.curWaterLevel[1];
            }
            else
            {
                vd.Level = IFlowSys.curWaterLevel[0];
            }
            vd.IP = IFlowSys.IFowTask.ParaSet.Dist[1];
            // Numbered one past the current count, and after Add, CurVerNum matches it. With 5
            // verticals listed, the edge vertical becomes number 6 and CurVerNum is 6.
            vd.VerticalNum = surveyLine.VerticalDataList.Count() + 1;
            vd.Coff = IFlowSys.VerticalAlpha[1];
            vd.Dadcp = IFlowSys.IFowTask.ParaSet.Dadcp;
            // Depth and EdgeDepth both take the same EdgeDepth[1] entry.
            vd.EdgeDepth = IFlowSys.EdgeDepth[1];
            vd.Depth = IFlowSys.EdgeDepth[1];
            surveyLine.VerticalDataList.Add(vd);
            surveyLine.CurVerNum = surveyLine.VerticalDataList.Count();
            IFlowSys.IFowTask.SaveVertical(IFlowSys.CurProjectPath, IFlowSys.IFowTask.ParaSet,
                surveyLine.FileName, vd);
            ResetStopStatus();
            PlayBackButtonIsable(true);
        }

        private void tsmiResult_Click(object sender, EventArgs e)
        {
            // Results need an open project manager and at least one vertical; each missing
            // condition has its own message key.
            if (surveyManager != null)
            {
                if (surveyLine.VerticalDataList.Count() > 0)
                {
                    FVerticalResult result = new FVerticalResult();
                    result.CalculateResult(surveyLine);
                }
                else
                {
                    MessageBox.Show(HCollector.ConfigFile.Resource.GetString("CollectData"));
                }
            }
            else
            {
                MessageBox.Show(HCollector.ConfigFile.Resource.GetString("NewProject,and,Collect,Output,Analysis"));
            }
        }
        private void tsmiRecord_Click(object sender, EventArgs e)
        {
            // Each menu item clicks its toolbar button, so the checks and logic live in one
            // handler.
            tsbRecord.PerformClick();
        }
        private void tsmiStopSend_Click(object sender, EventArgs e)
        {
            tsbStopSend.PerformClick();
        }
        private void tsmiVertical_Click(object sender, EventArgs e)
        {
            tsbVertical.PerformClick();
        }
        /// <summary>
        /// 重置停止发送相关状态
        /// </summary>
        private void ResetStopStatus()
        {
            if (this.surveyManager != null)
            {
                IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.空闲;
            }
            else
            {
                IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.手动采集;
            }
            tsmiConnect.Enabled = true;
            tsbDeviceConnect.Enabled = true;
            tsbRecord.Enabled = true;
            tsmiRecord.Enabled = true;
            projectInfo.newProject.Enabled = true;
            projectInfo.tsnOpenProject.Enabled = true;
            tsmiNewProject.Enabled = true;
            tsmiOpenProject.Enabled = true;
            tsmiCloseProjet.Enabled = true;
            tsmSaveProject.Enabled = true;
            tsbRecord.Enabled = true;
            tsmiRecord.Enabled = true;
        }
        /// <summary>
        /// 获取垂线信息
        /// </summary>
        private void tsbVerticalInfo_Click(object sender, EventArgs e)
        {
            // Same checks as the result handler; the summary dialog is modal and disposed by the
            // using block.
            if (surveyManager != null)
            {
                if (surveyLine.VerticalDataList.Count() > 0)
                {
                    using (FVerticalSummary verticalInfo = new FVerticalSummary(surveyLine))
                    {
                        verticalInfo.ShowDialog();
                    }
                }
                else
                {
                    MessageBox.Show(HCollector.ConfigFile.Resource.GetString("CollectData"));
                }
            }
            else
            {
                MessageBox.Show(HCollector.ConfigFile.Resource.GetString("NewProject,and,Collect,Output,Analysis"));
            }
        }
        /// <summary>
        /// 获取垂线方法
        /// </summary>
        private async void tsbVertical_Click(object sender, EventArgs e)
        {

            if (NoSending == false)
            {
                if (SystemConfig.CommunicateType == DataArriveType.UDP)
                {
                    if (iflowDevice == null)
                    {
                        // A device is created on Const.UDP_ADCP_PORT only when none exists yet.
                        iflowDevice = new QuadatiaIFlow(Const.UDP_ADCP_PORT);
                    }
                    await Task.Run(() =>
                    {
                        this.iflowDevice.DataAnalyzer.ReturnStopSendingInfo -= DataAnalyzer_ReturnStopSendingInfo;
                    });
                    if (tsbVertical.Text != HCollector.ConfigFile.Resource.GetString("GetVerticalAngle"))
                    {
                        this.IsReStop = true;
                    }
                    else
                    {
                        GetSatSTimes = 0;
                        tsbVerticalInfo.Enabled = false;
                        Verticalyst = false;
                        if (StopSendTimer == null)
                        {
                            StopSendTimer = new System.Windows.Forms.Timer();
                        }
                        StopSendTimer.Tick += new EventHandler(this.StopSendTimer_Tick);
                        StopSendTimer.Interval = 100;
                    }
                }
            }
            try
            {
                // Controls are disabled before the status checks; both early exits below restore
                // them through ResetStopStatus.
                tsmiVertical.Enabled = tsbRecord.Enabled = tsbQuickConnect.Enabled = false;
                tsmiVertical.Text = HCollector.ConfigFile.Resource.GetString("SendStop");
                tsmiCloseProjet.Enabled = false;
                tsbVertical.Text = HCollector.ConfigFile.Resource.GetString("SendStop");
                NoSending = false;
                tsmiNewProject.Enabled = false;
                tsmSaveProject.Enabled = false;
                tsmiRecord.Enabled = false;
                tsmiOpenProject.Enabled = false;
                tsmiConnect.Enabled = false;
                CanClick(tsmSaveProject, false);
                CanClick(tsmiOpenProject, false);
                CanClick(tsbQuickConnect, false);
                CanClick(tsbDeviceConnect, false);
                CanClick(tsmiConnect, false);
                CanClick(projectInfo.tsnOpenProject, false);
                CanClick(projectInfo.newProject, false);
                CanClick(tsmiNewProject, false);
                CanClick(tsmiCloseProjet, false);
                // Needs status 静止 and no edge dialog open from tsbStopSend_Click.
                if (IFlowSys.IFowTask.SurveyStatus != SurveyStatusType.静止)
                {
                    MessageBox.Show(HCollector.ConfigFile.Resource.GetString("ADCPProcessInRUN"));
                    ResetStopStatus();
                    return;
                }
                if (isSettingEdge)
                {
                    MessageBox.Show(HCollector.ConfigFile.Resource.GetString("Edge,Setting,Info"));

                    ResetStopStatus();
                    return;
                }
                // NoSending true makes the next click skip the UDP block; StopSendTimer_Tick
                // clears it again.
                NoSending = true;
                HCollector.FunctionClass.Helper.voice_Helper(HCollector.ConfigFile.Resource.GetString("Collect,Watting"));
                
                // Runs on the thread pool without being awaited, so it may finish after the lines
                // that follow.
                Task.Run(() =>
                {
                    IFlowSys.EALimit = GpsCompassQulity.InitStatus;
                    IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.静止;
                });
                surveyLine.BackPara = (ParaSet)IFlowSys.IFowTask.ParaSet.Clone();
                // Without a device the edge dialog is shown here, and its result is not checked.
                if (this.iflowDevice == null)
                {
                    new ParamManager.EdgeSet(this.surveyLine).ShowDialog();
                }
                FalshProjectData();
                surveyLine.CurParaSet = (ParaSet)IFlowSys.IFowTask.ParaSet.Clone();
                VerticalData vd = new VerticalData(true);
                // LoadEA receives the configured maximum tilt for the device parameters.
                vd.LoadEA(HCollector.HDevice.PreceSettingCollection.IFlow.Para.EAMaxTilt);
                this.tsbStopSend.Enabled = false;
                tsmiStopSend.Enabled = false;
                this.Cursor = System.Windows.Forms.Cursors.AppStarting;

                // Awaiting keeps the UI thread responsive for the one-second pause, and the
                // handler resumes on the UI thread afterwards.
                await Task.Delay(1000) ;
                // The level comes from the bank opposite the start, as for the edge vertical. With
                // Leftstart 0 it is set only when a device exists; otherwise it keeps the value it
                // had after construction.
                if (IFlowSys.IFowTask.ParaSet.Leftstart == 0)
                {
                    if (this.iflowDevice != null)
                    {
                        vd.Level = IFlowSys.curWaterLevel[0];
                    }
                }
                else
                {
                    vd.Level = IFlowSys.curWaterLevel[1];
                }

                // Numbered one past the current list count; this method does not add vd to
                // VerticalDataList.
                vd.VerticalNum = surveyLine.VerticalDataList.Count() + 1;

                vd.Coff = IFlowSys.VerticalAlpha[1];
                var name = IFlowSys.IFowTask.SaveVertical(IFlowSys.CurProjectPath, IFlowSys.IFowTask.ParaSet, surveyLine.FileName, vd);

                Task.Run(() =>
                {

                    vd.IP = IFlowSys.IFowTask.ParaSet.Dist[1];
                    vd.EdgeDepth = IFlowSys.EdgeDepth[1];
                });
            }
            catch (Exception)
            {
                // Any exception in the block shows the wait message and restores the controls
                // through ResetStopStatus.
                MessageBox.Show(HCollector.ConfigFile.Resource.GetString("ADCPProcessInWAIT"));

                ResetStopStatus();
            }
        }
        #region 倒计时获取垂线姿态结果
        /// <summary>
        /// 初始化停止发送计时器，间隔为500ms
        /// </summary>
        private void InitTimer()
        {
            // Replaces StopSendTimer with a new timer wired to StopSendTimer_Tick; the timer is
            // not started here.
            StopSendTimer = new System.Windows.Forms.Timer();
            StopSendTimer.Tick += new EventHandler(this.StopSendTimer_Tick);
            StopSendTimer.Interval = 500;
        }
        private  void DataAnalyzer_ReturnStopSendingInfo(bool IsStoped)
        {
            // Raised by the analyzer, possibly off the UI thread. In that case it re-enters itself
            // on the UI thread through Invoke, which blocks the raising thread until that call
            // runs.
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(delegate (object s, EventArgs args)
                {
                    DataAnalyzer_ReturnStopSendingInfo(IsStoped);
                }));
            }
        }
        /// <summary>
        /// Counts ticks in GetSatSTimes. Without IsReStop, only the fourth tick acts: from 0 the
        /// ticks count 1, 2 and 3 and return, and tick 4 proceeds, about 400 ms at a 100 ms
        /// interval. With IsReStop the first tick acts.
        /// </summary>
        private void StopSendTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // After seven counted ticks the handler does nothing further.
                if (GetSatSTimes > 6)
                {
                    return;
                }
                GetSatSTimes++;
                if (this.IsReStop == false && GetSatSTimes != 4)
                {
                    return;
                }
                this.NoSending = false;
                if (iflowDevice != null && iflowDevice.DataAnalyzer != null)
                {
                    // The analyzer state moves from Stop to Connected only when ADCPInfo itself
                    // reports Stop.
                    if (iflowDevice.ADCPInfo != null && iflowDevice.ADCPInfo.Stop)
                    {
                        if (iflowDevice.DataAnalyzer.State == FDeviceDriver.DeviceState.Stop)
                        {
                            iflowDevice.DataAnalyzer.State = DeviceState.Connected;
                        }
                    }
                    this.iflowDevice.DataAnalyzer.ReturnStopSendingInfo -= new System.Action<bool>(this.DataAnalyzer_ReturnStopSendingInfo);
                }
                if (StopSendTimer != null)
                {
                    StopSendTimer.Stop();
                }

            }
            catch(System.Exception ex)
            {
                // Exceptions stay inside the tick. They are passed with a dotted method path to
                // SendCurRunnningErrInfo, if anything is subscribed.
                var nameSpace = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                var clsName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
                var metName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                string errstr = nameSpace + "." + clsName + "." + metName;
                IFlowSys.SendCurRunnningErrInfo?.Invoke(errstr, ex);
            }
        }
        #endregion
    }
    #region 语言

    public partial class FixedPointOfVerticalForm : Form
    {
        private void tsmiChinese_Click(object sender, EventArgs e)
        {
            // Clicking the already checked language does nothing. Switching is refused while the
            // status is 静止 or 正在处理, or 采集中 or 正在走航, with a different message for each pair.
            if (tsmiChinese.Checked)
            {
                return;
            }
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.静止 || IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.正在处理)
            {
                MessageBox.Show(HCollector.ConfigFile.Resource.GetString("ADCPProcessInRUN"));
                return;
            }
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.采集中 || IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.正在走航)
            {
                MessageBox.Show(HCollector.ConfigFile.Resource.GetString("CollectingData"));
                return;
            }
            // CurrentLanguage 0 goes with zh-cn, and this value is what resetForAllLanguage
            // stores.
            IFlowSys.CurrentLanguage = 0;
            LanguageSet("zh-cn");
            tsmiChinese.Checked = true;
            tsmiEnglish.Checked = false;
        }
        private void LanguageSet(string name)
        {
            // The culture is replaced only when the name differs, and only for the current thread;
            // resetForAllLanguage runs every time.
            if (Thread.CurrentThread.CurrentUICulture.Name != name)
            {
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(name);
            }
            resetForAllLanguage();
        }
        /// <summary>
        /// 重新设置其他窗口的 语言
        /// </summary>
        private void resetForAllLanguage()
        {
            resetMainWindows();
            // Writes CurrentLanguage as a string into LastConfig.json under the application base
            // directory, after the main windows are reset.
            new FCollector.Functions.LastConfig(AppDomain.CurrentDomain.BaseDirectory + "AppData/LastConfig.json").WriteStr("CanCanceClickEpBar", "SeriaLanguage", IFlowSys.CurrentLanguage.ToString());
        }
    }
    #endregion
}
