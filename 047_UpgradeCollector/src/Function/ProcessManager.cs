/*
 * Finds running processes by name and reports whether any exist or kills them all. Both public
 * methods go through GetProcess, which turns any lookup exception into null. Each public method
 * also catches its own exceptions, so callers get a boolean and never an exception.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace UpgradeCollector.Function
{
    //进程操作管理类
    public class ProcessManager
    {
        #region 只读属性
        /// <summary>
        /// 根据进程名称获取进程
        /// </summary>
        /// <param name="processName">进程名称</param>
        /// <returns>返回类型为Process[]，出错时返回null</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Process[] GetProcess(string processName)
        {
            Process[] Procs;
            try
            {
                // GetProcessesByName matches the process name without its ".exe" extension and
                // returns an empty array, not null, when nothing matches.
                string ProcessName = processName; Procs = Process.GetProcessesByName(ProcessName);
            }
            catch (Exception ex) { return null; }
            return Procs;
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 进程是否存在
        /// </summary>         
        /// <param name="processName">进程名称</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ProcessIsActive(string processName)
        {
            try
            {
                Process[] arrMyApp = GetProcess(processName);
                // A failed lookup (null) and no match (empty array) both count as not running.
                if (arrMyApp != null && arrMyApp.Length > 0) { return true; }
                return false;
            }
            catch (Exception ex) { return false; }
        }

        /// <summary>          
        /// 杀掉特定的进程
        /// </summary>         
        /// <param name="processName">进程名称</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool KillProcessByName(string processName)
        {
            try
            {
                Process[] arrMyApp = GetProcess(processName);
                // Nothing to kill counts as success, so this also returns true when the lookup
                // failed and gave null.
                if (arrMyApp == null || arrMyApp.Length == 0) { return true; }

                foreach (Process endMyApp in arrMyApp)
                {
                    // Kill does not wait for the process to exit; if one Kill throws, the loop
                    // stops, the remaining processes stay running and the method returns false.
                    endMyApp.Kill();
                }
            }
            catch (Exception ex) { return false; }
            return true;
        }
        #endregion
    }
}
