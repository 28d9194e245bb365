/*
 * Finds a working serial baud rate for the GPS, sounder and attitude (PRH) devices by trying each
 * candidate rate in turn on a worker thread. For each rate, it opens each configured device
 * driver, listens for two seconds, then closes it; any valid message sets a shared success flag
 * that ends the search. The worker reports progress and results back to the UI through Invoke. The
 * two flags isCheck and isSave are shared by the button handler, the driver callbacks, the worker
 * loop and FormClosing, and they carry both cancellation and success.
 */
namespace DeviceConnect
{
    using HCollector.Controls;
    using HCollector.DataSturct;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using System.Resources;

    public class BaundRateTestForm : SkinForm
    {
        private Button button3;
        private IContainer components = null;
        private GpsDevice gpssetting;
        private SounderDevice soundersetting;
        private PRHDevice prhsetting;
        /// <summary>
        /// Set by the Create methods while a device is being probed and cleared only by Stop, so
        /// Stop can unsubscribe and close whatever driver is still referenced.
        /// </summary>
        private DeviceDriver.GpsDriver.QuadatiaGpsEx gpsDriver;
        private DeviceDriver.QuadatiaSounder sounderDriver;
        private DeviceDriver.QuadatiaCompass compassDriver;
        private Label label1;
        private Label lbl_Result;
        private Thread thSend;
        /// <summary>
        /// True while a test is running; the button handler clears it to ask the worker loop to
        /// stop before the next rate.
        /// </summary>
        private bool isCheck;
        /// <summary>
        /// Set by any accepted data callback; the worker loop reads it as "current rate works".
        /// </summary>
        private bool isSave;
        /// <summary>
        /// Candidate rates, filled on Load and tried in list order.
        /// </summary>
        private List<int> iBaundsList;

        /// <summary>
        /// Any setting may be null, and that device is then skipped during the test. The settings
        /// objects are the caller's own, and the test writes each tried rate into them.
        /// </summary>
        public BaundRateTestForm(GpsDevice gpssetting, SounderDevice soundersetting, PRHDevice prhsetting)
        {
            this.iBaundsList = new List<int>();
            this.InitializeComponent();
            this.gpssetting = gpssetting;
            this.soundersetting = soundersetting;
            this.prhsetting = prhsetting;
            this.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.FormBackgroundcolor;
            foreach (Control control in this.Controls)
            {
                control.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
                control.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.FormBackgroundcolor;
            }
            this.button3.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Button_backcolor;
        }

        /// <summary>
        /// The same button both starts and cancels. On cancel it is disabled until the worker's
        /// finish callback re-enables it, so no new test can start while the old thread is still
        /// probing.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (this.isCheck)
            {
                this.button3.Text = DeviceConnect.Properties.Resources.str_Stopping;
                this.button3.Enabled = false;
                this.lbl_Result.Text = "";
                this.isCheck = false;
            }
            else if ((this.thSend == null) || !this.thSend.IsAlive)
            {
                this.StartTest();
            }
        }

        private void StartTest()
        {
            // The worker copies the UI thread's cultures so both threads use the same culture
            // settings.
            this.thSend = new Thread(new ThreadStart(this.SendTestThread));
            this.thSend.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            this.thSend.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            this.thSend.Start();
        }

        private void BaundRateTestForm_Load(object sender, EventArgs e)
        {
            // Tried in this order: 19200, 38400, 9600, 4800, 57600, 115200, 256000.
            this.iBaundsList.Add(0x4b00);
            this.iBaundsList.Add(0x9600);
            this.iBaundsList.Add(0x2580);
            this.iBaundsList.Add(0x12c0);
            this.iBaundsList.Add(0xe100);
            this.iBaundsList.Add(0x1c200);
            this.iBaundsList.Add(0x3e800);
        }

        /// <summary>
        /// Any GPS position counts as success.
        /// </summary>
        private void Comm_ProtocolOK(QUADATIA.CommunicationLibrary.GpsPoint point)
        {
            this.isSave = true;
        }

        private void Comm_ProtocolOK(DepthInfo depth, byte[] rcv)
        {
            // Depth and compass messages with Flag 0 are ignored, so only flagged data marks the
            // rate as working.
            if (depth.Flag == 0)
            {
                return;
            }
            this.isSave = true;
        }

        private void Comm_ProtocolOK(CompassInfo compass, byte[] rcv)
        {
            if (compass.Flag == 0)
            {
                return;
            }
            this.isSave = true;
        }

