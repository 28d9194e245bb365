/*
 * Opens serial or network links to survey instruments: GPS receivers, sounders, attitude and
 * heading sensors, water level gauges and integrated units. Each static method asks a factory for
 * a device object and stores its connection in DeviceSetting as "port_baud" or "address_port". For
 * serial links it also copies the configured line settings onto the SerialPort reached through the
 * device's Comm. It then clears IsMessageMode where the method does so and calls Open. A blank
 * port or a failed Open ends with a fresh default-type device from the same factory rather than
 * null, mostly after a warning dialog, so callers keep working with an unopened object.
 */
using System.Windows.Forms;
using System.IO.Ports;

using HCollector.DataSturct;
using HCollector.FunctionClass;

using DeviceDriver.GpsDriver;
using DeviceDriver.IntegratedDriver;
using DeviceDriver.Properties;

using QUADATIA.CommunicationLibrary;

namespace DeviceDriver
{
    public partial class DeviceManager
    {
        /// <summary>
        /// Builds a Quadatia GPS for the given transport. For Commu the port name is first checked
        /// against the localized "no port" strings, and then the serial line is configured. Tcp and
        /// Udp only fill DeviceSetting. Any failure path returns a new unopened device after a
        /// warning.
        /// </summary>
        public static QuadatiaGpsEx OpenQuadatiaGps(GpsDevice gpsSetting, QuadatiaCommunication comType)
        {
            // The device is created before the port name check, so the object built here is
            // dropped when the "no port" branch returns its own fresh instance.
            QuadatiaGpsEx gpsDevice = QuadatiaGpsFactoryEx.CreateQuadatiaGps(GpsMessageType.QuadatiaGps, comType);
            switch (comType)
            {
                case QuadatiaCommunication.Commu:
                    GpsDevice gpsSettingCom = gpsSetting;

                    // For port "COM3" at 9600 baud this gives "COM3_9600", because the char '_' is
                    // appended as text after the string.
                    gpsDevice.DeviceSetting = gpsSettingCom.PortName + '_' + gpsSettingCom.BaudRate.ToString();

                    // A port selected as "no port" may show in any of three UI languages, so all
                    // three resource strings are compared.
                    if (gpsSettingCom.PortName == Resources.StrNoCom
                        || gpsSettingCom.PortName == Resources.StrNoComEn
                        || gpsSettingCom.PortName == Resources.StrNoComRu)
                    {
                        MessageBox.Show(Resources.StringPleaseOpenPort, Resources.StringWarning,
                            MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                            MessageBoxOptions.DefaultDesktopOnly);
                        // This branch only runs for Commu, so passing Commu here matches the
                        // requested transport.
                        return QuadatiaGpsFactoryEx.CreateQuadatiaGps(GpsMessageType.QuadatiaGps, QuadatiaCommunication.Commu);
                    }

                    // The Commu factory object is expected to wrap a SystemSerialPort; any other
                    // Comm type makes this cast throw InvalidCastException.
                    SerialPort serialPortGps = ((SystemSerialPort)gpsDevice.Comm)._innerComm;
                    // These properties must be set before Open below, since SerialPort rejects a
                    // PortName change while the port is open.
                    serialPortGps.PortName = gpsSettingCom.PortName;
                    serialPortGps.BaudRate = gpsSettingCom.BaudRate;
                    serialPortGps.DataBits = gpsSettingCom.Settings.DataBits;
                    serialPortGps.StopBits = gpsSettingCom.Settings.StopBits;
                    serialPortGps.Parity = gpsSettingCom.Settings.Parity;
                    serialPortGps.Handshake = gpsSettingCom.Settings.Handshake;
                    serialPortGps.DtrEnable = gpsSettingCom.Settings.DtrEnable;
                    serialPortGps.RtsEnable = gpsSettingCom.Settings.RtsEnable;

                    // Only the serial branch clears IsMessageMode here; the Tcp and Udp branches
                    // keep the value the factory gave.
                    gpsDevice.IsMessageMode = false;
                    break;
                case QuadatiaCommunication.Tcp:
                    // For Tcp and Udp the caller must pass a GNSSDeviceNet, or this cast throws
                    // InvalidCastException.
                    GNSSDeviceNet gpsSettingTcp = (GNSSDeviceNet)gpsSetting;
                    gpsDevice.DeviceSetting = gpsSettingTcp.localIPAddress + "_"
                        + gpsSettingTcp.localPort.ToString();
                    break;
                case QuadatiaCommunication.Udp:
                    GNSSDeviceNet gpsSettingUdp = (GNSSDeviceNet)gpsSetting;
                    // Udp uses the remote address and port instead of the local ones.
                    gpsDevice.DeviceSetting = gpsSettingUdp.remoteIPAddress + "_"
                        + gpsSettingUdp.remotePort.ToString();
                    break;
            }

            // Open is called once; there is no retry, and a false result goes to the warning and
            // fallback.
            if (!gpsDevice.Open())
            {
                MessageBox.Show(Resources.StringOpenGPSPortError, Resources.StringWarning,
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.DefaultDesktopOnly);
                // The replacement device keeps the caller's transport, so its Comm type matches
                // what was asked for.
                return QuadatiaGpsFactoryEx.CreateQuadatiaGps(GpsMessageType.QuadatiaGps, comType);
            }
            return gpsDevice;
        }

