using FCollector;
using FCollector.DataStruct;
using FDeviceConnect;
using FDeviceDriver;
using FProjectTask;
using FReport;
using FSurvey;
using FSurveyLib;
using HCollector;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using Logger;
using MapImport;
using PlanLine;
using SingleSurvey;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;
using System.Security.Policy;
using System.Threading;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using QUADATIA.CommunicationLibrary;
using static HCollector.FunctionClass.ReceiveEx<FDeviceDriver.ProtocolIFlow, FCollector.DataStruct.ADPInfo>;

namespace IFlow
{
    /// <summary>
    /// ADCP主窗体
    /// </summary>
    public partial class MainForm : Form
    {
        #region 一键功能
        /// <summary>
        /// NoInlining keeps MethodBase.GetCurrentMethod in the catch block reporting this method
        /// rather than a caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsbQuickConnect_Click(object sender, EventArgs e)
        {
            try
            {
                if(iflowDevice != null && iflowDevice.Comm.IsOpen && iflowComSetting.DeviceType == IFlowMessageType.Adcp)
                {
                    if (IFlowSys.Frequency == IFlowFrequency.F600KHz || IFlowSys.Frequency == IFlowFrequency.F1500KHz)
                    {
                        if (Convert.ToDouble(IFlowSys.DSPSoftVersion, System.Globalization.CultureInfo.InvariantCulture) >= 5.2)
                        {
                            // A quick project starts only when the device is already profiling or
                            // running a planned measurement. Otherwise the normal new-project
                            // dialog opens.
                            if (iflowDevice.DataAnalyzer.State == DeviceState.Sending || iflowDevice.DataAnalyzer.State == DeviceState.Sending)
                            {
                                // The new CRC and the processing flag are set only for 1500 kHz
                                // units with DSP version 5.31 or later. Process is 1 only in
                                // developer mode.
                                if (IFlowSys.Frequency == IFlowFrequency.F1500KHz && Convert.ToDouble(IFlowSys.DSPSoftVersion, System.Globalization.CultureInfo.InvariantCulture) >= 5.31)
                                {
                                    IFlowSys.IFowTask.extra.Newcrc = 1;
                                    if (iFlowWareSetting.DeveloperMode)
                                    {
                                        IFlowSys.IFowTask.extra.Process = 1;
                                    }
                                    else
                                    {
                                        IFlowSys.IFowTask.extra.Process = 0;
                                    }
                                }
                                projectInfo.tsbQuickProject.PerformClick();
                                // Recording starts automatically only if the quick project set
                                // QuickProjectFlag to 1.
                                if (IFlowSys.QuickProjectFlag == 1) tsbRecord.PerformClick();
                            }
                            else
                            {
                                projectInfo.newProject.PerformClick();
                            }
                        }
                        else
                        {
                            projectInfo.newProject.PerformClick();
                        }
                    }
                    else
                    {
                        projectInfo.newProject.PerformClick();
                    }
                }
                else
                {
                    #region
                    ConnectLoadingWorker loadingWorker = new ConnectLoadingWorker();
                    iFlowSendCMD iFlowSendCMD = new iFlowSendCMD();
                    string[] comStrs = FDeviceManager.GetComsWithoutBthModem().ToArray();
                    // When no ports are found, the method returns before the loading thread is
                    // created, so no loading form is left open.
                    if (comStrs == null || comStrs.Length == 0)
                    {
                        MessageBox.Show(Strings.CommPortNotFound);
                        return;
                    }

                    #region 正式版（启动动画代码）
                    loadingWorker.connectLoading = null;
                    {
                        loadingWorker.loadingReady = new AutoResetEvent(false);

                        Thread loadingThread = new Thread(loadingWorker.RunConnectLoading);
                        // The loading form runs on its own STA thread, which Windows Forms
                        // requires. It copies both cultures so its text matches the main window's
                        // language.
                        loadingThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                        loadingThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                        loadingThread.SetApartmentState(ApartmentState.STA);
                        // As a background thread, it cannot keep the process alive if the main
                        // window closes while the loading form is still up.
                        loadingThread.IsBackground = true;
                        loadingThread.Start();
                        // Waits at most one second for the loading form to signal that it is
                        // ready. The port search goes on either way, so the form may still be null
                        // when the closing code runs further down.
                        loadingWorker.loadingReady.WaitOne(1000);
                    }
                    #endregion

                    if (iflowComSetting == null)
                        iflowComSetting = new IFlowDevice();

                    iflowComSetting.DeviceType = IFlowMessageType.Adcp;
                    bool isOpen = false; // 检查串口是否找到一个可用的设备
                    // The port from the previous setting is tried first. It is kept only if the
                    // device has reached Profiling; otherwise it is closed before the full port
                    // scan.
                    if (comStrs.Contains(iflowComSetting.PortName))
                    {
                        CheckADCPDialogue();
                        if(iflowDevice.DataAnalyzer.State == DeviceState.Sending)
                        {
                            isOpen = true;
                        }
                        else
                        {
                            CloseComm(iFlowSendCMD);
                        }
                    }
                    if (!isOpen)
                    {
                        foreach (var comStr in comStrs)
                        {
                            // Each port gets a new setting object at 115200 baud, so no values
                            // from the previous attempt carry over.
                            iflowComSetting = new IFlowDevice();
                            iflowComSetting.PortName = comStr;
                            iflowComSetting.BaudRate = 115200;
                            CheckADCPDialogue();
                            if (iflowDevice.DataAnalyzer.State == DeviceState.Sending)
                            {
                                isOpen = true;
                                break;
                            }
                            else
                            {
                                // Every failed port is closed and its state handler removed before
                                // the next one is tried. This way only the port that ends up in
                                // Profiling keeps a live device.
                                CloseComm(iFlowSendCMD);
                            }
                        }
                    }
                    try
                    {
                        if (loadingWorker.connectLoading != null && !loadingWorker.connectLoading.IsDisposed)
                        {
                            // The loading form belongs to the loading thread, so from here it is
                            // closed through Invoke. Errors during closing are ignored so they
                            // cannot stop the connect flow.
                            if (loadingWorker.connectLoading.InvokeRequired)
                            {
                                loadingWorker.connectLoading.Invoke(new Action(loadingWorker.CloseLoadingForm));
                            }
                            else
                            {
                                loadingWorker.connectLoading.Close();
                            }
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        // The ready event is released whether or not the form could be closed.
                        loadingWorker.loadingReady.Dispose();
                    }

                    if (isOpen)
                    {
                        if (IFlowSys.Frequency == IFlowFrequency.F1500KHz && Convert.ToDouble(IFlowSys.DSPSoftVersion, System.Globalization.CultureInfo.InvariantCulture) >= 5.31)
                        {
                            IFlowSys.IFowTask.extra.Newcrc = 1;
                            if (iFlowWareSetting.DeveloperMode)
                            {
                                IFlowSys.IFowTask.extra.Process = 1;
                            }
                            else
                            {
                                IFlowSys.IFowTask.extra.Process = 0;
                            }
                        }
                        // GetNewDataHandle is the delegate type of the GetNewData event, which the next line subscribes.
                        //iflowDevice.DataAnalyzer.Msg.GetNewDataHandle += new ADPInfo.GetNewDataHandle(this.Msg_ADCPGetNewData);
                        iflowDevice.DataAnalyzer.Msg.GetNewData += new ADPInfo.GetNewDataHandle(this.Msg_ADCPGetNewData);
                        iflowDevice.DataAnalyzer.OnStateChange +=  new Action<DeviceState>(DataAnalyzer_OnStateChange);
                        iflowDevice.DataAnalyzer.State = iflowDevice.DataAnalyzer.State;
                        IFlowSys.IFowTask.iFlowDevice = iflowComSetting;

                        String path = Path.Combine(Application.StartupPath, Strings.Calibration);
                        IFlowSys.IFowTask.FTPExtracrcPath = path;
                        iFlowAcquireStatue.HeadingStatus = true;
                        SetEnableStartRecord();
                        IFlowSys.DeviceState = (int)DeviceState.Sending;
                        tsbRecord.Enabled = tsmiRecord.Enabled = true;
                        // Only 600 kHz and 1500 kHz units with DSP version 5.2 or later get the
                        // quick project. Every other unit falls back to the new-project dialog.
                        if (IFlowSys.Frequency == IFlowFrequency.F600KHz || IFlowSys.Frequency == IFlowFrequency.F1500KHz)
                        {
                            if (Convert.ToDouble(IFlowSys.DSPSoftVersion, System.Globalization.CultureInfo.InvariantCulture) >= 5.2)
                            {
                                projectInfo.tsbQuickProject.PerformClick();
                                if (IFlowSys.QuickProjectFlag == 1) tsbRecord.PerformClick();
                            }
                            else
                            {
                                projectInfo.newProject.PerformClick();
                            }
                        }
                        else
                        {
                            projectInfo.newProject.PerformClick();
                        }
                    }
                    else
                    {
                        DialogResult result = MessageBox.Show(string.Concat(new string[] {
                                        Strings.ConnectADCPError, Environment.NewLine,
                                        Strings.SearchCommPortAgain, Environment.NewLine,
                                        Strings.ClickToEnterCommSetting, Environment.NewLine,
                                        Strings.ExitConnectADCP
                                    }), Strings.MessageBoxCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                        // Yes runs the whole search again, loading screen included. No opens the
                        // manual connection settings. Cancel closes the message and does nothing
                        // more.
                        if (result == DialogResult.Yes)
                        {
                            tsbQuickConnect_Click(sender, e);
                        }
                        else if (result == DialogResult.No)
                        {
                            tsbDeviceConnect_Click(sender, e);
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                string nameSpaceStr = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                string fullClassName = MethodBase.GetCurrentMethod().DeclaringType.FullName;
                string methodName = MethodBase.GetCurrentMethod().Name;
                // The event name is passed along with the exception to whatever error reporter
                // IFlowSys holds, if one is set.
                string eventName = $@"{nameSpaceStr}.{fullClassName}.{methodName}";
                IFlowSys.SendCurRunnningErrInfo?.Invoke(eventName, ex);
                MessageBox.Show(Strings.ConnectADCPError);
            }
        }

#if REPEAT_OF_FULLER_COPY // CheckADCPDialogue, CloseComm: the fuller copy in 045 MainForm.QuickConnect.cs is built
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckADCPDialogue()
        {
            // The new device is stored both in the field and in IFlowSys.Device, so the rest of
            // the program sees the same instance.
            IFlowSys.Device = iflowDevice = new QuadatiaIFlow(iflowComSetting);
            if (iflowDevice.Comm.IsOpen)
            {
                iflowDevice.DataAnalyzer.OnStateChange += new Action<DeviceState>(DataAnalyzer_OnStateChange);
                // The state is set to Profiling only when the connection opened. The port scan
                // uses that state as its test of success.
                iflowDevice.DataAnalyzer.DeviceState = DeviceState.Profiling;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseComm(iFlowSendCMD sendCMD)
        {
            iflowDevice.DataAnalyzer.DeviceState = DeviceState.Closed;
            iflowDevice.DataAnalyzer.Stop();
            iflowDevice.DataAnalyzer.OnStateChange -= new Action<DeviceState>(DataAnalyzer_OnStateChange);
            iflowDevice.StopSend();
            iflowDevice.Disconnect();
            iflowDevice = null;
            // Pauses half a second after each disconnect, before the next port is opened or the
            // method moves on.
            Thread.Sleep(500);
        }
#endif
        #endregion

        #region 设备事件处理
        #region 2端声呐

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SounderDevice_OnData(SounderInfo m, byte[] commData)
        {
            try
            {
                // Clears both lists together at 2,500,000 entries so that depthList[i] and
                // quality[i] stay paired. GetSounderDepthEffectValue depends on that pairing.
                if(depthList.Count >= 2500000)//设置2500000限额
                {
                    depthList.Clear();
                    quality.Clear();
                }
                // Other sounder types add every depth in the message. Daldatra adds one depth per
                // message: the first when DaldaTraDepthType is 0, otherwise the second.
                if (IFlowSys.IFowTask.SounderType != SounderMessageType.Daldatra)
                {
                    depthList.AddRange(m.Depth);
                    quality.AddRange(m.Quality);
                }
                else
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
                        else
                        {
                            if (m.Depth.Length >= 2 || m.Quality.Length >= 2)
                            {
                                depthList.Add(m.Depth[1]);
                                quality.Add(m.Quality[1]);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 获得数字期望
        /// </summary>
        /// <returns></returns>
#if REPEAT_OF_FULLER_COPY // GetSounderDepthEffectValue: the fuller copy in 045 MainForm.QuickConnect.cs is built
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double[] GetSounderDepthEffectValue()
        {
            List<double> depthValues = new List<double>();
            // Always returns exactly ten values. If the two lists differ in length or are empty,
            // all ten are zero. With ten or fewer entries, the entries are padded with zeros, so 7
            // depths give those 7 plus three zeros.
            if (depthList.Count == quality.Count && depthList.Count > 0)
            {
                if (depthList.Count > 10)
                {
                    // With more than ten entries, depths whose quality is 1 are taken first, in
                    // arrival order. For example, 12 depths with 3 of quality 1 give those 3, and
                    // the second loop then tops up with the first 7 entries. Those 7 can include
                    // the same 3 again.
                    for (int i = 0; i < depthList.Count; i++)//先获取前十个海图机质量性水深值
                    {
                        if (quality[i] == 1)
                        {
                            depthValues.Add(depthList[i]);
                        }
                        if (depthValues.Count == 10) break;
                    }
                    if (depthValues.Count < 10)
                    {
                        for (int j = 0; j < depthList.Count; j++)
                        {
                            depthValues.Add(depthList[j]);
                            if (depthValues.Count == 10) break;
                        }
                    }
                }
                else
                {
                    depthValues.AddRange(depthList);
                    int missingCount = 10 - depthList.Count;
                    for (int k = 0; k < missingCount; k++)
                    {
                        depthValues.Add(0);
                    }
                }
            }
            else
            {
                for (int i = 0; i < 10; i++)
                {
                    depthValues.Add(0);
                }
            }
            // Each call uses up the collected soundings. Both lists are emptied whatever branch
            // ran, so the next reference set is built only from depths that arrive after this
            // call.
            depthList.Clear();
            quality.Clear();
            return depthValues.ToArray();
        }
#endif
        #endregion

        #region ADCP端网络版返回数据

        /// <summary>
        /// 获取ADCP端网络版返回数据事件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void adcpNetDevice_OnData(byte[] buffer)
        {
            // Raw data is shown and saved only while the raw-data window exists and is not
            // disposed. Buffers that arrive at any other time are dropped without being written.
            if (originalData != null)
            {
                if (!originalData.IsDisposed)
                {
                    #region 绑定数据
                    originalData.SetOriginalData(buffer);
                    #endregion

                    SaveFile(buffer);
                }
            }
        }
        #endregion
        #endregion
    }
}
