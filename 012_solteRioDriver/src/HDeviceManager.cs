/*
 * Builds Quadatia flow and water-level device objects from a port setting, copies that setting
 * onto the device's underlying SerialPort and opens it. When the port name is empty, the static
 * openers hand back a default device without configuring or opening it. When opening fails, they
 * show a warning box and hand back a default device. OpenQuadatiaIFlowBreak sends a timed break
 * after a successful open, and the instance Break method does the same on a communication object
 * the caller already holds.
 */
using FCollector.DataStruct;
using System.IO.Ports;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;

namespace solteRioDriver
{
    /// <summary>
    /// Factory helpers that build Quadatia devices, apply serial settings and open them, falling back to
    /// default devices when no port can be used.
    /// </summary>
    public class HDeviceManager
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static QuadatiaHIFlow OpenQuadatiaIFlow(IFlowDevice comSetting)
        {
            QuadatiaHIFlow device;
            // Only the exact empty string selects the default device; a null port name fails this
            // test and goes on to configuration.
            if (comSetting.PortName == "")
            {
                return QuadatiaHIFlowFactory.CreateQuadatiaIFlow(0);
            }
            device = QuadatiaHIFlowFactory.CreateQuadatiaIFlow(comSetting.DeviceType);
            // The setting string joins port and baud with a colon, so "COM3" at 9600 gives
            // "COM3:9600".
            device.DeviceSetting = comSetting.PortName + ":" + comSetting.BaudRate;
            // The cast assumes the factory-built device communicates through SystemSerialPort; any
            // other Comm type throws InvalidCastException here, before the port is opened.
            SerialPort port = ((SystemSerialPort)device.Comm)._innerComm;
            port.PortName = comSetting.PortName;
            port.BaudRate = comSetting.BaudRate;
            port.DataBits = comSetting.Settings.DataBits;
            port.StopBits = comSetting.Settings.StopBits;
            port.Parity = comSetting.Settings.Parity;
            port.Handshake = comSetting.Settings.Handshake;
            port.DtrEnable = comSetting.Settings.DtrEnable;
            port.RtsEnable = comSetting.Settings.RtsEnable;
            device.IsMessageMode = false;
            // On failure, the configured device is dropped and a fresh default one, neither
            // configured nor opened, is returned instead.
            if (!device.Open())
            {
                MessageBox.Show(Properties.Resources.StringOpenIFlowPortError, Properties.Resources.StringWarning, MessageBoxButtons.OK);
                return QuadatiaHIFlowFactory.CreateQuadatiaIFlow(0);
            }
            return device;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static QuadatiaHIFlow OpenQuadatiaIFlowBreak(IFlowDevice comSetting,bool isBreak)
        {
            QuadatiaHIFlow device;
            if (comSetting.PortName == "")
            {
                return QuadatiaHIFlowFactory.CreateQuadatiaIFlow(0);
            }
            device = QuadatiaHIFlowFactory.CreateQuadatiaIFlow(comSetting.DeviceType);
            device.DeviceSetting = comSetting.PortName + ":" + comSetting.BaudRate;
            SerialPort port = ((SystemSerialPort)device.Comm)._innerComm;
            // DTR and RTS are forced on by writing true into the caller's settings, so the values
            // the caller supplied for these two lines are replaced before they reach the port.
            comSetting.Settings.DtrEnable = true;
            comSetting.Settings.RtsEnable = true;
            port.PortName = comSetting.PortName;
            port.BaudRate = comSetting.BaudRate;
            port.DataBits = comSetting.Settings.DataBits;
            port.StopBits = comSetting.Settings.StopBits;
            port.Parity = comSetting.Settings.Parity;
            port.Handshake = comSetting.Settings.Handshake;
            port.DtrEnable = comSetting.Settings.DtrEnable;
            port.RtsEnable = comSetting.Settings.RtsEnable;
            device.IsMessageMode = false;
            if (!device.Open())
            {
                MessageBox.Show(Properties.Resources.StringOpenIFlowPortError, Properties.Resources.StringWarning, MessageBoxButtons.OK);
                return QuadatiaHIFlowFactory.CreateQuadatiaIFlow(0);
            }
            // The break is sent only after a successful open: the line is held in break for 400
            // ms, then the method waits another 1000 ms, so a call with isBreak set blocks for at
            // least 1.4 seconds.
            if (isBreak)
            {
                port.BreakState = true;
                System.Threading.Thread.Sleep(400);
                port.BreakState = false;
                System.Threading.Thread.Sleep(1000);
            }
            return device;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Break(ICommunication comm, IFlowDevice device)
        {
            try
            {
                // After a 50 ms pause, the line is held in break for 400 ms. Any exception from
                // the cast or from setting BreakState, such as on a closed port, is caught and
                // discarded, so the caller gets no sign of it.
                System.Threading.Thread.Sleep(50);
                System.IO.Ports.SerialPort port = ((SystemSerialPort)comm)._innerComm;
                port.BreakState = true;
                System.Threading.Thread.Sleep(400);
                port.BreakState = false;
            }
            catch
            {

            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static QuadatiaWaterLevel OpenQuadatiaWaterLevel(solteRioDriver.DeviceDataStruct.LevelDevice comSetting)
        {
            QuadatiaWaterLevel device;
            // The empty-port and failed-open paths both fall back to a WFH2A water-level device,
            // whatever DeviceType the setting names.
            if (comSetting.PortName == "")
            {
                return QuadatiaHIFlowFactory.CreateQuadatiaWaterLevel(solteRioDriver.Controls.WaterLevelDataType.WFH2A);
            }
            device = QuadatiaHIFlowFactory.CreateQuadatiaWaterLevel(comSetting.DeviceType);
            device.DeviceSetting = comSetting.PortName + ":" + comSetting.BaudRate;
            SerialPort port = ((SystemSerialPort)device.Comm)._innerComm;
            // As in the break variant, DTR and RTS are stored as true in the caller's settings
            // before they are copied to the port.
            comSetting.Settings.DtrEnable = true;
            comSetting.Settings.RtsEnable = true;
            port.PortName = comSetting.PortName;
            port.BaudRate = comSetting.BaudRate;
            port.DataBits = comSetting.Settings.DataBits;
            port.StopBits = comSetting.Settings.StopBits;
            port.Parity = comSetting.Settings.Parity;
            port.Handshake = comSetting.Settings.Handshake;
            port.DtrEnable = comSetting.Settings.DtrEnable;
            port.RtsEnable = comSetting.Settings.RtsEnable;
            device.IsMessageMode = false;
            if (!device.Open())
            {
                MessageBox.Show(Properties.Resources.StringOpenIFlowPortError, Properties.Resources.StringWarning, MessageBoxButtons.OK);
                return QuadatiaHIFlowFactory.CreateQuadatiaWaterLevel(solteRioDriver.Controls.WaterLevelDataType.WFH2A);
            }
            return device;
        }
    }
}
