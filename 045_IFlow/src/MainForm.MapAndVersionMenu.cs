using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;
using FSurvey;
using FSurvey.Controls;
using FReport;
using FCollector;
using FDeviceDriver;
using WeifenLuo.WinFormsUI.Docking;
using FSurveyLib;
using System.Runtime.CompilerServices;
using MapImport;
using CoordSys;
using WareSetter.Controls;

namespace IFlow
{
    public partial class MainForm : Form
    {


#if REPEAT_OF_FULLER_COPY // tsmiSurveyNavigation_Click, tsmiRtCamera_Click, tsmiCoordSet_Click: the fuller copy in 010 MainForm.ModeAndAssistMenus.cs is built
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiSurveyNavigation_Click(object sender, EventArgs e)
        {
            // Both a missing survey manager and a failed project task block the menu item, so the
            // panels never open without a usable survey backend.
            if ((object)surveyManager == null || FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Failed)
            {
                MessageBox.Show((string)GetCreateProjectFailedText());
                return;
            }

            // The container is rebuilt only after it has been disposed, and only when a project
            // path exists; an empty path stops here before a new FormContainer would be created.
            if (formContainer.IsDisposed)
            {
                if ((string)GetCurrentProjectPath() == "")
                {
                    MessageBox.Show((string)GetCheckProjectText());
                    return;
                }
                formContainer = new FormContainer(formNavi, yawForm);
            }

            // Each panel is shown only when CanShowForm allows it, so reopening the menu does not
            // call Show on a panel that fails that check.
            if (CanShowForm(formNavi))
            {
                formNavi.Show();
            }
            if (CanShowForm(yawForm))
            {
                yawForm.Show();
            }
            // The container is sized before it is docked, both with the same 570 value; keep the
            // two calls in this order and with matching values.
            AdjustFormContainer(formContainer, 570);
            DockFormContainer(formContainer, 570);
            FormtoMenu(sender);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiRtCamera_Click(object sender, EventArgs e)
        {
            // Only mode 0 opens the camera view as an MDI child of this window; any other mode
            // only updates the menu.
            if (modeFlag == 0)
            {
                rtCameraImageForm.MdiParent = this;
                rtCameraImageForm.Show();
            }
            else
            {
                FormtoMenu(sender);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiCoordSet_Click(object sender, EventArgs e)
        {
            if ((object)surveyManager == null || FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Failed)
            {
                MessageBox.Show((string)GetCreateProjectFailedText());
                return;
            }
            if ((string)GetCurrentProjectPath() == "")
            {
                MessageBox.Show((string)GetCheckProjectText());
                return;
            }
            // Coordinate parameters cannot be changed while a survey or structuring task is
            // running.
            if (FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Surveying || FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Structuring)
            {
                MessageBox.Show((string)GetWorkingNotOperateText());
                return;
            }

            try
            {
                DirectoryInfo TDir = new DirectoryInfo((string)GetCurrentProjectPath());
                // The name of the project's parent folder is the first value for the dam name, and
                // the coordinate path is built from it. For a project at D:\A\P the path becomes
                // D:\A\A\坐标参数.
                string Path = TDir.Parent.Name;
                SetProjectCoordPath(TDir.Parent.FullName + @"\" + Path + @"\坐标参数");
                // When the item list file exists, its stored LocalPath value replaces the folder
                // name.
                if (File.Exists(FCollector.Config.ItemConfig.ItemListPath))
                {
                    Path = (new LastConfig(FCollector.Config.ItemConfig.ItemListPath)).Read(null, "LocalPath", "Items");
                }
                else
                {
                    // Without the item list, the most recently written .frp file in the parent's
                    // 坐标参数 folder supplies the name; if there is none, the folder name is kept.
                    DirectoryInfo CoordDir = new DirectoryInfo(TDir.Parent.FullName + @"\坐标参数");
                    FileInfo[] Files = CoordDir.Exists ? CoordDir.GetFiles("*.frp") : new FileInfo[0];
                    if (Files.Length > 0)
                    {
                        // The comparison is negated, so the sort runs newest first and Files[0] is
                        // the latest file.
                        Array.Sort<FileInfo>(Files, delegate(FileInfo Left, FileInfo Right) { return -Left.LastWriteTime.CompareTo(Right.LastWriteTime); });
                        Path = System.IO.Path.GetFileNameWithoutExtension(Files[0].Name);
                    }
                }
                HCollector.DataSturct.HiMaxSys.ProjectTask.ProjectCoord.DamName = Path;

                CoordForm frm = new CoordForm();
                SetCoordFormShowClose(frm, false);
                SetCoordFormShowHeaderText(frm, false);
                SetCoordFormShowLine(frm, false);
                SetCoordFormFillTabControl(frm, DockStyle.Fill);
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.Text = (string)GetCoordinateParaText();
                frm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                // Errors are reported through the shared error callback rather than shown to the
                // user; nothing is sent when no handler is attached.
                string namespaceName = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                string typeName = MethodBase.GetCurrentMethod().DeclaringType.FullName;
                string errMethodName = MethodBase.GetCurrentMethod().Name;
                string logName = namespaceName + ".\r\n" + typeName + ".\r\n" + errMethodName;
                FCollector.DataStruct.IFlowSys.SendCurRunnningErrInfo?.Invoke(logName, ex);
            }
        }
#endif

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiMapSet_Click(object sender, EventArgs e)
        {
            if ((string)GetCurrentProjectPath() == "")
            {
                MessageBox.Show((string)GetCheckProjectText());
                return;
            }

            DirectoryInfo projectDir = new DirectoryInfo((string)GetCurrentProjectPath());
            string projectName = projectDir.Parent.Name;
            SetProjectCoordPath(projectDir.Parent.FullName + @"\" + projectName + @"\坐标参数");

            MapImport.MapImportForm frm = new MapImport.MapImportForm();
            SetMapImportFormShowClose(frm, false);
            SetMapImportFormShowHeaderText(frm, false);
            SetMapImportFormShowLine(frm, false);
            SetMapImportFormFillForm(frm, DockStyle.Fill);
            frm.MaximizeBox = false;
            frm.MinimizeBox = false;
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            frm.Text = (string)GetImportBasemapText();
            frm.BackColor = SystemColors.Control;
            frm.Owner = this;
            frm.ShowDialog();

            // After the import dialog closes, the navigation panel's map import state is reset so
            // it can pick up a newly imported basemap.
            if (formNavi != null)
            {
                ResetNaviMapImport(formNavi);
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnsPlayBack_Click(object sender, EventArgs e)
        {
            // Playback needs a selected survey line; without one only a prompt is shown.
            if (surveyLine == null)
            {
                MessageBox.Show((string)GetSelectLineText());
            }



        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiVesionInfo_Click(object sender, EventArgs e)
        {
            WareVersionForm versionForm = new WareVersionForm();
            versionForm.ShowDialog();
        }

    }
}
