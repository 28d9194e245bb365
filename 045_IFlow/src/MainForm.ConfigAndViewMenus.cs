using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

using System.Linq;

using DeviceDriver;
using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceConnect;
using FProjectTask;
using FReport;
using FSurvey;
using FSurvey.Controls;
using FSurveyLib;
using HCollector;
using ParamManager;
using WareSetter;
using WareSetter.Controls;

namespace IFlow
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Runs when the selected project changes. The project is reset here on the UI thread, then
        /// its survey files load on a background thread so the window stays responsive.
        /// </summary>
        void ProjectInfo_OnProjectChange()
        {
            this.InitProject();
            thread = new Thread(LoadSurveyProject);
            // The worker copies the UI thread's cultures so the text and number formats it
            // produces match the rest of the window.
            thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            // As a background thread it does not keep the process alive when the main window
            // closes.
            thread.IsBackground = true;
            thread.Start();
        }

        //显示文件加载进度
#if REPEAT_OF_FULLER_COPY // SurveyManager_OnLoadingFile, SurveyManager_OnLoadingFileErrTip: the fuller copy in 010 MainForm.ClosingAndConfigMenu.cs is built
        void SurveyManager_OnLoadingFile(int loadedCount, int totalCount)
        {
            // Progress is only applied when raised from a worker thread. A call made on the UI
            // thread changes nothing.
            if (this.InvokeRequired)
                this.BeginInvoke(new EventHandler(delegate
                {
                    // Maximum is set before Value so that Value stays within range as the total
                    // grows.
                    solviRio.Maximum = totalCount;
                    solviRio.Value = loadedCount;
                    statLoadProgress.Text = string.Format("正在加载文件({0}/{1})", loadedCount, totalCount);
                    // The status label stays visible while files remain and hides once the count
                    // reaches the total, for example 12 of 12.
                    statLoadProgress.Visible = loadedCount != totalCount;
                }));
        }

        private void SurveyManager_OnLoadingFileErrTip(List<string> ErrorLineList)
        {
            // The error list dialog opens only when raised off the UI thread. BeginInvoke queues
            // it, so the loading thread is not blocked while the dialog is open.
            if (this.InvokeRequired)
                this.BeginInvoke(new EventHandler(delegate
                {
                    ErrorLineListForm f = new ErrorLineListForm();
                    // Each failing line goes on its own row, joined with Windows line breaks.
                    f.ErrorLineStr = string.Join("\r\n", ErrorLineList.ConvertAll(p => p));
                    f.ShowDialog();
                }));

        }
#endif
        /// <summary>
        /// Releases the current survey manager, if any.
        /// </summary>
        void ResetSurveylineManager()
        {
            if (surveyManager != null)
                DisposeLineManager(surveyManager);
        }

        #region 菜单事件

#if REPEAT_OF_FULLER_COPY // tsmiConnect_Click, tsmiSerialOutput_Click, tsmiNetDataSave_Click: the fuller copy in 010 MainForm.ClosingAndConfigMenu.cs is built
        private void tsmiConnect_Click(object sender, EventArgs e)
        {
            tsbDeviceConnect.PerformClick();
        }

        private void tsmiSerialOutput_Click(object sender, EventArgs e)
        {
            using (SerialOutputSetting f = new SerialOutputSetting(this.outDataPorts))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // The port settings are replaced only when the dialog is confirmed with OK.
                    // Cancel keeps the previous ports.
                    outDataPorts = f.GetResultAsOutDataPort();
                    UpdateOutputDeviceSetting();
                }
            }
        }

        private void tsmiNetDataSave_Click(object sender, EventArgs e)
        {
            using (NetDataSaveSetting f = new NetDataSaveSetting())
            {
                f.ShowDialog();
            }
        }
#endif

        private void tsmiSaveSetting_Click(object sender, EventArgs e)
        {
            using (FResult.Controls.StorageSetting f = new FResult.Controls.StorageSetting())
            {
                f.ShowDialog();
            }
        }

