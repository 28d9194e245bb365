using System.IO;

namespace iPCollector.Functions
{
    /// <summary>
    /// 文件操作: checks made before an export writes a file.
    /// </summary>
    public static class FileFunction
    {
        /// <summary>
        /// True when the file exists and another program holds it open (it cannot be opened for
        /// exclusive writing); a missing file is not open.
        /// </summary>
        public static bool FileIsOpen(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return false;
            }
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                }
                return false;
            }
            catch (IOException)
            {
                return true;
            }
        }
    }
}
