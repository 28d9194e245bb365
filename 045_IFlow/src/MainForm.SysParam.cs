using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FReport;
using FCollector.DataStruct;
using FProjectTask;
using FSurvey;
using FCollector;
using FSurvey.Controls;
using WeifenLuo.WinFormsUI.Docking;
using ParamManager;
using FSurvey.Controls.SamplingDataForm;
using FSurveyLib;
using SingleSurvey.Controls;
using System.Security.Cryptography;

namespace IFlow {
    public partial class MainForm : Form {
        #region 初始化方法

        /// <summary>
        /// 创建各个窗体并绑定事件
        /// </summary>
        private void InitSysParam() {
            speedContourForm = new SpeedContourForm(surveyLine);
            profileForm = new ProfileForm(surveyLine);
            bottomForm = new BottomForm(surveyLine);
            compassForm = new CompassForm();
            pitchRollForm = new PitchRollForm();
            velForm = new VelForm();
            flowForm = new FlowForm();
            temperatureForm = new TemperatureForm();
            // The time-series view takes in the five gauge forms, so they must be built before it.
            timeSeriesesForm = new TimeSeriesesForm(surveyLine, compassForm, pitchRollForm, velForm, flowForm, temperatureForm);

            // The menu checks copy each gauge form's current hidden state, so the menu starts in
            // step with those forms.
            tsmiCompass.Checked = !compassForm.IsHidden;
            tsmiPitchRoll.Checked = !pitchRollForm.IsHidden;
            tsmiVel.Checked = !velForm.IsHidden;
            tsmiFlow.Checked = !flowForm.IsHidden;
            tsmiTemperature.Checked = !temperatureForm.IsHidden;

            stickShipForm = new StickShipForm(surveyLine);
            speedProfileForm = new SpeedProfileForm(surveyLine);
            headingForm = new HeadingForm();
            stratifyVelForm = new StratifiedVelocityForm(surveyLine);
            rtCameraImageForm = new RtCameraImageForm();
            parameterForm = new ParameterForm(surveyLine);
            singlePingTableForm = new SinglePingTableForm(surveyLine);
            sequentialForm = new SequentialForm(surveyLine);
            gpsTableForm = new GPSTableForm(surveyLine);
            profileAverageForm = new ProfileAverageForm(surveyLine);

            // The project window drives project loading, closing and playback, so its events are
            // bound to this form's handlers right after it is created.
            projectInfo = new ProjectInfo(surveyManager);
            projectInfo.OnProjectChange += ProjectInfo_OnProjectChange;
            projectInfo.StopDataAutoPalying += tsbPlay_Click;
            projectInfo.OnOpenPDDataForm += tsmiPDData_Click;
            projectInfo.InitNewProjectAndLoading += InitAndLoadingNewProject;
            projectInfo.ShowOrClosePlayForm += ShowOrClosePalyForm;
            projectInfo.CloseCurProject += CloseProjet;
            projectInfo.FormClosing += ProjectInfo_FormClosing;

            flowSummary = new FlowSummary();
            showNMEA = new ShowNMEAForm(surveyLine);
            configuration = new FProjectTask.Configuration(surveyManager);
            formNavi = new FormNavi(surveyLine);
            formNavi.YawEvent += surveyForm_YawEvent;
            yawForm = new YawForm();
            yawForm.FormClosing += YawForm_FormClosing;
            // The container holds the navigation and yaw forms, so both are created and their
            // events are wired first.
            formContainer = new FormContainer(formNavi, yawForm);
            edgePrompt = new EdgePrompt(surveyLine);
            bottomTrackForm = new BottomTrackForm(surveyLine);
            pdDataForm = new PDDataForm(surveyLine);
            acquireControl = new AcquireControl();
            rateOfFlowTable = new RateOfFlowTable(surveyLine);
            btmSampling = new BtmDownSamplingForm(surveyLine);
            proSampling = new ProfileDownSamplingForm(surveyLine);
            verSampling = new VelSamplingForm(surveyLine);
            surSampling = new SurSamplingForm(surveyLine);
            beamCorrectMatrix = new BeamCorrectMatrix(surveyLine);
            compassCorrectTable = new CompassCorrectForm();
            originalData = new OriginalData1Form();

            // Each menu item is paired with the dock view it shows or hides. The five gauge forms
            // are not listed here; their menu state goes through SetChildFormView instead.
            MenuitemForm = new Dictionary<ToolStripMenuItem, DockContent>
            {
                { tsmiNavigation, stickShipForm },
                { tsmiHeading, headingForm },
                { tsmiProfile, profileForm },
                { tsmiStratifiedVel, stratifyVelForm },
                { tsmiSpeedContour, speedContourForm },
                { tsmiRtCamera, rtCameraImageForm },
                { tsmiTimeSeries, timeSeriesesForm },
                { tsmiBottom, bottomForm },
                { tsmiSpeedProfile, speedProfileForm },
                { tsmiParameter, parameterForm },
                { tsmiSingePing,singlePingTableForm },
                { tsmiSequential, sequentialForm },
                { tsmiGPSTable, gpsTableForm },
                { tsmiShowNMEA, showNMEA },
                { tsmiAveragePro, profileAverageForm },
                { tsmiSurveyNavigation, formContainer },
                { tsmBtmSample, btmSampling },
                { tsmProSample, proSampling },
                { tsmVelSample, verSampling },
                { tsmSurSample, surSampling },
                { tsmiCompassCorr, compassCorrectTable },
                { tsmiBottomTrack, bottomTrackForm },
                { tsmiBeamCorrectMatrix, beamCorrectMatrix },
                { tsmiFourNoise, originalData },
                { tsmiPDData, pdDataForm },
                { tsmiAcquireControl, acquireControl },
                { tsmiRateOfFlowTable, rateOfFlowTable },
            };

            // 绑定定点测流Form的改变菜单事件
            stickShipForm.ChangeMenuView = SetfFormView;
            headingForm.ChangeMenuView = SetfFormView;
            stratifyVelForm.ChangeMenuView = SetfFormView;
            profileForm.ChangeMenuView = SetfFormView;
            bottomForm.ChangeMenuView = SetfFormView;
            speedContourForm.ChangeMenuView = SetfFormView;
            timeSeriesesForm.ChangeMenuView = SetfFormView;
            speedProfileForm.ChangeMenuView = SetfFormView;
            parameterForm.ChangeMenuView = SetfFormView;
            singlePingTableForm.ChangeMenuView = SetfFormView;
            sequentialForm.ChangeMenuView = SetfFormView;
            gpsTableForm.ChangeMenuView = SetfFormView;
            profileAverageForm.ChangeMenuView = SetfFormView;
            formContainer.ChangeMenuView = SetfFormView;
            btmSampling.ChangeMenuView = SetfFormView;
            proSampling.ChangeMenuView = SetfFormView;
            verSampling.ChangeMenuView = SetfFormView;
            surSampling.ChangeMenuView = SetfFormView;
            originalData.ChangeMenuView = SetfFormView;
            rtCameraImageForm.ChangeMenuView = SetfFormView;
            showNMEA.ChangeMenuView = SetfFormView;
            beamCorrectMatrix.ChangeMenuView = SetfFormView;
            compassCorrectTable.ChangeMenuView = SetfFormView;
            bottomTrackForm.ChangeMenuView = SetfFormView;
            pdDataForm.ChangeMenuView = SetfFormView;
            acquireControl.ChangeMenuView = SetfFormView;
            rateOfFlowTable.ChangeMenuView = SetfFormView;
            // The gauge forms live inside the time-series view, so they report menu changes
            // through a separate handler from the top-level views.
            compassForm.ChangeMenuView = SetChildFormView;
            pitchRollForm.ChangeMenuView = SetChildFormView;
            velForm.ChangeMenuView = SetChildFormView;
            flowForm.ChangeMenuView = SetChildFormView;
            temperatureForm.ChangeMenuView = SetChildFormView;

            // Hotkey and unit settings are read only after every view exists.
            GettingHotKeySetInfos();
            GettingUnitSetInfos();
        }

