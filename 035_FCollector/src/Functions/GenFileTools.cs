/*
 * Helpers for numbered output folders and whole-file binary I/O. The GetMaxDirNum overloads scan
 * subfolder names for a prefix followed by a number (optionally found after a separator), and the
 * CheckAndGetNewPath overloads add one to that maximum to pick the next folder. GetAllFileName
 * lists the files with one extension and orders them, via Sort and GetNameIndex, by the number
 * before the last underscore. ReadBin, ReadOriginalDataBin and SaveBinFile read or write a file in
 * one pass, and copyFileToPath copies into a folder that createImgFolder builds level by level.
 * The only shared state is the static Count that SaveBinFile raises.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace FCollector.Functions
{
    public class GenFileTools
    {
        /// <summary>
        /// Number of SaveBinFile calls so far; it is raised before the file is opened and is never
        /// reset here.
        /// </summary>
        public static int Count = 0;

        /// <summary>
        /// 根据已有的同名序号子文件夹，生成下一个序号的文件夹路径
        /// </summary>
        /// <param name="dirName">文件夹名称</param>
        /// <param name="filePath">文件夹路径</param>
        public static string CheckAndGetNewPath(string dirName, string filePath, ref string fileName)
        {
            DirectoryInfo dirs = new DirectoryInfo(filePath);
            if (Directory.Exists(filePath))
            {
                try
                {
                    // filePath is joined to fileName with no separator added, so it is expected to
                    // end with a backslash already.
                    int n = GetMaxDirNum(dirs.GetDirectories(), dirName);
                    n++;
                    // Example: if the entries read run1, run3 and runx and dirName is "run", the
                    // maximum is 3, so fileName becomes "run4" and the result is filePath +
                    // "run4\".
                    fileName = dirName + n.ToString();
                    return filePath + fileName + "\\";
                }
                catch
                {
                    // On failure, fileName keeps whatever value the caller passed in.
                    return filePath + fileName + "\\";
                }

            }
            // When the folder does not exist, fileName is left unchanged and no numbered folder
            // name is added.
            return filePath + "\\";
        }
        /// <summary>
        /// Returns only the next number, not a path: 1 when the folder is missing or the scan
        /// throws, otherwise the largest match plus one.
        /// </summary>
        public static int CheckAndGetNewPath(string dirName, string spancer, string filePath)
        {
            try
            {
                DirectoryInfo dirs = new DirectoryInfo(filePath);
                if (!Directory.Exists(filePath))
                    return 1;
                return GetMaxDirNum(dirs.GetDirectories(), spancer, dirName) + 1;
            }
            catch { return 1; }
        }
        /// <summary>
        /// 返回该文件夹中，以dirName开头的子文件夹的最大序号
        /// </summary>
        public static int GetMaxDirNum(DirectoryInfo[] din, string dirName)
        {
            List<int> li = new List<int>();

            for (int i = 0; i < din.Length; i++)
            {
                // The length test leaves at least one character after the prefix, so an entry
                // equal to dirName is skipped.
                if ((din[i].ToString().Length > dirName.Length) && (din[i].ToString().Substring(0, dirName.Length) == dirName))
                {
                    try
                    {
                        string str = din[i].ToString().Substring(dirName.Length, din[i].ToString().Length - dirName.Length);
                        if (FMath.IsNumeric(str))
                        {
                            // Convert.ToInt32 can still throw on values outside the int range; the
                            // empty catch just drops that entry.
                            li.Add(Convert.ToInt32(str));
                        }
                    }
                    catch { }
                }
            }

            if (li.Count == 0)
            {
                // 0 means no numbered entry was found, so callers adding one start numbering at 1.
                return 0;
            }
            else
            {
                li.Sort();
                li.Reverse();
                // Sorting ascending and then reversing puts the largest number first.
                return li[0];
            }
        }

        public static int GetMaxDirNum(DirectoryInfo[] din, string spacer, string dirName)
        {
            try
            {
                List<int> li = new List<int>();
                for (int i = 0; i < din.Length; i++)
                {
                    if ((din[i].ToString().Length > dirName.Length) && (din[i].ToString().StartsWith(dirName)))
                    {
                        try
                        {
                            string str = "";
                            // With no separator, the number is everything after the prefix, as in
                            // the other overload.
                            if (spacer == "")
                            {
                                str = din[i].ToString().Substring(dirName.Length, din[i].ToString().Length - dirName.Length);
                            }
                            else if (din[i].ToString().Contains(spacer))
                            {
                                // Only the first character of spacer is used, and the number is
                                // the second segment. Example: "log_7_old" with spacer "_" yields
                                // "7".
                                string[] s = din[i].ToString().Split(spacer.ToCharArray()[0]);
                                if (s != null)
                                {
                                    if (s.Length > 1)
                                        str = s[1];
                                }
                                else
                                    str = "";
                                // Entries without the separator leave str empty and are skipped.
                                if (str == "")
                                    continue;
                            }
                            if (str != "" && FMath.IsNumeric(str) && int.TryParse(str, out int len))
                            {
                                li.Add(Convert.ToInt32(str));
                            }
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine(e.Message);
                        }

                    }
                }
                if (li.Count == 0)
                {
                    return 0;
                }
                else
                {
                    li.Sort();
                    li.Reverse();
                    return li[0];
                }
            }catch(Exception ex) { Console.WriteLine(ex.Message); return 0; }
        }

        /// <summary>
        /// 获得文件后缀名
        /// </summary>
        public static string GetSuffix(string s)
        {
            // Returns the text after the last dot, without the dot; with no dot the whole string
            // comes back. Example: "a\b.bin" gives "bin".
            return s.Substring(s.LastIndexOf('.') + 1, s.Length - s.LastIndexOf('.') - 1);
        }


        /// <summary>
        /// 获得某个目录下该类型的所有文件全路径
        /// </summary>
        /// <param name="path">地址</param>
        /// <param name="suffix">后缀名</param>
        public static string[] GetAllFileName(string path, string suffix)
        {
            List<string> li = new List<string>();//全路径文件名
            string[] temp;
            // A path that does not end in a backslash is cut back to its last backslash, so
            // "C:\data\x.bin" lists "C:\data\".
            if (!path.EndsWith(@"\"))//路径格式检查
                path = path.Substring(0, path.LastIndexOf("\\") + 1);
            temp = Directory.GetFiles(path);
            //此路径下类型文件数组
            for (int i = 0; i < temp.Length; i++)
            {
                // The extension is compared case-sensitively and must be given without the dot.
                if (GetSuffix(temp[i]) == suffix)
                {
                    li.Add(temp[i]);//完整路径
                }
            }
            string[] files = li.ToArray();
            try
            {
                return Sort(files);//排序
            }
            catch
            {
                // If any name lacks the number-underscore pattern, GetNameIndex throws and the
                // files come back in directory order.
                return files;
            }
        }
        /// <summary>
        /// Selection sort, ascending by GetNameIndex; it reorders the given array in place and
        /// returns that same array.
        /// </summary>
        private static string[] Sort(string[] strArr)
        {
            string temp;
            int current;//当前交换值索引
            int next;//下一个值得索引
            for (int i = 0; i < strArr.Length - 1; i++)
            {
                current = i;
                for (next = i + 1; next < strArr.Length; next++)
                {
                    if (GetNameIndex(strArr[next]) < GetNameIndex(strArr[current]))
                    {
                        current = next;
                    }
                }
                temp = strArr[current];
                strArr[current] = strArr[i];
                strArr[i] = temp;
            }

            return strArr;
        }
        private static int GetNameIndex(string str)
        {
            // Parses the text between the last backslash and the last underscore. Example:
            // "C:\d\12_a.bin" gives 12. A missing underscore gives a negative length and throws,
            // and non-numeric text throws a FormatException.
            return Convert.ToInt32(str.Substring(str.LastIndexOf("\\") + 1, str.LastIndexOf("_") - str.LastIndexOf("\\") - 1));
        }

        public static byte[] ReadBin(string filePath)
        {
            FileStream fs;
            List<byte> ls = new List<byte>();
            fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            try
            {
                // The buffer is sized from the file length, so the whole file is read in one call.
                byte[] buffer = new byte[fs.Length];
                //把一个二进制文件读成字节数组
                using (BinaryReader binaryReader = new BinaryReader(fs))
                {
                    // For an empty file nothing is read and an empty array is returned.
                    if (binaryReader.BaseStream.Position < binaryReader.BaseStream.Length)
                    {
                        // Disposing the BinaryReader also closes fs; the Dispose in finally is
                        // then a second, harmless close.
                        binaryReader.Read(buffer, 0, buffer.Length);
                    }
                }
                ls = buffer.ToList();
            }
            finally
            {
                if (fs != null)
                    fs.Dispose();
            }
            return ls.ToArray();
        }

        public static byte[] ReadOriginalDataBin(string filePath)
        {
            byte[] buffer;
            FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            try
            {
                // Same result as ReadBin, reading straight from the FileStream without a reader or
                // list copy.
                buffer = new byte[fs.Length];
                //把一个二进制文件读成字节数组
                fs.Read(buffer, 0, buffer.Length);
            }
            finally
            {
                if (fs != null)
                    fs.Dispose();
            }
            return buffer;
        }

        public static void SaveBinFile(string path,byte[] bt)
        {
            FileStream fs;
            Count++;
            // FileMode.Create overwrites an existing file, truncating it first.
            fs = new FileStream(path, FileMode.Create, FileAccess.Write);
            try
            {
                BinaryWriter bf = new BinaryWriter(fs);
                try
                {
                    // Write(byte[]) writes the raw bytes with no length prefix, so the file holds
                    // exactly bt.
                    bf.Write(bt);
                }
                finally
                {
                    // The writer is disposed before the stream, flushing its buffered bytes first.
                    if (bf != null)
                        bf.Dispose();
                }
            }
            finally
            {
                if (fs != null)
                    fs.Dispose();
            }
            return;
        }

        public static bool copyFileToPath(string fileName, string path, string newName)
        {
            FileInfo file = new FileInfo(fileName);
            if (!file.Exists)
            {
                // A missing source file is reported with false instead of an exception.
                return false;
            }
            if (newName == "")
            {
                // An empty newName keeps the source file's own name.
                newName = file.Name;
            }
            if (Directory.Exists(path))
            {
                // Overwrite is true, so an existing file of the same name in path is replaced.
                file.CopyTo(path + "\\" + newName, true);
                return true;
            }
            createImgFolder(path);
            file.CopyTo(path + "\\" + newName, true);
            return true;
        }


        /// <summary>
        /// 逐级检查文件夹是否存在
        /// 如果不存在创建非存文件夹
        /// 此函数可创建多层次的文件夹
        /// </summary>
        private static DirectoryInfo createImgFolder(string filefullpath)
        {
            DirectoryInfo tempDirInfo = null;

            // If the path names an existing file, nothing is created and null is returned.
            if (File.Exists(filefullpath))
            {
                return tempDirInfo;
            }
            string[] s = filefullpath.Split('\\');
            if (s.Length <= 1)
            {
                return tempDirInfo;
            }
            string tempFull = s[0];
            // Builds the path one level at a time from s[0]. Example: "D:\out\img" checks
            // "D:\out", then "D:\out\img", creating whichever is missing.
            for (int i = 1; i < s.Length; i++)
            {
                tempFull = tempFull + "\\" + s[i];
                if (!Directory.Exists(tempFull))
                {
                    tempDirInfo = Directory.CreateDirectory(tempFull);
                }
            }
            // The result is the last folder created here, or null when every level already
            // existed.
            return tempDirInfo;
        }
    }
}
