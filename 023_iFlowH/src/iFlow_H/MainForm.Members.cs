using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;
using iHCollector.Controls;
using iHCollector.DataStruct;
using iHCollector.Functions;
using iHDataProcess;
using solteRio;
using solteRioDriver;
using solviRio;
using WeifenLuo.WinFormsUI.Docking;

namespace iFlow_H
{
    /// <summary>
    /// The members of MainForm that its other files call: the view-menu and loading helpers, the
    /// unit and drag-and-drop handlers and the resource text getters.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Matches the menu item that was clicked and shows its docked window again.
        /// </summary>
        private sealed class DockMenuClosure
        {
            public object sender;
            public MainForm Owner;

            public bool MatchesSender(KeyValuePair<ToolStripMenuItem, DockContent> item)
            {
                return item.Key == sender;
            }

            public void ShowDock(KeyValuePair<ToolStripMenuItem, DockContent> item)
            {
                // A window that was never docked (or was closed out of the panel) goes back into
                // the main panel; a hidden one is shown where it was.
                if (item.Value.DockPanel == null)
                    item.Value.Show(Owner.dockPanel1);
                else
                    item.Value.Show();
            }
        }

        /// <summary>
        /// Delegates the view menu shares between calls.
        /// </summary>
        private sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            public void HideDockContent(KeyValuePair<ToolStripMenuItem, DockContent> item)
            {
                item.Value.Hide();
            }
        }

        /// <summary>
        /// Loads the line files of an opened project on the loader thread.
        /// </summary>
        private sealed class SurveyLoadClosure
        {
            public MainForm Form;
            public Dictionary<string, VelParam> lines;

            public void LoadSurveyFilesWorkflow()
            {
                HSurveyLineManager manager = Form.surveyManager;
                if (manager == null)
                    return;
                // The manager makes the last loaded line current, which hands it to every view.
                manager.LoadSurveyFiles(lines);
            }
        }

        /// <summary>
        /// Runs after a project is created. For a device that streams on its own (startRecording)
        /// a line file is opened at once so its records are kept; otherwise the current line is
        /// only refreshed.
        /// </summary>
        private void RunProjectInitWorkflow(bool startRecording)
        {
            if (surveyManager == null)
                return;
            if (!startRecording)
            {
                surveyManager.LoadSurveyFiles();
                return;
            }
            firstPingTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            sbAVG = new System.Text.StringBuilder();
            iHFlowSys.ProjectConfig.GetParamConfig(ref iHFlowSys.Param);
            WriteNewFile();
            SetCurrentParam(GetCurrentLine(surveyManager), (VelParam)iHFlowSys.Param.Clone());
            ((HSurveyLine)GetCurrentLine(surveyManager)).BackParam = (VelParam)iHFlowSys.Param.Clone();
            SetSurveyStatus(IFlowSys.IFowTask, SurveyStatusType.RUNNING);
        }

        internal static void LoadLineFlowData(object line)
        {
            ((HSurveyLine)line).GetLineFlowData();
        }

        /// <summary>
        /// The link the protocol sends its start and stop commands through.
        /// </summary>
        internal static object GetSendTarget(object device)
        {
            return GetReceiverComm(device);
        }

        internal static void ClearQuadatiaOutput(object output)
        {
            ((QuadatiaHIFlow_Output)output).Output_Clear();
        }

        internal static void DisposeSurveyLineManager(object lineManager)
        {
            ((HSurveyLineManager)lineManager).Dispose();
        }

        internal static bool WriteIniValue(object config, object section, object key, object value)
        {
            return ((LastConfig)config).INIWriteValue((string)section, (string)key, (string)value);
        }

        internal static bool AreStringsEqual(object first, object second)
        {
            return (string)first == (string)second;
        }

        internal static bool IsMenuItemChecked(ToolStripMenuItem item)
        {
            return item.Checked;
        }

        /// <summary>
        /// Keeps a number typed in a tool strip box within [min, max], written with the given
        /// number of decimals; text that is no number becomes defaultValue.
        /// </summary>
        internal static void MonitorTextInToolStrip(double min, double max, int decimals, double defaultValue, ToolStripTextBox box)
        {
            double value;
            if (!double.TryParse(box.Text, out value))
                value = defaultValue;
            if (value > max)
                value = max;
            if (value < min)
                value = min;
            box.Text = value.ToString("F" + decimals);
        }

        internal static void NotifyMonitorLineChanged(object form, object line)
        {
            ((MonitorForm)form).CurrentLineChange((HSurveyLine)line);
        }

        internal static void NotifyVelocityLineChanged(object form, object line)
        {
            ((VelocityVectorForm)form).CurrentLineChange((HSurveyLine)line);
        }

        internal static void NotifyPd19LineChanged(object form, object line)
        {
            ((ShowPD19Data)form).CurrentLineChange((HSurveyLine)line);
        }

        internal static void NotifyTimeSeriesLineChanged(object form, object line)
        {
            ((TimeSeriesForm)form).CurrentLineChange((HSurveyLine)line);
        }

        internal static object GetPrintSettingsInstance()
        {
            return PrintSettings.Instance;
        }

        internal static object GetViewDataFromGrid(object viewData, object grid)
        {
            return ((GetViewData)viewData).ViewData((DataGridView)grid);
        }

        internal static object PrintDataTableContent(object printService, object table)
        {
            return ((PrintService)printService).PrintDataTable((DataTable)table);
        }

        /// <summary>
        /// Reads back what SavingUnitSetInfos wrote: the unit system and the five units.
        /// </summary>
        private void GettingUnitSetInfos()
        {
            LastConfig lastConfig = new LastConfig(Application.StartupPath + "/汉衡流量单位设置文件.ini");
            int value;
            if (int.TryParse(lastConfig.LoadLastPara(null, "SetUnitInfo", "UnitType"), out value))
                SwitchingUnitSystem(value);
            else
                SwitchingUnitSystem(ConvertToInt(GetSystemUnitType()));
            if (int.TryParse(lastConfig.LoadLastPara(null, "SetUnitInfo", "publicUnitFlow"), out value))
                SetLengthUnit(iHFlowSys.CurUnit, (HLengthUnit)value);
            if (int.TryParse(lastConfig.LoadLastPara(null, "SetUnitInfo", "publicUnitVelocity"), out value))
                SetAreaUnit(iHFlowSys.CurUnit, (HAreaUnit)value);
            if (int.TryParse(lastConfig.LoadLastPara(null, "SetUnitInfo", "publicUnitPressure"), out value))
                SetSpeedUnit(iHFlowSys.CurUnit, (HSpeedUnit)value);
            if (int.TryParse(lastConfig.LoadLastPara(null, "SetUnitInfo", "publicUnitTemp"), out value))
                SetVelocityUnit(iHFlowSys.CurUnit, (HVelocityUnit)value);
            if (int.TryParse(lastConfig.LoadLastPara(null, "SetUnitInfo", "customUnitFlow"), out value))
                SetFlowUnit(iHFlowSys.CurUnit, (HFlowUnit)value);
        }

        /// <summary>
        /// Switches the unit system from a unit menu, keeps it for the next start and redraws the
        /// current line in the new units.
        /// </summary>
        private void ChangeUnitSystem(int unitTypeNum)
        {
            SwitchingUnitSystem(unitTypeNum);
            SavingUnitSetInfos();
            if (surveyManager != null && surveyLine != null)
                RefreshLineInterface(surveyLine);
        }

        private void tsmUnitEn_Click(object sender, EventArgs e)
        {
            ChangeUnitSystem((int)HUnitType.English);
        }

        private void tsmUnitPublic_Click(object sender, EventArgs e)
        {
            ChangeUnitSystem((int)HUnitType.Metric);
        }

        private void tsmiUnitCustom_Click(object sender, EventArgs e)
        {
            ChangeUnitSystem((int)HUnitType.Custom);
        }

        /// <summary>
        /// Project and line files that may be dropped on the window.
        /// </summary>
        private static readonly string[] DropExtensions = { ".HSP", ".PD0", ".PD19", ".PD23" };

        private void MainForm_DragEnter(object sender, DragEventArgs e)
        {
            if (HasDataFormat(GetDragData(e), DataFormats.FileDrop, false))
                SetDragEffect(e, DragDropEffects.Copy);
            else
                SetDragEffect(e, DragDropEffects.None);
        }

        private void MainForm_DragDrop(object sender, DragEventArgs e)
        {
            object files = GetDroppedData(GetDragData(e), DataFormats.FileDrop, false);
            if (files == null || ((Array)files).Length == 0)
                return;
            string path = (string)GetArrayValue(files, 0);
            // A file can't be opened over a running collection or a playback.
            SurveyStatusType status = GetSurveyStatus(IFlowSys.IFowTask);
            if (status == SurveyStatusType.RUNNING)
            {
                ShowMessage(GetRecordingDataText());
                return;
            }
            if (playing)
            {
                ShowMessage(GetPlayingbackText());
                return;
            }
            string extension = (string)GetFileExtension(path);
            if (!File.Exists(path) || Array.IndexOf(DropExtensions, (string)ToUpperText2(extension ?? "")) < 0)
            {
                ShowMessage(GetFileFormatErrorText());
                return;
            }
            FileOpen(path);
            ShowLogFile();
        }

        internal static string GetPleaseSetComText()
        {
            return iFlowH.Properties.Resources.StrPleaseSetCom;
        }

        internal static string GetWorkingNotOperateText()
        {
            return iFlowH.Properties.Resources.strWorkingNotOperate;
        }

        internal static string GetNullProjectText()
        {
            return iFlowH.Properties.Resources.strNullProject;
        }

        internal static string GetNoDataText()
        {
            return iFlowH.Properties.Resources.strNoData;
        }

        internal static string GetSelectFileText()
        {
            return iFlowH.Properties.Resources.strSelectFile;
        }

        internal static string GetRecordingText()
        {
            return iFlowH.Properties.Resources.strRecording;
        }

        internal static string GetPlaybackAutoText()
        {
            return iFlowH.Properties.Resources.strPlaybackAuto;
        }

        internal static string GetSaveFileText()
        {
            return iFlowH.Properties.Resources.strSaveFile;
        }

        internal static string GetPrintText()
        {
            return iFlowH.Properties.Resources.strPrint;
        }

        internal static string GetExportTipText()
        {
            return iFlowH.Properties.Resources.strTipExport;
        }

        internal static string GetReportPrintPreviewText()
        {
            return iFlowH.Properties.Resources.striFlowReportPrintPreView;
        }

        internal static object GetPrintIconResource()
        {
            return iFlowH.Properties.Resources.PrintPrint;
        }

        internal static object GetSaveFileIcon()
        {
            return iFlowH.Properties.Resources.savefile;
        }
    }
}
