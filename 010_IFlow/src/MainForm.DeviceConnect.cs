using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO.Ports;
using QUADATIA.CommunicationLibrary;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using QUADATIACore;
using FProjectTask;
using ParamManager;
using FCollector.DataStruct;
using FDeviceDriver;


namespace IFlow
{
    /// <summary>
    /// 系统主窗体
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// A device counts as connected when its analyzer reports a handshake, continuous or
        /// recording state, or when the read-back port is open and the state is anything other than
        /// Discharge.
        /// </summary>
        private bool IsADCPDeviceConnected()
        {
            if (iflowDevice == null )
            {
                return false;
            }

            DeviceState currentState;

            if (iflowDevice.DataAnalyzer == null)
            {
                return false;
            }

            currentState = iflowDevice.DataAnalyzer.State;
            if (currentState == DeviceState.Handshaked || currentState == DeviceState.Sending || currentState == DeviceState.Sending)
            {
                return true;
            }

            // Only reached for states outside handshake, continuous and recording, so an open
            // read-back port is also required here.
            if (iflowDevice.Comm == null || !iflowDevice.Comm.IsOpen)
            {
                return false;
            }

            return currentState != DeviceState.Discharge;
        }

        private void TryReopenNewProjectAfterDeviceConnect()
        {
            if (!reopenNewProjectAfterDeviceConnect)
            {
                return;
            }

            if (!IsADCPDeviceConnected())
            {
                return;
            }

            // The pending flag is cleared before the project checks, so the reopen is tried at
            // most once per connect, even when the new-project button turns out to be unavailable.
            reopenNewProjectAfterDeviceConnect = false;

            if (projectInfo == null || projectInfo.newProject == null || !projectInfo.newProject.Enabled)
            {
                return;
            }

            // BeginInvoke queues the reopen on the UI thread, so it runs only after the current
            // handler has returned.
            BeginInvoke(new Action(EnableNewProject));
        }