        /// <summary>
        /// Writes the rate into the shared GPS setting, opens the port, listens for 2000 ms
        /// (0x7d0), then unsubscribes and closes. If the port fails to open, nothing is heard and
        /// the driver stays in the field for Stop to clean up.
        /// </summary>
        private void CreateGpsDriver(int baudRate)
        {
            if (this.gpssetting != null)
            {
                this.gpssetting.BaudRate = baudRate;
                this.gpsDriver = DeviceDriver.DeviceManager.OpenQuadatiaGps(this.gpssetting);
                if (this.gpsDriver.Comm.IsOpen)
                {
                    this.gpsDriver.DataAnalyzer.Msg.Position.GetNewData += new DeviceDriver.GpsDriver.RealTimeDataEx<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(this.Comm_ProtocolOK);
                    Thread.Sleep(0x7d0);
                    this.gpsDriver.DataAnalyzer.Msg.Position.GetNewData -= new DeviceDriver.GpsDriver.RealTimeDataEx<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(this.Comm_ProtocolOK);
                    this.gpsDriver.Close();
                }
            }
        }

        /// <summary>
        /// Same probe as the GPS one, using the compass driver's OnData event.
        /// </summary>
        private void CreatePrhDriver(int baudRate)
        {
            if (this.prhsetting != null)
            {
                this.prhsetting.BaudRate = baudRate;
                this.compassDriver = DeviceDriver.DeviceManager.OpenQuadatiaCompass(this.prhsetting);
                if (this.compassDriver.Comm.IsOpen)
                {
                    this.compassDriver.OnData += new HCollector.FunctionClass.ReceiveEx<DeviceDriver.ProtocolCompass, CompassInfo>.DataDispatched(this.Comm_ProtocolOK);
                    Thread.Sleep(0x7d0);
                    this.compassDriver.OnData -= new HCollector.FunctionClass.ReceiveEx<DeviceDriver.ProtocolCompass, CompassInfo>.DataDispatched(this.Comm_ProtocolOK);
                    this.compassDriver.Close();
                }
            }
        }

        /// <summary>
        /// Same probe as the GPS one, using the sounder driver's OnData event.
        /// </summary>
        private void CreateSounderDriver(int baudRate)
        {
            if (this.soundersetting != null)
            {
                this.soundersetting.BaudRate = baudRate;
                this.sounderDriver = DeviceDriver.DeviceManager.OpenQuadatiaSounder(this.soundersetting);
                if (this.sounderDriver.Comm.IsOpen)
                {
                    this.sounderDriver.OnData += new HCollector.FunctionClass.ReceiveEx<DeviceDriver.ProtocolSounder, DepthInfo>.DataDispatched(this.Comm_ProtocolOK);
                    Thread.Sleep(0x7d0);
                    this.sounderDriver.OnData -= new HCollector.FunctionClass.ReceiveEx<DeviceDriver.ProtocolSounder, DepthInfo>.DataDispatched(this.Comm_ProtocolOK);
                    this.sounderDriver.Close();
                }
            }
        }