#if REPEAT_OF_FULLER_COPY // tsmiCacheSetting_Click: the fuller copy in 010 MainForm.ClosingAndConfigMenu.cs is built
        private void tsmiCacheSetting_Click(object sender, EventArgs e)
        {
            using (CacheSettingForm f = new CacheSettingForm())
            {
                f.ShowDialog();
            }
        }
#endif

        private void tsmiCollectData_Click(object sender, EventArgs e)
        {
            // The ping counter restarts each time a collection view is opened.
            pingIndex = 0;
            CollectDataForm collectDataForm = new CollectDataForm();
            // In every view-opening handler, a non-zero modeFlag means docking layout and zero
            // means a classic MDI child window.
            if (this.modeFlag != 0)
            {
                FloatPanelShow(collectDataForm);
            }
            else
            {
                collectDataForm.MdiParent = this;
                collectDataForm.Show();
            }
        }

#if REPEAT_OF_FULLER_COPY // tsmiCommandLog_Click, tsmiCurrentConfig_Click, tsmiMeasureManage_Click: the fuller copy in 010 MainForm.ClosingAndConfigMenu.cs is built
        private void tsmiCommandLog_Click(object sender, EventArgs e)
        {
            CommandLogForm m = new CommandLogForm();
            if (this.modeFlag != 0)
            {
                ShowCommandLog(m);
            }
            else
            {
                m.MdiParent = this;
                m.Show();
            }
        }

        private void tsmiCurrentConfig_Click(object sender, EventArgs e)
        {
            ConfigActiveForm f = new ConfigActiveForm();
            if (this.modeFlag != 0)
            {
                FloatPanelShow(f);
            }
            else
            {
                f.MdiParent = this;
                f.Show();
            }
        }

        private void tsmiMeasureManage_Click(object sender, EventArgs e)
        {
            // A new project view is created on every click, built around the current survey
            // manager.
            projectInfo = new ProjectInfo(surveyManager);
            if (this.modeFlag != 0)
            {
                projectInfo.Show(dockPanel1, DockState.DockLeft);
            }
            else
            {
                projectInfo.MdiParent = this;
                projectInfo.Show();
            }
        }
#endif
        #endregion
        #region 生成报告
        private void tsmiSummary_Click(object sender, EventArgs e)
        {
            List<FSurveyLine> surveyLines;
            if (surveyManager == null)
            {
                MessageBox.Show(GetNullProjectMessage());
                return;
            }
            surveyLines = new List<FSurveyLine>();
            // While the primary survey is not finished, every loaded line goes into the summary.
            // Once it is finished, only selected lines are used, and the current line is left out.
            if (IFlowSys.IFowTask.SurveyStatus != SurveyStatusType.完成)
            {
                for (int m = 0; m < surveyManager.Lines.Count(); m++)
                {
                    surveyLines.Add(surveyManager.Lines[m]);
                }
            }
            else
            {
                for (int i = 0; i < surveyManager.Lines.Count(); i++)
                {
                    // Lines are matched by file name, so a line that shares the current line's
                    // file name is also left out.
                    if (surveyManager.Lines[i].FileName != surveyManager.CurrentLine.FileName
                        && surveyManager.Lines[i].IsSelect)
                        surveyLines.Add(surveyManager.Lines[i]);
                }
            }
            // An empty selection shows a message, so the report is never built from no lines.
            if (surveyLines.Count == 0)
            {
                MessageBox.Show(GetNoDataMessage());
                return;
            }
            using (FReport.FlowSummary f = new FlowSummary(surveyLines))
            {
                DisplayFlowSummary(f);
                // The summary dialog can open the flow result table through this event while it is
                // showing.
                f.ShowFlowResultTable += new Action<object, EventArgs>(tsmiFlowTable_Click);
                if (f.ShowDialog() == DialogResult.OK)
                    f.ShowFlowResultTable -= new Action<object, EventArgs>(tsbSumFlow_Click);
            }
        }
        #endregion
        #region 流速平面
