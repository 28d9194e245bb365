using System;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.Xml.Serialization;
using WeifenLuo.WinFormsUI.Docking;
using FCollector.DataStruct;
using FProjectTask;
using DeviceDriver;
using DeviceDriver.GpsDriver;
using FDeviceDriver;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using WareSetter;

namespace IFlow
{
    /// 窗体类

    public partial class MainForm : Form
    {
        /// 单击时调用的方法
        private void tsbDeviceConnect_Click(object sender, EventArgs e)
        {
            if (iflowComSetting == null)
            {
                iflowComSetting = new IFlowDevice();
            }
            // The previous watcher thread is stopped before the dialog opens, so at most one
            // thread polls the profiler's serial link.
            if (monitorPort != null)
            {
                if (monitorPort.IsAlive)
                {
                    monitorPort.Abort();
                }
                monitorPort = null;
            }

            FDeviceConnect.DeviceConnContainer DeviceConnContainer = new FDeviceConnect.DeviceConnContainer(iflowDevice, gnssDevice, mruDevice, sounderDevice, adcpNetDevice, iflowComSetting.DeviceType);
            // Cancelling the dialog returns before any device, handler or button changes; the
            // watcher stopped above starts again for the profiler it was watching.
            if (DeviceConnContainer.ShowDialog() != DialogResult.OK)
            {
                if (connectStatus && IsCommunicationOpen(GetReceiveExComm(iflowDevice)))
                {
                    monitorPort = new Thread(MonitorPort);
                    monitorPort.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                    monitorPort.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                    monitorPort.IsBackground = true;
                    monitorPort.Start();
                }
                return;
            }
            iflowComSetting.DeviceType = DeviceConnContainer.ADCPType;

            if (DeviceConnContainer.ReadGps() != null)
            {
                gnssDevice = (DeviceConnContainer.ReadGps() as QuadatiaGpsEx);
                // Removing the handler before adding it keeps exactly one subscription when the
                // dialog is confirmed again with the same device object.
                gnssDevice.OnData -= new HCollector.FunctionClass.ReceiveEx<DeviceDriver.GpsDriver.ProtocolGpsEx, DeviceDriver.GpsDriver.GpsDataEx>.DataDispatched(GnssDevice_OnData);
                gnssDevice.OnData += new HCollector.FunctionClass.ReceiveEx<DeviceDriver.GpsDriver.ProtocolGpsEx, DeviceDriver.GpsDriver.GpsDataEx>.DataDispatched(GnssDevice_OnData);
                gnssDevice.DataAnalyzer.Msg.Position.GetNewData -= new RealTimeDataEx<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(Position_GetNewData);
                gnssDevice.DataAnalyzer.Msg.Position.GetNewData += new RealTimeDataEx<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(Position_GetNewData);
            }

            if (DeviceConnContainer.ReadCompass() != null)
            {
                mruDevice = (DeviceConnContainer.ReadCompass() as QuadatiaCompass);
                mruDevice.DataAnalyzer.Msg.GetNewData -= new CompassInfo.GetNewDataHandle(Msg_MRUGetNewData);
                mruDevice.DataAnalyzer.Msg.GetNewData += new CompassInfo.GetNewDataHandle(Msg_MRUGetNewData);
                // When a compass is connected, the same command string is queued through both the
                // Gt and Qc senders.
                SetSendCmdGt(IFlowSys.SendCMD, "EZNEARB = 1\r");
                SetSendCmdQc(IFlowSys.SendCMD, "EZNEARB = 1\r");
            }

            // Recording stays disabled and the heading and positioning flags are cleared unless a
            // profiler of type ADCP or Sonic was returned.
            bool resetStatus = true;
            if (DeviceConnContainer.ReadADCP() != null)
            {
                resetStatus = false;
                if (DeviceConnContainer.ADCPType == IFlowMessageType.ADCP)
                {
                    iflowDevice = (DeviceConnContainer.ReadADCP() as QuadatiaIFlow);
                    iflowDevice.DataAnalyzer.Msg.GetNewData -= new ADPInfo.GetNewDataHandle(Msg_ADCPGetNewData);
                    iflowDevice.DataAnalyzer.Msg.GetNewData += new ADPInfo.GetNewDataHandle(Msg_ADCPGetNewData);
                    // OnStateChange is added without a prior removal, so each reconnect of the
                    // same analyzer adds another handler and later state changes run it once per
                    // connect.
                    iflowDevice.DataAnalyzer.OnStateChange += new Action<DeviceState>(DataAnalyzer_OnStateChange);
                    // Re-sends the analyzer's current state so that the state-change handler just
                    // attached fires once for a profiler that is already connected.
                    iflowDevice.DataAnalyzer.State = iflowDevice.DataAnalyzer.State;
                    // The watcher only starts when the profiler's communication channel is open;
                    // connectStatus is the flag that keeps its loop running.
                    if (IsCommunicationOpen(GetReceiveExComm(iflowDevice)))
                    {
                        connectStatus = true;
                        monitorPort = new Thread(MonitorPort);
                        // Copying both cultures makes the message boxes shown from the watcher use
                        // the same language as the UI thread.
                        monitorPort.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                        monitorPort.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                        // A background thread does not keep the process alive after the main form
                        // closes.
                        monitorPort.IsBackground = true;
                        monitorPort.Start();
                    }
                    if (iflowDevice.DataAnalyzer.State == DeviceState.Connected)
                    {
                        tsbRecord.Enabled = true;
                        tsmiRecord.Enabled = true;
                        iFlowAcquireStatue.HeadingStatus = true;
                        NotifyAcquireStatusChange();
                    }
                }
                else if (DeviceConnContainer.ADCPType == IFlowMessageType.IFlow)
                {
                    iflowDevice = (DeviceConnContainer.ReadADCP() as QuadatiaIFlow);
                    iflowDevice.DataAnalyzer.Msg.GetNewData -= new ADPInfo.GetNewDataHandle(Msg_ADCPGetNewData);
                    iflowDevice.DataAnalyzer.Msg.GetNewData += new ADPInfo.GetNewDataHandle(Msg_ADCPGetNewData);
                    iflowDevice.DataAnalyzer.State = iflowDevice.DataAnalyzer.State;
                    // The IFlow profiler starts a new project instead of enabling recording, so
                    // resetStatus is set back and the record buttons end up disabled.
                    projectInfo.newProject.PerformClick();
                    resetStatus = true;
                }
                else if (DeviceConnContainer.ADCPType == IFlowMessageType.Sonic)
                {
                    iflowDevice = (DeviceConnContainer.ReadADCP() as QuadatiaIFlow);
                    iflowDevice.DataAnalyzer.Msg.GetNewData -= new ADPInfo.GetNewDataHandle(Msg_ADCPGetNewData);
                    iflowDevice.DataAnalyzer.Msg.GetNewData += new ADPInfo.GetNewDataHandle(Msg_ADCPGetNewData);
                    iflowDevice.DataAnalyzer.OnStateChange += new Action<DeviceState>(DataAnalyzer_OnStateChange);
                    iflowDevice.DataAnalyzer.State = iflowDevice.DataAnalyzer.State;
                    if (iflowDevice.DataAnalyzer.State == DeviceState.Connected)
                    {
                        tsbRecord.Enabled = true;
                        tsmiRecord.Enabled = true;
                    }
                }
            }
            if (resetStatus)
            {
                tsbRecord.Enabled = false;
                tsmiRecord.Enabled = false;
                iFlowAcquireStatue.HeadingStatus = false;
                iFlowAcquireStatue.GPSStatus = false;
                NotifyAcquireStatusChange();
            }

            if (DeviceConnContainer.ReadSounder() != null)
            {
                sounderDevice = (DeviceConnContainer.ReadSounder() as QuadatiaSounder);
                sounderDevice.OnData -= new HCollector.FunctionClass.ReceiveEx<DeviceDriver.ProtocolSounder, DepthInfo>.DataDispatched(SounderDevice_OnData);
                sounderDevice.OnData += new HCollector.FunctionClass.ReceiveEx<DeviceDriver.ProtocolSounder, DepthInfo>.DataDispatched(SounderDevice_OnData);
            }

            if (DeviceConnContainer.ReadADCPNet() != null)
            {
                adcpNetDevice = (DeviceConnContainer.ReadADCPNet() as QuadatiaIFlow_Server);
                adcpNetDevice.Display -= new QuadatiaIFlow_Server.RecieveDataDisplayHandler(adcpNetDevice_OnData);
                adcpNetDevice.Display += new QuadatiaIFlow_Server.RecieveDataDisplayHandler(adcpNetDevice_OnData);
                adcpNetDevice.SaveRecievedOriginalData -= new Action<byte[]>(adcpNetDevice_OnDataSave);
                adcpNetDevice.SaveRecievedOriginalData += new Action<byte[]>(adcpNetDevice_OnDataSave);
            }
        }

