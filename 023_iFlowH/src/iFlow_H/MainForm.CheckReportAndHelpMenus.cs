/*
 * Handles the main window's menu and toolbar commands: showing or hiding the time-series chart
 * panes, opening device dialogs, jumping to a ping, exporting the current survey line to text
 * files, opening the user guide, switching developer mode, and showing the equipment monitor.
 * Handlers that talk to the instrument check first that adcpDevice exists and that no survey is
 * being measured. Export handlers check that surveyManager is set and has lines before they open a
 * save dialog. Developer mode is kept both in iHFlowWareSetting.DeveloperMode and in a key file
 * under the startup folder, which UpdateSorftwareDeveloperMode keeps in step with the setting.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;

using iHCollector.Controls;
using iHCollector.DataStruct;
using iHCollector.Functions;

using FCollector.DataStruct;
using FCollector.Functions;

using solteRioDriver;
using solteRio;
using solteRio.TestSet;

using solviRio;
using solviRio.SystemSet;
using WareSetter.Controls;
using FCollector;
using System.Security.Cryptography;
using System.Media;
using System.Runtime.ConstrainedExecution;
using System.Diagnostics.Eventing.Reader;

namespace iFlow_H
{
    public partial class MainForm : Form
    {
        #region Child Chart Form
        /// <summary>
        /// 时间序列子窗体
        /// </summary>
        private void tsmiChildTimeSeries_Click(object sender, EventArgs e)
        {
            // Only menu items are expected as senders; the cast gives null for anything else.
            ToolStripMenuItem tsmiChart = sender as ToolStripMenuItem;
            // The checked state tells whether the pane is showing now: checked hides it, unchecked
            // shows it. One handler serves all four menu items and tells them apart by Name.
            if (tsmiChart.Checked)
            {
                string name = tsmiChart.Name;
                if (name == "tsmiPitchRoll")
                {
                    pitchRollForm.Hide();
                }
                else if (name == "tsmiVel")
                {
                    velForm.Hide();
                }
                else if (name == "tsmiTemperature")
                {
                    temperatureForm.Hide();
                }
                else if (name == "tsmiTransducerDraft")
                {
                    transducerDraftForm.Hide();
                }

                // Unchecking here keeps the item's check mark matching the pane's visibility, so
                // the next click takes the other branch.
                tsmiChart.Checked = false;
            }
            else
            {
                string name = tsmiChart.Name;
                if (name == "tsmiPitchRoll")
                {
                    pitchRollForm.Show();
                }
                else if (name == "tsmiVel")
                {
                    velForm.Show();
                }
                else if (name == "tsmiTemperature")
                {
                    temperatureForm.Show();
                }
                else if (name == "tsmiTransducerDraft")
                {
                    transducerDraftForm.Show();
                }

                tsmiChart.Checked = true;
            }

            // Redraws the time-series host window after a child pane is hidden or shown.
            timeSeriesForm.Refresh();
        }
        #endregion

        #region Menu
        #region USBADCP
        /// <summary>
        /// 打开软件设置窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tspSet_Click(object sender, EventArgs e)
        {
            // Shown modally, so the main window waits until the settings dialog closes.
            new SoftwareSetForm().ShowDialog();
        }
        /// <summary>
        /// 打开时间校准
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmTimer_Click(object sender, EventArgs e)
        {
            // Time calibration needs a connected device; without one the user gets a reminder and
            // nothing opens.
            if (adcpDevice == null)
            {
                MessageBox.Show(MessageInfo.DeviceFormRemind);
                return;
            }

            // Calibration is refused while a survey is running, so the device clock cannot change
            // in the middle of a measurement.
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.测验中)
            {
                MessageBox.Show(MessageInfo.CannotChangedWhileMeasuring);
                return;
            }
            new TimeCalibrationForm(adcpDevice).ShowDialog();
        }
        #endregion
        #region Find
        /// <summary>
        /// 根据Ping数找到对应的流量行
        /// </summary>
        private void tsbSeearch_Click(object sender, EventArgs e)
        {
            // Does nothing when the box is empty or the line has no records yet.
            if (tsbPingNum.Text != "" && surveyLine.HFlowRecordList.Count > 0)
            {
                // The box holds a one-based ping number and m_CurIndex is zero-based, so ping 5
                // selects index 4.
                surveyLine.m_CurIndex = Convert.ToInt32(tsbPingNum.Text) - 1;
                // Redraws the displays so they show the record that was just selected.
                surveyLine.RefreshInterface();
                return;
            }
        }

        #region PingNum
        private void tsbPingNum_Leave(object sender, EventArgs e)
        {
            // Called when focus leaves the ping box. It passes 1 and the current record count, the
            // same one-based range the search button uses.
            MonitorTextInToolStrip(1, surveyLine.HFlowRecordList.Count, 0, 1, tsbPingNum);
        }
        #endregion
        #endregion

        #region Vector
        /// <summary>
        /// 向量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmVector_Click(object sender, EventArgs e)
        {
            // Passes the clicked menu item itself to FormtoMenu.
            FormtoMenu(sender);
        }
        #endregion

        #region Help
        #region SerialNumber
        /// <summary>
        /// 序列号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmSerialNum_Click(object sender, EventArgs e)
        {
            // Same guards as time calibration: a device must be connected and no survey may be in
            // progress.
            if (adcpDevice == null)
            {
                MessageBox.Show(MessageInfo.DeviceFormRemind);
                return;                                    
            }

            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.测验中)
            {
                MessageBox.Show(MessageInfo.CannotChangedWhileMeasuring);
                return;
            }
            new HDeviceSerialNumber(adcpDevice).ShowDialog();
        }

        #endregion

        #region 向量图导出
        private void tsmASCII_Click(object sender, EventArgs e)
        {
            // A null surveyManager means no survey file is open, so there is nothing to export.
            if (surveyManager == null)//判断是否有测次
            {
                MessageBox.Show(MessageInfo.FileNotFind);
                return;
            }

            SaveFileDialog dialog = null;
            // The save dialog is only created after the check that at least one line exists.
            if (surveyManager.Lines.Length == 0)
            {
                MessageBox.Show(MessageInfo.PathRemind);
                return;
            }
            dialog = new SaveFileDialog();
            dialog.Title = MessageInfo.SaveFile;
            dialog.Filter = MessageInfo.AsciiFile + GetResourceString(2292);
            dialog.InitialDirectory = IFlowSys.CurrentProjectPath;
            dialog.RestoreDirectory = true;
            // The suggested file name is the current line's file name with "-Vec" appended, for
            // example "Line01-Vec".
            dialog.FileName = surveyManager.CurrentLine.FileName + "-Vec";
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The text is built from surveyLine and then written to the path the user chose; the
            // success message appears after the write call returns.
            var messsage = classicOutput.ClassicDataOutput(surveyLine);
            classicOutput.FileDataSave(messsage, dialog.FileName, (string)GetResourceString(2334));
            MessageBox.Show(MessageInfo.SaveFileSucceed);
        }
        #endregion

        #region 均值平均法输出
        /// <summary>
        /// 均值平均法输出
        /// 判定有测次集，判定是否有数据，
        /// 判定：如果没有数据，不输出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmAVG_Click(object sender, System.EventArgs e)
        {
            if (surveyManager == null)//判断是否有测次
            {
                MessageBox.Show(MessageInfo.FileNotFind);
                return;
            }

            // This export also needs records on the current line, because the header reads the
            // first and last record's start times.
            if (surveyManager.Lines.Length == 0 || surveyManager.CurrentLine.HFlowRecordList.Count == 0)
            {
                MessageBox.Show(MessageInfo.PathRemind);
                return;
            }

            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = MessageInfo.SaveFile;
            dialog.Filter = MessageInfo.AsciiFile + GetResourceString(2346);
            dialog.InitialDirectory = IFlowSys.CurrentProjectPath;
            dialog.RestoreDirectory = true;
            // The suggested file name is the current line's file name with "-ForAvg" appended.
            dialog.FileName = surveyManager.CurrentLine.FileName + "-ForAvg";
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            var avg = new StringBuilder();
            // Start and end times come from the first and last records; an empty record list on
            // the current line is refused above, before the dialog opens.
            string startTime = surveyManager.CurrentLine.HFlowRecordList[0].CurHResultData.StartTime.ToString((string)GetResourceString(1844));
            string endTime = surveyManager.CurrentLine.HFlowRecordList[surveyLine.HFlowRecordList.Count - 1].CurHResultData.StartTime.ToString((string)GetResourceString(1844));
            // The header goes in first, with the line name, flow info and time span, then one body
            // block per record in list order.
            avg.Append(averageFunction.GetAVGFileHead(surveyManager.CurrentLine.FileName, surveyManager.CurrentLine.CurHflowInfo, startTime, endTime));
            foreach (var item in surveyManager.CurrentLine.HFlowRecordList)
            {
                avg.Append(averageFunction.GetAVGFileBody(item));
            }

            classicOutput.FileDataSave(avg.ToString(), dialog.FileName, "-ForAvg");
            MessageBox.Show(MessageInfo.SaveFileSucceed);
        }
        #endregion
        #region 用户手册
        /// <summary>
        /// 用户手册
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmUserGuide_Click(object sender, EventArgs e)
        {
            // Tries to open the guide with a maximized window; if Start throws for any reason, the
            // catch opens a second path instead.
            try
            {
                Process ps = new Process();

                ps.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                ps.StartInfo.FileName = Application.StartupPath + GetResourceString(2376);

                ps.Start();
            }
            catch (Exception)
            {
                Process.Start(Application.StartupPath + GetResourceString(2442));
            }
        }
        #endregion

        #region 工程师模式设置
        /// <summary>
        /// 向用户显示模式切换窗口以便切换模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiDeveloperMode_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog once its result and CurSet have been read.
            using (ModeSwitchForm modeSwitchForm = new ModeSwitchForm())
            {
                if (modeSwitchForm.ShowDialog() == DialogResult.OK)
                {
                    // The mode is only updated and the interface only reset when the chosen mode
                    // differs from the current one; Cancel or the same choice leaves everything as
                    // it was.
                    if (modeSwitchForm.CurSet != iHFlowWareSetting.DeveloperMode)
                    {
                        iHFlowWareSetting.DeveloperMode = modeSwitchForm.CurSet;
                        UpdateSorftwareDeveloperMode();
                    }
                }
            }
        }

        private void UpdateSorftwareDeveloperMode()
        {
            // Lets pending window messages run first, such as repainting behind the dialog that
            // just closed.
            Application.DoEvents();
            resetForAllLanguage();
            // Runs the current survey status through the status-change handler again, so controls
            // that depend on status are reset under the new mode.
            IFowTask_OnSurveyStatusChange(IFlowSys.IFowTask.SurveyStatus);

            string developerDirectory = Application.StartupPath + GetResourceString(2466);
            // Entering developer mode makes sure the folder exists and then creates the key file;
            // Close releases the handle that File.Create leaves open.
            if (iHFlowWareSetting.DeveloperMode)
            {
                if (!Directory.Exists(developerDirectory))
                {
                    Directory.CreateDirectory(developerDirectory);
                }
                File.Create(developerDirectory + GetResourceString(2486)).Close();
            }
            else
            {
                // Leaving developer mode deletes only the key file if it is there; the folder is
                // left in place.
                if (Directory.Exists(developerDirectory))
                {
                    string developerKeyFile = developerDirectory + GetResourceString(2486);
                    if (File.Exists(developerKeyFile))
                    {
                        File.Delete(developerKeyFile);
                    }
                }
            }
        }
        #endregion

        #region FPGA上传
        /// <summary>
        /// Hides the FPGA, cache-setting and serial-number menu items and the separator next to
        /// them.
        /// </summary>
        private void ReleaeVersionForbidden()
        {
            this.tsmiFPGA.Visible = false;
            this.toolStripSeparator2.Visible = false;
            this.tsmiCacheSetting.Visible = false;
            this.tsmSerialNum.Visible = false;            
        }
        #endregion
        #endregion
        #region Tool
        #region Equp

        #region 显示设备监视
        private void tsmEquipMonitor_Click(object sender, EventArgs e)
        {
            // The monitor needs an open survey with at least one line, the same checks the export
            // commands use.
            if (surveyManager == null)
            {
                MessageBox.Show(MessageInfo.FileNotFind);
                return;
            }

            if (surveyManager.Lines.Length == 0)
            {
                MessageBox.Show(MessageInfo.PathRemind);
                return;
            }

            // A hidden monitor window is replaced with a new one bound to the current surveyLine,
            // so it never shows an earlier line. Setting Owner keeps it in front of the main
            // window, and it minimizes with the main window.
            if (monitorForm.IsHidden)
            {
                monitorForm = new MonitorForm(surveyLine);
                monitorForm.Owner = this;
                // Loads the current line's flow info into the new monitor before it is shown.
                monitorForm.OnHflowInfoChanged(surveyLine);
            }
            monitorForm.Show();
        }
        #endregion
        #endregion
        #endregion
        #endregion
    }
}
