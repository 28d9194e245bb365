/*
 * Partial WinForms form for advanced device parameters. The shown part handles U-disk storage: it
 * picks the storage mode, queues the matching command strings on iflowSendCMD, and fills
 * SampleNumberBox with the next free file number read from the device's U-disk.
 * EnsureUDiskFileNumberReadyAsync decides whether a query is needed from the control state, the
 * static IFlowSys flags, the DSP firmware version and the device's availability. It then hands off
 * to TryQueryUDiskFilesAsync, which retries the query off the UI thread. ShowFileQueryResult turns
 * the reply into the highest listed number plus one, and SetNudMsMzNumSafe writes that value,
 * clamped, on the UI thread. IFlowSys.IsUDiskOrigin, IsUDiskResult and SaveResultOrigin are static
 * state read and written across these methods.
 */
using FCollector.DataStruct;
using FDeviceDriver;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ConstrainedExecution;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using QUADATIA.Utils;

namespace ParamManager
{
    public partial class ParameterSetSenior : Form
    {
        /// <summary>
        /// Set from IFlowSys.SendCMD in the constructor; every storage command string in these
        /// methods is queued through it.
        /// </summary>
        private FCollector.DataStruct.iFlowSendCMD iflowSendCMD;
        private bool load = false;

        public bool IsValid = true;

        public Action BasicParaCalled;

        public Action<bool> CloseAndDeviceConn;

        /// <summary>
        /// Code here checks for null before use, so every method must work while no device is
        /// attached.
        /// </summary>
        private QuadatiaIFlow adcpDevice;

        private bool udiskHandlersAdded = false;

        private Task<bool> udiskQueryTask = null;

        private DeviceState udiskOriginalState;

        private bool udiskOriginalStateCaptured = false;

        private bool isLoadRunning = false;

        private System.ComponentModel.IContainer components;
        private GroupBox gpWaterPara;
        private Label label9;
        private Label label10;
        private Label label2;
        private Label label1;
        private GroupBox gpSysPara;
        private Label label32;
        private Label label19;
        private Label label31;
        private Label label25;
        private ComboBox cbxBGNoise;
        private Label label33;
        private Label label42;
        private NumericUpDown SampleNumberBox;
        private NumericUpDown WaveAmplitudeBox;
        private NumericUpDown WaterCurrentBox;
        private NumericUpDown ErrorVelocityBox;
        private GroupBox groupBox1;
        private NumericUpDown nudFrameNum;
        private Label label63;
        private DateTimePicker dateTime_Start;
        private DateTimePicker dateTimePicker4;
        private Label label64;
        private Label lblStartTime;
        private DateTimePicker dateTimePicker5;
        private Label label62;
        private ToolTip toolTip1;
        private CheckBox cbktimecommd;
        private Label label3;
        private DateTimePicker dateTimePicker3;
        private ComboBox cboOutput;
        private ComboBox cboSV;
        private CheckBox cbTime;
        private NumericUpDown nudWR;
        private NumericUpDown nudBR;
        private NumericUpDown nudRelThreshold;
        private NumericUpDown nudDepthEstimate;
        private CheckBox checkBox1;
        private ComboBox comboBox1;
        private Button btnBase;
        private Label lblSELimitUnit;
        private Label lblDepthPreUnit;
        private CheckBox cbxZeroCorr;
        private CheckBox cbxBottomNoiseModel;
        private ComboBox cmbSignalType;
        private Label label4;
        private GroupBox gbDataOut;
        private CheckBox cbxBtmEchoIntensity;
        private CheckBox cbxBeamCorrectOut;
        private CheckBox cbxGNSSEnable;
        private CheckBox cbSurface;
        private CheckBox cbVelLeader;
        private CheckBox chkEarthDesampleOut;
        private CheckBox chkWaterDesampleOut;
        private CheckBox ckKP;
        private RadioButton chkENUSpeedOut;
        private RadioButton chkBeamSpeedOut;
        private CheckBox chkBottomOut;
        private CheckBox chkVerticalDesampleOut;
        private CheckBox chkAvailabilityOut;
        private CheckBox chkEchoIntensityOut;
        private CheckBox chkRelevanceOut;
        private CheckBox chkDepthOut;
        private GroupBox gbEnvironment;
        private Label lblSoundVelUnit;
        private NumericUpDown numX;
        private NumericUpDown numY;
        private Label label13;
        private Label label12;
        private Label label7;
        private NumericUpDown nubEA;
        private NumericUpDown nudEB;
        private NumericUpDown nudTemperatureSet;
        private NumericUpDown nudRollSet;
        private NumericUpDown nudPitchSet;
        private NumericUpDown nudHeadingSet;
        private NumericUpDown nudSoundSpeedSet;
        private TextBox txtTemperatureOffset;
        private CheckBox chkTemperatureFromSensor;
        private Label label8;
        private TextBox txtRollOffset;
        private TextBox txtPitchOffset;
        private TextBox txtHeadingOffset;
        private TextBox txtSoundSpeedOffset;
        private CheckBox chkRollFromSensor;
        private CheckBox chkPitchFromSensor;
        private CheckBox chkHeadingFromSensor;
        private CheckBox chkSoundSpeedFromSensor;
        private Label label34;
        private Label label11;
        private Label label14;
        private Label label28;
        private Label label15;
        private Label label24;
        private Label label5;
        private Label label26;
        private Label label27;
        private RadioButton rbClose;
        private RadioButton rbOpen;
        private Label label6;
        private CheckBox cbQflow;
        private GroupBox gbFlowSet;
        private Label label16;
        private ComboBox cboStartEdge;
        private Label label17;
        private NumericUpDown numPing;
        private Label label18;
        private NumericUpDown numLeftDis;
        private Label label20;
        private NumericUpDown numRightDis;
        private Label label21;
        private NumericUpDown numZ;

