using System;
using System.Collections;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;
using FReport.Functions;

namespace IFlow
{
	public partial class MainForm : Form
	{
#if REPEAT_OF_FULLER_COPY // ReleaseAllControls: the fuller copy in 045 MainForm.LanguageAndRelease.cs is built
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReleaseAllControls()
		{
			InfomationdockPanel = null;
			menuStrip1 = null;
			mnsFile = null;
			mnsConfig = null;
			mnsView = null;
			tsmiFigure = null;
			tsmiSpeedContour = null;
			tsmiProfile = null;
			tsmiBottom = null;
			tsmiTimeSeries = null;
			tsmiTable = null;
			mnsCollect = null;
			mnsPlayBack = null;
			mnsWindow = null;
			mnsHelp = null;
			tsmiNavigation = null;
			tsmiSpeedProfile = null;
			tsmiHeading = null;
			tsmiSingePing = null;
			tsmiSequential = null;
			tsmiGPSTable = null;
			tsmiAveragePro = null;
			tsmiShowNMEA = null;
			tsmiToolbar = null;
			tsmiStatusBar = null;
			tsmiCollectData = null;
			tsmiCommandLog = null;
			tsmiMeasureManage = null;
			tsmiSummary = null;
			tsmiCurrentConfig = null;
			tsmiProject = null;
			tsmiConnect = null;
			tsmiStack = null;
			tsmiHorizontal = null;
			tsmiVertical = null;
			tsspFileLine0 = null;
			tsmiLoadWorkForm = null;
			tsmiSaveWorkForm = null;
			tsspWindowLine0 = null;
			tsmiParameter = null;
			tsspFileLine1 = null;
			tsmiPrint = null;
			tsmiPrintPreview = null;
			tsmiPageSet = null;
			tsspViewLine0 = null;
			tsmiDefault = null;
			tsmiCoordSet = null;
			tsmiMapSet = null;
			tsmiAssit = null;
			tsmiPlanLine = null;
			tsmiSurveyNavigation = null;
			tsmiRecord = null;
			tsmiStopSend = null;
			tsmiUserGuide = null;
			tsmiVersionInfo = null;
			tsmiResult = null;
			tsmiNewProject = null;
			tsmiCommonMode = null;
			tsmiDockMode = null;
			tsspWindowLine1 = null;
			statusStrip1 = null;
			toolStripStatusLabel3 = null;
			tssCurrentLine = null;
			toolStripStatusLabel5 = null;
			tssEquipmentState = null;
			toolStripStatusLabel7 = null;
			tssCollectState = null;
			tsslVersionLable = null;
			tsslVersion = null;
			tspexRight = null;
			tspexLeft = null;
			tspexBottom = null;
			tmrEnableLaunch = null;
			tspbFileLoadingbar = null;
			tsmiOpenProject = null;
			tsmiCheck = null;
			tsmiAttitude = null;
			tsmiDSPUpgrade = null;
			tsmiWorkMode = null;
			tsmDefaultLayout = null;
			tsmiBaudRate = null;
			tsmDataOutput = null;
			tspLanguageSet = null;
			tsmChinese = null;
			tsmEnglish = null;
			tsmiOldIFLowData = null;
			tsmExcel = null;
			tsmASCIIOutput = null;
			tsmClassicData = null;
			tsmiBottomTrack = null;
			timer1 = null;
			timer2 = null;
			tsmSaveProject = null;
			tsmiDeviceSerialNum = null;
			tsmiDiskManage = null;
			tssReference = null;
			tsmSampling = null;
			tsmBtmSample = null;
			tsmProSample = null;
			tsmVelSample = null;
			tsmSurSample = null;
			tsmiDefineOut = null;
			tsmFlowRecord = null;
			printdocument = null;
			miniToolStrip = null;
			toolStrip1 = null;
			tsbRecord = null;
			tsbStopSend = null;
			tsbSumFlow = null;
			tsbShareCodeFile = null;
			tsbRtModify = null;
			tspexTop = null;
			tsbQuickConnect = null;
			tsbDeviceConnect = null;
			tsmiOpenLineData = null;
			pnlTop = null;
			pnlTopCenter = null;
			pnlTopRight = null;
			tsmiSetting = null;
			tsmiCompassCorr = null;
			tsmiUnitSet = null;
			tsmiUnitNautical = null;
			tsmiUnitMetric = null;
			tsmiUnitCustom = null;
			tsmiTimeCalibration = null;
			tsspTestLine0 = null;
			tsspTestLine1 = null;
			tssSpancer = null;
			tsbToStart = null;
			tsbBackward = null;
			tsbPlay = null;
			tsbForward = null;
			tsbToEnd = null;
			tslBarSpace = null;
			tsbDownList = null;
			tbPlyabackBar = null;
			tsmiPortTest = null;
			tsmiSerialOutput = null;
			tsspConfigLine1 = null;
			tsmiUnitEnglish = null;
			tsmiBeamCorrect = null;
			tsmiBeamCorrectMatrix = null;
			tsmiStratifiedVel = null;
			tsmiFPGAUpgrade = null;
			tsmiCommPort = null;
			tsmiFourNoise = null;
			tsmiRtCamera = null;
			tsmiNetDataSave = null;
			tsmiCacheSetting = null;
			tsmiPD7DataSave = null;
			tsspConfigLine0 = null;
			tsspOutputLine1 = null;
			tsmiDeveloperMode = null;
			tsmiUpdateCheck = null;
			tsmiMMT = null;
			tsmiOldIFLowData = null;
			tsmiMeaProjectData = null;
			tsmiWinRiverIIData = null;
			tsmiPD0 = null;
			tsmiSelfInspection = null;
		}
#endif

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ControlDispose(Control ctr)
		{
			// Recurses depth-first so that nested children are released before their parent. The
			// parent's Dispose runs even when it has no children.
			if (ctr.Controls.Count > 0)
			{
				IEnumerator enumerator = ctr.Controls.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						Control control = (Control)enumerator.Current;
						// Only containers are walked further. A leaf child is not disposed here
						// directly but goes with its parent's Dispose.
						if (control.Controls.Count > 0)
						{
							ControlDispose(control);
						}
					}
				}
				finally
				{
					// The enumerator from ControlCollection may implement IDisposable. The finally
					// block releases it even if the recursion throws partway through the walk.
					if (enumerator is IDisposable disposable)
					{
						disposable.Dispose();
					}
				}
			}
			ctr.Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LanguageSet(string name)
		{
			// Writes the configuration before the culture switch, so the chosen language is kept
			// even if the rebuild below fails.
			Program.mSetting.CreateConfig();
			// Builds a new CultureInfo only when the name differs. Calling it twice with "zh-cn"
			// leaves the thread culture object as it is.
			if (Thread.CurrentThread.CurrentCulture.Name != name)
			{
				Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
			}
			// Re-applies localized text to the interface after the culture change. It runs even
			// when the culture was already set.
			resetForAllLanguage();
		}

#if REPEAT_OF_FULLER_COPY // tsmChinese_Click, tsmExcel_Click, tsmClassicData_Click: the fuller copy in 045 MainForm.LanguageAndRelease.cs is built
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tsmChinese_Click(object sender, EventArgs e)
		{
			// Already in Chinese, so there is nothing to do and the interface is not rebuilt.
			if (tsmChinese.Checked)
			{
				return;
			}
			// A live survey, paused or running, blocks the switch. Rebuilding the interface
			// mid-collection is refused.
			if (FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Pause || FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Suing)
			{
				MessageBox.Show(Properties.Resources.SurveyingCannotChangeLanguage);
				return;
			}
			// Playback, running or paused, is blocked for the same reason.
			if (FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.BackPause || FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Back)
			{
				MessageBox.Show(Properties.Resources.PlayBackCannotChangeLanguage);
				return;
			}
			// The global language flag is set before LanguageSet, so anything that reads it during
			// the rebuild sees Chinese.
			FCollector.DataStruct.IFlowSys.CurrentLanguage = Language.Chinese;
			LanguageSet("zh-cn");
			tsmEnglish.Checked = false;
			tsmChinese.Checked = true;
			// Re-raises the current status after the rebuild so that status-dependent menus and
			// toolbar states are applied again to the relocalized controls.
			IFowTask_OnSurveyStatusChange(FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tsmExcel_Click(object sender, EventArgs e)
		{
			// Exports surveyLine, the form's field, with no null check here, unlike the CSV export
			// below.
			FResult.Controls.DataOut windowResultdataOut = new FResult.Controls.DataOut(surveyLine);
			initWindowResultdataOutWidth(windowResultdataOut);
			_ = windowResultdataOut.ShowDialog();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tsmClassicData_Click(object sender, EventArgs e)
		{
			// Both the manager and its current line must exist before the save dialog is offered.
			if (surveyManager == null || surveyManager.CurrentLine == null)
			{
				MessageBox.Show(Properties.Resources.NoSurveyLineOpened);
				return;
			}
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.InitialDirectory = Application.StartupPath;
			saveFileDialog.Filter = Properties.Resources.ClassicDataFilter + "*.csv|*.csv";
			saveFileDialog.Title = Properties.Resources.ClassicDataTitle;
			saveFileDialog.RestoreDirectory = true;
			// Suggests the current line's file name. Appending "" turns a null name into an empty
			// string.
			saveFileDialog.FileName = (surveyManager.CurrentLine.CurrentLine).FileName + "";
			if (saveFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			ASCIIClassicData aSCIIClassicData = new ASCIIClassicData();
			// Reads from surveyLine, while the file name is taken from surveyManager.CurrentLine.
			string text = aSCIIClassicData.ReadData(surveyLine);
			aSCIIClassicData.SaveData(text, saveFileDialog.FileName);
			MessageBox.Show(Properties.Resources.ExportSucceeded);
		}
#endif

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MainForm_Deactivate(object sender, EventArgs e)
		{
			// Hotkeys are registered only while the window is active, so they are released on
			// losing focus when the option is on.
			if (FCollector.DataStruct.IFlowSys.UseHotKey)
			{
				UnRegisterAndBindHotKey();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MainForm_Activated(object sender, EventArgs e)
		{
			// Rebinds them when focus returns. This pairs with Deactivate so registrations never
			// stack.
			if (FCollector.DataStruct.IFlowSys.UseHotKey)
			{
				RegisterAndBindHotKey();
			}
		}
	}
}
