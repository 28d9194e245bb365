/*
 * Shuts down the main window's child forms and the device link when the application closes, and
 * opens a new project on request. CloseAllContents closes each docked or floating form and clears
 * its field. CloseAllContents2 closes the view forms through CloseForm only. MainForm_FormClosing
 * first refuses to close while the device is checking its configuration or reading correction
 * data. Otherwise it stops the monitor, detaches the data handlers and closes the communication
 * channel, saves the last-used paths, unbinds hot keys and serial outputs, and then disposes the
 * form and exits.
 */
#define LOG

using System;
using System.Windows.Forms;
using System.IO;

using DDASurveyLib.DataView.View3D;
using ParamManager;
using FDeviceDriver;
using FProjectTask;
using FPlan;
using FSurveyLib;
using FSurvey;
using FResult;
using FHistory;
using WeifenLuo.WinFormsUI.Docking;
using MathLib;
using HCollector.FunctionClass;
using HCollector.HelpForm;
using SingleSurvey.Controls;
using FProgress;
using FList;
using FCollector;
using FCollector.Functions;
using FCollector.FormFunction;
using FCollector.DataStruct;
using DDASurveyLib.DataView.View3D.Profiles;
using FSurvey.Controls.SamplingDataForm;
using HCollector;
using FSerialPortManage;
using FDeviceConnect;
using QUADATIA;
using QUADATIA.CommunicationLibrary;
using FSurvey.Controls;
using FStartUpTest;
using MapImport;
using System.IO.Ports;
using FCollector.Output;

