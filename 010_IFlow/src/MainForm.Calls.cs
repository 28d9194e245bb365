using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceDriver;
using FSurveyLib;
using HCollector.FunctionClass;
using IFlow.Properties;
using QUADATIA.CommunicationLibrary;
using WeifenLuo.WinFormsUI.Docking;

namespace IFlow
{
    // One-line helpers that the form's members call but neither copy holds, written from their
    // callers and names (same style as the helpers of MainForm.PageSetupAndFormCalls.cs and 045's MainForm.SurveyDataCalls.cs).
    public partial class MainForm
    {
        // Stand-in for the hidden-string look-ups DecryptString/DecodeString: decodes nothing; it
        // returns the id's own digits, no decoded text.
        internal static string DecryptString(int id) { return id.ToString(); }
        internal static string DecodeString(int id) { return id.ToString(); }

        // ---- docked views ----

        internal static void CloseContent(object content)
        {
            // Content that is not a Form must implement IDisposable, or the cast throws. A null
            // content ends in a null Dispose call.
            Form form = content as Form;
            if (form != null)
                form.Close();
            else
                ((IDisposable)content).Dispose();
        }

        // Takes the view out of its dock panel (a null panel), keeping the instance.
        internal static void DetachContent(object content, object panel)
        {
            ((DockContent)content).DockPanel = (DockPanel)panel;
        }

        /// <summary>
        /// The owner must be a MainForm. The content opens as a document tab in its dockPanel1.
        /// </summary>
        internal static void DockingMdi(object content, object owner)
        {
            ((DockContent)content).Show(((MainForm)owner).dockPanel1, DockState.Document);
        }

        internal static void AutoHideAndTopMost(object content)
        {
            DockContent dock = (DockContent)content;
            // Auto-hide is set before BringToFront so that the raised view is the right-side
            // auto-hide one.
            dock.DockState = DockState.DockRightAutoHide;
            dock.BringToFront();
        }

        internal static bool IsFormVisible(object form)
        {
            return ((Control)form).Visible;
        }

        internal static void SetFormVisible(object form, bool visible)
        {
            ((Control)form).Visible = visible;
        }

        internal static void CloseForm(object form)
        {
            ((Form)form).Close();
        }

        internal static void DisposeComponent(object component)
        {
            ((IDisposable)component).Dispose();
        }

        internal static bool IsInvokeRequired(object control)
        {
            return ((Control)control).InvokeRequired;
        }

        /// <summary>
        /// Invoke waits until the handler has run on the control's thread. The handler must take
        /// (object, EventArgs) and gets the control itself as sender.
        /// </summary>
        internal static void InvokeHandler(object control, object handler)
        {
            ((Control)control).Invoke((Delegate)handler, new object[] { control, EventArgs.Empty });
        }

        /// <summary>
        /// The target must be a PlayBacks1, and e must be an EventArgs.
        /// </summary>
        internal static void InvokeForwardClick(object target, object sender, object e)
        {
            ((FSurvey.Controls.PlayBacks1)target).tsbForward_Click(sender, (EventArgs)e);
        }

        // ---- tool strip ----

        internal static void SetToolStripItemText(object item, object text)
        {
            ((ToolStripItem)item).Text = (string)text;
        }

        internal static object GetNormalIcon()
        {
            return Resources.Normal;
        }

        internal static Image GetInvalidIcon()
        {
            return Resources.InValid;
        }

        internal static Image GetStartRecordIcon()
        {
            return Resources.StartLanuch;
        }

        // The record button shows what a click does next: stop while recording, start otherwise.
        internal static object GetRecordText()
        {
            // Reads the live task status on each call, so the text matches the state at that
            // moment.
            return GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.Recording ? Resources.StringEndRecord : Resources.StringStartRecord;
        }

        internal static object GetRecordImage()
        {
            return GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.Recording ? Resources.StopLanuch : Resources.StartLanuch;
        }

        // Enables the items from the given index on when a project is open.
        internal static void InitToolStripItems(object items, int start, bool enabled)
        {
            ToolStripItemCollection list = (ToolStripItemCollection)items;
            // A start at or past Count changes nothing. Items before start keep their state.
            for (int i = start; i < list.Count; i++)
                list[i].Enabled = enabled;
        }

