/*
 * Takes a GNSS receiver's byte stream from the UDP protocol base, cuts it into checksum-checked
 * NMEA-style sentences and length-framed binary messages, and turns them into position, time, DOP,
 * satellite, velocity, heading and coordinate-transformation data on the inherited Msg object.
 * SearchOne scans the shared buffer with a small state machine and removes each frame that passes
 * its check. It keeps only the newest copy of each sentence type in its own field, appends GSV
 * sentences to a list, and raises the GGA and raw-frame events as frames arrive. Analyze later
 * parses whatever those fields hold, sets each Msg section's GetNew flag on success, and clears
 * each single-frame field it handles, so a frame is parsed at most once and a second frame of the
 * same type replaces an unparsed first one. In PPP mode the PPP frame is parsed first and, when it
 * carries a solution, blocks the GGA, GST and the ZDA and RMC time updates for that pass.
 */
using DeviceDriver.NetConnect;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QUADATIA;
using QUADATIA.CommunicationLibrary;

namespace DeviceDriver.GpsDriver
{
    /// <summary>
    /// 板卡网口驱动
    /// </summary>
    public class QuadatiaGpsNet : ProtocolUDP<GpsDataEx>
    {
        #region 自定义变量
        /// <summary>
        /// nmea的GGA导引帧
        /// </summary>
        protected byte[] nmeaGGA = null;

        /// <summary>
        /// nmea的GSA导引帧
        /// </summary>
        protected byte[] nmeaGSA = null;

        /// <summary>
        /// nmea的ZDA导引帧
        /// </summary>
        protected byte[] nmeaZDA = null;

        /// <summary>
        /// nmea的GST导引帧
        /// </summary>
        protected byte[] nmeaGST = null;

        /// <summary>
        /// nmea的VTG导引帧
        /// </summary>
        protected byte[] nmeaVTG = null;

        /// <summary>
        /// nmea的RMC导引帧
        /// </summary>
        protected byte[] nmeaRMC = null;

        /// <summary>
        /// rtcm1021数据
        /// </summary>
        protected byte[] rtcm1021 = null;

        /// <summary>
        /// rtcm1023数据
        /// </summary>
        protected byte[] rtcm1023 = null;

        /// <summary>
        /// ppftnlVGK数据
        /// </summary>
        protected byte[] ptnlVGK = null;

        /// <summary>
        /// ppftnlGGK数据
        /// </summary>
        protected byte[] ptnlGGK = null;

        /// <summary>
        /// HDT数据
        /// </summary>
        protected byte[] nmeaHDT = null;

        /// <summary>
        /// pppInfo数据
        /// </summary>
        protected byte[] pppInfo = null;

        /// <summary>
        /// 是否为PPP模式
        /// </summary>
        public bool isPPPMode = false;

        /// <summary>
        /// 是否是从PPP模式进入
        /// </summary>
        protected bool isFromPPP = false;

        /// <summary>
        /// 一次历元多条GSV报文集合
        /// </summary>
        protected List<byte[]> nmeaGsvList = new List<byte[]>();

        /// <summary>
        /// GSV报文是否齐全
        /// </summary>
        private bool isNmeaGsvComplete = false;

        #endregion

        #region 构造函数
        /// <summary>
        /// Only calls the base constructor; the per-type frame fields start null, the GSV list
        /// starts empty and PPP mode starts off.
        /// </summary>
        public QuadatiaGpsNet()
            : base()
        {
        }
        #endregion

        #region 自定义方法

        /// <summary>
        /// 分析GGA数据中的卫星编号
        /// </summary>
        /// <param name="prn"></param>
        /// <returns></returns>
        public GGA_Prn_Type GetPrnType(int prn)
        {
            // Sorts a satellite number into a constellation by fixed ranges: 1–32, 33–64, 65–96
            // and 161–197. Anything else, including 0 and 97–160, is UNKNOW. The GSV parsing in
            // Analyze shifts talker-prefixed numbers before calling this, so a "$GB" satellite 5
            // arrives here as 165 and lands in BDS.
            if (prn >= 1 && prn <= 32)
                return GGA_Prn_Type.GPS;
            if (prn >= 33 && prn <= 64)
                return GGA_Prn_Type.SBAS;
            if (prn >= 65 && prn <= 96)
                return GGA_Prn_Type.GLONASS;
            if (prn >= 161 && prn <= 197)
                return GGA_Prn_Type.BDS;
            return GGA_Prn_Type.UNKNOW;
        }

        #endregion

        #region 自定义事件

        /// <summary>
        /// nmea类型输出时发生的事件，原始数据
        /// </summary>
        public event NmeaLikeCompleteHandler NmeaLikeComplete;

        /// <summary>
        /// GGA数据到达事件
        /// </summary>
        public event GGAArivedHandler GGAArived;
        #endregion

        #region override
        /// <summary>
        /// 数据到达时
        /// </summary>
        protected override void Received()
        {
            // Passes straight to the base; all frame handling in this class lives in SearchOne and
            // Analyze.
            base.Received();
        }

