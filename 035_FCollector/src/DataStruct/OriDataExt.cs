/*
 * Keeps process-wide static counters and flags about raw data, which the static constructor sets
 * to their starting values before first use.
 */
namespace FCollector.DataStruct
{
    public static class OriDataExt
    {
        public static int originalcount;//断面原始数据帧数目
        public static int isNetResultData;
        public static int isDaitonglvbo;
        public static int isNetData;
        public static int TransducerNum;//TransducerNum=1是系统原有换能器时的数据，TransducerNum=2是新换能器时的数据，TransducerNum=3是在解决入口伸缩杆摆动时，切换为后置换能器时更换的数据

        static OriDataExt()
        {
            originalcount = 0;
            isNetResultData = 0;
            // Unlike the other is-flags, which start at 0, isDaitonglvbo starts at 1.
            isDaitonglvbo = 1;
            isNetData = 0;
            TransducerNum = 1;
        }
    }
}
