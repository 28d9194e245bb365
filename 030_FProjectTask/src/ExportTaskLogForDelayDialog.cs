using System;
using System.IO;

namespace FProjectTask
{
    /// <summary>
    /// Places the project window uses when it copies survey files for loading: the user's desktop
    /// and, below it, the working folder of the copied PD0 data (made when first asked for).
    /// </summary>
    public partial class ExportTaskLogForDelayDialog
    {
        public static string DesktopDirectory
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory); }
        }

        public static class PDData
        {
            public static string directory
            {
                get
                {
                    Directory.CreateDirectory(Path.Combine(DesktopDirectory, "PD0Data"));
                    return "PD0Data";
                }
            }
        }
    }
}
