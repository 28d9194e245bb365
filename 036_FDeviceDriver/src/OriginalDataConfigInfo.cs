/*
 * Static settings for raw data frames.
 */
namespace FDeviceDriver
{
    public class OriginalDataConfigInfo
    {
        public static int KBuffer = 352;
        /// <summary>
        /// Computed once at type initialization (352 * 1024 = 360448), so later changes to KBuffer
        /// do not update it.
        /// </summary>
        public static int FrameSize = KBuffer * 1024;
        public static bool CanSave = false;
        //大端还是小端
        public static int OringianlDataBigOrLittle = 8;
        public static int OriginalHeadFlag = 0;
    }
}