        /// <summary>
        /// Clears both flags so a still-running loop exits, aborts the worker, and swallows any
        /// exception from the abort. It then closes any driver still open.
        /// </summary>
        private void BaundRateTestForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.isCheck = false;
            this.isSave = false;
            if (this.thSend != null)
            {
                try
                {
                    this.thSend.Abort();
                }
                catch
                {
                }
            }
            this.Stop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Control text and layout come from the form's resources; button3's click is wired to
        /// button2_Click.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(BaundRateTestForm));
            this.button3 = new Button();
            this.lbl_Result = new Label();
            this.label1 = new Label();
            base.SuspendLayout();
            manager.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button2_Click);
            manager.ApplyResources(this.lbl_Result, "lbl_Result");
            this.lbl_Result.Name = "lbl_Result";
            manager.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            manager.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.label1);
            base.Controls.Add(this.lbl_Result);
            base.Controls.Add(this.button3);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "BaundRateTestForm";
            base.ShowInTaskbar = false;
            base.FormClosing += new FormClosingEventHandler(this.BaundRateTestForm_FormClosing);
            base.Load += new EventHandler(this.BaundRateTestForm_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void SendTestThread()
        {
            // The flags are set here on the worker rather than in StartTest, so a click that
            // arrives before this line still sees isCheck false.
            this.isCheck = true;
            this.isSave = false;
            try
            {
                if (base.IsHandleCreated)
                {
                    base.Invoke(new EventHandler(this.SendTestThread_BeginInvoke));
                }
                // Each pass probes all three devices at one rate, taking up to six seconds.
                // Success is checked only at the start of the next pass. Example: data arrives at
                // 38400 while i is 1, the loop then sets i to 2, and the check breaks out with
                // every non-null setting holding 38400.
                int i = 0;
                while (i < this.iBaundsList.Count)
                {
                    if (this.isSave || !this.isCheck)
                    {
                        break;
                    }
                    this.CreateGpsDriver(this.iBaundsList[i]);
                    this.CreateSounderDriver(this.iBaundsList[i]);
                    this.CreatePrhDriver(this.iBaundsList[i]);
                    i++;
                }
                // A user stop takes priority over a success found in the same pass; neither one
                // leads to the fail message.
                if (!this.isCheck)
                {
                    if (base.IsHandleCreated)
                    {
                        base.Invoke(new EventHandler(this.SendTestThread_StopInvoke));
                    }
                }
                else if (this.isSave)
                {
                    if (base.IsHandleCreated)
                    {
                        base.Invoke(new EventHandler(this.SendTestThread_EndInvoke));
                    }
                }
                else if (base.IsHandleCreated)
                {
                    base.Invoke(new EventHandler(this.SendTestThread_FailInvoke));
                }
            }
            catch
            {
            }
            // Runs even after a swallowed exception, so the button is always restored while the
            // form handle exists.
            if (base.IsHandleCreated)
            {
                base.Invoke(new EventHandler(this.SendTestThread_FinishInvoke));
            }
            // Resetting both flags here lets the next click start a new test.
            this.isSave = false;
            this.isCheck = false;
        }

        private void SendTestThread_BeginInvoke(object sender, EventArgs e)
        {
            this.button3.Text = DeviceConnect.Properties.Resources.str_Stop;
            this.lbl_Result.Text = DeviceConnect.Properties.Resources.str_Testing;
            this.lbl_Result.ForeColor = Color.White;
        }

        private void SendTestThread_StopInvoke(object sender, EventArgs e)
        {
            this.Stop();
        }

        /// <summary>
        /// Each non-null device overwrites the label, so the last one wins (PRH, then sounder, then
        /// GPS). Every configured device was set to the same rate in the final pass.
        /// </summary>
        private void SendTestThread_EndInvoke(object sender, EventArgs e)
        {
            this.lbl_Result.ForeColor = Color.Lime;
            if (this.gpssetting != null)
            {
                this.lbl_Result.Text = DeviceConnect.Properties.Resources.str_BaudRate + this.gpssetting.BaudRate.ToString();
            }
            if (this.soundersetting != null)
            {
                this.lbl_Result.Text = DeviceConnect.Properties.Resources.str_BaudRate + this.soundersetting.BaudRate.ToString();
            }
            if (this.prhsetting != null)
            {
                this.lbl_Result.Text = DeviceConnect.Properties.Resources.str_BaudRate + this.prhsetting.BaudRate.ToString();
            }
        }

        private void SendTestThread_FailInvoke(object sender, EventArgs e)
        {
            this.lbl_Result.ForeColor = Color.Red;
            this.lbl_Result.Text = DeviceConnect.Properties.Resources.str_TestFailed;
        }

        private void SendTestThread_FinishInvoke(object sender, EventArgs e)
        {
            this.button3.Text = DeviceConnect.Properties.Resources.str_SeriesTest;
            this.button3.Enabled = true;
        }

        /// <summary>
        /// Unsubscribes, closes and nulls each remaining driver. Because the fields are nulled, a
        /// second call does nothing.
        /// </summary>
        private void Stop()
        {
            if (this.gpsDriver != null)
            {
                this.gpsDriver.DataAnalyzer.Msg.Position.GetNewData -= new DeviceDriver.GpsDriver.RealTimeDataEx<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(this.Comm_ProtocolOK);
                this.gpsDriver.Close();
                this.gpsDriver = null;
            }
            if (this.sounderDriver != null)
            {
                this.sounderDriver.OnData -= new HCollector.FunctionClass.ReceiveEx<DeviceDriver.ProtocolSounder, DepthInfo>.DataDispatched(this.Comm_ProtocolOK);
                this.sounderDriver.Close();
                this.sounderDriver = null;
            }
            if (this.compassDriver != null)
            {
                this.compassDriver.OnData -= new HCollector.FunctionClass.ReceiveEx<DeviceDriver.ProtocolCompass, CompassInfo>.DataDispatched(this.Comm_ProtocolOK);
                this.compassDriver.Close();
                this.compassDriver = null;
            }
        }
    }
}