        public ParameterSetSenior()
        {
            InitializeComponent();

            // The time pickers and frame count start disabled, so their values are not used until
            // something enables them.
            dateTimePicker3.Enabled = false;
            dateTimePicker4.Enabled = false;
            dateTimePicker5.Enabled = false;
            dateTime_Start.Enabled = false;
            nudFrameNum.Enabled = false;
            iflowSendCMD = IFlowSys.SendCMD;
            // These U-disk flags are static and shared with other code, so each new form starts
            // with raw and result storage both unmarked and the flow-meter update flag cleared
            // before ParameterSetSeniorInit runs.
            IFlowSys.IsUDiskOrigin = false;
            IFlowSys.IsUDiskResult = false;
            IFlowSys.IsQFlow = false;//流速仪开关更新标志
            ParameterSetSeniorInit();
        }

        /// <summary>
        /// 根据U盘是否可用设置U盘选项及相关命令
        /// </summary>
        /// <param name="enabled">U盘是否可用</param>
        private void ApplyUDiskSetting(bool enabled)
        {
            // With storage enabled, the mode controls are switched on and the base command depends
            // on the connection and the firmware version.
            if (enabled)
            {
                SampleNumberBox.Enabled = true;
                comboBox1.Enabled = true;

                if (adcpDevice == null || adcpDevice.DataAnalyzer == null || !adcpDevice.Comm.IsOpen)
                {
                    // With no device, no data analyzer, or a closed port, the firmware version
                    // can't be trusted, so the F274 form is queued.
                    iflowSendCMD.UpdateString("F274");
                }
                else if (string.IsNullOrEmpty(IFlowSys.DSPSoftVersion) || Convert.ToDouble(IFlowSys.DSPSoftVersion, System.Globalization.CultureInfo.InvariantCulture) >= 5d)
                {
                    // An empty version string, or one that parses to 5 or more with invariant
                    // culture (so "5.1" reads the same on any system locale), also gets F274.
                    iflowSendCMD.UpdateString("F274");
                }
                else
                {
                    // A firmware version below 5 gets the older "54" command.
                    iflowSendCMD.UpdateString("54");
                }

                // Index 0 stores results only and index 1 stores raw data plus results. Example:
                // SampleNumberBox at 7 gives "54007" for results and, for index 1, "F27401007" for
                // raw data. Any other index, such as -1 with nothing selected, leaves the flags
                // and strings unchanged.
                int selectedIndex = comboBox1.SelectedIndex;
                if (selectedIndex == 0)
                {
                    IFlowSys.IsUDiskResult = true;
                    iflowSendCMD.SetUDiskOrigin("");
                    // PadLeft only pads, so a value of four or more digits keeps all its digits.
                    iflowSendCMD.SetUDiskResult("54" + SampleNumberBox.Value.ToString().PadLeft(3, '0'));
                    IFlowSys.IsUDiskOrigin = false;
                    // SaveResultOrigin is 0 for results only, 1 for raw plus results and 2 for
                    // storage disabled.
                    IFlowSys.SaveResultOrigin = 0;
                }
                else if (selectedIndex == 1)
                {
                    IFlowSys.IsUDiskOrigin = true;
                    iflowSendCMD.SetUDiskOrigin("F27401" + SampleNumberBox.Value.ToString().PadLeft(3, '0'));
                    iflowSendCMD.SetUDiskResult("54" + SampleNumberBox.Value.ToString().PadLeft(3, '0'));
                    IFlowSys.IsUDiskResult = true;
                    IFlowSys.SaveResultOrigin = 1;
                }
            }
            else
            {
                // Storage off: "54" is queued, both flags are cleared and the mode controls are
                // locked.
                iflowSendCMD.UpdateString("54");
                comboBox1.Enabled = false;
                IFlowSys.IsUDiskOrigin = false;
                IFlowSys.IsUDiskResult = false;
                SampleNumberBox.Enabled = false;
                IFlowSys.SaveResultOrigin = 2;
            }
        }

