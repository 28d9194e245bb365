using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Reflection;
using Logger;


using FCollector.DataStruct;
using HCollector;
using ParamManager;
using DeviceDriver;

namespace IFlow
{
    public partial class MainForm : Form
    {
        #region 测验参数菜单

        /// <summary>
        /// Opens the raw data view. With modeFlag 0 the form already held in originalData is shown
        /// as an MDI child; otherwise a new instance is docked as a document and tied to the
        /// clicked menu item.
        /// </summary>
        private void tsmiFourNoise_Click(object sender, EventArgs e)
        {
            if (modeFlag == 0)
            {
                originalData.MdiParent = this;
                originalData.Show();
                return;
            }
            // When FormtoMenu returns true, nothing new is created or docked and the handler ends
            // here.
            if (FormtoMenu(sender))
            {
                return;
            }
            // A fresh instance is created on each pass past the checks, so the field always points
            // at the most recently docked form.
            originalData = new FSurvey.Controls.OriginalData1Form();
            // The form gets SetfFormView as its callback to this window, set before it is shown.
            originalData.ChangeMenuView = new MethodInvoker(this.SetfFormView);
            originalData.Show(dockPanel1, DockState.Document);

            // Only a ToolStripMenuItem sender is recorded; any other sender leaves the docked form
            // outside MenuitemForm.
            ToolStripMenuItem menu = sender as ToolStripMenuItem;
            if (menu != null)
            {
                // The check mark flips rather than being set, so it depends on matching the open
                // state it had before the click.
                menu.Checked = !menu.Checked;
                // The indexer assigns, so a repeated click on the same item replaces the stored
                // form instead of throwing on a duplicate key.
                MenuitemForm[menu] = originalData;
            }
        }

        #endregion
        #region 工程1菜单
        private void tsmiAcquireControl_Click(object sender, EventArgs e)
        {
            if (modeFlag == 0)
            {
                acquireControl.MdiParent = this;
                acquireControl.Show();
                return;
            }
            if (FormtoMenu(sender))
            {
                return;
            }
            acquireControl = new FSurvey.Controls.AcquireControl();
            acquireControl.ChangeMenuView = new MethodInvoker(this.SetfFormView);
            // Docked beneath the pane holding projectInfo with a 0.3 proportion, so projectInfo
            // must already be shown in a pane before this runs.
            acquireControl.Show(projectInfo.Pane, DockAlignment.Bottom, 0.3);

            ToolStripMenuItem menu = sender as ToolStripMenuItem;
            if (menu != null)
            {
                menu.Checked = !menu.Checked;
                MenuitemForm[menu] = acquireControl;
            }
        }

        private void tsmiSingePing_Click(object sender, EventArgs e)
        {
            if (modeFlag == 0)
            {
                singlePingTableForm.MdiParent = this;
                singlePingTableForm.Show();
                return;
            }
            if (FormtoMenu(sender))
            {
                return;
            }
            // surveyLine is passed to the constructor and passed again through SetSurveyLine
            // together with its shipIndex, so it must be non-null here.
            singlePingTableForm = new FSurvey.SinglePingTableForm(surveyLine);
            singlePingTableForm.CurrentLineChange(surveyLine);
            singlePingTableForm.ChangeMenuView = new MethodInvoker(this.SetfFormView);
            singlePingTableForm.Show(dockPanel1, DockState.Document);

            ToolStripMenuItem menu = sender as ToolStripMenuItem;
            if (menu != null)
            {
                menu.Checked = !menu.Checked;
                MenuitemForm[menu] = singlePingTableForm;
            }
        }

        private void tsmiSequential_Click(object sender, EventArgs e)
        {
            if (modeFlag == 0)
            {
                sequentialForm.MdiParent = this;
                sequentialForm.Show();
                return;
            }
            if (FormtoMenu(sender))
            {
                return;
            }
            sequentialForm = new FSurvey.SequentialForm(surveyLine);
            sequentialForm.CurrentLineChange(surveyLine);
            sequentialForm.ChangeMenuView = new MethodInvoker(this.SetfFormView);
            sequentialForm.Show(dockPanel1, DockState.Document);

            ToolStripMenuItem menu = sender as ToolStripMenuItem;
            if (menu != null)
            {
                menu.Checked = !menu.Checked;
                MenuitemForm[menu] = sequentialForm;
            }
        }

        private void tsmiGPSTable_Click(object sender, EventArgs e)
        {
            if (modeFlag == 0)
            {
                gpsTableForm.MdiParent = this;
                gpsTableForm.Show();
                return;
            }
            if (FormtoMenu(sender))
            {
                return;
            }
            gpsTableForm = new FSurvey.GPSTableForm(surveyLine);
            gpsTableForm.ChangeMenuView = new MethodInvoker(this.SetfFormView);
            gpsTableForm.Show(dockPanel1, DockState.Document);

            ToolStripMenuItem menu = sender as ToolStripMenuItem;
            if (menu != null)
            {
                menu.Checked = !menu.Checked;
                MenuitemForm[menu] = gpsTableForm;
            }
        }

