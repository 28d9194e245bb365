/*
 * Scans folders for files and builds upgrade metadata from what it finds. GetCurPathFileInfo and
 * GetFileList empty the static fileList, let ShowDir fill it by walking the folder tree
 * recursively, and then read it back. GetCurPathFileInfo keeps only the entries that GetFileType
 * maps to UpgradeFile. For each of those it builds a PatchInfo from file system data, the file's
 * version info and a SHA1 from DataValidation. GetFilesBySuffix looks at a single folder level and
 * keeps its own local list, while GetExeFileImage uses shell32 and user32 calls to extract a
 * file's icons as managed copies.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using UpgradeCollector.DataStruct;
namespace UpgradeCollector.Function
{
    /// <summary>
    /// 信息获取工具类
    /// </summary>
    public class InfoDetection
    {
        #region Filed

        /// <summary>
        /// 文件数据
        /// </summary>
        private static List<string> fileList = new List<string>();

        #endregion Filed

        #region Method

        /// <summary>
        /// 获取指定目录下的升级文件信息
        /// </summary>
        public static List<PatchInfo> GetCurPathFileInfo(string path)
        {
            var list = new List<PatchInfo>();
            // fileList is shared by every static caller, so it is emptied before ShowDir appends
            // to it; without this, paths from an earlier scan would be processed again.
            fileList.Clear();
            //获取文件列表
            ShowDir(path);
            if (fileList.Count > 0)
            {
                foreach (var item in fileList)
                {
                    // An exception for one file, such as denied access or a failed hash, drops
                    // only that file; the loop continues and nothing reports the loss.
                    try
                    {
                        System.IO.FileInfo file = new System.IO.FileInfo(item);
                        // Extension includes the leading dot and is upper-cased to match
                        // GetFileType's case labels, so "a.upd" and "B.UPD" both give UpgradeFile;
                        // a file with no extension gives an empty string and becomes OtherFile.
                        UpgradeFileType upgradeFileType = InfoDetection.GetFileType(file.Extension.ToUpper());
                        // Only .UPD files reach this branch; every other type is skipped silently.
                        if (file != null && file.Exists && upgradeFileType == UpgradeFileType.UpgradeFile)
                        {
                            var versionInfo = FileVersionInfo.GetVersionInfo(item);
                            PatchInfo patchInfo = new PatchInfo(true);
                            patchInfo.FileType = upgradeFileType;
                            patchInfo.FileName = file.Name;
                            // FilePath and the hash below use the path the version info was read
                            // from, not file.FullName.
                            patchInfo.FilePath = versionInfo.FileName;
                            patchInfo.FileSize = file.Length;
                            // SN comes from the last write time with no separators between hours,
                            // minutes and seconds, so two files last written in the same second
                            // get the same SN.
                            patchInfo.SN = file.LastWriteTime.ToString("yyyy-MM-dd_HHmmss");
                            patchInfo.Version = versionInfo.ProductVersion;
                            patchInfo.Note = "";
                            patchInfo.ReleaseTime = file.LastWriteTime;
                            patchInfo.SHA1 = DataValidation.GetSHA1HashFromFile(versionInfo.FileName, true);
                            list.Add(patchInfo);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                // Emptied again so the static list holds no paths after the call returns.
                fileList.Clear();
            }
            // Returns an empty list when the path is missing or holds no .UPD files.
            return list;
        }

        /// <summary>
        /// 获取指定目录下的所有文件
        /// </summary>
        /// <param name="path">指定路径</param>
        static void ShowDir(Object path)
        {
            // A missing path adds nothing; the cast means a non-string argument throws
            // InvalidCastException.
            if (Directory.Exists((string)path))  //如果指定路径存在
            {
                //获取指定路径下的所有文件和文件夹
                FileSystemInfo[] fsinfos = new DirectoryInfo((string)path).GetFileSystemInfos();
                // Entries are added depth-first, so a subfolder's files appear at the position
                // where that subfolder was listed.
                for (int i = 0; i < fsinfos.Length; i++)
                {
                    if (fsinfos[i] is DirectoryInfo)   //判断是否为文件夹
                    {
                        ShowDir(fsinfos[i].FullName);  //递归调用
                    }
                    else
                    {
                        fileList.Add(fsinfos[i].FullName);
                    }
                }
            }
        }

        /// <summary>
        /// 获取指定目录下的所有文件
        /// </summary>
        /// <param name="path">指定的目录路径; 如果为字符型,且为空字符串时则表示当前目录路径</param>
        /// <returns></returns>
        public static string[] GetFileList(string path)
        {
            // Same clear-then-fill pattern as GetCurPathFileInfo, because ShowDir only appends.
            fileList.Clear();
            ShowDir(path);
            // ToArray copies the list, so the next Clear on fileList does not empty the returned
            // array.
            return fileList.ToArray();
        }

        /// <summary>
        /// 获取指定目录下的所有的,指定后缀的文件
        /// </summary>
        /// <param name="path">指定的目录路径; 如果为字符型,且为空字符串时则表示当前目录路径</param>
        /// <param name="suffix">指定的文件后缀</param>
        /// <returns></returns>
        public static string[] GetFilesBySuffix(string path, string suffix)
        {
            // Unlike ShowDir this does not recurse, so only files directly in path are considered.
            List<string> list = new List<string>();
            //首先判断路径是否存在
            if (Directory.Exists(path))
            {
                //获取指定路径下的所有文件和文件夹
                FileSystemInfo[] fsinfos = new DirectoryInfo(path).GetFileSystemInfos();
                for (int i = 0; i < fsinfos.Length; i++)
                {
                    if (fsinfos[i] is DirectoryInfo) continue; //判断是否为文件夹
                    // The suffix is compared exactly against the upper-cased extension including
                    // its dot, so callers must pass a value like ".DLL"; ".dll" or "DLL" match
                    // nothing.
                    if (fsinfos[i].Extension.ToUpper() != suffix) continue; //文件后缀判断
                    list.Add(fsinfos[i].FullName);
                }
            }
            // A missing folder gives an empty array, not null.
            return list.ToArray();
        }

        /// <summary>
        /// 获取文件类型
        /// </summary>
        /// <param name="suffix"></param>
        /// <returns></returns>
        public static UpgradeFileType GetFileType(string suffix)
        {
            UpgradeFileType upgradeFileType;
            // Keys are upper-case extensions with a dot. The region headings do not decide the
            // result: .GID and .BAK under executables, and .TXT and .XLS under documents, all map
            // to DataFile.
            switch (suffix)
            {
                #region 可执行文件
                case ".EXE":
                    upgradeFileType = UpgradeFileType.ExecuteFile;
                    break;
                case ".PIF":
                    upgradeFileType = UpgradeFileType.ExecuteFile;
                    break;
                case ".COM":
                    upgradeFileType = UpgradeFileType.ExecuteFile;
                    break;
                case ".GID":
                    upgradeFileType = UpgradeFileType.DataFile;
                    break;
                case ".BAK":
                    upgradeFileType = UpgradeFileType.DataFile;
                    break;
                #endregion
                #region 配置文件
                case ".XML":
                    upgradeFileType = UpgradeFileType.ConfigFile;
                    break;
                case ".PS1":
                    upgradeFileType = UpgradeFileType.ConfigFile;
                    break;
                case ".INI":
                    upgradeFileType = UpgradeFileType.ConfigFile;
                    break;
                case ".VCI":
                    upgradeFileType = UpgradeFileType.ConfigFile;
                    break;
                case ".CFG":
                    upgradeFileType = UpgradeFileType.ConfigFile;
                    break;
                case ".JSON":
                    upgradeFileType = UpgradeFileType.ConfigFile;
                    break;
                case ".CONFIG":
                    upgradeFileType = UpgradeFileType.ConfigFile;
                    break;
                #endregion
                #region 文档类型文件
                case ".RFT":
                    upgradeFileType = UpgradeFileType.DocumentFile;
                    break;
                case ".TXT":
                    upgradeFileType = UpgradeFileType.DataFile;
                    break;
                case ".RTF":
                    upgradeFileType = UpgradeFileType.DocumentFile;
                    break;
                case ".DOC":
                    upgradeFileType = UpgradeFileType.DocumentFile;
                    break;
                case ".PDF":
                    upgradeFileType = UpgradeFileType.DocumentFile;
                    break;
                case ".DOCX":
                    upgradeFileType = UpgradeFileType.DocumentFile;
                    break;
                case ".XLSX":
                    upgradeFileType = UpgradeFileType.DocumentFile;
                    break;
                case ".XLS":
                    upgradeFileType = UpgradeFileType.DataFile;
                    break;
                case ".CHM":
                    upgradeFileType = UpgradeFileType.DocumentFile;
                    break;
                #endregion
                #region 数据文件类型
                case ".GND":
                    upgradeFileType = UpgradeFileType.DataFile;
                    break;
                case ".DAT":
                    upgradeFileType = UpgradeFileType.DataFile;
                    break;
                case ".ADX":
                    upgradeFileType = UpgradeFileType.DataFile;
                    break;
                case ".ADMC":
                    upgradeFileType = UpgradeFileType.DataFile;
                    break;
                case ".ADM":
                    upgradeFileType = UpgradeFileType.DataFile;
                    break;
                case ".DB":
                    upgradeFileType = UpgradeFileType.DataFile;
                    break;
                case ".MDB":
                    upgradeFileType = UpgradeFileType.DataFile;
                    break;
                #endregion
                #region 依赖文件类型
                case ".DLL":
                    upgradeFileType = UpgradeFileType.LibraryFile;
                    break;
                #endregion

                #region 添加特殊文件类型
                // This is the only UpgradeFile mapping, and GetCurPathFileInfo keeps only this
                // type.
                case ".UPD":
                    upgradeFileType = UpgradeFileType.UpgradeFile;
                    break;
                #endregion
                // Any unlisted extension, including the empty string for files without one,
                // becomes OtherFile.
                default:
                    upgradeFileType = UpgradeFileType.OtherFile;
                    break;
            }
            return upgradeFileType;
        }

        //读取文件图标
        [DllImport("shell32.dll", EntryPoint = "ExtractIconEx")]
        static extern int GetExeFileIcon(string appPath, int i, IntPtr[] p, IntPtr[] p1, int iconCount);
        /// <summary>
        /// DestroyIcon frees each handle that ExtractIconEx created; the managed clones stay valid
        /// afterwards.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);
        /// <summary>
        /// 通过Win32Api获取exe文件的图标
        /// </summary>
        /// <param name="appPath">exe文件路径</param>
        /// <returns></returns>
        public static System.Drawing.Icon[] GetExeFileImage(string appPath)
        {
            try
            {
                // With index -1 and null arrays, ExtractIconEx returns the number of icons in the
                // file instead of extracting them; that count sizes both arrays below.
                int iconCount = GetExeFileIcon(appPath, -1, null, null, 0);
                System.IntPtr[] ptrLarge = new System.IntPtr[iconCount];
                System.IntPtr[] ptrSmall = new System.IntPtr[iconCount];
                // The second call fills the large and small handle arrays starting from the first
                // icon.
                GetExeFileIcon(appPath, 0, ptrLarge, ptrSmall, iconCount);//大图标

                List<System.Drawing.Icon> list = new List<System.Drawing.Icon>();
                // An iconCount of 0 skips the loop and yields an empty array.
                for (int i = 0; i < iconCount; i++)
                {
                    // Icon.FromHandle wraps the existing handle without owning it, so a clone that owns
                    // its own copy is kept and the extracted handles are destroyed.
                    using (System.Drawing.Icon icon = System.Drawing.Icon.FromHandle(ptrLarge[i]))
                    {
                        list.Add((System.Drawing.Icon)icon.Clone());
                    }
                    DestroyIcon(ptrLarge[i]);
                    // Small icons are never returned; they are only released when a handle was
                    // produced.
                    if (ptrSmall[i] != IntPtr.Zero) DestroyIcon(ptrSmall[i]);
                }
                //获取所有图标
                return list.ToArray();
            }
            catch (Exception ex)
            {
                // Any failure returns null rather than an empty array, so callers must check for
                // null.
                string message = ex.Message;
                return null;
            }
        }
        #endregion Method
    }
}
