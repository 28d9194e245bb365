namespace FCollector.DataStruct
{
    public partial class ResultData
    {
        /// <summary>
        /// Serial number of the record; 255 marks a record that must not be averaged.
        /// </summary>
        public int SerialNumber;
    }
}