        /// <summary>
        /// Flag 0 shows stepInfo[0] as an error and 1 as a warning. Both read stepInfo[0], so an
        /// empty array throws for them. Any other flag passes an empty message.
        /// </summary>
        private void ShowStorageProgressTip(string[] stepInfo, int flag)
        {
            string info;
            switch (flag)
            {
                case 0:
                    info = "Error: " + stepInfo[0];
                    break;
                case 1:
                    info = "Warning: " + stepInfo[0];
                    break;
                default:
                    info = string.Empty;
                    break;
            }
            iFlowMessageManager.Instance.SetMessage(info);          
        }

        /// <summary>
        /// 解析U盘文件信息，并把下一个可用的文件编号显示在界面上
        /// </summary>
        /// <param name="fileInfoList"></param>
        private void ShowFileQueryResult(string fileInfoList)
        {
            // A failure at any point is reported through SendCurRunnningErrInfo and not thrown,
            // and SampleNumberBox keeps its old value.
            try
            {
                if (!string.IsNullOrEmpty(fileInfoList))
                {
                    // Splitting on both CR and LF with RemoveEmptyEntries handles CRLF and LF
                    // replies alike. Trimming first means lines holding only spaces are dropped
                    // too.
                    string[] fileInfoLines = fileInfoList.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                            .Select(l => l.Trim())
                            .Where(l => !string.IsNullOrEmpty(l))
                            .ToArray(); // 去掉每行首尾的空白并过滤空行

                    if (fileInfoLines.Length == 0)
                    {
                        return;
                    }

                    // The first and last lines holding the file-count marker frame the file
                    // entries between them.
                    int leftNumSignIdx = Array.FindIndex(fileInfoLines, l => l.IndexOf("文件数量") >= 0); // 左分隔符

                    int rightNumSignIdx = Array.FindLastIndex(fileInfoLines, l => l.IndexOf("文件数量") >= 0); // 右分隔符

                    string[] interDataInfo;
                    // If the marker is missing or found on only one line, every line is scanned
                    // for a number.
                    if (leftNumSignIdx < 0 || rightNumSignIdx <= leftNumSignIdx)
                    {
                        interDataInfo = fileInfoLines;
                    }
                    else
                    {
                        int intervalLines = rightNumSignIdx - leftNumSignIdx - 1; // 两个分隔符之间的行数
                        // Two marker lines next to each other leave nothing between them, so the
                        // method returns without changing the value.
                        if (intervalLines <= 0)
                        {
                            return;
                        }

                        interDataInfo = new string[intervalLines];
                        Array.Copy(fileInfoLines, leftNumSignIdx + 1, interDataInfo, 0, intervalLines);
                    }

                    List<int> valList = new List<int>();
                    for (int i = 0; i < interDataInfo.Length; i++)
                    {
                        string valueLine = interDataInfo[i];

                        if (string.IsNullOrEmpty(valueLine))
                        {
                            continue;
                        }

                        // This only matters in the whole-reply case. Substring(1) drops just the
                        // first character, so the trailing number on a marker line is still
                        // collected like any other.
                        if (valueLine.StartsWith("文件数量"))
                        {
                            valueLine = valueLine.Substring(1).Trim();
                        }

                        // Only a digit run at the very end of a line counts. Example: "file_12"
                        // gives 12, while "12 files" gives nothing and the line is skipped.
                        Match match = Regex.Match(valueLine, @"(\d+)\s*$", RegexOptions.IgnoreCase); // 取行尾的数字

                        if (!match.Success)
                        {
                            continue;
                        }

                        if (match.Groups.Count <= 1)
                        {
                            continue;
                        }

                        int val;
                        // A digit run too large for int fails TryParse, and that line is skipped.
                        if (!int.TryParse(match.Groups[1].Value, out val))
                        {
                            continue;
                        }

                        valList.Add(val);
                    }

                    // Example: lines [marker, "a 3", "b 12", marker] give values 3 and 12, so A1
                    // is 13 and the box is set to 13. No numbers at all gives 1.
                    int A1 = valList.Count > 0 ? valList.Max() + 1 : 1; // 没有编号时从1开始

                    string sysVar1 = A1.ToString("000");

                    SetNudMsMzNumSafe(decimal.Parse(sysVar1));
                }
            }
            catch (Exception ex) // 记录详细的异常信息
            {
                IFlowSys.SendCurRunnningErrInfo?.Invoke("Info".Add(this.GetType().FullName, "\'s start execution of ShowFileQueryResult."), ex);
            }
        }

