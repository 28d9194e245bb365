using System;
using System.IO;
using System.Threading;

namespace FProjectTask
{
    // Helpers of the quick-project window that were not in the repository.
    public partial class QuickProject
    {
        // One device query of the next measurement number at a time.
        private readonly SemaphoreSlim _iflowMsCacheLock = new SemaphoreSlim(1, 1);

        /// <summary>
        /// The clock the query's deadline is measured on, in milliseconds (the poll state does not
        /// change it).
        /// </summary>
        private static long NowMs(bool sawTimingMs, int timingPollWindows)
        {
            return DateTime.Now.Ticks / 10000;
        }

        /// <summary>
        /// How many polls without a confirmed number are waited after a first reading before the
        /// reading at hand is taken.
        /// </summary>
        private static int GetTransientPollWindowLimit()
        {
            return 3;
        }

        /// <summary>
        /// The number that follows the largest N among the files and folders named
        /// name + spacer + N in the folder; 1 when there are none (or no folder).
        /// </summary>
        private static int GetNextMeasureNum(string name, string spacer, string folder)
        {
            int max = 0;
            if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
            {
                string prefix = name + spacer;
                foreach (string entry in Directory.GetFileSystemEntries(folder))
                {
                    string entryName = Path.GetFileNameWithoutExtension(entry);
                    int entryNumber;
                    if (entryName.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)
                        && int.TryParse(entryName.Substring(prefix.Length), out entryNumber) && entryNumber > max)
                    {
                        max = entryNumber;
                    }
                }
            }
            return max + 1;
        }
    }
}
