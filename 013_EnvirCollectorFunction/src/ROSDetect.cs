/*
 * Reads operating system and machine details from the .NET Environment class and from WMI. The
 * static properties return live values such as user, machine and domain names, tick count and page
 * size, plus an OS label that GetOsVersion builds by mapping the major and minor version to
 * resource strings. GetGeneralSystemInfo reads general Environment values, every special folder
 * path and the machine, user and process environment variables, and then calls GetPhicnalInfo to
 * walk the Win32_ComputerSystem properties. GetPhisicalMemory adds up the Capacity values of the
 * Win32_PhysicalMemory instances into megabytes. The class keeps no fields, so every member reads
 * fresh values each time it is called.
 */
using System;
using System.Collections;
using System.Management;
using EnvirCollector.Properties;

namespace EnvirCollector.Function
{
    #region OSEnvironmentInfo Class
    public class ROSDetect
        {
            #region 初始化
            public static string UserName
            {
                get { return Environment.UserName; }
            }

            /// <summary>
            /// The label and the service pack are joined by " ：". For example, version 6.1 with
            /// "Service Pack 1" gives Resources.strMSWin7 followed by " ：Service Pack 1". When no
            /// service pack is installed, the text ends with the separator.
            /// </summary>
            public static string OSVersion
            {
                get
                {
                    return GetOsVersion(Environment.OSVersion.Version) + " ：" +
                           Environment.OSVersion.ServicePack;
                }
            }

           
            public static string MachineName
            {
                get { return Environment.MachineName; }
            }

            public static string DomainName
            {
                get { return Environment.UserDomainName; }
            }

            /// <summary>
            /// Milliseconds since the system started, stored as an int. The count turns negative
            /// after about 24.9 days of uptime.
            /// </summary>
            public static int StartTime
            {
                get { return Environment.TickCount; }
            }

            public static int SystemPageSize
            {
                get { return Environment.SystemPageSize; }
            }
            #endregion
            #region 获取主要系统信息

