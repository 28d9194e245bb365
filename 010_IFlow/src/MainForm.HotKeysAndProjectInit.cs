using FCollector.DataStruct;
using FCollector.Functions;
using FProjectTask;
using FSurvey;
using FSurvey.Controls;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
namespace IFlow
{
    public partial class MainForm : System.Windows.Forms.Form
    {
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Subtract_OnHotKey(object sender, global::System.EventArgs e)
		{
			if (IFlowSys.IFowTask.SurveyStatus != SurveyStatusType.PlayBack)
			{
				return;
			}
			if (playBackForm == null)
			{
				playBackForm = new PlayBacks1(surveyManager.CurrentLine, tbPlyabackBar, tsbPlay);
			}
			playBackForm.KeyDowm(sender, new KeyEventArgs(Keys.Left)); // the keypad minus steps the playback back
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Ctrl_B_OnHotKey(object sender, System.EventArgs e)
		{
			SetCurrentLineReference(0);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Ctrl_G_OnHotKey(object sender, System.EventArgs e)
		{
			SetCurrentLineReference(1);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Ctrl_V_OnHotKey(object sender, System.EventArgs e)
		{
			SetCurrentLineReference(2);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Ctrl_N_OnHotKey(object sender, System.EventArgs e)
		{
			SetCurrentLineReference(3);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void GettingHotKeySetInfos()
		{
			// The hotkeys are on only when the HOTKEYSET/usehotkey value in Ini/System.ini is
			// exactly "1"; any other text turns them off.
			IFlowSys.UseHotKey = new LastConfig(AppDomain.CurrentDomain.BaseDirectory + "Ini/System.ini").LoadLastPara(null, "HOTKEYSET", "usehotkey").ToString() == "1";
		}

#if REPEAT_OF_FULLER_COPY // SetCurrentLineReference: the fuller copy in 045 MainForm.LineReference.cs is built
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SetCurrentLineReference(int type)
		{
			MainForm.ReferenceRefresher refresher = new MainForm.ReferenceRefresher();
			refresher.Owner = this;
			refresher.type = type;
			// The refresher is built before the guard, but nothing is started when a switch is
			// already running, no survey manager exists, or a live survey is in progress.
			if (threadKey)
			{
				return;
			}
			if (surveyManager == null || IFlowSys.IFowTask.CurSurveyStatus == SurveyStatusType.Survey)
			{
				return;
			}
			refresher.form = new SwitchForm(GlobalWords.reSelectReference);
			Thread thread = new Thread(new ThreadStart(refresher.RefreshReference));
			// The worker copies the UI thread's culture so any text or number formatting it does
			// matches the rest of the UI.
			thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
			thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
			thread.IsBackground = true;
			thread.Start();
			// threadKey is set only if the worker is still running right after Start; while it is
			// true, further reference hotkeys are ignored, so the refresher must clear it when it
			// finishes or the hotkeys stay locked.
			threadKey = thread.IsAlive;
			refresher.form.StartPosition = FormStartPosition.CenterScreen;
			refresher.form.FormBorderStyle = FormBorderStyle.None;
			// ShowDialog blocks the UI thread and input until the refresher closes the switch
			// form; the worker is started first so the dialog can be dismissed from it.
			refresher.form.ShowDialog();
		}
#endif

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ChangeReference(int type, FSurveyLine[] lines)
		{
			for (int j = 0; j < lines.Length; j++)
			{
				FSurveyLine fsurveyLine = lines[j];
				if (fsurveyLine == null)
				{
					// The first null entry ends the whole pass, so lines after it keep their old
					// reference; a null entry is treated as the end of the data.
					return;
				}
				switch (type)
				{
				case 0:
					fsurveyLine.BackPara.Reference = 0;
					break;
				case 1:
					fsurveyLine.BackPara.Reference = 1;
					break;
				case 2:
					fsurveyLine.BackPara.Reference = 2;
					break;
				case 3:
					fsurveyLine.BackPara.Reference = 3;
					break;
				}
				// Only lines other than the one currently shown in the survey manager are reloaded
				// from the project directory; the shown line already holds its data.
				if (fsurveyLine.FileName != (surveyManager.CurrentLine).FileName)
				{
					fsurveyLine.ReloadRecordListData();
					if (fsurveyLine.iFlowRecordList.Count <= 0)
					{
						// A line that loads no records stops the pass, because the steps below
						// index the last record and would fail on an empty list.
						return;
					}
				}
				// The task gets a clone of the line's parameters, so later edits to the task
				// settings do not change the line's own BackPara.
				IFlowSys.IFowTask.ParaSet = (ParaSet)fsurveyLine.BackPara.Clone();
				IFlowSys.IFowTask.ParaSet.Reference = fsurveyLine.BackPara.Reference;
				// A type outside 0 to 3 leaves the line's reference unchanged, but the task still
				// takes whatever reference the line already has.
				IFlowSys.IFowTask.CurRefer = (ReferType)fsurveyLine.BackPara.Reference;
				if ((surveyManager.CurrentLine).FileName == fsurveyLine.FileName)
				{
					surveyManager.CurrentLine = fsurveyLine;
					if (fsurveyLine.DataCount <= 0)
					{
						continue;
					}
					// The view is refreshed with the last record, index DataCount - 1; with 20
					// records that is record 19.
					surveyManager.UpdateRecord((surveyManager.CurrentLine).iFlowRecordList[fsurveyLine.DataCount - 1]);
				}
				fsurveyLine.PreViewEdit(fsurveyLine.iFlowRecordList[fsurveyLine.DataCount - 1], false);
			}
		}

#if REPEAT_OF_FULLER_COPY // InitSysParam: the fuller copy in 045 MainForm.SysParam.cs is built
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitSysParam()
		{
			Stopwatch stopwatch = Stopwatch.StartNew();
			speedContourForm = new SpeedContourForm(surveyLine);
			profileForm = new ProfileForm(surveyLine);
			configuration = new Configuration(surveyManager);
			edgePrompt = new ParamManager.EdgePrompt(surveyLine);
			acquireControl = new AcquireControl();
			stickShipForm = new StickShipForm(surveyLine);
			parameterForm = new ParameterForm(surveyLine);
			gpsTableForm = new GPSTableForm(surveyLine);
			BindProjectInfoEvents(projectInfo = new ProjectInfo(surveyManager));
			stopwatch.Stop();
			Console.WriteLine("InitSysParam: {0} ms", stopwatch.ElapsedMilliseconds);
			// This map pairs each view menu item with its docked window. Windows not created in
			// this method are added with their current field value, which may still be null.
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
				{ tsmiSingePing, singlePingTableForm },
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
				{ tsmiVerticalSpeedContour, verticalSpeedContourForm }
			};
			// Each of these windows calls SetfFormView when its visibility changes, so the menu
			// check states stay in step with the docked windows.
			speedContourForm.ChangeMenuView = delegate
			{
				this.SetfFormView();
			};
			stickShipForm.ChangeMenuView = delegate
			{
				this.SetfFormView();
			};
			profileForm.ChangeMenuView = delegate
			{
				this.SetfFormView();
			};
			parameterForm.ChangeMenuView = delegate
			{
				this.SetfFormView();
			};
			acquireControl.ChangeMenuView = delegate
			{
				this.SetfFormView();
			};
			gpsTableForm.ChangeMenuView = delegate
			{
				this.SetfFormView();
			};
			// App settings load on a pool thread, so LoadAppSettings must not touch controls
			// directly.
			Task.Run(new Action(LoadAppSettings));
		}
#endif

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitAndLoadingNewProject()
		{
			// The old project's data is cleared and every open window is reset before InitProject
			// and the new line replace them.
			if (surveyManager != null)
			{
				surveyManager.LinesClear();
				ResetAllSubWindowsStatus(surveyLine);
			}
			InitProject();
			surveyLine = new FSurveyLine();
			// The directory is only assigned when it has changed.
			if (surveyManager.fileDirectory != IFlowSys.CurProjectPath)
			{
				surveyManager.fileDirectory = IFlowSys.CurProjectPath;
			}
			surveyManager.CurrentLine = surveyLine;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ResetAllSubWindowsStatus(FSurveyLine line)
		{
			if (verticalSpeedContourForm != null)
			{
				verticalSpeedContourForm.ResetFormToInitState(line);
			}
			if (speedContourForm != null)
			{
				speedContourForm.ResetFormToInitState(line);
			}
			if (speedProfileForm != null)
			{
				speedProfileForm.ResetFormToInitState(line);
			}
			if (stickShipForm != null)
			{
				stickShipForm.ResetFormToInitState(line);
			}
			if (profileForm != null)
			{
				profileForm.ResetStatus(line);
			}
			if (bottomForm != null)
			{
				bottomForm.ResetFormToInitState(line);
			}
			if (timeSeriesesForm != null)
			{
				timeSeriesesForm.ResetFormToInitState(line);
			}
			if (parameterForm != null)
			{
				parameterForm.ResetFormToInitState(line);
			}
			if (singlePingTableForm != null)
			{
				singlePingTableForm.CurrentLineChange(line);
			}
			if (sequentialForm != null)
			{
				// The sequential and average-profile windows take the line through ImportReference
				// and ChangeSource instead of ResetStatus.
				sequentialForm.CurrentLineChange(line);
			}
			if (gpsTableForm != null)
			{
				gpsTableForm.ResetFormToInitState(line);
			}
			if (profileAverageForm != null)
			{
				profileAverageForm.CurrentLineChange(line);
			}
			if (showNMEA != null)
			{
				showNMEA.ResetFormToInitState(line);
			}
			if (bottomTrackForm != null)
			{
				bottomTrackForm.ResetFormToInitState(line);
			}
			if (rateOfFlowTable != null)
			{
				rateOfFlowTable.ResetFormToInitState(line);
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitIntPtr()
		{
			IFlowSys.baseParaSize = Marshal.SizeOf(typeof(BasePara));
			// Each buffer is Marshal.SizeOf times sizeof(int) bytes, so a 40-byte struct gets a
			// 160-byte block. AllocHGlobal memory is unmanaged and stays allocated until
			// Marshal.FreeHGlobal is called on it.
			IFlowSys.baseParaptr = Marshal.AllocHGlobal(IFlowSys.baseParaSize * sizeof(int));
			IFlowSys.waterParaSize = Marshal.SizeOf(typeof(WaterPara));
			IFlowSys.waterParaptr = Marshal.AllocHGlobal(IFlowSys.waterParaSize * sizeof(int));
			IFlowSys.boatParaSize = Marshal.SizeOf(typeof(BoatPara));
			IFlowSys.boatParaptr = Marshal.AllocHGlobal(IFlowSys.boatParaSize * sizeof(int));
			IFlowSys.flowParaSize = Marshal.SizeOf(typeof(FlowPara));
			IFlowSys.flowParaptr = Marshal.AllocHGlobal(IFlowSys.flowParaSize * sizeof(int));
		}
	}
}