        private void SetTsbDeviceConnectIamge(bool isValid)
        {
            // A valid link shows QuickConnect, otherwise Connects.
            tsbDeviceConnect.Image = isValid ? Resources.QuickConnect : Resources.Connects;
        }

        private void SetEnableStartRecord()
        {
            // The chained assignment enables the tool button and the menu item together.
            tsbRecord.Enabled = tsmiRecord.Enabled = true;
            SetToolStripItemText(tsbRecord, GetRecordText());
            SetToolStripItemImage(tsbRecord, GetRecordImage());
        }

        private void SetRecordYieldTaskVisiable()
        {
            FormStateOnSending();
        }

        // Runs the current-line change again on the form's thread.
        private void UpdateCurrentLineStatus(object sender, EventArgs e)
        {
            // Passes the field surveyLine, so every open view is told about the line again before
            // the status text is set.
            SurveyManager_OnCurLineChange(surveyLine);
        }

        private void UpdatePlayBackStatus()
        {
            // Playback is blocked only while recording. Every other status enables it.
            tsbPlay.Enabled = GetSurveyStatus(IFlowSys.IFowTask) != SurveyStatusType.Recording;
        }

        // ---- status colours (ColorHelpers of 045's MainForm.SurveyDataCalls.cs) ----

        private sealed partial class ColorHelpers
        {
            internal static void SetForeColor(object item, Color color)
            {
                ((ToolStripItem)item).ForeColor = color;
            }

            internal static Color GetGreenColor()
            {
                return Color.Green;
            }

            internal static Color GetOrangeColor()
            {
                return Color.Orange;
            }

            internal static Color GetBlackColor()
            {
                return Color.Black;
            }
        }

        // ---- messages (the form's resource texts) ----

        internal static void ShowMessage(object text)
        {
            // Text must be a string, or the cast throws.
            MessageBox.Show((string)text);
        }

        internal static void ShowTipMessage(object text)
        {
            MessageBox.Show((string)text, Resources.strTips);
        }

        internal static string GetNullProjectMessage() { return Resources.strNullProject; }
        internal static string GetExportFailedMessage() { return Resources.strFileError; }
        internal static string GetSurveyBusyMessage() { return Resources.strWorkingNotOperate; }
        /// <summary>
        /// The busy playback message and the running playback text use the same resource.
        /// </summary>
        internal static string GetPlayBackBusyMessage() { return Resources.strPlayingback; }
        internal static string GetTransformDoneMessage() { return Resources.strSaveSuccessed; }
        internal static string GetSaveFinishedMessage() { return Resources.strSaveFileSucceed; }
        internal static string GetNoDataMessage() { return Resources.strNoData; }
        internal static string GetCollectingText() { return Resources.strCollecting; }
        internal static string GetPlaybackRunningText() { return Resources.strPlayingback; }
        internal static string GetStopSendTip() { return Resources.StringEndSend; }
        internal static string GetSaveAsciiTitle() { return Resources.strCurrentASCIIFile; }
        internal static string GetSaveDialogTitle() { return Resources.strSaveAs; }
        internal static string GetFolderDescriptionText() { return Resources.strSelectFileSavePath; }
        internal static object GetSwitchCoordinateText() { return Resources.strSwitchcoor; }
        internal static string GetAsciiFilterText() { return Resources.StringAllFile; }

        // ---- dialogs ----

        internal static void SetDialogTitle(object dialog, object text) { ((FileDialog)dialog).Title = (string)text; }
        internal static void SetDialogFilter(object dialog, object filter) { ((FileDialog)dialog).Filter = (string)filter; }
        internal static void SetDialogInitialDirectory(object dialog, object dir) { ((FileDialog)dialog).InitialDirectory = (string)dir; }
        internal static void SetDialogRestoreDirectory(object dialog, bool restore) { ((FileDialog)dialog).RestoreDirectory = restore; }
        internal static void SetDialogFileName(object dialog, object name) { ((FileDialog)dialog).FileName = (string)name; }
        internal static object GetDialogFileName(object dialog) { return ((FileDialog)dialog).FileName; }
        internal static DialogResult ShowCommonDialog(object dialog) { return ((CommonDialog)dialog).ShowDialog(); }
        internal static void SetFolderDescription(object dialog, object text) { ((FolderBrowserDialog)dialog).Description = (string)text; }
        internal static void SetShowNewFolderButton(object dialog, bool show) { ((FolderBrowserDialog)dialog).ShowNewFolderButton = show; }
        internal static object GetSelectedPath(object dialog) { return ((FolderBrowserDialog)dialog).SelectedPath; }

