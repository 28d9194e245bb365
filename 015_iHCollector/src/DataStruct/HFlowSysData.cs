namespace iHCollector.DataStruct
{
    /// <summary>
    /// The instrument's state as the latest processed ping reported it.
    /// </summary>
    public class HFlowSysData
    {
        public HFlowSpec QSpec = new HFlowSpec();
    }

    public class HFlowSpec
    {
        public HSensorState Sensor = new HSensorState();
    }

    /// <summary>
    /// Attitude sensor readings, in degrees.
    /// </summary>
    public class HSensorState
    {
        public float Pitch;
    }
}
