/*
 * Starts and stops a vertical-velocity recording on this form, and also holds a few toolbar and
 * device helpers. The start handler clears the depth and quality buffers, checks the survey
 * manager and device state, and shows the edge dialog. It then builds a .pd0 file name from the
 * task's file settings, copies the task settings into surveyLine, and stores a first edge
 * vertical. The stop handler does the same for a closing edge vertical, then computes the total
 * result and saves the line. Both handlers share isSettingEdge and switch the record and stop
 * controls in opposite directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FCollector;
using FCollector.DataStruct;
using FCollector.Functions;
using FVerticalVelocity;
using FVerticalVelocity.DataStruct;
using FVerticalVelocity.FunctionClass;
using FDeviceDriver;
using FSurveyLib;
using HCollector.DataSturct;

namespace IFlow
{
    public partial class FixedPointOfVerticalForm : Form
    {
        #region 界面事件
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tsbRecord_Click(object sender, EventArgs e)                    //发送
        {
            // These buffers are emptied before any check, so even a click that is later refused
            // leaves them cleared.
            depthList.Clear();
            quality.Clear();
            if (surveyManager == null)
            {
                MessageBox.Show("断面管理器为空");
                return;
            }
            // Recording goes ahead only when the analyzer state is Runing or Connected; in any
            // other state the click returns without a message.
            if (this.iflowDevice.DataAnalyzer.HandleState != DeviceState.Runing
                && this.iflowDevice.DataAnalyzer.HandleState != DeviceState.Connected)
            {
                return;
            }
            // isSettingEdge blocks a second start while an edge dialog from either handler is
            // still open.
            if (isSettingEdge)
            {
                return;
            }
            // SetEdgeFlag stays 0 while the dialog is open and is set to 1 only after setup
            // succeeds, further down.
            IFlowSys.SetEdgeFlag = 0;
            isSettingEdge = true;
            // Cancelling the dialog clears isSettingEdge, so a later click can try again.
            if (new VerticalEdgeSetForm(this.surveyLine).ShowDialog() != DialogResult.OK)
            {
                this.isSettingEdge = false;
                return;
            }
            // The new-data handler is detached while the line and file name are set up, and both
            // later exits attach it again: the invalid-name return and the end of setup.
            this.iflowDevice.DataAnalyzer.Msg.GetNewData -= new ADPInfo.GetNewDataHandle(Msg_GetNewData1);
            if (surveyManager != null)
            {
                surveyManager.AppendLine(new FSurveyLine());       //尝试加入，成功才能建立文件夹
            }
            pingIndex = 0;

            //文件命名方式
            string fileName = "";
            if (IFlowSys.IFowTask.PD0FileSet.Prefix != "")
            {
                fileName = IFlowSys.IFowTask.PD0FileSet.Prefix + IFlowSys.IFowTask.PD0FileSet.Spancer;
            }
            #region 序号
            // lineNum stays 0 when the manager has no lines yet, so the first file gets 000.
            int lineNum = 0;
            if (surveyManager.GetLineCollection() != null && surveyManager.GetLineCollection().Length != 0)
            {
                // GetNextEnableLineNum picks the next sequence number from the existing lines'
                // file names, using the same prefix and separator.
                List<string> pd0File = surveyManager.GetLineCollection().Select(s => s.FileName).ToList();             //序号
                //有效的文件列表
                if (pd0File != null && pd0File.Count > 0)
                {
                    lineNum = ToolFunctionClass.GetNextEnableLineNum(IFlowSys.IFowTask.PD0FileSet.Prefix,
                        IFlowSys.IFowTask.PD0FileSet.Spancer, pd0File);
                }
            }
            // Example: prefix "V", separator "_", lineNum 3, no Part, no section name and no date
            // format give "V_" + "003_" + "A.pd0" = "V_003_A.pd0" when Leftstart is 1.
            fileName += lineNum.ToString("000") + IFlowSys.IFowTask.PD0FileSet.Spancer;
            #endregion
            if (IFlowSys.IFowTask.PD0FileSet.UsePart == true)
            {
                fileName += "Part" + IFlowSys.IFowTask.PD0FileSet.Spancer;
            }
            if (IFlowSys.IFowTask.PD0FileSet.SectionName != "")
            {
                fileName += IFlowSys.IFowTask.PD0FileSet.SectionName + IFlowSys.IFowTask.PD0FileSet.Spancer;
            }
            #region 年月日
            if (IFlowSys.IFowTask.PD0FileSet.DateFormat != "")
            {
                fileName += DateTime.Now.ToString(IFlowSys.IFowTask.PD0FileSet.DateFormat) + IFlowSys.IFowTask.PD0FileSet.Spancer;
            }
            #endregion
            // Leftstart equal to 1 gives the suffix A; any other value gives B.
            if (IFlowSys.IFowTask.ParaSet.Leftstart == 1)
            {
                fileName += "A.pd0";
            }
            else
            {
                fileName += "B.pd0";
            }
            // When IsExistLine returns false, the start is abandoned: the flag is cleared and the
            // data handler is attached again before returning.
            if (surveyManager.IsExistLine(fileName) == false)
            {
                MessageBox.Show("文件名无效");
                this.isSettingEdge = false;
                this.iflowDevice.DataAnalyzer.Msg.GetNewData += new ADPInfo.GetNewDataHandle(Msg_GetNewData1);
                return;
            }

            #region 断面组件
            // The Cur and Back fields each get their own Clone of the same task settings, while
            // the EA angle is assigned directly.
            surveyLine.CurParaSet = (ParaSet)IFlowSys.IFowTask.ParaSet.Clone();
            surveyLine.BackPara = (ParaSet)IFlowSys.IFowTask.ParaSet.Clone();
            surveyLine.CurGPSOffset = (GPSPositionOffset)IFlowSys.IFowTask.Offset.Clone();
            surveyLine.BackGPSOffset = (GPSPositionOffset)IFlowSys.IFowTask.Offset.Clone();
            surveyLine.CurEA = IFlowSys.IFowTask.EAAngle;
            surveyLine.BackEA = IFlowSys.IFowTask.EAAngle;
            // Index 0 of curWaterLevel feeds the start level and index 1 the end level.
            surveyLine.StartWaterLevel = IFlowSys.curWaterLevel[0];
            surveyLine.EndWaterLevel = IFlowSys.curWaterLevel[1];
            #endregion

            // The task is put into Record here, and tsbStopSend_Click proceeds only from this
            // state.
            SetCurTaskType(IFlowSys.IFowTask, SurveyStatusType.Record);
            IFlowSys.SetEdgeFlag = 1;
            this.isSettingEdge = false;
            this.iflowDevice.DataAnalyzer.Msg.GetNewData += new ADPInfo.GetNewDataHandle(Msg_GetNewData1);

            // Record is switched off and stop and vertical are switched on, so they match the
            // running record; the stop handler reverses all six.
            tsbRecord.Enabled = false;
            tsmiRecord.Enabled = false;
            tsbStopSend.Enabled = true;
            tsmiStopSend.Enabled = true;
            tsbVertical.Enabled = true;
            tsmiVertical.Enabled = true;

            // The opening edge vertical is always number 1, with its depth equal to the edge depth
            // and its position taken from Dist[0].
            VerticalData vd = new VerticalData(true);
            vd.IP = IFlowSys.IFowTask.ParaSet.Dist[0];
            vd.VerticalNum = 1;
            vd.Coff = IFlowSys.VerticalAlpha[0];
            vd.Level = IFlowSys.curWaterLevel[0];
            vd.EdgeDepth = IFlowSys.EdgeDepth;
            vd.Depth = IFlowSys.EdgeDepth;
            surveyLine.VerticalDataList.Add(vd);
            // The vertical is added to surveyLine before the status update and the save, so both
            // see it in the list.
            UpDataVerticalStatus(IFlowSys.IFowTask, IFlowSys.CurProjectPath, IFlowSys.IFowTask.ParaSet, surveyLine.FileName, IFlowSys.IFowTask.Offset, IFlowSys.IFowTask.EAAngle);
            SaveVerticalData(IFlowSys.IFowTask, IFlowSys.CurProjectPath, IFlowSys.IFowTask.ParaSet, surveyLine.FileName, vd);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PlayBackButtonIsable(bool Isable)       //回放工具栏按键控制
        {
            // True enables all six playback controls and false disables the same six.
            if (Isable)
            {
                tsbToStart.Enabled = true;
                tsbBackward.Enabled = true;
                tsbPlay.Enabled = true;
                tsbForward.Enabled = true;
                tsbToEnd.Enabled = true;
                tsbDownList.Enabled = true;
            }
            else
            {
                tsbToStart.Enabled = false;
                tsbBackward.Enabled = false;
                tsbPlay.Enabled = false;
                tsbForward.Enabled = false;
                tsbToEnd.Enabled = false;
                tsbDownList.Enabled = false;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private List<string> GetDeviceInfoList()             //得到设备信息列表
        {
            // Every call returns 18 entries in a fixed order: six for the flow device, then four
            // each for GNSS, MRU and sounder.
            List<string> infos = new List<string>();
            infos.Add(IFlowSys.SoftwareType.ToString());
            //端口
            infos.Add("IFlow");
            infos.Add("串口:" + iflowDevice.CommPort.ToString());
            infos.Add(iflowDevice.Baudrate.ToString());
            infos.Add(IFlowSys.SerialNum);
            infos.Add(IFlowSys.DSPSoftVersion);
            infos.Add("GNSS");
            //GNSS设备信息
            if (this.gnssDevice == null)                  //无设备
            {
                // A missing device still adds three placeholder entries, so the positions of later
                // groups do not shift.
                infos.Add("无");
                infos.Add("");
                infos.Add("");
            }
            else
            {
                infos.Add("RTK/GPS");
                infos.Add("串口:" + this.gnssDevice.CommPort.ToString());
                infos.Add(this.gnssDevice.Baudrate.ToString());
            }

            //MRU设备信息
            infos.Add(mruSeting.DeviceType.ToString());
            if (this.mruDevice == null)                   //无设备
            {
                infos.Add("无");
                infos.Add("");
                infos.Add("");
            }
            else
            {
                infos.Add("RTK/GPS");
                infos.Add("串口:" + this.mruDevice.CommPort.ToString());
                infos.Add(this.mruDevice.Baudrate.ToString());
            }
            //测深仪设备信息
            infos.Add(sounderSetting.DeviceType.ToString());
            if (this.sounderDevice == null)                   //无设备
            {
                infos.Add("无");
                infos.Add("");
                infos.Add("");
            }
            else
            {
                infos.Add("RTK/GPS");
                infos.Add("串口:" + this.sounderDevice.CommPort.ToString());
                infos.Add(this.sounderDevice.Baudrate.ToString());
            }
            return infos;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tsbStopSend_Click(object sender, EventArgs e)          //停止
        {
            // Playback gets a message. Every other state except Record returns silently, so
            // stopping works only while recording.
            if (GetCurTaskType(IFlowSys.IFowTask) == SurveyStatusType.Playback)
            {
                MessageBox.Show("当前状态不能停止");
                return;
            }
            if (GetCurTaskType(IFlowSys.IFowTask) != SurveyStatusType.Record)        //如果当前状态是发送，可以停止
            {
                return;
            }
            isSettingEdge = true;
            if (new VerticalEdgeSetForm(this.surveyLine).ShowDialog() != DialogResult.OK)
            {
                return;
            }
            this.surveyLine.CurParaSet = (ParaSet)IFlowSys.IFowTask.ParaSet.Clone();
            surveyLine.BackPara = (ParaSet)IFlowSys.IFowTask.ParaSet.Clone();
            surveyLine.StartWaterLevel = IFlowSys.curWaterLevel[0];
            surveyLine.EndWaterLevel = IFlowSys.curWaterLevel[1];

            tsbRecord.Enabled = true;
            tsmiRecord.Enabled = true;
            tsbStopSend.Enabled = false;
            tsmiStopSend.Enabled = false;
            tsbVertical.Enabled = false;
            tsmiVertical.Enabled = false;
            isSettingEdge = false;
            UpDataVerticalStatus(IFlowSys.IFowTask, IFlowSys.CurProjectPath, IFlowSys.IFowTask.ParaSet, surveyLine.FileName, IFlowSys.IFowTask.Offset, IFlowSys.IFowTask.EAAngle);
            // The task moves to Finish after UpDataVerticalStatus has run with the current
            // settings.
            SetCurTaskType(IFlowSys.IFowTask, SurveyStatusType.Finish);

            VerticalData vd = new VerticalData(true);
            vd.IP = IFlowSys.IFowTask.ParaSet.Dist[0];
            // The closing edge vertical is numbered one past the current count. For example, 5
            // verticals already in the list (the opening edge plus 4 measured) give it number 6.
            // Unlike the opening vertical, it also records Dadcp.
            vd.VerticalNum = surveyLine.VerticalDataList.Count + 1;
            vd.Coff = IFlowSys.VerticalAlpha[0];
            vd.Dadcp = IFlowSys.IFowTask.ParaSet.Dadcp;
            vd.Level = IFlowSys.curWaterLevel[0];
            vd.EdgeDepth = IFlowSys.EdgeDepth;
            vd.Depth = IFlowSys.EdgeDepth;
            surveyLine.VerticalDataList.Add(vd);
            // The total is computed after the closing edge is added, so both edges count.
            // DischargeMethod is cast to FlowMethod to choose the calculation.
            this.surveyLine.TotalResultData =
                this.surveyLine.VerticalDataList.ComputeTotalResult((FlowMethod)IFlowSys.DischargeMethod);
            // CurVerNum equals the full count, including both edge verticals.
            surveyLine.CurVerNum = surveyLine.VerticalDataList.Count;
            // The closing vertical is saved first, then the whole line, and only then is the stop
            // state reset.
            SaveVerticalData(IFlowSys.IFowTask, IFlowSys.CurProjectPath, IFlowSys.IFowTask.ParaSet, surveyLine.FileName, vd);
            SaveSurveyLine(surveyLine);
            ResetStopStatus();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitTimer()
        {
            // The timer is created with a 500 ms interval and its Tick handler wired, but it is
            // not started here.
            this.StopSendTimer = new Timer();
            this.StopSendTimer.Interval = 500;
            this.StopSendTimer.Tick += new EventHandler(StopSendTimer_Tick);
        }

        #endregion
    }

}
