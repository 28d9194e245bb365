/*
 * Reads a fixed-layout status datagram that starts with the ASCII tag "HWST" into properties, and
 * writes those properties back out as bytes. FromByte fills each field from one buffer in a fixed
 * order. ToBytes relies on those fields, so it needs a successful FromByte first, or the char
 * arrays set another way, because a null array makes the ASCII encoder throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QUADATIA.TalsaTec.SounderCollection
{
    public class DFUpStateStruct
    {
        /// <summary>
        /// 解析出的帧头字符
        /// </summary>       
        public char[] HeadHWST;

        /// <summary>
        /// 状态信息总长度
        /// </summary>
        public uint NumberOfBytesInHWSTDatagram { get;private set; }
        
        /// <summary>
        /// 系统工作状态,单通道为1，双通道为1 1
        /// </summary>
        public uint PPSWorkStatus { get; private set; }

        /// <summary>
        /// 探测仪序列号
        /// </summary>
        public char[] DeviceID { get; private set; }

        /// <summary>
        /// 版本号
        /// </summary>
        public char[] LowerComputerVersion { get; private set; }

        /// <summary>
        /// 声速值
        /// </summary>
        public uint AdjustSoundSpeed { get; private set; }

        /// <summary>
        /// 换能器高频发射电流
        /// </summary>
        public uint EmissionCurrentH { get; private set; }

        /// <summary>
        /// 换能器低频发射电流
        /// </summary>
        public uint EmissionCurrentL { get; private set; }

        /// <summary>
        /// 根据ping数据 解析成类
        /// </summary>
        public bool FromByte(byte[] ping)
        {
            // Only the four-byte tag is checked here; the length field is read later but never
            // compared with the buffer size.
            if (ping.Length < 4 || ping[0] != 'H' || ping[1] != 'W' || ping[2] != 'S' || ping[3] != 'T')
            {
                return false;
            }
            // The fixed body is 120 bytes (4+4+4+32+64+4+4+4). A shorter buffer makes a read throw
            // and the catch returns false, but fields assigned before that point keep their new
            // values.
            try
            {
                int idx = 0;
                HeadHWST = System.Text.Encoding.ASCII.GetChars(ping, idx, 4);
                idx += 4;
                // BitConverter uses the host byte order, so the integers are read little-endian on
                // little-endian machines.
                NumberOfBytesInHWSTDatagram = BitConverter.ToUInt32(ping, idx);
                idx += 4;
                PPSWorkStatus = BitConverter.ToUInt32(ping, idx);
                idx += 4;
                // These are fixed-width text fields, so any padding bytes stay in the arrays as
                // characters.
                DeviceID = System.Text.Encoding.ASCII.GetChars(ping, idx, 32);
                idx += 32;
                LowerComputerVersion = System.Text.Encoding.ASCII.GetChars(ping, idx, 64);
                idx += 64;
                AdjustSoundSpeed = BitConverter.ToUInt32(ping, idx);
                idx += 4;
                EmissionCurrentH = BitConverter.ToUInt32(ping, idx);
                idx += 4;
                EmissionCurrentL = BitConverter.ToUInt32(ping, idx);
                idx += 4;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 将类 转换成字节数组
        /// </summary>
        public byte[] ToBytes()
        {
            List<byte> ls = new List<byte>();

            ls.AddRange(System.Text.Encoding.ASCII.GetBytes(this.HeadHWST));

            ls.AddRange(BitConverter.GetBytes(NumberOfBytesInHWSTDatagram));
            ls.AddRange(BitConverter.GetBytes(PPSWorkStatus));

            // ASCII encoding writes any non-ASCII character as '?', so each array keeps its length
            // in the output.
            ls.AddRange(System.Text.Encoding.ASCII.GetBytes(this.DeviceID));
            ls.AddRange(System.Text.Encoding.ASCII.GetBytes(LowerComputerVersion));
            ls.AddRange(BitConverter.GetBytes(AdjustSoundSpeed));
            ls.AddRange(BitConverter.GetBytes(EmissionCurrentH));
            ls.AddRange(BitConverter.GetBytes(EmissionCurrentL));

            // Appends 80 zero bytes after the fields. With arrays of 4, 32 and 64 characters, the
            // result is 200 bytes.
            ls.AddRange(new byte[64 + 10 + 6]);


            return ls.ToArray();
        }
    }
}