        /// <summary>
        /// 设备连接按钮
        /// <param name="sender">触发事件的对象</param>
        /// <param name="e">触发事件的对象的数据</param>
        /// </summary>
#if REPEAT_OF_FULLER_COPY // tsbDeviceConnect_Click: the fuller copy in 045 MainForm.DeviceConnect.cs is built
        private void tsbDeviceConnect_Click(object sender, EventArgs e)
        {
            if (iflowComSetting == null)
            {
                iflowComSetting = new IFlowDevice();
            }

            FDeviceConnect.DeviceConnContainer cct = new FDeviceConnect.DeviceConnContainer(iflowDevice, gnssDevice, mruDevice, sounderDevice, adcpNetDevice, iflowComSetting.DeviceType);
            if (cct.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            iflowComSetting.DeviceType = cct.ADCPType;

            if (cct.Gps != null)
            {
                gnssDevice = (DeviceDriver.GpsDriver.QuadatiaGpsEx)cct.Gps;
                // Each handler is removed before it is added so that repeated connects never
                // subscribe it twice and data is not handled twice.
                gnssDevice.OnData -= new ReceiveEx<DeviceDriver.GpsDriver.ProtocolGpsEx, DeviceDriver.GpsDriver.GpsDataEx>.DataDispatched(GnssDevice_OnData);
                gnssDevice.OnData += new ReceiveEx<DeviceDriver.GpsDriver.ProtocolGpsEx, DeviceDriver.GpsDriver.GpsDataEx>.DataDispatched(GnssDevice_OnData);
                gnssDevice.DataAnalyzer.Msg.Position.GetNewData -= Position_GetNewData;
                gnssDevice.DataAnalyzer.Msg.Position.GetNewData += Position_GetNewData;
            }

            if (cct.Compass != null)
            {
                mruDevice = (DeviceDriver.QuadatiaCompass)cct.Compass;
                mruDevice.DataAnalyzer.Msg.GetNewData -= Msg_MRUGetNewData;
                mruDevice.DataAnalyzer.Msg.GetNewData += Msg_MRUGetNewData;
            }

            bool eventFlag = true;
            if (cct.Gadget != null)
            {
                eventFlag = false;
                if (cct.ADCPType == IFlowMessageType.ADCP)
                {
                    iflowDevice = (QuadatiaIFlow)cct.Gadget;
                    iflowDevice.DataAnalyzer.Msg.GetNewData -= Msg_ADCPGetNewData;
                    iflowDevice.DataAnalyzer.Msg.GetNewData += Msg_ADCPGetNewData;
                    // Unlike the handshake handler, this subscription has no matching removal, so
                    // each reconnect of an ADCP device adds another call.
                    iflowDevice.DataAnalyzer.OnStateChange += new Action<DeviceState>(DataAnalyzer_OnStateChange);
                    iflowDevice.DataAnalyzer.OnStateChange -= new Action<DeviceState>(HandleHandshakedState);
                    iflowDevice.DataAnalyzer.OnStateChange += new Action<DeviceState>(HandleHandshakedState);
                    // Re-applying the current state raises the state-change handlers just
                    // subscribed, so the UI reflects a device that was already handshaken before
                    // the dialog closed.
                    iflowDevice.DataAnalyzer.State = iflowDevice.DataAnalyzer.State;
                }
                else if (cct.ADCPType == IFlowMessageType.ADCP_Ex)
                {
                    iflowDevice = (QuadatiaIFlow)cct.Gadget;
                    iflowDevice.DataAnalyzer.Msg.GetNewData -= Msg_ADCPGetNewData;
                    iflowDevice.DataAnalyzer.Msg.GetNewData += Msg_ADCPGetNewData;
                    iflowDevice.DataAnalyzer.State = iflowDevice.DataAnalyzer.State;
                    // With a reopen pending, the new project is reopened only once the device is
                    // connected; otherwise the new-project action is started directly.
                    if (reopenNewProjectAfterDeviceConnect)
                    {
                        TryReopenNewProjectAfterDeviceConnect();
                    }
                    else
                    {
                        projectInfo.newProject.PerformClick();
                    }
                    // For this device type the record buttons and status flags are reset below, as
                    // they are when no profiler was chosen.
                    eventFlag = true;
                }
                else if (cct.ADCPType == IFlowMessageType.Ocean)
                {
                    iflowDevice = (QuadatiaIFlow)cct.Gadget;
                    iflowDevice.DataAnalyzer.Msg.GetNewData -= Msg_ADCPGetNewData;
                    iflowDevice.DataAnalyzer.Msg.GetNewData += Msg_ADCPGetNewData;
                    iflowDevice.DataAnalyzer.OnStateChange += new Action<DeviceState>(DataAnalyzer_OnStateChange);
                    iflowDevice.DataAnalyzer.State = iflowDevice.DataAnalyzer.State;
                    // Recording is enabled here only if the handshake has already succeeded.
                    if (iflowDevice.DataAnalyzer.State == DeviceState.HandshakeRight)
                    {
                        tsbRecord.Enabled = true;
                        tsmiRecord.Enabled = true;
                    }
                }
            }

            // True when no profiler was chosen or the ADCP_Ex type was used; recording stays
            // disabled and the heading and GPS indicators are cleared.
            if (eventFlag)
            {
                tsbRecord.Enabled = false;
                tsmiRecord.Enabled = false;
                iFlowAcquireStatue.HeadingStatus = false;
                iFlowAcquireStatue.GPSStatus = false;
                iFlowAcquireStatue.Refresh();
            }

            if (cct.Sounder != null)
            {
                sounderDevice = (DeviceDriver.QuadatiaSounder)cct.Sounder;
                sounderDevice.OnData -= new ReceiveEx<DeviceDriver.ProtocolSounder, DepthInfo>.DataDispatched(SounderDevice_OnData);
                sounderDevice.OnData += new ReceiveEx<DeviceDriver.ProtocolSounder, DepthInfo>.DataDispatched(SounderDevice_OnData);
            }

            if (cct.ADCP_Net != null)
            {
                adcpNetDevice = (QuadatiaIFlow_Server)cct.ADCP_Net;
                adcpNetDevice.Display -= new QuadatiaIFlow_Server.RecieveDataDisplayHandler(adcpNetDevice_OnData);
                adcpNetDevice.Display += new QuadatiaIFlow_Server.RecieveDataDisplayHandler(adcpNetDevice_OnData);
                adcpNetDevice.SaveRecievedOriginalData -= new Action<byte[]>(adcpNetDevice_OnDataSave);
                adcpNetDevice.SaveRecievedOriginalData += new Action<byte[]>(adcpNetDevice_OnDataSave);
            }

            // Also covers the case where the profiler was already connected before this dialog.
            TryReopenNewProjectAfterDeviceConnect();
            // Without a profiler the reopen can never be triggered, so the pending request is
            // dropped.
            if (reopenNewProjectAfterDeviceConnect && cct.Gadget == null)
            {
                reopenNewProjectAfterDeviceConnect = false;
            }
        }
#endif

        /// <summary>
        /// Runs as a polling loop every 2 seconds until the port is found missing, closed or
        /// failing, then drops the device once and exits.
        /// </summary>
        private void MonitorPort()
        {            
            while (connectStatus)
            {
                try
                {
                    // 检查端口是否存在连接
                    Trace.WriteLine(FCollector.DataStruct.IFlowSys.IFowTask.devicePort);

                    // A port name no longer listed by the system means the device was unplugged.
                    if (!SerialPort.GetPortNames().Contains(FCollector.DataStruct.IFlowSys.IFowTask.devicePort.PortName))
                    {
                        SetStatusText("端口连接断开");
                        connectStatus = false;
                    }
                    else
                    {
                        //该端口是否被其他程序占用
                        if (!FCollector.DataStruct.IFlowSys.IFowTask.devicePort.IsOpen)
                        {
                            SetStatusText("端口被其它程序占用");
                            connectStatus = false;
                        }
                    }
                }
                catch
                {
                    SetStatusText("端口被其它程序占用");
                    connectStatus = false;
                }
                if (!connectStatus)
                {
                    // Order matters: the state is set to Discharge and the analyzer reset before
                    // the references are cleared, since iflowDevice is null afterwards.
                    iflowDevice.DataAnalyzer.State = DeviceState.Discharge;
                    iflowDevice.DataAnalyzer.BufferClear();
                    FCollector.DataStruct.IFlowSys.IFowTask.devicePort = null;
                    iflowDevice = null;
                    ResetButtonStatus();
                }
                // 给线程一个时间结束的机会
                Thread.Sleep(2000);
            }
        }

        private void SetStatusText(string text)
        {
            if (this.IsHandleCreated)
            {
                BeginInvoke(new Action(() => Status.StatusText.Text = text));
            }
        }

#if REPEAT_OF_FULLER_COPY // ResetButtonStatus: the fuller copy in 045 MainForm.DeviceConnect.cs is built
        private void ResetButtonStatus()
        {
            // The UI update is skipped when the form has no handle yet or anymore, because
            // BeginInvoke needs one; otherwise it is marshalled from the monitor thread to the UI
            // thread.
            if (this.IsHandleCreated)//线程来自不同的线程
            {
                BeginInvoke(new Action(UpdateToolStripState));
            }
        }
#endif
    }
}
