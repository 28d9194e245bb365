using System;
using QUADATIA.CommunicationLibrary;
using HCollector.DataSturct;

namespace  DeviceDriver.PPS
{
    /// <summary>
    /// Time record from ZDA sentences; marks itself valid and raises GetNewData with itself as the payload.
    /// </summary>
    public class PPSZDAProtocol: HCollector.DataSturct.PPSInfo, QUADATIA.CommunicationLibrary.IDataType
    {
        public event GetNewDataHandle GetNewData;
        public delegate void GetNewDataHandle(PPSInfo Info);
        /// <summary>
        /// 标记获得新数据
        /// </summary>
        public void OnGetNewData()
        {

            Valid = true;
            if (GetNewData != null)
                GetNewData(this);
        }
        /// <summary>
        /// 复位
        /// </summary>
        public void Reset()
        {
            this.Valid = false;
            this.Time = new DateTime( );
            this.Flag = 0;
        }

        public PPSZDAProtocol()
        {
            Reset();
            // Set after Reset so the equipment type is never cleared by it.
            this.EquipmentType = PPSType.Garmin;
        }
    }	   

}
