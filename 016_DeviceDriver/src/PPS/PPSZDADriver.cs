/*
 * Extracts ZDA text sentences from a receive buffer and turns each checksum-verified sentence into
 * a time stamp. SearchOne finds a sentence between its start tag and CR LF, stores it in
 * PPSPacketData and removes it from the shared list. Analyze parses that field once and fills Msg
 * with the sentence's date and time plus the local tick count. It then raises GetNewData and
 * clears the field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QUADATIA.CommunicationLibrary;
using System.Windows.Forms;
using HCollector.DataSturct;

namespace DeviceDriver.PPS
{
    public class PPSZDADriver:Protocol<PPSZDAProtocol>
    {
        byte[] PPSPacketData;

        /// <summary>
        /// 校验方法
        /// </summary>
        /// <param name="data">数组</param>
        /// <param name="start">起始索引</param>
        /// <param name="len">与起始索引的距离</param>
        /// <returns></returns>
        protected byte GetChecksum(byte[] data, int start, int len)
        {
            // Returns the XOR of len bytes from start, the NMEA checksum form; for example, 0x41
            // and 0x42 give 0x03.
            byte checksum = data[start];

            for (int i = 1; i < len; i++)
                checksum ^= data[i + start];

            return checksum;
        }

        /// <summary>
        /// 寻找有效的数据包
        /// </summary>
        /// <param name="buf"></param>
        public override void SearchOne(List<byte> buf)
        {
            #region 数据包格式
            //$GPZDA,161229.487,11,07,2013,00,00*6F
            #endregion

            try
            {
                int i = 0;
                bool start = false;
                int startIndex = -1;
                for (; i < buf.Count; i++)
                {
                    #region 状态机
                    if (!start)
                    {
                        // Matches the $ at i and the ZDA tag at i+3 to i+5, so any two-letter
                        // prefix before ZDA is accepted.
                        if (buf[i] == 0x24 && buf[i + 3] == 0x5A && buf[i + 4] == 0x44 && buf[i + 5] == 0x41)
                        {
                            start = true;
                            startIndex = i;
                        }
                    }
                    else if (start && buf[i] == 0x0D && buf[i + 1] == 0x0A)
                    {
                        // The frame keeps its CR LF: a start at 0 with CR at 37 gives 39 bytes.
                        // Any bytes before the start are discarded along with the frame.
                        PPSPacketData = new byte[i + 1 - startIndex + 1];
                        buf.CopyTo(startIndex, PPSPacketData, 0, this.PPSPacketData.Length);
                        buf.RemoveRange(0, 1 + i + 1);
                        break;
                    }
                    #endregion
                }
            }
            catch { }
        }

        /// <summary>
        /// 解析ZDA数据
        /// </summary>
        /// <returns></returns>
        public override void Analyze()
        {
            try
            {
                if (this.PPSPacketData != null)
                {
                    this.Msg.Reset();
                    //检验，如果正确则解析报文，否则删除报文
                    byte checksum = GetChecksum(this.PPSPacketData, 1, this.PPSPacketData.Length - 6);
                    string s = StringStream.GetString(this.PPSPacketData);
                    // The sent checksum is the two hex characters just before CR LF. A mismatch
                    // drops the sentence and leaves Msg reset.
                    byte val = byte.Parse(s.Substring(s.Length - 4, 2), System.Globalization.NumberStyles.AllowHexSpecifier);

                    if (checksum == val)
                    {
                        #region            
                        string[] data = s.Split(',');

                        // After the split, field 1 is hhmmss.sss, field 2 is the day, field 3 the
                        // month and field 4 the year.
                        int y = int.Parse(data[4]);
                        int M = int.Parse(data[3]);
                        int d = int.Parse(data[2]);
                        int h = int.Parse(data[1].Substring(0, 2));
                        int m = int.Parse(data[1].Substring(2, 2));
                        int sec = int.Parse(data[1].Substring(4, 2));
                        // For a time field of "123456.250", sec is 56 and the float is 56.25, so
                        // 0.25 × 1000 + 0.1 truncates to 250. The added 0.1 keeps float error such
                        // as 249.999 from truncating to 249.
                        int ms = (int)((float.Parse(data[1].Substring(4, data[1].Length - 4)) - sec) * 1000 + 0.1);
                        #endregion
                        this.Msg.Time = new DateTime(y, M, d, h, m, sec, ms);
                        //本机时间
                        this.Msg.Flag = Environment.TickCount;
                        this.Msg.Valid = true;
                        this.Msg.OnGetNewData();

                    }
                    this.PPSPacketData = null;
                }
            }
            catch
            {
                // Malformed fields or an invalid date throw here, which clears the frame and
                // leaves Msg invalid.
                this.PPSPacketData = null;
                this.Msg.Reset();
            }
        }
    }
}
