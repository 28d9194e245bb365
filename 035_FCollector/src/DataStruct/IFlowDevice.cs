/*
 * Holds the connection settings for one iFLOW device, reached either through a USB serial port
 * (PortName, BaudRate) or over TCP (IP, PortNumber), along with a PortSettings object. The
 * constructor fills in working defaults, and Clone builds a new instance and copies each field
 * across, passing Settings through its own Clone instead of sharing the reference.
 */
using System;
using HCollector.DataSturct;

namespace FCollector.DataStruct
{
    /// <summary>
    /// iFLOW测流任务。
    /// </summary>
    public class IFlowDevice : ICloneable
    {
        /// <summary>
        /// 选择iFLOW设备类型。
        /// </summary>
        public IFlowMessageType DeviceType;
        /// <summary>
        /// iFLOW设备类型的名称。
        /// </summary>
        public string FormatName;
        /// <summary>
        /// iFLOW USB热插拔口的序列号。注：当DeviceType=IFlowUSB，该属性才有意义
        /// </summary>
        public string PortName;
        /// <summary>
        /// 通讯波特率。注：当DeviceType=IFlowUSB，该属性才有意义
        /// </summary>
        public int BaudRate;
        /// <summary>
        /// iFLOW设备的IP地址。
        /// </summary>
        public string IP;
        /// <summary>
        /// 通讯的TCP端口。
        /// </summary>
        public int PortNumber;
        /// <summary>
        /// The constructor always sets this field. Clone calls Settings.Clone without a null check,
        /// so assigning null here makes Clone throw a NullReferenceException.
        /// </summary>
        public PortSettings Settings; 
        /// <summary>
        /// 深度拷贝
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // The copy starts from the constructor's defaults, so a field added to the class keeps
            // its default in the copy unless it is also copied below.
            IFlowDevice ds = new IFlowDevice();
            ds.PortName = this.PortName;
            ds.BaudRate = this.BaudRate;
            ds.Settings = (PortSettings)this.Settings.Clone();
            ds.DeviceType = this.DeviceType;
            ds.FormatName = this.FormatName;
            ds.IP = this.IP;
            ds.PortNumber = this.PortNumber;
            return ds;
        }

        /// <summary>
        /// 初始化。
        /// </summary>
        public IFlowDevice()
        {
            DeviceType = IFlowMessageType.IFlowUSB;
            PortName = "";
            BaudRate = 9600;
            Settings = new PortSettings();
            FormatName = "iFLOW系列主机";
            IP = "127.0.0.1";
            PortNumber = 6000;
        }
    }
}
