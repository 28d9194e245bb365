namespace FCollector.DataStruct
{
    public enum SensorType
    {
        /// <summary>
        /// Stored as a zero-based code in SystemModeStruct.SensorConfigure.
        /// </summary>
        Sensor1 = 0x00,
        Sensor2 = 0x01,
        Sensor3 = 0x02
    }

    /// <summary>
    /// Extensions keep a leading dot so they join straight onto a file name; compare them
    /// case-insensitively, since the casing varies, for example .Clb and .xls.
    /// </summary>
    public static class IFlowFileSys
    {
        /// <summary>
        /// 数据文件扩展名：PD0
        /// </summary>
        public const string RecordDataExtPD0 = ".PD0";
        /// <summary>
        /// 数据文件扩展名：PD3
        /// </summary>
        public const string RecordDataExtPD3 = ".PD3";
        /// <summary>
        /// 数据文件扩展名：PD4
        /// </summary>
        public const string RecordDataExtPD4 = ".PD4";
        /// <summary>
        /// 数据文件扩展名：PD5
        /// </summary>
        public const string RecordDataExtPD5 = ".PD5";
        /// <summary>
        /// 数据文件扩展名：PD6
        /// </summary>
        public const string RecordDataExtPD6 = ".PD6";
        /// <summary>
        /// 数据文件扩展名：PD7
        /// </summary>
        public const string RecordDataExtPD7 = ".PD7";
        /// <summary>
        /// 数据文件扩展名：PD8
        /// </summary>
        public const string RecordDataExtPD8 = ".PD8";
        /// <summary>
        /// 数据文件扩展名：PD9
        /// </summary>
        public const string RecordDataExtPD9 = ".PD9";
        /// <summary>
        /// 数据文件扩展名：PD10
        /// </summary>
        public const string RecordDataExtPD10 = ".PD10";
        /// <summary>
        /// 数据文件扩展名：PD19
        /// </summary>
        public const string RecordDataExtPD19 = ".PD19";
        /// <summary>
        /// 数据文件扩展名：PD21
        /// </summary>
        public const string RecordDataExtPD21 = ".PD21";
        /// <summary>
        /// 数据文件扩展名：PD22
        /// </summary>
        public const string RecordDataExtPD22 = ".PD22";
        /// <summary>
        /// 数据文件扩展名：PD23
        /// </summary>
        public const string RecordDataExtPD23 = ".PD23";
        /// <summary>
        /// 数据文件扩展名：ADP
        /// </summary>
        public const string RecordDataExtADP = ".ADP";
        /// <summary>
        /// 数据文件扩展名：TXT
        /// </summary>
        public const string RecordDataExtTXT = ".TXT";
        /// <summary>
        /// 数据文件扩展名：CLB
        /// </summary>
        public const string RecordDataExtCLB = ".Clb";

        /// <summary>
        /// 通用文件扩展名：PDF
        /// </summary>
        public const string GeneralFileExtPDF = ".PDF";
        /// <summary>
        /// 通用文件扩展名：XML
        /// </summary>
        public const string GeneralFileExtXML = ".XML";


        /// <summary>
        /// 通用文件扩展名：Microsoft Office Excel 2003及以前版本
        /// </summary>
        public const string GeneralFileExtXLS = ".xls";

        /// <summary>
        /// 通用文件扩展名：Microsoft Office Excel 2007及以后版本
        /// </summary>
        public const string GeneralFileExtXLSX = ".xlsx";

        /// <summary>
        /// 模板文件扩展名：Microsoft Office Excel XML格式
        /// </summary>
        public const string GeneralFileExtXLT = ".xlt";

        /// <summary>
        /// 项目文件扩展名：PGM测流任务文件
        /// </summary>
        public const string RecordProjExtMEA = ".mea";
        /// <summary>
        /// 项目文件扩展名：SPT定点任务文件
        /// </summary>
        public const string RecordProjExtMMT = ".mmt";

        /// <summary>
        /// Project extension without a summary; keep it distinct from .mea and .mmt, since the
        /// extension selects the project type.
        /// </summary>
        public const string RecordProjExtXPGM = ".xpgm";

        /// <summary>
        /// 导航
        /// </summary>
        public const string Navigation = "Navigation";

        /// <summary>
        /// 文件夹名：Data文件夹
        /// </summary>
        public const string RecordFolderData = "Data";

        /// <summary>
        /// 文件夹名：Project文件夹
        /// </summary>
        public const string RecordFolderProject = "Project";

        /// <summary>
        /// 路径分隔符："\"
        /// </summary>
        public const string PathSymbolSlash = "\\";

    }
}
