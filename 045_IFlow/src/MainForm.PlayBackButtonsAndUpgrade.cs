using System;
using System.Drawing;
using System.Windows.Forms;
using FCollector.Functions;
using FCollector.DataStruct;
using FDeviceConnect;
using FProjectTask;
using FReport;
using FResult;
using FSurvey;
using FSurvey.Controls;
using FSurveyLib;
using HCollector;
using ParamManager;
using PlanLine;
using WareSetter;
using FDeviceDriver;
using IFlow.Properties;

namespace IFlow
{
    public partial class MainForm : Form
    {
        private void PlayBackButtonIsable(bool Isable)//播放按钮可用状态
        {
            if (Isable == true)
            {
                this.tsbToStart.Enabled = true;
                this.tsbBackward.Enabled = true;
                this.tsbPlay.Enabled = true;
                this.tsbForward.Enabled = true;
                this.tsbToEnd.Enabled = true;
                this.tbPlyabackBar.Enabled = true;
                this.tsbDownList.Enabled = true;
            }
            else
            {
                this.tsbToStart.Enabled = false;
                this.tsbBackward.Enabled = false;
                this.tsbPlay.Enabled = false;
                this.tsbForward.Enabled = false;
                this.tsbToEnd.Enabled = false;
                tbPlyabackBar.Enabled = false;
                // Disabling the controls also moves the playback bar back to 0, so a later project
                // starts from the beginning; enabling leaves the position as it is.
                tbPlyabackBar.Value = 0;
                this.tsbDownList.Enabled = false;
            }
        }

        private void PlayBackButtonIsVisible(bool Isable)//播放按钮可见状态
        {
            if (Isable == true)
            {
                this.tsbToStart.Visible = true;
                this.tsbBackward.Visible = true;
                this.tsbPlay.Visible = true;
                this.tsbForward.Visible = true;
                this.tsbToEnd.Visible = true;
                tbPlyabackBar.Visible = true;
                this.tslBarSpace.Visible = true;
                this.tsbDownList.Visible = true;
                this.tssSpancer.Visible = true;
            }
            else
            {
                this.tsbToStart.Visible = false;
                this.tsbBackward.Visible = false;
                this.tsbPlay.Visible = false;
                this.tsbForward.Visible = false;
                this.tsbToEnd.Visible = false;
                tbPlyabackBar.Visible = false;
                this.tslBarSpace.Visible = false;
                this.tsbDownList.Visible = false;
                this.tssSpancer.Visible = false;
            }
        }

#if REPEAT_OF_FULLER_COPY // tsbSumFlow_Click, tsmiOpenProject_Click, tsmiCloseProjet_Click, tsmiAttitude_Click, tsm...: the fuller copy in 010 MainForm.PlayBackAndCheckMenus.cs is built
        private void tsbSumFlow_Click(object sender, EventArgs e)
        {
            tsmiSummary.PerformClick();
        }

        private void tsmiOpenProject_Click(object sender, EventArgs e)
        {
            // Opening or closing a project is refused while playback is running, so the loaded
            // data is not swapped during replay.
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.InPlayBack)
            {
                MessageBox.Show(Resources.NotOpenProject);
                return;
            }
            mnsFile.HideDropDown();
            projectInfo.tsnOpenProject.PerformClick();
            ShowLogFile();
        }
        private void tsmiCloseProjet_Click(object sender, EventArgs e)
        {
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.InPlayBack)
            {
                MessageBox.Show(Resources.NotOpenProject);
                return;
            }

            // Closing a project tears down in this order: reset the project, dispose the project
            // view, clear and dispose the survey manager, then hand the sub-windows a fresh empty
            // survey line so none of them keeps data from the closed project.
            this.InitProject();
            projectInfo.Dispose();
            if (surveyManager != null)
            {
                surveyManager.CurrentLine = null;
                surveyManager.fileDirectory = "";
                surveyManager.Dispose();
                surveyManager = null;
            }
            surveyLine = new FCollector.DataStruct.FSurveyLine();
            //初始化分窗口的data
            ResetAllSubWindowsStatus(surveyLine);
            formContainer.Hide();
            #region 播放界面按钮的状态初始化
            PlayBackButtonIsable(false);//按钮不可用
            #endregion
            // The status goes back to IsReady only after teardown, so the open and close guards
            // see playback state until the end.
            IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.IsReady;
        }

        private void tsmiAttitude_Click(object sender, EventArgs e)
        {
            #region 姿态校准

            // Calibration, upgrades and baud-rate changes are refused while a survey is running or
            // paused, because they use the same device that is collecting data.
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.InSurvey || IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.IsPause)
            {
                MessageBox.Show(Resources.WorkingNotOperate);
                return;
            }
            poseCalibrationForm = new PoseCalibrationForm(iflowDevice);
            poseCalibrationForm.ShowDialog();
            #endregion
        }

        private void tsmiSelfInspection_Click(object sender, EventArgs e)
        {
            DeviceSelfInspection DeviceSelfInspectionForm = new DeviceSelfInspection(iflowDevice);
            DeviceSelfInspectionForm.ShowDialog();
        }

        private void tsmiBeamCorrect_Click(object sender, EventArgs e)
        {
            BeamCorrectForm1 but = new BeamCorrectForm1(iflowDevice);
            // Only selected lines fill the correction table, up to four of them; unselected lines
            // don't take a row, and rows for fewer than four selections stay zero.
            if (surveyManager != null && surveyManager.Lines.Length != 0)
            {
                but.CorrectionData = new float[4, 4];
                int k = 0;
                for (int m = 0; m < surveyManager.Lines.Length; m++)
                {
                    // After four rows are filled the loop keeps running but skips every remaining
                    // line, so a fifth selected line is ignored.
                    if (k > 3)
                        continue;
                    FCollector.DataStruct.FSurveyLine line = surveyManager.Lines[m];
                    if (!line.IsSelect)
                        continue;
                    // Index 1 of MeanBoatVel goes into column 0 and index 0 into column 1, so the
                    // row holds the two components in reverse order.
                    but.CorrectionData[k, 0] = line.summaryResult.MeanBoatVel[1];
                    but.CorrectionData[k, 1] = line.summaryResult.MeanBoatVel[0];
                    but.CorrectionData[k, 2] = line.summaryResult.DirectionBTM;
                    float temp1 = line.summaryResult.GC_BC[0];
                    float temp2 = line.summaryResult.GC_BC[1];
                    // The ratio is taken only when both values are positive, which avoids dividing
                    // by zero; otherwise column 3 is 0. For example 12 and 10 give 1.2, while 12
                    // and 0 give 0.
                    if (temp1 > 0 && temp2 > 0)
                    {
                        but.CorrectionData[k, 3] = temp1 / temp2;
                    }
                    else
                    {
                        but.CorrectionData[k, 3] = 0;
                    }
                    k++;
                }
            }

            but.ShowDialog();
        }

        private void tsmiFirmwareUpgrade_Click(object sender, EventArgs e)
        {
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.InSurvey || IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.IsPause)
            {
                MessageBox.Show(Resources.WorkingNotOperate);
                return;
            }
            FirmwareUpDateForm form = new FirmwareUpDateForm(iflowDevice);
            form.ShowDialog();

            // The firmware path is written back only when the upgrade dialog left a non-empty
            // path, so cancelling does not wipe the saved path.
            if (IFlowSys.DSPCachePath != "" && IFlowSys.DSPCachePath != null)
            {
                LastConfig lastConfig = new LastConfig(Application.StartupPath + "\\Config\\LastConfig.xml");
                lastConfig.WriteConfigByName(this.Text, "FirmwarePath", IFlowSys.DSPCachePath);
            }
        }
