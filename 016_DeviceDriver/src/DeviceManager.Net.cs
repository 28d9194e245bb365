using System.Windows.Forms;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using DeviceDriver.GpsDriver;
using DeviceDriver.Properties;

namespace DeviceDriver
{
    public partial class DeviceManager
    {
        /// <summary>Opens a serial receiver from the serial fields of gpsSetting.</summary>
        public static QuadatiaGpsEx OpenQuadatiaGps(GpsDevice gpsSetting)
        {
            return OpenQuadatiaGps(gpsSetting, QuadatiaCommunication.Commu);
        }

        /// <summary>
        /// Opens a receiver that sends its sentences by UDP: binds the local endpoint of the
        /// setting and starts listening. On failure the warning is shown and an unopened receiver
        /// is returned, as the other openers do.
        /// </summary>
        public static QuadatiaGpsNet OpenQuadatiaGpsNet(GNSSDeviceNet gpsNetSetting)
        {
            QuadatiaGpsNet gpsNet = new QuadatiaGpsNet();
            gpsNet.UDPSetting(gpsNetSetting);
            if (!gpsNet.Start())
            {
                MessageBox.Show(Resources.StringOpenGPSPortError, Resources.StringWarning,
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.DefaultDesktopOnly);
                return new QuadatiaGpsNet();
            }
            return gpsNet;
        }
    }
}
