/*
 * Holds fixed file names for the upgrade code as static read-only fields. The static constructor
 * assigns all of them the first time the class is used, and instances add no state.
 */
using System.Runtime.CompilerServices;

namespace UpgradeCollector.DataStruct
{
    /// <summary>
    /// 升级平台常用文件名
    /// </summary>
    public class UpdateCommFile
    {
        /// <summary>
        /// Set to three names in the static constructor: two website entries and one jpg image.
        /// </summary>
        public static readonly string[] INFORM_ARR;

        /// <summary>
        /// 补丁文件
        /// </summary>
        public static readonly string PATCH_FILE_NAME;

        /// <summary>
        /// 升级包文件
        /// </summary>
        public static readonly string PACK_FILE_NAME;

        public static readonly string PERMIT_FILE_NAME;

        /// <summary>
        /// 版式图文件
        /// </summary>
        public static readonly string LOGO_FILE_NAME;

        /// <summary>
        /// 升级记录文件
        /// </summary>
        public static readonly string HIS_UPDATE_FILE_NAME;

        /// <summary>
        /// Set to eight names in the static constructor: an exe, three dlls, an ini file, two xml
        /// files and one bak file.
        /// </summary>
        public static readonly string[] UPDATE_FILES;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpdateCommFile() { }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        static UpdateCommFile()
        {
            PATCH_FILE_NAME = "patch.xml";
            PACK_FILE_NAME = "pack.xml";
            PERMIT_FILE_NAME = "version.xml";
            LOGO_FILE_NAME = "updateApp.jpg";
            HIS_UPDATE_FILE_NAME = "history.xml";
            INFORM_ARR = new string[] { "ecb.website", "website", "setup_bill.jpg" };
            UPDATE_FILES = new string[] { "UpgradeApp.exe", "UpgradeCollector.dll", "ICSharpCode.SharpZipLib.dll", "UacDecorator.dll", "Settings0214.ini", "UpdateSys.xml", "UpdateUsr.xml", "UpdateUsr.bak" };
        }
    }
}