        /// <summary>
        /// 实现缓冲池数据的查找，默认为直接传入
        /// </summary>
        /// <param name="buf"></param>
        /// <returns></returns>
        protected override void SearchOne(List<byte> buf)
        {
            // Walks buf from the start with state n. State 0 finds a '$' and classifies the byte
            // after it. States 1 and 2 follow an NMEA-style sentence to its '*' and then its CR
            // LF. States 3 to 5 follow a frame that starts with "$$" until a CR LF closes a frame
            // whose checksum matches. Each accepted frame is copied out, removed from buf, and the
            // scan restarts at index 0. Bytes of an unfinished frame at the end stay in buf,
            // because nothing here removes them.
            byte[] tPacket;
            //搜索NMEA或者RTCM状态头
            int n = 0;
            //循环取出缓存中的数据
            int i_buf = 0;
            //NMEA搜索NMEA字符0-大字符,1-格式
            int searchNmea_status = 0;
            //NMEA中第一个字符，即“$”开始的位置
            int index_1 = 0;
            // i_buf can be set to -1 inside the loop, so the increment brings it back to 0 after a
            // frame has been cut out of buf.
            for (; i_buf < buf.Count; i_buf++)
            {
                switch (n)
                {
                    //搜索包的类型
                    case 0:
                        #region 查找符合NMEA或RTCM协议的包头,并获取包头起始的位置
                        // Two sub-steps: searchNmea_status 0 waits for '$' and records its
                        // position in index_1; status 1 then checks only the single byte right
                        // after that '$'.
                        switch (searchNmea_status)
                        {
                            case 0://查找“$”
                                if (buf[i_buf] == '$')
                                {
                                    searchNmea_status = 1;
                                    index_1 = i_buf;
                                }
                                break;
                            case 1://查找“GN,GB,PT,$I”字符串

                                // The sub-state returns to 0 whatever this byte is, so a '$'
                                // followed by anything other than G, B, P or a second '$' is
                                // passed over and the search goes on with the next byte.
                                searchNmea_status = 0;
                                //$GN|$GB|$PT:GPS+GLO卫星,BDS卫星，PPP计算
                                if (buf[i_buf] == 'G' || buf[i_buf] == 'B')
                                {
                                    n = 1;
                                    break;
                                }
                                else if (buf[i_buf] == 'P')
                                {
                                    n = 1;
                                    break;
                                }
                                //$I为RTCM报文中的加密形式（nmea经过加密）
                                else if (buf[i_buf] == '$')
                                {
                                    n = 3;
                                    break;
                                }
                                else
                                    break;
                        }
                        #endregion
                        break;
                    case 1://nmea协议
                        #region
                        // A '$' inside a sentence returns to state 0, which then waits for the
                        // next '$' after this one; '*' moves on to the checksum tail.
                        switch (buf[i_buf])
                        {
                            case (byte)'$':
                                n = 0;
                                break;
                            case (byte)'*':
                                n = 2;
                                break;
                            default:
                                break;
                        }
                        #endregion
                        break;
                    case 2://nmea协议
                        #region
                        // Both CR and LF must already be in the buffer; a CR that is the last
                        // buffered byte is not taken as an end, the scan runs out, and the
                        // sentence stays in buf.
                        if (buf[i_buf] == (byte)'\r' && buf.Count > i_buf + 1 && buf[i_buf + 1] == '\n')
                        {
                            #region 1.nmea校验
                            // n returns to 0 before any check, so a sentence with a non-hex pair
                            // or a wrong checksum is passed over without being removed, and the
                            // scan carries on past its CR LF.
                            n = 0;
                            // The two bytes just before CR are the sent checksum, for example "4F"
                            // in "*4F\r". They are screened with IsHexChar before Convert.ToByte
                            // parses them as base 16.
                            if (!IsHexChar(buf[i_buf - 2]) || !IsHexChar(buf[i_buf - 1]))
                            {
                                continue;
                            }
                            StringBuilder sb = new StringBuilder();
                            sb.Append((char)buf[i_buf - 2]);
                            sb.Append((char)buf[i_buf - 1]);
                            string v = sb.ToString();
                            byte checksum = Convert.ToByte(v, 16);
                            byte cs = 0;//异或校验
                            // XORs every byte strictly between the '$' at index_1 and the '*' at
                            // i_buf - 3. Example: for "$AB*03\r\n" the loop covers 'A' and 'B',
                            // and 0x41 ^ 0x42 = 0x03, which equals the sent value.
                            for (int i = index_1 + 1; i < i_buf - 3; i++)
                                cs ^= buf[i];
                            if (cs != checksum)
                            {
                                continue;
                            }
                            #endregion
                            #region 2.从缓存中取出一条nmea帧并删除该帧
                            // The copy runs from '$' through the last checksum digit and leaves
                            // out CR LF; the removal also takes the CR LF. Example: '$' at 10 and
                            // CR at 30 give a 20-byte packet and remove 22 bytes.
                            tPacket = new byte[i_buf - index_1];
                            buf.CopyTo(index_1, tPacket, 0, i_buf - index_1);
                            buf.RemoveRange(index_1, (i_buf + 2) - index_1);
                            // Resets the header sub-state as well, so the rescan from index 0
                            // begins with a clean search for '$'.
                            searchNmea_status = 0;
                            i_buf = -1;         // Buf减少后清零重新搜索
                            #endregion
                            #region 3.各包分类更新
                            // Only frames longer than 10 bytes are sorted, which keeps every fixed
                            // index read below, the highest being tPacket[10], inside the array.
                            // Most types are matched on the three characters after a two-letter
                            // talker, so "$GPGGA" and "$GNGGA" both end up in nmeaGGA. Shorter
                            // frames are not stored but still go to NmeaLikeComplete.
                            if (tPacket.Length > 10)
                            {
                                if (tPacket[3] == 'G' && tPacket[4] == 'G' && tPacket[5] == 'A')
                                {
                                    // Only the newest GGA is kept. GGAArived fires at once with
                                    // the raw frame, before Analyze parses it, and an exception
                                    // thrown by its handler is not caught here.
                                    nmeaGGA = tPacket;
                                    //通知GGA数据已经到达
                                    if (GGAArived != null)
                                    {
                                        GGAArived(this.nmeaGGA);
                                    }
                                }
                                else if (tPacket[3] == 'G' && tPacket[4] == 'S' && tPacket[5] == 'A')
                                    nmeaGSA = tPacket;
                                else if (tPacket[3] == 'Z' && tPacket[4] == 'D' && tPacket[5] == 'A')
                                    nmeaZDA = tPacket;
                                else if (tPacket[3] == 'G' && tPacket[4] == 'S' && tPacket[5] == 'V')
                                {
                                    // The counts are compared as single characters. In
                                    // "$GPGSV,3,2,..." index 7 holds the total '3' and index 9 the
                                    // sentence number '2', so the flag is set only on "3,3". Each
                                    // GSV sentence overwrites the flag, and every one is appended
                                    // whatever its number.
                                    isNmeaGsvComplete = (tPacket[7] == tPacket[9]);
                                    nmeaGsvList.Add(tPacket);
                                }
                                else if (tPacket[1] == 'G' && tPacket[2] == 'B' && tPacket[3] == 'D' && tPacket[4] == 'G' && tPacket[5] == 'S' && tPacket[6] == 'V')
                                {
                                    // One more character before "GSV" in this form moves the total
                                    // and the sentence number one place right, to indexes 8 and
                                    // 10.
                                    isNmeaGsvComplete = (tPacket[8] == tPacket[10]);
                                    nmeaGsvList.Add(tPacket);
                                }
                                else if (tPacket[3] == 'G' && tPacket[4] == 'S' && tPacket[5] == 'T')
                                    nmeaGST = tPacket;
                                else if (tPacket[3] == 'V' && tPacket[4] == 'T' && tPacket[5] == 'G')
                                    nmeaVTG = tPacket;
                                else if (tPacket[3] == 'R' && tPacket[4] == 'M' && tPacket[5] == 'C')
                                    nmeaRMC = tPacket;
                                else if (tPacket[3] == 'P' && tPacket[4] == 'P' && tPacket[5] == 'P')
                                    pppInfo = tPacket;
                                else if (tPacket[1] == 'P' && tPacket[2] == 'T' && tPacket[3] == 'N' && tPacket[4] == 'L' && tPacket[5] == ',' && tPacket[6] == 'V' && tPacket[7] == 'G' && tPacket[8] == 'K')
                                    ptnlVGK = tPacket;
                                else if (tPacket[1] == 'P' && tPacket[2] == 'T' && tPacket[3] == 'N' && tPacket[4] == 'L' && tPacket[5] == ',' && tPacket[6] == 'G' && tPacket[7] == 'G' && tPacket[8] == 'K')
                                    ptnlGGK = tPacket;
                                else if (tPacket[3] == 'H' && tPacket[4] == 'D' && tPacket[5] == 'T')
                                    nmeaHDT = tPacket;
                            }
                            #endregion
                            #region 4.发送到外部
                            // Every checksum-valid sentence is sent out raw here, whatever its
                            // type and length, with CR LF already stripped.
                            if (NmeaLikeComplete != null)
                            {
                                //此处为了消除客户端自断开引起的WinCE错误做特殊处理
                                var toDelList = new List<NmeaLikeCompleteHandler>();
                                // Each subscriber is called on its own, so one that throws does
                                // not stop the others. Those that threw are collected and
                                // unsubscribed after the loop, and they get no later sentences.
                                foreach (NmeaLikeCompleteHandler handler in NmeaLikeComplete.GetInvocationList())
                                {
                                    try
                                    {
                                        handler(tPacket);
                                    }
                                    catch
                                    {
                                        toDelList.Add(handler);
                                    }
                                }
                                foreach (NmeaLikeCompleteHandler handler in toDelList)
                                    NmeaLikeComplete -= handler;
                            }
                            #endregion
                        }
                        #endregion
                        break;
                    case 3://RTCM协议
                        #region
                        // States 3 and 4 look for a 'G' and then an 'I' anywhere after the "$$",
                        // not only in the bytes right after it; a '$' on the way drops back to
                        // state 0.
                        switch (buf[i_buf])
                        {
                            case (byte)'$':
                                n = 0;
                                break;
                            case (byte)'G':
                                n = 4;
                                break;
                            default:
                                break;
                        }
                        #endregion
                        break;
                    case 4://RTCM协议
                        #region
                        switch (buf[i_buf])
                        {
                            case (byte)'$':
                                n = 0;
                                break;
                            case (byte)'I':
                                n = 5;
                                break;
                            default:
                                break;
                        }
                        #endregion
                        break;
                    case 5://RTCM协议
                        #region
                        // Each CR LF found after that marker is tried as the frame end; the bytes
                        // from the first '$' up to the CR form the candidate.
                        if (buf[i_buf] == 0x0d && buf.Count > i_buf + 1 && buf[i_buf + 1] == 0x0a)
                        {
                            tPacket = new byte[i_buf - index_1];
                            buf.CopyTo(index_1, tPacket, 0, i_buf - index_1);
                            // The checksum byte is the last byte before CR. A CR LF before the end
                            // that the length field gives lies inside the payload, so the search
                            // stays in this frame; a whole frame that fails the check is left in
                            // the buffer and the search returns to state 0.
                            if (tPacket.Length > 10 && GetChecksum(tPacket) == tPacket[i_buf - index_1 - 1])
                            {
                                // A frame that passes is removed together with its CR LF, and the
                                // scan restarts from index 0 in the same way as after an NMEA
                                // frame.
                                n = 0;
                                buf.RemoveRange(index_1, (i_buf + 2) - index_1);
                                searchNmea_status = 0;
                                i_buf = -1;         // Buf减少后清零重新搜索
                                // The message number is the 12 bits that follow the payload's
                                // first 24 bits: tPacket[9] gives its high 8 bits and the top
                                // nibble of tPacket[10] gives its low 4. Example: 0x3F and 0xD0
                                // give 0x3F0 | 0xD = 0x3FD = 1021, and 0x3F with 0xF0 gives 1023.
                                // Frames with other numbers are removed and dropped.
                                uint t = (uint)((tPacket[9] << 4) | (tPacket[10] >> 4));
                                if (t == 1021)
                                {
                                    // Keeps only the payload by skipping the 6 header bytes and
                                    // the trailing checksum byte, so a 30-byte frame yields 23
                                    // bytes. Analyze reads its fields by bit offset from this
                                    // array.
                                    this.rtcm1021 = new byte[tPacket.Length - 7];
                                    Array.Copy(tPacket, 6, this.rtcm1021, 0, this.rtcm1021.Length);
                                }
                                else if (t == 1023)
                                {
                                    this.rtcm1023 = new byte[tPacket.Length - 7];
                                    Array.Copy(tPacket, 6, this.rtcm1023, 0, this.rtcm1023.Length);
                                }
                            }
                            else if (tPacket.Length > 5 && tPacket.Length >= tPacket[4] + tPacket[5] * 256 + 7)
                            {
                                // Example: a length of 40 in bytes 4–5 means a 47-byte frame
                                // (payload plus 7). Once the candidate reaches that size without a
                                // matching checksum, the frame is given up and the search returns
                                // to headers.
                                n = 0;
                            }
                        }
                        #endregion
                        break;
                    default:
                        break;
                }
            }
            // Passes the buffer, minus the frames cut out above, on to the base implementation.
            base.SearchOne(buf);
        }

