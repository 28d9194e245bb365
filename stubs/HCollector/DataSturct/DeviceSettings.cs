// Stand-in for the outside HCollector.DataSturct members that the device connection dialogs (043)
// use: the theme colours, the project's device settings (GPS, sounder, PPS, mounting offsets,
// antenna height), the Bluetooth address and the current coordinate system. Written from the
// callers in 043; called members only.
using System;
using System.Drawing;
using HCollector.FunctionClass;

namespace HCollector.DataSturct
{
    public partial class HiMaxSys
    {
        /// <summary>Colours of the running theme.</summary>
        public static ThemeStyle themestyle = new ThemeStyle();

        /// <summary>Address of the Bluetooth GPS picked in the GPS dialog; empty when none.</summary>
        public static string BlutoothAdress = string.Empty;

        /// <summary>Coordinate system of the open project.</summary>
        public static HiMaxCoord CurrentCoord = new HiMaxCoord();
    }

    /// <summary>Colours the dialogs paint themselves with (the dark default theme).</summary>
    public partial class ThemeStyle
    {
        public Color FormBackgroundcolor = Color.FromArgb(81, 81, 81);
        public Color Text_forecolor = Color.White;
        public Color Button_backcolor = Color.FromArgb(64, 64, 64);
    }

    public partial class GpsDevice : ICloneable
    {
        /// <summary>Names of the built-in receiver types; DeviceType indexes it.</summary>
        public static string[] GpsType = Enum.GetNames(typeof(GpsMessageType));

        /// <summary>Index into GpsType; GpsType.Length stands for a custom device.</summary>
        public int DeviceType;

        /// <summary>A copy whose serial settings are a copy too.</summary>
        public object Clone()
        {
            GpsDevice copy = (GpsDevice)MemberwiseClone();
            copy.Settings = (PortSettings)Settings.Clone();
            return copy;
        }
    }

    public partial class SounderDevice : ICloneable
    {
        /// <summary>Mark (event) command the sounder is sent, as text.</summary>
        public string MarkOrder = "";

        /// <summary>A copy whose serial settings are a copy too.</summary>
        public object Clone()
        {
            SounderDevice copy = (SounderDevice)MemberwiseClone();
            copy.Settings = (PortSettings)Settings.Clone();
            return copy;
        }
    }

    public partial class PortSettings : ICloneable
    {
        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>Ports and baud rates of the ZDA time message and of the pulse; "" is no port.</summary>
    public partial class PPSDeviceConfig : ICloneable
    {
        public string ZDAPort = "";
        public int ZDABaudRate = 4800;
        public string PPSPort = "";
        public int PPSBaudRate = 4800;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>Mounting offsets of the attitude sensor, degrees.</summary>
    public partial class DevicePosition : ICloneable
    {
        public float HeadingOffset;
        public float RollOffset;
        public float PitchOffset;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    public partial class NormalBoat
    {
        /// <summary>Height of the GPS antenna above the water line, metres.</summary>
        public double AntennaHeight;
    }
}

namespace HCollector.FunctionClass
{
    public partial class HiMaxTask
    {
        public HCollector.DataSturct.GpsDevice DeviceGPS = new HCollector.DataSturct.GpsDevice();
        public HCollector.DataSturct.GNSSDeviceNet DeviceGPSNet = new HCollector.DataSturct.GNSSDeviceNet();
        public bool IsGPSNetEnable;
        public HCollector.DataSturct.SounderDevice DeviceSounder = new HCollector.DataSturct.SounderDevice();
        public HCollector.DataSturct.PRHDevice DevicePRH = new HCollector.DataSturct.PRHDevice();
        public HCollector.DataSturct.PPSDeviceConfig DevicePPS = new HCollector.DataSturct.PPSDeviceConfig();
        public HCollector.DataSturct.DevicePosition DevicePositionParam = new HCollector.DataSturct.DevicePosition();
    }
}
