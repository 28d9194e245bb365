/*
 * Six thread states numbered 0 to 5; Unstarted is the default.
 */
namespace BriveBex.Threading
{
    public enum ThreadState
    {
        Unstarted,
        Running,
        WaitSleepJoin,
        SuspendRequested,
        Suspended,
        Stopped,
    }
}
