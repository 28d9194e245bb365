using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FCollector.DataStruct;
using FDeviceConnect;
using FDeviceDriver;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using QUADATIA.CommunicationLibrary;

namespace IFlow
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 快速连接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
#if REPEAT_OF_FULLER_COPY // tsbQuickConnect_Click: the fuller copy in 010 MainForm.QuickConnectAndDeviceData.cs is built
        void tsbQuickConnect_Click(object sender, EventArgs e)
        {
            // Any monitor thread from an earlier connection is stopped first, so it is not
            // watching the port that is about to be reopened.
            if (monitorPort != null)
            {
                if (monitorPort.IsAlive)
                {
                    monitorPort.Abort();
                }
                monitorPort = null;
            }
            // Already connected with no device type set: no port scan is done, only the project is
            // opened.
            if (iflowDevice != null && IsCommunicationOpen(iflowDevice.CommSys) &&
                iflowComSetting.DeviceType == IFlowMessageType.None)
            {
                if (IFlowSys.Frequency == "" && Convert.ToDouble(IFlowSys.DSPSoftVersion, System.Globalization.CultureInfo.InvariantCulture) >= 5.2)
                {
                    projectInfo.tsbQuickProject.PerformClick();
                    if (IFlowSys.QuickProjectFlag == 1)
                    {
                        tsbRecord.PerformClick();
                    }
                    return;
                }
                projectInfo.newProject.PerformClick();
                return;
            }

            iFlowSendCMD sendCMD = new iFlowSendCMD();
            //自动连接串口 
            string[] coms = FDeviceManager.GetComsWithoutBthModem().ToArray();
            if (coms == null || coms.Length == 0)
            {
                MessageBox.Show((string)GetNoPortText());
                return;
            }

            ConnectLoading connectLoading = new ConnectLoading();
            // The loading dialog runs on its own thread so its ShowDialog does not block the port
            // scan on this thread. The cultures are copied so its text matches the main form's
            // language.
            Thread loadingThread = new Thread(() => connectLoading.ShowDialog());
            loadingThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            loadingThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            loadingThread.IsBackground = true;
            loadingThread.Start();

            // The saved device is cloned so a failed attempt does not change the stored task
            // settings.
            iflowComSetting = (IFlowDevice)CloneIFlowDevice(IFlowSys.IFowTask.iFlowDevice);
            iflowComSetting.DeviceType = IFlowMessageType.None;
            bool connect = false;
            // The saved port is tried first, but only if it is still present.
            if (coms.Contains(iflowComSetting.PortName))
            {
                CheckADCPDialogue();
                if (((ReceiveEx<ProtocolIFlow, ADPInfo>)iflowDevice).DataAnalyzer.State == DeviceState.Readay)
                {
                    connect = true;
                }
                else
                {
                    CloseComm(sendCMD);
                }
            }
            if (!connect)
            {
                for (int i = 0; i < coms.Length; i++)
                {
                    string selctCom = coms[i];
                    // Every other port gets fresh settings at 115200 baud. The saved port is tried
                    // again here as well.
                    iflowComSetting = new IFlowDevice();
                    iflowComSetting.PortName = selctCom;
                    iflowComSetting.BaudRate = 115200;
                    CheckADCPDialogue();
                    if (((ReceiveEx<ProtocolIFlow, ADPInfo>)iflowDevice).DataAnalyzer.State == DeviceState.Readay)
                    {
                        connect = true;
                        break;
                    }
                    CloseComm(sendCMD);
                }
            }

            this.Invoke(new EventHandler(delegate
            {
                connectLoading.Close();
            }));

            if (!connect)
            {
                // Yes reruns this whole routine, No opens the manual connect dialog, and Cancel
                // gives up.
                DialogResult dr = MessageBox.Show((string)GetConnectTips1Text() + "\n" + (string)GetConnectTips2Text() + "\n" + (string)GetConnectTips3Text() + "\n" + (string)GetConnectTips4Text(), (string)GetConnectTips5Text(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (dr == DialogResult.Yes)
                {
                    tsbQuickConnect_Click(sender, e);
                }
                else if (dr == DialogResult.No)
                {
                    tsbDeviceConnect_Click(sender, e);
                }
                return;
            }

            if (IsCommunicationOpen(iflowDevice.CommSys))
            {
                SerialPort serialpprt = ((SystemSerialPort)iflowDevice.CommSys)._innerComm;
                IFlowSys.IFowTask.devicePort = serialpprt;
                connectStatus = true;
                monitorPort = new Thread(MonitorPort);
                monitorPort.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                monitorPort.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                monitorPort.IsBackground = true;
                monitorPort.Start();
            }
            ((Protocol<ADPInfo>)((ReceiveEx<ProtocolIFlow, ADPInfo>)iflowDevice).DataAnalyzer).Msg.GetNewData -= new ADPInfo.GetNewDataHandle(Msg_ADCPGetNewData);
            ((Protocol<ADPInfo>)((ReceiveEx<ProtocolIFlow, ADPInfo>)iflowDevice).DataAnalyzer).Msg.GetNewData += new ADPInfo.GetNewDataHandle(Msg_ADCPGetNewData);
            ((ReceiveEx<ProtocolIFlow, ADPInfo>)iflowDevice).DataAnalyzer.OnStateChange += DataAnalyzer_OnStateChange;
            SetProtocolState(((ReceiveEx<ProtocolIFlow, ADPInfo>)iflowDevice).DataAnalyzer, ((ReceiveEx<ProtocolIFlow, ADPInfo>)iflowDevice).DataAnalyzer.State);
            //本地保存连接设备
            IFlowSys.IFowTask.iFlowDevice = iflowComSetting;
            string paramPath = Application.StartupPath + "";
            SaveDeviceParam2(IFlowSys.IFowTask, paramPath);
            iFlowAcquireStatue.HeadingStatus = true;
            NotifyAcquireStatusChange();
            IFlowSys.DeviceState = 5;
            tsbRecord.Enabled = true;
            tsmiRecord.Enabled = true;
            if (Convert.ToDouble(IFlowSys.DSPSoftVersion, System.Globalization.CultureInfo.InvariantCulture) >= 5.2)
            {
                projectInfo.tsbQuickProject.PerformClick();
                if (IFlowSys.QuickProjectFlag == 1)
                {
                    tsbRecord.PerformClick();
                }
            }
            else
            {
                projectInfo.newProject.PerformClick();
            }
        }
#endif

        private void CheckADCPDialogue()
        {
            // Opens the port with the current settings, starts the handshake, and waits 1200 ms so
            // the caller's CurrentState check sees the device's answer. If the port did not open,
            // the closed device is still left in iflowDevice.
            iflowDevice = (QuadatiaIFlow)OpenQuadatiaIFlowAuto(iflowComSetting);
            IFlowSys.Device = iflowDevice;
            if (!IsCommunicationOpen(iflowDevice.Comm))
            {
                return;
            }
            iflowDevice.DataAnalyzer.OnStateChange += DataAnalyzer_OnStateChange;
            HandshakeProtocol(iflowDevice.DataAnalyzer, iflowDevice.Comm);
            Thread.Sleep(1200);
        }
        /// <summary>
        /// 关闭设备上的通讯
        /// </summary>
        /// <param name="sendCMD"></param>
        void CloseComm(iFlowSendCMD sendCMD)
        {
            // Clears the state and stops the analysis thread before the port is closed and
            // disposed. The 500 ms pause gives the port time to free up before the next one is
            // opened.
            SetProtocolState(iflowDevice.DataAnalyzer, DeviceState.NoConnect);
            ReleaseProtocolAnalysisThread(iflowDevice.DataAnalyzer);
            iflowDevice.DataAnalyzer.OnStateChange -= DataAnalyzer_OnStateChange;
            iflowDevice.Close();//关闭通信端口
            iflowDevice.Dispose();
            iflowDevice = null;
            System.Threading.Thread.Sleep(500);
        }

        #region 测深仪数据获取
#if REPEAT_OF_FULLER_COPY // SounderDevice_OnData: the fuller copy in 010 MainForm.QuickConnectAndDeviceData.cs is built
        void SounderDevice_OnData(SounderInfo m, byte[] commData)
        {
            // Errors are swallowed so the sounder callback never throws back into the driver.
            try
            {
                // Past 2,500,000 readings both lists are cleared together, so their indexes stay
                // paired.
                if (depthList.Count >= 5000 * 500)
                {
                    depthList.Clear();
                    quality.Clear();
                }
                // HaiDa readings are used only when a message has at least two entries.
                // HaiDaDepthType 0 takes the first entry, and any other value takes the second.
                if (IFlowSys.IFowTask.SounderType == SounderMessageType.HaiDaSounder)
                {
                    if (m.Depth.Length >= 2 || m.Quality.Length >= 2)
                    {
                        if (IFlowSys.IFowTask.HaiDaDepthType == 0)
                        {
                            if (m.Depth.Length >= 1 || m.Quality.Length >= 1)
                            {
                                depthList.Add(m.Depth[0]);
                                quality.Add(m.Quality[0]);
                            }
                        }
                        else if (m.Depth.Length >= 2 || m.Quality.Length >= 2)
                        {
                            depthList.Add(m.Depth[1]);
                            quality.Add(m.Quality[1]);
                        }
                    }
                }
                else
                {
                    // Other sounders append every depth and quality, one quality per depth.
                    depthList.AddRange(m.Depth);
                    quality.AddRange(m.Quality);
                }
            }
            catch
            { }
        }
#endif
        /// <summary>
        /// 获取10个有效水深值
        /// </summary>
        /// <returns></returns>
        double[] GetSounderDepthEffectValue()
        {
            List<double> result = new List<double>();

            // When the counts differ or there are no readings, ten zeros are returned.
            if (depthList.Count == quality.Count && depthList.Count > 0)
            {
                // With more than ten readings, the first ten with quality 1 are taken in arrival
                // order. If fewer are found, the list is topped up from the start of the readings,
                // whatever their quality. Example: 12 readings with 4 good gives those 4, then
                // readings 0 to 5.
                if (depthList.Count > 10)
                {
                    //1. 选择有效水深
                    for (int i = 0; i < depthList.Count; i++)
                    {
                        if (quality != null && quality.Count > 0 && quality[i] == 1)
                        {
                            result.Add(depthList[i]);
                        }
                        if (result.Count == 10)
                        {
                            break;
                        }
                    }
                    if (result.Count < 10)
                    {
                        for (int k = 0; k < depthList.Count; k++)
                        {
                            result.Add(depthList[k]);
                            if (result.Count == 10)
                            {
                                break;
                            }
                        }
                    }
                    if (result.Count > 10)
                    {
                        result.RemoveRange(0, result.Count - 10);
                    }
                }
                else
                {
                    // With ten readings or fewer, all of them are returned and padded with zeros.
                    // Example: 7 readings plus 3 zeros.
                    result.AddRange(depthList);
                    int padCount = 10 - depthList.Count;
                    for (int i = 0; i < padCount; i++)
                    {
                        result.Add(0);
                    }
                }
            }
            else
            {
                for (int i = 0; i < 10; i++)
                {
                    result.Add(0);
                }
            }
            // Both lists are cleared so each call only sees readings that arrived since the
            // previous call.
            depthList.Clear();
            quality.Clear();
            return result.ToArray();
        }

        #endregion
    }
}
