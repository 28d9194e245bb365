/*
 * A plain data holder whose members are all public read-write auto-properties with no validation,
 * so any value is stored as given. The empty constructor leaves numbers at zero, flags false and
 * dates at DateTime.MinValue.
 */
using System;

namespace iHDataProcess
{
    public class MergedData
    {
        public int RowNumber { get; set; }
        public int Month { get; set; }
        public int Day { get; set; }
        public double Time { get; set; }
        /// <summary>
        /// Not computed from Month, Day or Time; it stays DateTime.MinValue unless assigned.
        /// </summary>
        public DateTime MergedDateTime { get; set; }
        public double WaterLevel { get; set; }
        public double RepresentativeFlowVelocity { get; set; }
        public double AverageFlowVelocity { get; set; }
        public bool IsMonthAutoFilled { get; set; }
        public bool IsDayAutoFilled { get; set; }
        public DateTime TimeTools { get; set; }
        public double LonTools { get; set; }
        public double LatTools { get; set; }
        public double DepthTools { get; set; }
        public double dTemp { get; set; }
        public double dVel { get; set; }
        public double fgap { get; set; }
        public double RhoResult { get; set; }
        public double Vh1Result { get; set; }
        public double Vv1Result { get; set; }
        
        public MergedData()
        {
        }
    }
}
