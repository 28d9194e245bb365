using System.Runtime.CompilerServices;

namespace UpgradeCollector.DataStruct
{
    /// <summary>
    /// 常用文件类型后缀
    /// </summary>
    public class UpdateFileSuffix
    {
        /// <summary>
        /// 程序文件：exe    文件 
        /// </summary> 
        public const string ProgramFileExtEXE = ".EXE";

        /// <summary>
        /// 程序文件：bat    文件 
        /// </summary> 
        public const string ProgramFileExtBAT = ".BAT";

        /// <summary>
        /// 库文件  ：dll    文件 
        /// </summary> 
        public const string LibraryFileExtDLL = ".DLL";

        /// <summary>
        /// 配置文件：xml    文件 
        /// </summary>
        public const string ConfigFileExtXML = ".XML";
        
        /// <summary>
        /// 配置文件：ini    文件 
        /// </summary> 
        public const string ConfigFileExtIni = ".INI";
        
        /// <summary>
        /// 配置文件：config 文件 
        /// </summary> 
        public const string ConfigFileExtCFG = ".CONFIG";
 
        /// <summary>
        /// 配置文件：shp    文件 
        /// </summary> 
        public const string ConfigFileExtSHP = ".SHP";
       
        /// <summary>
        /// 配置文件：spf    文件 
        /// </summary> 
        public const string ConfigFileExtSPF = ".SPF";

        /// <summary>
        /// 配置文件：crt    文件 
        /// </summary> 
        public const string ConfigFileExtCRT = ".CRT";

        /// <summary>
        /// 配置文件：prm    文件 
        /// </summary> 
        public const string ConfigFileExtPRM = ".PRM";

        /// <summary> 
        /// 数据文件：pgm    文件 
        /// </summary> 
        public const string DateFileExtPGM = ".PGM";

        /// <summary>
        /// 数据文件：xpgm   文件 
        /// </summary> 
        public const string DataFileExtXPGM = ".XPGM";

        /// <summary> 
        /// 数据文件：mea    文件 
        /// </summary> 
        public const string DataFileExtMEA = ".MEA";

        /// <summary> 
        /// 数据文件：mmt    文件 
        /// </summary> 
        public const string DataFileExtMMT = ".MMT";

        /// <summary> 
        /// 文档文件：dam    文件 
        /// </summary> 
        public const string DataFileExtDAM = ".DAM";

        /// <summary>
        /// 文档文件：mdb    文件 
        /// </summary> 
        public const string DataFileExtMDB = ".MDB";

        /// <summary>
        /// 文档文件：csv    文件 
        /// </summary> 
        public const string DataFileExtCSV = ".CSV";

        /// <summary>
        /// 文档文件：xls    文件 
        /// </summary> 
        public const string DataFileExtXLS = ".XLS";

        /// <summary>
        /// 文档文件：txt    文件 
        /// </summary> 
        public const string DataFileExtTXT = ".TXT";
        
        /// <summary>
        /// 文档文件：chm    文件 
        /// </summary> 
        public const string DocumentFileExtCHM = ".CHM";

        /// <summary>
        /// 文档文件：pdf    文件 
        /// </summary> 
        public const string DocumentFileExtPDF = ".PDF";

        /// <summary>
        /// 文档文件：png    文件 
        /// </summary> 
        public const string DocumentFileExtPNG = ".PNG";

        /// <summary>
        /// 文档文件：jpg    文件 
        /// </summary> 
        public const string DocumentFileExtJPG = ".JPG";

        /// <summary> 
        /// 文档文件：3ds    文件 
        /// </summary> 
        public const string DocumentFileExt3DS = ".3DS";

        /// <summary>
        /// 文档文件：zip    文件 
        /// </summary> 
        public const string DocumentFileExtZip = ".ZIP";
        
        /// <summary>
        /// 其它文件：pkg    文件 
        /// </summary> 
        public const string UpgradeFileExtPkg = ".PKG";

        /// <summary>
        /// All members are constants, so instances carry no state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpdateFileSuffix() { }
    }
}
