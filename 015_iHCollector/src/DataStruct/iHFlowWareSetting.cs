/*
 * Holds static settings for the firmware cache limit, the cache clearing method and developer
 * mode. The static constructor sets them to 2000, 1 and off.
 */
using QUADATIA.CommunicationLibrary;

namespace iHCollector.DataStruct
{
    public static class iHFlowWareSetting
    {
        public static int CacheMaxPingSum;//限制固件的最大缓存数目
        public static int ClearCacheMethd;
        public static bool DeveloperMode;

        public const string DEVELOPERKEY = "DEVELOPER_KEY_PLACEHOLDER";//密匙

        static iHFlowWareSetting()
        {
            CacheMaxPingSum = 2000;
            ClearCacheMethd = 1;
            DeveloperMode = false;
        }




    }


}