        /// <summary>
        /// 异步查询UDisk文件信息，带重试机制
        /// </summary>
        /// <param name="retries">重试次数</param>
        /// <param name="timeoutMs">单次查询超时时间（毫秒）</param>
        /// <returns>查询是否成功</returns>
        private async Task<bool> TryQueryUDiskFilesAsync(int retries = 3, int timeoutMs = 5000)
        {
            // Each attempt runs FileInfoSplit on the thread pool so the UI stays responsive. A
            // reply without the count marker, or an exception, waits 500 ms and tries again. With
            // the default 3 tries, false comes back after three failures. With retries at 0 or
            // less, false comes back at once.
            for (int i = 0; i < retries; i++)
            {
                try
                {
                    string result = await Task.Run(() => adcpDevice.UDiskService.FileInfoSplit());

                    if (!string.IsNullOrEmpty(result) && result.Contains("文件数量"))
                    {
                        // The continuation may run off the UI thread. SetNudMsMzNumSafe marshals
                        // the final write back to the UI thread.
                        ShowFileQueryResult(result);
                        // Clearing IsUDiskOrigin after a successful read means a later
                        // EnsureUDiskFileNumberReadyAsync call is not stopped early by that flag.
                        IFlowSys.IsUDiskOrigin = false;

                        return true;
                    }
                    await Task.Delay(500);
                }
                catch
                {
                    await Task.Delay(500);
                }
            }

            return false;
        }