#endif

        private void tsmiFPGAUpgrade_Click(object sender, EventArgs e)
        {
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.InSurvey || IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.IsPause)
            {
                MessageBox.Show(Resources.WorkingNotOperate);
                return;
            }
            FPGAUpgradeForm fpgaForm = new FPGAUpgradeForm(iflowDevice);
            fpgaForm.ShowDialog();

            // Same rule as for firmware: only a non-empty FPGA path is saved, under the key
            // FPGAPath.
            if (IFlowSys.FPGACachePath != "" && IFlowSys.FPGACachePath != null)
            {
                LastConfig lastConfig = new LastConfig(Application.StartupPath + "\\Config\\LastConfig.xml");
                lastConfig.INIWriteValue(this.Text, "FPGAPath", IFlowSys.FPGACachePath);
            }
        }

        #region 工作方式菜单

#if REPEAT_OF_FULLER_COPY // tsmiWorkMode_Click: the fuller copy in 010 MainForm.DeviceSetupMenu.cs is built
        private void tsmiWorkMode_Click(object sender, EventArgs e)
        {
            #region 工作方式
            WorkingModeForm wmForm = new WorkingModeForm();
            wmForm.Owner = this;
            if (wmForm.ShowDialog() == DialogResult.OK)
            {
                // In auto mode a new project is created at once, and manual connect and
                // new-project are disabled; in manual mode they are enabled again. Nothing changes
                // unless the dialog returns OK.
                if (IFlowSys.IFowTask.IsAuto)
                {
                    projectInfo.newProject.PerformClick();
                    tsbDeviceConnect.Enabled = false;
                    tsbQuickConnect.Enabled = false;
                    projectInfo.newProject.Enabled = false;
                }
                else
                {
                    tsbDeviceConnect.Enabled = true;
                    tsbQuickConnect.Enabled = true;
                    projectInfo.newProject.Enabled = true;
                }
            }
            #endregion
        }
#endif
        #endregion

#if REPEAT_OF_FULLER_COPY // tsbModify_Click: the fuller copy in 010 MainForm.DeviceSetupMenu.cs is built
        private void tsbModify_Click(object sender, EventArgs e)
        {
            // Only one compass correction window is kept: the old one is disposed before a new one
            // is made for the current survey line.
            if (compassCorrectForm != null)
            {
                compassCorrectForm.Dispose();
                compassCorrectForm = null;
            }
            compassCorrectForm = new CompassCorrect1Form(surveyLine);
            compassCorrectForm.Owner = this;
            compassCorrectForm.Show();
        }
#endif

#if REPEAT_OF_FULLER_COPY // tsmDefaultLayout_Click: the fuller copy in 010 MainForm.DeviceSetupMenu.cs is built
        private void tsmDefaultLayout_Click(object sender, EventArgs e)
        {
            // Restoring the default layout turns the form back into an MDI container with the dock
            // panel shown, then docks the windows again.
            modeFlag = 1;
            this.dockPanel1.Visible = true;
            this.AutoScrollMinSize = new Size(0, 0);
            this.IsMdiContainer = true;
            DockWindow2(); //恢复默认模式
        }
#endif

#if REPEAT_OF_FULLER_COPY // tsmBaudRate_Click: the fuller copy in 010 MainForm.DeviceSetupMenu.cs is built
        private void tsmBaudRate_Click(object sender, EventArgs e)
        {
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.InSurvey
|| IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.IsPause)
            {
                MessageBox.Show(Resources.WorkingNotOperate);
                return;
            }
            new BaudrateSetting(iflowDevice).ShowDialog();
        }
#endif
    }
}
