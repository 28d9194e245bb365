/*
 * Defines the data exchanged with an unmanned surface vessel and the messages sent to it. USVData
 * bundles the current mode, the routine and return-home messages, the return-home settings, the
 * waypoint buffer and the latest readings. Clone produces a copy that has its own waypoint array.
 * Each message class carries a MessageId. For OtherMessage, ReStartMessage and HomeModeSetMessage
 * the setter ignores the assigned value, so the Id stays fixed to that kind of message.
 * ClearAllTrackPointsMessage lets callers set any Id.
 */
using System;

namespace SounderCollection.DataStructs.USVDataStuct
{
    public class USVData : ICloneable
    {
        public MODE_TYPE ModeType;				        //航模式类型
        public GeneralMessage geMeassage;               //常规信息 
        public HomeModeSetMessage homeSetParam;         //返航控制参数设置  航母返航模式
        public GeneralMessage homeMeassage;             //返航控制实时信息  航母返航模式
        public HeadingPointData[] HeadingPoints;		//航向点数据缓冲区  自动航行模式

        public float VoltageValue;				//电压值
        public float SpeedValue;				//速度值
        /// <summary>
        /// This count is stored separately from HeadingPoints.Length, and Clone copies both
        /// independently, so nothing here keeps the two equal.
        /// </summary>
        public ushort HeadingPointNumber;		//航向点数
        public byte Result;						//操作结果

        /// <summary>
        /// Copies each field to a new instance. The waypoint array is allocated fresh and filled
        /// with Array.Copy, so resizing or replacing entries in the clone's array leaves this
        /// object's array untouched. HeadingPoints must not be null here, because its Length is
        /// read.
        /// </summary>
        public object Clone()
        {
            USVData USVClone = new USVData();
            USVClone.ModeType = this.ModeType;
            USVClone.geMeassage = this.geMeassage;
            USVClone.homeMeassage = this.homeMeassage;
            USVClone.homeSetParam = this.homeSetParam;
            USVClone.VoltageValue = this.VoltageValue;
            USVClone.SpeedValue = this.SpeedValue;
            USVClone.HeadingPointNumber = this.HeadingPointNumber;
            USVClone.Result = this.Result;
            // The new array is allocated before copying so that it has the same length as the
            // source. For an empty source, both arrays are zero-length and Array.Copy copies
            // nothing.
            USVClone.HeadingPoints = new HeadingPointData[this.HeadingPoints.Length];
            Array.Copy(this.HeadingPoints, USVClone.HeadingPoints, this.HeadingPoints.Length);
            return USVClone;
        }

        /// <summary>
        /// Gives every reference field an object and gives HeadingPoints an empty array, so Clone
        /// works on a freshly constructed instance.
        /// </summary>
        public USVData()
        {
            geMeassage = new GeneralMessage();
            homeMeassage = new GeneralMessage();
            HeadingPoints = new HeadingPointData[0];
            homeSetParam = new HomeModeSetMessage();
        }
    }
    /// <summary>
    /// 清空航向点消息
    /// </summary>
    public class ClearAllTrackPointsMessage
    {
        /// <summary>
        /// Unlike the other message classes, id has no initializer, so it holds the enum's default
        /// value until it is set.
        /// </summary>
        private MessageId id;
        /// <summary>
        /// 航向点消息标识
        /// </summary>
        public MessageId Id
        {
            get { return id; }
            set { id = value; }
        }
    }
    /// <summary>
    /// 其他消息
    /// </summary>
    public class OtherMessage
    {
        private MessageId id = MessageId.Other;
        public MessageId Id { get => this.id; set => this.id = MessageId.Other; }
    }
    /// <summary>
    /// 下发航母重启
    /// </summary>
    public class ReStartMessage
    {
        private MessageId id = MessageId.ReStart;
        public MessageId Id { get => this.id; set => this.id = MessageId.ReStart; }
    }
    /// <summary>
    /// 航母返航控制参数设置
    /// </summary>
    public class HomeModeSetMessage
    {
        private MessageId id = MessageId.HomeModeSet;
        /// <summary>
        /// Each flag below is stored as a raw byte. No range is checked on set, so any value from 0
        /// to 255 is kept exactly as given.
        /// </summary>
        private byte workingMode;
        private byte manipulationMode;
        private byte controlAbnormal;
        private byte communicationException;
        private byte finishTask;
        private byte leakBack;
        private byte lowBattery;
        private float lowBatteryValue;
        private byte highTemperature;
        private float highTemperatureValue;

        /// <summary>
        /// 消息标识
        /// </summary>
        public MessageId Id
        {
            get { return id; }
            set { id = MessageId.HomeModeSet; }
        }
        /// <summary>
        /// 工作方式
        /// </summary>
        public byte WorkingMode
        {
            get { return workingMode; }
            set { workingMode = value; }
        }
        /// <summary>
        /// 操作模式
        /// </summary>
        public byte ManipulationMode
        {
            get { return manipulationMode; }
            set { manipulationMode = value; }
        }
        /// <summary>
        /// 控制异常
        /// </summary>
        public byte ControlAbnormal
        {
            get { return controlAbnormal; }
            set { controlAbnormal = value; }
        }
        /// <summary>
        /// 通信异常
        /// </summary>
        public byte CommunicationException
        {
            get { return communicationException; }
            set { communicationException = value; }
        }
        /// <summary>
        /// 任务结束
        /// </summary>
        public byte FinishTask
        {
            get { return finishTask; }
            set { finishTask = value; }
        }
        /// <summary>
        /// 漏水返回
        /// </summary>
        public byte LeakBack
        {
            get { return leakBack; }
            set { leakBack = value; }
        }
        /// <summary>
        /// 低电量
        /// </summary>
        public byte LowBattery
        {
            get { return lowBattery; }
            set { lowBattery = value; }
        }
        /// <summary>
        /// 低电量值
        /// </summary>
        public float LowBatteryValue
        {
            get { return lowBatteryValue; }
            set { lowBatteryValue = value; }
        }
        /// <summary>
        /// 高温
        /// </summary>
        public byte HighTemperature
        {
            get { return highTemperature; }
            set { highTemperature = value; }
        }
        /// <summary>
        /// 高温值
        /// </summary>
        public float HighTemperatureValue
        {
            get { return highTemperatureValue; }
            set { highTemperatureValue = value; }
        }
    }
}
