/*
 * Implements the record button as a three-stage toggle driven by device state and survey status.
 * When the device is not sending, a click resets per-line state and starts sending on a worker
 * thread. For QFlow-style devices it also parses the command block and starts a line straight
 * away. When the device is sending, clicks alternate between starting a line after the start-edge
 * dialog (SelectLine to StartLine) and ending it after the end-edge dialog (StartLine back to
 * SelectLine). Each line start builds the line file name, snapshots the current parameters into
 * surveyLine, re-subscribes Msg_ADCPGetNewData and saves the line parameters to the project.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;
using HCollector;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using FCollector.DataStruct;
using FProjectTask;
using ParamManager;

namespace IFlow
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Being async void, exceptions thrown after the await are not observable by the caller.
        /// The isSettingEdge flag stops a second click from opening another edge dialog while one
        /// is already showing.
        /// </summary>
        private async void tsbRecord_Click(object sender, EventArgs e)
        {
            // Recording cannot share the form with playback, so the user must confirm before
            // playback is closed; cancelling leaves everything untouched.
            if (IFlowSys.IFowTask.SurveyStatus == FCollector.Functions.SurveyStatusType.PlayBack)
            {
                using (InfoReminder reminder = new InfoReminder(IFlowDevicePrompt.mess_4))
                {
                    reminder.TopMost = true;
                    reminder.ShowDialog();
                    if (reminder.DialogResult != DialogResult.OK)
                    {
                        return;
                    }
                }
                // Passing false closes the playback form before any recording state is reset
                // below.
                ShowOrClosePalyForm(null, false);
            }

            // Per-line depth and quality buffers are emptied on every click, including the clicks
            // that end a line.
            depthList.Clear();
            quality.Clear();
            // Clearing the path makes the driver choose a new save file for the next data it
            // writes.
            FDeviceDriver.NetDataSaveParams.CurFilePath = "";

            // This first branch runs only while the device is connected but idle, or not connected
            // at all; every other state falls to the start/end-line toggle further down.
            if (iflowDevice?.DataAnalyzer.State == FDeviceDriver.DeviceState.NoSending
                || iflowDevice.DataAnalyzer.State == FDeviceDriver.DeviceState.NoConnect)
            {
                // Ping counting and the edge flag restart from zero so that the first line after
                // sending begins cleanly.
                pingIndex = 0;
                IFlowSys.SetEdgeFlag = 0;
                // With a survey manager, a fresh FSurveyLine replaces the current one; without it,
                // the existing surveyLine is reused after its records and start time are cleared.
                if (surveyManager != null)
                {
                    surveyManager.CurrentLine = new FSurveyLine();
                }
                else
                {
                    surveyLine.iFlowRecordList.Clear();
                    surveyLine.StartRecordTime = DateTime.MinValue;
                }

                // The command list is seeded only once, and only when there is no survey manager.
                // The entry count depends on the DSP version, parsed with the invariant culture so
                // "5.0" reads as 5 on any locale: 5 or higher gives three entries, lower gives
                // two.
                if (surveyManager == null && IFlowSys.SendCMD.ToArray().Length == 0)
                {
                    if (Convert.ToDouble(IFlowSys.DSPSoftVersion, System.Globalization.CultureInfo.InvariantCulture) >= 5)
                    {
                        IFlowSys.SendCMD.AddRange(new string[] { "", "", "" });
                    }
                    else
                    {
                        IFlowSys.SendCMD.AddRange(new string[] { "", "" });
                    }
                }

                // SetSending talks to the port, so it runs on a thread-pool thread to keep the UI
                // responsive; the port's IsOpen flag is returned as the success result.
                var result = await System.Threading.Tasks.Task.Run(() => { iflowDevice.DataAnalyzer.SetSending(iflowDevice.Comm); return iflowDevice.Comm.IsOpen; });
                // On success the standby timer is stopped and the ADCP status is raised, then
                // UpdatePlayBackStatus refreshes the controls that depend on it.
                if (result == true)
                {
                    StartFlag = false;
                    timer2.Enabled = false;
                    //待机状态，不采集数据，功能有限
                    FCollector.DataStruct.iFlowAcquireStatue.ADCPStatus = true;
                    UpdatePlayBackStatus();
                }

                // Selecting SelectLine here means the next click, which takes the else branch,
                // opens the start-edge dialog; without a survey manager the task is marked
                // EndMeasure.
                if (surveyManager != null)
                {
                    IFlowSys.IFowTask.SurveyStatus = FCollector.Functions.SurveyStatusType.SelectLine;
                }
                else
                {
                    IFlowSys.IFowTask.SurveyStatus = FCollector.Functions.SurveyStatusType.EndMeasure;
                }

                // NoSending is set to true even when the port failed to open.
                this.NoSending = true;

                // The project must exist before the coordinate files and device info below are
                // read from or written to it.
                EnsureCurrentProjectCreated();

                //收集conincoord参数名
                if (string.IsNullOrWhiteSpace(FileStructTool.GetCoordFile()) == false && Directory.Exists(FileStructTool.GetCoordFile()))
                {
                    // Only the first child directory and the first .Syncoord file in it are used;
                    // the file name is rebuilt from its stem with the extension appended again.
                    DirectoryInfo root = new DirectoryInfo(FileStructTool.GetCoordFile());
                    var firstDir = root.GetIflowChildDirectories()?.FirstOrDefault();
                    if (firstDir != null)
                    {
                        string CurrentCorrCoord = firstDir.GetIflowFiles("*.Syncoord").FirstOrDefault()?.FileNameWithoutEx();
                        if (!string.IsNullOrWhiteSpace(CurrentCorrCoord))
                        {
                            HiMaxSys.CurrentCoord.LoadParam(Path.Combine(firstDir.FullName, CurrentCorrCoord + ".Syncoord"));
                        }
                    }
                }

                //ADCP，直接尝试给出实测流量测量界面
                if (IFlowSys.PDType != 0)
                {
                    // The project folder is created on demand from CurProjectPath, with the file
                    // name without extension used as the project name.
                    if (Directory.Exists(Path.GetDirectoryName(IFlowSys.CurProjectPath)) == false)
                    {
                        IFlowSys.IFowTask.CreateNewProject(Path.GetDirectoryName(IFlowSys.CurProjectPath), Path.GetFileNameWithoutExtension(IFlowSys.CurProjectPath));
                    }

                    //缓存设备信息到工程
                    List<string> devInfo = GetDeviceInfoList();
                    // The device information list is written into the project each time sending
                    // starts.
                    IFlowSys.IFowTask.UpDateDevicesInfo(IFlowSys.CurProjectPath, devInfo);

                    // Recording is disabled in this branch; it only checks whether the next line
                    // name is available.
                    tsbRecord.Enabled = false;
                    tsmiRecord.Enabled = false;
                    string initFileName = "";
                    // Example: Prefix "SEC", Spancer "_" and next number 12 give "SEC_" followed
                    // by "0012", so "SEC_0012". An empty prefix leaves just "0012".
                    if (IFlowSys.IFowTask.PD0FileSet.Prefix != "")
                    {
                        initFileName = IFlowSys.IFowTask.PD0FileSet.Prefix + IFlowSys.IFowTask.PD0FileSet.Spancer;
                    }

                    int initNum = 0;
                    // GetNextEnableLineNum is asked for a number only when the survey manager
                    // already holds lines; otherwise numbering starts at 0.
                    if (surveyManager != null && surveyManager.Lines != null && surveyManager.Lines.Length > 0)
                    {
                        List<string> Names = surveyManager.Lines.Select(a => a.FileName).ToList();
                        if (Names != null && Names.Count() > 0)
                        {
                            initNum = GetNextEnableLineNum(IFlowSys.IFowTask.PD0FileSet.Prefix, IFlowSys.IFowTask.PD0FileSet.Spancer, Names);
                        }
                    }
                    initFileName += initNum.ToString("D4");

                    // When GetLine returns null for the proposed name, mess_0 is shown in the
                    // status bar.
                    if (surveyManager.GetLine(initFileName) == null)
                    {
                        this.tssEquipmentState.Text = IFlowDevicePrompt.mess_0;
                    }
                }
                else
                {
                    // For PDType 0 the record controls show the "off" image and text, and every
                    // connect, project, and device-configuration menu is locked while sending;
                    // only Stop Send stays enabled.
                    tsbRecord.Image = Properties.Resources.recordoff;
                    tsbRecord.ToolTipText = IFlowDevicePrompt.mess_1;

                    tsmiRecord.Image = Properties.Resources.recordoff;
                    tsmiRecord.Text = IFlowDevicePrompt.recordText_LineVelocityOff;

                    tsbDeviceConnect.Enabled = false;
                    tsbQuickConnect.Enabled = false;
                    tsmiConnect.Enabled = false;
                    tsbStopSend.Enabled = true;
                    tsmiStopSend.Enabled = true;
                    tsmiPrintPreview.Enabled = false;
                    tsmiOpenLineData.Enabled = false;
                    tsmiOpenProject.Enabled = false;
                    tsmSaveProject.Enabled = false;
                    tsmiCloseProjet.Enabled = false;
                    tsmiNewProject.Enabled = false;
                    projectInfo.newProject.Enabled = false;

                    tsmiSelfInspection.Enabled = false;
                    tsmiAttitude.Enabled = false;
                    tsmiBeamCorrect.Enabled = false;
                    tsmiBaudRate.Enabled = false;
                    tsmiDeviceSerialNum.Enabled = false;
                    tsmiDSPUpgrade.Enabled = false;
                    tsmiFPGAUpgrade.Enabled = false;
                    tsmiCommPort.Enabled = false;
                    tsmiWorkMode.Enabled = false;
                    tsmiDiskManage.Enabled = false;

                    // Playback buttons are disabled together with the menus so that recording and
                    // playback cannot overlap.
                    PlayBackButtonIsable(false);

                    // Invoking the acquire-control menu handler toggles the panel, so calling it
                    // only while visible hides it.
                    if (acquireControl.Visible)
                    {
                        tsmiAcquireControl_Click(tsmiAcquireControl, e);
                    }

                    //消抖算法，可有QFlow使用
                    if (IFlowSys.IsQFlow)
                    {
                        // Fields are read from fixed two-character positions of SendCMD and
                        // converted with ToUint_Hex: offset 0 gives the ping and side counts, and
                        // offset 8 gives Leftstart.
                        IFlowSys.PingNum = (int)IFlowSys.SendCMD.Substring(0, 2).ToUint_Hex();
                        IFlowSys.IFowTask.ParaSet.Sidenum = (int)IFlowSys.SendCMD.Substring(0, 2).ToUint_Hex();
                        IFlowSys.IFowTask.ParaSet.Leftstart = (int)IFlowSys.SendCMD.Substring(8, 2).ToUint_Hex();

                        // The water levels at offsets 24 and 4 are divided by 100, so 125 becomes
                        // 1.25. Leftstart 1 puts the offset-24 value into the start slot [0];
                        // otherwise the two slots are swapped.
                        if (IFlowSys.IFowTask.ParaSet.Leftstart == 1)
                        {
                            IFlowSys.curWaterLevel[0] = (int)IFlowSys.SendCMD.Substring(24, 2).ToUint_Hex() / 100f;
                            IFlowSys.curWaterLevel[1] = (int)IFlowSys.SendCMD.Substring(4, 2).ToUint_Hex() / 100f;
                        }
                        else
                        {
                            IFlowSys.curWaterLevel[0] = (int)IFlowSys.SendCMD.Substring(4, 2).ToUint_Hex() / 100f;
                            IFlowSys.curWaterLevel[1] = (int)IFlowSys.SendCMD.Substring(24, 2).ToUint_Hex() / 100f;
                        }

                        // The project and device info are ensured again here because this path
                        // starts a line immediately, without going through the edge dialog.
                        if (Directory.Exists(Path.GetDirectoryName(IFlowSys.CurProjectPath)) == false)
                        {
                            IFlowSys.IFowTask.CreateNewProject(Path.GetDirectoryName(IFlowSys.CurProjectPath), Path.GetFileNameWithoutExtension(IFlowSys.CurProjectPath));
                        }
                        //缓存设备信息到工程
                        List<string> devInfo = GetDeviceInfoList();
                        IFlowSys.IFowTask.UpDateDevicesInfo(IFlowSys.CurProjectPath, devInfo);

                        // Raising OriDataStatus before UpdatePlayBackStatus makes the status
                        // display reflect raw-data recording.
                        FCollector.DataStruct.iFlowAcquireStatue.OriDataStatus = true;
                        UpdatePlayBackStatus();

                        // The handler is removed first so that the += below never attaches it
                        // twice; on the early return it stays detached.
                        iflowDevice.DataAnalyzer.Msg.GetNewData -= Msg_ADCPGetNewData;

                        // Unlike the PDType branch above, the parts are joined with
                        // Utils.SpacerCombine. The order is prefix, number, optional part text,
                        // section name, formatted current date, then a bare "L" or "R" suffix that
                        // depends on Leftstart.
                        string initFileName = "";
                        if (IFlowSys.IFowTask.PD0FileSet.Prefix != "")
                        {
                            initFileName = IFlowSys.IFowTask.PD0FileSet.Prefix + IFlowSys.IFowTask.PD0FileSet.Spancer;
                        }

                        int initNum = 0;
                        if (surveyManager != null && surveyManager.Lines != null && surveyManager.Lines.Length > 0)
                        {
                            List<string> Names = surveyManager.Lines.Select(a => a.FileName).ToList();
                            if (Names != null && Names.Count() > 0)
                            {
                                initNum = GetNextEnableLineNum(IFlowSys.IFowTask.PD0FileSet.Prefix, IFlowSys.IFowTask.PD0FileSet.Spancer, Names);
                            }
                        }

                        initFileName = Utils.SpacerCombine(initFileName, initNum.ToString("D4"), IFlowSys.IFowTask.PD0FileSet.Spancer);
                        if (IFlowSys.IFowTask.PD0FileSet.UsePart)
                        {
                            initFileName = Utils.SpacerCombine(initFileName, IFlowSys.PartText, IFlowSys.IFowTask.PD0FileSet.Spancer);
                        }

                        if (IFlowSys.IFowTask.PD0FileSet.SectionName != "")
                        {
                            initFileName = Utils.SpacerCombine(initFileName, IFlowSys.IFowTask.PD0FileSet.SectionName, IFlowSys.IFowTask.PD0FileSet.Spancer);
                        }

                        if (IFlowSys.IFowTask.PD0FileSet.DateFormat != "")
                        {
                            initFileName = Utils.SpacerCombine(initFileName, DateTime.Now.ToString(IFlowSys.IFowTask.PD0FileSet.DateFormat), IFlowSys.IFowTask.PD0FileSet.Spancer);
                        }

                        // The side suffix is appended directly, with no spacer.
                        if (IFlowSys.IFowTask.ParaSet.Leftstart == 1)
                        {
                            initFileName += "L";
                        }
                        else
                        {
                            initFileName += "R";
                        }

                        // The previous line id is captured, with 0 when surveyLine is null, before
                        // the new line is initialised with it.
                        int lastLineId = (surveyLine?.lineId).GetValueOrDefault(0);
                        DateTime startTime = DateTime.Now;

                        pingIndex = 0;

                        // When GetLine returns null for the built name, the line is not started
                        // and mess_0 is shown.
                        if (surveyManager.GetLine(initFileName) == null)
                        {
                            this.tssEquipmentState.Text = IFlowDevicePrompt.mess_0;

                            return;
                        }

                        // Clones give the line its own snapshot of parameters, offset, and angle,
                        // in both the current and backup slots, so later edits to the task
                        // settings do not change this line.
                        surveyLine.CurParaSet = (ParaSet)IFlowSys.IFowTask.ParaSet.Clone();
                        surveyLine.BackPara = (ParaSet)IFlowSys.IFowTask.ParaSet.Clone();
                        surveyLine.CurGPSOffset = (GPSPositionOffset)IFlowSys.IFowTask.Offset.Clone();
                        surveyLine.BackGPSOffset = (GPSPositionOffset)IFlowSys.IFowTask.Offset.Clone();
                        surveyLine.CurEA = IFlowSys.IFowTask.EAAngle;
                        surveyLine.BackEA = IFlowSys.IFowTask.EAAngle;

                        // Slot [0] is stored as the start water level and slot [1] as the end
                        // level, following the Leftstart ordering chosen above.
                        surveyLine.StartWaterLevel = IFlowSys.curWaterLevel[0];
                        surveyLine.EndWaterLevel = IFlowSys.curWaterLevel[1];

                        // The two SetLineInitData overloads record the previous line id and the
                        // start time.
                        surveyLine.SetLineInitData(lastLineId);
                        surveyLine.SetLineInitData(startTime);

                        // The status becomes StartLine before data flows, so the next click is
                        // treated as ending this line.
                        IFlowSys.IFowTask.SurveyStatus = FCollector.Functions.SurveyStatusType.StartLine;

                        //开始记录数据
                        IFlowSys.SetEdgeFlag = 1;
                        isSettingEdge = false;

                        // Incoming device data is routed to Msg_ADCPGetNewData only after all line
                        // state is prepared.
                        iflowDevice.DataAnalyzer.Msg.GetNewData += Msg_ADCPGetNewData;

                        // In this mode the record controls stay disabled and show the "off" state
                        // for the whole line.
                        tsbRecord.Enabled = false;
                        tsmiRecord.Enabled = false;
                        tsmFlowRecord.Enabled = false;

                        tsbRecord.Image = Properties.Resources.recordoff;
                        tsbRecord.ToolTipText = IFlowDevicePrompt.mess_1;

                        tsmiRecord.Image = Properties.Resources.recordoff;
                        tsmiRecord.Text = IFlowDevicePrompt.recordText_LineVelocityOff;

                        // Line parameters are saved under the line's file name with line id 0,
                        // because this path does not assign lineId.
                        IFlowSys.IFowTask.SaveLineParam1(IFlowSys.CurProjectPath, IFlowSys.IFowTask.ParaSet, surveyLine.FileName,
                            IFlowSys.IFowTask.Offset, IFlowSys.IFowTask.EAAngle, 0);
                    }
                }
            }
            else
            {
                // Start-line stage: this runs only in SelectLine with no edge dialog open.
                if (IFlowSys.IFowTask.SurveyStatus == FCollector.Functions.SurveyStatusType.SelectLine && isSettingEdge == false)
                {
                    //因为线路时间短不能产生结束线，所以直接并把终点设置转移到起点设置
                    IFlowSys.IFowTask.Closedloop.endlineflag = 0;

                    // The guard is set before the modal dialog, and it is cleared on every exit:
                    // cancel, the name check failing, or success.
                    isSettingEdge = true;
                    edgePrompt = new EdgePrompt();
                    // The EdgePrompt created here is kept in edgePrompt and passed again to the
                    // end-edge dialog when the line ends.
                    if (new StartEdgeSetForm(surveyLine, edgePrompt).ShowDialog() == DialogResult.OK)
                    {
                        // lastLineId is read before lineId is reassigned below, so SetLineInitData
                        // receives the id surveyLine held beforehand.
                        int lastLineId = (surveyLine?.lineId).GetValueOrDefault(0);
                        DateTime startTime = DateTime.Now;

                        // New Project stays disabled while a line is being recorded; it is
                        // re-enabled only when the EndRecord/EndMeasure check below passes.
                        tsmiNewProject.Enabled = false;
                        projectInfo.newProject.Enabled = false;

                        if (Directory.Exists(Path.GetDirectoryName(IFlowSys.CurProjectPath)) == false)
                        {
                            IFlowSys.IFowTask.CreateNewProject(Path.GetDirectoryName(IFlowSys.CurProjectPath), Path.GetFileNameWithoutExtension(IFlowSys.CurProjectPath));
                        }

                        //缓存设备信息到工程, 因为从断连切换到完整模式，设备信息需要重新获取，
                        List<string> devInfo = GetDeviceInfoList();
                        // Device info is fetched again here so that the project records it when a
                        // line starts.
                        IFlowSys.IFowTask.UpDateDevicesInfo(IFlowSys.CurProjectPath, devInfo);

                        // OriDataStatus is raised at start and lowered at the end of the line,
                        // bracketing the raw-data recording.
                        FCollector.DataStruct.iFlowAcquireStatue.OriDataStatus = true;
                        UpdatePlayBackStatus();

                        // As in the QFlow path, the handler is detached before being reattached,
                        // so there is a single subscription per line.
                        iflowDevice.DataAnalyzer.Msg.GetNewData -= Msg_ADCPGetNewData;


                        //开始记录数据
                        string initFileName = "";
                        //公共前缀
                        if (IFlowSys.IFowTask.PD0FileSet.Prefix != "")
                        {
                            initFileName = IFlowSys.IFowTask.PD0FileSet.Prefix + IFlowSys.IFowTask.PD0FileSet.Spancer;
                        }

                        //添加编号
                        int initNum = 0;
                        if (surveyManager != null && surveyManager.Lines != null && surveyManager.Lines.Length > 0)
                        {
                            List<string> Names = surveyManager.Lines.Select(a => a.FileName).ToList();
                            if (Names != null && Names.Count() > 0)
                            {
                                initNum = GetNextEnableLineNum(IFlowSys.IFowTask.PD0FileSet.Prefix, IFlowSys.IFowTask.PD0FileSet.Spancer, Names);
                            }
                        }

                        initFileName = Utils.SpacerCombine(initFileName, initNum.ToString("D4"), IFlowSys.IFowTask.PD0FileSet.Spancer);
                        if (IFlowSys.IFowTask.PD0FileSet.UsePart)
                        {
                            initFileName = Utils.SpacerCombine(initFileName, IFlowSys.PartText, IFlowSys.IFowTask.PD0FileSet.Spancer);
                        }

                        if (IFlowSys.IFowTask.PD0FileSet.SectionName != "")
                        {
                            initFileName = Utils.SpacerCombine(initFileName, IFlowSys.IFowTask.PD0FileSet.SectionName, IFlowSys.IFowTask.PD0FileSet.Spancer);
                        }

                        if (IFlowSys.IFowTask.PD0FileSet.DateFormat != "")
                        {
                            initFileName = Utils.SpacerCombine(initFileName, DateTime.Now.ToString(IFlowSys.IFowTask.PD0FileSet.DateFormat), IFlowSys.IFowTask.PD0FileSet.Spancer);
                        }

                        if (IFlowSys.IFowTask.ParaSet.Leftstart == 1)
                        {
                            initFileName += "L";
                        }
                        else
                        {
                            initFileName += "R";
                        }

                        //重新初始化数据管理器，确保中间数据丢失，采集中转发线程完整重新数据不会出现问题。
                        pingIndex = 0;

                        // If the name check fails, the guard is cleared so that the user can click
                        // again, and the handler stays detached.
                        if (surveyManager.GetLine(initFileName) == null)
                        {
                            isSettingEdge = false;
                            this.tssEquipmentState.Text = IFlowDevicePrompt.mess_0;

                            return;
                        }

                        //分配线路编号
                        surveyLine.lineId = initNum + 1;

                        //闭合环线标识同步给ADCP
                        IFlowSys.IFowTask.Closedloop.xpgmline = surveyLine.lineId;

                        // The line gets cloned snapshots as in the QFlow path, plus the Z offset,
                        // and the line id is passed to Closedloop so the closed-loop data refers
                        // to the same line.
                        surveyLine.CurParaSet = (ParaSet)IFlowSys.IFowTask.ParaSet.Clone();
                        surveyLine.BackPara = (ParaSet)IFlowSys.IFowTask.ParaSet.Clone();
                        surveyLine.CurGPSOffset = (GPSPositionOffset)IFlowSys.IFowTask.Offset.Clone();
                        surveyLine.BackGPSOffset = (GPSPositionOffset)IFlowSys.IFowTask.Offset.Clone();
                        surveyLine.CurOffsetZ = IFlowSys.IFowTask.OffsetZ;
                        surveyLine.BackOffsetZ = IFlowSys.IFowTask.OffsetZ;
                        surveyLine.CurEA = IFlowSys.IFowTask.EAAngle;
                        surveyLine.BackEA = IFlowSys.IFowTask.EAAngle;

                        surveyLine.StartWaterLevel = IFlowSys.curWaterLevel[0];
                        surveyLine.EndWaterLevel = IFlowSys.curWaterLevel[1];

                        // The worked numbering gives lineId = initNum + 1; for example, next
                        // number 3 gives lineId 4, while the file name carries "0003".
                        surveyLine.SetLineInitData(lastLineId);
                        surveyLine.SetLineInitData(startTime);
                        // The line shares the current result report object held in IFlowSys.
                        surveyLine.ResultReport = IFlowSys.LineResultData;

                        //新建线，更新Statue
                        IFlowSys.IFowTask.SurveyStatus = FCollector.Functions.SurveyStatusType.StartLine;

                        //开始记录数据
                        IFlowSys.SetEdgeFlag = 1;
                        isSettingEdge = false;

                        // Data starts flowing into the line only after the status is StartLine and
                        // SetEdgeFlag is 1.
                        iflowDevice.DataAnalyzer.Msg.GetNewData += Msg_ADCPGetNewData;

                        // The "on" image and text show that a line is recording, and flow
                        // recording is locked until the line ends.
                        tsbRecord.Image = Properties.Resources.recordon;
                        tsbRecord.ToolTipText = IFlowDevicePrompt.mess_2;

                        tsmiRecord.Image = Properties.Resources.recordon;
                        tsmiRecord.Text = IFlowDevicePrompt.recordText_LineVelocityOn;

                        tsmFlowRecord.Enabled = false;

                        // Unlike the QFlow path, the assigned lineId is saved with the parameters.
                        IFlowSys.IFowTask.SaveLineParam1(IFlowSys.CurProjectPath, IFlowSys.IFowTask.ParaSet, surveyLine.FileName,
                            IFlowSys.IFowTask.Offset, IFlowSys.IFowTask.EAAngle, surveyLine.lineId);

                        //更新水尺监测
                        UpdateWaterLevelInfo();
                    }
                    else
                    {
                        // Cancelling the start dialog only clears the guard; the status stays
                        // SelectLine.
                        isSettingEdge = false;
                    }
                }
                else
                {
                    // This only reports and re-enables New Project once the driver is in EndRecord
                    // and the task is in EndMeasure; it does not stop anything.
                    if (iflowDevice.DataAnalyzer.State == FDeviceDriver.DeviceState.EndRecord
                        && IFlowSys.IFowTask.SurveyStatus == FCollector.Functions.SurveyStatusType.EndMeasure)
                    {
                        this.tssEquipmentState.Text = IFlowDevicePrompt.mess_3;
                        tsmiNewProject.Enabled = true;
                        projectInfo.newProject.Enabled = true;
                    }

                    // End-line stage: this is reached when a line is recording and no edge dialog
                    // is open.
                    if (IFlowSys.IFowTask.SurveyStatus == FCollector.Functions.SurveyStatusType.StartLine && isSettingEdge == false)
                    {
                        isSettingEdge = true;
                        // The end-edge dialog reuses the EdgePrompt from the start dialog so that
                        // both edges share one prompt object.
                        if (new StartEdgeSetForm(surveyLine, edgePrompt).ShowDialog() == DialogResult.OK)
                        {
                            // The end id and end time are recorded. endlineflag 1 marks the closed
                            // loop as ended; the start stage resets it to 0.
                            surveyLine.SetLineEndData((surveyLine?.lineId).GetValueOrDefault(0));
                            surveyLine.SetLineEndData(DateTime.Now);
                            IFlowSys.IFowTask.Closedloop.endlineflag = 1;

                            //需要间隔一段时间后，自动触发结束数据保存。
                            FCollector.DataStruct.iFlowAcquireStatue.OriDataStatus = false;
                            // OriDataStatus is lowered so that the raw-data recording shown by
                            // UpdatePlayBackStatus stops. The Msg_ADCPGetNewData subscription is
                            // left attached.
                            UpdatePlayBackStatus();


                            // Only the parameter set is re-snapshotted at the end; the offsets and
                            // angle keep the values captured at start.
                            surveyLine.CurParaSet = (ParaSet)IFlowSys.IFowTask.ParaSet.Clone();
                            surveyLine.BackPara = (ParaSet)IFlowSys.IFowTask.ParaSet.Clone();

                            // The water levels are re-read so that edits made since the start are
                            // stored with the line.
                            surveyLine.StartWaterLevel = IFlowSys.curWaterLevel[0];
                            surveyLine.EndWaterLevel = IFlowSys.curWaterLevel[1];

                            // The controls return to the "off" state and flow recording is allowed
                            // again.
                            tsbRecord.Image = Properties.Resources.recordoff;
                            tsbRecord.ToolTipText = IFlowDevicePrompt.mess_1;

                            tsmiRecord.Image = Properties.Resources.recordoff;
                            tsmiRecord.Text = IFlowDevicePrompt.recordText_LineVelocityOff;

                            tsmFlowRecord.Enabled = true;

                            // The guard is cleared before saving, so a failure in the save or in
                            // the water-level update leaves the dialog able to open again.
                            isSettingEdge = false;

                            // Saving again overwrites the line's parameter file with the
                            // end-of-line state.
                            IFlowSys.IFowTask.SaveLineParam1(IFlowSys.CurProjectPath, IFlowSys.IFowTask.ParaSet, surveyLine.FileName,
                                IFlowSys.IFowTask.Offset, IFlowSys.IFowTask.EAAngle, surveyLine.lineId);

                            //更新水尺检测
                            UpdateWaterLevelInfo();

                            // Returning to SelectLine means the next click starts a new line
                            // through the start-edge dialog.
                            IFlowSys.IFowTask.SurveyStatus = FCollector.Functions.SurveyStatusType.SelectLine;
                        }
                        else
                        {
                            // Cancelling the end dialog keeps the line recording in StartLine.
                            isSettingEdge = false;
                        }
                    }
                }
            }
        }
    }
}
