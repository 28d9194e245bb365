using System;

namespace FCollector.Functions
{
    /// <summary>
    /// 内存回收: frees what closed projects and data files left behind.
    /// </summary>
    public static class GCCollect
    {
        public static void ClearMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }
    }
}
