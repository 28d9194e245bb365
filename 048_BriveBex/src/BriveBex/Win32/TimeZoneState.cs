/*
 * Time zone states; Unknown is zero, so it is the default.
 */
namespace BriveBex.Win32
{
    public enum TimeZoneState
    {
        Unknown = 0,
        Standard = 1,
        Daylight = 2,
    }
}