        /// <summary>
        /// Opens a GPS reading over the serial port described by compassSetting, so the port, baud
        /// rate and line settings all come from that argument. The returned object is a plain
        /// Quadatia GPS on Commu.
        /// </summary>
        public static QuadatiaGpsEx OpenHeadingGps(GpsDevice gpsSetting, PRHDevice compassSetting)
        {
            // An empty port name returns a default device without a dialog, unlike
            // OpenQuadatiaGps. Only the exact empty string counts, so a null name reaches the
            // serial setup.
            if (compassSetting.PortName == "")
            {
                return QuadatiaGpsFactoryEx.CreateQuadatiaGps(GpsMessageType.QuadatiaGps, QuadatiaCommunication.Commu);
            }

            QuadatiaGpsEx gpsDevice = QuadatiaGpsFactoryEx.CreateQuadatiaGps(GpsMessageType.QuadatiaGps, QuadatiaCommunication.Commu);

            // The key is built from the compass port, for example "COM5_115200".
            gpsDevice.DeviceSetting = compassSetting.PortName + '_' + compassSetting.BaudRate.ToString();

            SerialPort serialPortGps = ((SystemSerialPort)gpsDevice.Comm)._innerComm;
            serialPortGps.PortName = compassSetting.PortName;
            serialPortGps.BaudRate = compassSetting.BaudRate;
            serialPortGps.DataBits = compassSetting.Settings.DataBits;
            serialPortGps.StopBits = compassSetting.Settings.StopBits;
            serialPortGps.Parity = compassSetting.Settings.Parity;
            serialPortGps.Handshake = compassSetting.Settings.Handshake;
            serialPortGps.DtrEnable = compassSetting.Settings.DtrEnable;
            serialPortGps.RtsEnable = compassSetting.Settings.RtsEnable;

            gpsDevice.IsMessageMode = false;

            // A failed Open shows the GPS port error, even though the port came from
            // compassSetting.
            if (!gpsDevice.Open())
            {
                MessageBox.Show(Resources.StringOpenGPSPortError, Resources.StringWarning,
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.DefaultDesktopOnly);
                return QuadatiaGpsFactoryEx.CreateQuadatiaGps(GpsMessageType.QuadatiaGps, QuadatiaCommunication.Commu);
            }
            return gpsDevice;
        }

        #region 回声仪
        /// <summary>
        /// Opens an echo sounder over serial, using the concrete type picked by DeviceType.
        /// </summary>
        public static QuadatiaSounder OpenQuadatiaSounder(SounderDevice sounderSetting)
        {
            // A blank port means no sounder is configured, so a default sounder is returned
            // without a warning.
            if (sounderSetting.PortName == "")
            {
                return QuadatiaSounderFactory.CreateQuadatiaSounder(SounderMessageType.QuadatiaSounder);
            }

            // The concrete sounder comes from the configured DeviceType, but both fallbacks use
            // the plain QuadatiaSounder type.
            QuadatiaSounder sounderDevice = QuadatiaSounderFactory.CreateQuadatiaSounder(sounderSetting.DeviceType);
            sounderDevice.DeviceSetting = sounderSetting.PortName + '_' + sounderSetting.BaudRate.ToString();

            // The sounder built from DeviceType must also expose a SystemSerialPort, or this cast
            // throws.
            SerialPort serialPortGps = ((SystemSerialPort)sounderDevice.Comm)._innerComm;
            serialPortGps.PortName = sounderSetting.PortName;
            serialPortGps.BaudRate = sounderSetting.BaudRate;
            serialPortGps.DataBits = sounderSetting.Settings.DataBits;
            serialPortGps.StopBits = sounderSetting.Settings.StopBits;
            serialPortGps.Parity = sounderSetting.Settings.Parity;
            serialPortGps.Handshake = sounderSetting.Settings.Handshake;
            serialPortGps.DtrEnable = sounderSetting.Settings.DtrEnable;
            serialPortGps.RtsEnable = sounderSetting.Settings.RtsEnable;

            sounderDevice.IsMessageMode = false;

            // On failure the sounder-specific error text is shown, and the fallback is the plain
            // QuadatiaSounder type, not DeviceType.
            if (!sounderDevice.Open())
            {
                MessageBox.Show(Resources.StringOpenSounderPortError, Resources.StringWarning,
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.DefaultDesktopOnly);
                return QuadatiaSounderFactory.CreateQuadatiaSounder(SounderMessageType.QuadatiaSounder);
            }
            return sounderDevice;
        }
        #endregion