        // ---- files and paths ----

        internal static bool DirectoryExists(object path) { return Directory.Exists((string)path); }
        internal static void CreateDirectory(object path) { Directory.CreateDirectory((string)path); }
        internal static bool FileExists(object path) { return File.Exists((string)path); }
        /// <summary>
        /// This is null for a root path or a null path.
        /// </summary>
        internal static string GetDirectoryName(object path) { return Path.GetDirectoryName((string)path); }
        internal static string GetFileNameWithoutExtension(object path) { return Path.GetFileNameWithoutExtension((string)path); }
        internal static string GetFileExtension(object path) { return Path.GetExtension((string)path); }
        /// <summary>
        /// This is null for a root directory.
        /// </summary>
        internal static object GetDirectoryParent(object dir) { return ((DirectoryInfo)dir).Parent; }
        internal static object CombinePath(object a, object b) { return Path.Combine((string)a, (string)b); }
        internal static string CombineProjectPath(object root, object folder, object name) { return Path.Combine((string)root, (string)folder, (string)name); }
        internal static object GetApplicationDirectory() { return Application.StartupPath; }
        internal static void StartProcessByName(object path) { Process.Start((string)path); }
        /// <summary>
        /// A null or empty path counts as invalid before the disk is checked.
        /// </summary>
        internal static bool IsPdDataPathValid(object path) { return !string.IsNullOrEmpty((string)path) && Directory.Exists((string)path); }
        /// <summary>
        /// The comparison is by value and case-sensitive. Two nulls count as equal.
        /// </summary>
        internal static bool IsStringNotEqual(object a, object b) { return (string)a != (string)b; }
        /// <summary>
        /// Null elements of the array are joined as empty text.
        /// </summary>
        internal static object ConcatStringArray(object parts) { return string.Concat((string[])parts); }
        internal static DateTime GetNow() { return DateTime.Now; }

        /// <summary>
        /// Frame 1 skips this helper's own frame, so this returns the method that called it.
        /// </summary>
        internal static object GetCurrentMethodBase() { return new StackFrame(1).GetMethod(); }
        internal static Type GetMemberDeclaringType(object member) { return ((MemberInfo)member).DeclaringType; }
        internal static object GetMemberName(object member) { return ((MemberInfo)member).Name; }

        // ---- task and survey lines ----

        internal static SurveyStatusType GetSurveyStatus(object task) { return ((iFlowTask)task).SurveyStatus; }
        /// <summary>
        /// GetSurveyStatus, GetSurveyState and GetTaskSurveyStatus all read the same property.
        /// </summary>
        internal static SurveyStatusType GetSurveyState(object task) { return ((iFlowTask)task).SurveyStatus; }
        internal static SurveyStatusType GetTaskSurveyStatus(object task) { return ((iFlowTask)task).SurveyStatus; }
        internal static void SetSurveyStatus(object task, SurveyStatusType status) { ((iFlowTask)task).SurveyStatus = status; }
        /// <summary>
        /// This sets the same property as SetSurveyStatus.
        /// </summary>
        internal static void SetTaskSurveyStatus(object task, SurveyStatusType status) { ((iFlowTask)task).SurveyStatus = status; }

        internal static void SetUnitSystemLengthUnit(object unit, LengthUnit u) { ((UnitSystem)unit).Lengthunit = u; }
        internal static void SetUnitSystemAreaUnit(object unit, AreaUnit u) { ((UnitSystem)unit).Areaunit = u; }
        internal static void SetUnitSystemSpeedUnit(object unit, SpeedUnit u) { ((UnitSystem)unit).Speedunit = u; }
        internal static void SetUnitSystemVelocityUnit(object unit, VelocityUnit u) { ((UnitSystem)unit).Velocityunit = u; }
        internal static void SetUnitSystemFlowUnit(object unit, FlowUnit u) { ((UnitSystem)unit).Flowunit = u; }

