/*
 * Parses a raw waveform packet into read-only properties. The layout is a 4-character head, a
 * 32-bit ping number, eight 16-bit values, 16 skipped bytes, a 32-bit sample count, and then that
 * many sample bytes. Analysis is the only method that sets the fields, so every property except
 * Head holds its default until a call reaches it.
 */
using System;
using System.Text;

namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// 原始波形数据
    /// </summary>
    public  class DFWaveData
    {        
        /// <summary>
        /// “D1：”，4字节，方便监视数据判断
        /// </summary>
        string m_Head;

        public string Head { get { return m_Head; } }

        uint m_PingNumber;
        public uint PingNumber { get { return m_PingNumber; } }

        ushort m_DataType;
        public ushort DataType { get { return m_DataType; } }

        ushort m_Range;
        public ushort Range { get { return m_Range; } }

        ushort m_SignalType;
        public ushort SignalType { get { return m_SignalType; } }

        ushort m_CellVoltage;
        public ushort CellVoltage { get { return m_CellVoltage; } }

        ushort m_SamplingRateL;
        public ushort SamplingRateL { get { return m_SamplingRateL; } }

        ushort m_SamplingRateH;
        public ushort SamplingRateH { get { return m_SamplingRateH; } }

        ushort m_LaunchVoltageL;
        public ushort LaunchVoltageL { get { return m_LaunchVoltageL; } }

        ushort m_LaunchVoltageH;
        public ushort LaunchVoltageH { get { return m_LaunchVoltageH; } }

        uint m_PingCount;
        public uint PingCount { get { return m_PingCount; } }

        /// <summary>
        /// Holds a copy of the sample bytes; it stays null until Analysis passes its length check.
        /// </summary>
        byte[] m_PingElement;

        public byte[] PingElement { get { return m_PingElement; } }

        /// <summary>
        /// Returns false instead of throwing for a null or short buffer. Fields read before the
        /// failure keep their new values.
        /// </summary>
        public bool Analysis(byte[] ping)
        {
            try
            {
                int idx = 0;
                m_Head = System.Text.Encoding.ASCII.GetString(ping, idx, 4);
                idx += 4;
                m_PingNumber = BitConverter.ToUInt32(ping, idx);
                idx += 4;
                m_DataType = BitConverter.ToUInt16(ping, idx);
                idx += 2;
                m_Range = BitConverter.ToUInt16(ping, idx);
                idx += 2;
                m_SignalType = BitConverter.ToUInt16(ping, idx);
                idx += 2;
                m_CellVoltage = BitConverter.ToUInt16(ping, idx);
                idx += 2;
                m_SamplingRateL = BitConverter.ToUInt16(ping, idx);
                idx += 2;
                m_SamplingRateH = BitConverter.ToUInt16(ping, idx);
                idx += 2;
                m_LaunchVoltageL = BitConverter.ToUInt16(ping, idx);
                idx += 2;
                m_LaunchVoltageH = BitConverter.ToUInt16(ping, idx);
                idx += 2;
                // Skips 16 bytes at offset 24, so the count sits at offset 40 and the samples
                // start at offset 44.
                idx += 16;
                m_PingCount = BitConverter.ToUInt32(ping, idx);
                idx += 4;
                // Widening to long lets the uint count be compared with the remaining length. For
                // example, a 100-byte buffer leaves 56 bytes after the header, so a count of 56 is
                // accepted and 57 returns false. Bytes beyond the count are ignored.
                if (m_PingCount > (long)ping.Length - idx)
                {
                    return false;
                }
                m_PingElement = new byte[m_PingCount];
                Array.Copy(ping, idx, m_PingElement, 0L, m_PingCount);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Head starts as this fixed text, which Analysis replaces with the packet's first four
        /// bytes.
        /// </summary>
        public DFWaveData()
        {
            m_Head = "D ：";
        }
    }
}
