/*
 * Converts between DateTime values and Unix timestamps, in seconds or milliseconds counted from
 * the Unix epoch in UTC.
 */
using System;

namespace ResourceLibrary.Common
{
    public static class TimestampHelper
    {
        // Unix 时间的起始点
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        // 获取指定时间的秒级时间戳
        public static long ToUnixTimeSeconds(DateTime dateTime)
        {
            // ToUniversalTime treats a DateTime of unspecified kind as local. The cast truncates
            // toward zero, so 1.9 seconds after the epoch gives 1, and times before the epoch give
            // negative values.
            return (long)(dateTime.ToUniversalTime() - UnixEpoch).TotalSeconds;
        }

        // 获取指定时间的毫秒级时间戳
        public static long ToUnixTimeMilliseconds(DateTime dateTime)
        {
            return (long)(dateTime.ToUniversalTime() - UnixEpoch).TotalMilliseconds;
        }

        // 从秒级时间戳转换为本地时间
        public static DateTime FromUnixTimeSeconds(long unixTimeSeconds)
        {
            // Results are converted to the machine's local time, so
            // ToUnixTimeSeconds(FromUnixTimeSeconds(n)) returns n.
            return UnixEpoch.AddSeconds(unixTimeSeconds).ToLocalTime();
        }

        // 从毫秒级时间戳转换为本地时间
        public static DateTime FromUnixTimeMilliseconds(long unixTimeMilliseconds)
        {
            return UnixEpoch.AddMilliseconds(unixTimeMilliseconds).ToLocalTime();
        }
    }
}
