// Stand-in for QUADATIA.Serialize (outside library) as 037 calls it: the running-error log.
using System;
using System.IO;

namespace QUADATIA
{
    public static partial class Serialize
    {
        /// <summary>Appends "time  location  info" to ErrorLog/yyyyMMdd.log under the program folder.</summary>
        public static void WriteErrorLog(string location, string info)
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ErrorLog");
            Directory.CreateDirectory(dir);
            File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".log"),
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "  " + location + "  " + info + Environment.NewLine);
        }
    }
}
