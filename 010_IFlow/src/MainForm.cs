using FCollector;
using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceConnect;
using FDeviceDriver;
using FProjectTask;
using FReport;
using FResult;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using EnvirCollector;

namespace IFlow
{
    public partial class MainForm : Form
    {
        #region v4
        private void OnRecordRunningErrInfo(string loaction, Exception info)
        {
            try
            {
                // The error can arrive from a worker thread, so logging is moved to the UI thread
                // with BeginInvoke and does not block the caller.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new EventHandler(delegate
                    {
                        Program.log.Error($"*" + loaction + "：\r\n  详细：" +info);
                    }));
                }
                else
                {
                    Program.log.Error($"*" + loaction + "：\r\n  详细：" + info);
                }
            }
            catch (Exception) { }
        }
        private void InitBackGroud()
        {
            // App info is initialised on a thread-pool thread so that form start-up does not wait
            // for it.
            Task.Run(new Action(InitializeAppInfo));
        }
        /// <summary>
        /// 发布版禁用部分功能
        /// </summary>
        private void ReleaeVersionForbidden()
        {
            // These menu items and separators are hidden in the release build.
            this.tsmiPlanLine.Visible = false;
            this.tsmiBeamCorrect.Visible = false;
            this.tsmiBeamCorrectMatrix.Visible = false;
            this.tsmiFourNoise.Visible = false;
            this.tsmiNetDataSave.Visible = false;
            this.tsmiPD7DataSave.Visible = false;
            this.tsspOutputLine1.Visible = false;
            this.tsmClbOutput.Visible = false;
            this.tsmiBottom.Visible = false;
            this.tsmiDataCut.Visible = false;
            this.tsmiBaudRate.Visible = false;
        }
        /// <summary>
        /// 进入开发者模式
        /// </summary>
        private void BeginDetectDeveloperMode()
        {
            Program.DetectDeveloperModeAsync(new Action<bool>(SetDeveloperMode));
        }
        /// <summary>
        /// 应用开发者模式
        /// </summary>
        private void ApplyDeveloperMode(bool isDeveloperMode)
        {
            // The developer-mode result comes back asynchronously and may arrive after the form
            // has closed.
            if (IsDisposed)
                return;

            // Settings, software mode and version text are refreshed only when the mode actually
            // changes, so repeated reports of the same value do nothing.
            if (isDeveloperMode != iFlowWareSetting.DeveloperMode)
            {
                iFlowWareSetting.DeveloperMode = isDeveloperMode;
                // The mode is stored first so that the two refresh calls read the new value.
                UpdateSorftwareDeveloperMode();
                InitVertion();
            }
        }
        /// <summary>
        /// 设置显示状态
        /// </summary>
        private void IFowTask_OnSurveyStatusChange(SurveyStatusType obj)
        {
            switch (obj)
            {
                case SurveyStatusType.setFunPara:
                    this.tssCollectState.Text = SurFunSetMsg.SurveyModeTitle.ToString();
                    this.tssCollectState.ForeColor = Color.Blue;
                    if (iflowDevice != null)
                    {
                        // The record button is shown and stop-send hidden only while the device is
                        // sending or receiving; in other device states the buttons keep their
                        // current state.
                        if (iflowDevice.DataAnalyzer.State == DeviceState.Sending || iflowDevice.DataAnalyzer.State == DeviceState.Receiving)
                        {
                            this.tsbRecord.Available = true;
                            this.tsbStopSend.Available = false;
                        }
                    }
                    break;
                case SurveyStatusType.dataCollect:
                    this.tssCollectState.Text = DataCollectMsg.RecordState.ToString();
                    this.tssCollectState.ForeColor = Color.Green;
                    break;
                case SurveyStatusType.Connected:
                    this.tssCollectState.Text = XDeviceConnectMsg.Connected.ToString();
                    this.tssCollectState.ForeColor = Color.Black;
                    break;
                case SurveyStatusType.dataCollect_CruosVeloc:
                    this.tssCollectState.Text = DataCollectMsg.RecordState_D7.ToString();
                    this.tssCollectState.ForeColor = Color.Black;
                    if (iflowDevice != null)
                    {
                        if (iflowDevice.DataAnalyzer.State == DeviceState.Receiving)
                        {
                            this.tsbRecord.Available = true;
                            this.tsmiRecord.Available = true;
                            this.tsmiStopSend.Available = false;
                            this.tsbStopSend.Available = false;
                        }
                    }
                    break;
                case SurveyStatusType.stop:
                    this.tssCollectState.Text = DataCollectMsg.RecordStopDef;
                    this.tssCollectState.ForeColor = Color.Black;
                    if (iflowDevice != null)
                    {
                        // On stop, all record and stop-send items are hidden, but only when the
                        // device is still receiving.
                        if (iflowDevice.DataAnalyzer.State == DeviceState.Receiving)
                        {
                            this.tsbRecord.Available = false;
                            this.tsmiRecord.Available = false;
                            this.tsmiStopSend.Available = false;
                            this.tsbStopSend.Available = false;
                        }
                    }
                    break;
            }
            // Every status except Connected makes the share-code button and result menu available
            // again, so this runs after the switch whatever case was taken.
            if (obj == SurveyStatusType.Connected)
            {
                this.tsbShareCodeFile.Available = false;
                this.tsmiResult.Available = false;
            }
            else
            {
                this.tsbShareCodeFile.Available = true;
                this.tsmiResult.Available = true;
            }
            ShowProjectInfoInWindowsFormTittle();
        }
        private void IFowTask_OnReferTypeChange(ReferType obj)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(delegate
                {
                    switch (obj)
                    {
                        case ReferType.Click:
                            this.tsbShareCodeFile.Available = true;
                            break;
                        case ReferType.GGA:
                            this.tsbStopSend.Available = false;
                            break;
                        default:
                            if (iflowDevice != null)
                            {
                                if (iflowDevice.DataAnalyzer.State == DeviceState.WaitState)
                                {
                                    this.tsbShareCodeFile.Available = true;
                                }
                            }
                            break;
                    }
                }));
            }
        }
        #endregion
        /// <summary>
        /// 获取最近使用的工程信息
        /// </summary>
