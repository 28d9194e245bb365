/*
 * Opens the instruments the collector talks to and hands back device objects. IFlow devices are
 * created by QuadatiaIFlowFactory, and their underlying SerialPort or socket stream is configured
 * from an IFlowDevice setting before Open is called. Failures are reported with a MessageBox and,
 * in some paths, an error-typed device from the factory rather than the unopened one. The GPS,
 * heading, sounder and compass openers pass straight through to DeviceDriver.DeviceManager. The
 * static coms list is shared state: GetComsWithoutBthModem refills it from the registry, and
 * OpenQuadatiaIFlow accepts only port names found in it, so the refill has to run first.
 */
using DeviceDriver;
using DeviceDriver.GpsDriver;
using QUADATIA.CommunicationLibrary;
using HCollector.FunctionClass;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

using static FCollector.DataStruct.IFlowSys;
using FCollector.DataStruct;
using QUADATIA.CommunicationLibrary.GpsCfg;
using HCollector.DataSturct;
using FDeviceDriver.Properties;
using System.Runtime.CompilerServices;

namespace FDeviceDriver
{
    public class FDeviceManager
    {
        //增加获取可用串口的方法 2013年8月23日
        public static List<string> coms = new List<string>();

        /// <summary>
        /// Numeric values cast to the library's enum types. NetCommType switches an IFlow device to
        /// network communication, and the other two constants choose between serial and network GPS
        /// opening.
        /// </summary>
        private const QUADATIA.CommunicationLibrary.GpsCfg.CommType NetCommType = (QUADATIA.CommunicationLibrary.GpsCfg.CommType)6;
        private const NetWorkType DefaultConnectType = 0;
        private const QuadatiaCommunication SerialCommunication = 0;
        private const QuadatiaCommunication NetCommunication = (QuadatiaCommunication)2;