        /// <summary>
        /// 关闭当前工程并加载新工程
        /// </summary>
#if REPEAT_OF_FULLER_COPY // InitAndLoadingNewProject, ResetAllSubWindowsStatus, InitIntPtr, DisposeIntPtr: the fuller copy in 010 MainForm.HotKeysAndProjectInit.cs, 010 MainForm.WindowLayout.cs is built
        private void InitAndLoadingNewProject() {
            // On the first load surveyManager is still null, so there is nothing to dispose and no
            // views to reset; InitProject then runs on either path.
            bool hadProject = surveyManager != null;
            if (surveyManager != null) {
                surveyManager.Dispose();
                // The views are reset further down, once the new FSurveyLine exists.
            }
            InitProject();

            // The new line is created only after InitProject and is then handed to surveyManager,
            // so the manager must already exist at this point.
            surveyLine = new FSurveyLine();
            // The manager's file directory is always forced back to the application start folder
            // for a new project.
            if (surveyManager.fileDirectory != Application.StartupPath) {
                surveyManager.fileDirectory = Application.StartupPath;
            }
            surveyManager.SetCurrentLine(surveyLine);
            if (hadProject) {
                ResetAllSubWindowsStatus(surveyLine);
            }
        }

        /// <summary>
        /// 重置界面信息
        /// </summary>
        /// <param name="line">系统数据源</param>
        private void ResetAllSubWindowsStatus(FSurveyLine line) {
            // Only views that took the survey line in their constructor are reset here; the views
            // created without one are not touched.
            speedContourForm.ReSetInfo(line);
            speedProfileForm.ReSetInfo(line);
            stickShipForm.ReSetInfo(line);
            profileForm.ReSetInfo(line);
            bottomForm.ReSetInfo(line);
            timeSeriesesForm.ReSetInfo(line);
            parameterForm.ReSetInfo(line);
            singlePingTableForm.ReSetInfo(line);
            sequentialForm.ReSetInfo(line);
            gpsTableForm.ReSetInfo(line);
            profileAverageForm.ReSetInfo(line);
            showNMEA.ReSetInfo(line);
            bottomTrackForm.ReSetInfo(line);
            rateOfFlowTable.ReSetInfo(line);
        }