        /// 监测端口状态
#if REPEAT_OF_FULLER_COPY // MonitorPort: the fuller copy in 010 MainForm.DeviceConnect.cs is built
        private void MonitorPort()
        {
            // Polls every 2 seconds until the port disappears, closes, or throws, then releases
            // the profiler once and exits the loop.
            while (connectStatus)
            {
                try
                {
                    // Reading CDHolding throws when the port object is unusable, which sends
                    // control to the catch branch and ends monitoring.
                    bool carrierDetected = IFlowSys.IFowTask.devicePort.CDHolding;
                    // A port name missing from the system list means the USB serial adapter was
                    // unplugged, which is reported separately from a port that is only closed.
                    if (!SerialPort.GetPortNames().Contains(IFlowSys.IFowTask.devicePort.PortName))
                    {
                        // MessageBox.Show blocks this thread until the operator closes the
                        // message, so the release below waits for that.
                        MessageBox.Show(GetNoCommText());
                        connectStatus = false;
                    }
                    else if (!IFlowSys.IFowTask.devicePort.IsOpen)
                    {
                        MessageBox.Show(GetCommBreakText());
                        connectStatus = false;
                    }
                }
                catch
                {
                    MessageBox.Show(GetCommErrText());
                    connectStatus = false;
                }
                if (!connectStatus)
                {
                    // Setting the state to Nomal before releasing lets state-change handlers see
                    // the disconnect while iflowDevice is still set.
                    iflowDevice.DataAnalyzer.State = DeviceState.Nomal;
                    ReleaseProtocolAnalysisThread(iflowDevice.DataAnalyzer);
                    iflowDevice = null;
                    // Both the device and its port are cleared, so the next connection must go
                    // through the dialog again.
                    IFlowSys.IFowTask.devicePort = null;
                    ResetButtonStatus();
                }
                Thread.Sleep(2000);
            }
        }
#endif

        //iflow串口断开后，复位窗口按钮
        void ResetButtonStatus()
        {
            // Button state is only changed on the UI thread; when already on the UI thread this
            // method does nothing.
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(UpdateMenuEnableState));
            }
        }

    }
}
