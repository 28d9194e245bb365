namespace FCollector.Functions
{
    public partial class UnitSystem
    {
        /// <summary>
        /// Unit of the trap delays (TDMax) in the device parameter list: microseconds.
        /// </summary>
        public string DelayMChar
        {
            get { return "\u00b5s"; }
        }

        /// <summary>
        /// Unit of the time constants and delays (TAU, Delay, InhTimeMax, PD Off) in the device
        /// parameter list: microseconds.
        /// </summary>
        public string GTPChar
        {
            get { return "\u00b5s"; }
        }

        /// <summary>
        /// Unit of the phase-detector gains, attenuation and noise levels: volts.
        /// </summary>
        public string PDToDiameter_VChar
        {
            get { return "V"; }
        }

        /// <summary>
        /// Unit text shown in the labels of the phase-detector gains: volts.
        /// </summary>
        public string PDToDiameter_VUnit
        {
            get { return "V"; }
        }
    }
}
