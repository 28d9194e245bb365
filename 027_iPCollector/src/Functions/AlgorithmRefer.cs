/*
 * Exposes two averaging routines from a native library using the cdecl calling convention. Callers
 * pass raw pointers, so the memory behind each pointer must already hold data laid out the way the
 * native side expects.
 */
using iPCollector.DataStruct;
using System;
using System.Runtime.InteropServices;

namespace iPCollector.Functions
{
    /// <summary>
    /// 设置算法参考层的
    /// </summary>
    public static class AlgorithmRefer
    {
        [DllImport("brateZaArithmetic.dll", EntryPoint = "CaculateAverage",
            CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern void CaculateAverage(IntPtr paraSet);

        /// <summary>
        /// Takes three pointers: the parameter set, an original data record and a temporary
        /// velocity buffer.
        /// </summary>
        [DllImport("brateZaArithmetic.dll", EntryPoint = "SingleCaculateAverage",
            CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern void SingleCaculateAverage(IntPtr paraSet, IntPtr oriData, IntPtr tmpVel);
    }
}
