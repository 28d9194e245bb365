/*
 * PPSInfo subclass that raises GetNewData with itself; Reset clears Valid, Time and Flag.
 */
using System;
using QUADATIA.CommunicationLibrary.GpsCfg;
using QUADATIA.CommunicationLibrary;
using HCollector.FunctionClass;
using HCollector.DataSturct;

namespace DeviceDriver.PPS
{
    public class PPSZDAProtocol : PPSInfo, IDataType
    {
        public event GetNewDataHandle GetNewData;
        public delegate void GetNewDataHandle(PPSInfo Info);
        public void OnGetNewData()
        {
            if (GetNewData != null)
                GetNewData(this);
        }

        public void Reset()
        {
            Valid = false;
            // new DateTime() is DateTime.MinValue.
            Time = new DateTime();
            Flag = 0;
        }

        public PPSZDAProtocol()
        {
            
        }
    }
}