        /// <summary>
        /// 查询并设置U盘文件编号
        /// </summary>
        /// <param name="retries">重试次数</param>
        /// <param name="timeoutMs">单次查询超时（毫秒）</param>
        public async Task<bool> EnsureUDiskFileNumberReadyAsync(int retries = 3, int timeoutMs = 5000)
        {
            // Every skip path below returns true. False comes back only when all query attempts
            // fail.
            bool isEnabled = SampleNumberBox.Enabled;

            if (!isEnabled)
            {
                // A disabled number box means U-disk storage is off, so no file number is needed.
                return true;
            }

            if (IFlowSys.IsUDiskOrigin)
            {
                return true;
            }

            // Firmware below version 5 does not get the file query; only the "54" command string
            // is queued. An empty version string skips this branch and goes on to query.
            if (!string.IsNullOrEmpty(IFlowSys.DSPSoftVersion) && Convert.ToDouble(IFlowSys.DSPSoftVersion, System.Globalization.CultureInfo.InvariantCulture) < 5d)
            {
                iflowSendCMD.UpdateString("54");
                return true;
            }

            // Without a device, or while DeviceStateManager forbids sensor operations, the query
            // is skipped and reported as ready.
            if (adcpDevice == null || !DeviceStateManager.Instance.CanOperateSensors)
            {
                return true;
            }

            if (adcpDevice.UDiskService == null)
            {
                // With no U-disk service to ask, the F274 command is queued and no number is read.
                iflowSendCMD.UpdateString("F274");
                return true;
            }

            // The wait message is shown before the query because it can take several seconds
            // across the retries.
            iFlowMessageManager.Instance.SetMessage("Info".Add("Info".I18N("Query U-disk file number. Please wait for a few seconds."), "... ..."));
            return await TryQueryUDiskFilesAsync(retries, timeoutMs);
        }

        /// <summary>
        /// 在界面线程上重新应用当前U盘文件编号
        /// </summary>
        private void ApplyCurrentUDiskNumber()
        {
            // Called from a worker thread, the method re-runs itself on the UI thread. Before the
            // handle exists it runs directly on the caller's thread.
            if (InvokeRequired && IsHandleCreated)
            {
                Invoke(new Action(ApplyCurrentUDiskNumber));
                return;
            }

            // Replays SampleNumberBox's ValueChanged handler so the current number is applied
            // again without changing it.
            nudMsMzNum_ValueChanged(this, EventArgs.Empty);
        }

        private void SetNudMsMzNumSafe(decimal value)
        {
            try
            {
                // A null or disposed box is ignored, so a reply arriving after the form closes
                // does nothing.
                if (SampleNumberBox == null || SampleNumberBox.IsDisposed)
                {
                    return;
                }

                // Invoke blocks until the UI thread has run the nested call. That call then passes
                // this check and goes on to the clamp.
                if (SampleNumberBox.InvokeRequired)
                {
                    SampleNumberBox.Invoke(new Action(() => SetNudMsMzNumSafe(value)));
                    return;
                }

                // Clamping keeps the assignment from throwing. If Maximum were 999, a computed
                // 1000 would be stored as 999.
                if (value < SampleNumberBox.Minimum)
                {
                    value = SampleNumberBox.Minimum;
                }
                if (value > SampleNumberBox.Maximum)
                {
                    value = SampleNumberBox.Maximum;
                }
                SampleNumberBox.Value = value;
            }
            catch (Exception ex) // 记录详细的异常信息
            {
                // Errors, including those from a cross-thread Invoke, are reported here and not
                // thrown.
                IFlowSys.SendCurRunnningErrInfo?.Invoke("Info".Add(this.GetType().FullName, "\'s start execution of SetNudMsMzNumSafe."), ex);
            }
        }
    }
}
