/*
 * Collects a short run of GNSS positions, projects each to a height and derives a height from
 * their average minus an offset, which the caller reads through AntennaHeight after an OK result.
 * Either constructor opens one device and subscribes OnNewPosition. The start/stop button arms
 * collection, OnNewPosition accumulates count and sum, and StopCollecting runs after the tenth
 * sample or a second press. Closing unsubscribes and releases whichever device was opened.
 */
using System;
using System.Windows.Forms;
using DeviceConnect.Properties;
using DeviceDriver;
using DeviceDriver.GpsDriver;
using HCollector.Controls;
using HCollector.DataSturct;
using QUADATIA.CommunicationLibrary;

namespace DeviceConnect
{
    public partial class WaterLevelForm : SkinForm
    {
        /// <summary>
        /// Exactly one of gps and gpsNet is set, depending on which constructor ran, and
        /// FormClosing tells them apart by that.
        /// </summary>
        private double antennaHeight = 0d;
        private GpsDevice deviceSetting;
        private GNSSDeviceNet netSetting;
        private QuadatiaGpsEx gps;
        private QuadatiaGpsNet gpsNet;
        /// <summary>
        /// isCollecting gates OnNewPosition; sampleCount and heightSum are the running totals that
        /// StopCollecting and the offset handler both divide.
        /// </summary>
        private bool isCollecting = false;
        private int sampleCount = 0;
        private double heightSum = 0d;

        public WaterLevelForm(GpsDevice setting, double height)
        {
            InitializeComponent();
            antennaHeight = height;
            deviceSetting = setting;
            // Positions arrive for the form's whole life but are ignored until collection is
            // armed.
            gps = DeviceManager.OpenQuadatiaGps(deviceSetting);
            gps.DataAnalyzer.Msg.Position.GetNewData += OnNewPosition;

            ThemeStyle theme = HiMaxSys.themestyle;
            BackColor = theme.FormBackgroundcolor;
            foreach (Control control in Controls)
            {
                control.ForeColor = theme.Text_forecolor;
                if (control is Button)
                    control.BackColor = theme.Button_backcolor;
                else
                    control.BackColor = theme.FormBackgroundcolor;
            }
        }

        public WaterLevelForm(GNSSDeviceNet Netsetting, double height)
        {
            InitializeComponent();
            antennaHeight = height;
            netSetting = Netsetting;
            gpsNet = DeviceManager.OpenQuadatiaGpsNet(netSetting);
            gpsNet.Msg.Position.GetNewData += OnNewPosition;

            ThemeStyle theme = HiMaxSys.themestyle;
            BackColor = theme.FormBackgroundcolor;
            foreach (Control control in Controls)
            {
                control.ForeColor = theme.Text_forecolor;
                if (control is Button)
                    control.BackColor = theme.Button_backcolor;
                else
                    control.BackColor = theme.FormBackgroundcolor;
            }
        }

        public double AntennaHeight
        {
            get { return antennaHeight; }
            set { antennaHeight = value; }
        }

        private void OnNewPosition(GpsPoint point)
        {
            if (!isCollecting)
                return;

            double x = 0d;
            double y = 0d;
            double height = 0d;
            // Latitude and longitude are converted from radians to degrees before projection; only
            // the projected height is kept.
            HiMaxSys.CurrentCoord.BLHtoxyh(point.Blh84.B * 180d / Math.PI, point.Blh84.L * 180d / Math.PI, point.Blh84.H, ref x, ref y, ref height);
            sampleCount++;
            heightSum += height;

            // Invoke runs the display update on the form's UI thread; without a handle it is
            // skipped, but the sample still counts.
            if (IsHandleCreated)
            {
                Invoke(new EventHandler(delegate(object sender, EventArgs args)
                {
                    label6.Text = Resources.Collecting + "" + sampleCount + "";
                    txtShowheight.Text = height.ToString("");
                }));
            }

            // The tenth sample ends the run through StopCollecting on the UI thread.
            if (sampleCount == 10 && IsHandleCreated)
                Invoke(new EventHandler(OnStopCollecting));
        }

        private void btnClearNumber_Click(object sender, EventArgs e)
        {
            // A second press ends the run early with however many samples have arrived.
            if (isCollecting)
            {
                StopCollecting();
                return;
            }

            isCollecting = true;
            numUpDownStep.Enabled = false;
            btnClearNumber.Text = Resources.StopCollect;
            label6.Text = "";
            btnGetheight.Enabled = false;
            heightSum = 0d;
            sampleCount = 0;
            antennaHeight = 0d;
            txtInputheight.Text = "";
            txtShowheight.Text = "";
        }

        private void WaterLevelForm_Load(object sender, EventArgs e)
        {
        }

        private void btnGetheight_Click(object sender, EventArgs e)
        {
            // The form stays open if the edited text is not a number in the current culture.
            double value;
            if (!double.TryParse(txtInputheight.Text, out value))
                return;
            antennaHeight = value;
            DialogResult = DialogResult.OK;
        }

        private void WaterLevelForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (gpsNet != null && gps == null)
            {
                // The network device is only unsubscribed and disposed when IsDone is true.
                if (gpsNet.IsDone)
                {
                    gpsNet.Msg.Position.GetNewData -= OnNewPosition;
                    gpsNet.Dispose();
                }
            }
            else if (gpsNet == null && gps != null)
            {
                gps.DataAnalyzer.Msg.Position.GetNewData -= OnNewPosition;
                gps.Close();
            }
        }

        private void StopCollecting()
        {
            isCollecting = false;
            // The height is the mean minus the offset, e.g. ten samples summing 102.5 with offset
            // 1.5 give 10.25 - 1.5 = 8.75; unlike the offset handler, no zero clamp is applied.
            if (sampleCount == 0)
                antennaHeight = 0d;
            else
                antennaHeight = heightSum / sampleCount - (double)numUpDownStep.Value;

            label6.Text = label6.Text + Resources.CollectFinished;
            btnClearNumber.Text = Resources.StartCollect;
            btnGetheight.Enabled = true;
            numUpDownStep.Enabled = true;
            txtInputheight.Text = antennaHeight.ToString("");
        }

        private void numUpDownStep_ValueChanged(object sender, EventArgs e)
        {
            // After a run the height is recomputed from the average minus the current offset;
            // otherwise the offset is subtracted from the current height. The result is clamped at zero.
            if (sampleCount > 0)
                antennaHeight = heightSum / sampleCount - (double)numUpDownStep.Value;
            else
                antennaHeight -= (double)numUpDownStep.Value;
            // Without samples the subtraction compounds: starting at 2.0, values 0.5 then 0.6 give
            // 1.5 then 0.9.
            if (antennaHeight < 0d)
                antennaHeight = 0d;
            txtInputheight.Text = antennaHeight.ToString("");
        }

        /// <summary>
        /// Adapts StopCollecting to the EventHandler signature so OnNewPosition can Invoke it.
        /// </summary>
        private void OnStopCollecting(object sender, EventArgs e)
        {
            StopCollecting();
        }
    }
}