        private void tsmiAveragePro_Click(object sender, EventArgs e)
        {
            if (modeFlag == 0)
            {
                profileAverageForm.MdiParent = this;
                profileAverageForm.Show();
                return;
            }
            if (FormtoMenu(sender))
            {
                return;
            }
            profileAverageForm = new FSurvey.ProfileAverageForm(surveyLine);
            profileAverageForm.CurrentLineChange(surveyLine);
            profileAverageForm.ChangeMenuView = new MethodInvoker(this.SetfFormView);
            profileAverageForm.Show(dockPanel1, DockState.Document);

            ToolStripMenuItem menu = sender as ToolStripMenuItem;
            if (menu != null)
            {
                menu.Checked = !menu.Checked;
                MenuitemForm[menu] = profileAverageForm;
            }
        }
        private void tsmiShowNMEA_Click(object sender, EventArgs e)
        {
            if (modeFlag == 0)
            {
                showNMEA.MdiParent = this;
                showNMEA.Show();
                return;
            }
            if (FormtoMenu(sender))
            {
                return;
            }
            showNMEA = new FSurvey.ShowNMEAForm(surveyLine);
            showNMEA.ChangeMenuView = new MethodInvoker(this.SetfFormView);
            // NMEA output goes to a floating panel via FloatPanelShow instead of being docked as a
            // document.
            FloatPanelShow(showNMEA);

            ToolStripMenuItem menu = sender as ToolStripMenuItem;
            if (menu != null)
            {
                menu.Checked = !menu.Checked;
                MenuitemForm[menu] = showNMEA;
            }
        }

        private void tsmiRateOfFlowTable_Click(object sender, EventArgs e)
        {
            if (modeFlag == 0)
            {
                rateOfFlowTable.MdiParent = this;
                rateOfFlowTable.Show();
                return;
            }
            if (FormtoMenu(sender))
            {
                return;
            }
            rateOfFlowTable = new FSurvey.RateOfFlowTable();
            rateOfFlowTable.ChangeMenuView = new MethodInvoker(this.SetfFormView);
            rateOfFlowTable.Show(dockPanel1, DockState.Document);

            ToolStripMenuItem menu = sender as ToolStripMenuItem;
            if (menu != null)
            {
                menu.Checked = !menu.Checked;
                MenuitemForm[menu] = rateOfFlowTable;
            }
        }

        #endregion
        #region 数据处理菜单
        private void tsmiBeamCorrectMatrix_Click(object sender, EventArgs e)
        {
            if (modeFlag == 0)
            {
                beamCorrectMatrix.MdiParent = this;
                beamCorrectMatrix.Show();
                return;
            }
            if (FormtoMenu(sender))
            {
                return;
            }
            beamCorrectMatrix = new FSurvey.Controls.BeamCorrectMatrix(surveyLine);
            beamCorrectMatrix.ChangeMenuView = new MethodInvoker(this.SetfFormView);
            FloatPanelShow(beamCorrectMatrix);

            ToolStripMenuItem menu = sender as ToolStripMenuItem;
            if (menu != null)
            {
                menu.Checked = !menu.Checked;
                MenuitemForm[menu] = beamCorrectMatrix;
            }
        }
        #endregion
        #region 窗口菜单
        private void tsmiStack_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }
        private void tsmiHorizontal_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
        }
        private void tsmiVertical_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }
        #endregion
        #region 功能菜单
#if REPEAT_OF_FULLER_COPY // tsmiLoadWorkForm_Click: the fuller copy in 045 MainForm.WorkFormMenu.cs is built
        private void tsmiLoadWorkForm_Click(object sender, EventArgs e)
        {
            OpenFileDialog loadDataCDialog = new OpenFileDialog();
            // Filter is empty, so the dialog offers no file type list and FilterIndex 1 has
            // nothing to select.
            loadDataCDialog.Filter = "";
            loadDataCDialog.FilterIndex = 1;
            loadDataCDialog.Title = "";
            // Multiselect is enabled, but only FileName, the first selected file, is loaded.
            loadDataCDialog.Multiselect = true;
            if (loadDataCDialog.ShowDialog() == DialogResult.OK)
            {
                // Every MDI child is disposed before loading, so forms held in fields from earlier
                // opens are disposed as well.
                foreach (Form child in this.MdiChildren)
                    child.Dispose();
                LoadWindow(loadDataCDialog.FileName);
            }
        }
#endif
        private void tsmiParameter_Click(object sender, EventArgs e)
        {

            // When modeFlag is not 0, the parameter form is not shown and only FormtoMenu is
            // called, with its result ignored.
            if (modeFlag != 0)
            {
                FormtoMenu(sender);
                return;
            }
            this.parameterForm.MdiParent = this;
            this.parameterForm.Show();

        }
#if REPEAT_OF_FULLER_COPY // tsmiSaveWorkForm_Click: the fuller copy in 045 MainForm.WorkFormMenu.cs is built
        private void tsmiSaveWorkForm_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveDataCDialog = new SaveFileDialog();
            saveDataCDialog.Title = "";
            saveDataCDialog.Filter = "";
            saveDataCDialog.FilterIndex = 1;
            if (saveDataCDialog.ShowDialog() == DialogResult.OK)
            {
                SaveWindow(saveDataCDialog.FileName);
            }
        }
#endif
        private void tsmiPrint_Click(object sender, EventArgs e)
        {
            // Prints the active docked document; true is passed as the first argument to Print.
            Print(true, dockPanel1.ActiveDocument);
        }

        #endregion
    }
}
