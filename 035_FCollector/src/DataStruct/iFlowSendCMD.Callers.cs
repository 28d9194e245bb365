namespace FCollector.DataStruct
{
    public partial class iFlowSendCMD
    {
        /// <summary>
        /// Read-data command, sent to ask the device for its stored data. Its code is not in the
        /// repository (the command codes are hidden strings), so it is empty until assigned.
        /// </summary>
        public string RD { get; set; } = "";

        /// <summary>
        /// The commands of the set, in order, as a new array.
        /// </summary>
        public string[] ToArray()
        {
            return sendKeys.ToArray();
        }
    }
}
