namespace FCollector.Functions
{
    public partial class UnitSystem
    {
        /// <summary>
        /// Metres per second in one unit of the current speed unit: a value in m/s divided by it
        /// is in that unit (0.3048 for ft/s, 1 for m/s).
        /// </summary>
        public double VelTimes
        {
            get { return 1.0 / FCollector.DataStruct.iFlowUnit.ChangeSpeedUnit(1.0, Speedunit); }
        }

        /// <summary>
        /// Metres in one unit of the current length unit: a value in metres divided by it is in
        /// that unit (0.3048 for ft, 1 for m).
        /// </summary>
        public double LenTimes
        {
            get { return 1.0 / FCollector.DataStruct.iFlowUnit.ChangeLengthUnit(1.0, Lengthunit); }
        }
    }
}
