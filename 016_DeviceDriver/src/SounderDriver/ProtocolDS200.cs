/*
 * Cuts frames out of a shared receive buffer. A frame is 0xAA, 0xA0, a length byte, that many
 * payload bytes and an XOR checksum. A valid frame is copied into _dS200Data and removed from the
 * buffer. Frames with a bad checksum and any bytes outside a frame header are dropped, and an
 * incomplete frame is left in place for the next call.
 */
#region 表头0xaa 0xa0 和DS200一样的协议

using System.Collections.Generic;
using HCollector.DataSturct;
using System.Runtime.CompilerServices;

namespace DeviceDriver.SounderDriver
{
    public class ProtocolDS200 : ProtocolSounder
    {
        /// <summary>
        /// Holds the last valid frame, header and checksum included; each later frame in the same
        /// buffer overwrites it.
        /// </summary>
        private byte[] _dS200Data;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProtocolDS200()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SearchOne(List<byte> buf)//解析数据        
        {
            base.SearchOne(buf);
            try
            {
                // Four bytes is the shortest possible frame: two header bytes, the length byte and
                // the checksum, with no payload.
                while (buf.Count >= 4)
                {
                    if (buf[0] == 0xaa)
                    {
                        if (buf[1] == 0xa0)
                        {
                            int len = buf[2];
                            // The frame is still incomplete, so its bytes are kept until more data
                            // arrives.
                            if (buf.Count < len + 4)
                            {
                                break;
                            }

                            byte check = 0;//校验和

                            // The XOR runs over the header, length and payload, which is len + 3
                            // bytes. With len = 2, bytes 0 to 4 are XORed and compared with
                            // buf[5], and the frame spans 6 bytes.
                            for (int i = 0; i < len + 3; i++)
                            {
                                check ^= buf[i];
                            }

                            if (check != buf[len + 3])//数据和协议不匹配
                            {
                                buf.RemoveRange(0, len + 4);
                                continue;
                            }

                            _dS200Data = new byte[len + 4];
                            buf.CopyTo(0, _dS200Data, 0, len + 4);
                            buf.RemoveRange(0, len + 4);
                        }
                        else
                        {
                            // 0xAA without 0xA0 after it is dropped one byte at a time to
                            // resynchronise on the next header.
                            buf.RemoveAt(0);
                        }
                    }
                    else
                    {
                        buf.RemoveAt(0);
                    }

                }
            }
            catch
            {
            }
        }
    }
}

#endregion
