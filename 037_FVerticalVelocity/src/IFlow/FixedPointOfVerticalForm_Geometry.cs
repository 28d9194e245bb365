/*
 * Lays out the docked child windows of the vertical-velocity form, keeps the window-menu check
 * marks in step with which panes are shown, and switches between survey projects. DockWindow
 * places the panes; GetFormName reads back the visible and hidden form names, which SetfFormView
 * applies to the MenuitemForm items; FormtoMenu toggles a single pane from its menu item.
 * InitProject replaces the survey line manager, unsubscribing and disposing the old one first, and
 * hands the new one to projectInfo; its current-line event then pushes the line to every child
 * view on the UI thread. ProjectInfo_OnProjectChange uses an incrementing load counter so that
 * only the latest change queues a refresh of the graph views.
 */
using FCollector.Functions;
using FCollector.DataStruct;
using FDeviceDriver;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.Runtime.CompilerServices;
using FSurveyLib;

using System.Threading;
using WeifenLuo.WinFormsUI.Docking;

namespace IFlow
{
    partial class FixedPointOfVerticalForm
    {
        /// <summary>
        /// Menu items are matched to panes by Name, so an item's Name must equal its form's Name;
        /// items matching no pane keep their current check state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetfFormView()
        {
            string[][] tempLayout = GetFormName(dockPanel1);

            for (int i = 0; i < tempLayout[0].Length; i++)
            {
                MenuitemForm.Where(x => x.Key.Name == tempLayout[0][i]).ToList().ForEach(x => x.Key.Checked = true);
            }

            for (int j = 0; j < tempLayout[1].Length; j++)
            {
                MenuitemForm.Where(x => x.Key.Name == tempLayout[1][j]).ToList().ForEach(x => x.Key.Checked = false);
            }
        }

