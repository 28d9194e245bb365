/*
 * Tracks the child windows the main form can host and tears them down in bulk. Each field holds
 * one child form or dialog and stays null while no window of that kind is held. CloseAllContents
 * hands every non-null field to CloseContent and then clears it, so afterwards every field reads
 * as closed and can take a new instance. CloseAllContents2 instead passes a subset of the windows
 * to DetachContent with a null second argument and leaves their fields set, so those instances can
 * still be reached through the fields after the call.
 */
namespace IFlow
{
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;
	using FProjectTask;
	using FSurvey;
	using FReport;
	using FDeviceConnect;
	using ParamManager;
	using FCollector;

	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Every field below starts null. A non-null value is the only test either method uses to
		/// decide whether there is a window to close or detach.
		/// </summary>
		private FSurvey.SpeedContourForm speedContourForm = null;

		private FSurvey.VerticalSpeedContourForm verticalSpeedContourForm = null;

		private FSurvey.ProfileForm profileForm = null;

		private FSurvey.StickShipForm stickShipForm = null;

		private FSurvey.ParameterForm parameterForm = null;

		private FProjectTask.ProjectInfo projectInfo = null;

		private FSurvey.BottomForm bottomForm = null;

		private FSurvey.TimeSeriesesForm timeSeriesesForm = null;

		private FSurvey.SpeedProfileForm speedProfileForm = null;

		private FSurvey.HeadingForm headingForm = null;

		private FSurvey.StratifiedVelocityForm stratifyVelForm = null;

		private FSurvey.SinglePingTableForm singlePingTableForm = null;

		private FSurvey.SequentialForm sequentialForm = null;

		private FSurvey.GPSTableForm gpsTableForm = null;

		private FSurvey.ProfileAverageForm profileAverageForm = null;

		private FReport.FlowSummary flowSummary = null;

		private FDeviceConnect.PoseCalibrationForm poseCalibrationForm = null;

		private FSurvey.ShowNMEAForm showNMEA = null;

		private FSurvey.Controls.BottomTrackForm bottomTrackForm = null;

		private FProjectTask.Configuration configuration = null;

		private FSurvey.FormNavi formNavi = null;

		private FReport.FlowResult flowResult = null;

		private ParamManager.EdgePrompt edgePrompt = null;

		/// <summary>
		/// The four sampling fields (btmSampling, proSampling, verSampling, surSampling) are
		/// handled next to each other, in this same order, in both methods.
		/// </summary>
		private FSurvey.Controls.SamplingDataForm.BtmDownSamplingForm btmSampling = null;

		private FSurvey.Controls.BeamCorrectMatrix beamCorrectMatrix = null;

		private FSurvey.Controls.SamplingDataForm.ProfileDownSamplingForm proSampling = null;

		private FSurvey.Controls.SamplingDataForm.VelSamplingForm verSampling = null;

		private FSurvey.Controls.SamplingDataForm.SurSamplingForm surSampling = null;

		private SingleSurvey.Controls.YawForm yawForm = null;

		private FSurvey.FormContainer formContainer = null;

		private FSurvey.Controls.PlayBacks1 playBackForm = null;

		private FSurvey.CompassCorrectForm compassCorrectTable = null;

		private FSurvey.Controls.CompassCorrect1Form compassCorrectForm = null;

		private FReport.WinRiverIIReport winRiverIIReport = null;

		/// <summary>
		/// Unlike the other fields, this holds the standard WinForms print preview dialog.
		/// CloseAllContents still treats it like the rest and passes it to CloseContent.
		/// </summary>
		private System.Windows.Forms.PrintPreviewDialog recordPrintPreviewDialog = null;

		private FSurvey.Controls.OriginalData1Form originalData = null;

		private FSurvey.Controls.RtCameraImageForm rtCameraImageForm = null;

		private FSurvey.Controls.PDDataForm pdDataForm = null;

		private FSurvey.Controls.AcquireControl acquireControl = null;

		private FSurvey.RateOfFlowTable rateOfFlowTable = null;

