using System.IO;

namespace FCollector.DataStruct
{
    public partial struct MMTTransect
    {
        /// <summary>
        /// When the transect's data file was last written (ticks); 0 when there is no such file.
        /// </summary>
        public long TransectTime
        {
            get
            {
                if (string.IsNullOrEmpty(FilePath) || !File.Exists(FilePath))
                    return 0L;
                return File.GetLastWriteTime(FilePath).Ticks;
            }
        }
    }
}
