using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceDriver;
using HCollector.FunctionClass;
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace IFlow
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 数据同步界面
        /// </summary>
        private void tsmiDataSync_Click(object sender, EventArgs e)
        {
            if (iflowDevice is null)
            {
                MessageBox.Show(FComLib.SBBXJYQ, FComLib.ts, MessageBoxButtons.OK);
                return;
            }

            if (iflowDevice.DataAnalyzer.State == DeviceState.DisConnect)
            {
                MessageBox.Show(FComLib.SBBXJYQ, FComLib.ts, MessageBoxButtons.OK);
                return;
            }

            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.PlayBack)
            {
                MessageBox.Show(ComLib.zh, ComLib.inform, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // A sync is refused while a survey is running or paused.
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Pause || IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Start)
            {
                MessageBox.Show(FComLib.QXTZCL, FComLib.ts, MessageBoxButtons.OK);
                return;
            }

            FProjectTask.DataSync dataSync = new FProjectTask.DataSync(iflowDevice)
            {
                fSurveyLineManager = surveyManager,
            };

            dataSync.StartPosition = FormStartPosition.CenterScreen;

            dataSync.ShowDialog();

            // Nothing is touched when the dialog was closed without completing the sync.
            if (!dataSync.NeedReloadProjectAfterSync)
            {
                return;
            }

            if (string.IsNullOrEmpty(IFlowSys.CurProjectPath))
            {
                return;
            }

            string projectPath = IFlowSys.CurProjectPath;
            string projectDataPath = IFlowSys.PDDataPath;

            // The project is closed before the files are renamed, and its path is captured first,
            // since closing may release handles on the data files and the path is needed to reopen
            // it.
            tsmiCloseProjet_Click(null, null);

            // On failure the project stays closed and is not reopened.
            if (!TryApplySyncedSurveyFiles(projectDataPath, out string errorMessage))
            {
                MessageBox.Show(errorMessage, FComLib.ts, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Removing before adding keeps exactly one subscription no matter how often a sync
            // runs.
            projectInfo.OnProjectChange -= ProjectInfo_OnProjectChange;
            projectInfo.OnProjectChange += ProjectInfo_OnProjectChange;
            projectInfo.FileOpen(projectPath);

            ShowLogFile();
        }

        private bool TryApplySyncedSurveyFiles(string projectDataPath, out string errorMessage)
        {
            errorMessage = string.Empty;

            try
            {
                if (string.IsNullOrEmpty(projectDataPath) || !Directory.Exists(projectDataPath))
                {
                    // A missing or empty data path counts as nothing to apply, not as a failure,
                    // so the project is still reopened.
                    return true;
                }

                var syncedFiles = Directory.GetFiles(projectDataPath, "*.sync");
                foreach (string tmpFile in syncedFiles)
                {
                    string inUseFileName = Path.GetFileName(tmpFile);
                    if (!inUseFileName.EndsWith(".sync", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    // Each "name.sync" file replaces "name.in_use" in the same folder; for example
                    // "line3.sync" becomes "line3.in_use".
                    string lockName = inUseFileName.Substring(0, inUseFileName.Length - ".sync".Length) + ".in_use";
                    string lockPath = Path.Combine(projectDataPath, lockName);

                    Exception moveEx = null;

                    // Up to 10 attempts 200 ms apart, about 2 seconds per file, to wait out
                    // handles still held on the target after the project closed.
                    for (int i = 0; i < 10; i++)
                    {
                        try
                        {
                            if (File.Exists(lockPath))
                            {
                                // The attribute is cleared before deleting so that a read-only
                                // target can still be removed.
                                File.SetAttributes(lockPath, FileAttributes.Normal);
                                File.Delete(lockPath);
                            }

                            File.Move(tmpFile, lockPath);
                            // Clearing the error after success means only a file whose last
                            // attempt failed stops the loop.
                            moveEx = null;
                            break;
                        }
                        catch (IOException ex)
                        {
                            moveEx = ex;
                            Thread.Sleep(200);
                        }
                        catch (UnauthorizedAccessException ex)
                        {
                            moveEx = ex;
                            Thread.Sleep(200);
                        }
                    }

                    // The first file that cannot be moved aborts the rest, so files already
                    // renamed stay applied and later ones keep their .sync name.
                    if (moveEx != null)
                    {
                        string caption = $"{this.GetType().FullName}.{nameof(this.TryApplySyncedSurveyFiles)}";
                        IFlowSys.SendCurRunnningErrInfo?.Invoke(caption, moveEx);
                        errorMessage = "应用同步结果失败: " + lockName + " -> " + moveEx.Message;
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                string caption = $"{this.GetType().FullName}.{nameof(this.TryApplySyncedSurveyFiles)}";
                IFlowSys.SendCurRunnningErrInfo?.Invoke(caption, ex);
                errorMessage = "应用同步结果失败: " + ex.Message;
                return false;
            }
        }

        private void tsmiVerticalSpeedContour_Click(object sender, EventArgs e)
        {
            // When modeFlag is 0 the existing contour window is shown as an owned window instead
            // of a new docked document being created.
            if (modeFlag == 0)
            {
                verticalSpeedContourForm.Owner = this;
                verticalSpeedContourForm.Show();
                return;
            }

            // If the menu already has a form bound, no second instance is created.
            if (this.FormtoMenu(sender))
            {
                return;
            }

            verticalSpeedContourForm = new FSurvey.VerticalSpeedContourForm(surveyLine);
            verticalSpeedContourForm.CurrentLineChange(surveyLine);
            verticalSpeedContourForm.ChangeMenuView = new MethodInvoker(this.SetfFormView);
            verticalSpeedContourForm.Show(this.dockPanel1, DockState.Document);

            if (sender is ToolStripMenuItem item)
            {
                item.Checked = !item.Checked;
                MenuitemForm[item] = verticalSpeedContourForm;
            }
        }

        private void RestoreUIBindingsAfterDeviceReconnect()
        {
            try
            {
                // BeginInvoke needs a window handle, so without one there is no UI thread queue to
                // post the close to.
                if (!this.IsHandleCreated)
                {
                    return;
                }

                // Posted rather than called directly so the sub-forms are closed on the UI thread
                // after the current message.
                this.BeginInvoke(new Action(CloseAllSubForms));
            }
            catch (Exception ex)
            {
                IFlowSys.SendCurRunnningErrInfo?.Invoke("MainForm.RestoreUIBindingsAfterDeviceReconnect", ex);
            }
        }

#if REPEAT_OF_FULLER_COPY // Dispose: the fuller copy in 045 MainForm.UnitSystem.cs is built
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
#endif
    }
}
