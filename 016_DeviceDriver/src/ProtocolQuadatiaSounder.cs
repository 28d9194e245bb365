/*
 * Pulls frames that begin with the two bytes "DT" and end in CR LF out of a shared receive buffer,
 * after the inherited scan has already taken out the dollar-prefixed depth frames it knows. Each
 * complete frame is copied into _QuadatiaSounderData, replacing any earlier one, and the buffer is
 * cut back through that frame's CR LF.
 */
using System;
using System.Collections.Generic;
using Collector;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;
using HCollector.FunctionClass;
using HCollector.DataSturct;

namespace DeviceDriver
{
    public class ProtocolQuadatiaSounder : ProtocolSounder
    {
        /// <summary>
        /// Latest "DT" frame, CR LF included; when several complete frames sit in one buffer, only
        /// the last one found survives the call.
        /// </summary>
        private byte[] _QuadatiaSounderData;
       
        public ProtocolQuadatiaSounder()
            : base()
        {
            
        }
        //协议解析类
        public override void SearchOne(List<byte> buf)
        {
            // Runs first, so frames of the inherited kinds are removed from buf before this scan
            // sees it.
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
                                // Reading pos + 1 past the end throws; the empty catch then ends
                                // the scan and leaves the partial frame in buf for the next call.
                                if (buf[pos] == 'D' && buf[pos + 1] == 'T') 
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
                                    
                                    // Length spans begin through the LF, e.g. begin 3 and CR at 20
                                    // give 20 + 1 - 3 + 1 = 19 bytes.
                                    _QuadatiaSounderData = new byte[pos + 1 - begin + 1];
                                    buf.CopyTo(begin, _QuadatiaSounderData, 0, _QuadatiaSounderData.Length);
                                    buf.RemoveRange(0, pos + 2);

                                    step = 0;
                                    // Everything up to the LF was removed, so the scan restarts at
                                    // index 0 once the loop increments pos.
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
