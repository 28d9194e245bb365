namespace FCollector.DataStruct
{
    public partial class iFlowSendCMD
    {
        /// <summary>
        /// A part of the command set read as one text: the commands joined in order.
        /// </summary>
        public string Substring(int startIndex, int length)
        {
            return string.Concat(sendKeys).Substring(startIndex, length);
        }
    }
}
