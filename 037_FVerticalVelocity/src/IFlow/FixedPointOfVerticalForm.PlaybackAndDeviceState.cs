/*
 * Handles stepping and timed playback through the loaded survey line's vertical records, plus
 * device connection and the effects of device events on the form. Playback code keeps
 * surveyLine.CurVerNum within 1..VerticalDataList.Count and calls SideUpdate to redraw. Stepping
 * sets SurveyStatus to Replay only while it redraws; playback holds Replay until it is paused or
 * stops. The connect dialog hands back GNSS, compass, profiler and sounder objects, and the form
 * re-attaches its data handlers to them. Sounder depths collect into depthList and quality, and
 * profiler state changes set the toolbar, marshalled onto the UI thread.
 */
using System;
using System.Windows.Forms;
using DeviceDriver;
using DeviceDriver.GpsDriver;
using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceDriver;
using FDeviceConnect;
using HCollector.DataSturct;

namespace IFlow
{
    public partial class FixedPointOfVerticalForm : Form
    {
        /// <summary>
        /// Steps back one record and clamps at 1, so at CurVerNum 1 the value goes 1 → 0 → 1 and
        /// SideUpdate redraws the first record again.
        /// </summary>
        private void tsbBackward_Click(object sender, EventArgs e)
        {
            if (surveyLine == null)
                return;
            if (surveyLine.VerticalDataList.Count <= 0)
                return;
            // SurveyStatus is Replay only for the duration of SideUpdate and returns to Browse
            // afterwards.
            IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.Replay;

            surveyLine.CurVerNum--;
            if (surveyLine.CurVerNum < 1)
                surveyLine.CurVerNum = 1;

            SideUpdate(surveyLine);
            IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.Browse;
        }
        /// <summary>
        /// Steps forward one record and clamps at the list count, so with 5 records the value goes
        /// 5 → 6 → 5 and the last record is redrawn.
        /// </summary>
        private void tsbForward_Click(object sender, EventArgs e)
        {
            if (surveyLine == null)
                return;
            if (surveyLine.VerticalDataList.Count <= 0)
                return;
            IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.Replay;

            surveyLine.CurVerNum++;
            if (surveyLine.CurVerNum >= surveyLine.VerticalDataList.Count)
                surveyLine.CurVerNum = surveyLine.VerticalDataList.Count;

            SideUpdate(surveyLine);
            IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.Browse;
        }

