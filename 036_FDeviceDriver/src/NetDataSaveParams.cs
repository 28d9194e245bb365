/*
 * Mutable process-wide settings for saving network data: directory, size, base name, timestamp
 * switch and current file path.
 */
namespace FDeviceDriver
{
    public class NetDataSaveParams
    {
        public static string FileSaveDirectory = "D:\\MyDoc";
        public static int FileSize = 20;
        public static string FileName1 = "CurAmuture";
        public static bool AddTimeStamp = true;
        public static string CurFilePath = "";
    }
}
