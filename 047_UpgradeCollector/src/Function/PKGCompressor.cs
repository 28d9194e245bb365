using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace UpgradeCollector.Function
{
    /// <summary>
    /// 升级包(.pkg,即zip)压缩与解压
    /// </summary>
    public class PKGCompressor
    {
        /// <summary>
        /// 解压升级包。包内的条目以包文件夹名开头(见GenerateZipFileFromFolder1),
        /// 解压到目标目录所在的文件夹,即得到"目标目录的上级\包文件夹名\..."。
        /// </summary>
        /// <param name="zipFile">压缩包路径</param>
        /// <param name="targetDir">目标目录(其上级文件夹为解压位置)</param>
        public static void UnzipFile(string zipFile, string targetDir)
        {
            // The target's parent becomes the root. "C:\App\Pkg\" gives "C:\App". With no
            // separator, or one only at index 0, the target itself is used.
            string target = targetDir.TrimEnd('\\', '/');
            int index = target.LastIndexOfAny(new char[] { '\\', '/' });
            string unzipRoot = index > 0 ? target.Substring(0, index) : target;

            using (ZipFile zip = new ZipFile(zipFile))
            {
                foreach (ZipEntry entry in zip)
                {
                    // Paths are joined with "\" as in the rest of the updater.
                    string entryPath = unzipRoot + "\\" + entry.Name.TrimEnd('/');
                    if (entry.IsDirectory)
                    {
                        Directory.CreateDirectory(entryPath);
                        continue;
                    }
                    // Entries that are neither files nor directories are skipped.
                    if (!entry.IsFile)
                    {
                        continue;
                    }

                    // Parent folders are created here because packages made by
                    // GenerateZipFileFromFolder1 hold only file entries.
                    string entryDir = Path.GetDirectoryName(entryPath);
                    if (!string.IsNullOrEmpty(entryDir) && !Directory.Exists(entryDir))
                    {
                        Directory.CreateDirectory(entryDir);
                    }
                    using (Stream input = zip.GetInputStream(entry))
                    using (FileStream output = File.Create(entryPath))
                    {
                        input.CopyTo(output);
                    }
                }
            }
        }

        /// <summary>
        /// 将文件夹(连同文件夹本身)压缩为zip包,条目为"文件夹名/相对路径"
        /// </summary>
        /// <param name="folderPath">文件夹路径</param>
        /// <param name="zipFile">生成的压缩包路径</param>
        public static void GenerateZipFileFromFolder1(string folderPath, string zipFile)
        {
            string folder = folderPath.TrimEnd('\\', '/');
            // "D:\out\Pkg\" gives the folder name "Pkg", which prefixes every entry.
            string folderName = folder.Substring(folder.LastIndexOfAny(new char[] { '\\', '/' }) + 1);

            using (ZipOutputStream zipStream = new ZipOutputStream(File.Create(zipFile)))
            {
                // Level 9 is the highest compression.
                zipStream.SetLevel(9);
                // Only files are listed, so empty subfolders are not stored, and an empty folder
                // gives a package with no entries.
                foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                {
                    // Zip entry names use "/", so the Windows separators are converted.
                    string relative = file.Substring(folder.Length).TrimStart('\\', '/').Replace('\\', '/');
                    ZipEntry entry = new ZipEntry(folderName + "/" + relative);
                    entry.DateTime = File.GetLastWriteTime(file);
                    zipStream.PutNextEntry(entry);
                    using (FileStream input = File.OpenRead(file))
                    {
                        input.CopyTo(zipStream);
                    }
                    zipStream.CloseEntry();
                }
                // Finish writes the zip central directory. Without it the package cannot be read.
                zipStream.Finish();
            }
        }
    }
}
