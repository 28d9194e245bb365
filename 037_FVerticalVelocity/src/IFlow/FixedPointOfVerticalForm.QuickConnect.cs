/*
 * Handles the toolbar actions of the vertical velocity form that open the profile table and
 * quickly connect a device, plus the helpers that open and tear down one COM port connection.
 * Quick connect either reuses an already open device, or shows a loading dialog and scans ports.
 * The scan tries the remembered port first, then each listed port at 115200 baud, through
 * CheckADCPDialogue, and releases each failed attempt with CloseComm. On success it saves the task
 * parameters, enables recording and starts a quick or a new project, depending on the reported
 * frequency and DSP version. The form fields iflowDevice and iflowComSetting are shared state that
 * these methods replace in turn.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FDeviceDriver;

namespace IFlow
{
    public partial class FixedPointOfVerticalForm : Form
    {
        #region Top Tool Event
        private void tsmiProfileTable_Click(object sender, EventArgs e)
        {
            // When modeFlag is nonzero, the click goes to FormtoMenu instead and the profile table
            // is not shown.
            if (modeFlag != 0)
            {
                FormtoMenu(sender);
                return;
            }
            // The table is shown modeless with this form as owner, and Activate brings it to the
            // front if it is already open.
            fVerticalProfileTable.Show(this);
            fVerticalProfileTable.Activate();
        }
        #region 连接设备
        private void tsbQuickConnect_Click(object sender, EventArgs e)
        {
            try
            {
                // A device opened with DeviceType 0 on an open port skips the port scan and goes
                // straight to project creation.
                if (iflowDevice != null && iflowDevice.Comm.IsOpen && iflowComSetting.DeviceType == 0)
                {
                    // The version string is parsed with the invariant culture, so "5.31" reads as
                    // 5.31 on any locale, and a non-numeric version throws into the catch block.
                    // Any other state, any other frequency, or a version below 5.2 gets a new
                    // project instead of a quick one.
                    if ((FCollector.DataStruct.IFlowSys.Frequency == "600kHz"
                         || FCollector.DataStruct.IFlowSys.Frequency == "FREQUENCY_B")
                        &&
                        Convert.ToDouble(FCollector.DataStruct.IFlowSys.DSPSoftVersion, System.Globalization.CultureInfo.InvariantCulture) >= 5.2
                        &&
                        (iflowDevice.DataAnalyzer.State == FDeviceDriver.DeviceState.Connected
                         || iflowDevice.DataAnalyzer.State == FDeviceDriver.DeviceState.Collecting))
                    {
                        // Only FREQUENCY_B at version 5.31 or later sets Newcrc and sets Process
                        // from developer mode. For example, version 5.3 passes the 5.2 check above
                        // but leaves these flags untouched.
                        if (FCollector.DataStruct.IFlowSys.Frequency == "FREQUENCY_B"
                            &&
                            Convert.ToDouble(FCollector.DataStruct.IFlowSys.DSPSoftVersion, System.Globalization.CultureInfo.InvariantCulture) >= 5.31)
                        {
                            FCollector.DataStruct.IFlowSys.IFowTask.extra.Newcrc = 1;
                            if (FCollector.DataStruct.iFlowWareSetting.DeveloperMode)
                            {
                                FCollector.DataStruct.IFlowSys.IFowTask.extra.Process = 1;
                            }
                            else
                            {
                                FCollector.DataStruct.IFlowSys.IFowTask.extra.Process = 0;
                            }
                        }
                        projectInfo.tsbQuickProject.PerformClick();
                        // Recording starts automatically only when the quick project step leaves
                        // QuickProjectFlag at 1.
                        if (FCollector.DataStruct.IFlowSys.QuickProjectFlag == 1)
                        {
                            tsbRecord.PerformClick();
                        }
                    }
                    else
                    {
                        projectInfo.newProject.PerformClick();
                    }
                    return;
                }

                var sendCMD = new FCollector.DataStruct.iFlowSendCMD();
                // Bluetooth modem ports are excluded from the candidates.
                string[] ports = FDeviceDriver.FDeviceManager.GetComsWithoutBthModem().ToArray();
                if (ports == null || ports.Length == 0)
                {
                    MessageBox.Show(ShareResource.LanguageText.NoDeviceFound);
                    return;
                }

                var connectLoading = new FDeviceConnect.ConnectLoading();
                // The loading dialog runs its modal loop on its own background thread, which gets
                // the caller's cultures so its text is localized the same way. Meanwhile the scan
                // below blocks this thread.
                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(() => connectLoading.ShowDialog()));
                thread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
                thread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
                thread.IsBackground = true;
                thread.Start();

                if (iflowComSetting == null)
                {
                    iflowComSetting = new FCollector.DataStruct.IFlowDevice();
                }
                // The type is set to 0 so that the reuse check at the top of this method
                // recognizes this connection on the next click.
                iflowComSetting.DeviceType = 0;
                bool isConnect = false;
                // The previously used port is tried first with its saved settings. If it fails, it
                // is closed and tried again in the loop below with fresh settings.
                if (ports.Contains(iflowComSetting.PortName))
                {
                    CheckADCPDialogue();
                    if (iflowDevice.DataAnalyzer.State == FDeviceDriver.DeviceState.Connected)
                    {
                        isConnect = true;
                    }
                    else
                    {
                        CloseComm(sendCMD);
                    }
                }
                if (!isConnect)
                {
                    foreach (var item in ports)
                    {
                        // Each attempt starts from a new settings object at 115200 baud, so
                        // nothing from the previous port carries over.
                        iflowComSetting = new FCollector.DataStruct.IFlowDevice();
                        iflowComSetting.PortName = item;
                        iflowComSetting.BaudRate = 115200;
                        CheckADCPDialogue();
                        if (iflowDevice.DataAnalyzer.State == FDeviceDriver.DeviceState.Connected)
                        {
                            isConnect = true;
                            break;
                        }
                        // Each failed port is fully closed before the next one is opened, because
                        // CheckADCPDialogue overwrites iflowDevice.
                        CloseComm(sendCMD);
                    }
                }

                // The loading dialog is closed through this form's Invoke once the scan ends,
                // whether or not it found a device.
                this.Invoke(new EventHandler((s, args) => connectLoading.Close()));

                if (isConnect == false)
                {
                    var result = MessageBox.Show(
                        string.Concat(
                            ShareResource.LanguageText.QuickConnectTip1, "SEPARATOR",
                            ShareResource.LanguageText.QuickConnectTip2, "SEPARATOR",
                            ShareResource.LanguageText.QuickConnectTip3, "SEPARATOR",
                            ShareResource.LanguageText.QuickConnectTip4),
                        ShareResource.LanguageText.PromptCaption,
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Warning);
                    // Yes reruns the whole quick connect recursively, No switches to the manual
                    // device connect, and Cancel just returns.
                    if (result == DialogResult.Yes)
                    {
                        tsbQuickConnect_Click(sender, e);
                    }
                    else if (result == DialogResult.No)
                    {
                        tsbDeviceConnect_Click(sender, e);
                    }
                    return;
                }

                // The same Newcrc and Process rule as on the reuse path is applied here to the
                // newly connected device.
                if (FCollector.DataStruct.IFlowSys.Frequency == "FREQUENCY_B"
                    &&
                    Convert.ToDouble(FCollector.DataStruct.IFlowSys.DSPSoftVersion, System.Globalization.CultureInfo.InvariantCulture) >= 5.31)
                {
                    FCollector.DataStruct.IFlowSys.IFowTask.extra.Newcrc = 1;
                    if (FCollector.DataStruct.iFlowWareSetting.DeveloperMode)
                    {
                        FCollector.DataStruct.IFlowSys.IFowTask.extra.Process = 1;
                    }
                    else
                    {
                        FCollector.DataStruct.IFlowSys.IFowTask.extra.Process = 0;
                    }
                }
                iflowDevice.DataAnalyzer.OnStateChange += DataAnalyzer_OnStateChange;
                // After the handler is attached, State is written back with its current value
                // through its setter.
                iflowDevice.DataAnalyzer.State = iflowDevice.DataAnalyzer.State;
                FCollector.DataStruct.IFlowSys.IFowTask.iFlowDevice = iflowComSetting;
                // The task parameters, now holding the connected port settings, are saved to
                // TASK_FILE in the application's startup folder.
                string taskFile = Path.Combine(Application.StartupPath, "TASK_FILE");
                FCollector.DataStruct.IFlowSys.IFowTask.SaveParam(taskFile);
                // The connection is published as the numeric value of DeviceState.Connected, and
                // both record controls are enabled.
                FCollector.DataStruct.IFlowSys.DeviceState = (int)FDeviceDriver.DeviceState.Connected;
                tsbRecord.Enabled = true;
                tsmiRecord.Enabled = true;
                // Unlike the reuse path, only frequency and DSP version decide between a quick
                // project and a new one here, because the scan already required the Connected
                // state.
                if ((FCollector.DataStruct.IFlowSys.Frequency == "600kHz"
                     || FCollector.DataStruct.IFlowSys.Frequency == "FREQUENCY_B")
                    &&
                    Convert.ToDouble(FCollector.DataStruct.IFlowSys.DSPSoftVersion, System.Globalization.CultureInfo.InvariantCulture) >= 5.2)
                {
                    projectInfo.tsbQuickProject.PerformClick();
                    if (FCollector.DataStruct.IFlowSys.QuickProjectFlag == 1)
                    {
                        tsbRecord.PerformClick();
                    }
                }
                else
                {
                    projectInfo.newProject.PerformClick();
                }
            }
            catch (Exception ex)
            {
                var nameSpace = GetType().Namespace; // 命名空间名称
                var className = GetType().FullName; // 类的完整名称
                // Frame 0 of a fresh stack trace is this method, so the reported name ends in
                // tsbQuickConnect_Click.
                var methodName = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name; // 方法名称
                var outInfo = $"{nameSpace}.{className}.{methodName}";
                // The error is forwarded only if a handler is set, and the user always gets the
                // failure message.
                FCollector.DataStruct.IFlowSys.SendCurRunnningErrInfo?.Invoke(outInfo, ex);
                MessageBox.Show(ShareResource.LanguageText.QuickConnectFailed);
            }
        }
        #endregion
        #endregion
        #region 连接设备
        private void CheckADCPDialogue()
        {
            // The device opened for the current iflowComSetting replaces iflowDevice and is
            // published in IFlowSys.Device, even when its port failed to open.
            this.iflowDevice = FDeviceDriver.FDeviceManager.OpenQuadatiaIFlow(this.iflowComSetting);
            FCollector.DataStruct.IFlowSys.Device = iflowDevice;
            // If the port did not open, the handler is not attached and Initialize is not called.
            // The caller then checks the analyzer state and closes the device.
            if (!this.iflowDevice.Comm.IsOpen)
            {
                return;
            }
            this.iflowDevice.DataAnalyzer.OnStateChange += DataAnalyzer_OnStateChange;
            this.iflowDevice.DataAnalyzer.Initialize();
        }

        private void CloseComm(FCollector.DataStruct.iFlowSendCMD sendCMD)
        {
            // The analyzer is set to Idle and its analysis thread is released before the handler
            // is detached and the device is closed and disposed. iflowDevice is left null, so a
            // new device must be opened before it is used again.
            this.iflowDevice.DataAnalyzer.State = FDeviceDriver.DeviceState.Idle;
            this.iflowDevice.DataAnalyzer.ReleaseAnalysisThread();
            this.iflowDevice.DataAnalyzer.OnStateChange -= new Action<FDeviceDriver.DeviceState>(DataAnalyzer_OnStateChange);
            this.iflowDevice.Close();
            this.iflowDevice.Dispose();
            this.iflowDevice = null;
            // The calling thread is blocked for 500 ms, so each failed port adds half a second to
            // the scan.
            System.Threading.Thread.Sleep(500);
        }
        #endregion
        private void CloseProjet()
        {
            // Reuses the menu handler, passing null as both sender and arguments.
            tsmiCloseProjet_Click(null, null);

        }

        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose call, not from the finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
