using System;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using WeifenLuo.WinFormsUI.Docking;

namespace IFlow
{
    public partial class MainForm : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmChinese_Click(object sender, EventArgs e)
        {
            // Clicking the entry that is already checked does nothing, so the interface is not
            // rebuilt for the language it already shows.
            if (this.tsmChinese.Checked)
            {
                return;
            }

            // The status is read once so that both busy checks below judge the same value.
            FCollector.Functions.SurveyStatusType status = FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus;
            // The language cannot change while a survey is running or paused. The interface is
            // rebuilt on a switch, and that would disturb live collection.
            if (status == FCollector.Functions.SurveyStatusType.Pause || status == FCollector.Functions.SurveyStatusType.Play)
            {
                MessageBox.Show(GetSurveyBusyMessage());
                return;
            }

            // Playback, paused or running, blocks the switch for the same reason, but with its own
            // message.
            if (status == FCollector.Functions.SurveyStatusType.PlayBackPause || status == FCollector.Functions.SurveyStatusType.PlayBack)
            {
                MessageBox.Show(GetPlayBackBusyMessage());
                return;
            }

            // In this code, 0 stands for Chinese. It is set before the interface is rebuilt so
            // that anything reading it during the rebuild sees the new language.
            FCollector.DataStruct.IFlowSys.CurrentLanguage = 0;
            this.LanguageSet("zh-CN");
            // The two language entries act as a pair, so exactly one stays checked.
            this.tsmEnglish.Checked = false;
            this.tsmChinese.Checked = true;
            // Replaying the current status refreshes the status-dependent texts and states in the
            // new language. Without it they would keep the old wording until the next status
            // change.
            this.IFowTask_OnSurveyStatusChange(FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmExcel_Click(object sender, EventArgs e)
        {
            // The dialog works on the survey line this form currently holds.
            FResult.Controls.DataOut dataOutForm = new FResult.Controls.DataOut(this.surveyLine);
            dataOutForm.ShowDialog();
            // A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
            // released here once it returns.
            dataOutForm.Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmClassicData_Click(object sender, EventArgs e)
        {
            // The ASCII export needs an open project with a current survey line. Otherwise only a
            // message is shown.
            if (this.surveyManager == null || GetCurrentSurveyLine(this.surveyManager) == null)
            {
                MessageBox.Show(GetNullProjectMessage());
                return;
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();

            saveFileDialog.FileName = ((FCollector.DataStruct.FSurveyLine)GetCurrentSurveyLine(this.surveyManager)).FileName + "AboutFileFilterIndex_asc";
            saveFileDialog.Filter = GetAsciiFilterText() + "AboutFileFilte_asc";
            saveFileDialog.Title = GetSaveAsciiTitle();
            saveFileDialog.InitialDirectory = (string)GetCurrentProjectPath();
            // The process's current directory is put back after the dialog, so browsing here does
            // not move relative paths used elsewhere.
            saveFileDialog.RestoreDirectory = true;

            // A cancelled dialog writes no file and shows no message.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                FReport.Functions.ASCIIClassicData ascii = new FReport.Functions.ASCIIClassicData();
                // DoWork builds the whole export as text from this form's survey line, and
                // SaveToFile then writes that text to the chosen path.
                string strFile = ascii.ClassicDataOutput(surveyLine);
                ascii.AllASCIISave(strFile, saveFileDialog.FileName);
                MessageBox.Show(GetTransformDoneMessage());
            }
        }

        /// <summary>
        /// Hotkeys are held only while this window has focus, so they do not capture keys meant for
        /// other applications. This handler and Activated must stay paired on the same UseHotKey
        /// flag.
        /// </summary>
#if REPEAT_OF_FULLER_COPY // MainForm_Deactivate, MainForm_Activated: the fuller copy in 010 MainForm.LanguageAndActivation.cs is built
        private void MainForm_Deactivate(object sender, EventArgs e)
        {
            if (FCollector.DataStruct.IFlowSys.UseHotKey)
            {
                this.UnRegisterAndBindHotKey();
            }
        }

        /// <summary>
        /// The hotkeys are registered again each time focus returns, undoing the unregistration
        /// done in Deactivate.
        /// </summary>
        private void MainForm_Activated(object sender, EventArgs e)
        {
            if (FCollector.DataStruct.IFlowSys.UseHotKey)
            {
                this.RegisterAndBindHotKey();
            }
        }
#endif

        /// <summary>
        /// This only drops the form's references to its menu, toolbar, status and panel items so
        /// they can be collected. It disposes nothing, so any disposal must happen before this
        /// runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReleaseAllControls()
        {
            this.InfomationdockPanel = null;
            this.menuStrip1 = null;
            this.mnsFile = null;
            this.mnsConfig = null;
            this.mnsView = null;
            this.tsmiFigure = null;
            this.tsmiSpeedContour = null;
            this.tsmiProfile = null;
            this.tsmiBottom = null;
            this.tsmiTimeSeries = null;
            this.tsmiTable = null;
            this.mnsCollect = null;
            this.mnsPlayBack = null;
            this.mnsWindow = null;
            this.mnsHelp = null;
            this.tsmiNavigation = null;
            this.tsmiSpeedProfile = null;
            this.tsmiHeading = null;
            this.tsmiSingePing = null;
            this.tsmiSequential = null;
            this.tsmiGPSTable = null;
            this.tsmiAveragePro = null;
            this.tsmiShowNMEA = null;
            this.tsmiToolbar = null;
            this.tsmiStatusBar = null;
            this.tsmiCollectData = null;
            this.tsmiCommandLog = null;
            this.tsmiMeasureManage = null;
            this.tsmiSummary = null;
            this.tsmiCurrentConfig = null;
            this.tsmiProject = null;
            this.tsmiConnect = null;
            this.tsmiStack = null;
            this.tsmiHorizontal = null;
            this.tsmiVertical = null;
            this.tsspFileLine0 = null;
            this.tsmiLoadWorkForm = null;
            this.tsmiSaveWorkForm = null;
            this.tsspWindowLine0 = null;
            this.tsmiParameter = null;
            this.tsspFileLine1 = null;
            this.tsmiPrint = null;
            this.tsmiPrintPreview = null;
            this.tsmiPageSet = null;
            this.tsspViewLine0 = null;
            this.tsmiDefault = null;
            this.tsmiCoordSet = null;
            this.tsmiMapSet = null;
            this.tsmiAssit = null;
            this.tsmiPlanLine = null;
            this.tsmiSurveyNavigation = null;
            this.tsmiRecord = null;
            this.tsmiStopSend = null;
            this.tsmiUserGuide = null;
            this.tsmiVersionInfo = null;
            this.tsmiResult = null;
            this.tsmiNewProject = null;
            this.tsmiCommonMode = null;
            this.tsmiDockMode = null;
            this.tsspWindowLine1 = null;
            this.statusStrip1 = null;
            this.toolStripStatusLabel3 = null;
            this.tssCurrentLine = null;
            this.toolStripStatusLabel5 = null;
            this.tssEquipmentState = null;
            this.toolStripStatusLabel7 = null;
            this.tssCollectState = null;
            this.tsslVersionLable = null;
            this.tsslVersion = null;
            this.tspexRight = null;
            this.tspexLeft = null;
            this.tspexBottom = null;
            this.tmrEnableLaunch = null;
            this.tspbFileLoadingbar = null;
            this.tsmiOpenProject = null;
            this.tsmiCheck = null;
            this.tsmiAttitude = null;
            this.tsmiDSPUpgrade = null;
            this.tsmiWorkMode = null;
            this.tsmDefaultLayout = null;
            this.tsmiBaudRate = null;
            this.tsmDataOutput = null;
            this.tspLanguageSet = null;
            this.tsmChinese = null;
            this.tsmEnglish = null;
            this.tsmiOldIFLowData = null;
            this.tsmExcel = null;
            this.tsmASCIIOutput = null;
            this.tsmClassicData = null;
            this.tsmiBottomTrack = null;
            this.timer1 = null;
            this.timer2 = null;
            this.tsmSaveProject = null;
            this.tsmiDeviceSerialNum = null;
            this.tsmiDiskManage = null;
            this.tssReference = null;
            this.tsmSampling = null;
            this.tsmBtmSample = null;
            this.tsmProSample = null;
            this.tsmVelSample = null;
            this.tsmSurSample = null;
            this.tsmiDefineOut = null;
            this.tsmFlowRecord = null;
            this.printdocument = null;
            this.miniToolStrip = null;
            this.toolStrip1 = null;
            this.tsbRecord = null;
            this.tsbStopSend = null;
            this.tsbSumFlow = null;
            this.tsbResult = null;
            this.tsbRtModify = null;
            this.tspexTop = null;
            this.tsbQuickConnect = null;
            this.tsbDeviceConnect = null;
            this.tsmiOpenLineData = null;
            this.pnlTop = null;
            this.pnlTopCenter = null;
            this.pnlPlayback = null;
            this.pnlTopRight = null;
            this.tsmiSetting = null;
            this.tsmiCompassCorr = null;
            this.tsmiUnitSet = null;
            this.tsmiUnitNautical = null;
            this.tsmiUnitMetric = null;
            this.tsmiUnitCustom = null;
            this.tsmiTimeCalibration = null;
            this.tsspTestLine0 = null;
            this.tsspTestLine1 = null;
            this.tssSpancer = null;
            this.tsbToStart = null;
            this.tsbBackward = null;
            this.tsbPlay = null;
            this.tsbForward = null;
            this.tsbToEnd = null;
            this.tslBarSpace = null;
            this.tsbDownList = null;
            this.tbPlyabackBar = null;
            this.tsmiPortTest = null;
            this.tsmiSerialOutput = null;
            this.tsspConfigLine1 = null;
            this.tsmiUnitEnglish = null;
            this.tsmiBeamCorrect = null;
            this.tsmiBeamCorrectMatrix = null;
            this.tsmiStratifiedVel = null;
            this.tsmiFPGAUpgrade = null;
            this.tsmiCommPort = null;
            this.tsmiFourNoise = null;
            this.tsmiRtCamera = null;
            this.tsmiNetDataSave = null;
            this.tsmiCacheSetting = null;
            this.tsmiPD7DataSave = null;
            this.tsspConfigLine0 = null;
            this.tsspOutputLine1 = null;
            this.tsmiDeveloperMode = null;
            this.tsmiUpdateCheck = null;
            this.tsmiMMT = null;
            this.tsmiOldIFLowData = null;
            this.tsmiMeaProjectData = null;
            this.tsmiWinRiverIIData = null;
            this.tsmiPD0 = null;
            this.tsmiSelfInspection = null;
        }

        /// <summary>
        /// Descends depth first so that nested containers are handled before the control that holds
        /// them, and ctr itself is disposed last.
        /// </summary>
#if REPEAT_OF_FULLER_COPY // ControlDispose, LanguageSet: the fuller copy in 010 MainForm.LanguageAndActivation.cs is built
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ControlDispose(System.Windows.Forms.Control ctr)
        {
            if (ctr.Controls.Count > 0)
            {
                foreach (System.Windows.Forms.Control childC in ctr.Controls)
                {
                    if (childC.Controls.Count > 0)
                    {
                        this.ControlDispose(childC);
                    }
                }
            }

            ctr.Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LanguageSet(string name)
        {
            // Pending window messages are processed first, so the menu that was clicked has closed
            // and repainted before every text is reset.
            Application.DoEvents();
            // A new culture is created only when the name differs, but the texts are reset either
            // way. A repeated call still refreshes the interface.
            if (Thread.CurrentThread.CurrentUICulture.Name != name)
            {
                // Only the UI culture changes. Resource lookups follow it, while number and date
                // formatting keep CurrentCulture.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(name);
            }

            resetForAllLanguage();
        }
#endif
    }
}
