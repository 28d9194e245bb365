using System;
using System.Drawing;
using System.Windows.Forms;
using FSurvey;
using FProjectTask;
using ParamManager;
using WeifenLuo.WinFormsUI.Docking;
using Logger;
namespace IFlow
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 停止后恢复菜单及工具栏状态
        /// </summary>
#if REPEAT_OF_FULLER_COPY // ResetStopStatus, tsbPlay_Click, ShowOrClosePalyForm, CloseProjet, PlayBackButtonIsConn,...: the fuller copy in 045 MainForm.PlayBackButtonsAndUpgrade.cs, 045 MainForm.TopButtons.cs is built
        private void ResetStopStatus()
        {
            // With no survey manager, no project is open, so the state returns to viewing;
            // otherwise the project stays loaded in the stopped state.
            if (surveyManager == null)
                FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus = FCollector.Functions.SurveyStatusType.查看状态;
            else
                FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus = FCollector.Functions.SurveyStatusType.停止状态;
            // Restores every control that is disabled while recording, so a new recording,
            // connection or project change is possible again.
            tsmiConnect.Enabled = tsbDeviceConnect.Enabled = tsbQuickConnect.Enabled = tsbRecord.Enabled = tsmiRecord.Enabled = true;
            projectInfo.newProject.Enabled = tsmiNewProject.Enabled = tsmiOpenProject.Enabled = tsmiCloseProjet.Enabled = true;
            tsmSaveProject.Enabled = tsmiOpenLineData.Enabled = true;
            // The record button and menu item swap back from their stop look to the record image
            // and text.
            tsbRecord.Image = Properties.Resources.Record;
            tsbRecord.Text = Properties.Resources.RecordText;
            tsmiRecord.Image = Properties.Resources.Record;
            tsmiRecord.Text = Properties.Resources.RecordText;
            tsmiPrintPreview.Enabled = tsmiSelfInspection.Enabled = tsmiAttitude.Enabled = tsmiBeamCorrect.Enabled = true;
            tsmiBaudRate.Enabled = tsmiDeviceSerialNum.Enabled = tsmiDSPUpgrade.Enabled = tsmiFPGAUpgrade.Enabled = true;
            tsmiCommPort.Enabled = tsmiWorkMode.Enabled = tsmiDiskManage.Enabled = true;
        }

        /// <summary>
        /// 回放播放
        /// </summary>
        public void tsbPlay_Click()
        {
            // Marshals onto the UI thread when needed; a call already on the UI thread runs directly.
            if (this.InvokeRequired)
                this.Invoke(new EventHandler(OnPlayClick));
            else
                OnPlayClick(this, EventArgs.Empty);
        }

        /// <summary>
        /// 显示或关闭回放窗体
        /// </summary>
        private void ShowOrClosePalyForm(FCollector.DataStruct.FSurveyLine fSurveyLine, bool IsShow)
        {
            PlayBackStateUpdater updater = new PlayBackStateUpdater();
            updater.fSurveyLine = fSurveyLine;
            updater.IsShow = IsShow;
            updater.Owner = this;
            // Like tsbPlay_Click, the state change is marshalled onto the UI thread when needed.
            if (this.InvokeRequired)
                this.Invoke(new EventHandler(updater.OnPlayBackStateChanged));
            else
                updater.OnPlayBackStateChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// 关闭工程
        /// </summary>
        private void CloseProjet()
        {
            // Passes null sender and args, so the handler must not read them.
            tsmiCloseProjet_Click(null, null);
        }

        /// <summary>
        /// 回放按钮事件挂接
        /// </summary>
        private void PlayBackButtonIsConn(bool IsConn)
        {
            // Each connect must be paired with exactly one disconnect on the same playBackForm
            // instance. Connecting twice makes each click fire twice, and a disconnect after
            // playBackForm is replaced removes nothing.
            if (IsConn)
            {
                tsbToStart.Click += playBackForm.tsbToStart_Click;
                tsbToEnd.Click += playBackForm.tsbToEnd_Click;
                tsbBackward.Click += playBackForm.tsbBackward_Click;
                tsbPlay.Click += playBackForm.tsbPlay_Click;
                tsbForward.Click += playBackForm.tsbForward_Click;
                tbPlyabackBar.ValueChanged += playBackForm.trackBar1_ValueChanged;
            }
            else
            {
                tsbToStart.Click -= playBackForm.tsbToStart_Click;
                tsbToEnd.Click -= playBackForm.tsbToEnd_Click;
                tsbBackward.Click -= playBackForm.tsbBackward_Click;
                tsbPlay.Click -= playBackForm.tsbPlay_Click;
                tsbForward.Click -= playBackForm.tsbForward_Click;
                tbPlyabackBar.ValueChanged -= playBackForm.trackBar1_ValueChanged;
            }
        }

        /// <summary>
        /// 回放按钮是否可用
        /// </summary>
        private void PlayBackButtonIsable(bool Isable)
        {
            if (Isable)
            {
                tsbToStart.Enabled = true;
                tsbToEnd.Enabled = true;
                tsbBackward.Enabled = true;
                tsbPlay.Enabled = true;
                tsbForward.Enabled = true;
                tbPlyabackBar.Enabled = true;
                tsbDownList.Enabled = true;
            }
            else
            {
                tsbToStart.Enabled = false;
                tsbToEnd.Enabled = false;
                tsbBackward.Enabled = false;
                tsbPlay.Enabled = false;
                tsbForward.Enabled = false;
                tbPlyabackBar.Enabled = false;
                // Disabling also rewinds the playback bar to 0. If the handler is still attached,
                // this can raise ValueChanged.
                tbPlyabackBar.Value = 0;
                tsbDownList.Enabled = false;
            }
        }

        /// <summary>
        /// 回放按钮是否可见
        /// </summary>
        private void PlayBackButtonIsVisible(bool Isable)
        {
            if (Isable)
            {
                tsbToStart.Visible = true;
                tsbToEnd.Visible = true;
                tsbBackward.Visible = true;
                tsbPlay.Visible = true;
                tsbForward.Visible = true;
                tbPlyabackBar.Visible = true;
                tsbDownList.Visible = true;
                // The spacer items are hidden along with the buttons so the toolbar leaves no gap.
                tslBarSpace.Visible = true;
                tssSpancer.Visible = true;
            }
            else
            {
                tsbToStart.Visible = false;
                tsbToEnd.Visible = false;
                tsbBackward.Visible = false;
                tsbPlay.Visible = false;
                tsbForward.Visible = false;
                tbPlyabackBar.Visible = false;
                tsbDownList.Visible = false;
                tslBarSpace.Visible = false;
                tssSpancer.Visible = false;
            }
        }
#endif

        /// <summary>总流量计算</summary>
        private void tsbSumFlow_Click(object sender, EventArgs e)
        {
            tsmiSummary.PerformClick();
        }
        /// <summary>
        /// 按照提示重新打开流量数据
        /// </summary>

        private void tsmiOpenProject_Click(object sender, EventArgs e)
        {
            // Projects cannot be switched while the device is connected.
            if (FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == FCollector.Functions.SurveyStatusType.建立连接)
            {
                FormMsgPromptTheard.ShowPromptMsg(StationResource.Instance.GetMsgStr("DisconnectDeviceFirst"));
                return;
            }
            // Clears the file view before the open dialog runs, then reloads the log view.
            mnsFile.DropDownItems.Clear();
            projectInfo.tsnOpenProject.PerformClick();
            ShowLogFile();
        }

        /// <summary>
        /// 关闭工程
        /// </summary>
        private void tsmiCloseProjet_Click(object sender, EventArgs e)
        {
            // Closing is refused while connected; the same rule applies when called through
            // CloseProjet.
            if (FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == FCollector.Functions.SurveyStatusType.建立连接)
            {
                FormMsgPromptTheard.ShowPromptMsg(StationResource.Instance.GetMsgStr("DisconnectDeviceFirst"));
                return;
            }
            InitProject();
            projectInfo.InitTreeViewNode();
            // Survey lines and directory are reset before Dispose; the field is then nulled even
            // if it was already null.
            if (surveyManager != null)
            {
                surveyManager.LinesClear();
                surveyManager.fileDirectory = "";
                surveyManager.Dispose();
            }
            surveyManager = null;
            // Sub-windows are reset with an empty survey line rather than null.
            surveyLine = new FCollector.DataStruct.FSurveyLine();
            ResetAllSubWindowsStatus(this.surveyLine);
            if (formContainer != null)
                formContainer.Hide();
            PlayBackButtonIsable(false);
            // Sets the stopped state even though no project remains, unlike ResetStopStatus, which
            // uses the viewing state when surveyManager is null.
            FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus = FCollector.Functions.SurveyStatusType.停止状态;
        }

        /// <summary>
        /// 姿态校准
        /// </summary>
        private void tsmiAttitude_Click(object sender, EventArgs e)
        {
            // Calibration is blocked in the two viewing states, which prompt that a connected
            // device is needed.
            if (FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == FCollector.Functions.SurveyStatusType.状态查看数据 ||
                FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == FCollector.Functions.SurveyStatusType.状态查看工程)
            {
                FormMsgPromptTheard.ShowPromptMsg(StationResource.Instance.GetMsgStr("DeviceIsConnected"));
                return;
            }
            // A new window is created on every click and stored in the field, replacing the
            // previous reference.
            poseCalibrationForm = new FDeviceConnect.PoseCalibrationForm(iflowDevice);


            poseCalibrationForm.Show();
        }

        /// <summary>
        /// 自检
        /// </summary>
        private void tsmiSelfInspection_Click(object sender, EventArgs e)
        {
            FDeviceConnect.DeviceSelfInspection deviceSelfInspection = new FDeviceConnect.DeviceSelfInspection(iflowDevice);
            deviceSelfInspection.Show();
        }

        /// <summary>
        /// 波束校正
        /// </summary>
        private void tsmiBeamCorrect_Click(object sender, EventArgs e)
        {
            FDeviceConnect.BeamCorrectForm1 beamCorrectForm = new FDeviceConnect.BeamCorrectForm1(iflowDevice);
            // Runs only when a project is loaded and has at least one line; otherwise the form
            // opens with CorrectionData unset. SurveyLines must not be null here, since Length is
            // read directly.
            if (surveyManager != null && surveyManager.Lines.Length != 0)
            {
                beamCorrectForm.CorrectionData = new float[4, 4];
                int row = 0;
                //算法：均值GC、BM水速差值
                for (int i = 0; i < surveyManager.Lines.Length; i++)
                {
                    // At most four selected lines fill the 4x4 table; once row reaches 4, further
                    // selected lines are skipped. Unselected lines never take a row.
                    if (row > 3 || !surveyManager.Lines[i].IsSelect)
                        continue;
                    // Column 0 takes MeanBoatVel[1] and column 1 takes MeanBoatVel[0], so the
                    // component order is swapped relative to the source array.
                    beamCorrectForm.CorrectionData[row, 0] = surveyManager.Lines[i].summaryResult.MeanBoatVel[1];
                    beamCorrectForm.CorrectionData[row, 1] = surveyManager.Lines[i].summaryResult.MeanBoatVel[0];
                    beamCorrectForm.CorrectionData[row, 2] = surveyManager.Lines[i].summaryResult.DirectionBTM;
                    float avrgGC;
                    float avrgBM;
                    avrgGC = surveyManager.Lines[i].summaryResult.GC_BC[0];
                    avrgBM = surveyManager.Lines[i].summaryResult.GC_BC[1];
                    // The ratio is formed only when both means are positive, which avoids division
                    // by zero and sign flips. For example, GC 1.02 and BM 0.98 give about 1.041;
                    // any zero or negative value stores 0.
                    if (avrgGC > 0 && avrgBM > 0)
                    {
                        beamCorrectForm.CorrectionData[row, 3] = avrgGC / avrgBM;
                    }
                    else
                    {
                        beamCorrectForm.CorrectionData[row, 3] = 0;
                    }
                    row++;
                }
            }
            beamCorrectForm.Show();
        }
        /// <summary>
        /// 流量软件升级
        /// </summary>
        private void tsmiFirmwareUpgrade_Click(object sender, EventArgs e)
        {
            // Same viewing-state check as attitude calibration; the upgrade needs a connected
            // device.
            if (FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == FCollector.Functions.SurveyStatusType.状态查看数据 ||
                FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == FCollector.Functions.SurveyStatusType.状态查看工程)
            {
                FormMsgPromptTheard.ShowPromptMsg(StationResource.Instance.GetMsgStr("DeviceIsConnected"));      //升级请先连接设备
                return;
            }


            FDeviceConnect.FirmwareUpDateForm firmwareUpDateForm = new FDeviceConnect.FirmwareUpDateForm(iflowDevice);
            firmwareUpDateForm.Show();
            // An empty cache path stops here, after the upgrade window is already shown; a null
            // path also skips the loader check below.
            if (FCollector.DataStruct.IFlowSys.DSPCachePath == "")
                return;
            if (FCollector.DataStruct.IFlowSys.DSPCachePath != null)
            {
                // LastConfig.cfg is read from MyShare\QrCode under the program's start folder.
                string sPath = Application.StartupPath.ToString() + "\\MyShare\\QrCode\\";
                FCollector.Functions.LastConfig last = new FCollector.Functions.LastConfig(sPath + "LastConfig.cfg");
                last.Check_And_Download_Loader_V2("/Main.exe", @"\MyShare\ToVersion\Main.exe", FCollector.DataStruct.IFlowSys.DSPCachePath);
            }
        }
    }
}