#if REPEAT_OF_FULLER_COPY // GetLastPathsInfo, GetCacheSetting, SaveLastPathsInfo: the fuller copy in 045 MainForm.cs is built
        private void GetLastPathsInfo()
        {
            // Each method builds its own LastConfig on LastConfig.LastConfigPath, so all of them
            // read and write the same file.
            LastConfig lastConfig = new LastConfig(LastConfig.LastConfigPath);
            IFlowSys.DSPCachePath = lastConfig.ReadParamSetNodeValue("iFlowParan", "DSPCachePath");
            IFlowSys.FPGACachePath = lastConfig.ReadParamSetNodeValue("iFlowParan", "FPGACachePath");
            IFlowSys.OpenFileInitPath = lastConfig.ReadParamSetNodeValue("iFlowParan", "OpenFileInitPath");
            IFlowSys.OpenSurveyFileInitPath = lastConfig.ReadParamSetNodeValue("iFlowParan", "OpenSurveyFileInitPath"); 
        }
        private void GetCacheSetting()
        {
            LastConfig lastConfig = new LastConfig(LastConfig.LastConfigPath);
            // Values are read as strings and converted with EhGlobal.StringToInt or
            // EhGlobal.StringToBool.
            iFlowWareSetting.CacheMaxPingSum = EhGlobal.StringToInt(lastConfig.ReadParamSetNodeValue("缓存设置", "最大缓存"));
            iFlowWareSetting.ClearCacheMethd = EhGlobal.StringToInt(lastConfig.ReadParamSetNodeValue("缓存设置", "收集测深后清除"));
            iFlowWareSetting.UseCache = EhGlobal.StringToBool(lastConfig.ReadParamSetNodeValue("缓存设置", "使用动态库计算"));
        }
        /// <summary>
        /// 存储参数到文件
        /// </summary>
        private void SaveLastPathsInfo()
        {
            // Only the DSP and FPGA cache paths are written back; the two open-file start paths
            // are read in GetLastPathsInfo but never saved here.
            LastConfig lastConfig = new LastConfig(LastConfig.LastConfigPath);
            lastConfig.SaveParamSetNodeValue("iFlowParan", "DSPCachePath", IFlowSys.DSPCachePath);
            lastConfig.SaveParamSetNodeValue("iFlowParan", "FPGACachePath", IFlowSys.FPGACachePath);
        }
