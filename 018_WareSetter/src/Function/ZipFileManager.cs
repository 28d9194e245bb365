using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace WareSetter.Function
{
    /// <summary>
    /// 压缩文件管理(错误反馈的附件)
    /// </summary>
    public class ZipFileManager
    {
        /// <summary>
        /// 将文件或文件夹(含子文件夹)压缩为zip包
        /// </summary>
        /// <param name="sourcePath">文件或文件夹路径</param>
        /// <param name="zipFile">生成的压缩包路径</param>
        public static void CreateZip(string sourcePath, string zipFile)
        {
            // A folder is zipped with every subfolder (true), and the null filter takes all files.
            // Any other path is read as a single file.
            if (Directory.Exists(sourcePath))
            {
                new FastZip().CreateZip(zipFile, sourcePath, true, null);
                return;
            }
            using (ZipOutputStream zipStream = new ZipOutputStream(File.Create(zipFile)))
            {
                // Only the file name is stored, so the archive holds no folder part.
                ZipEntry entry = new ZipEntry(Path.GetFileName(sourcePath));
                // The entry keeps the source file's modification time.
                entry.DateTime = File.GetLastWriteTime(sourcePath);
                zipStream.PutNextEntry(entry);
                using (FileStream input = File.OpenRead(sourcePath))
                {
                    input.CopyTo(zipStream);
                }
                zipStream.CloseEntry();
                // Finish writes the zip directory before disposing closes the file.
                zipStream.Finish();
            }
        }
    }
}
