// Stands in for the outside HCollector library's folder and file-name settings that the survey
// export reads: the user data folder (the user's application data folder here) and the parts a
// survey file name is built from. The survey export here is handed the survey files' own paths,
// so the name parts add nothing to them.
using System;

namespace HCollector
{
    public static partial class SystemPath
    {
        /// <summary>The user's data folder.</summary>
        public static string UserDataPath
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData); }
        }
    }

    public static partial class Keywords
    {
        /// <summary>Survey-file name part: none (the export is given whole file paths).</summary>
        public const string Survey = "";

        public static partial class @file
        {
            /// <summary>Survey-file extension part: none (the export is given whole file paths).</summary>
            public const string pf = "";
        }
    }

    /// <summary>Message boxes of the single-point tools.</summary>
    public static partial class SPMessageBox
    {
        /// <summary>Asks a yes/no question; true for yes.</summary>
        public static bool ShowQuestion(string text, string caption)
        {
            return System.Windows.Forms.MessageBox.Show(text, caption, System.Windows.Forms.MessageBoxButtons.YesNo,
                System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes;
        }
    }
}

namespace HCollector.DataSturct
{
    /// <summary>Texts of the user interface by key: no language tables here, so the key itself.</summary>
    public static partial class CrossLanguage
    {
        public static string GetLanguage(string key)
        {
            return key;
        }
    }
}
