/*
 * Detaches MainForm's handlers from the events it listens to: menu items, toolbar buttons, two
 * timers, the form's own lifecycle and drag-and-drop events, and events raised by the yawForm,
 * formNavi and projectInfo objects. Everything happens in one method, DisConnectedAllPlot, with
 * one `-=` per subscription. After it runs, clicks, timer ticks and child-form notifications no
 * longer reach these handlers. Several handlers are attached to more than one source, so each
 * source gets its own removal line.
 */
using FCollector;

namespace IFlow
{
    public partial class MainForm
    {
        /// <summary>
        /// Unsubscribes every event pairing listed below, one pairing per statement. Each `-=`
        /// removes one occurrence of that delegate, so a handler that was attached twice to the
        /// same event stays attached once. For standard WinForms events, removing a handler that is
        /// not attached does nothing, so a second call is harmless for those lines.
        /// </summary>
        public void DisConnectedAllPlot()
        {
            // Menu items first. Each removal must name the exact method that was attached, or the
            // handler stays connected.
            this.tsmiNewProject.Click -= this.tsmiNewProject_Click;
            this.tsmiOpenProject.Click -= this.tsmiOpenProject_Click;
            this.tsmiCloseProjet.Click -= this.tsmiCloseProjet_Click;
            this.tsmSaveProject.Click -= this.tsmSaveProject_Click;
            this.tsmiOpenLineData.Click -= this.tsmiOpenLineData_Click;
            this.tsmiProject.Click -= this.tsmiProject_Click;
            this.tsmiLoadWorkForm.Click -= this.tsmiLoadWorkForm_Click;
            this.tsmiSaveWorkForm.Click -= this.tsmiSaveWorkForm_Click;
            this.tsmiPrint.Click -= this.tsmiPrint_Click;
            this.tsmiPrintPreview.Click -= this.tsmiPrintPreview_Click;
            this.tsmiPageSet.Click -= this.tsmiPageSet_Click;
            // The item and handler names need not match, as with tsmFlowRecord and
            // tsmFlowRecord_Click1, so these lines must follow the method actually attached.
            this.tsmFlowRecord.Click -= this.tsmFlowRecord_Click1;
            // tsmiResult shares tsmiFlowTable_Click with the tsbResult toolbar button. Each
            // removal detaches only its own source, so both lines are needed.
            this.tsmiResult.Click -= this.tsmiFlowTable_Click;
            this.tsmiMeaProjectData.Click -= this.tsmiMeaProjectData_Click;
            this.tsmExcel.Click -= this.tsmExcel_Click;
            this.tsmClassicData.Click -= this.tsmClassicData_Click;
            this.tsmiDefineOut.Click -= this.tsmiDefineOut_Click;
            this.tsmiPD0.Click -= this.tsmiPD0Output_Click;
            this.tsmiMMT.Click -= this.tsmiMMT_Click;
            this.tsmiPD7DataSave.Click -= this.tsmiPD7DataSave_Click;
            this.tsmClbOutput.Click -= this.tsmClbOutput_Click;
            this.tsmiConnect.Click -= this.tsmiConnect_Click;
            this.tsmiSerialOutput.Click -= this.tsmiSerialOutput_Click;
            this.tsmiNetDataSave.Click -= this.tsmiNetDataSave_Click;
            this.tsmiSaveSetting.Click -= this.tsmiSaveSetting_Click;
            this.tsmiCacheSetting.Click -= this.tsmiCacheSetting_Click;
            this.tsmiUnitEnglish.Click -= this.tsmiUnitEnglish_Click;
            this.tsmiUnitMetric.Click -= this.tsmiUnitMetric_Click;
            this.tsmiUnitNautical.Click -= this.tsmiUnitNautical_Click;
            this.tsmiUnitCustom.Click -= this.tsmiUnitCustom_Click;
            this.tsmiCoordSet.Click -= this.tsmiCoordSet_Click;
            this.tsmiMapSet.Click -= this.tsmiMapSet_Click;
            this.tsmiCollectData.Click -= this.tsmiCollectData_Click;
            this.tsmiCommandLog.Click -= this.tsmiCommandLog_Click;
            this.tsmiCurrentConfig.Click -= this.tsmiCurrentConfig_Click;
            this.tsmDefaultLayout.Click -= this.tsmDefaultLayout_Click;
            this.tsmiMeasureManage.Click -= this.tsmiMeasureManage_Click;
            this.tsmiSummary.Click -= this.tsmiSummary_Click;
            this.tsmiSpeedContour.Click -= this.tsmiSpeedContour_Click;
            this.tsmiProfile.Click -= this.tsmiProfile_Click;
            this.tsmiBottom.Click -= this.tsmiBottom_Click;
            this.tsmiTimeSeries.Click -= this.tsmiTimeSeries_Click;
            // Five items share tsmiChildTimeSeries_Click. Each item holds its own subscription, so
            // dropping any of these lines leaves that item still calling the handler.
            this.tsmiCompass.Click -= this.tsmiChildTimeSeries_Click;
            this.tsmiPitchRoll.Click -= this.tsmiChildTimeSeries_Click;
            this.tsmiVel.Click -= this.tsmiChildTimeSeries_Click;
            this.tsmiFlow.Click -= this.tsmiChildTimeSeries_Click;
            this.tsmiTemperature.Click -= this.tsmiChildTimeSeries_Click;
            this.tsmiNavigation.Click -= this.tsmiNavigation_Click;
            this.tsmiSpeedProfile.Click -= this.tsmiSpeedProfile_Click;
            this.tsmiHeading.Click -= this.tsmiHeading_Click;
            this.tsmiStratifiedVel.Click -= this.tsmiStratifiedVel_Click;
            this.tsmiFourNoise.Click -= this.tsmiFourNoise_Click;
            this.tsmiAcquireControl.Click -= this.tsmiAcquireControl_Click;
            this.tsmiParameter.Click -= this.tsmiParameter_Click;
            this.tsmiSingePing.Click -= this.tsmiSingePing_Click;
            this.tsmiSequential.Click -= this.tsmiSequential_Click;
            this.tsmiAveragePro.Click -= this.tsmiAveragePro_Click;
            this.tsmiGPSTable.Click -= this.tsmiGPSTable_Click;
            this.tsmiShowNMEA.Click -= this.tsmiShowNMEA_Click;
            this.tsmiCompassCorr.Click -= this.tsmiCompassCorr_Click;
            // Here too the handler name differs from the item name (tsmBottom_Click on
            // tsmiBottomTrack), and the same holds further down for the stop, baud-rate, DSP
            // upgrade and setting items.
            this.tsmiBottomTrack.Click -= this.tsmBottom_Click;
            this.tsmBtmSample.Click -= this.tsmBtmSample_Click;
            this.tsmProSample.Click -= this.tsmProSample_Click;
            this.tsmVelSample.Click -= this.tsmVelSample_Click;
            this.tsmSurSample.Click -= this.tsmSurSample_Click;
            this.tsmiBeamCorrectMatrix.Click -= this.tsmiBeamCorrectMatrix_Click;
            this.tsmiPDData.Click -= this.tsmiPDData_Click;
            this.tsmiPlanLine.Click -= this.tsmiPlanLine_Click;
            this.tsmiSurveyNavigation.Click -= this.tsmiSurveyNavigation_Click;
            this.tsmiRtCamera.Click -= this.tsmiRtCamera_Click;
            this.tsmChinese.Click -= this.tsmChinese_Click;
            this.tsmEnglish.Click -= this.tsmEnglish_Click;
            this.tsmiRecord.Click -= this.tsmiRecord_Click;
            this.tsmiStopSend.Click -= this.tsmiStopLanuch_Click;
            this.tsmiAttitude.Click -= this.tsmiAttitude_Click;
            this.tsmiSelfInspection.Click -= this.tsmiSelfInspection_Click;
            this.tsmiBeamCorrect.Click -= this.tsmiBeamCorrect_Click;
            this.tsmiBaudRate.Click -= this.tsmBaudRate_Click;
            this.tsmiPortTest.Click -= this.tsmiPortTest_Click;
            this.tsmiDeviceSerialNum.Click -= this.tsmiDeviceSerialNum_Click;
            this.tsmiDSPUpgrade.Click -= this.tsmiFirmwareUpgrade_Click;
            this.tsmiFPGAUpgrade.Click -= this.tsmiFPGAUpgrade_Click;
            this.tsmiCommPort.Click -= this.tsmiCommPort_Click;
            this.tsmiWorkMode.Click -= this.tsmiWorkMode_Click;
            this.tsmiDiskManage.Click -= this.tsmiDiskManage_Click;
            this.tsmiDataCut.Click -= this.tsmiDataCut_Click;
            this.tsmiSetting.Click -= this.tsmSetting_Click;
            this.tsmiUserGuide.Click -= this.tsmiUserGuide_Click;
            this.tsmiDeveloperMode.Click -= this.tsmiDeveloperMode_Click;
            this.tsmiUpdateCheck.Click -= this.tsmiUpdateCheck_Click;
            this.tsmiVesionInfo.Click -= this.tsmiVesionInfo_Click;
            this.mnsPlayBack.Click -= this.mnsPlayBack_Click;
            this.tsmiStack.Click -= this.tsmiStack_Click;
            this.tsmiHorizontal.Click -= this.tsmiHorizontal_Click;
            this.tsmiVertical.Click -= this.tsmiVertical_Click;
            this.tsmiDefault.Click -= this.tsmiDefault_Click;
            this.tsmiCommonMode.Click -= this.tsmiCommonMode_Click;
            this.tsmiDockMode.Click -= this.tsmiDockMode_Click;
            // Removing Tick only stops these handlers from running. The timers are not stopped
            // here and keep ticking with nothing attached from this form.
            this.timer1.Tick -= this.timer1_Tick;
            this.timer2.Tick -= this.timer2_Tick;
            // Toolbar buttons follow, using the same pairing rules as the menu items.
            this.tsbQuickConnect.Click -= this.tsbQuickConnect_Click;
            this.tsbDeviceConnect.Click -= this.tsbDeviceConnect_Click;
            this.tsbRecord.Click -= this.tsbRecord_Click;
            this.tsbStopSend.Click -= this.tsbStopSend_Click;
            this.tsbRtModify.Click -= this.tsbModify_Click;
            this.tsbSumFlow.Click -= this.tsbSumFlow_Click;
            this.tsbResult.Click -= this.tsmiFlowTable_Click;
            // tsbDownList is wired through MouseDown, not Click, so the removal must name that
            // event.
            this.tsbDownList.MouseDown -= this.tsbDownList_MouseDown;
            // These are the form's own events. After this point MainForm_FormClosing no longer
            // runs when the form closes, and drag-and-drop onto the form is no longer handled.
            this.Activated -= this.MainForm_Activated;
            this.Deactivate -= this.MainForm_Deactivate;
            this.FormClosing -= this.MainForm_FormClosing;
            this.Load -= this.MainForm_Load;
            this.DragDrop -= this.MainForm_DragDrop;
            this.DragEnter -= this.MainForm_DragEnter;
            // The yawForm, formNavi and projectInfo fields must be non-null here. Accessing an
            // event on a null reference throws NullReferenceException and skips the remaining
            // lines.
            this.yawForm.FormClosing -= this.YawForm_FormClosing;
            this.formNavi.YawEvent -= this.surveyForm_YawEvent;
            this.projectInfo.OnProjectChange -= this.ProjectInfo_OnProjectChange;
            // projectInfo's OnPlay goes to tsbPlay_Click, which is named after a toolbar button.
            // This line removes only projectInfo's subscription.
            this.projectInfo.OnPlay -= this.tsbPlay_Click;
            // tsmiPDData_Click was also detached from the tsmiPDData menu item above. Both
            // removals are needed to fully disconnect it.
            this.projectInfo.OnPDData -= this.tsmiPDData_Click;
            this.projectInfo.OnNewProject -= this.InitAndLoadingNewProject;
            this.projectInfo.ShowOrClosePlayForm -= this.ShowOrClosePalyForm;
            this.projectInfo.OnCloseProject -= this.CloseProjet;
            // This is the last subscription. Any handler added elsewhere but not listed in this
            // method stays connected.
            this.projectInfo.FormClosing -= this.ProjectInfo_FormClosing;
        }
    }
}
