namespace FCollector.DataStruct
{
    /// <summary>
    /// PD0数据文件命名与分割设置（前缀、分隔符、断面号、日期格式、是否分割、单个文件最大尺寸）
    /// </summary>
    public struct DataFileParam
    {
        public string Prefix;
        public string Spancer;
        public string SectionName;
        public string DateFormat;
        public bool UsePart;
        public int FileMaxSize;

        /// <summary>
        /// A default instance of this struct leaves the four strings null; this constructor gives
        /// them usable values instead.
        /// </summary>
        public DataFileParam(bool flag)
        {
            Prefix = "";
            Spancer = "_";
            SectionName = "";
            // Fourteen digits with no separators, so names that differ only in time sort in time
            // order.
            DateFormat = "yyyyMMddHHmmss";
            UsePart = false;
            FileMaxSize = 0;
        }
    }
}

namespace FCollector.Functions
{
    /// <summary>
    /// 工程描述信息
    /// </summary>
    public class Description
    {
        public string ProjectNumber;
        public string ProjectName;
        public string ProjectTask;
        public string ClientName;
    }
}
