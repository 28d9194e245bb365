using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FSurvey.Controls;
using FCollector.Functions;
using FCollector.DataStruct;
using System.Linq;
using System.Drawing;

namespace IFlow
{
    public partial class MainForm : Form
    {
        #region open
        /// <summary>
        /// Adds a dropped line file to the project. With no survey manager yet, a new project
        /// folder is created first; otherwise playback, collecting or simulating blocks the drop
        /// before any dialog opens.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DragDropAddLineFile( string filePath 
             )
        {
            if (surveyManager == null)
            {
                InitProject();
                // The work name ends in whole seconds since the Unix epoch in UTC, e.g.
                // 1,700,000,000, so two projects started in the same second get the same folder
                // name.
                DateTime dt = DateTime.UtcNow;
                DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, 0); //得到1970年的时间戳
                var timeStamp = dt - epoch;
                string currentTime = Convert.ToInt64(timeStamp.TotalSeconds).ToString();
                string workName = DecryptString(2474) + currentTime;
                SetCurrentProjectPath(CombineProjectPath(HCollector.DataSturct.HiMaxSys.ProjectsDirectoy, DecryptString(1676), workName));
                // The folder is only created when absent, so a second drop within the same second
                // reuses it.
                if (!DirectoryExists(GetCurrentProjectPath()))
                    CreateDirectory(GetCurrentProjectPath());
            }
            else
            {
                SurveyStatusType status = GetSurveyStatus(IFlowSys.IFowTask);
                if (status == SurveyStatusType.PlayBack)
                {
                    ShowMessage(GetPlayingbackText());
                    return;
                }
                if (status == SurveyStatusType.Collecting || status == SurveyStatusType.Simulating)
                {
                    ShowMessage(GetCollectingText());
                    return;
                }
            }

