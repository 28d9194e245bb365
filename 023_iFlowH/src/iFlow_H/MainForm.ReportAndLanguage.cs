/*
 * Handles the main window's menu commands for the test report, storage management, FPGA upgrade
 * and switching to Chinese, and also the closing of the window. Most commands first check
 * IFlowSys.IFowTask.SurveyStatus and refuse with a message box while the survey is busy. Switching
 * language runs tsmChinese_Click, then LanguageSet, then resetForAllLanguage, which rebuilds the
 * whole form under the new UI culture and saves the choice. The reportForm field is shared between
 * the report command and its close handler, so the command opens at most one report window at a
 * time.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using iHCollector;
using iHCollector.Controls;
using iHCollector.DataStruct;
using iHCollector.Properties;
using solteRio;
using solteRio.TestSet;
using solteRioDriver;
using solviRio;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace iFlow_H
{
    //主界面窗体类
    public partial class MainForm : Form
    {
        /// <summary>
        /// 打开测验报表
        /// </summary>
        private void tsmFlowReport_Click(object sender, EventArgs e)
        {
            List<HSurveyLine> listSelectLine = new List<HSurveyLine>();
            if (surveyManager == null)
            {
                MessageBox.Show(GetNullProjectText().ToString());
                return;
            }

            if (surveyManager.Lines.Length == 0)
            {
                MessageBox.Show(GetNoDataText().ToString());//暂无测验数据！
                return;
            }

            // Only lines flagged IsSelect go to the report. With three lines of which one is
            // selected, the report gets a one-item list.
            foreach (HSurveyLine fLine in surveyManager.Lines)
            {
                if (fLine.IsSelect)
                {
                    listSelectLine.Add(fLine);
                }
            }
            if (listSelectLine.Count == 0)
            {
                MessageBox.Show(GetSelectFileText().ToString());
            }

            // A report that is already open is left as it is. ReportForm_FormClosed clears the
            // field, so a later click can open a new one.
            if (reportForm == null)
            {
                reportForm = new ReportForm(listSelectLine);
                reportForm.StartPosition = FormStartPosition.CenterScreen;
                reportForm.Show();
                reportForm.Owner = this;
                reportForm.FormClosed += new FormClosedEventHandler(ReportForm_FormClosed);
            }
        }

        /// <summary>
        /// 测验报表关闭事件
        /// </summary>
        private void ReportForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            reportForm = null;
        }

        /// <summary>
        /// 存储器管理
        /// </summary>
        private void tsmStorageSetter_Click(object sender, EventArgs e)
        {
            // This is blocked in both the online and the measuring state, while the FPGA command
            // below is blocked only while measuring.
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.状态在线 || IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.状态在测)
            {
                MessageBox.Show(GetWorkingNotOperateText().ToString());
                return;
            }

            DiskManage diskManageForm = new DiskManage(adcpDevice);
            diskManageForm.Owner = this;
            diskManageForm.ShowDialog();
        }

        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (iHFlowSys.UseHotKey)
            {
                UnRegisterAndBindHotKey();
            }

            // Each device is detached from both send events before its slot is nulled, so nothing
            // more is written to its port. Empty slots are skipped.
            for (int i = 0; i < OutputDevice.Length; i++)
            {
                if (OutputDevice[i] == null)
                {
                    continue;
                }
                SendPD19Datas -= new MainForm.SendSerialPortDatas(OutputDevice[i].WriteDataToPort);
                SendPD23Datas -= new MainForm.SendSerialPortDatas(OutputDevice[i].WriteDataToPort);
                ClearQuadatiaOutput(OutputDevice[i]);
                OutputDevice[i] = null;
            }

            this.Dispose();

            Application.Exit();
        }

        //FPGA升级
        private void tsmiFPGA_Click(object sender, EventArgs e)
        {
            if (adcpDevice == null)
            {
                MessageBox.Show(GetPleaseSetComText().ToString());
                return;
            }

            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.状态在测)
            {
                MessageBox.Show(GetWorkingNotOperateText().ToString());
                return;
            }

            new FPGAUpgradeForm(adcpDevice).ShowDialog();
        }

        /// <summary>
        /// 切换到中文语言
        /// </summary>
        private void tsmChinese_Click(object sender, EventArgs e)
        {
            // Clicking the item that is already checked returns at once and avoids a needless
            // rebuild of the form.
            if (this.tsmChinese.Checked)
            {
                return;
            }

            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.状态在测 || IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.状态在线)
            {
                MessageBox.Show(GetRecordingText().ToString());
                return;
            }

            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.状态自动回放 || IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.状态回放)
            {
                MessageBox.Show(GetPlaybackAutoText().ToString());
                return;
            }

            // The language is kept as the integer value of LangType, and resetForAllLanguage
            // writes it to the configuration file as text.
            iHFlowSys.CurrentLanguage = (int)LangType.Chinese;
            LanguageSet("zh-CN");
            this.tsmEnglish.Checked = false;
            this.tsmChinese.Checked = true;
            // The handler is run again with the current status so that the recreated controls
            // reflect it.
            IFowTask_OnSurveyStatusChange(IFlowSys.IFowTask.SurveyStatus);
        }

        /// <summary>
        /// 根据语言进行设置
        /// </summary>
        private void LanguageSet(string name)
        {
            // Pending window messages are processed before the form is torn down.
            Application.DoEvents();

            // The culture is replaced only when it differs, but the form is rebuilt either way.
            if (Thread.CurrentThread.CurrentUICulture.Name != name)
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(name);
            }

            resetForAllLanguage();
        }

        /// <summary>
        /// 语言切换后，重新设置所有控件的语言
        /// </summary>
        private void resetForAllLanguage()
        {
            // Controls are removed and the parameter form is closed and disposed before
            // InitializeComponent creates everything again. InitializeComponent reads its
            // resources under the new CurrentUICulture, which puts the new language on screen.
            this.Controls.Clear();

            //参数
            parameterForm.Close();
            parameterForm.Dispose();

            GC.Collect();
            GC.WaitForPendingFinalizers();

            DisConnectedAllPlot();
            CloseAllContents();

            //主界面
            InitializeComponent();
            InitSysParam();

            // Load is called again by hand so that the startup logic sets up the recreated
            // controls.
            MainForm_Load(this, new System.EventArgs());

            //更新参数
            WriteIniValue(new LastConfig(Application.StartupPath + GetResourceString(2084)), GetResourceString(2544), GetResourceString(2570), iHFlowSys.CurrentLanguage.ToString());
        }
    }

}
