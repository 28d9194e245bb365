/*
 * Holds one raw record with its high and low corrections, a sampled flag, and speed and height
 * values. OrgData starts as an empty record.
 */
using HCollector.DataSturct;

namespace SCollector.FunctionClass
{
    public class TempPointData
    {
        public SingleRecord OrgData;
        
        public float HighCorrect;
        public float LowCorrect;
        public bool IsSampled;
        public float Speed;
        public float SpeedCorrect;
        public float HeightCorrect;

        public TempPointData()
        {
            OrgData = new SingleRecord();
        }
    }
}