            PD0FromSelect fileDia = new PD0FromSelect();
            try
            {
                // OpenProjectLinesFile runs even when a project already existed, so a drop goes
                // through the open path, unlike the menu, which adds to a project that already
                // holds lines.
                if (fileDia.ShowDialog() == DialogResult.OK)
                    OpenProjectLinesFile(projectInfo, filePath, fileDia.SelectedIndex);
            }
            finally
            {
                if (fileDia != null)
                    fileDia.Dispose();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitProject(
             )
        {
            InitSurveyManager();
            projectInfo.SetLineManager(surveyManager);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MainForm_DragEnter(
            object sender, DragEventArgs e
             )
        {
            bool isSupported = false;

            if (e.Data.GetDataPresent(DataFormats.FileDrop, true))
            {
                // Only the first dropped file is checked; any further files in the same drop never
                // affect the drag effect.
                string file = ((Array)e.Data.GetData(DataFormats.FileDrop, true)).GetValue(0).ToString();
                // Extensions are compared twice, once upper-cased against one set of names and
                // once lower-cased against another, so each set must be stored in the case it is
                // compared in.
                string upperExt = GetFileExtension(file).ToUpper();
                string lowerExt = GetFileExtension(file).ToLower();

                if (upperExt == DecryptString(2170)
                    || upperExt == DecryptString(1716)
                    || upperExt == DecryptString(1934))
                {
                    isSupported = true;
                }
                else if (lowerExt == DecryptString(1480)
                    || lowerExt == DecryptString(2042)
                    || lowerExt == DecryptString(2462)
                    || lowerExt == DecryptString(2450))
                {
                    isSupported = true;
                }
            }

            // Link is the only effect ever offered, so the drop handler must accept a linked drop
            // for files to be opened.
            if (isSupported)
                e.Effect = DragDropEffects.Link;
            else
                e.Effect = DragDropEffects.None;
        }
        #endregion
        #region menu open
#if REPEAT_OF_FULLER_COPY // tsmiOpenLineData_Click: the fuller copy in 010 MainForm.PdfExportAndDragDrop.cs is built
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tsmiOpenLineData_Click(
             object sender,
             EventArgs e
             )
        {
            // Playback is checked here before the file dialog so no file is picked while playing
            // back; collecting and simulating are only checked after the dialog, and only when
            // lines are already loaded.
            if (GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.PlayBack)
            {
                ShowMessage(GetPlaybackRunningText());
                return;
            }

            int index = -1;
            string fileName = projectInfo.SelectPD0FileDialog(out index);

            // With a survey manager that holds at least one line, the chosen file is added;
            // otherwise the project is reinitialised and the file is opened as its first line.
            if (surveyManager != null
                && ((IEnumerable<FSurveyLine>)GetSurveyLines(surveyManager)).Count() > 0)
            {
                SurveyStatusType status = GetSurveyStatus(IFlowSys.IFowTask);
                if (status == SurveyStatusType.PlayBack)
                {
                    ShowMessage(GetPlayingbackText());
                    return;
                }
                if (status == SurveyStatusType.Collecting || status == SurveyStatusType.Simulating)
                {
                    ShowMessage(GetCollectingText());
                    return;
                }
                // An empty name means the dialog returned no file, so nothing is added; the status
                // checks above still run first.
                if (fileName != string.Empty)
                    AddProjectLinesFile(projectInfo, fileName, index);
            }
            else
            {
                // InitProject runs even when the dialog returned no file, so cancelling still
                // resets the survey manager.
                InitProject();
                if (fileName != string.Empty)
                    OpenProjectLinesFile(projectInfo, fileName, index);
            }
        }
#endif

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tsmSetting_Click(
             object sender,
             EventArgs e
             )
        {
            WareSetter.Controls.GeneralSettingForm win = new WareSetter.Controls.GeneralSettingForm();
            try
            {
                win.ShowDialog();
                if (win.DialogResult != DialogResult.OK)
                    return;
                // Choosing the language already in use returns without calling either language
                // handler.
                if (GetLanguageIndex(win) == IFlowSys.CurrentLanguage)
                    return;

                int index = GetLanguageIndex(win);
                // Only indexes 0 and 1 are mapped; any other index is ignored.
                if (index == 0)
                    tsmChinese_Click(sender, e);
                else if (index == 1)
                    tsmEnglish_Click(sender, e);
            }
            finally
            {
                if (win != null)
                    win.Dispose();
            }
        }

        #endregion
      
#if REPEAT_OF_FULLER_COPY // tsmiCompassCorr_Click: the fuller copy in 010 MainForm.UnitMenu.cs is built
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tsmiCompassCorr_Click(
             object sender, EventArgs e)
        {
            // With modeFlag 0 the correction table is shown as an MDI child and the menu check is
            // left untouched; otherwise the menu item toggles between stopping the table and
            // showing it again.
            if (modeFlag == 0)
            {
                SetCompassLineManager(compassCorrectTable, surveyManager);
                SetMdiParentForm(compassCorrectTable, this);
                compassCorrectTable.Show();
            }
            else if (tsmiCompassCorr.Checked)
            {
                // Stopping only sets the table's stop flag; the table is not hidden here.
                SetCompassStopFlag(compassCorrectTable, true);
                tsmiCompassCorr.Checked = false;
            }
            else
            {
                SetCompassLineManager(compassCorrectTable, surveyManager);
                compassCorrectTable.Show();
                tsmiCompassCorr.Checked = true;
            }
        }
#endif

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshCurPinPlayBack(int CurIndex)
        {
            PinPlayBackState state = new PinPlayBackState();
            state.Owner = this;
            state.CurIndex = CurIndex;
            // The playback refresh is marshalled only when called off the UI thread; a call from
            // the UI thread does nothing.
            if (IsInvokeRequired(this))
                InvokeHandler(this, new EventHandler(state.OnPlaybackChanged));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tsbDownList_MouseDown( object sender, MouseEventArgs e )
        {
            // Nothing happens until the playback form exists.
            if (playBackForm == null)
                return;

            if (IsFormVisible(playBackForm))
            {
                // Clearing Owner before hiding detaches the panel so it no longer follows the main
                // window.
                playBackForm.Owner = null;
                SetFormVisible(playBackForm, false);
            }
            else
            {
                // Places the panel's bottom-right corner just left of the cursor and one button
                // height above it, e.g. cursor (800, 600), panel 300×200, button 25 gives (500,
                // 375).
                playBackForm.Location = new Point( Control.MousePosition.X - playBackForm.Width,
     Control.MousePosition.Y - tsbDownList.Height - playBackForm.Height );
                playBackForm.Owner = this;
                SetFormVisible(playBackForm, true);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tsmiPortTest_Click(
             object sender, EventArgs e
             )
        {
            SurveyStatusType status = GetSurveyStatus(IFlowSys.IFowTask);
            // Playback does not block the command console; only collecting and simulating do.
            if (status == SurveyStatusType.Collecting || status == SurveyStatusType.Simulating)
            {
                ShowMessage(GetWorkingNotOperateText());
                return;
            }

            var commandWin = new FDeviceConnect.CommandDebugForm( iflowDevice );
            try
            {
                commandWin.ShowDialog();
            }
            finally
            {
                if (commandWin != null)
                    commandWin.Dispose();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tsmiUnitCustom_Click(
             object sender, EventArgs e
             )
        {
            if (GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.PlayBack)
            {
                ShowMessage(GetPlaybackRunningText());
                return;
            }

            FSurvey.Controls.UnitTypeSetForm win = new FSurvey.Controls.UnitTypeSetForm();
            try
            {
                win.ShowDialog();
                if (win.DialogResult == DialogResult.OK)
                {
                    // The menu checks act as radio buttons: exactly one unit item stays checked
                    // after a confirmed dialog.
                    this.tsmiUnitMetric.Checked = false;
                    this.tsmiUnitNautical.Checked = false;
                    this.tsmiUnitEnglish.Checked = false;
                    if (!this.tsmiUnitCustom.Checked)
                        this.tsmiUnitCustom.Checked = true;

                    // The unit type is saved only after OK; cancelling leaves the menu and the
                    // task unchanged.
                    SetTaskUnitType(IFlowSys.IFowTask, UnitType.Custom);
                    SavingUnitSetInfos();
                }
            }
            finally
            {
                if (win != null)
                    win.Dispose();
            }
        }

        #region selectpd0

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tsmiUnitMetric_Click(
             object sender, EventArgs e
             )
        {
            if (GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.PlayBack)
            {
                ShowMessage(GetPlaybackRunningText());
                return;
            }

            // Choosing metric again while it is already checked skips rewriting and saving the
            // units.
            if (this.tsmiUnitMetric.Checked)
                return;

            this.tsmiUnitMetric.Checked = true;
            this.tsmiUnitNautical.Checked = false;
            this.tsmiUnitCustom.Checked = false;
            this.tsmiUnitEnglish.Checked = false;

            // All five unit kinds are set before the task type changes to Metric, so the saved
            // settings never hold mixed units under the Metric type.
            SetUnitSystemLengthUnit(IFlowSys.IFowTask.CurUnit, LengthUnit.m);
            SetUnitSystemAreaUnit(IFlowSys.IFowTask.CurUnit, AreaUnit.m2);
            SetUnitSystemSpeedUnit(IFlowSys.IFowTask.CurUnit, SpeedUnit.mps);
            SetUnitSystemVelocityUnit(IFlowSys.IFowTask.CurUnit, VelocityUnit.mps);
            SetUnitSystemFlowUnit(IFlowSys.IFowTask.CurUnit, FlowUnit.m3ps);
            SetTaskUnitType(IFlowSys.IFowTask, UnitType.Metric);

            SavingUnitSetInfos();
        }
        #endregion
    }
}
