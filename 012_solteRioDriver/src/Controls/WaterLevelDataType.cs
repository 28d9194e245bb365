/*
 * Enum of water level data kinds with two names for one value.
 */
namespace solteRioDriver.Controls
{
    public enum WaterLevelDataType
    {
        WFH2A,
        /// <summary>
        /// Alias of WFH2A, so both names equal zero.
        /// </summary>
        H_Info = WFH2A,
    }
}
