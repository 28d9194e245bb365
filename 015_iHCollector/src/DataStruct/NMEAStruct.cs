/*
 * Holds the settings for one serial device and a buffer for the data it sends. NMEADevice keeps
 * the device type, format name, port name, baud rate and port settings, and can return an
 * independent copy of itself. NMEAInfo keeps the raw bytes and their text form, and Reset clears
 * both.
 */
using System;
using HCollector.DataSturct;
using QUADATIA.CommunicationLibrary;


namespace iHCollector.DataStruct
{
    public class NMEADevice:ICloneable
    {
        public DeviceType Device;
        public string FormatName;
        public string PortName;
        public int BaudRate;
        public PortSettings Settings;
        /// <summary>
        /// The defaults are an empty port name, 115200 baud, fresh PortSettings, a Sounder device
        /// and the format name "PD0".
        /// </summary>
        public NMEADevice()
        {
            PortName = "";
            BaudRate = 115200;
            Settings = new PortSettings();
            Device= DeviceType.Sounder;
            FormatName = "PD0";
        }

        public object Clone()
        {
            var nmeadevice = new NMEADevice
            {
                PortName = this.PortName,
                BaudRate = this.BaudRate,
                Settings = (PortSettings)this.Settings.Clone(),
                Device = this.Device,
                FormatName = FormatName
            };
            return nmeadevice;
        }

    }


    public class NMEAInfo : IDataType
    {
        private byte[] oriData;
        private string asciiData;

        public byte[] OriData { get => oriData; set => oriData = value; }
        public string ASCIIData { get => asciiData; set => asciiData = value; }

        public NMEAInfo()
        {
            // Reset is virtual, so an override in a subclass runs here during base construction,
            // before the subclass constructor body.
            Reset();
        }

        

        public virtual void Reset()
        {
            OriData = null;
            ASCIIData = "";
        }
    }




}
