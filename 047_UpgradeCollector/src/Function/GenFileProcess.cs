/*
 * Provides static helpers for an upgrade collector: writing a patch list file, creating, copying
 * and deleting directory trees, checking paths and file names against fixed patterns, and reading
 * a drive's free space. CreatePatchInfoFile fills a PatchList in a fixed order: header, then
 * software, then one entry per upgrade file, then the patch collection. It reads the shared
 * UpdateInfoSys.Instance for the software name and the upgrade root URL. The copy helpers call one
 * another: CopyDirectory recurses and uses CopyFile for each file.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ICSharpCode.SharpZipLib.GZip;
using UpgradeCollector.DataStruct;
using UpgradeCollector.DataStruct.Patch;

namespace UpgradeCollector.Function
{
    /// <summary>
    /// 生成文件处理类
    /// </summary>
    public class GenFileProcess
    {
        /// <summary>
        /// 创建补丁文件
        /// </summary>
        /// <param name="filepath">文件路径</param>
        public static void CreatePatchInfoFile(string filepath, List<PatchInfo> patchInfos)
        {
            // A null list writes nothing at all, and the target directory is not created. An empty
            // list still produces the header and software nodes.
            if (patchInfos != null)
            {
                // Only the parent directory of filepath is created here. The file itself is left
                // to PatchList.
                FileInfo info = new FileInfo(filepath);//获取文件路径    
                if (!System.IO.Directory.Exists(info.Directory.ToString()))//判断是否存驻同名的文件夹   
                {
                    System.IO.Directory.CreateDirectory(info.Directory.ToString());//创建文件夹     
                }
                PatchList patchList = new PatchList(filepath);
                //添加主节点信息
                patchList.masterInfo.attribute["ver"] = "1.0";
                // Uses local time in a sortable 24-hour format, the same format as each patch's
                // releaseTime.
                patchList.masterInfo.attribute["lastModify"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                patchList.AddBaseMasterInfo();
                MasterNode header = patchList.header;
                patchList.AddElementInfo(header);

                //添加软件节点信息
                patchList.wareInfo.value = UpdateInfoSys.Instance.CurwareName;
                patchList.AddSorftwareInfo();
                MasterNode sorftware = patchList.sorftware;
                patchList.AddElementInfo(sorftware);

                //添加补丁信息
                if (patchInfos.Count > 0)
                {
                    // Counts only the entries that are actually written, so numbering is 1-based
                    // and has no gaps when other file types are skipped.
                    int counter = 0;
                    foreach (PatchInfo info2 in patchInfos)
                    {
                        // Entries of any other UpgradeFileType are left out of the list.
                        if (info2.FileType == UpgradeFileType.UpgradeFile)
                        {
                            // The same patchInfo and patchNote objects are reset and refilled on
                            // every pass, so each attribute must be set again before
                            // AddPatchFileInfo.
                            patchList.InitPatchFileInfo();

                            patchList.patchInfo.value = info2.FileName;
                            patchList.patchInfo.attribute["Id"] = info2.Version;
                            patchList.patchInfo.attribute["sn"] = info2.SN;
                            patchList.patchInfo.attribute["size"] = info2.FileSize.ToString();
                            patchList.patchInfo.attribute["url"] = info2.FilePath.Remove(0, UpdateInfoSys.Instance.UpgradeRootUrl.Length).Replace(@"\", @"/");
                            patchList.patchInfo.attribute["releaseTime"] = info2.ReleaseTime.ToString("yyyy-MM-dd HH:mm:ss");
                            patchList.patchInfo.attribute["sha1"] = info2.SHA1;
                            patchList.patchNote.value = info2.Note;
                            ++counter;
                            patchList.AddPatchFileInfo(counter);

                            // The clone, not PatchFile itself, is what gets added for this entry.
                            ParentNode parentNode = (ParentNode)patchList.PatchFile.Clone();
                            patchList.AddPatchFile(parentNode);
                        }
                    }
                }
                // The patch collection is attached last, after every entry has been added to it.
                MasterNode patchs = patchList.patchs;
                patchList.AddElementComponent(patchs);
            }
        }

        /// <summary>
        /// 创建文件夹
        /// </summary>
        /// <param name="dir"></param>
        /// <returns></returns>
        public static bool CreateDir(string dir)
        {
            if (Directory.Exists(dir))
                return true;

            // Builds the path one level at a time. For example, "C:\a\b" splits to "C:", "a" and
            // "b", then "C:\a" and "C:\a\b" are each created if missing. The first segment is
            // never created.
            string[] var = dir.Split(new char[] { '\\' });
            string curDir = var[0];
            for (int i = 1; i < var.Length; ++i)
            {
                curDir = curDir + "\\" + var[i];
                if (!Directory.Exists(curDir))
                    Directory.CreateDirectory(curDir);
            }

            // The result is whether the full path exists after the loop.
            return Directory.Exists(dir);
        }

        /// <summary>
        /// 复制目录,带源目录的文件夹名
        /// </summary>
        /// <param name="srcPath">原始文件路径</param>
        /// <param name="destDir">目标文件夹</param>
        /// <returns></returns>
        public static bool CopyFilesToDirKeepSrcDirName(String srcPath, String destDir)
        {
            DirectoryInfo dir = null;
            // Anything that is not an existing directory is treated as a file and copied straight
            // into destDir.
            if (!Directory.Exists(srcPath))
                return CopyFile(srcPath, destDir);
            dir = new DirectoryInfo(srcPath);
            // Puts the source folder under destDir by name. For example, "D:\x\data" into "E:\out"
            // becomes "E:\out\data".
            if (!CopyDirectory(srcPath, destDir + @"\" + dir.Name))
                return false;
            return true;
        }

        /// <summary>
        /// 复制文件到目标位置
        /// </summary>
        /// <param name="srcPath">原始文件路径</param>
        /// <param name="destDir">目标文件夹</param>
        /// <returns></returns>
        public bool CopyFilesToDir(String srcPath, String destDir)
        {
            if (Directory.Exists(srcPath))
            {
                if (CopyDirectory(srcPath, destDir) == false)
                    return false;
            }
            else
            {
                if (CopyFile(srcPath, destDir) == false)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 复制目录
        /// </summary>
        /// <param name="srcDir">原始文件夹</param>
        /// <param name="destDir">目标文件夹</param>
        /// <returns></returns>
        public static bool CopyDirectory(string srcDir, string destDir)
        {
            DirectoryInfo srcDirInfo = null, destDirInfo = null;
            srcDirInfo = new DirectoryInfo(srcDir);
            // The check below adds one trailing separator to both paths before the prefix test.
            // This way "C:\a\b" counts as inside "C:\a" but "C:\ab" does not, and a destination
            // equal to the source is also refused. The comparison ignores case.
            destDirInfo = new DirectoryInfo(destDir);

            //目标文件夹不能位于原始文件夹中
            if ((destDirInfo.FullName.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar).StartsWith(srcDirInfo.FullName.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.CurrentCultureIgnoreCase))
                return false;

            if (!srcDirInfo.Exists)//检测原始文件夹是否存在
                return false;

            if (!destDirInfo.Exists)//检测目标文件夹是否存在
                destDirInfo.Create();

            // Files at this level are copied first and then each subfolder is copied recursively.
            // The first failure stops the copy and leaves what was already copied in place.
            FileInfo[] files = srcDirInfo.GetFiles();
            for (int i = 0; i < files.Length; i++)
            {
                //检查文件复制是否成功
                if (CopyFile(files[i].FullName, destDirInfo.FullName) == false)
                    return false;
            }
            DirectoryInfo[] subDirInfo = srcDirInfo.GetDirectories();
            for (int i = 0; i < subDirInfo.Length; i++)
            {
                if (CopyDirectory(subDirInfo[i].FullName, destDirInfo.FullName + @"\" + subDirInfo[i].Name) == false)
                    return false;
            }
            return true;
        }

        ///<summary>
        ///复制文件
        ///</summary>
        ///<param name="srcFile">要复制的文件</param>
        ///<param name="destDir">目标文件夹</param>
        public static bool CopyFile(string srcFile, string destDir)
        {
            DirectoryInfo destDirInfo = null;

            // A missing source is the only case that returns false. Errors from File.Copy are
            // thrown to the caller.
            if (!File.Exists(srcFile))
                return false;

            destDirInfo = new DirectoryInfo(destDir);
            //目标文件夹不存在则创建之
            if (!destDirInfo.Exists)
                destDirInfo.Create();

            string srcFileName = Path.GetFileName(srcFile);
            // Passing true overwrites a file of the same name already in the folder.
            File.Copy(srcFile, destDirInfo.FullName + @"\" + srcFileName, true);

            return true;
        }

        /// <summary>
        /// 删除文件夹
        /// </summary>
        /// <param name="dir">文件夹名</param>
        /// <returns></returns>
        public static bool DeleteFolder(string dir)
        {
            // A folder that does not exist counts as deleted.
            if (!Directory.Exists(dir))
                return true;

            //先删除文件夹中的文件
            string[] files = Directory.GetFileSystemEntries(dir);
            for (int i = 0; i < files.Length; ++i)
            {
                string entryPath = files[i];
                // Every entry that is not a file is treated as a folder and emptied recursively.
                if (File.Exists(entryPath))//是文件
                {
                    File.Delete(entryPath);
                    continue;
                }
                else//是文件夹
                {
                    if (DeleteFolder(entryPath) == false)
                        return false;
                    continue;
                }
            }
            // A non-recursive delete, which works because the loop has already emptied the folder.
            // Exceptions are not caught here.
            Directory.Delete(dir);

            return true;
        }

        /// <summary>
        /// 删除文件夹
        /// </summary>
        /// <param name="dir">文件夹名</param>
        /// <returns></returns>
        public static bool DeleteFolder1(string dir)
        {
            // Works like DeleteFolder, except that any exception becomes a false result.
            try
            {
                if (Directory.Exists(dir))//如果存在这个文件夹删除之 
                {
                    foreach (string entryPath in Directory.GetFileSystemEntries(dir))
                    {
                        if (File.Exists(entryPath))
                            File.Delete(entryPath);//直接删除其中的文件  
                        else if (DeleteFolder1(entryPath) == false)//递归删除子文件夹    
                            return false;
                    }
                    Directory.Delete(dir, true);
                    return true;
                }
            }
            catch (Exception e)//任何情况下发生错误返回false提示
            {
                string s = e.Message.ToString();
                return false;
            }
            // Reached only when the folder did not exist, which is treated as success.
            return true;
        }

        /// <summary> 
        /// 测试Path是否有效，符合NTFS规范
        /// </summary> 
        /// <param name="path">路径地址</param> 
        /// <returns>如果符合，返回true；如果不符合，返回false</returns> 
        public static bool IsValidPath(string path)
        {
            // A new Regex is built on every call. The result is only whether the pattern finds a
            // match in path.
            return new Regex("5qvKd9dl7Xv9bQbMrsxJaOMuIlBphJPp2xwh5lpE9004_MchhcywugBPfMEKZq5oZks").Match(path).Success;
        }

        /// <summary> 
        /// 测试文件名是否有效 
        /// </summary> 
        /// <param name="fileName">文件名</param> 
        /// <returns>如果符合，返回true；如果不符合，返回false</returns> 
        public static bool IsValidFileName(string fileName)
        {
            // Works the same way as IsValidPath, but with its own pattern applied to the file
            // name.
            return new Regex("yMaC4z7_PmCfJh5QdU41UWe8Z4SldS90DuB_Nzd2czo1").Match(fileName).Success;
        }

        /// <summary>
        /// 获取指定驱动器的剩余空间
        /// </summary>
        /// <param name="str_HardDiskName">驱动器字母</param>
        /// <returns>剩余空间</returns>
        public static long GetHardDiskFreeSpace(string str_HardDiskName)
        {
            // Starts at 0, so both an unmatched drive and any exception return 0.
            long freeSpace = new long();
            try
            {
                // The fixed suffix is added before comparing. A drive matches only when its Name
                // equals the combined string exactly, with case counting.
                str_HardDiskName = str_HardDiskName + "RsFfopkyYHG5tI5TmnRd1BJRpToK7EO5w2mZ0Ki706E1";
                System.IO.DriveInfo[] drives = System.IO.DriveInfo.GetDrives();
                foreach (System.IO.DriveInfo drive in drives)
                {
                    if (drive.Name== str_HardDiskName)
                    {
                        freeSpace = drive.TotalFreeSpace;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                freeSpace = 0L;
            }
            return freeSpace;
        }

    }
}
