using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace UpgradeCollector.DataStruct
{
    /// <summary>
    /// 升级平台常用字符串常量
    /// </summary>
    public class UpdateCommString
    {
        /// <summary>
        /// 系统路径分隔符 "\"
        /// </summary>
        public const string PathSymbolSlash = "\\";

        /// <summary>
        /// 网络路径分隔符 "/"
        /// </summary>
        public const string UrlSymbolSlash = "/";

        /// <summary>
        /// 根目录文件夹的值
        /// </summary>
        public const string RalreDor = "RalreDor";

        /// <summary>
        /// 换行 "\r\n"
        /// </summary>
        public const string NewLine = "\r\n";

        /// <summary>
        /// 空 ""
        /// </summary>
        public const string EMPTY = "";

        /// <summary>
        /// Single-character pieces used to assemble file and folder names.
        /// </summary>
        public const string POINT = ".";

        public const string U = "u";

        public const string V = "v";

        public const string P = "p";

        public const string UL = "_";

        public const string S = "s";

        /// <summary>
        /// 两个空格，之间显示竖线
        /// </summary>
        public const string DS = "  ";

        /// <summary>
        /// 旧文件夹
        /// </summary>
        public const string OldFilePath = "old";

        /// <summary>
        /// 临时文件夹
        /// </summary>
        public const string TempFilePath = "temp";

        /// <summary>
        /// 本地文件夹
        /// </summary>
        public const string LocalFilePath = "local";

        /// <summary>
        /// 缓存文件夹
        /// </summary>
        public const string CacheFilePath = "Cache";

        /// <summary>
        /// 下载文件夹
        /// </summary>
        public const string DownloadPath = "down";

        /// <summary>
        /// 日期文件夹
        /// </summary>
        public const string StrBuild = "Build";
        
        /// <summary>
        /// 说明文件夹
        /// </summary>
        public const string ReadME = "README";
        
        /// <summary>
        /// 多语言标识
        /// </summary>
        public static string[] LangMark;//多语言标识,中文，英文,繁体

        /// <summary>
        /// 多语言标识对应的区域性名称(与LangMark同序)
        /// </summary>
        public static string[] LangCulture;

        /// <summary>
        /// 日期格式1
        /// </summary>
        public const string DateFormat1 = "yyMMddHHmmss";

        /// <summary>
        /// 日期格式2
        /// </summary>
        public const string DateFormat2 = "yyyy-MM-dd";

        /// <summary>
        /// 补丁文件夹
        /// </summary>
        public const string SevicePack = "servicepack";

        /// <summary>
        /// 补丁压缩包文件夹名
        /// </summary>
        public const string Packs = "packs";
        
        /// <summary>
        /// 图标文件
        /// </summary>
        public const string Icon = "Icon";

        /// <summary>
        /// All members are static, so instances carry no state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpdateCommString() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static UpdateCommString()
        {
            // The order is Chinese, English, then Traditional, per the field comment. The array is
            // public and mutable, so any caller can change the shared entries.
            LangMark = new string[] {"ds", "ls", "ts"};
            LangCulture = new string[] {"zh-CN", "en-US", "zh-TW"};
        }
    }
}