namespace IFlow
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 关闭采集软件中打开的所有窗体
        /// </summary>
        public void CloseAllContents()
        {
            #region 关闭打开的所有窗体
            // These three forms are closed, disposed and cleared directly with no null test, so
            // each must exist when this runs.
            headingForm.Close();
            headingForm.Dispose();
            headingForm = null;

            formContainer.Close();
            formContainer.Dispose();
            formContainer = null;

            projectInfo.Close();
            projectInfo.Dispose();
            projectInfo = null;

            // The twenty view forms go through the shared CloseForm helper. Their fields are
            // cleared afterwards in a separate block, so CloseForm still receives every reference.
            CloseForm(speedContourForm);
            CloseForm(timeSeriesesForm);
            CloseForm(speedProfileForm);
            CloseForm(singlePingTableForm);
            CloseForm(sequentialForm);
            CloseForm(gpsTableForm);
            CloseForm(profileAverageForm);
            CloseForm(stickShipForm);
            CloseForm(profileForm);
            CloseForm(bottomForm);
            CloseForm(rtCameraImageForm);
            CloseForm(stratifyVelForm);
            CloseForm(parameterForm);
            CloseForm(btmSampling);
            CloseForm(proSampling);
            CloseForm(verSampling);
            CloseForm(surSampling);
            CloseForm(originalData);
            CloseForm(yawForm);
            CloseForm(formNavi);

            speedContourForm = null;
            timeSeriesesForm = null;
            speedProfileForm = null;
            singlePingTableForm = null;
            sequentialForm = null;
            gpsTableForm = null;
            profileAverageForm = null;
            stickShipForm = null;
            profileForm = null;
            bottomForm = null;
            rtCameraImageForm = null;
            stratifyVelForm = null;
            parameterForm = null;
            btmSampling = null;
            proSampling = null;
            verSampling = null;
            surSampling = null;
            originalData = null;
            yawForm = null;
            formNavi = null;

            // In this group a form is closed only if it is not yet disposed, and its field is
            // cleared either way.
            if (!showNMEA.IsDisposed)
            {
                showNMEA.Close();
            }
            showNMEA = null;

            if (!bottomTrackForm.IsDisposed)
            {
                bottomTrackForm.Close();
            }
            bottomTrackForm = null;

            if (!compassCorrectTable.IsDisposed)
            {
                compassCorrectTable.Close();
            }
            compassCorrectTable = null;

            if (!beamCorrectMatrix.IsDisposed)
            {
                beamCorrectMatrix.Close();
            }
            beamCorrectMatrix = null;

            if (!flowSummary.IsDisposed)
            {
                flowSummary.Close();
            }
            flowSummary = null;

            // winRiverIIReport alone adds a null test before the disposed check, so a field that
            // was never assigned is skipped.
            if (winRiverIIReport != null && !winRiverIIReport.IsDisposed)
            {
                winRiverIIReport.Close();
            }
            winRiverIIReport = null;

            // From here the test is visibility: a form is closed only when it exists and is shown,
            // while a hidden instance is dropped without Close.
            if (poseCalibrationForm != null && poseCalibrationForm.Visible)
            {
                poseCalibrationForm.Close();
            }
            poseCalibrationForm = null;

            if (configuration != null && configuration.Visible)
            {
                configuration.Close();
            }
            configuration = null;

            if (flowResult != null && flowResult.Visible)
            {
                flowResult.Close();
            }
            flowResult = null;

            if (edgePrompt != null && edgePrompt.Visible)
            {
                edgePrompt.Close();
            }
            edgePrompt = null;

            if (playBackForm != null && playBackForm.Visible)
            {
                playBackForm.Close();
            }
            playBackForm = null;

            if (compassCorrectForm != null && compassCorrectForm.Visible)
            {
                compassCorrectForm.Close();
            }
            compassCorrectForm = null;

            if (recordPrintPreviewDialog != null && recordPrintPreviewDialog.Visible)
            {
                recordPrintPreviewDialog.Close();
            }
            recordPrintPreviewDialog = null;

            // The last three forms go back to the disposed check without a null test.
            if (!pdDataForm.IsDisposed)
            {
                pdDataForm.Close();
            }
            pdDataForm = null;

            if (!acquireControl.IsDisposed)
            {
                acquireControl.Close();
            }
            acquireControl = null;

            if (!rateOfFlowTable.IsDisposed)
            {
                rateOfFlowTable.Close();
            }
            rateOfFlowTable = null;
            #endregion
        }
        /// <summary>
        /// Closes the same twenty view forms as CloseAllContents plus formContainer, all through
        /// CloseForm. Every field keeps its reference, and the other forms are left alone.
        /// </summary>
        public void CloseAllContents2()
        {
            #region 用不同方式关闭打开的所有窗体
            CloseForm(speedContourForm);
            CloseForm(timeSeriesesForm);
            CloseForm(speedProfileForm);
            CloseForm(singlePingTableForm);
            CloseForm(sequentialForm);
            CloseForm(gpsTableForm);
            CloseForm(profileAverageForm);
            CloseForm(stickShipForm);
            CloseForm(profileForm);
            CloseForm(bottomForm);
            CloseForm(rtCameraImageForm);
            CloseForm(stratifyVelForm);
            CloseForm(parameterForm);
            CloseForm(btmSampling);
            CloseForm(proSampling);
            CloseForm(verSampling);
            CloseForm(surSampling);
            CloseForm(originalData);
            CloseForm(yawForm);
            CloseForm(formNavi);
            CloseForm(formContainer);
            #endregion
        }
        /// <summary>
        /// The order matters: the refusal check comes first so a cancelled close changes nothing,
        /// the device link is released before settings are saved, and disposal and exit come last.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (iflowDevice != null && iflowDevice.DataAnalyzer != null)
            {
                DeviceState state = iflowDevice.DataAnalyzer.getdevicestate();
                // In the GPS PPS check, GPS check, acoustics check or correction-data state, the
                // user sees the communication tip, the close is cancelled, the stop-send button is
                // checked, and nothing below runs.
                if (state == DeviceState.CheckConfigurationGpsPPS
                    || state == DeviceState.CheckConfigurationGps
                    || state == DeviceState.CheckConfigurationAcoustics
                    || state == DeviceState.OperateGetCorrectData)
                {
                    MessageBox.Show(GetCommunicationTip());
                    e.Cancel = true;
                    tsbStopSend.Checked = true;
                    return;
                }
            }

            // When the monitor reports it is still alive it is aborted, and the field is cleared
            // in both cases.
            if (monitorPort != null)
            {
                if (monitorPort.IsAlive)
                {
                    monitorPort.Abort();
                }
                monitorPort = null;
            }

            // Handlers are detached and the channel closed only in the Connected state. Removing a
            // newly built delegate works because delegates compare by target and method, so it
            // matches the one added earlier.
            if (iflowDevice != null && iflowDevice.DataAnalyzer != null
                && iflowDevice.DataAnalyzer.getdevicestate() == DeviceState.Connected)
            {
                RemoveGetNewDataHandler(iflowDevice.DataAnalyzer.Msg, new ADPInfo.GetNewDataHandle(Msg_ADCPGetNewData));
                iflowDevice.DataAnalyzer.OnStateChange -= DataAnalyzer_OnStateChange;
                if (IsCommunicationOpen(GetProtocolComm(iflowDevice.DataAnalyzer)))
                {
                    CloseCommunication(GetProtocolComm(iflowDevice.DataAnalyzer));
                }
            }

            // The last-used open folders are written to LastConfig.ini beside the executable. A
            // null path is skipped, so the value already stored stays in the file.
            var last = new LastConfig(Application.StartupPath + @"\LastConfig.ini");

            if (IFlowSys.OpenFileInitPath != null)
            {
                last.SetValue("File", "OpenFileInitPath", IFlowSys.OpenFileInitPath);
            }
            if (IFlowSys.OpenSurveyFileInitPath != null)
            {
                last.SetValue("File", "OpenSurveyFileInitPath", IFlowSys.OpenSurveyFileInitPath);
            }

            // Hot keys are unbound only when the hot key option is on.
            if (IFlowSys.UseHotKey)
            {
                UnRegisterAndBindHotKey();
            }

            // Each non-null output device is unsubscribed from the GNSS, PD8 and PD7 send events
            // before its output is cleared, so no event still targets it. Its slot is then
            // emptied, and null slots are passed over.
            for (int i = 0; i < OutputDevice.Length; i++)
            {
                if (OutputDevice[i] == null) continue;
                SendGNSSDatas -= new SendSerialPortDatas(OutputDevice[i].WriteDataToPort);
                SendPD8Datas -= new SendSerialPortDatas(OutputDevice[i].WriteDataToPort);
                SendPD7Datas -= new SendSerialPortDatas(OutputDevice[i].WriteDataToPort);
                ClearSerialOutput(OutputDevice[i]);
                OutputDevice[i] = null;
            }

            // The PD7 save handler is removed only when saveIFlowInfoHandler is set.
            if (saveIFlowInfoHandler != null)
            {
                SavePD7Datas -= new SaveiFlowInfoDatas(adcpDevice_OnPD7Save);
            }

            // Native handles are released first, then this form is disposed, then the application
            // exits.
            DisposeIntPtr();
            Dispose();
            ExitApplication();
        }

        #region 新建项目
   
        /// <summary>
        /// Builds a new ProjectInfo on the current survey manager on each click. When modeFlag is 0
        /// it becomes an MDI child of this form, otherwise it stays a separate window, and
        /// NewProject then starts the project.
        /// </summary>
        private void tsmiProject_Click(object sender, EventArgs e)
        {
            projectInfo = new ProjectInfo(surveyManager);
            if (modeFlag == 0)
            {
                projectInfo.MdiParent = this;
            }
            this.projectInfo.NewProject();
        }      
        #endregion

    
    }

}
