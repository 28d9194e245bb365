/*
 * Runs a pose calibration dialog for a connected device. A Pose click picks a command code from
 * the shared calibration index, subscribes to pose packets, sends the request, sets the analyzer
 * state to Pose and starts the response timer. Each packet reaches PoseDisplay, which moves to the
 * UI thread, stops the timer, parses the bytes into postData and shows either a failure reason or
 * the angles and sample count, ending the session on a finish flag. Cancel stops sending and
 * resets the labels, and the combo box writes the index that the next Pose click reads.
 */
using FCollector.DataStruct;
using FDeviceDriver;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;

namespace FDeviceConnect
{
    /// <summary>
    /// 标定对话框
    /// </summary>
    public partial class PoseCalibrationForm : Form
    {
        /// <summary>
        /// Device used by every button handler; it stays null with the parameterless constructor,
        /// so those handlers show the unconnected message.
        /// </summary>
        QuadatiaIFlow dev;
        /// <summary>
        /// Last parsed packet, replaced whole by AnalyzePostureData and read right after it in the
        /// same UI-thread callback.
        /// </summary>
        PostureData postData;
        public PoseCalibrationForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to this() so the controls exist before the device is stored.
        /// </summary>
        public PoseCalibrationForm(QuadatiaIFlow device) : this()
        {
            dev = device;
        }