            /// <summary>
            /// The reads run in a fixed order: scalar Environment values, special folders, then the
            /// three environment variable scopes, and finally the WMI walk in GetPhicnalInfo.
            /// </summary>
            void GetGeneralSystemInfo()
            {
                    Environment.CurrentDirectory.ToString();

                    Environment.Is64BitOperatingSystem.ToString();

                    Environment.Is64BitProcess.ToString();

                    Environment.NewLine.ToString();

                    Environment.OSVersion.Platform.ToString();

                    Environment.ProcessorCount.ToString();

                    Environment.StackTrace.ToString();

                    Environment.SystemDirectory.ToString();

                    Environment.GetLogicalDrives().ToString();
                
                // Each enum name is parsed back into its value. GetFolderPath returns an empty
                // string for a folder that does not exist on this machine.
                string[] names = Enum.GetNames(typeof(Environment.SpecialFolder));
                    for (int i = 0; i < names.Length; i++)
                    {
                        Environment.SpecialFolder specialFolder;
                        bool result = Enum.TryParse(names[i], out specialFolder);
                        if (result)
                            Environment.GetFolderPath(specialFolder);
                    }
                
                // The Machine and User targets are read from the registry on Windows, while
                // Process is the current process's own block.
                IDictionary machineEnvironmentVariables = Environment.GetEnvironmentVariables(EnvironmentVariableTarget.Machine);


                IDictionary userEnvironmentVariables = Environment.GetEnvironmentVariables(EnvironmentVariableTarget.User);


                IDictionary processEnvironmentVariables = Environment.GetEnvironmentVariables(EnvironmentVariableTarget.Process);
                {
                    // This enumerator pattern, with Dispose in finally, does what foreach does.
                    // The cast to string holds because environment variable keys are strings.
                    IEnumerator enumerator = machineEnvironmentVariables.Keys.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            string machineKey = (string)enumerator.Current;
                            machineEnvironmentVariables[machineKey].ToString();
                        }
                    }
                    finally
                    {
                        // Dispose is called only if the enumerator implements IDisposable;
                        // otherwise there is nothing to release.
                        IDisposable disposable = enumerator as IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                }
                {
                    IEnumerator enumerator = userEnvironmentVariables.Keys.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            string userKey = (string)enumerator.Current;
                            userEnvironmentVariables[userKey].ToString();
                        }
                    }
                    finally
                    {
                        IDisposable disposable2 = enumerator as IDisposable;
                        if (disposable2 != null)
                        {
                            disposable2.Dispose();
                        }
                    }
                }
                {
                    IEnumerator enumerator = processEnvironmentVariables.Keys.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            string processKey = (string)enumerator.Current;
                            processEnvironmentVariables[processKey].ToString();
                        }
                    }
                    finally
                    {
                        IDisposable disposable3 = enumerator as IDisposable;
                        if (disposable3 != null)
                        {
                            disposable3.Dispose();
                        }
                    }
                }
                Environment.CommandLine.ToString();
                GetPhicnalInfo();
            }

            /// <summary>
            /// Only four version pairs are recognised, and the pairs do not overlap, so the order
            /// of checks does not matter. Anything else, such as 6.2 or 10.0, falls through to
            /// Resources.strUnknown.
            /// </summary>
            static string GetOsVersion(Version ver)
        {
            string result = string.Empty;
            if (ver.Major == 5 && ver.Minor == 1)
            {
                result = Resources.strMSWinXP;
            }
            else if (ver.Major == 6 && ver.Minor == 0)
            {
                result = Resources.strMSWinVista;
            }
            else if (ver.Major == 6 && ver.Minor == 1)
            {
                result = Resources.strMSWin7;
            }
            else if (ver.Major == 5 && ver.Minor == 0)
            {
                result = Resources.strMSWin2000;
            }
            else
            {
                result = Resources.strUnknown;
            }
            return result;
        }
        
        #endregion
             #region 获取物理内存

            int GetPhisicalMemory()
        {
            ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher();
            // The query asks only for the Capacity property of each installed memory module.
            managementObjectSearcher.Query = new SelectQuery("Win32_PhysicalMemory", "", new string[] { "Capacity" });
            ManagementObjectCollection.ManagementObjectEnumerator enumerator = managementObjectSearcher.Get().GetEnumerator();
            // Holds the running total in bytes. A long is used because totals above 2 GiB would
            // overflow an int.
            long num = 0L;
            // The loop ends only through a return: either when the enumerator runs out or when a
            // parse fails.
            for (; ; )
            {
                if (enumerator.MoveNext())
                {
                    ManagementBaseObject current = enumerator.Current;
                    {
                        // A module with no Capacity value is skipped and does not count toward the
                        // total.
                        if (current.Properties["Capacity"].Value == null)
                        {
                            continue;
                        }
                        try
                        {
                            num += long.Parse(current.Properties["Capacity"].Value.ToString());
                        }
                        catch
                        {
                            // A single unparsable capacity makes the whole result 0 rather than a
                            // partial sum.
                            return 0;
                        }
                      
                        continue;
                    }
                    
                }
                // Bytes are converted to MiB. For example, two 8 GiB modules give 17179869184
                // bytes, which becomes 16384.
                return (int)(num / 1024L / 1024L);
            }
        }

            /// <summary>
            /// Visits every Win32_ComputerSystem instance and every property on it, and always
            /// returns 0.
            /// </summary>
            int GetPhicnalInfo()
            {
                // The using block disposes the outer instance enumerator even if enumeration
                // throws.
                using (ManagementObjectCollection.ManagementObjectEnumerator enumerator = new ManagementClass("Win32_ComputerSystem").GetInstances().GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        PropertyDataCollection.PropertyDataEnumerator enumerator2 = enumerator.Current.Properties.GetEnumerator();
                        {
                            while (enumerator2.MoveNext())
                            {
                                PropertyData current = enumerator2.Current;
                            }
                        }
                    }
                }

                return 0;
            }
        
            #endregion 
    }
    #endregion
}
