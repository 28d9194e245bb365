namespace solviRio.Properties
{
    internal sealed partial class Settings
    {
        // The obfuscator's per-instance start-up hook called from the constructor; it does no work for any job.
        private static void LMfqOBnjQXqA8ASEMS7(object settings)
        {
        }
    }
}
