using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using FDeviceConnect;
using FCollector.Functions;
using FSurveyLib;
using FCollector;
using FCollector.DataStruct;

namespace IFlow
{
    public partial class MainForm : Form
    {
        #region 通讯端口
        private void tsmiCommPort_Click(object sender, EventArgs e)
        {
            // The port cannot change while a measurement is starting or running, since the device
            // is in use on the current connection.
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Measuring || IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.StartMeasure)
            {
                UIOperations.ShowToast(LanguageLib.Language.String("003029")); //设备工作状态下不能修改通讯端口
                return;
            }
            CommunicationManage cm = new CommunicationManage(iflowDevice);
            UIOperations.ShowForm(cm);
        }
        #endregion

        #region 文件选项

        private void tsmiMeaProjectData_Click(object sender, EventArgs e)
        {
            string curPath = "";
            string datafile = "";
            List<byte[]> lineData;
            SaveFileDialog sfd;

            if (surveyManager == null)
            {
                UIOperations.ShowToast(GetNullProjectMessage());
                return;
            }

            if (surveyManager.Lines.Length == 0)
            {
                UIOperations.ShowToast(LanguageLib.Language.String("003042"));  //还没有任何测线
                return;
            }

            //选择导出文件
            curPath = new DirectoryInfo(IFlowSys.CurProjectPath).Parent.Name;
            lineData = new List<byte[]>();
            sfd = new SaveFileDialog();
            sfd.Filter = "iFlow Files(*.iflow)|*.iflow";
            sfd.InitialDirectory = "";
            sfd.RestoreDirectory = true;
            sfd.FileName = curPath;

            if (sfd.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            try
            {
                ///
                ///数据导出处理
                ///
                MeaHandle meaHandle = new MeaHandle();
                meaHandle.CreateMeaStruct(sfd.FileName);
                for (int t = 0; t < surveyManager.Lines.Length; t++)
                {
                    // The line currently open in surveyManager.surveyLine already has its records
                    // in memory, so it is exported as is and neither reloaded from the project
                    // path nor released afterwards.
                    if (surveyManager.Lines[t].LineName == surveyManager.CurrentLine.LineName)
                    {
                        // Entries in the export file are numbered from 1, so line index t is
                        // written as t + 1.
                        meaHandle.AddTransect(t + 1, surveyManager.Lines[t]);
                        // Each line's records go to a separate file named after the line's
                        // FileName plus "Data", in a Files folder beside the chosen export file.
                        datafile = string.Concat(Path.GetDirectoryName(sfd.FileName), "\\Files\\", surveyManager.Lines[t].FileName, "Data");
                        lineData = (from s in surveyManager.Lines[t].iFlowRecordList select s.LineDataToBytes()).ToList();
                        surveyManager.SaveByteFile(lineData, datafile);
                        continue;
                    }
                    // Other lines keep no records in memory; they are loaded here only for the
                    // export and released after their data file is written, so at most one extra
                    // line's records are held at a time.
                    surveyManager.Lines[t].ReloadRecordListData();
                    meaHandle.AddTransect(t + 1, surveyManager.Lines[t]);
                    datafile = string.Concat(Path.GetDirectoryName(sfd.FileName), "\\Files\\", surveyManager.Lines[t].FileName, "Data");
                    lineData = (from s in surveyManager.Lines[t].iFlowRecordList select s.LineDataToBytes()).ToList();
                    surveyManager.SaveByteFile(lineData, datafile);
                    surveyManager.Lines[t].RecordListDataClear();
                }
                UIOperations.ShowToast(LanguageLib.Language.String("003071"));  //数据导出完成！
            }
            catch (Exception ex)
            {
                // The error source is built as namespace, type name and method name; since
                // FullName already contains the namespace, the namespace appears twice in the
                // result.
                MethodBase method = MethodBase.GetCurrentMethod();
                string nameSpace = method.DeclaringType.Namespace;
                string typeName = method.DeclaringType.FullName;
                string methodName = method.Name;
                string source = string.Concat(new string[] { nameSpace, ".", typeName, ".", methodName });
                IFlowSys.SendCurRunnningErrInfo?.Invoke(source, ex);
                UIOperations.ShowToast(GetExportFailedMessage());
            }
        }

        #endregion

        #region 语言选项
#if REPEAT_OF_FULLER_COPY // tsmEnglish_Click, resetForAllLanguage: the fuller copy in 010 MainForm.DeviceSetupMenu.cs is built
        private void tsmEnglish_Click(object sender, EventArgs e)
        {
            if (tsmEnglish.Checked)
                return;
            // StopMeasure is also blocked here, so the language stays fixed until a measurement
            // has fully ended.
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.StartMeasure
                || IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Measuring
                || IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.StopMeasure)
            {
                UIOperations.ShowToast(LanguageLib.Language.String("003026"));  //测量状态下不能修改语言
                return;
            }
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Disconnecting
                || IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Connecting)
            {
                UIOperations.ShowToast(GetDeviceBusyLanguageMessage());
                return;
            }

            // The language flag is set before the language file is loaded and the menu checks
            // change, so anything that reads CurrentLanguage during the switch sees English.
            IFlowSys.CurrentLanguage = 1;
            LanguageSet("Language.ifzh-US.lang");
            tsmEnglish.Checked = true;
            tsmChinese.Checked = false;
            // Raising the status handler again reapplies the status-dependent interface state in
            // the new language.
            IFowTask_OnSurveyStatusChange(IFlowSys.IFowTask.SurveyStatus);
        }

        /// <summary>
        /// 根据语言刷新界面
        /// </summary>
        private void resetForAllLanguage()
        {
            resetMainWindows();
            new LastConfig(Application.StartupPath + @"\config\currun.lconfig").WriteValue("Config", "G_Language", FCollector.DataStruct.IFlowSys.CurrentLanguage.ToString());
        }
#endif

        /// <summary>
        /// 重新设置主窗口的控件
        /// </summary>
        private void resetMainWindows()
        {
            // Plots are disconnected before the controls are disposed and rebuilt.
            DisConnectedAllPlot();
            if (this.Controls.Count > 0)
            {
                foreach (Control control in this.Controls)
                {
                    ControlDispose(control);
                }
            }
            this.Controls.Clear();
            this.IsMdiContainer = false; // the MDI client went with the controls: under Mono the form keeps it unless this is reset, and InitializeComponent makes a new one
            if (dockPanel1 != null)
            {
                dockPanel1.Dispose();
            }
            dockPanel1 = null;
            MenuitemForm.Clear();
            MenuitemForm = null;
            CloseAllContents();
            ReleaseAllControls();
            GC.Collect();
            GC.WaitForPendingFinalizers();

            // The form is rebuilt from the designer code and then loaded again, so every text is
            // reread in the current language.
            InitializeComponent();
            InitSysParam();
            MainForm_Load(this, new EventArgs());

            // With no project open, nothing further is restored; with a project but no open line,
            // only the project data is refreshed.
            if (surveyManager == null)
                return;
            projectInfo.InitTreeViewNode();
            if (surveyLine == null)
                return;
            if (surveyLine.OpenOptions != null)
            {
                surveyLine.LoadOpenOptions(surveyLine.OpenOptions);
            }
        }
        #endregion
    }
}
