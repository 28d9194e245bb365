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
        Sys10M = 0x07
    }
}
