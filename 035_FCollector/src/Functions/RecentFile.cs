/*
 * Keeps a most-recently-used list of file paths in a text file, one path per line with the newest
 * last. WriteRecentFile reads the file, appends a path, drops older duplicates and keeps only the
 * newest savemaxnumber entries before rewriting it. GetFileStringList returns the stored paths
 * that still exist, newest first. WriteRecentFile opens the file without creating it, so on a
 * fresh path GetFileStringList, which creates an empty file, has to run first.
 */
using System;
using System.Collections.Generic;
using System.IO; //添加该类可以进行写文件的操作
using System.Linq;

namespace FCollector.Functions
{
    public class RecentFile
    {
        private int savemaxnumber;
        private string filepath;
        public RecentFile(string filepath ,int savemaxnumber)
        {
            this.filepath = filepath;
            this.savemaxnumber = savemaxnumber; 
        }
        /// <summary>
        /// 写入最近打开文件
        /// </summary>
        /// <param name="fileName"></param>
        public void WriteRecentFile(string fileName)
        {
            List<string> list = new List<string>();
            using (StreamReader sr = new StreamReader(filepath))
            {
                while (sr.Peek() > 0)
                {
                    list.Add(sr.ReadLine());
                }

            }
            list.Add(fileName);
            // Deduplication keeps the last occurrence, so reopening a file moves it to the end
            // instead of leaving it at its older position.
            list = fileNameWithOutRepeation(list);

            using (StreamWriter sw = new StreamWriter(filepath,false))
            {

                if (list.Count <= savemaxnumber)
                {
                    foreach (var v in list)
                        sw.WriteLine(v);
                    // Returning inside the using block still disposes the writer, which flushes
                    // the lines.
                    return;
                }
                // Removes from the front, where the oldest entries are; for example, with
                // savemaxnumber 5 and 7 entries, the first 2 are dropped.
                list.RemoveRange(0, list.Count - savemaxnumber);
                foreach (var v in list)
                    sw.WriteLine(v);
            }
        }
        /// <summary>
        /// 去重操作
        /// </summary>
        /// <param name="inputFileName"></param>
        /// <returns></returns>
        private List<string> fileNameWithOutRepeation(List<string> inputFileName)
        {
            // The input list is reversed in place rather than copied, so the caller's list is
            // changed; both callers reassign the result.
            List<string> returns = inputFileName;
            // Reversing puts the newest entries first, so the first occurrence found below is the
            // one kept, and reversing back at the end restores oldest-first order. For example,
            // [a, b, a] stays [a, b, a] after reversing, index 2 is marked, and the result is [b,
            // a].
            returns.Reverse();
            if (returns.Count > 1)
            {
                List<int> indexNeedDel = new List<int>();
                for (int i = 0; i < returns.Count - 1; i++)
                {
                    string target = returns[i];
                    bool isParsed = false;
                    for (int t = 0; t < indexNeedDel.Count; t++)
                    {
                        // Skipping an index already marked as a duplicate stops it from marking
                        // later copies again. With [a, a, a], index 0 marks 1 and 2; without this
                        // check, index 1 would mark 2 a second time and cause an extra removal.
                        if (indexNeedDel[t] == i) { isParsed = true; break; }
                    }
                    if (!isParsed)
                        for (int j = i + 1; j < returns.Count; j++)
                        {
                            if (target == returns[j])
                            {
                                indexNeedDel.Add(j);
                            }
                        }
                }
                indexNeedDel.Sort();
                for (int i = 0; i < indexNeedDel.Count; i++)
                {
                    // Each earlier removal shifts later items down by one, so subtracting i turns
                    // the sorted original index into the current one; marked indices 1 and 2 are
                    // both removed at position 1.
                    returns.RemoveAt(indexNeedDel[i] - i);
                }
            }

            returns.Reverse();
            return returns;
        }
        public string[] GetFileStringList()
        {
            List<string> list = new List<string>();
            if (!File.Exists(filepath))
            {
                // Creates an empty file and disposes the stream at once so the reader below can
                // open it.
                using (FileStream fs = File.Create(filepath))
                {
                }
            }
            using (StreamReader sr = new StreamReader(filepath))
            {
                while (sr.Peek() > 0)
                {
                    string temp = sr.ReadLine();
                    // Paths that no longer exist on disk are left out of the result but stay in
                    // the file, since this method does not rewrite it.
                    if (!File.Exists(temp)) continue;
                    list.Add(temp);
                }

            }
            list = fileNameWithOutRepeation(list);
            // Turns the oldest-first order into newest-first for the caller.
            list.Reverse();
            return list.ToArray();
            
        }

    }
}