        /// <summary>
        /// 初始化IntPtr
        /// </summary>
        private void InitIntPtr() {
            // The sizes are stored next to the pointers so that code copying structs in and out of
            // these blocks can use the same byte counts.
            IFlowSys.baseParaSize = Marshal.SizeOf(typeof(BasePara));
            // Each block is four times the struct size, e.g. a 100-byte struct gets 400 bytes.
            // AllocHGlobal does not zero the memory, and every block stays reserved until
            // DisposeIntPtr frees it.
            IFlowSys.baseParaptr = Marshal.AllocHGlobal(IFlowSys.baseParaSize * 4);
            IFlowSys.waterParaSize = Marshal.SizeOf(typeof(WaterPara));
            IFlowSys.waterParaptr = Marshal.AllocHGlobal(IFlowSys.waterParaSize * 4);
            IFlowSys.boatParaSize = Marshal.SizeOf(typeof(BoatPara));
            IFlowSys.boatParaptr = Marshal.AllocHGlobal(IFlowSys.boatParaSize * 4);
            IFlowSys.flowParaSize = Marshal.SizeOf(typeof(FlowPara));
            IFlowSys.flowParaptr = Marshal.AllocHGlobal(IFlowSys.flowParaSize * 4);
        }

        /// <summary>
        /// 释放结构对象
        /// </summary>
        private void DisposeIntPtr() {
            // All four blocks are freed in one try, so this must run once only, after InitIntPtr,
            // and nothing may use the pointers afterwards.
            try {
                Marshal.FreeHGlobal(IFlowSys.baseParaptr);
                Marshal.FreeHGlobal(IFlowSys.waterParaptr);
                Marshal.FreeHGlobal(IFlowSys.boatParaptr);
                Marshal.FreeHGlobal(IFlowSys.flowParaptr);
            } catch (Exception ex) {
                // Builds a location tag from the type and method names for the error report. The
                // report is skipped when no handler is attached, but the message box is always
                // shown.
                var fds = (new StackFrame()).GetMethod().ReflectedType.Namespace +
              (new StackFrame()).GetMethod().ReflectedType.FullName +
              (new StackFrame()).GetMethod().Name;

                IFlowSys.SendCurRunnningErrInfo?.Invoke(fds, ex);
                MessageBox.Show(ex.Message);
            }
        }
#endif
        #endregion
    }
}
