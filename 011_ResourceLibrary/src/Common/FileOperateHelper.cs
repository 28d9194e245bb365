/*
 * Tests whether a file can be opened exclusively for reading and writing, and treats a failure to
 * open as a sign that another handle holds it.
 */
using System.IO;

namespace ResourceLibrary.Common
{
    public static class FileOperateHelper
    {

        /// <summary>
        /// 检测文件是否被占用
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns>文件是否被占用</returns>
        public static bool IsFileLocked(string filePath)
        {
            // 检查文件是否存在
            if (!File.Exists(filePath))
            {
                return false;
            }

            try
            {
                // FileShare.None fails if any other handle is open. Only IOException counts as
                // locked, so other exceptions such as UnauthorizedAccessException reach the
                // caller. A missing file counts as not locked.
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    // 如果能成功打开，文件未被占用
                    fs.Close();
                }
            }
            catch (IOException)
            {
                // 如果抛出IOException，则文件被占用
                return true;
            }
            return false;
        }
    }
}