        #region Compass
        /// <summary>
        /// Opens an attitude sensor over serial, Udp or Tcp. A blank serial port name shows the
        /// warning and yields the default compass.
        /// </summary>
        public static QuadatiaCompass OpenQuadatiaCompass(AttitudeDeviceNet compassSetting, QuadatiaCommunication comType)
        {
            // The concrete type comes from both AttitudeDeviceType and the transport, so the
            // factory can return a serial or network Comm.
            QuadatiaCompass compassDevice = QuadatiaCompassFactory.CreateQuadatiaCompass(
                compassSetting.AttitudeDeviceType, comType);

            // The blank-port check applies only to serial. For Udp and Tcp an empty PortName is
            // ignored because addresses are used instead.
            if (comType == QuadatiaCommunication.Commu && compassSetting.PortName == "")
            {
                MessageBox.Show(Resources.StringOpenPRHDPortError, Resources.StringWarning,
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.DefaultDesktopOnly);
                return QuadatiaCompassFactory.CreateQuadatiaCompass(PRHMessageType.QuadatiaCompass);
            }

            // The port name check above guarantees a non-empty name when the Commu branch runs.
            switch (comType)
            {
                case QuadatiaCommunication.Commu:
                    compassDevice.DeviceSetting = compassSetting.PortName + '_' 
                        + compassSetting.BaudRate.ToString();

                    SerialPort serialPortGps = ((SystemSerialPort)compassDevice.Comm)._innerComm;
                    serialPortGps.PortName = compassSetting.PortName;
                    serialPortGps.BaudRate = compassSetting.BaudRate;
                    serialPortGps.DataBits = compassSetting.Settings.DataBits;
                    serialPortGps.StopBits = compassSetting.Settings.StopBits;
                    serialPortGps.Parity = compassSetting.Settings.Parity;
                    serialPortGps.Handshake = compassSetting.Settings.Handshake;
                    serialPortGps.DtrEnable = compassSetting.Settings.DtrEnable;
                    serialPortGps.RtsEnable = compassSetting.Settings.RtsEnable;
                    break;
                case QuadatiaCommunication.Udp:
                    AttitudeDeviceNet compassSettingUdp = compassSetting;
                    compassDevice.DeviceSetting = compassSettingUdp.remoteIPAddress + "_"
                        + compassSettingUdp.remotePort.ToString();
                    break;
                // Every transport other than Commu and Udp is handled as Tcp and uses the local
                // address and port.
                default:
                    AttitudeDeviceNet compassSettingTcp = compassSetting;
                    compassDevice.DeviceSetting = compassSettingTcp.localIPAddress + "_"
                        + compassSettingTcp.localPort.ToString();
                    break;
            }

            // Unlike OpenQuadatiaGps, IsMessageMode is cleared for all three transports.
            compassDevice.IsMessageMode = false;

            // Both the blank-port path and this failure path use the same PRHD error text and the
            // same default compass type.
            if (!compassDevice.Open())
            {
                MessageBox.Show(Resources.StringOpenPRHDPortError, Resources.StringWarning,
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.DefaultDesktopOnly);
                return QuadatiaCompassFactory.CreateQuadatiaCompass(PRHMessageType.QuadatiaCompass);
            }
            return compassDevice;

        }