        internal static void SetSendCmdGt(object cmd, object text) { ((iFlowSendCMD)cmd).GT = (string)text; }
        internal static void SetSendCmdQc(object cmd, object text) { ((iFlowSendCMD)cmd).QC = (string)text; }

        internal static object GetSurveyLines(object manager) { return ((FSurveyLineManager)manager).Lines; }
        internal static object GetCurrentSurveyLine(object manager) { return ((FSurveyLineManager)manager).CurrentLine; }
        internal static void SetLineManagerCurrentLine(object manager, object line) { ((FSurveyLineManager)manager).CurrentLine = (FSurveyLine)line; }
        internal static void DisposeLineManager(object manager) { ((FSurveyLineManager)manager).Dispose(); }

        internal static object GetLastFlowRecord(object line)
        {
            List<iFlowInfo> list = ((FSurveyLine)line).iFlowRecordList;
            // An empty record list gives null rather than throwing, and the update helpers below
            // skip a null record.
            return list.Count > 0 ? list[list.Count - 1] : null;
        }

        // A newly written ping updates the line's summary by itself; the summary of a finished
        // line is worked out again over all its records.
        internal static void UpdateSurveyLineRecord(object line, object record)
        {
            // A line with no records leaves its summary as it was.
            if (record != null)
                ((FSurveyLine)line).UpdateSummaryResult((iFlowInfo)record, true);
        }

        internal static object ComputeSurveyLineResult(object line)
        {
            // The result of a line is its last record, or null when the line holds none.
            return GetLastFlowRecord(line);
        }

        internal static void UpdateSurveyLineResult(object line, object record)
        {
            // Same call as UpdateSurveyLineRecord but with false as the flag. A null record, such
            // as from an empty line, is skipped here too.
            if (record != null)
                ((FSurveyLine)line).UpdateSummaryResult((iFlowInfo)record, false);
        }

        internal static int GetByteListCount(object list) { return ((List<byte>)list).Count; }
        /// <summary>
        /// The ensemble number is the leader's ping number.
        /// </summary>
        internal static uint GetEnsembleNumber(object leader) { return GetPingNum(leader); }

        // A ping is taken when it is not older than the last one taken.
        internal static bool CheckPingIndex(object info, int index)
        {
            // An equal ping number also passes, so a ping repeating the last index is taken.
            return GetPingNum(GetAdpVariableLeader(GetOriAdpData(info))) >= index;
        }

        // ---- device link ----

        internal static object GetReceiveExComm(object device) { return ((ReceiveEx<ProtocolIFlow, ADPInfo>)device).Comm; }
        /// <summary>
        /// A null link counts as closed.
        /// </summary>
        internal static bool IsCommunicationOpen(object comm) { return comm != null && ((ICommunication)comm).IsOpen; }
        internal static void HandshakeProtocol(object protocol, object comm) { ((ProtocolIFlow)protocol).Handshake((ICommunication)comm); }
        internal static void ReleaseProtocolAnalysisThread(object protocol) { ((ProtocolIFlow)protocol).ReleaseAnalysisThread(); }

        // Opens the device on the link its settings name (serial or network).
        internal static object OpenQuadatiaIFlowAuto(object setting)
        {
            IFlowDevice device = (IFlowDevice)setting;
            // Network is chosen only when PortName is empty and IP is set. When both are empty the
            // serial link is used.
            bool network = string.IsNullOrEmpty(device.PortName) && !string.IsNullOrEmpty(device.IP);
            int comType = (int)(network ? QuadatiaCommunication.TcpClient : QuadatiaCommunication.Serial);
            // The same comType goes to both the protocol and the device, so the two always agree
            // on the link type.
            QuadatiaIFlow iflow = new QuadatiaIFlow(new ProtocolIFlow(comType), comType);
            // The setting is built as "IP_PortNumber" for TCP or "PortName_BaudRate" for serial.
            // For example, a serial port with BaudRate 9600 gives its port name followed by
            // "_9600".
            iflow.DeviceSetting = network ? device.IP + "_" + device.PortNumber : device.PortName + "_" + device.BaudRate;
            // The device is opened here, before it is returned to the caller.
            iflow.Open(null, null);
            return iflow;
        }
    }
}
