/*
 * Handles the main window's menu commands: switching the interface to English, closing the current
 * project and rebuilding the form, exiting, opening the parameter, cache and data-range dialogs,
 * and launching the updater. Most commands first check the survey status read through
 * GetSurveyStatus, the shared surveyManager and the current surveyLine, and refuse with a message
 * when no project or data is loaded. Closing a project depends on an order of steps: detach every
 * handler, clear and dispose the old controls, rebuild them with InitializeComponent, reset the
 * status to 调查预备, then run MainForm_Load by hand.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;
using iHCollector.Controls;
using solteRio.TestSet;
using solviRio.SystemSet;
using WareSetter.Controls;

namespace iFlow_H
{
    public partial class MainForm : Form
    {
        #region private Methods
        /// <summary>
        /// 解除所有事件绑定
        /// </summary>
        public void DisConnectedAllPlot()
        {
            // Each line builds a new delegate for the same method on this form; delegates with the
            // same target and method are equal, so the removal works. Removing a handler that is
            // not attached does nothing.
            tsmNewProject.Click -= new EventHandler(tsmNewProject_Click);
            tsmOpenProject.Click -= new EventHandler(tsmOpenProject_Click);
            tsmClose.Click -= new EventHandler(tsmClose_Click);
            tsmExist.Click -= new EventHandler(tsmExist_Click);
            tsmiPrintPreview.Click -= new EventHandler(tsmiPrintPreview_Click);
            tsmiPageSet.Click -= new EventHandler(tsmiPageSet_Click);
            tsmConnect.Click -= new EventHandler(tsmConnect_Click);
            tsmiSerialSend.Click -= new EventHandler(tsmiSerialSend_Click);
            tsmSysParam.Click -= new EventHandler(tsmSysParam_Click);
            tsmiAreaCaculate.Click -= new EventHandler(tsmiAreaCaculate_Click);
            tsmiVertical.Click -= new EventHandler(tsmiVertical_Click);
            tsmiCacheSetting.Click -= new EventHandler(tsmiCacheSetting_Click);
            tsmChinese.Click -= new EventHandler(tsmChinese_Click);
            tsmEnglish.Click -= new EventHandler(tsmEnglish_Click);
            tsmiDataCut.Click -= new EventHandler(tsmiDataCut_Click);
            tsmDefault.Click -= new EventHandler(tsmDefault_Click);
            tsmProject.Click -= new EventHandler(tsmProject_Click);
            tsmSpeedImage.Click -= new EventHandler(tsmSpeedImage_Click);
            tsmEcho.Click -= new EventHandler(tsmEcho_Click);
            tsmVelocity.Click -= new EventHandler(tsmVelocity_Click);
            tsmDepth.Click -= new EventHandler(tsmDepth_Click);
            tsmFlow.Click -= new EventHandler(tsmFlow_Click);
            tsmTimeVel.Click -= new EventHandler(tsmTimeVel_Click);
            tsmVector.Click -= new EventHandler(tsmVector_Click);
            tsmiTimeSeries.Click -= new EventHandler(tsmiTimeSeries_Click);
            // These four child items all share tsmiChildTimeSeries_Click, so each needs its own
            // removal.
            tsmiPitchRoll.Click -= new EventHandler(tsmiChildTimeSeries_Click);
            tsmiVel.Click -= new EventHandler(tsmiChildTimeSeries_Click);
            tsmiTemperature.Click -= new EventHandler(tsmiChildTimeSeries_Click);
            tsmiTransducerDraft.Click -= new EventHandler(tsmiChildTimeSeries_Click);
            tsmParameter.Click -= new EventHandler(tsmParameter_Click);
            tsmProfileTable.Click -= new EventHandler(tsmProfileTable_Click);
            tsmEquipMonitor.Click -= new EventHandler(tsmEquipMonitor_Click);
            tsmPD19.Click -= new EventHandler(tsmPD19_Click);
            tsmStart.Click -= new EventHandler(tsmStart_Click);
            tsmStop.Click -= new EventHandler(tsmStop_Click);
            tsmDeviceUpgrade.Click -= new EventHandler(tsmDeviceUpgrade_Click);
            tsmDeviceUpgrade.MouseDown -= new MouseEventHandler(tsmDeviceUpgrade_MouseDown);
            tsmSerialNum.Click -= new EventHandler(tsmSerialNum_Click);
            tsmTimer.Click -= new EventHandler(tsmTimer_Click);
            tsmStorageSetter.Click -= new EventHandler(tsmStorageSetter_Click);
            tsmiFPGA.Click -= new EventHandler(tsmiFPGA_Click);
            tsmASCII.Click -= new EventHandler(tsmASCII_Click);
            tsmFlowReport.Click -= new EventHandler(tsmFlowReport_Click);
            tsmAVG.Click -= new EventHandler(tsmAVG_Click);
            tspSet.Click -= new EventHandler(tspSet_Click);
            tsmUserGuide.Click -= new EventHandler(tsmUserGuide_Click);
            tsmiDeveloperMode.Click -= new EventHandler(tsmiDeveloperMode_Click);
            tsmiUpdateCheck.Click -= new EventHandler(tsmiUpdateCheck_Click);

            // Toolbar buttons, the playback timer and the frequency slider are detached in the
            // same way as the menu items.
            tsConnect.Click -= new EventHandler(tsConnect_Click);
            tsbCreateProject.Click -= new EventHandler(tsbCreateProject_Click);
            tsbStart.Click -= new EventHandler(tsbStart_Click);
            tsbStop.Click -= new EventHandler(tsbStop_Click);
            tsbFirst.Click -= new EventHandler(tsbFirst_Click);
            tsbLast.Click -= new EventHandler(tsbLast_Click);
            tsbPlay.Click -= new EventHandler(tsbPlay_Click);
            tsbNext.Click -= new EventHandler(tsbNext_Click);
            tsbEnd.Click -= new EventHandler(tsbEnd_Click);
            tsbPingNum.Leave -= new EventHandler(tsbPingNum_Leave);
            tsbSearch.Click -= new EventHandler(tsbSeearch_Click);
            timePlay.Tick -= new EventHandler(timePlay_Tick);
            tbFrequency.Scroll -= new EventHandler(tbFrequency_Scroll);

            // These events belong to the form object itself, which survives the rebuild in
            // tsmClose_Click, so detaching them keeps a handler from running twice if it is
            // attached again.
            this.Activated -= new EventHandler(MainForm_Activated);
            this.Deactivate -= new EventHandler(MainForm_Deactivate);
            this.FormClosing -= new FormClosingEventHandler(MainForm_FormClosing);
            this.Load -= new EventHandler(MainForm_Load);
            this.DragDrop -= new DragEventHandler(MainForm_DragDrop);
            this.DragEnter -= new DragEventHandler(MainForm_DragEnter);
        }
        #endregion
        #region 事件
        /// <summary>
        /// 调查状态变化
        /// </summary>
        /// <param name="obj">调查状态</param>
        private void IFowTask_OnSurveyStatusChange(SurveyStatusType obj)
        {
            switch (obj)
            {
                case SurveyStatusType.调查预备:
                    break;
                case SurveyStatusType.调查启动:
                    break;
                case SurveyStatusType.数据交换:
                    break;
                case SurveyStatusType.采集结束:
                    break;
                case SurveyStatusType.调查完成:
                    break;
            }
        }
        #region 语言
        /// <summary>
        /// 切换为英文
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmEnglish_Click(object sender, EventArgs e)
        {
            // Acts only when English is not already checked, so clicking it again has no effect.
            if (!tsmEnglish.Checked)
            {
                // Switching is refused while recording (调查启动, 数据交换) and after collection (采集结束,
                // 调查完成); only 调查预备 or any other status reaches the switch below.
                switch (GetSurveyStatus(IFlowSys.IFowTask))
                {
                    case SurveyStatusType.调查启动:
                    case SurveyStatusType.数据交换:
                        ShowMessage(GetRecordingText());
                        return;
                    case SurveyStatusType.采集结束:
                    case SurveyStatusType.调查完成:
                        ShowMessage(GetPlaybackAutoText());
                        return;
                }
                // Value 1 means English; tsmiUpdateCheck_Click reads the same field and passes
                // "english" to the updater for 1.
                iHCollector.DataStruct.iHFlowSys.CurrentLanguage = 1;
                LanguageSet("en");
                // Both check marks are set by hand, so the two language items stay mutually
                // exclusive.
                tsmEnglish.Checked = true;
                tsmChinese.Checked = false;
                // Runs the status handler again with the unchanged status after the language
                // change.
                IFowTask_OnSurveyStatusChange(GetSurveyStatus(IFlowSys.IFowTask));
            }
        }
        #endregion
        #region //关闭程序
        /// <summary>
        /// 关闭当前工程并重新初始化界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmClose_Click(object sender, EventArgs e)
        {
            // Releases the old project's line manager before the reference is dropped.
            if (surveyManager != null)
            {
                DisposeSurveyLineManager(surveyManager);
            }
            surveyManager = null;
            // Removes every control from the form; the parameter window is closed and disposed
            // separately because it is not among them.
            this.Controls.Clear();
            parameterForm.Close();
            parameterForm.Dispose();
            // Forces a collection and waits for finalizers so that the resources freed above are
            // released before the new controls are built.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // Must run before InitializeComponent so the form-level events do not end up with
            // duplicate handlers.
            DisConnectedAllPlot();//解除事件绑定
            CloseAllContents();
            // Recreates all designer controls, so every menu item and toolbar button from here on
            // is a new instance.
            InitializeComponent();
            // Starts from an empty survey line, which later commands such as
            // tsmiCacheSetting_Click use without a null check.
            surveyLine = new HSurveyLine();
            InitSysParam();//系统参数
            // Resets the status to 调查预备, which again allows language switching and data cutting.
            SetSurveyStatus(IFlowSys.IFowTask, SurveyStatusType.调查预备);
            // Called directly because the Load event fires only once, before a form is first
            // shown.
            MainForm_Load(this, new EventArgs());
            // The rebuilt status strip needs the version text set again.
            tssVersionNum.Text = IFlowSys.SoftwareVersion;
        }
        #endregion
        #region 退出系统
        /// <summary>
        ///退出系统
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmExist_Click(object sender, EventArgs e)
        {
            // Global hotkeys are unregistered only when the UseHotKey setting is on, and before
            // the form is disposed.
            if (iHCollector.DataStruct.iHFlowSys.UseHotKey)//启用全局快捷键时解除快捷键绑定
            {
                UnRegisterAndBindHotKey();
            }
            this.Dispose();
            // The form is disposed first, then the message loop is ended.
            Application.Exit();
        }
        #endregion
        #region 系统参数
        /// <summary>
        /// 系统参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmSysParam_Click(object sender, EventArgs e)
        {
            // No project and a project with no lines are handled separately, each with its own
            // message.
            if (surveyManager == null)
            {
                ShowMessage(GetNullProjectText());
                return;
            }
            // GetLines is cast to Array so that an empty result can be detected through Length.
            if (((Array)GetLines(surveyManager)).Length == 0)
            {
                ShowMessage(GetNoDataText());
                return;
            }
            // The dialog edits the current surveyLine directly; 3 is passed on as it stands.
            UserParamForm userParamForm = new UserParamForm(surveyLine, 3);
            if (userParamForm.ShowDialog() == DialogResult.OK)
            {
                // After OK, the flow data is recomputed first and the views are redrawn from it;
                // Cancel leaves everything untouched.
                LoadLineFlowData(surveyLine);
                RefreshLineInterface(surveyLine);
            }
        }

        #endregion
        /// <summary>
        /// 缓存设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiCacheSetting_Click(object sender, EventArgs e)
        {
            using (CacheSettingForm cacheSettingForm = new CacheSettingForm())
            {
                if (cacheSettingForm.ShowDialog() == DialogResult.OK)
                {
                    // The chained assignment sets both indices to 0. This runs after OK even when
                    // no project is open; only the redraw is skipped when there are no lines.
                    surveyLine.startIndex = surveyLine.endIndex = 0;
                    if (surveyManager == null || ((Array)GetLines(surveyManager)).Length == 0)
                        return;
                    RefreshLineInterface(surveyLine);
                }
            }
        }
        /// <summary>
        /// 数据剪切
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiDataCut_Click(object sender, EventArgs e)
        {
            // Only the 数据交换 status blocks cutting; every other status may continue.
            if (GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.数据交换)
            {
                ShowMessage(GetWorkingNotOperateText());
                return;
            }
            // Because of short-circuit evaluation, surveyLine's records are checked only when a
            // manager exists. Either failure shows the no-project message, for example when a
            // project is open with 0 records.
            if (surveyManager == null || surveyLine.OriHPD0RecordList.Count <= 0)
            {
                ShowMessage(GetNullProjectText());
                return;
            }
            DataRangeSelectForm dataRangeSelectForm = new DataRangeSelectForm(surveyLine);
            if (dataRangeSelectForm.ShowDialog() == DialogResult.OK)
            {
                // The dialog changes surveyLine itself, so only a redraw is needed after OK.
                RefreshLineInterface(surveyLine);
            }
        }
        #region//软件更新
        /// <summary>
        /// Starts the updater found next to the application's executable and passes the current
        /// language as its argument; if the file is missing, nothing happens.
        /// </summary>
        private void tsmiUpdateCheck_Click(object sender, EventArgs e)
        {
            System.Diagnostics.ProcessStartInfo processStartInfo = null;
            try
            {
                string path = Path.Combine(Application.StartupPath, "hupdate.exe");
                if (File.Exists(path))
                {
                    using (Process process = new Process())
                    {
                        string args = "";
                        // 0 gives "chinese" and 1 gives "english"; any other value, such as 2,
                        // also gives "chinese".
                        switch (iHCollector.DataStruct.iHFlowSys.CurrentLanguage)
                        {
                            case 0:
                                args = "chinese";
                                processStartInfo = new ProcessStartInfo(path, args);
                                break;
                            case 1:
                                args = "english";
                                processStartInfo = new ProcessStartInfo(path, args);
                                break;
                            default:
                                args = "chinese";
                                processStartInfo = new ProcessStartInfo(path, args);
                                break;
                        }
                        process.StartInfo = processStartInfo;
                        // Disposing the Process object afterwards releases only this handle and
                        // leaves the started updater running. Any exception from starting it is
                        // caught and ignored, so the click shows no error.
                        process.Start();
                    }
                }
            }
            catch
            {

            }

        }
        #endregion
        #endregion
    }
}