		/// <summary>
		/// NoInlining makes the JIT keep this method as its own call frame instead of folding it
		/// into a caller. CloseAllContents2 carries the same attribute. The method reaches all
		/// forty fields and leaves each of them null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CloseAllContents()
		{
			// Each block closes only when its field is set and then nulls the field. A second
			// call, or a call after some windows are already gone, therefore skips those fields
			// and never hands null to CloseContent.
			if (headingForm != null)
			{
				CloseContent(headingForm);
				headingForm = null;
			}
			// formContainer is closed second here, right after headingForm. CloseAllContents2
			// detaches it last instead.
			if (formContainer != null)
			{
				CloseContent(formContainer);
				formContainer = null;
			}
			if (projectInfo != null)
			{
				CloseContent(projectInfo);
				projectInfo = null;
			}
			if (speedContourForm != null)
			{
				CloseContent(speedContourForm);
				speedContourForm = null;
			}
			if (verticalSpeedContourForm != null)
			{
				CloseContent(verticalSpeedContourForm);
				verticalSpeedContourForm = null;
			}
			if (timeSeriesesForm != null)
			{
				CloseContent(timeSeriesesForm);
				timeSeriesesForm = null;
			}
			if (speedProfileForm != null)
			{
				CloseContent(speedProfileForm);
				speedProfileForm = null;
			}
			if (stickShipForm != null)
			{
				CloseContent(stickShipForm);
				stickShipForm = null;
			}
			if (rateOfFlowTable != null)
			{
				CloseContent(rateOfFlowTable);
				rateOfFlowTable = null;
			}
			if (singlePingTableForm != null)
			{
				CloseContent(singlePingTableForm);
				singlePingTableForm = null;
			}
			if (sequentialForm != null)
			{
				CloseContent(sequentialForm);
				sequentialForm = null;
			}
			if (gpsTableForm != null)
			{
				CloseContent(gpsTableForm);
				gpsTableForm = null;
			}
			if (profileAverageForm != null)
			{
				CloseContent(profileAverageForm);
				profileAverageForm = null;
			}
			if (stickShipForm != null)
			{
				CloseContent(stickShipForm);
				stickShipForm = null;
			}
			if (profileForm != null)
			{
				CloseContent(profileForm);
				profileForm = null;
			}
			if (bottomForm != null)
			{
				CloseContent(bottomForm);
				bottomForm = null;
			}
			if (rtCameraImageForm != null)
			{
				CloseContent(rtCameraImageForm);
				rtCameraImageForm = null;
			}
			if (stratifyVelForm != null)
			{
				CloseContent(stratifyVelForm);
				stratifyVelForm = null;
			}
			if (parameterForm != null)
			{
				CloseContent(parameterForm);
				parameterForm = null;
			}
			if (btmSampling != null)
			{
				CloseContent(btmSampling);
				btmSampling = null;
			}
			if (proSampling != null)
			{
				CloseContent(proSampling);
				proSampling = null;
			}
			if (verSampling != null)
			{
				CloseContent(verSampling);
				verSampling = null;
			}
			if (surSampling != null)
			{
				CloseContent(surSampling);
				surSampling = null;
			}
			// From here on the blocks handle the remaining survey views, then the report,
			// configuration and calibration windows, then the dialog and acquisition fields. Each
			// block still follows the same close-then-clear pattern.
			if (originalData != null)
			{
				CloseContent(originalData);
				originalData = null;
			}
			if (yawForm != null)
			{
				CloseContent(yawForm);
				yawForm = null;
			}
			if (formNavi != null)
			{
				CloseContent(formNavi);
				formNavi = null;
			}
			if (showNMEA != null)
			{
				CloseContent(showNMEA);
				showNMEA = null;
			}
			if (bottomTrackForm != null)
			{
				CloseContent(bottomTrackForm);
				bottomTrackForm = null;
			}
			if (compassCorrectTable != null)
			{
				CloseContent(compassCorrectTable);
				compassCorrectTable = null;
			}
			if (beamCorrectMatrix != null)
			{
				CloseContent(beamCorrectMatrix);
				beamCorrectMatrix = null;
			}
			if (flowSummary != null)
			{
				CloseContent(flowSummary);
				flowSummary = null;
			}
			if (winRiverIIReport != null)
			{
				CloseContent(winRiverIIReport);
				winRiverIIReport = null;
			}
			if (poseCalibrationForm != null)
			{
				CloseContent(poseCalibrationForm);
				poseCalibrationForm = null;
			}
			if (configuration != null)
			{
				CloseContent(configuration);
				configuration = null;
			}
			if (flowResult != null)
			{
				CloseContent(flowResult);
				flowResult = null;
			}
			if (edgePrompt != null)
			{
				CloseContent(edgePrompt);
				edgePrompt = null;
			}
			if (playBackForm != null)
			{
				CloseContent(playBackForm);
				playBackForm = null;
			}
			if (compassCorrectForm != null)
			{
				CloseContent(compassCorrectForm);
				compassCorrectForm = null;
			}
			if (recordPrintPreviewDialog != null)
			{
				CloseContent(recordPrintPreviewDialog);
				recordPrintPreviewDialog = null;
			}
			if (pdDataForm != null)
			{
				CloseContent(pdDataForm);
				pdDataForm = null;
			}
			// Clearing acquireControl means any later null check on it treats it as closed, the
			// same as for every other field.
			if (acquireControl != null)
			{
				CloseContent(acquireControl);
				acquireControl = null;
			}
			if (rateOfFlowTable != null)
			{
				CloseContent(rateOfFlowTable);
				rateOfFlowTable = null;
			}
		}

