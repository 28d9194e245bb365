/*
 * Holds the decoded pulse state inherited from PPSInfo, tagged as PosmvGRP7, and hands each
 * decoded group-7 record to whatever handler is assigned to GetPPSPulse.
 */
using System;
using QUADATIA.CommunicationLibrary;
using HCollector.DataSturct;

namespace  DeviceDriver.PPS
{
    public  class PPSPulseProtocol: HCollector.DataSturct.PPSInfo, QUADATIA.CommunicationLibrary.IDataType
    {
        /// <summary>
        /// 获取PPS脉冲事件的Action
        /// </summary>
        public Action<PosmvGroup7> GetPPSPulse;
        PosmvGroup7 grp7;
        /// <summary>
        /// 获取脉冲触发事件
        /// </summary>
        public void OnGetNewPulse(PosmvGroup7 grp7)
        {
            // With no handler assigned, the record is dropped silently.
            if(this.GetPPSPulse!=null)
                this.GetPPSPulse(grp7);
        }
        /// <summary>
        /// 复位
        /// </summary>
        public void Reset()
        {
            this.Valid = false;
            // Puts Time back to DateTime's default value and Flag to zero.
            this.Time = new DateTime( );
            this.Flag = 0;
        }

        public PPSPulseProtocol()
        {
            Reset();
            this.EquipmentType = PPSType.PosmvGRP7;
        }
    }	   

}
