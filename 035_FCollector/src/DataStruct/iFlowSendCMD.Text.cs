namespace FCollector.DataStruct
{
    public partial class iFlowSendCMD
    {
        /// <summary>
        /// The command set read as one text: the commands joined in order.
        /// </summary>
        public override string ToString()
        {
            return string.Concat(sendKeys);
        }

        /// <summary>
        /// A part of the command set read as one text.
        /// </summary>
        public string Substring(int startIndex, int length)
        {
            return ToString().Substring(startIndex, length);
        }
    }
}
