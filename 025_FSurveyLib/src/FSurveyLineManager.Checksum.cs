namespace FSurveyLib
{
    public partial class FSurveyLineManager
    {
        /// <summary>PD0 ensemble checksum: the sum of the bytes, modulo 65536.</summary>
        private static ushort CalculateChecksum(byte[] data, int offset, int count)
        {
            int sum = 0;
            for (int i = offset; i < offset + count; i++)
            {
                sum += data[i];
            }
            return (ushort)(sum & 0xFFFF);
        }
    }
}
