/*
 * Each OS property runs its own WMI query through ReadOSValue and, when that returns null, uses
 * the ?? operator to fall back to an Environment value; UserName always reads Environment
 * directly.
 */
using System;
using System.Management;

namespace EnvirCollector.Function
{
    /// <summary>
    /// Operating system facts of the local machine for error reports: WMI Win32_OperatingSystem
    /// where WMI answers, else what Environment knows.
    /// </summary>
    public static class ComputerInfo
    {
        /// <summary>
        /// 操作系统名称
        /// </summary>
        public static string OS_Caption
        {
            get { return ReadOSValue("Caption") ?? Environment.OSVersion.VersionString; }
        }

        /// <summary>
        /// 系统位数
        /// </summary>
        public static string ProcessorArchitecture
        {
            // The fallback tests the bitness of the operating system, not of the running process.
            get { return ReadOSValue("OSArchitecture") ?? (Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit"); }
        }

        /// <summary>
        /// 系统版本号
        /// </summary>
        public static string Os_Version
        {
            get { return ReadOSValue("Version") ?? Environment.OSVersion.Version.ToString(); }
        }

        /// <summary>
        /// 当前用户名
        /// </summary>
        public static string UserName
        {
            get { return Environment.UserName; }
        }

        static string ReadOSValue(string property)
        {
            try
            {
                // The property name goes into the query text as given, so it must be a valid
                // Win32_OperatingSystem property; an invalid name throws and the method returns
                // null.
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT " + property + " FROM Win32_OperatingSystem"))
                {
                    foreach (ManagementBaseObject mo in searcher.Get())
                    {
                        object value = mo[property];
                        // The first non-null value wins and is returned trimmed, even when blank,
                        // so a blank value does not trigger the Environment fallback.
                        if (value != null)
                        {
                            return value.ToString().Trim();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Reached on any exception, when there are no instances, or when every value is null.
            return null;
        }
    }
}
