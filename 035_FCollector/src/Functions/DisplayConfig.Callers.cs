namespace FCollector.Functions
{
    public partial class DisplayConfig
    {
        // Display items of the H collector's status panel (current total discharge, X and Y
        // velocity, pressure, averaging interval); shown, like every new item, until the
        // configuration or a reset hides them.
        public ConditionPara CurQTotalStatus = new ConditionPara();
        public ConditionPara XVelStatus = new ConditionPara();
        public ConditionPara YVelStatus = new ConditionPara();
        public ConditionPara PressureStatus = new ConditionPara();
        public ConditionPara AvgIntervalStatus = new ConditionPara();
    }
}