        /// <summary>
        /// Same flow as OpenQuadatiaCompass for a heading sensor. The device type comes from
        /// HeadingDeviceType.
        /// </summary>
        public static QuadatiaCompass OpenQuadatiaHeading(HeadingDeviceNet compassSetting, QuadatiaCommunication comType)
        {
            // The steps match OpenQuadatiaCompass, but the factory input is HeadingDeviceType, so
            // a heading sensor can map to a different concrete class.
            QuadatiaCompass compassDevice = QuadatiaCompassFactory.CreateQuadatiaCompass(
                compassSetting.HeadingDeviceType, comType);

            // With serial selected and no port name, the user is warned and a default compass is
            // returned before any serial setup.
            if (comType == QuadatiaCommunication.Commu && compassSetting.PortName == "")
            {
                MessageBox.Show(Resources.StringOpenPRHDPortError, Resources.StringWarning,
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.DefaultDesktopOnly);
                return QuadatiaCompassFactory.CreateQuadatiaCompass(PRHMessageType.QuadatiaCompass);
            }

            switch (comType)
            {
                case QuadatiaCommunication.Commu:
                    compassDevice.DeviceSetting = compassSetting.PortName + '_'
                        + compassSetting.BaudRate.ToString();

                    SerialPort serialPortGps = ((SystemSerialPort)compassDevice.Comm)._innerComm;
                    serialPortGps.PortName = compassSetting.PortName;
                    serialPortGps.BaudRate = compassSetting.BaudRate;
                    serialPortGps.DataBits = compassSetting.Settings.DataBits;
                    serialPortGps.StopBits = compassSetting.Settings.StopBits;
                    serialPortGps.Parity = compassSetting.Settings.Parity;
                    serialPortGps.Handshake = compassSetting.Settings.Handshake;
                    serialPortGps.DtrEnable = compassSetting.Settings.DtrEnable;
                    serialPortGps.RtsEnable = compassSetting.Settings.RtsEnable;
                    break;
                case QuadatiaCommunication.Udp:
                    HeadingDeviceNet compassSettingUdp = compassSetting;
                    compassDevice.DeviceSetting = compassSettingUdp.remoteIPAddress + "_"
                        + compassSettingUdp.remotePort.ToString();
                    break;
                // As in the attitude version, any transport other than Commu and Udp takes the
                // local Tcp endpoint.
                default:
                    HeadingDeviceNet compassSettingTcp = compassSetting;
                    compassDevice.DeviceSetting = compassSettingTcp.localIPAddress + "_"
                        + compassSettingTcp.localPort.ToString();
                    break;
            }

            compassDevice.IsMessageMode = false;

            if (!compassDevice.Open())
            {
                MessageBox.Show(Resources.StringOpenPRHDPortError, Resources.StringWarning,
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.DefaultDesktopOnly);
                return QuadatiaCompassFactory.CreateQuadatiaCompass(PRHMessageType.QuadatiaCompass);
            }
            return compassDevice;
        }

        /// <summary>
        /// A serial-only overload for PRHDevice settings; the transport is fixed by the factory
        /// overload that takes only DeviceType.
        /// </summary>
        public static QuadatiaCompass OpenQuadatiaCompass(PRHDevice compassSetting)
        {
            // An empty port returns the default compass silently; only the overload with a
            // transport argument warns in this case.
            if (compassSetting.PortName == "")
            {
                return QuadatiaCompassFactory.CreateQuadatiaCompass(PRHMessageType.QuadatiaCompass);
            }

            // This overload passes no transport, so the cast below depends on this factory
            // overload producing a serial Comm.
            QuadatiaCompass compassDevice = QuadatiaCompassFactory.CreateQuadatiaCompass(
                compassSetting.DeviceType);

            compassDevice.DeviceSetting = compassSetting.PortName + '_' 
                + compassSetting.BaudRate.ToString();

            SerialPort serialPortGps = ((SystemSerialPort)compassDevice.Comm)._innerComm;
            serialPortGps.PortName = compassSetting.PortName;
            serialPortGps.BaudRate = compassSetting.BaudRate;
            serialPortGps.DataBits = compassSetting.Settings.DataBits;
            serialPortGps.StopBits = compassSetting.Settings.StopBits;
            serialPortGps.Parity = compassSetting.Settings.Parity;
            serialPortGps.Handshake = compassSetting.Settings.Handshake;
            serialPortGps.DtrEnable = compassSetting.Settings.DtrEnable;
            serialPortGps.RtsEnable = compassSetting.Settings.RtsEnable;

            compassDevice.IsMessageMode = false;

            // On failure the PRHD port error is shown and a default compass replaces the
            // configured type.
            if (!compassDevice.Open())
            {
                MessageBox.Show(Resources.StringOpenPRHDPortError, Resources.StringWarning,
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.DefaultDesktopOnly);
                return QuadatiaCompassFactory.CreateQuadatiaCompass(
                    PRHMessageType.QuadatiaCompass);
            }
            return compassDevice;
        }