        /// <summary>
        /// 根据型号实例化IFlow对象,设置相应串口参数并打开设备
        /// </summary>
        /// <param name="comSetting">设备类型及串口参数设置</param>
        /// <returns>IFlow设备对象</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static QuadatiaIFlow OpenQuadatiaIFlow(IFlowDevice comSetting)
        {
            // This stays null until the factory returns, so the catch below can hand back null if
            // creation itself throws.
            QuadatiaIFlow dev = null;
            try
            {
                // An empty name gives a PortError device without a warning. A null name is not
                // caught here; it falls through to the coms check, which fails and shows the
                // warning.
                if (comSetting.PortName == "")
                {
                    return QuadatiaIFlowFactory.CreateQuadatiaIFlow(IFlowMessageType.PortError);
                }
                else
                {
                    //判断当前串口号是否可用
                    if (coms.Contains(comSetting.PortName))
                    {
                        dev = QuadatiaIFlowFactory.CreateQuadatiaIFlow(comSetting.DeviceType);
                        dev.DeviceSetting = comSetting.PortName + StringResources.StringTable.GetString(154) + comSetting.BaudRate.ToString();
                        // Reaches into the SystemSerialPort wrapper's inner SerialPort. If the
                        // factory built a device with another Comm type, the cast throws and the
                        // catch turns that into a warning.
                        SerialPort comm = ((SystemSerialPort)dev.Comm)._innerComm;
                        // Publishes the configured port to IFowTask. Only this opener does so; the
                        // Auto and Self variants leave IFowTask.devicePort unchanged.
                        IFowTask.devicePort = comm;
                        // All port settings are written before Open, because SerialPort refuses a
                        // PortName change while the port is open.
                        comm.PortName = comSetting.PortName;
                        comm.BaudRate = comSetting.BaudRate;
                        comm.DataBits = comSetting.Settings.DataBits;
                        comm.StopBits = comSetting.Settings.StopBits;
                        comm.Parity = comSetting.Settings.Parity;
                        comm.Handshake = comSetting.Settings.Handshake;
                        comm.DtrEnable = comSetting.Settings.DtrEnable;
                        comm.RtsEnable = comSetting.Settings.RtsEnable;
                        dev.IsMessageMode = false;
                        // On failure the warning is shown, but the unopened device is still
                        // returned. OpenQuadatiaIFlowSelf instead swaps in a PortInUse device.
                        if (!dev.Open())
                        {
                            MessageBox.Show(Resources.strOpenIFlowPortError, Resources.strWarning, MessageBoxButtons.OK);
                        }
                        return dev;
                    }
                    else
                    {
                        // The port is not in coms, for example COM7 when the list holds only COM1
                        // and COM3, so the method warns and returns a PortError device.
                        MessageBox.Show(Resources.strOpenIFlowPortError, Resources.strWarning, MessageBoxButtons.OK);
                        return QuadatiaIFlowFactory.CreateQuadatiaIFlow(IFlowMessageType.PortError);
                    }
                }
            }
            catch
            {
                // Any exception above lands here. dev is then null or a partly configured device,
                // depending on where the failure happened.
                MessageBox.Show(Resources.strOpenIFlowPortError, Resources.strWarning, MessageBoxButtons.OK);
                return dev;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static QuadatiaIFlow OpenQuadatiaIFlowAuto(IFlowDevice comSetting)
        {
            QuadatiaIFlow dev = null;
            // Same configuration as OpenQuadatiaIFlow, but it skips the available-port check and shows
            // no warning; the result of Open is ignored and the device is returned either way.
            if (comSetting.PortName != "")
            {
                dev = QuadatiaIFlowFactory.CreateQuadatiaIFlow(comSetting.DeviceType);
                dev.DeviceSetting = comSetting.PortName + StringResources.StringTable.GetString(154) + comSetting.BaudRate.ToString();
                SerialPort comm = ((SystemSerialPort)dev.Comm)._innerComm;
                comm.PortName = comSetting.PortName;
                comm.BaudRate = comSetting.BaudRate;
                comm.DataBits = comSetting.Settings.DataBits;
                comm.StopBits = comSetting.Settings.StopBits;
                comm.Parity = comSetting.Settings.Parity;
                comm.Handshake = comSetting.Settings.Handshake;
                comm.DtrEnable = comSetting.Settings.DtrEnable;
                comm.RtsEnable = comSetting.Settings.RtsEnable;
                dev.IsMessageMode = false;
                dev.Open();
                return dev;
            }
            return QuadatiaIFlowFactory.CreateQuadatiaIFlow(IFlowMessageType.PortError);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static QuadatiaIFlow OpenQuadatiaIFlowNet(IFlowDevice comSetting)
        {
            QuadatiaIFlow dev = null;
            // PortName serves only as a presence check here. The connection string itself is built
            // from IP and PortNumber, so a port number of 0 is rejected even when an IP is set.
            if (comSetting.PortName != "" && comSetting.PortNumber != 0)
            {
                dev = QuadatiaIFlowFactory.CreateQuadatiaIFlow(comSetting.DeviceType);
                dev.DeviceSetting = comSetting.IP + StringResources.StringTable.GetString(154) + comSetting.PortNumber.ToString();
                // CommunicationBy is set before Comm is cast to SocketStreamEx. This method has no
                // catch, so an InvalidCastException from that cast reaches the caller.
                dev.CommunicationBy = NetCommType;
                ((SocketStreamEx)dev.Comm).ConnectType = DefaultConnectType;
                dev.IsMessageMode = false;
                // A failed connect yields a NetError device, so callers never receive the unopened
                // network device.
                if (!dev.Open())
                {
                    MessageBox.Show(Resources.strOpenIFlowNetError, Resources.strWarning, MessageBoxButtons.OK);
                    return QuadatiaIFlowFactory.CreateQuadatiaIFlow(IFlowMessageType.NetError);
                }
                return dev;
            }
            return QuadatiaIFlowFactory.CreateQuadatiaIFlow(IFlowMessageType.NetError);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static QuadatiaIFlow OpenQuadatiaIFlowSelf(IFlowDevice comSetting)
        {
            QuadatiaIFlow dev = null;
            // Uses the same serial setup as OpenQuadatiaIFlowAuto, but the result of Open matters
            // here. A failure shows a warning and returns a PortInUse device, and an empty name
            // also gives PortInUse, without a warning.
            if (comSetting.PortName != "")
            {
                dev = QuadatiaIFlowFactory.CreateQuadatiaIFlow(comSetting.DeviceType);
                dev.DeviceSetting = comSetting.PortName + StringResources.StringTable.GetString(154) + comSetting.BaudRate.ToString();
                SerialPort comm = ((SystemSerialPort)dev.Comm)._innerComm;
                comm.PortName = comSetting.PortName;
                comm.BaudRate = comSetting.BaudRate;
                comm.DataBits = comSetting.Settings.DataBits;
                comm.StopBits = comSetting.Settings.StopBits;
                comm.Parity = comSetting.Settings.Parity;
                comm.Handshake = comSetting.Settings.Handshake;
                comm.DtrEnable = comSetting.Settings.DtrEnable;
                comm.RtsEnable = comSetting.Settings.RtsEnable;
                dev.IsMessageMode = false;
                if (!dev.Open())
                {
                    MessageBox.Show(Resources.strOpenIFlowPortError, Resources.strWarning, MessageBoxButtons.OK);
                    return QuadatiaIFlowFactory.CreateQuadatiaIFlow(IFlowMessageType.PortInUse);
                }
                return dev;
            }
            return QuadatiaIFlowFactory.CreateQuadatiaIFlow(IFlowMessageType.PortInUse);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static QuadatiaGpsEx OpenQuadatiaGps(GpsDevice gpsSetting)
        {
            // SerialCommunication and NetCommunication tell DeviceDriver.DeviceManager which
            // transport to use; both GPS openers share the same underlying method.
            return DeviceDriver.DeviceManager.OpenQuadatiaGps(gpsSetting, SerialCommunication);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static QuadatiaGpsEx OpenQuadatiaGpsNet(GNSSDeviceNet gpsNetSetting)
        {
            return DeviceDriver.DeviceManager.OpenQuadatiaGps(gpsNetSetting, NetCommunication);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static QuadatiaGpsEx OpenHeadingGps(GpsDevice gpsSetting, PRHDevice compassSetting)
        {
            // This and the two openers below are pure pass-throughs, so all heading, sounder and
            // compass handling happens in DeviceDriver.DeviceManager.
            return DeviceDriver.DeviceManager.OpenHeadingGps(gpsSetting, compassSetting);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static QuadatiaSounder OpenQuadatiaSounder(SounderDevice sounderSetting)
        {
            return DeviceDriver.DeviceManager.OpenQuadatiaSounder(sounderSetting);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static QuadatiaCompass OpenQuadatiaCompass(PRHDevice compassSetting)
        {
            return DeviceDriver.DeviceManager.OpenQuadatiaCompass(compassSetting);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<string> GetComsWithoutBthModem()
        {
            try
            {
                // Windows lists the serial ports it currently knows under this key. OpenSubKey
                // returns null when the key is absent.
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("HARDWARE\\DEVICEMAP\\SERIALCOMM");
                // A null key throws here, and the catch then returns the previous coms list
                // untouched.
                var valuenames = key.GetValueNames();
                // The list is replaced only after the value names are read. A failure inside the
                // loop therefore returns a partially filled new list.
                coms = new List<string>();
                for (int i = 0; i < valuenames.Count(); i++)
                {
                    // Each value's data is the port name, such as COM3. The value names themselves
                    // are device paths and are not kept.
                    coms.Add((string)key.GetValue(valuenames[i]));
                }
                return coms;
            }
            catch
            {
                return coms;
            }
        }
    }
}