        /// <summary>
        /// 分析数据
        /// </summary>
        protected override void Analyze()
        {
            #region PPP
            // The PPP block runs first because it sets isFromPPP, which the GGA, ZDA, GST and RMC
            // blocks test. The flag starts each pass as false, so it reflects only this pass's PPP
            // frame.
            isFromPPP = false;
            if (isPPPMode)
            {
                if (pppInfo != null)
                    try
                    {
                        // The PPP sentence is read by comma position: 1 is the solution kind, 2–4
                        // are latitude, longitude and height, 5–10 are year through second, 11 and
                        // 12 go to SharedNum and TrackNum[0], and 13–15 are the RMS values. Kind
                        // "GNSSGF" counts as no PPP solution and leaves the GGA path in charge.
                        string[] values = ASCIIEncoding.ASCII.GetString(pppInfo, 0, pppInfo.Length).Split(',');
                        if (values[1] == "GNSSGF")
                        {
                            isFromPPP = false;
                        }
                        else
                        {
                            isFromPPP = true;
                            //纬度
                            if (values[2] == string.Empty)
                                this.Msg.Position.Data.Blh84.B = 0.0;
                            else if (values[2][0] == '-')
                            {
                                // Latitude arrives in decimal degrees and is stored in radians. A
                                // leading '-' is cut off before parsing and applied afterwards.
                                // Example: "-30.0" gives 30 × π/180 ≈ 0.5236, then −0.5236.
                                this.Msg.Position.Data.Blh84.B = Trans.ParseDouble(values[2].Substring(1)) * Math.PI / 180.0;
                                this.Msg.Position.Data.Blh84.B *= -1;
                            }
                            else
                                this.Msg.Position.Data.Blh84.B = Trans.ParseDouble(values[2]) * Math.PI / 180.0;
                            //经度
                            if (values[3] == string.Empty)
                                this.Msg.Position.Data.Blh84.L = 0.0;
                            else if (values[3][0] == '-')
                            {
                                this.Msg.Position.Data.Blh84.L = Trans.ParseDouble(values[3].Substring(1)) * Math.PI / 180.0;
                                this.Msg.Position.Data.Blh84.L *= -1;
                            }
                            else
                                this.Msg.Position.Data.Blh84.L = Trans.ParseDouble(values[3]) * Math.PI / 180.0;
                            //大地高
                            this.Msg.Position.Data.Blh84.H = values[4] == string.Empty ? 0.0 : Trans.ParseDouble(values[4]);
                            // "GNSS" and "GNSSN" also zero log; any other kind marks the type 未知
                            // and leaves log as it was.
                            switch (values[1])
                            {
                                case "GNSS":
                                    this.Msg.Position.Data.PositionType = GpsPositionType.自主PPP;
                                    this.Msg.Position.Data.log = 0.0;
                                    break;
                                case "GNSSN":
                                    this.Msg.Position.Data.PositionType = GpsPositionType.PPP收敛;
                                    this.Msg.Position.Data.log = 0.0;
                                    break;
                                default:
                                    this.Msg.Position.Data.PositionType = GpsPositionType.未知;
                                    break;
                            }
                            // int.Parse throws on an empty or non-numeric date field. That sends
                            // the frame to the error log after the position fields above have
                            // already been written.
                            this.Msg.Time.Data = new DateTime(int.Parse(values[5]), int.Parse(values[6]), int.Parse(values[7]), int.Parse(values[8]), int.Parse(values[9]), int.Parse(values[10]));
                            // The built time is moved back 16 seconds before it is stored; for
                            // example 12:00:10 becomes 11:59:54.
                            this.Msg.Time.Data = this.Msg.Time.Data.AddSeconds(-16);
                            this.Msg.Time.GetNew = true;
                            this.Msg.Position.Data.SharedNum = int.Parse(values[11]);
                            this.Msg.Position.Data.TrackNum[0] = int.Parse(values[12]);
                            this.Msg.Rms.Data.xrms = Trans.ParseDouble(values[13]);
                            this.Msg.Rms.Data.yrms = Trans.ParseDouble(values[14]);
                            this.Msg.Rms.Data.hrms = Trans.ParseDouble(values[15]);
                            this.Msg.Rms.GetNew = true;
                            this.Msg.Position.GetNew = true;
                            // With a PPP solution in hand, the pending GGA and GST frames are
                            // dropped, so they cannot overwrite the PPP position and RMS in this
                            // pass or in the next one.
                            nmeaGGA = null;
                            nmeaGST = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors are appended to a log file under QUADATIA_IO.CurrentPath instead
                        // of being thrown, so one bad frame does not stop the remaining blocks of
                        // Analyze.
                        QUADATIA.QUADATIA_IO.AppendStringToFile(QUADATIA.QUADATIA_IO.CurrentPath + "\\QUADATIAGpsNet Error.log", DateTime.Now.ToString() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace + "\r\n");
                    }
                    finally
                    {
                        // The PPP frame is used up whether or not it parsed.
                        pppInfo = null;
                    }
            }
            else
            {
                isFromPPP = false;
            }
            #endregion

            #region GGA
            // GGA gives only a time of day, so the date comes from whatever Msg.Time.Data holds,
            // as last set by any of the time-producing blocks.
            if (nmeaGGA != null && !isFromPPP)
                try
                {
                    string[] values = ASCIIEncoding.ASCII.GetString(nmeaGGA, 0, nmeaGGA.Length).Split(',');
                    if (values[1] != string.Empty)
                    {
                        int YT = 1981, MT = 1, DT = 1;
                        // Field 1 is hhmmss with an optional fraction. Example: "123456.78" gives
                        // H 12, M 34, S 56 and Ms (int)(0.78 × 1000 + 0.1) = 780. The added 0.1
                        // keeps a result such as 779.9999 from truncating to 779.
                        int H = (int)MyParse(values[1].Substring(0, 2));
                        int M = (int)MyParse(values[1].Substring(2, 2));
                        int S = (int)MyParse(values[1].Substring(4));
                        int Ms = (int)((MyParse(values[1].Substring(4)) - S) * 1000.0 + 0.1);
                        YT = this.Msg.Time.Data.Year;
                        MT = this.Msg.Time.Data.Month;
                        DT = this.Msg.Time.Data.Day;
                        bool isRight = true;
                        // Out-of-range parts are replaced with fixed values and clear isRight. The
                        // time is still stored, but GetNew stays unset. A stored year below 1981
                        // takes the same path.
                        if (YT < 1981) { YT = 1981; isRight = false; }
                        if (YT > 2100) { YT = 2100; isRight = false; }
                        if (MT < 1) { MT = 1; isRight = false; }
                        if (MT > 12) { MT = 12; isRight = false; }
                        if (DT < 1) { DT = 1; isRight = false; }
                        if (DT > 31) { DT = 20; isRight = false; }
                        if (H < 0) { H = 0; isRight = false; }
                        if (H > 24) { H = 20; isRight = false; }
                        if (M < 0) { M = 0; isRight = false; }
                        if (M > 60) { M = 20; isRight = false; }
                        if (S < 0) { S = 0; isRight = false; }
                        if (S > 60) { S = 20; isRight = false; }
                        if (Ms < 0) { Ms = 0; isRight = false; }
                        if (Ms > 1000) { Ms = 20; isRight = false; }
                        bool isNextDay = false;
                        // Values at exactly their limit pass the checks above and are carried
                        // upward here. Example: "235960" makes S 0 and M 60, then M 0 and H 24,
                        // then H 0 with one day added after the DateTime is built.
                        if (Ms == 1000) { Ms = 0; S++; }
                        if (S == 60) { S = 0; M++; }
                        if (M == 60) { M = 0; H++; }
                        if (H == 24) { H = 0; isNextDay = true; }
                        this.Msg.Time.Data = new DateTime(YT, MT, DT, H, M, S, Ms);
                        if (isNextDay)
                            this.Msg.Time.Data = this.Msg.Time.Data.AddDays(1);
                        if (isRight)
                            this.Msg.Time.GetNew = true;
                    }
                    if (values[2] == string.Empty)
                        this.Msg.Position.Data.Blh84.B = 0.0;
                    else
                    {
                        // Latitude in NMEA degrees-and-minutes text is converted by Dms.FromString
                        // straight into Blh84.B. Any hemisphere other than "N", including an empty
                        // one, negates it; longitude below does the same with "E".
                        Dms.FromString(values[2], Dms.StringType.形如DDDMM, true, out this.Msg.Position.Data.Blh84.B);
                        if (values[3] != "N")
                            this.Msg.Position.Data.Blh84.B *= -1;
                    }
                    if (values[4] == string.Empty)
                        this.Msg.Position.Data.Blh84.L = 0.0;
                    else
                    {
                        Dms.FromString(values[4], Dms.StringType.形如DDDMM, false, out this.Msg.Position.Data.Blh84.L);
                        if (values[5] != "E")
                            this.Msg.Position.Data.Blh84.L *= -1;
                    }
                    // Height comes from field 9; the undulation from field 11 is added further
                    // down, so H ends up as their sum.
                    this.Msg.Position.Data.Blh84.H = values[9] == string.Empty ? 0.0 : Trans.ParseDouble(values[9]);
                    string st = values[6];
                    // Field 6 is matched as text; several codes map to the same type, and
                    // unmatched ones become 未知.
                    switch (st)
                    {
                        case "":
                            this.Msg.Position.Data.PositionType = GpsPositionType.无效解;
                            break;
                        case "GNS":
                            this.Msg.Position.Data.PositionType = GpsPositionType.无效解;
                            break;
                        case "GNSSGF":
                            this.Msg.Position.Data.PositionType = GpsPositionType.无效解;
                            break;
                        case "GS":
                            this.Msg.Position.Data.PositionType = GpsPositionType.伪距单点;
                            break;
                        case "GN":
                            this.Msg.Position.Data.PositionType = GpsPositionType.RTD解;
                            break;
                        case "GC":
                            this.Msg.Position.Data.PositionType = GpsPositionType.固定解;
                            break;
                        case "G":
                            this.Msg.Position.Data.PositionType = GpsPositionType.浮点解;
                            break;
                        case "GD":
                            this.Msg.Position.Data.PositionType = GpsPositionType.手动输入;
                            break;
                        case "GNB":
                            this.Msg.Position.Data.PositionType = GpsPositionType.RTD解;
                            break;
                        case "GSD":
                            this.Msg.Position.Data.PositionType = GpsPositionType.码差分解;
                            break;
                        default:
                            this.Msg.Position.Data.PositionType = GpsPositionType.未知;
                            break;
                    }
                    // Field 7 goes to TrackNum[0] and SharedNum is zeroed, while the PPP and PTNL
                    // paths can fill SharedNum.
                    this.Msg.Position.Data.TrackNum[0] = (int)MyParse(values[7]);
                    this.Msg.Position.Data.SharedNum = 0;
                    this.Msg.Position.Data.undulation = MyParse(values[11]);
                    this.Msg.Position.Data.log = MyParse(values[13]);
                    this.Msg.Position.Data.Blh84.H += this.Msg.Position.Data.undulation;
                    this.Msg.Position.Data.ReferenceStationID = values[14];
                    this.Msg.Position.GetNew = true;
                }
                catch (Exception ex)
                {
                    QUADATIA.QUADATIA_IO.AppendStringToFile(QUADATIA.QUADATIA_IO.CurrentPath + "\\QUADATIAGpsNet Error.log", DateTime.Now.ToString() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace + "\r\n");
                }
                finally
                {
                    // The GGA frame is cleared even when parsing failed.
                    nmeaGGA = null;
                }
            #endregion

            #region GSA
            if (nmeaGSA != null)
            {
                // PDOP, HDOP and VDOP are taken by counting from the end of the field list:
                // fourth, third and second from last. The last field, which still carries "*HH",
                // is not read.
                string[] values = ASCIIEncoding.ASCII.GetString(nmeaGSA, 0, nmeaGSA.Length).Split(',');
                try
                {
                    this.Msg.Pdop.Data = MyParse(values[values.Length - 4]);
                    this.Msg.DOP.Data.PDop = MyParse(values[values.Length - 4]);
                    this.Msg.DOP.Data.HDop = MyParse(values[values.Length - 3]);
                    this.Msg.DOP.Data.VDop = MyParse(values[values.Length - 2]);
                }
                catch (Exception ex)
                {
                    QUADATIA.QUADATIA_IO.AppendStringToFile(QUADATIA.QUADATIA_IO.CurrentPath + "\\QUADATIAGpsNet Error.log", DateTime.Now.ToString() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace + "\r\n");
                }
                this.Msg.Pdop.GetNew = true;
                this.Msg.DOP.GetNew = true;
                nmeaGSA = null;
            }
            #endregion

            #region GSV
            // Runs only after SearchOne has seen a final GSV sentence. account is the total read
            // from the first stored sentence. If fewer sentences are stored, nothing is parsed and
            // the list is kept. The flag is still cleared, so parsing waits for the next final
            // sentence.
            if (nmeaGsvList.Count > 0 && isNmeaGsvComplete)
            {
                isNmeaGsvComplete = false;
                //一个历元GSV报文的总条数
                int account = nmeaGsvList[0][7] - '0';
                string[] gsvStrings = null;
                if (nmeaGsvList.Count >= account)
                {
                    // All stored sentences are used, even past account, and the list is emptied
                    // for the next epoch.
                    gsvStrings = new string[nmeaGsvList.Count];
                    for (int i = 0; i < nmeaGsvList.Count; i++)
                        gsvStrings[i] = ASCIIEncoding.ASCII.GetString(nmeaGsvList[i], 0, nmeaGsvList[i].Length);
                    #region 清空缓存中的一个历元的数据
                    nmeaGsvList.Clear();
                    #endregion
                }
                if (gsvStrings != null)
                {
                    #region 获取已经发现的卫星星历编号
                    // These per-constellation lists of this epoch's satellite numbers drive the
                    // removal pass below.
                    List<int> TrackNum_Gps = new List<int>();
                    List<int> TrackNum_Sbas = new List<int>();
                    List<int> TrackNum_Glonass = new List<int>();
                    List<int> TrackNum_Bds = new List<int>();
                    for (int i = 0; i < gsvStrings.Length; i++)
                    {
                        string[] values = gsvStrings[i].Split(',');
                        // Each satellite takes four fields after the four header fields; a
                        // trailing partial group is ignored. The checksum attached to the last
                        // SNR is cut off.
                        int satCount = (values.Length - 4) / 4;
                        for (int j = 0; j < satCount; j++)
                        {
                            satellite tEphemeris = new QUADATIA.CommunicationLibrary.satellite();
                            // A group with an empty satellite number is skipped.
                            if (values[4 * j + 4] == string.Empty)
                                continue;
                            tEphemeris.Prn = (int)MyParse(values[4 * j + 4]);
                            // Satellite numbers below 160 from "$GB" and "$GL" sentences are
                            // raised by 160 and 60. For example, "$GB" 5 becomes 165 (BDS) and
                            // "$GL" 5 becomes 65 (GLONASS) for GetPrnType.
                            if (gsvStrings[i].StartsWith("$GB") && tEphemeris.Prn < 160)
                                tEphemeris.Prn += 160;
                            else if (gsvStrings[i].StartsWith("$GL") && tEphemeris.Prn < 160)
                                tEphemeris.Prn += 60;
                            tEphemeris.Elevation = (int)MyParse(values[4 * j + 5]);
                            tEphemeris.Azimuth = (int)MyParse(values[4 * j + 6]);
                            tEphemeris.SignalToNoiseL1 = (int)MyParse(values[4 * j + 7].Split('*')[0]);
                            //分别记录GPS，Glonass，Sbas，Bds
                            switch (GetPrnType(tEphemeris.Prn))
                            {
                                case GGA_Prn_Type.GPS:
                                    TrackNum_Gps.Add(tEphemeris.Prn);
                                    break;
                                case GGA_Prn_Type.SBAS:
                                    TrackNum_Sbas.Add(tEphemeris.Prn);
                                    break;
                                case GGA_Prn_Type.GLONASS:
                                    TrackNum_Glonass.Add(tEphemeris.Prn);
                                    break;
                                case GGA_Prn_Type.BDS:
                                    TrackNum_Bds.Add(tEphemeris.Prn);
                                    break;
                                default:
                                    break;
                            }

                            // Known satellites are updated in place and keep any data not set
                            // here; new ones are added with their number as key.
                            if (this.Msg.Ephemeris.Data.ContainsKey(tEphemeris.Prn))
                            {
                                this.Msg.Ephemeris.Data[tEphemeris.Prn].Elevation = tEphemeris.Elevation;
                                this.Msg.Ephemeris.Data[tEphemeris.Prn].Azimuth = tEphemeris.Azimuth;
                                this.Msg.Ephemeris.Data[tEphemeris.Prn].SignalToNoiseL1 = tEphemeris.SignalToNoiseL1;
                            }
                            else
                            {
                                this.Msg.Ephemeris.Data.Add(tEphemeris.Prn, tEphemeris);
                            }
                        }
                    }
                    #endregion
                    #region 删除本历元未出现的卫星
                    // Walks a copy of the dictionary, so entries can be removed from the original
                    // during the walk.
                    Dictionary<int, satellite>.Enumerator rtenum = new Dictionary<int, satellite>(this.Msg.Ephemeris.Data).GetEnumerator();
                    while (rtenum.MoveNext())
                    {
                        int key = rtenum.Current.Key;
                        // Any satellite whose stored SNR is 0 is dropped, whatever its
                        // constellation.
                        if (rtenum.Current.Value.SignalToNoiseL1 == 0)
                        {
                            this.Msg.Ephemeris.Data.Remove(key);
                            continue;
                        }
                        // A satellite missing from this epoch is removed only if its constellation
                        // reported at least one satellite this time. A constellation absent from
                        // the whole epoch keeps its old entries, and UNKNOW entries are removed
                        // only for SNR 0.
                        switch (GetPrnType(key))
                        {
                            case GGA_Prn_Type.GPS:
                                if (TrackNum_Gps.Count > 0 && !TrackNum_Gps.Contains(key))
                                    this.Msg.Ephemeris.Data.Remove(key);
                                break;
                            case GGA_Prn_Type.SBAS:
                                if (TrackNum_Sbas.Count > 0 && !TrackNum_Sbas.Contains(key))
                                    this.Msg.Ephemeris.Data.Remove(key);
                                break;
                            case GGA_Prn_Type.GLONASS:
                                if (TrackNum_Glonass.Count > 0 && !TrackNum_Glonass.Contains(key))
                                    this.Msg.Ephemeris.Data.Remove(key);
                                break;
                            case GGA_Prn_Type.BDS:
                                if (TrackNum_Bds.Count > 0 && !TrackNum_Bds.Contains(key))
                                    this.Msg.Ephemeris.Data.Remove(key);
                                break;
                            default:
                                break;
                        }
                    }
                    #endregion
                    // Set only when a full epoch was parsed, not on calls that waited for more
                    // sentences.
                    this.Msg.Ephemeris.GetNew = true;
                }
            }
            #endregion

            #region ZDA

            if (nmeaZDA != null)
                try
                {
                    string[] values = ASCIIEncoding.ASCII.GetString(nmeaZDA, 0, nmeaZDA.Length).Split(',');
                    // ZDA carries a full date: field 1 is the time, 2 the day, 3 the month and 4
                    // the year. While isFromPPP holds, the frame is still used up but the time is
                    // left to the PPP result.
                    if (values[1] != string.Empty && !isFromPPP)
                    {
                        int YT, MT, DT, H, Min, S, Ms;
                        YT = (int)MyParse(values[4]);
                        MT = (int)MyParse(values[3]);
                        DT = (int)MyParse(values[2]);
                        H = (int)MyParse(values[1].Substring(0, 2));
                        Min = (int)MyParse(values[1].Substring(2, 2));
                        S = (int)MyParse(values[1].Substring(4));
                        Ms = (int)((MyParse(values[1].Substring(4)) - S) * 1000.0 + 0.1);
                        bool isRight = true;
                        if (YT < 1981) { YT = 1981; isRight = false; }
                        if (YT > 2100) { YT = 2100; isRight = false; }
                        if (MT < 1) { MT = 1; isRight = false; }
                        if (MT > 12) { MT = 12; isRight = false; }
                        if (DT < 1) { DT = 1; isRight = false; }
                        if (DT > 31) { DT = 20; isRight = false; }
                        if (H < 0) { H = 0; isRight = false; }
                        if (H > 24) { H = 20; isRight = false; }
                        if (Min < 0) { Min = 0; isRight = false; }
                        if (Min > 60) { Min = 20; isRight = false; }
                        if (S < 0) { S = 0; isRight = false; }
                        if (S > 60) { S = 20; isRight = false; }
                        if (Ms < 0) { Ms = 0; isRight = false; }
                        if (Ms > 1000) { Ms = 20; isRight = false; }
                        bool isNextDay = false;
                        if (Ms == 1000) { Ms = 0; S++; }
                        if (S == 60) { S = 0; Min++; }
                        if (Min == 60) { Min = 0; H++; }
                        if (H == 24) { H = 0; isNextDay = true; }
                        this.Msg.Time.Data = new DateTime(YT, MT, DT, H, Min, S, Ms);
                        if (isNextDay)
                            this.Msg.Time.Data = this.Msg.Time.Data.AddDays(1);
                        if (isRight)
                            this.Msg.Time.GetNew = true;
                    }
                }
                catch (Exception ex)
                {
                    QUADATIA.QUADATIA_IO.AppendStringToFile(QUADATIA.QUADATIA_IO.CurrentPath + "\\QUADATIAGpsNet Error.log", DateTime.Now.ToString() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace + "\r\n");
                }
                finally
                {
                    nmeaZDA = null;
                }

            #endregion

            #region GST

            // Skipped entirely under PPP; in that case the PPP block has already cleared the GST
            // frame.
            if (nmeaGST != null && !isFromPPP)
                try
                {
                    string[] values = ASCIIEncoding.ASCII.GetString(nmeaGST, 0, nmeaGST.Length).Split(',');
                    if (values[1] != string.Empty)
                    {
                        // The raw time number from field 1 is also kept in Rms.Data.utc. As with
                        // GGA, the clock time is combined with the stored date.
                        this.Msg.Rms.Data.utc = MyParse(values[1]);
                        int YT = 1981, MT = 1, DT = 1;
                        int H = (int)MyParse(values[1].Substring(0, 2));
                        int M = (int)MyParse(values[1].Substring(2, 2));
                        int S = (int)MyParse(values[1].Substring(4));
                        int Ms = (int)((MyParse(values[1].Substring(4)) - S) * 1000.0 + 0.1);
                        int? Y = this.Msg.Time.Data.Year;
                        if (Y != null)
                        {
                            YT = this.Msg.Time.Data.Year;
                            MT = this.Msg.Time.Data.Month;
                            DT = this.Msg.Time.Data.Day;
                        }
                        bool isRight = true;
                        if (YT < 1981) { YT = 1981; isRight = false; }
                        if (YT > 2100) { YT = 2100; isRight = false; }
                        if (MT < 1) { MT = 1; isRight = false; }
                        if (MT > 12) { MT = 12; isRight = false; }
                        if (DT < 1) { DT = 1; isRight = false; }
                        if (DT > 31) { DT = 20; isRight = false; }
                        if (H < 0) { H = 0; isRight = false; }
                        if (H > 24) { H = 20; isRight = false; }
                        if (M < 0) { M = 0; isRight = false; }
                        if (M > 60) { M = 20; isRight = false; }
                        if (S < 0) { S = 0; isRight = false; }
                        if (S > 60) { S = 20; isRight = false; }
                        if (Ms < 0) { Ms = 0; isRight = false; }
                        if (Ms > 1000) { Ms = 20; isRight = false; }
                        bool isNextDay = false;
                        if (Ms == 1000) { Ms = 0; S++; }
                        if (S == 60) { S = 0; M++; }
                        if (M == 60) { M = 0; H++; }
                        if (H == 24) { H = 0; isNextDay = true; }
                        this.Msg.Time.Data = new DateTime(YT, MT, DT, H, M, S, Ms);
                        if (isNextDay)
                            this.Msg.Time.Data = this.Msg.Time.Data.AddDays(1);
                        if (isRight)
                            this.Msg.Time.GetNew = true;

                    }
                    // Fields 6, 7 and 8 become xrms, yrms and hrms; they are read even when the
                    // time field is empty.
                    this.Msg.Rms.Data.xrms = MyParse(values[6]);
                    this.Msg.Rms.Data.yrms = MyParse(values[7]);
                    this.Msg.Rms.Data.hrms = MyParse(values[8]);
                    this.Msg.Rms.GetNew = true;
                }
                catch (Exception ex)
                {
                    QUADATIA.QUADATIA_IO.AppendStringToFile(QUADATIA.QUADATIA_IO.CurrentPath + "\\QUADATIAGpsNet Error.log", DateTime.Now.ToString() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace + "\r\n");
                }
                finally
                {
                    nmeaGST = null;
                }

            #endregion

            #region VTG
            if (nmeaVTG != null)
                try
                {
                    // Field 1 is the true course, 3 the magnetic course and 7 the speed. The speed
                    // is divided by 3.6 to turn km/h into m/s, e.g. 36 becomes 10.
                    string[] values = ASCIIEncoding.ASCII.GetString(nmeaVTG, 0, nmeaVTG.Length).Split(',');
                    this.Msg.Velocity.Data.dAziTrueNorth = MyParse(values[1]);
                    this.Msg.Velocity.Data.dAziMagneticNorth = MyParse(values[3]);
                    this.Msg.Velocity.Data.dVel = MyParse(values[7]) / 3.6;
                    this.Msg.Velocity.GetNew = true;
                }
                catch (Exception ex)
                {
                    QUADATIA.QUADATIA_IO.AppendStringToFile(QUADATIA.QUADATIA_IO.CurrentPath + "\\QUADATIAGpsNet Error.log", DateTime.Now.ToString() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace + "\r\n");
                }
                finally
                {
                    nmeaVTG = null;
                }
            #endregion

            #region RMC
            if (nmeaRMC != null)
                try
                {
                    string[] values = ASCIIEncoding.ASCII.GetString(nmeaRMC, 0, nmeaRMC.Length).Split(',');
                    // Both the time and the date must be present. The date in field 9 is read as
                    // day, month and two-digit year, with 2000 added to the year.
                    if (values[1] != string.Empty && values[9] != string.Empty && !isFromPPP)
                    {
                        int DT = (int)MyParse(values[9].Substring(0, 2));
                        int MT = (int)MyParse(values[9].Substring(2, 2));
                        int YT = 2000 + (int)MyParse(values[9].Substring(4));
                        int H = (int)MyParse(values[1].Substring(0, 2));
                        int M = (int)MyParse(values[1].Substring(2, 2));
                        int S = (int)MyParse(values[1].Substring(4));
                        int Ms = (int)((MyParse(values[1].Substring(4)) - S) * 1000.0 + 0.1);
                        bool isRight = true;
                        if (YT < 1981) { YT = 1981; isRight = false; }
                        if (YT > 2100) { YT = 2100; isRight = false; }
                        if (MT < 1) { MT = 1; isRight = false; }
                        if (MT > 12) { MT = 12; isRight = false; }
                        if (DT < 1) { DT = 1; isRight = false; }
                        if (DT > 31) { DT = 20; isRight = false; }
                        if (H < 0) { H = 0; isRight = false; }
                        if (H > 24) { H = 20; isRight = false; }
                        if (M < 0) { M = 0; isRight = false; }
                        if (M > 60) { M = 20; isRight = false; }
                        if (S < 0) { S = 0; isRight = false; }
                        if (S > 60) { S = 20; isRight = false; }
                        if (Ms < 0) { Ms = 0; isRight = false; }
                        if (Ms > 1000) { Ms = 20; isRight = false; }
                        bool isNextDay = false;
                        if (Ms == 1000) { Ms = 0; S++; }
                        if (S == 60) { S = 0; M++; }
                        if (M == 60) { M = 0; H++; }
                        if (H == 24) { H = 0; isNextDay = true; }
                        this.Msg.Time.Data = new DateTime(YT, MT, DT, H, M, S, Ms);
                        if (isNextDay)
                            this.Msg.Time.Data = this.Msg.Time.Data.AddDays(1);
                        if (isRight)
                            this.Msg.Time.GetNew = true;
                    }
                }
                catch (Exception ex)
                {
                    QUADATIA.QUADATIA_IO.AppendStringToFile(QUADATIA.QUADATIA_IO.CurrentPath + "\\QUADATIAGpsNet Error.log", DateTime.Now.ToString() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace + "\r\n");
                }
                finally
                {
                    nmeaRMC = null;
                }
            #endregion

            #region PTNL
            //解析PTNLVGK数据
            if (ptnlVGK != null)
                try
                {
                    // Field 2 is the time and field 3 the date, read month first: characters 0–1
                    // give the month, 2–3 the day, and the rest a two-digit year plus 2000.
                    // Latitude, longitude and height in fields 4–6 are stored as parsed, with no
                    // degree conversion or hemisphere handling, and this block runs under PPP too.
                    string[] values = ASCIIEncoding.ASCII.GetString(ptnlVGK, 0, ptnlVGK.Length).Split(',');
                    //年月日
                    if (values[2] != string.Empty && values[3] != string.Empty)
                    {
                        int DT = (int)MyParse(values[3].Substring(2, 2));
                        int MT = (int)MyParse(values[3].Substring(0, 2));
                        int YT = 2000 + (int)MyParse(values[3].Substring(4));
                        int H = (int)MyParse(values[2].Substring(0, 2));
                        int M = (int)MyParse(values[2].Substring(2, 2));
                        int S = (int)MyParse(values[2].Substring(4));
                        int Ms = (int)((MyParse(values[2].Substring(4)) - S) * 1000.0 + 0.1);
                        bool isRight = true;
                        if (YT < 1981) { YT = 1981; isRight = false; }
                        if (YT > 2100) { YT = 2100; isRight = false; }
                        if (MT < 1) { MT = 1; isRight = false; }
                        if (MT > 12) { MT = 12; isRight = false; }
                        if (DT < 1) { DT = 1; isRight = false; }
                        if (DT > 31) { DT = 20; isRight = false; }
                        if (H < 0) { H = 0; isRight = false; }
                        if (H > 24) { H = 20; isRight = false; }
                        if (M < 0) { M = 0; isRight = false; }
                        if (M > 60) { M = 20; isRight = false; }
                        if (S < 0) { S = 0; isRight = false; }
                        if (S > 60) { S = 20; isRight = false; }
                        if (Ms < 0) { Ms = 0; isRight = false; }
                        if (Ms > 1000) { Ms = 20; isRight = false; }
                        bool isNextDay = false;
                        if (Ms == 1000) { Ms = 0; S++; }
                        if (S == 60) { S = 0; M++; }
                        if (M == 60) { M = 0; H++; }
                        if (H == 24) { H = 0; isNextDay = true; }
                        this.Msg.Time.Data = new DateTime(YT, MT, DT, H, M, S, Ms);
                        if (isNextDay)
                            this.Msg.Time.Data = this.Msg.Time.Data.AddDays(1);
                        if (isRight)
                            this.Msg.Time.GetNew = true;
                    }
                    //纬度
                    this.Msg.Position.Data.Blh84.B = MyParse(values[4]);
                    //经度
                    this.Msg.Position.Data.Blh84.L = MyParse(values[5]);
                    //大地高
                    this.Msg.Position.Data.Blh84.H = MyParse(values[6]);
                    string pt = values[7];
                    // Field 7 is matched as text; several codes share a type, and unmatched ones
                    // become 未知.
                    switch (pt)
                    {
                        case "":
                            this.Msg.Position.Data.PositionType = GpsPositionType.无效解;
                            break;
                        case "GNS":
                            this.Msg.Position.Data.PositionType = GpsPositionType.无效解;
                            break;
                        case "GNSS":
                            this.Msg.Position.Data.PositionType = GpsPositionType.伪距单点;
                            break;
                        case "GNSSD":
                            this.Msg.Position.Data.PositionType = GpsPositionType.固定解;
                            break;
                        case "GNSSGF":
                            this.Msg.Position.Data.PositionType = GpsPositionType.无效解;
                            break;
                        case "GNSSN":
                            this.Msg.Position.Data.PositionType = GpsPositionType.浮点解;
                            break;
                        case "GNSSF":
                            this.Msg.Position.Data.PositionType = GpsPositionType.固定解;
                            break;
                        case "GNSSC":
                            this.Msg.Position.Data.PositionType = GpsPositionType.RTD解;
                            break;
                        case "GNSSSD":
                            this.Msg.Position.Data.PositionType = GpsPositionType.RTD解;
                            break;
                        case "GNSG":
                            this.Msg.Position.Data.PositionType = GpsPositionType.码差分解;
                            break;
                        case "GNSSDD":
                            this.Msg.Position.Data.PositionType = GpsPositionType.RTD解;
                            break;
                        default:
                            this.Msg.Position.Data.PositionType = GpsPositionType.未知;
                            break;
                    }
                    int TrackNum_New = (int)MyParse(values[8]);
                    // Field 8 goes to SharedNum for fixed and float solutions and to TrackNum[0]
                    // otherwise, leaving the other count unchanged.
                    if (this.Msg.Position.Data.PositionType == GpsPositionType.固定解 || this.Msg.Position.Data.PositionType == GpsPositionType.浮点解)
                        this.Msg.Position.Data.SharedNum = TrackNum_New;
                    else
                        this.Msg.Position.Data.TrackNum[0] = TrackNum_New;
                    // Field 9 feeds both Pdop and DOP.PDop; HDOP and VDOP keep their earlier
                    // values.
                    this.Msg.Pdop.Data = this.Msg.DOP.Data.PDop = MyParse(values[9]);
                    this.Msg.Position.GetNew = true;
                    this.Msg.DOP.GetNew = true;
                    this.Msg.Pdop.GetNew = true;
                }
                catch (Exception ex)
                {
                    QUADATIA.QUADATIA_IO.AppendStringToFile(QUADATIA.QUADATIA_IO.CurrentPath + "\\QUADATIAGpsNet Error.log", DateTime.Now.ToString() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace + "\r\n");
                }
                finally
                {

                    ptnlVGK = null;
                }
            #endregion

            #region RTCM1021
            if (rtcm1021 != null)
                try
                {
                    // Reading starts at bit 36 of the payload, after its first 24 bits and the
                    // 12-bit message number checked in SearchOne.
                    int index_1021 = 36;
                    // The source name is a 5-bit length n followed by n 8-bit characters, taking 5
                    // + 8n bits; the target name has the same form and follows right after.
                    int sorLen = (int)GetU64BitUnit(this.rtcm1021, index_1021, 5);
                    Msg.Rtcm1021.Data.SorName = new char[sorLen];
                    for (int i = 0; i < sorLen; i++)
                    {
                        Msg.Rtcm1021.Data.SorName[i] = (char)GetU64BitUnit(this.rtcm1021, index_1021 + 5 + i * 8, 8);
                    }
                    // Example: a 3-character source name puts the target length at bit 36 + 5 + 24
                    // = 65, and a 2-character target then puts the fixed fields at 65 + 5 + 16 =
                    // 86.
                    int index_1021_2 = index_1021 + 5 + sorLen * 8;
                    int tarLen = (int)GetU64BitUnit(this.rtcm1021, index_1021_2, 5);
                    Msg.Rtcm1021.Data.TarName = new char[tarLen];
                    for (int i = 0; i < tarLen; i++)
                    {
                        Msg.Rtcm1021.Data.TarName[i] = (char)GetU64BitUnit(this.rtcm1021, index_1021_2 + 5 + i * 8, 8);
                    }
                    index_1021_2 = index_1021_2 + 5 + 8 * tarLen;
                    // From here each field sits at a fixed offset from index_1021_2, equal to the
                    // previous offset plus the previous width, e.g. 8 + 10 = 18 and 18 + 5 = 23.
                    Msg.Rtcm1021.Data.Num_Identify = (int)GetU64BitUnit(this.rtcm1021, index_1021_2, 8);
                    Msg.Rtcm1021.Data.Idr_TransMsg = (int)GetU64BitUnit(this.rtcm1021, index_1021_2 + 8, 10);
                    Msg.Rtcm1021.Data.Num_Plate = (int)GetU64BitUnit(this.rtcm1021, index_1021_2 + 18, 5);
                    Msg.Rtcm1021.Data.Idr_Compute = (int)GetU64BitUnit(this.rtcm1021, index_1021_2 + 23, 4);
                    Msg.Rtcm1021.Data.Idr_Height = (int)GetU64BitUnit(this.rtcm1021, index_1021_2 + 27, 2);
                    // Signed fields go through Get64BitUnit and unsigned ones through
                    // GetU64BitUnit; each raw integer is then scaled, so a raw Dx of −1500 becomes
                    // −1.5.
                    Msg.Rtcm1021.Data.Bv = 2 * (int)Get64BitUnit(this.rtcm1021, index_1021_2 + 29, 19);
                    Msg.Rtcm1021.Data.Lv = 2 * (int)Get64BitUnit(this.rtcm1021, index_1021_2 + 48, 20);
                    Msg.Rtcm1021.Data.DeltaBv = 2 * (int)GetU64BitUnit(this.rtcm1021, index_1021_2 + 68, 14);
                    Msg.Rtcm1021.Data.DeltaLv = 2 * (int)GetU64BitUnit(this.rtcm1021, index_1021_2 + 82, 14);
                    Msg.Rtcm1021.Data.Dx = 0.001 * Get64BitUnit(this.rtcm1021, index_1021_2 + 96, 23);
                    Msg.Rtcm1021.Data.Dy = 0.001 * Get64BitUnit(this.rtcm1021, index_1021_2 + 119, 23);
                    Msg.Rtcm1021.Data.Dz = 0.001 * Get64BitUnit(this.rtcm1021, index_1021_2 + 142, 23);
                    Msg.Rtcm1021.Data.R1 = 0.00002 * Get64BitUnit(this.rtcm1021, index_1021_2 + 165, 32);
                    Msg.Rtcm1021.Data.R2 = 0.00002 * Get64BitUnit(this.rtcm1021, index_1021_2 + 197, 32);
                    Msg.Rtcm1021.Data.R3 = 0.00002 * Get64BitUnit(this.rtcm1021, index_1021_2 + 229, 32);
                    Msg.Rtcm1021.Data.Ds = 0.00001 * Get64BitUnit(this.rtcm1021, index_1021_2 + 261, 25);
                    Msg.Rtcm1021.Data.As = 0.001 * GetU64BitUnit(this.rtcm1021, index_1021_2 + 286, 24);
                    Msg.Rtcm1021.Data.Bs = 0.001 * GetU64BitUnit(this.rtcm1021, index_1021_2 + 310, 25);
                    Msg.Rtcm1021.Data.At = 0.001 * GetU64BitUnit(this.rtcm1021, index_1021_2 + 335, 24);
                    Msg.Rtcm1021.Data.Bt = 0.001 * GetU64BitUnit(this.rtcm1021, index_1021_2 + 359, 25);
                    Msg.Rtcm1021.Data.Idr_HorizonH = (int)GetU64BitUnit(this.rtcm1021, index_1021_2 + 384, 3);
                    Msg.Rtcm1021.Data.Idr_VerticalH = (int)GetU64BitUnit(this.rtcm1021, index_1021_2 + 387, 3);
                    // A payload shorter than the offsets need makes a read past its end throw, and
                    // the frame goes to the error log; GetNew is set only after every field has
                    // been read.
                    Msg.Rtcm1021.GetNew = true;
                }
                catch (Exception ex)
                {
                    QUADATIA.QUADATIA_IO.AppendStringToFile(QUADATIA.QUADATIA_IO.CurrentPath + "\\QUADATIAGpsNet Error.log", DateTime.Now.ToString() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace + "\r\n");
                }
                finally
                {
                    this.rtcm1021 = null;
                }
            #endregion

            #region RTCM1023
            if (rtcm1023 != null)
                try
                {
                    // Unlike 1021, every field here sits at a fixed bit offset from 36.
                    const int index_1023 = 36;
                    Msg.Rtcm1023.Data.Num_Identify = (int)GetU64BitUnit(this.rtcm1023, index_1023, 8);
                    Msg.Rtcm1023.Data.PShif_Indicator = GetU64BitUnit(this.rtcm1023, index_1023 + 8, 1) == 1 ? true : false;
                    Msg.Rtcm1023.Data.VShif_Indicator = GetU64BitUnit(this.rtcm1023, index_1023 + 9, 1) == 1 ? true : false;
                    Msg.Rtcm1023.Data.Origin_B = 0.5 * Get64BitUnit(this.rtcm1023, index_1023 + 10, 21);
                    Msg.Rtcm1023.Data.Origin_L = 0.5 * Get64BitUnit(this.rtcm1023, index_1023 + 31, 22);
                    Msg.Rtcm1023.Data.DeltaBe = 0.5 * GetU64BitUnit(this.rtcm1023, index_1023 + 53, 12);
                    Msg.Rtcm1023.Data.DeltaLe = 0.5 * GetU64BitUnit(this.rtcm1023, index_1023 + 65, 12);
                    Msg.Rtcm1023.Data.MeanDelta_B = 0.5 * Get64BitUnit(this.rtcm1023, index_1023 + 77, 8);
                    Msg.Rtcm1023.Data.MeanDelta_L = 0.5 * Get64BitUnit(this.rtcm1023, index_1023 + 85, 8);
                    Msg.Rtcm1023.Data.MeanDelta_H = 0.01 * Get64BitUnit(this.rtcm1023, index_1023 + 93, 15);
                    // Sixteen triples of 9-bit signed residuals, 27 bits each, start at offset 108
                    // and end at 108 + 16 × 27 = 540, where the indicator fields resume.
                    for (int i = 0; i < 16; i++)
                    {
                        GridShift gs = new GridShift();
                        gs.Residual_B = 0.00003 * Get64BitUnit(this.rtcm1023, index_1023 + 108 + i * 27, 9);
                        gs.Residual_L = 0.00003 * Get64BitUnit(this.rtcm1023, index_1023 + 108 + i * 27 + 9, 9);
                        gs.Residual_H = 0.001 * Get64BitUnit(this.rtcm1023, index_1023 + 108 + i * 27 + 18, 9);
                        Msg.Rtcm1023.Data.GridShiftPara[i] = gs;
                    }
                    Msg.Rtcm1023.Data.PIM_Indicator = (int)GetU64BitUnit(this.rtcm1023, index_1023 + 540, 2);
                    Msg.Rtcm1023.Data.VIM_Indicator = (int)GetU64BitUnit(this.rtcm1023, index_1023 + 542, 2);
                    Msg.Rtcm1023.Data.PGQ_Indicator = (int)GetU64BitUnit(this.rtcm1023, index_1023 + 544, 3);
                    Msg.Rtcm1023.Data.VGQ_Indicator = (int)GetU64BitUnit(this.rtcm1023, index_1023 + 547, 3);
                    // The last field ends at bit 36 + 550 + 16 = 602, so a payload shorter than 76
                    // bytes makes this read throw and the frame goes to the error log.
                    Msg.Rtcm1023.Data.MJD = (int)GetU64BitUnit(this.rtcm1023, index_1023 + 550, 16);
                    Msg.Rtcm1023.GetNew = true;
                }
                catch (Exception ex)
                {
                    QUADATIA.QUADATIA_IO.AppendStringToFile(QUADATIA.QUADATIA_IO.CurrentPath + "\\QUADATIAGpsNet Error.log", DateTime.Now.ToString() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace + "\r\n");
                }
                finally
                {
                    this.rtcm1023 = null;
                }
            #endregion

            #region HDT
            if (nmeaHDT != null)
                try
                {
                    string[] values = ASCIIEncoding.ASCII.GetString(nmeaHDT, 0, nmeaHDT.Length).Split(',');
                    // Field 1 is the heading in degrees; an empty field gives 0.
                    this.Msg.AziDegree.Data = values[1] == string.Empty ? 0 : Trans.ParseDouble(values[1]);
                    this.Msg.AziDegree.GetNew = true;
                }
                catch (Exception ex)
                {
                    QUADATIA.QUADATIA_IO.AppendStringToFile(QUADATIA.QUADATIA_IO.CurrentPath + "\\QUADATIAGpsNet Error.log", DateTime.Now.ToString() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace + "\r\n");
                }
                finally
                {
                    nmeaHDT = null;
                }
            #endregion

            // Called after all blocks, so the base runs with Msg already updated for this pass.
            base.Analyze();
        }
        #endregion

        #region 自定义方法
        /// <summary>
        /// 64BitUnit解析实现
        /// </summary>
        /// <param name="buf">字节数据数组</param>
        /// <param name="bitstart">起始位</param>
        /// <param name="bitlength">长度位</param>
        /// <returns></returns>
        private long Get64BitUnit(byte[] buf, int bitstart, int bitlength)
        {
            // Reads bitlength bits starting bitstart bits into buf, most significant bit first, as
            // a two's-complement number. end_byte is the number of bytes the field touches. Those
            // bytes are packed big-endian, shifted left to drop the bits before the field, then
            // shifted right to right-align it. Example: bytes 0xAB 0xCD with bitstart 4 and
            // bitlength 8 give 0xABCD; the left shift of 52 leaves 0xBCD on top, and the right
            // shift of 56 leaves 0xBC.
            ulong mask = ulong.MaxValue;
            int start_byte = bitstart / 8;
            int start_bit = bitstart % 8;
            int end_byte = (start_bit + bitlength + 7) / 8;
            ulong value = 0;
            for (int i = 0; i < end_byte; i++)
                value = (value << 8) | buf[start_byte + i];
            value <<= (64 - end_byte * 8 + start_bit);
            value >>= 64 - bitlength;
            // If the field's top bit is set, every bit above the field is filled with ones, so
            // 0xBC from the example becomes −68. Fields used here are at most 32 bits wide, so at
            // most five bytes are read.
            ulong tmpValue = (ulong)1 << (bitlength - 1);

            if ((value & tmpValue) > 0)
            {
                mask = mask << bitlength;
                value |= mask;
            }
            return (long)value;
        }

        /// <summary>
        /// 64BitUnit解析实现
        /// </summary>
        /// <param name="buf">字节数据数组</param>
        /// <param name="bitstart">起始位</param>
        /// <param name="bitlength">长度位</param>
        /// <returns></returns>
        private ulong GetU64BitUnit(byte[] buf, int bitstart, int bitlength)
        {
            // Same extraction as Get64BitUnit, without sign extension. Example: byte 0xD0 with
            // bitstart 0 and bitlength 4 is shifted left 56, then right 60, giving 0xD = 13.
            int start_byte = bitstart / 8;
            int start_bit = bitstart % 8;
            int end_byte = (start_bit + bitlength + 7) / 8;
            ulong value = 0;
            for (int i = 0; i < end_byte; i++)
                value = (value << 8) | buf[start_byte + i];
            value = value << (64 - end_byte * 8 + start_bit) >> (64 - bitlength);
            return value;
        }

        /// <summary>
        /// 协议的异或校验
        /// </summary>
        /// <param name="buf"></param>
        /// <returns></returns>
        private byte GetChecksum(byte[] buf)
        {
            // The payload length in bytes 4–5 (low byte first) plus 6 gives cpos, the index of the
            // checksum byte; the XOR runs from index 2 up to it. Example: length 10 gives cpos 16
            // and XORs bytes 2–15, which SearchOne compares with the last byte of a 17-byte frame.
            byte result = 0;
            if (buf != null && buf.Length > 5)
            {
                ushort cpos = (ushort)(buf[4] + buf[5] * 256 + 7 - 1);
                // Returns 0 when the declared frame runs past the buffer, and also for null or a
                // buffer of 5 bytes or fewer.
                if (cpos <= buf.Length)
                {
                    for (int i = 2; i < cpos; i++)
                    {
                        result ^= buf[i];
                    }
                    return result;
                }
                else
                    return 0;
            }
            return 0;
        }
        #endregion

        #region 自定义枚举
        /// <summary>
        /// 产生GGA的卫星类型
        /// </summary>
        public enum GGA_Prn_Type
        {
            /// <summary>
            /// GetPrnType returns these values, and Analyze uses them to group GSV satellites by
            /// constellation.
            /// </summary>
            GPS,
            SBAS,
            GLONASS,
            BDS,
            UNKNOW
        }
        #endregion

        #region 委托
        /// <summary>
        /// Both events hand subscribers the cut frame bytes: from '$' through the checksum digits,
        /// without CR LF.
        /// </summary>
        public delegate void NmeaLikeCompleteHandler(byte[] data);
        public delegate void GGAArivedHandler(byte[] data);
        #endregion
    }

}
