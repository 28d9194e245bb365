/*
 * Holds integrated navigation data and hands it to a parser through IoProcess, since each instance
 * registers itself there on construction. After filling the fields, the parser calls OnGetNewData,
 * which raises GetNewData with this same instance. Reset zeroes the numeric values and gives the
 * time and status members fresh defaults.
 */
using System;

using HCollector.FunctionClass;
using HCollector.DataSturct;
using HCollector.IoProcess;
using QUADATIA.CommunicationLibrary;

namespace DeviceDriver.IntegratedDriver
{
    public class IntegratedProtocol : IntegratedInfo,IDataType
    {
         //定义GPS消息回调方法
        public delegate void GetNewDataHandle(IntegratedInfo Info);
         //定义GPS消息事件,当GPS解析程序解析到数据后会产生该事件,上层应用程序调用者可以为该事件绑定事件处理程序
        public event GetNewDataHandle GetNewData;
         //当需要触发事件时，在解析器中调用当前接口
        public void OnGetNewData() {
            // With no subscribers, no event is raised.
            if (GetNewData!=null) {
                GetNewData(this);
            }
        }
        //重置数据
        public virtual void Reset()
        {
            Heave = 0;
            Vu = 0;
            Pitch = 0;
            Roll = 0;
            Latitude = 0;
            Longitude = 0;
            Heigh = 0;
            Ve = 0;
            Vn = 0;
            Nsv = 0;
            Age = 0;
            Time = new DateTime();
            Flag = 0;
            Warning = new WarningStatus();
            VodoStatus = new OdoStatus();
            // GPSVelStatus is assigned to itself, so Reset leaves its current value in place.
            GPSVelStatus = GPSVelStatus;
            GINSStatus = new IntegratedQuality();
            Quality = new RPHQuality();
            AlignStatusQuality =new AlignStatus();
            GpsWeek = 0;
            GpsTime = 0;
            Heading = 0;
            GpsHeadingStatus = new GPSHeadingStatus();
            HeadingValid =false ;


        }
        public IntegratedProtocol()
        {
            // Each instance, including those of derived types, is passed to IoProcess.AddMsgType
            // during construction.
            IoProcess.AddMsgType(this);
        }

    }
}
