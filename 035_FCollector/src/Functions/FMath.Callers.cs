using System;

namespace FCollector.Functions
{
    public static partial class FMath
    {
        /// <summary>
        /// CRC-16 of an XMODEM block (polynomial 0x1021, initial value 0) over buffer[Sset] up to,
        /// not including, buffer[Eset]. The block carries its CRC high byte first, and callers read
        /// it back with BitConverter.ToUInt16 (low byte first), so the result is returned with its
        /// two bytes swapped. An empty or invalid range gives 0.
        /// </summary>
        public static UInt16 crcExamineReversal(byte[] buffer, int Sset, int Eset)
        {
            ushort crc = 0;
            if (buffer != null && Sset >= 0 && Sset < Eset && Eset <= buffer.Length)
            {
                for (int i = Sset; i < Eset; i++)
                {
                    crc ^= (ushort)(buffer[i] << 8);
                    for (int j = 0; j < 8; j++)
                        crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
                }
            }
            return (UInt16)((crc >> 8) | (crc << 8));
        }
    }
}