        private void btPose_Click(object sender, EventArgs e)
        {
            // Short-circuit order matters: dev is checked before its DataAnalyzer and Comm are
            // touched.
            if (dev != null && dev.DataAnalyzer != null && dev.Comm.IsOpen)
            {
                IFlowSys.PoseCheck = false;

                // Index 0 sends "AAAA" and index 1 sends "AAA2" (hex text from ToString("X")); any
                // other index leaves SC as it was.
                if (IFlowSys.CalibrationIndex == 0)
                {
                    IFlowSys.SendCMD.SC = 0xAAAA.ToString("X");
                    
                }
                else if (IFlowSys.CalibrationIndex == 1)
                {
                    IFlowSys.SendCMD.SC = 0xAAA2.ToString("X");
                }

                // Subscribed before PoseSending, so replies that come back right after the send
                // reach PoseDisplay.
                dev.DataAnalyzer.OnPoseDisplay += PoseDisplay;
                dev.DataAnalyzer.PoseSending(dev.Comm);
                dev.DataAnalyzer.State = DeviceState.Pose;
                // Stays disabled until the timer expires or Cancel re-enables it.
                btPose.Enabled = false;
                tmResponse.Enabled = true;
            }
            else
            {
                lbMsg.ForeColor = Color.Red;
                lbMsg.Text = FDeviceConnect.Properties.Resources.StrDevUnconnected;
            }
        }
        private void PoseDisplay(Byte[] data)
        {
            
            // Packets come through Invoke, so they are marshalled onto the UI thread; they are
            // dropped if the window handle does not exist yet, because Invoke needs a handle.
            if (IsHandleCreated)
                Invoke(new EventHandler((o, e) =>
                {
                    // Resource strings follow this culture: language 0 gives en-US, any other
                    // value gives zh-CN.
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(IFlowSys.CurrentLanguage == 0 ? "en-US" : "zh-CN");//区域性
                    tmResponse.Enabled = false;
                    AnalyzePostureData(data);
                    // A sample count of 0xAAAA marks a failure packet; the CRC and finish flags
                    // then choose the message, and the session is stopped.
                    if (postData.SampleCount == 0xAAAA)
                    {
                        lbMsg.Text = FailReason(postData.CRCWrongFlag, postData.FinishFlag);
                        lbCount.ForeColor = Color.Red;
                        lbCount.Text = FDeviceConnect.Properties.Resources.StringCheckErro;
                        lbHeading.Text = "-";
                        lbPitch.Text = "-";
                        lbRoll.Text = "-";
                        dev.DataAnalyzer.StopSending(dev.Comm);
                        dev.DataAnalyzer.State = DeviceState.Connect;
                    }
                    else
                    {
                        // "F8" shows eight decimal places, for example 1.5 becomes 1.50000000.
                        lbHeading.Text = postData.HeadCal.ToString("F8");
                        lbPitch.Text = postData.PitchCal.ToString("F8");
                        lbRoll.Text = postData.RollCal.ToString("F8");
                        lbCount.Text = postData.SampleCount.ToString();

                        // Finish flag 1 ends the session and FirstokFlag decides the result; other
                        // packets only update the progress values.
                        if (postData.FinishFlag == 1)
                        {
                            if (IsSucceed(postData.FirstokFlag))
                            {
                                lbCount.ForeColor = Color.Green;
                                lbCount.Text = FDeviceConnect.Properties.Resources.StrPoseSucceed;
                            }
                            else
                            {
                                lbCount.ForeColor = Color.Red;
                                lbCount.Text = FDeviceConnect.Properties.Resources.StringCheckErro;
                            }
                            dev.DataAnalyzer.StopSending(dev.Comm);
                            dev.DataAnalyzer.State = DeviceState.Connect;
                        }
                    }
                }));
        }
        private void btCancel_Click(object sender, EventArgs e)
        {

            // Same guard as the Pose click; when it fails, the labels and the Pose button are left
            // unchanged.
            if (dev != null && dev.DataAnalyzer != null && dev.Comm.IsOpen)
            {
                dev.DataAnalyzer.StopSending(dev.Comm);
                dev.DataAnalyzer.State = DeviceState.Connect;
                lbHeading.Text = "-";
                lbPitch.Text = "-";
                lbRoll.Text = "-";
                lbMsg.Text = "-";
                lbCount.Text = "-";
                btPose.Enabled = true;
                lbMsg.ForeColor = Color.Black;
                lbCount.ForeColor = Color.Black;
            }
            else
            {
                lbMsg.ForeColor = Color.Red;
                lbMsg.Text = FDeviceConnect.Properties.Resources.StrDevUnconnected;
            }
        }
        /// <summary>
        /// Runs when no packet has disabled the timer within its interval; it disables itself so
        /// the failure is shown once and Pose can be retried.
        /// </summary>
        private void tmResponse_Tick(object sender, EventArgs e)
        {
            lbMsg.Text = FDeviceConnect.Properties.Resources.StringCheckErro;
            lbMsg.ForeColor = Color.Red;
            tmResponse.Enabled = false;
            btPose.Enabled = true;
        }
        /// <summary>
        /// 姿态参数 解析
        /// </summary>
        private void AnalyzePostureData(Byte[] data)
        {
            // Packet layout: floats at offsets 0, 4 and 8, then UInt16 values for count at 12,
            // first-ok flag at 14, CRC flag at 16 and finish flag at 18, so data needs at least 20
            // bytes or BitConverter throws.
            PostureData _postData = new PostureData();

            _postData.HeadCal = BitConverter.ToSingle(data, 0);
            _postData.PitchCal = BitConverter.ToSingle(data, 4);
            _postData.RollCal = BitConverter.ToSingle(data, 8);
            _postData.SampleCount = BitConverter.ToUInt16(data, 12);
            _postData.CRCWrongFlag = BitConverter.ToUInt16(data, 16);
            _postData.FirstokFlag = BitConverter.ToUInt16(data, 14);
            _postData.FinishFlag = BitConverter.ToUInt16(data, 18);
            postData = _postData;
        }
        /// <summary>
        /// CRC flag 1 maps finish flags 1 to 5 to step messages; CRC flags 2 and 3 give a message
        /// only with finish flag 1, for example 2 and 1 give StrPoseError; every other pair returns
        /// an empty string.
        /// </summary>
        private string FailReason(int crcflag, int finishflag)
        {
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(IFlowSys.CurrentLanguage == 0 ? "en-US" : "zh-CN");//区域性
            string ret = "";
            if (crcflag == 1)
            {
                switch (finishflag)
                {
                    case 1:
                        ret = FDeviceConnect.Properties.Resources.StrPoseDefault;
                        break;
                    case 2:
                        ret = FDeviceConnect.Properties.Resources.StrPoseModify;
                        break;
                    case 3:
                        ret = FDeviceConnect.Properties.Resources.StrPoseStart;
                        break;
                    case 4:
                        ret = FDeviceConnect.Properties.Resources.StrPoseRead;
                        break;
                    case 5:
                        ret = FDeviceConnect.Properties.Resources.StrPoseSave;
                        break;
                }
            }
            else if (crcflag == 2)
            {
                if (finishflag == 1)
                {
                    ret = FDeviceConnect.Properties.Resources.StrPoseError;
                }
            }
            else if (crcflag == 3)
            {
                if (finishflag == 1)
                {
                    ret = FDeviceConnect.Properties.Resources.StrPoseSensor;
                }
            }
            return ret;
        }
        /// <summary>
        /// Only 0x54 counts as success; 0xAAAA, 0, 0x46 and every other value return false.
        /// </summary>
        private bool IsSucceed(int i)
        {
            bool ret;
            switch (i)
            {

                case 0x54:
                    ret = true;
                    break;
                case 0xAAAA:
                    ret = false;
                    break;
                case 0:
                    ret = false;
                    break;
                case 0x46:
                    ret = false;
                    break;
                default:
                    ret = false;
                    break;
            }
            return ret;


        }


        

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Stored in shared IFlowSys state rather than on the form, and read by btPose_Click to
        /// pick the command code.
        /// </summary>
        private void cbxCalibration_SelectedIndexChanged(object sender, EventArgs e)
        {
            IFlowSys.CalibrationIndex = cbxCalibration.SelectedIndex;
        }
    }
}
