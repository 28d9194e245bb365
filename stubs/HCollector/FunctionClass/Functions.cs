// Stand-in for the outside HCollector.FunctionClass helpers that 025's line manager calls: the temp
// directory and the supported-file check (Functions), the log (FShare), message texts (PublicStrings,
// GClass) and the vertical-data file suffix (FileLIstCover). Written from the callers.
using System;
using System.IO;

namespace HCollector.FunctionClass
{
    public static partial class Functions
    {
        /// <summary>True for an existing file with one of the survey data extensions.</summary>
        public static bool supportedFileTypes(string filePath)
        {
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return false;
            }
            string ext = Path.GetExtension(filePath).ToLowerInvariant();
            return ext == ".pt3" || ext == ".mmt" || ext == ".mea" || ext == ".pd0" || ext == ".adp" || ext == ".ttt";
        }

        public static partial class FPubVariables
        {
            /// <summary>A temp folder for the program, made when missing.</summary>
            public static string GetTempDirectory()
            {
                string dir = Path.Combine(Path.GetTempPath(), "FSurveyLib");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
    }

    public static partial class FShare
    {
        /// <summary>Appends a time-stamped line to the program's log file.</summary>
        public static void FLog(string text)
        {
            try
            {
                File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FLog.txt"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text + Environment.NewLine);
            }
            catch (Exception) { }
        }
    }

    public static partial class PublicStrings
    {
        public static string nodata = "nodata";
        public static string verdata_num_0 = "verdata_num_0";
        public static string verdata_file = "verdata_file ";
        public static string verdata_maybe_broken = " verdata_maybe_broken";
    }

    public static partial class GClass
    {
        public static string hint = "hint";
    }

    public static partial class FileLIstCover
    {
        /// <summary>Suffix of a vertical-data file (the line manager writes name + ".ttt").</summary>
        public static string VerFile = ".ttt";
    }
}
