/*
 * Detaches MainForm's event handlers from its menu items, toolbar buttons, two timers and the
 * form's own activation, closing, load and drag-and-drop events, then hands the current
 * projectInfo to UnbindProjectInfoEvents. Each line removes one delegate from one event, and the
 * lines do not depend on each other except that all of them run before the projectInfo step. For a
 * handler to come off, its control, event and method must match what was attached.
 */
using System;
using System.Windows.Forms;

namespace IFlow
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Calling this twice does no harm, because the second pass finds nothing left to remove.
        /// If any control field read below is null, reading its event throws a
        /// NullReferenceException and none of the later lines run, so the projectInfo step would be
        /// skipped.
        /// </summary>
        public void DisConnectedAllPlot()
        {
            // A new EventHandler built for the same method on the same form equals the one that
            // was attached, so -= removes it. If that handler was never attached, the line does
            // nothing and throws nothing. If it was attached twice, only one copy comes off.
            this.tsmiNewProject.Click -= new EventHandler(this.tsmiNewProject_Click);
            this.tsmiOpenProject.Click -= new EventHandler(this.tsmiOpenProject_Click);
            this.tsmiCloseProjet.Click -= new EventHandler(this.tsmiCloseProjet_Click);
            this.tsmSaveProject.Click -= new EventHandler(this.tsmSaveProject_Click);
            this.tsmiOpenLineData.Click -= new EventHandler(this.tsmiOpenLineData_Click);
            this.tsmiProject.Click -= new EventHandler(this.tsmiProject_Click);
            this.tsmiLoadWorkForm.Click -= new EventHandler(this.tsmiLoadWorkForm_Click);
            this.tsmiSaveWorkForm.Click -= new EventHandler(this.tsmiSaveWorkForm_Click);
            this.tsmiPrint.Click -= new EventHandler(this.tsmiPrint_Click);
            this.tsmiPrintPreview.Click -= new EventHandler(this.tsmiPrintPreview_Click);
            this.tsmiPageSet.Click -= new EventHandler(this.tsmiPageSet_Click);
            // The method here is tsmFlowRecord_Click1, so the delegate must name that method
            // exactly. A method with a similar name would match nothing and would leave the
            // attached handler in place.
            this.tsmFlowRecord.Click -= new EventHandler(this.tsmFlowRecord_Click1);
            // The same tsmiFlowTable_Click method is also removed from tsbShareCodeFile further
            // down. Each removal only touches its own control's Click event, so both lines are
            // needed.
            this.tsmiResult.Click -= new EventHandler(this.tsmiFlowTable_Click);
            this.tsmiMeaProjectData.Click -= new EventHandler(this.tsmiMeaProjectData_Click);
            this.tsmExcel.Click -= new EventHandler(this.tsmExcel_Click);
            this.tsmClassicData.Click -= new EventHandler(this.tsmClassicData_Click);
            this.tsmiDefineOut.Click -= new EventHandler(this.tsmiDefineOut_Click);
            this.tsmiPD0.Click -= new EventHandler(this.tsmiPD0Output_Click);
            this.tsmiMMT.Click -= new EventHandler(this.tsmiMMT_Click);
            this.tsmiPD7DataSave.Click -= new EventHandler(this.tsmiPD7DataSave_Click);
            this.tsmClbOutput.Click -= new EventHandler(this.tsmClbOutput_Click);
            this.tsmiConnect.Click -= new EventHandler(this.tsmiConnect_Click);
            this.tsmiSerialOutput.Click -= new EventHandler(this.tsmiSerialOutput_Click);
            this.tsmiNetDataSave.Click -= new EventHandler(this.tsmiNetDataSave_Click);
            this.tsmiSaveSetting.Click -= new EventHandler(this.tsmiSaveSetting_Click);
            this.tsmiCacheSetting.Click -= new EventHandler(this.tsmiCacheSetting_Click);
            this.tsmiUnitEnglish.Click -= new EventHandler(this.tsmiUnitEnglish_Click);
            this.tsmiUnitMetric.Click -= new EventHandler(this.tsmiUnitMetric_Click);
            this.tsmiUnitNautical.Click -= new EventHandler(this.tsmiUnitNautical_Click);
            this.tsmiUnitCustom.Click -= new EventHandler(this.tsmiUnitCustom_Click);
            this.tsmiCoordSet.Click -= new EventHandler(this.tsmiCoordSet_Click);
            this.tsmiMapSet.Click -= new EventHandler(this.tsmiMapSet_Click);
            this.tsmiCollectData.Click -= new EventHandler(this.tsmiCollectData_Click);
            this.tsmiCommandLog.Click -= new EventHandler(this.tsmiCommandLog_Click);
            this.tsmiCurrentConfig.Click -= new EventHandler(this.tsmiCurrentConfig_Click);
            this.tsmDefaultLayout.Click -= new EventHandler(this.tsmDefaultLayout_Click);
            this.tsmiMeasureManage.Click -= new EventHandler(this.tsmiMeasureManage_Click);
            this.tsmiSummary.Click -= new EventHandler(this.tsmiSummary_Click);
            this.tsmiSpeedContour.Click -= new EventHandler(this.tsmiSpeedContour_Click);
            this.tsmiProfile.Click -= new EventHandler(this.tsmiProfile_Click);
            this.tsmiBottom.Click -= new EventHandler(this.tsmiBottom_Click);
            this.tsmiTimeSeries.Click -= new EventHandler(this.tsmiTimeSeries_Click);
            // Five items (compass, pitch/roll, velocity, flow, temperature) share
            // tsmiChildTimeSeries_Click. Each item keeps its own invocation list, so each needs
            // its own removal, and removing it from one leaves the other four wired.
            this.tsmiCompass.Click -= new EventHandler(this.tsmiChildTimeSeries_Click);
            this.tsmiPitchRoll.Click -= new EventHandler(this.tsmiChildTimeSeries_Click);
            this.tsmiVel.Click -= new EventHandler(this.tsmiChildTimeSeries_Click);
            this.tsmiFlow.Click -= new EventHandler(this.tsmiChildTimeSeries_Click);
            this.tsmiTemperature.Click -= new EventHandler(this.tsmiChildTimeSeries_Click);
            this.tsmiNavigation.Click -= new EventHandler(this.tsmiNavigation_Click);
            this.tsmiSpeedProfile.Click -= new EventHandler(this.tsmiSpeedProfile_Click);
            this.tsmiHeading.Click -= new EventHandler(this.tsmiHeading_Click);
            this.tsmiStratifiedVel.Click -= new EventHandler(this.tsmiStratifiedVel_Click);
            this.tsmiFourNoise.Click -= new EventHandler(this.tsmiFourNoise_Click);
            this.tsmiAcquireControl.Click -= new EventHandler(this.tsmiAcquireControl_Click);
            this.tsmiParameter.Click -= new EventHandler(this.tsmiParameter_Click);
            this.tsmiSingePing.Click -= new EventHandler(this.tsmiSingePing_Click);
            this.tsmiSequential.Click -= new EventHandler(this.tsmiSequential_Click);
            this.tsmiAveragePro.Click -= new EventHandler(this.tsmiAveragePro_Click);
            this.tsmiGPSTable.Click -= new EventHandler(this.tsmiGPSTable_Click);
            this.tsmiShowNMEA.Click -= new EventHandler(this.tsmiShowNMEA_Click);
            this.tsmiCompassCorr.Click -= new EventHandler(this.tsmiCompassCorr_Click);
            // The handler method here does not follow the control name: tsmiBottomTrack is paired
            // with tsmBottom_Click. Any pairing changed here must mirror the subscription, or the
            // attached handler stays live.
            this.tsmiBottomTrack.Click -= new EventHandler(this.tsmBottom_Click);
            this.tsmBtmSample.Click -= new EventHandler(this.tsmBtmSample_Click);
            this.tsmProSample.Click -= new EventHandler(this.tsmProSample_Click);
            this.tsmVelSample.Click -= new EventHandler(this.tsmVelSample_Click);
            this.tsmSurSample.Click -= new EventHandler(this.tsmSurSample_Click);
            this.tsmiBeamCorrectMatrix.Click -= new EventHandler(this.tsmiBeamCorrectMatrix_Click);
            this.tsmiPDData.Click -= new EventHandler(this.tsmiPDData_Click);
            this.tsmiPlanLine.Click -= new EventHandler(this.tsmiPlanLine_Click);
            this.tsmiSurveyNavigation.Click -= new EventHandler(this.tsmiSurveyNavigation_Click);
            this.tsmiRtCamera.Click -= new EventHandler(this.tsmiRtCamera_Click);
            this.tsmChinese.Click -= new EventHandler(this.tsmChinese_Click);
            this.tsmEnglish.Click -= new EventHandler(this.tsmEnglish_Click);
            this.tsmiRecord.Click -= new EventHandler(this.tsmiRecord_Click);
            // The pairings from here down (StopSend with tsmiStopLanuch_Click, BaudRate with
            // tsmBaudRate_Click, DSPUpgrade with tsmiFirmwareUpgrade_Click, Setting with
            // tsmSetting_Click, VersionInfo with tsmiVesionInfo_Click) are also not derived from
            // the control names. They must keep matching the subscriptions.
            this.tsmiStopSend.Click -= new EventHandler(this.tsmiStopLanuch_Click);
            this.tsmiAttitude.Click -= new EventHandler(this.tsmiAttitude_Click);
            this.tsmiSelfInspection.Click -= new EventHandler(this.tsmiSelfInspection_Click);
            this.tsmiBeamCorrect.Click -= new EventHandler(this.tsmiBeamCorrect_Click);
            this.tsmiBaudRate.Click -= new EventHandler(this.tsmBaudRate_Click);
            this.tsmiPortTest.Click -= new EventHandler(this.tsmiPortTest_Click);
            this.tsmiDeviceSerialNum.Click -= new EventHandler(this.tsmiDeviceSerialNum_Click);
            this.tsmiDSPUpgrade.Click -= new EventHandler(this.tsmiFirmwareUpgrade_Click);
            this.tsmiFPGAUpgrade.Click -= new EventHandler(this.tsmiFPGAUpgrade_Click);
            this.tsmiCommPort.Click -= new EventHandler(this.tsmiCommPort_Click);
            this.tsmiWorkMode.Click -= new EventHandler(this.tsmiWorkMode_Click);
            this.tsmiDiskManage.Click -= new EventHandler(this.tsmiDiskManage_Click);
            this.tsmiDataCut.Click -= new EventHandler(this.tsmiDataCut_Click);
            this.tsmiSetting.Click -= new EventHandler(this.tsmSetting_Click);
            this.tsmiUserGuide.Click -= new EventHandler(this.tsmiUserGuide_Click);
            this.tsmiDeveloperMode.Click -= new EventHandler(this.tsmiDeveloperMode_Click);
            this.tsmiUpdateCheck.Click -= new EventHandler(this.tsmiUpdateCheck_Click);
            this.tsmiVersionInfo.Click -= new EventHandler(this.tsmiVesionInfo_Click);
            this.mnsPlayBack.Click -= new EventHandler(this.mnsPlayBack_Click);
            this.tsmiStack.Click -= new EventHandler(this.tsmiStack_Click);
            this.tsmiHorizontal.Click -= new EventHandler(this.tsmiHorizontal_Click);
            this.tsmiVertical.Click -= new EventHandler(this.tsmiVertical_Click);
            this.tsmiDefault.Click -= new EventHandler(this.tsmiDefault_Click);
            this.tsmiCommonMode.Click -= new EventHandler(this.tsmiCommonMode_Click);
            this.tsmiDockMode.Click -= new EventHandler(this.tsmiDockMode_Click);
            // Removing Tick handlers does not stop either timer. Enabled stays as it was, so the
            // timer keeps ticking with no handler to run.
            this.timer1.Tick -= new EventHandler(this.timer1_Tick);
            this.timer2.Tick -= new EventHandler(this.timer2_Tick);
            this.tsbQuickConnect.Click -= new EventHandler(this.tsbQuickConnect_Click);
            this.tsbDeviceConnect.Click -= new EventHandler(this.tsbDeviceConnect_Click);
            this.tsbRecord.Click -= new EventHandler(this.tsbRecord_Click);
            this.tsbStopSend.Click -= new EventHandler(this.tsbStopSend_Click);
            this.tsbRtModify.Click -= new EventHandler(this.tsbModify_Click);
            this.tsbSumFlow.Click -= new EventHandler(this.tsbSumFlow_Click);
            // This toolbar button is paired with the menu's flow-table handler, not a share
            // handler, so this delegate must name tsmiFlowTable_Click to match.
            this.tsbShareCodeFile.Click -= new EventHandler(this.tsmiFlowTable_Click);
            // The only non-Click control event in the method. MouseDown requires a
            // MouseEventHandler, and a plain EventHandler would not compile against it.
            this.tsbDownList.MouseDown -= new MouseEventHandler(this.tsbDownList_MouseDown);
            // From here on, this refers to the form itself, so these lines detach the form's own
            // lifecycle and drag-and-drop events rather than a child control's.
            this.Activated -= new EventHandler(this.MainForm_Activated);
            this.Deactivate -= new EventHandler(this.MainForm_Deactivate);
            // Once this handler is gone, closing the form no longer runs MainForm_FormClosing.
            // That handler then cannot set Cancel, and any work it does at close is skipped.
            this.FormClosing -= new FormClosingEventHandler(this.MainForm_FormClosing);
            // Load is raised once, when the form is first shown. Removing the handler after that
            // point has no visible effect, while removing it before the first Show keeps
            // MainForm_Load from ever running.
            this.Load -= new EventHandler(this.MainForm_Load);
            this.DragDrop -= new DragEventHandler(this.MainForm_DragDrop);
            this.DragEnter -= new DragEventHandler(this.MainForm_DragEnter);
            // The projectInfo value read at this moment is the one unbound. An object assigned to
            // projectInfo later is not affected by this call.
            this.UnbindProjectInfoEvents(this.projectInfo);
        }
    }
}
