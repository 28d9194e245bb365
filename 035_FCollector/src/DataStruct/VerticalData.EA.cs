namespace FCollector.DataStruct
{
    public partial class VerticalData
    {
        /// <summary>Largest tilt (degrees) of the profiler's attitude (EA) accepted while this vertical is taken.</summary>
        public float EAMaxTilt;

        /// <summary>Takes the attitude limit for this vertical from the device's precision settings.</summary>
        public void LoadEA(float maxTilt)
        {
            EAMaxTilt = maxTilt;
        }
    }
}
