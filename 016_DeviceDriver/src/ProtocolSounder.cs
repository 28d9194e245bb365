/*
 * Splits a byte stream into dollar-prefixed, CR LF terminated depth sentences and turns them into
 * DepthInfo updates. SearchOne sorts each frame by the letter at offset 4 into one of three
 * byte-array fields and removes it from the shared buffer. Analyze later parses whatever those
 * fields hold as comma-separated ASCII, fills the shared Msg, and raises OnGetNewData once per
 * stored frame. The fields carry state between the two methods and across calls. Subclasses call
 * this SearchOne first and then scan what is left for their own frame types.
 */
using System.Collections.Generic;
using System.Text;
using System;
using HCollector;
using Collector;
using QUADATIA.CommunicationLibrary;
using HCollector.DataSturct;

namespace DeviceDriver
{
    public class ProtocolSounder : Protocol<DepthInfo>
    {
        /// <summary>
        /// Pending frames waiting for Analyze, one slot per kind; a newer frame of the same kind
        /// overwrites an unparsed one.
        /// </summary>
        private byte[] _DBTData;
        private byte[] _DPTData;
        private byte[] _DBSData;
        //协议解析类
        public override void SearchOne(List<byte> buf)
        {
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
                                // Matches '$', any two bytes, then 'D' at offset 3 and 'T' at
                                // offset 5, so both the 'P' and 'B' variants start here.
                                if (buf[pos] == '$' && buf[pos + 3] == 'D' && buf[pos + 5] == 'T')
                                {
                                    step = 1;
                                    begin = pos;
                                }
                                else if (buf[pos] == '$' && buf[pos + 3] == 'D' && buf[pos+4] == 'B' && buf[pos + 5] == 'S')
                                {
                                    step = 1;
                                    begin = pos;
                                }
                                break;
                            }
                        case 1:
                            {
                                // If CR is the last byte, reading pos + 1 throws and the empty
                                // catch leaves the unfinished frame in buf.
                                if (buf[pos] == 0x0D && buf[pos + 1] == 0x0A) //查找结束
                                {
                                    // Offset 4 picks the slot: 'P' goes to _DPTData, 'B' to
                                    // _DBTData, and anything else to _DBSData.
                                    if (buf[begin+4] == 'P')
                                    {
                                        _DPTData = new byte[pos + 1 - begin + 1];
                                        buf.CopyTo(begin, _DPTData, 0, _DPTData.Length);
                                        // Cuts from index 0, so any noise before begin is
                                        // discarded together with the frame.
                                        buf.RemoveRange(0, pos + 2);                                       
                                    }
                                    else if (buf[begin + 4] == 'B')
                                    {
                                        _DBTData = new byte[pos + 1 - begin + 1];
                                        buf.CopyTo(begin, _DBTData, 0, _DBTData.Length);
                                        buf.RemoveRange(0, pos + 2);
                                    }
                                    else
                                    {
                                        _DBSData = new byte[pos + 1 - begin + 1];
                                        buf.CopyTo(begin, _DBSData, 0, _DBSData.Length);
                                        buf.RemoveRange(0, pos + 2);
                                    }
                                    step = 0;
                                    // Restarts the scan from the new start of the trimmed buffer
                                    // after the loop's increment.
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

        public override void Analyze()
        {
            // Clears the shared Msg before any frame is parsed.
            Msg.Reset();
            try
            {
                if (_DPTData != null)
                {
                    // Field 0 is the "$..DPT" tag, so field 1 holds the depth value that is
                    // converted.
                    string[] szBuffer = Encoding.ASCII.GetString(_DPTData, 0, _DPTData.Length).Split(",".ToCharArray());
                    if (szBuffer.Length >= 4)
                    {
                        Msg.Depth = new double[] { szBuffer[1].StrToDouble() };
                        Msg.Flag = Environment.TickCount;
                        Msg.Quality = new byte[] { 1 };
                        Msg.Time = DateTime.Now;
                        Msg.Type = DepthInfo.SounderDataType.Net;
                        // Each kind that parses publishes separately, so one call may raise up to
                        // three events, in the order DPT, DBT, DBS.
                        Msg.OnGetNewData();
                    }
                    else
                    {
                        // A short frame is dropped and returns early; the later kinds are
                        // published on the next call.
                        _DPTData = null;
                        return;
                    }
                    _DPTData = null;
                }
                if (_DBTData != null)
                {
                    // For example "$SDDBT,10.2,f,3.1,M,1.7,F" splits into 7 fields, and field 3,
                    // "3.1", becomes the depth.
                    string[] szBuffer = Encoding.ASCII.GetString(_DBTData, 0, _DBTData.Length).Split(",".ToCharArray());
                    if (szBuffer.Length >= 7)
                    {
                        Msg.Depth = new double[] { szBuffer[3].StrToDouble() };
                        Msg.Flag = Environment.TickCount;
                        Msg.Quality = new byte[] { 1 };
                        Msg.Time = DateTime.Now;
                        // Type is not set here, so it keeps whatever value Msg.Reset left.
                        Msg.OnGetNewData();
                    }
                    else
                    {
                        _DBTData = null;
                        return;
                    }
                    _DBTData = null;
                }
                if (_DBSData != null)
                {
                    string[] szBuffer = Encoding.ASCII.GetString(_DBSData, 0, _DBSData.Length).Split(",".ToCharArray());
                    if (szBuffer.Length >= 5)
                    {
                        Msg.Depth = new double[] { szBuffer[3].StrToDouble() };
                        Msg.Flag = Environment.TickCount;
                        Msg.Quality = new byte[] { 1 };
                        Msg.Time = DateTime.Now;
                        Msg.Type = DepthInfo.SounderDataType.Net;
                        Msg.OnGetNewData();
                    }
                    else
                    {
                        // Unlike the other kinds, a short frame here is not cleared, so it is
                        // parsed again on each call until a new frame replaces it.
                        return;
                    }
                    _DBSData = null;
                }                
            }
            catch
            {
                // Any exception while parsing drops all pending frames and clears Msg, so nothing
                // partial is kept for the next call.
                _DPTData = null;
                _DBTData = null;
                _DBSData = null;
                Msg.Reset();
            }
        }
    }
}
