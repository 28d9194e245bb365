/*
 * Holds the serial settings for a self-contained ADCP device: device type, display name, port
 * name, baud rate and a PortSettings object, with no network fields. The constructor sets the
 * IFlowSelf type and 115200 baud, and Clone copies each field onto a newly constructed instance,
 * passing Settings through its own Clone.
 */
using System;
using HCollector.DataSturct;

namespace FCollector.DataStruct
{
    /// <summary>
    /// 潜入是D-ADCP测流任务。
    /// </summary>
    public class SelfcontainedDevice : ICloneable
    {
        /// <summary>
        /// 选择PayLoader设备类型。
        /// </summary>
        public IFlowMessageType DeviceType;
        /// <summary>
        /// PayLoader设备类型的名称。
        /// </summary>
        public string FormatName;
        /// <summary>
        /// PayLoader USB热插拔口的序列号。
        /// </summary>
        public string PortName;
        /// <summary>
        /// 通讯波特率。
        /// </summary>
        public int BaudRate;
        /// <summary>
        /// 串口通讯设定。
        /// </summary>
        public PortSettings Settings;
        /// <summary>
        /// 深度拷贝。
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            SelfcontainedDevice ds = new SelfcontainedDevice();
            ds.PortName = this.PortName;
            ds.BaudRate = this.BaudRate;
            // Settings must not be null here. The constructor always creates one, but a null
            // assigned later makes this call throw.
            ds.Settings = (PortSettings)this.Settings.Clone();
            ds.DeviceType =this.DeviceType;
            ds.FormatName = this.FormatName; 
            return ds;
        }
        /// <summary>
        /// 潜入式初始化。
        /// </summary>
        public SelfcontainedDevice()
        {
            this.DeviceType = IFlowMessageType.IFlowSelf;
            PortName = "";
            BaudRate = 115200;
            Settings = new PortSettings();
            FormatName = "潜入式ADCP系列主机";
        }
    }

}