		/// <summary>
		/// Unlike CloseAllContents, this never resets a field. Each detached form stays referenced,
		/// so a later CloseAllContents call still finds it non-null and passes it to CloseContent.
		/// It covers twenty-two of the forty fields. headingForm, projectInfo, rateOfFlowTable,
		/// showNMEA, bottomTrackForm, compassCorrectTable, beamCorrectMatrix, flowSummary,
		/// winRiverIIReport, poseCalibrationForm, configuration, flowResult, edgePrompt,
		/// playBackForm, compassCorrectForm, recordPrintPreviewDialog, pdDataForm and
		/// acquireControl are left untouched.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CloseAllContents2()
		{
			// Every DetachContent call here passes null as its second argument. The null check
			// only guards against an unset field, because a detached field is never cleared:
			// calling this twice passes the same instances to DetachContent again.
			if (speedContourForm != null)
			{
				DetachContent(speedContourForm, null);
			}
			if (verticalSpeedContourForm != null)
			{
				DetachContent(verticalSpeedContourForm, null);
			}
			if (timeSeriesesForm != null)
			{
				DetachContent(timeSeriesesForm, null);
			}
			if (speedProfileForm != null)
			{
				DetachContent(speedProfileForm, null);
			}
			if (singlePingTableForm != null)
			{
				DetachContent(singlePingTableForm, null);
			}
			if (sequentialForm != null)
			{
				DetachContent(sequentialForm, null);
			}
			if (gpsTableForm != null)
			{
				DetachContent(gpsTableForm, null);
			}
			if (profileAverageForm != null)
			{
				DetachContent(profileAverageForm, null);
			}
			if (stickShipForm != null)
			{
				DetachContent(stickShipForm, null);
			}
			if (profileForm != null)
			{
				DetachContent(profileForm, null);
			}
			if (bottomForm != null)
			{
				DetachContent(bottomForm, null);
			}
			if (rtCameraImageForm != null)
			{
				DetachContent(rtCameraImageForm, null);
			}
			if (stratifyVelForm != null)
			{
				DetachContent(stratifyVelForm, null);
			}
			if (parameterForm != null)
			{
				DetachContent(parameterForm, null);
			}
			// The sampling forms are detached in the same order in which CloseAllContents closes
			// them.
			if (btmSampling != null)
			{
				DetachContent(btmSampling, null);
			}
			if (proSampling != null)
			{
				DetachContent(proSampling, null);
			}
			if (verSampling != null)
			{
				DetachContent(verSampling, null);
			}
			if (surSampling != null)
			{
				DetachContent(surSampling, null);
			}
			if (originalData != null)
			{
				DetachContent(originalData, null);
			}
			if (yawForm != null)
			{
				DetachContent(yawForm, null);
			}
			if (formNavi != null)
			{
				DetachContent(formNavi, null);
			}
			// formContainer is detached after every other form in this method, the reverse of its
			// early position in CloseAllContents.
			if (formContainer != null)
			{
				DetachContent(formContainer, null);
			}
		}
	}
}
