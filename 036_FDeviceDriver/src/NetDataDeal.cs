/*
 * Process-wide list of file names, shared through a static field, not through struct instances.
 */
using System.Collections.Generic;

namespace FDeviceDriver
{
    public struct NetDataDeal
    {
        public static List<string> FileName = new List<string>();
    }
}