        private void tsbPlay_Click(object sender, EventArgs e)
        {
            // Toggles timed playback: pausing restores Browse status, and starting sets Replay so
            // the timer ticks run in replay mode.
            if (playing)
            {
                IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.Browse;
                timer1.Stop();
                tsbPlay.Text = "播放";
            }
            else
            {
                IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.Replay;
                timer1.Start();
                tsbPlay.Text = "暂停";
            }
            playing = !playing;
        }
        /// <summary>
        /// Advances one record per tick. With 5 records, a tick at CurVerNum 5 raises it to 6,
        /// which fails the check, so it is reset to 5 and playback ends.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (surveyLine == null)
                return;
            if (surveyLine.VerticalDataList.Count <= 0)
                return;
            surveyLine.CurVerNum++;
            if (surveyLine.CurVerNum <= surveyLine.VerticalDataList.Count)
            {
                SideUpdate(surveyLine);
                return;
            }
            // Undoes the overshoot so CurVerNum stays on the last valid record after playback
            // ends.
            surveyLine.CurVerNum--;
            IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.Browse;
            playing = !playing;
            tsbPlay.Text = "播放";
            // Setting Enabled to false stops the timer, matching timer1.Stop in the pause path.
            timer1.Enabled = false;
        }
        private void tsbDeviceConnect_Click(object sender, EventArgs e)
        {
            // Created on first use so its DeviceType can seed the dialog and receive the chosen
            // profiler type.
            if (iflowComSetting == null)
                iflowComSetting = new IFlowDevice();

            // The dialog receives the current device objects. If it is cancelled, none of the
            // devices or handlers are changed.
            FDeviceConnect.DeviceConnContainer device = new DeviceConnContainer(iflowDevice, gnssDevice, mruDevice, sounderDevice, adcpNetDevice, iflowComSetting.DeviceType);
            if (device.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            iflowComSetting.DeviceType = device.ADCPType;

            if (device.Gnss != null)
            {
                gnssDevice = (QuadatiaGpsEx)device.Gnss;
                // Removing the handler before adding it keeps repeated connects from subscribing
                // the same handler twice.
                gnssDevice.OnData -= GnssDevice_OnData;
                gnssDevice.OnData += GnssDevice_OnData;
                gnssDevice.DataAnalyzer.Msg.Position.GetNewData -= Position_GetNewData;    //移除事件
                gnssDevice.DataAnalyzer.Msg.Position.GetNewData += Position_GetNewData;
            }
            if (device.CompassDevice != null)
            {
                mruDevice = (QuadatiaCompass)device.CompassDevice;
                //重新为解析类添加事件
                mruDevice.DataAnalyzer.Msg.GetNewData -= Msg_GetNewData;
                mruDevice.DataAnalyzer.Msg.GetNewData += Msg_GetNewData;
                IFlowSys.SendCMD.Add("CMD_PLACEHOLDER");
            }

            // Without a profiler, recording is disabled in both the toolbar and the menu.
            if (device.Iflow == null)
            {
                tsbRecord.Enabled = false;
                tsmiRecord.Enabled = false;
            }
            // The dialog reports the serial profiler as Master (None is set by no dialog).
            else if (device.ADCPType == IFlowMessageType.Master)
            {
                iflowDevice = (QuadatiaIFlow)device.Iflow;
                iflowDevice.DataAnalyzer.Msg.GetNewData -= Msg_GetNewData1;
                iflowDevice.DataAnalyzer.Msg.GetNewData += Msg_GetNewData1;
                iflowDevice.DataAnalyzer.OnStateChange += DataAnalyzer_OnStateChange;
                iflowDevice.DataAnalyzer.State = iflowDevice.DataAnalyzer.State;
                // When the profiler is already handshaked, recording is enabled right away and
                // tsbVertical is disabled.
                if (iflowDevice.DataAnalyzer.State == DeviceState.Handshaked)
                {
                    tsbRecord.Enabled = true;
                    tsmiRecord.Enabled = true;
                    tsbVertical.Enabled = false;
                }
            }

            if (device.Sounder != null)
            {
                sounderDevice = (QuadatiaSounder)device.Sounder;
                sounderDevice.OnData -= SounderDevice_OnData;
                sounderDevice.OnData += SounderDevice_OnData;
            }

            TryReopenNewProjectAfterDeviceConnect();
            // The reopen flag is cleared when no profiler was connected.
            if (reopenNewProjectAfterDeviceConnect && device.Iflow == null)
                reopenNewProjectAfterDeviceConnect = false;
        }

        #region 锐达200KSounder数据处理

        private void SounderDevice_OnData(DepthInfo m, byte[] commData)
        {
            // Once 2,500,000 depth values have built up, both lists are cleared together, so
            // depthList and quality stay index-aligned.
            if (depthList.Count >= 2500000) //解决卡顿问题---20230217
            {
                depthList.Clear();
                quality.Clear();
            }

            // For HaiDa sounders, only one channel is kept: a HaiDaDepthType of 0 takes element 0,
            // and any other value takes element 1. Other sounders append every element of Depth
            // and Quality.
            if (IFlowSys.IFowTask.SounderType == SounderMessageType.HaiDa)
            {
                if (IFlowSys.IFowTask.HaiDaDepthType == 0)
                {
                    depthList.Add(m.Depth[0]);
                    quality.Add(m.Quality[0]);
                }
                else
                {
                    depthList.Add(m.Depth[1]);
                    quality.Add(m.Quality[1]);
                }
            }
            else
            {
                depthList.AddRange(m.Depth);
                quality.AddRange(m.Quality);
            }
        }
        #endregion

        #region iFlow 联测ADP
        // 联测ADP状态改变通知
        private void DataAnalyzer_OnStateChange(DeviceState obj)
        {
            // The state is read from the analyzer, not from the argument. States other than these
            // three leave the form unchanged.
            DeviceState state = iflowDevice.DataAnalyzer.State;
            if (state == DeviceState.NoConnect)
                FormStateOnNoConnect();
            else if (state == DeviceState.Handshaked)
                FormStateOnHandshaked();
            else if (state == DeviceState.Send)
                FormStateOnSending();
        }
        /// <summary>
        /// 联测ADP 没有连接设备状态下软件窗体显示状态（不可进行任何操作）
        /// </summary>
        void FormStateOnNoConnect()
        {
            // Device events may arrive off the UI thread, so the control updates are sent through
            // Invoke. Both branches set the same controls.
            if (this.InvokeRequired)
                this.Invoke(new MethodInvoker(() =>
                {
                    this.tssEquipmentState.Text = "设备未连接...";
                    tsbDeviceConnect.Enabled = true;
                    tsmiConnect.Enabled = true;
                }));
            else
            {
                this.tssEquipmentState.Text = "设备未连接...";

                tsbDeviceConnect.Enabled = true;
                #region 按钮可用状态
                tsmiConnect.Enabled = true;
                #endregion
            }
        }
        /// <summary>
        /// 联测ADCP 设备已经连接状态下软件窗体显示状态
        /// </summary>
        void FormStateOnHandshaked()
        {
            // Marks the device as connected and enables recording in both the menu and the
            // toolbar.
            if (this.InvokeRequired)
                this.Invoke(new MethodInvoker(() =>
                {
                    this.tssEquipmentState.Text = "设备已连接...";
                    tsmiRecord.Enabled = true;
                    tsbRecord.Enabled = true;
                }));
            else
            {
                this.tssEquipmentState.Text = "设备已连接...";

                #region 按钮可用状态
                tsmiRecord.Enabled = true;
                tsbRecord.Enabled = true;
                #endregion
            }
        }
        /// <summary>
        /// 联测ADCP 测量状态下软件窗体显示状态
        /// </summary>
        void FormStateOnSending()
        {
            // Enables stop-send in both the menu and the toolbar while the profiler is sending.
            if (this.InvokeRequired)
                this.Invoke(new MethodInvoker(() =>
                {
                    this.tssEquipmentState.Text = "设备已连接...";
                    tsmiStopSend.Enabled = true;
                    tsbStopSend.Enabled = true;
                }));
            else
            {
                this.tssEquipmentState.Text = "设备已连接...";

                tsmiStopSend.Enabled = true;//联测时才需要终止发送命令
                tsbStopSend.Enabled = true;
            }
        }
        #endregion

    }
}
