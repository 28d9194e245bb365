namespace FCollector.DataStruct
{
    /// <summary>
    /// Codes rise with frequency; they differ from the iFlowWorkMode codes, so convert explicitly
    /// between them.
    /// </summary>
    public enum FrequencyType
    {
        /// <summary>
        /// 75KHz
        /// </summary>
        Sys75k = 0x00,
        /// <summary>
        /// 150KHz
        /// </summary>
        Sys150k = 0x01,
        /// <summary>
        /// 300KHz
        /// </summary>
        Sys300k = 0x02,
        /// <summary>
        /// 600KHz
        /// </summary>
        Sys600k = 0x03,
        /// <summary>
        /// 1200KHz
        /// </summary>
        Sys1200k = 0x04,
        /// <summary>
        /// 2400KHz
        /// </summary>
        Sys2400k = 0x05,
        /// <summary>
        /// 3000KHz
        /// </summary>
        Sys3000k = 0x06,
        /// <summary>
        /// 10MHz
        /// </summary>
        Sys10M = 0x07,
        // names the callers use
        平台,
        f_300k,
        f_1200k,
        f_600k,
        f_2400k,
        f_500k,
        Type250K,
        Type500K,
        Type750K,
        Type1000K,
        Type1500K,
        Type2000K
    }
}
