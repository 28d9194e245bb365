/*
 * Defines a single-member enumeration of IP-and-port kinds.
 */
namespace FDeviceDriver.DataStruct
{
    public enum IPAndPortType
    {
        /// <summary>
        /// Numbered from 1, so the default value 0 matches no named member.
        /// </summary>
        PD0Transfer = 1
    }
}
