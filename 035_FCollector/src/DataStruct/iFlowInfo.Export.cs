namespace FCollector.DataStruct
{
    public partial class iFlowInfo
    {
        /// <summary>
        /// The record as the bytes it was received in (the ensemble of its ADCP data), as the
        /// project-data export of 010/045 writes it one record after another; empty when the
        /// record holds no ADCP data.
        /// </summary>
        public byte[] LineDataToBytes()
        {
            if (OriADPData == null || OriADPData.OriData == null)
                return new byte[0];
            return OriADPData.OriData;
        }

        /// <summary>
        /// Whether the record can be placed as ensemble ensIndex of a line export at offset
        /// (x, y): true when it holds ADCP data. The CLB export of 010 counts such records.
        /// </summary>
        public bool Distance(int ensIndex, int x, int y)
        {
            return OriADPData != null && OriADPData.OriData != null;
        }
    }
}
