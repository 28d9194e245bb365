using System.Windows.Forms;

namespace FResult.DataStruct
{
    /// <summary>
    /// Where and whether the PD7 data that arrives during a survey is written to file: one file per
    /// write, named by FileName, in FileSaveDirectory. Set through ResultDataSave.
    /// </summary>
    public static class PD7DataSaveParams
    {
        public static bool IsSave = false;

        public static string FileSaveDirectory = Application.StartupPath;

        public static string FileName = string.Empty;
    }
}