#if REPEAT_OF_FULLER_COPY // tsmiSpeedContour_Click: the fuller copy in 010 MainForm.ClosingAndConfigMenu.cs is built
        private void tsmiSpeedContour_Click(object sender, EventArgs e)
        {
            if (this.modeFlag != 0)
            {
                FormtoMenu(sender);
            }
            else
            {
                speedContourForm.MdiParent = this;
                speedContourForm.Show();
            }


        }
#endif

        #endregion
        #region 流速剖面

#if REPEAT_OF_FULLER_COPY // tsmiProfile_Click: the fuller copy in 010 MainForm.ChartViewMenu.cs is built
        private void tsmiProfile_Click(object sender, EventArgs e)
        {
            if (this.modeFlag != 0)
                FormtoMenu(sender);
            else
            {
                profileForm.MdiParent = this;
                profileForm.Show();
            }
        }
#endif
        #endregion
        #region 水底真速
#if REPEAT_OF_FULLER_COPY // tsmiBottom_Click: the fuller copy in 010 MainForm.ChartViewMenu.cs is built
        private void tsmiBottom_Click(object sender, EventArgs e)
        {
            if (this.modeFlag != 0)
                FormtoMenu(sender);
            else
            {
                bottomForm.MdiParent = this;
                bottomForm.Show();
            }
        }
#endif
        #endregion
        #region 流速时序
#if REPEAT_OF_FULLER_COPY // tsmiTimeSeries_Click: the fuller copy in 010 MainForm.ChartViewMenu.cs is built
        private void tsmiTimeSeries_Click(object sender, EventArgs e)
        {
            if (this.modeFlag != 0)
            {
                FormtoMenu(sender);
            }
            else
            {
                timeSeriesesForm.MdiParent = this;
                timeSeriesesForm.Show();
            }

        }
#endif
        #endregion

        private void tsmiChildTimeSeries_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem clickedItem = sender as ToolStripMenuItem;
            // Each click toggles the matching series window by the menu item's name. Names that
            // match no ProfileType only flip the check mark.
            if (clickedItem.Checked)
            {
                string name = clickedItem.Name;
                if (name == ProfileType.方向.ToString())
                    compassForm.Hide();
                else if (name == ProfileType.传感器.ToString())
                    pitchRollForm.Hide();
                else if (name == ProfileType.真速流速.ToString())
                    velForm.Hide();
                else if (name == ProfileType.垂直流速.ToString())
                    flowForm.Hide();
                else if (name == ProfileType.温度.ToString())
                    temperatureForm.Hide();
                clickedItem.Checked = false;
            }
            else
            {
                string name = clickedItem.Name;
                if (name == ProfileType.方向.ToString())
                    compassForm.Show();
                else if (name == ProfileType.传感器.ToString())
                    pitchRollForm.Show();
                else if (name == ProfileType.真速流速.ToString())
                    velForm.Show();
                else if (name == ProfileType.垂直流速.ToString())
                    flowForm.Show();
                else if (name == ProfileType.温度.ToString())
                    temperatureForm.Show();
                clickedItem.Checked = true;
            }
            // The time-series window is activated again after any toggle.
            timeSeriesesForm.Activate();
        }

#if REPEAT_OF_FULLER_COPY // tsmiNavigation_Click, tsmiSpeedProfile_Click: the fuller copy in 010 MainForm.ChartViewMenu.cs is built
        private void tsmiNavigation_Click(object sender, EventArgs e)
        {
            if (this.modeFlag != 0)
            {
                FormtoMenu(sender);
            }
            else
            {
                stickShipForm.MdiParent = this;
                stickShipForm.Show();
            }
        }

        private void tsmiSpeedProfile_Click(object sender, EventArgs e)
        {
            if (this.modeFlag != 0)
            {
                FormtoMenu(sender);
            }
            else
            {
                speedProfileForm.MdiParent = this;
                speedProfileForm.Show();
            }
        }
#endif
    }
}
