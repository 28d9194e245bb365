/*
 * Handles the main form's menu commands: closing a project, opening the vertical-velocity view
 * windows, switching to a docked layout, keeping the recent-project menu and choosing a unit
 * system. The view and project-info handlers branch on modeFlag. While it is 0, each window is
 * shown as an MDI child of this form. Once tsmDefaultLayout_Click sets it to 1, the view handlers
 * pass the work to FormtoMenu and project info docks instead. The recent-project menu items and
 * historyFilePathArr are kept in step by position, so a clicked item maps straight to its path.
 * Each unit handler updates the shared task's units and then saves them through
 * SavingUnitSetInfos.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;
using FSurvey.Controls;
using HCollector.DataSturct;
using WeifenLuo.WinFormsUI.Docking;
using FVerticalVelocity;
using System.Runtime.CompilerServices;

namespace IFlow
{
    public partial class FixedPointOfVerticalForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Resets in a fixed order: InitProject runs first, then the survey manager's lines and
        /// directory are cleared and re-initialised, and finally the close status is recorded for
        /// the current task.
        /// </summary>
        private void tsmiCloseProjet_Click(object sender, EventArgs e)
        {
            InitProject();

            surveyManager.DeleteSurveyLine(null);
            surveyManager.fileDirectory = "";
            surveyManager.InitProjectAndFsurveyLine();

            // The new empty line is created before ResetAllSubWindowsStatus, so the sub-windows
            // are reset against it rather than against the closed project's line.
            surveyLine = new FSurveyLine();

            ResetAllSubWindowsStatus(surveyLine);

            BreakDataBase.setStatus((IFlowData)IFlowSys.IFowTask, SurveyStatusType.关闭工程);
        }

        private void tsmiSpeedContour_Click(object sender, EventArgs e)
        {
            // In the MDI layout the same form field is reused on every click and reparented to
            // this form before Show.
            if (this.modeFlag == 0)
            {
                fVerticalSpeedContourForm.MdiParent = this;
                fVerticalSpeedContourForm.Show();
            }
            else
            {
                FormtoMenu(sender);//该函数使断面流速子菜单激发
            }
        }

        private void tsmiProfile_Click(object sender, EventArgs e)
        {
            if (this.modeFlag == 0)
            {
                fVerticalProfileForm.MdiParent = this;
                fVerticalProfileForm.Show();
            }
            else
            {
                FormtoMenu(sender);//该函数使断面流速子菜单激发
            }
        }

        /// <summary>
        /// 分层垂线流速过程
        /// </summary>
        private void tsmiSpeedProfile_Click(object sender, EventArgs e)
        {
            if (this.modeFlag == 0)
            {
                fVerticalSpeedProfileForm.MdiParent = this;
                fVerticalSpeedProfileForm.Show();
            }
            else
            {
                FormtoMenu(sender);//该函数使断面流速子菜单激发
            }
        }

        /// <summary>
        /// 垂线流速参数图
        /// </summary>
        private void tsmiParameter_Click(object sender, EventArgs e)
        {
            if (this.modeFlag == 0)
            {
                fVerticalParameterForm.MdiParent = this;
                fVerticalParameterForm.Show();
            }
            else
            {
                FormtoMenu(sender);//该函数使断面流速子菜单激发
            }
        }

        /// <summary>
        /// Switches to the docked layout: modeFlag 1 sends later view clicks through FormtoMenu and
        /// makes project info dock left. Nothing here sets modeFlag back to 0.
        /// </summary>
        private void tsmDefaultLayout_Click(object sender, EventArgs e)
        {
            modeFlag = 1;

            dockPanel1.Visible = true;
            MinimumSize = new Size(0, 0);
            IsMdiContainer = true;

            DockWindow();
        }

        private void tsmiMeasureManage_Click(object sender, EventArgs e)
        {
            // A new FVerticalProjectInfo replaces projectInfo on every click, and MenuItem_Click
            // later opens recent projects through this instance.
            projectInfo = new FVerticalProjectInfo(surveyManager);

            if (this.modeFlag == 0)
            {
                projectInfo.MdiParent = this;
                projectInfo.Show();
            }
            else
            {
                // In docked mode the window goes into the left dock area of dockPanel1 rather than
                // becoming an MDI child.
                projectInfo.Show(dockPanel1, DockState.DockLeft);
            }
        }

        #region ---Unit

        /// <summary>
        /// Reads the last project path and last survey-file path from Config.ini in the
        /// application's start-up folder into the shared IFlowSys start paths for open dialogs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetLastPathsInfo()
        {
            LastConfig config = new LastConfig(Application.StartupPath + "\\Config.ini");
            IFlowSys.OpenFileInitPath = (string)config.GetString("LastProjectPath");
            IFlowSys.OpenSurveyFileInitPath = (string)config.GetString("LastFilePath");
        }

        /// <summary>
        /// 获取配置文件，显示历史文件名
        /// </summary>
        private void ShowLogFile()
        {
            // RecentFile is built from historyFilePath and 5, and its list becomes
            // historyFilePathArr, which the menu below mirrors.
            recentFile = new RecentFile(historyFilePath, 5);
            historyFilePathArr = recentFile.RecentFiles();

            // For a history of [a, b] the start path is a; with an empty history it falls back to
            // the projects directory.
            IFlowSys.OpenFileInitPath = historyFilePathArr.Length == 0 ? HiMaxSys.ProjectsDirectoy : historyFilePathArr[0];

            DisplayHistoryPath();
        }

        private void DisplayHistoryPath()
        {
            // Items are removed from the last one backwards, so RemoveAt never shifts an index
            // still to be visited.
            int index = tsmiOpenProject.DropDownItems.Count - 1;

            for (; index >= 0; index--)
            {
                tsmiOpenProject.DropDownItems.RemoveAt(index);
            }

            // One item is added per path in array order, so item i always matches
            // historyFilePathArr[i], which MenuItem_Click relies on.
            for (int num = 0; num < historyFilePathArr.Length; num++)
            {
                ToolStripMenuItem item = new ToolStripMenuItem();

                // Name holds only the file name, while Text shows the full path to the user.
                item.Name = System.IO.Path.GetFileName(historyFilePathArr[num]);
                item.Text = historyFilePathArr[num];
                item.Click += new EventHandler(MenuItem_Click);

                tsmiOpenProject.DropDownItems.Add(item);
            }
        }

        private void MenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            // The item's position in the drop-down is used directly as its index into
            // historyFilePathArr.
            int index = tsmiOpenProject.DropDownItems.IndexOf(item);

            if (!System.IO.File.Exists(historyFilePathArr[index]))
            {
                // A missing file's item is removed from the menu and its entry from
                // historyFilePathArr, so later items still line up with their array index.
                tsmiOpenProject.DropDownItems.RemoveAt(index);
                System.Collections.Generic.List<string> paths = new System.Collections.Generic.List<string>(historyFilePathArr);
                paths.RemoveAt(index);
                historyFilePathArr = paths.ToArray();
                return;
            }

            // Opening needs projectInfo to exist already, as created in tsmiMeasureManage_Click.
            projectInfo.OpenProject(historyFilePathArr[index]);
        }

        #endregion ---Unit

        private void tsmiUnitCustom_Click(object sender, EventArgs e)
        {
            // The check marks and unit type change only when the dialog returns OK; on cancel the
            // current system stays as it was.
            using (UnitTypeSetForm fq = new UnitTypeSetForm())
            {
                if (fq.ShowDialog() == DialogResult.OK)
                {
                    tsmiUnitMetric.Checked = tsmiUnitNautical.Checked = tsmiUnitEnglish.Checked = false;

                    tsmiUnitCustom.Checked = true;

                    IFlowSys.IFowTask.setUnitType(UnitType.自定义单位制);
                    SavingUnitSetInfos();
                }
            }
        }

        private void tsmiUnitMetric_Click(object sender, EventArgs e)
        {
            // Clicking the system that is already checked returns early, so its units are not
            // reset or saved again; the English and nautical handlers do the same.
            if (tsmiUnitMetric.Checked)
            {
                return;
            }

            // The other three items are cleared first, so exactly one unit item ends up checked.
            tsmiUnitNautical.Checked = tsmiUnitCustom.Checked = tsmiUnitEnglish.Checked = false;
            tsmiUnitMetric.Checked = true;

            // Metric sets metres, square metres, km/h for speed, m/s for velocity and m³/s for
            // flow.
            IFlowSys.IFowTask.CurUnit.setLengthUnit(LengthUnit.米);
            IFlowSys.IFowTask.CurUnit.setAreaUnit(AreaUnit.平方米);
            IFlowSys.IFowTask.CurUnit.setSpeedUnit(SpeedUnit.千米每小时);
            IFlowSys.IFowTask.CurUnit.setVelocityUnit(VelocityUnit.米每秒);
            IFlowSys.IFowTask.CurUnit.setFlowUnit(FlowUnit.立方米每秒);

            IFlowSys.IFowTask.setUnitType(UnitType.公制单位制);

            // Saving runs last, after every unit and the unit type have been applied.
            SavingUnitSetInfos();
        }

        private void tsmiUnitEnglish_Click(object sender, EventArgs e)
        {
            if (tsmiUnitEnglish.Checked)
            {
                return;
            }

            tsmiUnitMetric.Checked = tsmiUnitNautical.Checked = tsmiUnitCustom.Checked = false;
            tsmiUnitEnglish.Checked = true;

            IFlowSys.IFowTask.CurUnit.setLengthUnit(LengthUnit.英尺);
            IFlowSys.IFowTask.CurUnit.setAreaUnit(AreaUnit.平方英尺);
            IFlowSys.IFowTask.CurUnit.setSpeedUnit(SpeedUnit.英里每小时);
            IFlowSys.IFowTask.CurUnit.setVelocityUnit(VelocityUnit.英尺每秒);
            IFlowSys.IFowTask.CurUnit.setFlowUnit(FlowUnit.立方英尺每秒);

            // English units are recorded under the 其它单位制 type rather than a type of their own.
            IFlowSys.IFowTask.setUnitType(UnitType.其它单位制);

            SavingUnitSetInfos();
        }

        private void tsmiUnitNautical_Click(object sender, EventArgs e)
        {
            if (tsmiUnitNautical.Checked)
            {
                return;
            }

            tsmiUnitMetric.Checked = tsmiUnitCustom.Checked = tsmiUnitEnglish.Checked = false;
            tsmiUnitNautical.Checked = true;

            // The nautical choice uses centimetres for length, area and velocity, knots for speed,
            // and keeps cubic metres per second for flow.
            IFlowSys.IFowTask.CurUnit.setLengthUnit(LengthUnit.厘米);
            IFlowSys.IFowTask.CurUnit.setAreaUnit(AreaUnit.平方厘米);
            IFlowSys.IFowTask.CurUnit.setSpeedUnit(SpeedUnit.节);
            IFlowSys.IFowTask.CurUnit.setVelocityUnit(VelocityUnit.厘米每秒);
            IFlowSys.IFowTask.CurUnit.setFlowUnit(FlowUnit.立方米每秒);

            IFlowSys.IFowTask.setUnitType(UnitType.海事单位制);

            SavingUnitSetInfos();
        }
    }
}
