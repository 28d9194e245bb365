using System;
using System.Management;

namespace EnvirCollector.Function
{
    /// <summary>
    /// Reads hardware serial numbers of the local machine through WMI. Where WMI gives no answer
    /// (no WMI service, no such instance), the result is null, so it matches no key text.
    /// </summary>
    public static class PhysicalDetect
    {
        /// <summary>
        /// 获取BIOS序列号
        /// </summary>
        public static string GetBIOSSerialNumber()
        {
            return ReadFirstValue("Win32_BIOS", "SerialNumber");
        }

        /// <summary>
        /// 获取硬盘序列号(第一块物理硬盘)
        /// </summary>
        public static string GetHardDiskSerialNumber()
        {
            return ReadFirstValue("Win32_PhysicalMedia", "SerialNumber");
        }

        /// <summary>
        /// 读取WMI类第一个非空属性值
        /// </summary>
        static string ReadFirstValue(string wmiClass, string property)
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT " + property + " FROM " + wmiClass))
                {
                    foreach (ManagementBaseObject mo in searcher.Get())
                    {
                        object value = mo[property];
                        if (value != null && value.ToString().Trim() != string.Empty)
                        {
                            return value.ToString().Trim();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }
    }
}