        /// <summary>
        /// Walks Contents from last to first, skipping null entries, so names come out in reverse
        /// order; index 0 holds visible names and index 1 hidden ones, and either array may be
        /// empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string[][] GetFormName(DockPanel dockpanel)
        {
            List<string[]> data = new List<string[]>();
            List<string> visibleNames = new List<string>();
            List<string> hiddenNames = new List<string>();
            int i = dockpanel.Contents.Count - 1;
            while (i >= 0)
            {
                if (dockpanel.Contents[i] != null)
                {
                    IDockContent dockContent = dockpanel.Contents[i];
                    if (dockContent.DockHandler.IsHidden)
                    {
                        hiddenNames.Add(dockContent.DockHandler.Form.Name);
                    }
                    else
                    {
                        visibleNames.Add(dockContent.DockHandler.Form.Name);
                    }
                }
                i--;
            }

            data.Add(visibleNames.ToArray());
            data.Add(hiddenNames.ToArray());
            return data.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DockWindow()
        {
            // Layout is suspended so the panes are arranged in one pass; each split Show uses the
            // Pane of a form shown earlier, so this order is required, e.g. the profile form takes
            // the bottom 40% of the contour pane, then the speed profile takes the right half of
            // that.
            dockPanel1.SuspendLayout(true);
            fVerticalSpeedContourForm.Show(dockPanel1, DockState.Document);
            fVerticalProfileTable.Show(dockPanel1, DockState.Document);
            fVerticalProfileForm.Show(fVerticalSpeedContourForm.Pane, DockAlignment.Bottom, 0.4);
            fVerticalSpeedProfileForm.Show(fVerticalProfileForm.Pane, DockAlignment.Right, 0.5);
            // Both contour and table are documents in one pane; activating the contour form puts
            // it in front.
            fVerticalSpeedContourForm.Activate();
            fVerticalSpeedContourForm.BringToFront();
            fVerticalParameterForm.Show(dockPanel1, DockState.DockLeft);
            projectInfo.Show(fVerticalParameterForm.Pane, DockAlignment.Bottom, 0.4);
            dockPanel1.ResumeLayout(true, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HideDockContents()
        {
            // Iterates over a copied array rather than the live Contents collection while panes
            // change state.
            foreach (var item in dockPanel1.Contents.OfType<IDockContent>().ToArray())
            {
                if (!(item.DockHandler.IsHidden)) item.DockHandler.Hide();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshDockedGraphViews()
        {
            fVerticalSpeedContourForm.Refresh();
            fVerticalProfileForm.RefreshLayoutView();
            fVerticalSpeedProfileForm.RefreshLayoutView();
        }

        #region 控制窗口显示与隐藏
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FormtoMenu(object sender)
        {
            // The menu item's Checked flag decides the action: unchecked shows every paired pane
            // and checks the item, checked hides them and unchecks it; a sender with no pair only
            // flips the check.
            List<KeyValuePair<ToolStripMenuItem, DockContent>> L = MenuitemForm.Where(x => x.Key == sender).ToList();
            if ((sender as ToolStripMenuItem).Checked == false)
            {
                L.ForEach(x => x.Value.Show(dockPanel1));
                (sender as ToolStripMenuItem).Checked = true;
            }
            else
            {
                L.ForEach(x => x.Value.Hide());
                (sender as ToolStripMenuItem).Checked = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRecordRunningErrInfo(string loaction, Exception info)
        {
            // On the UI thread the error is written at once; otherwise the call is re-posted with
            // BeginInvoke, so the calling thread does not wait for the write.
            if (!this.InvokeRequired)
            {
                QUADATIA.Serialize.WriteErrorLog(loaction, info.ToString());
                return;
            }
            this.BeginInvoke(new EventHandler(delegate { OnRecordRunningErrInfo(loaction, info); }));

        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        //单独线程完成
        private void ProjectInfo_OnProjectChange()
        {
            // InitProject runs on the calling thread; the worker refreshes only if no later change
            // bumped projectLoadVersion and surveyManager is still the same instance, so stale
            // loads never repaint.
            var loadVersion = Interlocked.Increment(ref projectLoadVersion);
            InitProject();
            var loadingSurveyManager = surveyManager;
            Thread thread = new Thread(delegate () {
                if (loadVersion == projectLoadVersion && loadingSurveyManager == surveyManager)
                {
                    this.BeginInvoke((MethodInvoker)RefreshDockedGraphViews);
                }
            });
            // The worker copies the caller's culture so any formatting matches the UI.
            thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            thread.IsBackground = true;
            thread.Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitProject()
        {
            InitSurveyManager();
            projectInfo.SetLineManager(surveyManager);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitSurveyManager()
        {
            // Handlers are detached before Dispose so the old manager cannot call into this form
            // afterwards.
            if (surveyManager != null)
            {
                surveyManager.OnCurLineChange -= SurveyManager_OnCurLineChange;
                surveyManager.OnCurSurveyFileChange -= SurveyManager_OnCurSurveyFileChange;
                surveyManager.Dispose();
                DisposeIntPtr();
            }
            surveyManager = new FSurveyLineManager();
            surveyManager.OnCurLineChange += SurveyManager_OnCurLineChange;
            surveyManager.OnCurSurveyFileChange += SurveyManager_OnCurSurveyFileChange;
            // The GNSS survey status is set only when a device exists and its analyzer is opened.
            if (iflowDevice != null && iflowDevice.DataAnalyzer.State == DeviceState.Opened)
            {
                FCollector.DataStruct.IFlowSys.IFowTask.SurveyGNSSStatus = SurveyStatusType.GGA800;
            }
            InitIntPtr();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SurveyManager_OnCurLineChange(FSurveyLine obj)
        {
            // Invoke is synchronous, so the raising thread waits until every view has taken the
            // new line; a null line clears the status text.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<FSurveyLine>(SurveyManager_OnCurLineChange), new object[] { obj });
                return;
            }
            surveyLine = obj;

            fVerticalSpeedContourForm.SetSurveyLine(surveyLine);
            fVerticalProfileForm.CurrentLineChange(surveyLine);
            fVerticalSpeedProfileForm.CurrentLineChange(surveyLine);
            fVerticalParameterForm.CurrentLineChange(surveyLine);
            fVerticalProfileTable.CurrentLineChange(surveyLine);
            if (surveyLine != null)
            {
                tssCurrentLine.Text = surveyLine.FileName;
            }
            else
            {
                tssCurrentLine.Text = "";
            }
        }

        /// <summary>
        /// Only stores the file; nothing here marshals to the UI thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SurveyManager_OnCurSurveyFileChange(FSurveyFile obj)
        {
            surveyFile = obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitAndLoadingNewProject()
        {
            // Reopening the same folder only rebuilds the manager; a new folder or a null manager
            // also resets all sub-windows with an empty line and starts reloading the data table.
            if (surveyManager != null && surveyManager.fileDirectory == FProject.ProjectInfo.Instance.FilesFolderPath)
            {
                InitProject();

                return;
            }
            if (surveyManager != null) surveyManager.fileDirectory = FProject.ProjectInfo.Instance.FilesFolderPath;
            surveyLine = new FCollector.DataStruct.FSurveyLine();
            ResetAllSubWindowsStatus(surveyLine);
            InitProject();
            projectInfo.StartLoadDataTable();
        }
        #endregion

        #region 垂直速度更改-发送指令重置
        /// <summary>
        /// Replaces the send list with FixDepth followed by FixSpeed, in that order, and clears
        /// QuickProjectFlag.
        /// </summary>
        private void ResetVerticalSendingCommands()
        {
            FCollector.DataStruct.IFlowSys.SendCMD = new string[] { Vertical_SendCommand.FixDepth, Vertical_SendCommand.FixSpeed };
            FCollector.DataStruct.IFlowSys.QuickProjectFlag = 0;
        }
        #endregion
    }
}
