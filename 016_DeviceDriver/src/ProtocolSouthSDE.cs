/*
 * Pulls frames that begin with "$GPS" and end in CR LF out of the shared receive buffer, after the
 * inherited scan has removed the depth sentences it knows. Each complete frame is copied into
 * _SouthSounderData, replacing any earlier one, and the buffer is trimmed through its CR LF.
 */
using System;
using System.Collections.Generic;
using Collector;
using HCollector.DataSturct;

namespace DeviceDriver
{
    public class ProtocolSouthSDE : ProtocolSounder
    {
        /// <summary>
        /// Latest "$GPS" frame, CR LF included; Analyze is inherited unchanged and does not read
        /// this field.
        /// </summary>
        private byte[] _SouthSounderData;
        public ProtocolSouthSDE()
            : base()
        {
            
        }
        //协议解析类
        public override void SearchOne(List<byte> buf)
        {
            base.SearchOne(buf);
            try
            {
                int pos = 0;
                byte step = 0; //处理状态
                int begin = -1;
                for (; pos < buf.Count; pos++)
                {
                    switch (step)
                    {
                        case 0: //查找一个帧的开始
                            {
                                // A frame start fewer than four bytes from the end throws on
                                // indexing, and the empty catch keeps those bytes in buf until
                                // more data arrives.
                                if (buf[pos] == '$' && buf[pos + 1] == 'G' && buf[pos + 2] == 'P' && buf[pos + 3] == 'S') 
                                {
                                    step = 1;
                                    begin = pos;
                                }
                                break;
                            }
                        case 1:
                            {
                                if (buf[pos] == 0x0D && buf[pos + 1] == 0x0A) //查找结束
                                {
                                    _SouthSounderData = new byte[pos + 1 - begin + 1];
                                    buf.CopyTo(begin, _SouthSounderData, 0, _SouthSounderData.Length);
                                    // Removes from index 0 through the LF, dropping any bytes that
                                    // came before the frame as well.
                                    buf.RemoveRange(0, pos + 2);
                                    step = 0;
                                    pos = -1;
                                }
                                break;
                            }
                    }
                }
            }
            catch
            {
            }
        }
    }
}
