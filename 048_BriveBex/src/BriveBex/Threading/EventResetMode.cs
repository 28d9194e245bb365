/*
 * Chooses automatic or manual event reset; AutoReset is zero, the default.
 */
namespace BriveBex.Threading
{
    public enum EventResetMode
    {
        AutoReset,
        ManualReset,
    }
}
