namespace solteRioDriver.Controls
{
    /// <summary>
    /// 水位计帧校验：CRC-16（多项式 0xA001 反序，初值 0xFFFF），低字节在前发送。
    /// </summary>
    public static class CRCCheck
    {
        /// <summary>
        /// 计算 data 中第 start 个到第 end 个字节（从 1 数起，含两端）的校验值。
        /// </summary>
        public static ushort crcExamine(byte[] data, int start, int end)
        {
            ushort crc = 0xFFFF;
            for (int i = start - 1; i < end; i++)
            {
                crc ^= data[i];
                for (int j = 0; j < 8; j++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }
    }
}