        /// <summary>
        /// Water level gauges are created through the compass factory and returned as
        /// QuadatiaCompass. The concrete type depends only on DeviceType.
        /// </summary>
        public static QuadatiaCompass OpenWateLevelGauge(PRHDevice compassSetting)
        {
            // Same serial sequence as the PRHDevice compass overload. An empty port returns the
            // default compass type without a dialog.
            if (compassSetting.PortName == "")
            {
                return QuadatiaCompassFactory.CreateQuadatiaCompass(PRHMessageType.QuadatiaCompass);
            }

            QuadatiaCompass compassDevice = QuadatiaCompassFactory.CreateQuadatiaCompass(
                compassSetting.DeviceType);

            compassDevice.DeviceSetting = compassSetting.PortName + '_'
                + compassSetting.BaudRate.ToString();

            SerialPort serialPortGps = ((SystemSerialPort)compassDevice.Comm)._innerComm;
            serialPortGps.PortName = compassSetting.PortName;
            serialPortGps.BaudRate = compassSetting.BaudRate;
            serialPortGps.DataBits = compassSetting.Settings.DataBits;
            serialPortGps.StopBits = compassSetting.Settings.StopBits;
            serialPortGps.Parity = compassSetting.Settings.Parity;
            serialPortGps.Handshake = compassSetting.Settings.Handshake;
            serialPortGps.DtrEnable = compassSetting.Settings.DtrEnable;
            serialPortGps.RtsEnable = compassSetting.Settings.RtsEnable;

            compassDevice.IsMessageMode = false;

            if (!compassDevice.Open())
            {
                MessageBox.Show(Resources.StringOpenPRHDPortError, Resources.StringWarning,
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.DefaultDesktopOnly);

                return QuadatiaCompassFactory.CreateQuadatiaCompass(
                    PRHMessageType.QuadatiaCompass);
            }
            return compassDevice;
        }
        #endregion

        #region gps压倾一体机
        /// <summary>
        /// Opens a combined GPS and pressure-tilt unit over serial. The dummy type is the fallback
        /// for every case that does not open.
        /// </summary>
        public static IntegratedDevice OpenIntegratedDevice(IntegratedDeviceConfig integratedSetting)
        {
            // No port configured means no unit is used, so the dummy device is returned without a
            // warning.
            if (integratedSetting.PortName == "")
            {
                return IntegratedFactory.CreateIntegratedDevice(IntegratedDeviceType.dummy);
            }

            // DeviceType selects the concrete integrated class, which must expose a
            // SystemSerialPort for the cast below.
            IntegratedDevice integratedDevice = IntegratedFactory.CreateIntegratedDevice(
                integratedSetting.DeviceType);

            integratedDevice.DeviceSetting = integratedSetting.PortName + '_' + integratedSetting.BaudRate.ToString();

            SerialPort serialPortGps = ((SystemSerialPort)integratedDevice.Comm)._innerComm;
            serialPortGps.PortName = integratedSetting.PortName;
            serialPortGps.BaudRate = integratedSetting.BaudRate;
            serialPortGps.DataBits = integratedSetting.Settings.DataBits;
            serialPortGps.StopBits = integratedSetting.Settings.StopBits;
            serialPortGps.Parity = integratedSetting.Settings.Parity;
            serialPortGps.Handshake = integratedSetting.Settings.Handshake;
            serialPortGps.DtrEnable = integratedSetting.Settings.DtrEnable;
            serialPortGps.RtsEnable = integratedSetting.Settings.RtsEnable;

            integratedDevice.IsMessageMode = false;

            // A failed Open shows the integrated-port error text.
            if (!integratedDevice.Open())
            {
                MessageBox.Show(Resources.StrOpenIntegratedPortError, Resources.StringWarning,
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.DefaultDesktopOnly);
                // The fallback is again the dummy type, so callers can test for it instead of
                // null.
                return IntegratedFactory.CreateIntegratedDevice(IntegratedDeviceType.dummy);
            }
            return integratedDevice;
        }
        #endregion
    }
}