#endif
        /// <summary>
        /// 加载工程信息
        /// </summary>
        private void InitProjectInfo()
        {
            // When the stored projects directory is missing, it falls back to a Projects folder
            // under LastConfig.PlantfDir and creates it.
            if (Directory.Exists(HiMaxSys.ProjectsDirectoy))
            {
                HiMaxSys.ProjectsTabFilePath = Path.Combine(HiMaxSys.ProjectsDirectoy, "ProjectTable.db");
            }
            else
            {
                HiMaxSys.ProjectsDirectoy = Path.Combine(LastConfig.PlantfDir, "Projects");
                Directory.CreateDirectory(HiMaxSys.ProjectsDirectoy);
                HiMaxSys.ProjectsTabFilePath = Path.Combine(HiMaxSys.ProjectsDirectoy, "ProjectTable.db");
            }
            HiMaxSys.SoftwareVersion = IFlowSys.SoftwareVersion;
            // The ellipse path is built from GeoPathDirectoy before that directory is checked
            // below, and is rebuilt there when the fallback directory is taken.
            HiMaxSys.EllipseFilePath = Path.Combine(HiMaxSys.GeoPathDirectoy, "QUADATIA95.ell");
            if (Directory.Exists(LastConfig.ComputeDataDir) == false)
            {
                Directory.CreateDirectory(LastConfig.ComputeDataDir);
            }
            // A missing geo directory is replaced by a Parameter folder under
            // LastConfig.PlantfDir, which is created if absent.
            if (Directory.Exists(HiMaxSys.GeoPathDirectoy) == false)
            {
                HiMaxSys.GeoPathDirectoy = Path.Combine(LastConfig.PlantfDir, "Parameter");
                HiMaxSys.EllipseFilePath = Path.Combine(HiMaxSys.GeoPathDirectoy, "QUADATIA95.ell");
                if (Directory.Exists(HiMaxSys.GeoPathDirectoy) == false)
                {
                    Directory.CreateDirectory(HiMaxSys.GeoPathDirectoy);
                }
            }

            // The default dam path is built after the geo directory check, so it points into the
            // directory that now exists.
            HiMaxSys.DefaultDamPath = Path.Combine(HiMaxSys.GeoPathDirectoy, "DefaultDam.dam");
            IFlowSys.EllipseFilePath = HiMaxSys.EllipseFilePath;
            // Both display config objects read the same DisplayConfig.xml in ComputeDataDir, which
            // was created above if missing.
            HiMaxSys.CurrentDisplayConfig = new HCollector.DataSturct.DisplayConfig(Path.Combine(LastConfig.ComputeDataDir, "DisplayConfig.xml"));
            IFlowSys.DefaultDamPath = HiMaxSys.DefaultDamPath;
            if (Directory.Exists(HiMaxSys.ProjectsDirectoy) == false)
            {
                Directory.CreateDirectory(HiMaxSys.ProjectsDirectoy);
            }
            if (Directory.Exists(HiMaxSys.GeoPathDirectoy) == false)
            {
                Directory.CreateDirectory(HiMaxSys.GeoPathDirectoy);
            }
            IFlowSys.SoftwareVersion = HiMaxSys.SoftwareVersion;
            IFlowSys.CurrentDispalyConfig = new FCollector.Functions.DisplayConfig(Path.Combine(LastConfig.ComputeDataDir, "DisplayConfig.xml"));
        }
#if REPEAT_OF_FULLER_COPY // ShowLogFile: 045 MainForm.cs is built (this copy shows the list only for a hint message, which nothing hands on)
        private void ShowLogFile()
        {
            if (Program.hintMessage != null)
            {
                // When the drop-down already holds entries, the open dialog starts from the first
                // history path; otherwise it starts from the projects directory.
                IFlowSys.OpenFileInitPath = tsmiOpenProject.DropDownItems.Count > 0 ? historyFilePathArr[0] : HiMaxSys.ProjectsDirectoy;
                DisplayHistoryPath();
                return;
            }
            // The recent-file list is built on historyFilePath with a size of 5.
            recentFile = new RecentFile(historyFilePath, 5);
            historyFilePathArr = (string[])recentFile.GetFileStringList();
        }
#endif
        /// <summary>
        /// 显示历史文件信息
        /// </summary>
#if REPEAT_OF_FULLER_COPY // DisplayHistoryPath, MenuItem_Click, ShowNMEA_formState, ShowBottomForm_formState, Compa...: the fuller copy in 045 MainForm.cs is built
        private void DisplayHistoryPath()
        {
            // Items are removed from the last index down to zero, so each RemoveAt leaves the
            // indexes still to be visited unchanged.
            for (int i = tsmiOpenProject.DropDownItems.Count - 1; i >= 0; i--)
            {
                tsmiOpenProject.DropDownItems.RemoveAt(i);
            }
            // One item is added per history entry, in array order, so the item at index i always
            // stands for historyFilePathArr[i].
            for (int i = 0; i < historyFilePathArr.Length; i++)
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem();
                menuItem.Click += new EventHandler(MenuItem_Click);
                menuItem.Text = Path.GetFileName(historyFilePathArr[i]);
                // The full path goes in the tooltip because the item text shows only the file
                // name, and two projects with the same name in different folders would otherwise
                // look alike.
                menuItem.ToolTipText = historyFilePathArr[i];
                tsmiOpenProject.DropDownItems.Add(menuItem);
            }
        }
        private void MenuItem_Click(object sender, EventArgs e)
        {
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.stop)
            {
                MessageBox.Show(ProjectMsg.OpenProjectDenied);
                return;
            }
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            int itemIndex = tsmiOpenProject.DropDownItems.IndexOf(item);
            // The menu index selects the path because the drop-down items were added in the same
            // order as historyFilePathArr.
            if (!File.Exists(historyFilePathArr[itemIndex]))
            {
                tsmiOpenProject.DropDownItems.RemoveAt(itemIndex);
                historyFilePathArr = historyFilePathArr.Where((p, i) => i != itemIndex).ToArray();
                MessageBox.Show(ProjectMsg.ProjectFileNotExist);
                return;
            }
            // Opening works by assigning the path to projectInfo.Path; this handler does nothing
            // else with the project.
            projectInfo.Path = historyFilePathArr[itemIndex];
        }
        private void ShowNMEA_formState()
        {
        }

        private void ShowBottomForm_formState()
        {
        }

        private void CompassCorrectTable_formState()
        {
        }

        private void BeamCorrectTable_formState()
        {
        }

        private void ProjectInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
#endif
    }
}
