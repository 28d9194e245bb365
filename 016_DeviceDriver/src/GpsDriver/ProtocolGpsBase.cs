/*
 * Turns a GPS receiver's byte stream into the shared GpsDataEx message. SearchOne cuts
 * checksum-verified '$...*hh' text sentences and '$$'-headed binary frames out of the receive
 * buffer, keeps the newest frame of each kind in a field, and raises GGAArived and
 * NmeaLikeComplete. Analyze then parses those fields into _msg and nulls each one, so a frame is
 * used only if Analyze runs before a newer frame of the same kind replaces it. With isPPPMode set,
 * a PPP sentence overrides GGA and GST within one Analyze call. Receiver commands stay abstract;
 * MixLog, Reset and Initialize turn log requests into calls on them.
 */
using QUADATIA.CommunicationLibrary;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using HCollector;
using HCollector.DataSturct;
using QUADATIA;

namespace DeviceDriver.GpsDriver
{
    /// <summary>
    /// Derived drivers supply the receiver commands through the abstract members, while this base
    /// owns frame extraction and parsing. The frame buffers below are plain fields with no locking,
    /// unlike the event accessors, which use compare-and-swap.
    /// </summary>
    public abstract class ProtocolGpsBase : Protocol<GpsDataEx>
    {
        /// <summary>
        /// Static, so all instances share it; it holds PRN numbers 120 to 127 as strings for
        /// derived drivers to use.
        /// </summary>
        protected static string[] strSBASPrns = {"120", "121", "122", "123", "124", "125", "126", "127"};
        /// <summary>
        /// Each buffer holds the latest checksum-valid text frame of its kind, as SearchOne stored
        /// it: from '$' through the two checksum digits, without CR LF. Analyze parses a buffer and
        /// then sets it to null. A second frame of the same kind that arrives before Analyze runs
        /// replaces the first.
        /// </summary>
        protected byte[] nmeaGGA;
        protected byte[] nmeaGSA;
        protected byte[] nmeaZDA;
        protected byte[] nmeaGST;
        protected byte[] nmeaVTG;
        protected byte[] nmeaRMC;
        /// <summary>
        /// Payloads of binary frames whose 12-bit message number is 1021 or 1023. Each is the frame
        /// from byte 6 on, without the trailing checksum byte, so the message number sits at bits
        /// 24-35 and Analyze decodes fields from bit 36.
        /// </summary>
        protected byte[] rtcm1021;
        protected byte[] rtcm1023;
        /// <summary>
        /// Stored whole, like the NMEA buffers, and told apart by the three letters after '$PTNL,'.
        /// </summary>
        protected byte[] ptnlVGK;
        protected byte[] ptnlGGK;
        protected byte[] nmeaHDT;
        /// <summary>
        /// Latest sentence with 'PPP' at offsets 3-5. Analyze reads it only while isPPPMode is true
        /// and clears it after each read.
        /// </summary>
        protected byte[] pppInfo;

        /// <summary>
        /// When this is false, Analyze never reads pppInfo, and every new PPP sentence simply
        /// overwrites the stored one.
        /// </summary>
        public bool isPPPMode; //是否为PPP解算模式
        /// <summary>
        /// Reset at the start of every Analyze call. It is set only when that call took position
        /// and time from a PPP sentence with a non-zero status. The GGA, ZDA, GST and RMC steps of
        /// the same call check it so they don't overwrite the PPP result.
        /// </summary>
        protected bool isFromPPP;

        public bool isPDAGPRS;

        /// <summary>
        /// Collects GSV sentences in arrival order across SearchOne calls. Analyze clears it only
        /// after turning a full set into satellites, so a partial set keeps growing until the count
        /// is reached.
        /// </summary>
        protected List<byte[]> nmeaGsvList = new List<byte[]>();

        /// <summary>
        /// Set from the most recent GSV sentence: true when its message number equals the total.
        /// For example, '$GPGSV,3,3,...' gives true and '$GPGSV,3,2,...' gives false. Analyze
        /// clears it whenever it attempts a set.
        /// </summary>
        private bool isNmeaGsvComplete;

        #region NmeaLikeComplete
        /// <summary>
        /// Receives each checksum-verified text frame, from '$' through the two checksum digits,
        /// without CR LF.
        /// </summary>
        public delegate void NmeaLikeCompleteHandler(byte[] data);

        /// <summary>
        /// Backing delegate for NmeaLikeComplete. SearchOne invokes it for every text frame that
        /// passes the checksum, whatever its type, and unsubscribes any handler that throws.
        /// </summary>
        private NmeaLikeCompleteHandler _nmeaLikeCompleteHandler;
        public event NmeaLikeCompleteHandler NmeaLikeComplete
        {
            // Lock-free subscribe: read the current delegate, build the combined one, and publish
            // it only if the field still holds what was read. Otherwise another thread changed the
            // field in between, and the loop retries with the new value, so concurrent adds and
            // removes are not lost.
            add
            {
                NmeaLikeCompleteHandler _old, _new;
                do
                {
                    _old = _nmeaLikeCompleteHandler;
                    _new = (NmeaLikeCompleteHandler)Delegate.Combine(_old, value);
                } while (System.Threading.Interlocked.CompareExchange(ref _nmeaLikeCompleteHandler, _new, _old) != _old);
            }
            // Same compare-and-swap retry as add. Delegate.Remove drops the last matching entry
            // and yields null once none remain, which is what the null checks in SearchOne test
            // for.
            remove
            {

                NmeaLikeCompleteHandler _old, _new;
                do
                {
                    _old = _nmeaLikeCompleteHandler;
                    _new = (NmeaLikeCompleteHandler)Delegate.Remove(_old, value);
                } while (System.Threading.Interlocked.CompareExchange(ref _nmeaLikeCompleteHandler, _new, _old) != _old);
            }
        }
        #endregion

        #region GGAArived

        /// <summary>
        /// Receives the raw GGA frame at the moment SearchOne accepts it, before Analyze parses it.
        /// </summary>
        public delegate void GGAArivedHandler(byte[] data);

        /// <summary>
        /// Called directly, without the per-handler catch used for NmeaLikeComplete. An exception
        /// from a subscriber therefore propagates out of SearchOne after the frame has already been
        /// removed from the buffer.
        /// </summary>
        private GGAArivedHandler _ggaArivedHandler;
        public event GGAArivedHandler GGAArived
        {
            add
            {
                GGAArivedHandler _old, _new;
                do
                {
                    _old = _ggaArivedHandler;
                    _new = (GGAArivedHandler)Delegate.Combine(_old, value);
                } while (System.Threading.Interlocked.CompareExchange(ref _ggaArivedHandler, _new, _old) != _old);
            }
            remove
            {

                GGAArivedHandler _old, _new;
                do
                {
                    _old = _ggaArivedHandler;
                    _new = (GGAArivedHandler)Delegate.Remove(_old, value);
                } while (System.Threading.Interlocked.CompareExchange(ref _ggaArivedHandler, _new, _old) != _old);
            }
        }
        #endregion

        /// <summary>
        /// Hands the communication channel to Protocol&lt;GpsDataEx&gt;. All frame buffers start
        /// null and the GSV list starts empty.
        /// </summary>
        protected ProtocolGpsBase(ICommunication comm) : base(comm) { }

        public abstract bool TestConnect();

        public abstract bool SetBase(QUADATIA.CommunicationLibrary.BaseProperty baseProperty, ref string LastErrorString);

        public abstract bool SetRover(QUADATIA.CommunicationLibrary.RoverProperty roverProperty);

        public abstract void ResetRTK();

        public abstract void SetEcutoff(int ecutoff);

        public abstract void SetRefType(RefType newType);

        public abstract bool GetBoardInformation(ref GpsInformation GpsInfo);

		public abstract bool GetBordInformationNoCmd(QUADATIA.CommunicationLibrary.GPSProperty GpsInfo, string firmware);

        /// <summary>
        /// MixLog and Initialize call this before issuing any log request.
        /// </summary>
        public abstract void LogClear();

        /// <summary>
        /// The Log methods take an output mode and a period in seconds. MixLog routes each
        /// RequestLog to one of them by its kind.
        /// </summary>
        public abstract void LogPos(LogType logType, float intervalSecond);

        public abstract void LogEphemeris(LogType logType, float intervalSecond);

        public abstract void LogPdop(LogType logType, float intervalSecond);

        /// <summary>
        /// hold comes from RequestLog.Hold; this is the only request that passes that flag through
        /// MixLog.
        /// </summary>
        public abstract void LogBasePos(LogType logType, float intervalSecond, bool hold);

        public abstract void LogDateTime(LogType logType, float intervalSecond);

        /// <summary>
        /// The values GetPrnType returns. UNKNOW covers every PRN outside its four bands.
        /// </summary>
        public enum GGA_Prn_Type
        {
            GPS = 0,
            SBAS,
            GLONASS,
            BDS,
            UNKNOW
        }

        /// <summary>
        /// ToArray makes a new array on each read, so a later Add or Clear on nmeaGsvList does not
        /// change it. The byte arrays inside are still the same objects.
        /// </summary>
        protected byte[][] BufferGsv
        {
            get
            {
                return nmeaGsvList.ToArray();
            }
        }

        /// <summary>
        /// These getters return the field itself. Analyze sets these fields to null once parsed, so
        /// a read after Analyze gives null until SearchOne stores a new frame.
        /// </summary>
        protected byte[] BufferGga
        {
            get
            {
                return nmeaGGA;
            }
        }

        protected byte[] BufferGsa
        {
            get
            {
                return nmeaGSA;
            }
        }

        protected byte[] BufferZda
        {
            get
            {
                return nmeaZDA;
            }
        }

        /// <summary>
        /// Builds a new array on each read. Derived drivers override it to report other RefType
        /// values.
        /// </summary>
        public virtual RefType[] SupportRefType
        {
            get
            {
                return new RefType[] { RefType.RTKBASESELF, RefType.RTKBASECORS, RefType.RTKCORS };
            }
        }

        /// <summary>
        /// The public setter lets callers set or clear the flag that gates GSV parsing. Setting it
        /// true while nmeaGsvList holds a partial set makes the next Analyze compare that set
        /// against its total.
        /// </summary>
        public bool IsNmeaGsvComplete
        {
            get
            {
                return isNmeaGsvComplete;
            }
            set
            {
                isNmeaGsvComplete = value;
            }
        }

        /// <summary>
        /// Ignores times before 2011. On the first later time, it detaches itself from
        /// _msg.Time.GetNewData, so it acts at most once per subscription.
        /// </summary>
        private void Time_GetNewData(DateTime m)
        {
            if (m.Year < 2011)
                return;
            _msg.Time.GetNewData -= new RealTimeDataEx<DateTime>.GetNewDataHandler(Time_GetNewData);
        }

        /// <summary>
        /// Replaces the current log set with four requests: time, position and PDOP once each, and
        /// RECB on a timer with interval 1. MixLog clears the earlier logs first.
        /// </summary>
        public virtual void Reset()
        {
            RequestLog[] rs = new RequestLog[]{
                new RequestLog(LogData.TIME, LogType.ONCE,1,false),
                new RequestLog(LogData.BESTPOS,LogType.ONCE,1,false),
                new RequestLog(LogData.PDOP,LogType.ONCE,1,false),
                new RequestLog(LogData.RECB,LogType.ONTIME,1,false),
            };
            this.MixLog(rs);
        }

        /// <summary>
        /// Clears all logs, then calls LogDateTime with LogType.NULL and a one-second interval.
        /// What NULL does is left to the derived driver.
        /// </summary>
        public override void Initialize()
        {
            this.LogClear();
            this.LogDateTime(LogType.NULL,1.0f);
        }

        /// <summary>
        /// Hooks with empty defaults; derived drivers override the ones their receiver supports.
        /// </summary>
        public virtual void FixNone()
        { }

        public virtual void WaasSet(string first,string sencond)
        { }

        /// <summary>
        /// Empty text unless a derived driver overrides it.
        /// </summary>
        public virtual string GetTestCode()
        { return string.Empty; }

        /// <summary>
        /// Forwards to Protocol's WriteLine; because it is virtual, a derived driver can change how
        /// text is written.
        /// </summary>
        public virtual void WriteLine(string text)
        { base.WriteLine(text); }

        /// <summary>
        /// Clears logging, then makes one call per request in array order. Kinds other than the
        /// five in the switch are ignored. A repeated kind produces a second call, whose effect
        /// depends on the derived driver. An empty array only clears.
        /// </summary>
        public virtual void MixLog(RequestLog[] rs)
        {
            this.LogClear();
            foreach (RequestLog r in rs)
            {
                switch (r.RT)
                {
                    case LogData.BESTPOS:
                        this.LogPos(r.LT, r.nInt);
                        break;
                    case LogData.PDOP:
                        this.LogPdop(r.LT, r.nInt);
                        break;
                    case LogData.RANGECMP:
                        this.LogEphemeris(r.LT, r.nInt);
                        break;
                    case LogData.RECB:
                        this.LogBasePos(r.LT, r.nInt, r.Hold);
                        break;
                    case LogData.TIME:
                        this.LogDateTime(r.LT, r.nInt);
                        break;
                }
            }
        }

        /// <summary>
        /// Empty default; drivers that support mixed logging override it.
        /// </summary>
        public virtual void LogMixData(int comPort, double intervalSec, List<LogDataType> requestData)
        {
        }

        /// <summary>
        /// Gives -1 for drivers that do not override it.
        /// </summary>
        public virtual int GetElevMask()
        {
            return -1;
        }

        /// <summary>
        /// Inverse of Str2RefType for the nine listed values. Any other value gives an empty
        /// string, which Str2RefType would map back to RTKBASESELF.
        /// </summary>
        public static string RefType2Str(RefType rt)
        {
            switch (rt)
            {
                case RefType.SEARCH:
                    return "SEARCH";
                case RefType.RTKBASESELF:
                    return "RTKBASESELF";
                case RefType.RTKBASECORS:
                    return "RTKBASECORS";
                case RefType.RTKCORS:
                    return "RTKCORS";
                case RefType.RTKLITEBASESELF:
                    return "RTKLITEBASESELF";
                case RefType.POST:
                    return "POST";
                case RefType.PPPBASESELF:
                    return "PPPBASESELF";
                case RefType.PPP:
                    return "PPP";
                case RefType.SINGLE:
                    return "SINGLE";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive. Null, empty or unknown text falls back to
        /// RTKBASESELF, so a failed lookup can't be told apart from a real "RTKBASESELF".
        /// </summary>
        public static RefType Str2RefType(string s)
        {
            switch (s)
            {
                case "SEARCH":
                    return RefType.SEARCH;
                case "RTKBASESELF":
                    return RefType.RTKBASESELF;
                case "RTKBASECORS":
                    return RefType.RTKBASECORS;
                case "RTKCORS":
                    return RefType.RTKCORS;
                case "RTKLITEBASESELF":
                    return RefType.RTKLITEBASESELF;
                case "POST":
                    return RefType.POST;
                case "PPPBASESELF":
                    return RefType.PPPBASESELF;
                case "PPP":
                    return RefType.PPP;
                case "SINGLE":
                    return RefType.SINGLE;
            }
            return RefType.RTKBASESELF;
        }

        #region 数据解析

        /// <summary>
        /// Scans buf from index 0 with a state machine. Step 0 finds '$' and checks the byte after
        /// it. Steps 1-2 follow a text sentence to '*', two hex digits and CR LF. Steps 3-5 follow
        /// a '$$' binary frame. A frame that passes its check is copied out and removed from buf
        /// together with its CR LF, and the scan restarts at index 0 (i = -1). Nothing is kept
        /// between calls, so an incomplete frame at the end of buf stays there and is scanned again
        /// once more bytes arrive.
        /// </summary>
        public override void SearchOne(List<byte> buf)
        {
            byte sum;
            byte[] data = null;
            int step = 0;
            // head marks that the previous byte was '$'; start keeps that byte's index so the
            // frame can later be cut from there.
            int head = 0;
            int start = 0;
            for (int i = 0; i < buf.Count; i++)
            {
                switch (step)
                {
                    case 0://判断是否出现帧头
                        if (head == 0)
                        {
                            if (buf[i] == 0x24)
                            {
                                head = 1;
                                start = i;
                            }
                        }
                        else if (head == 1)//根据第二个数值，判断是何种数据格式
                        {
                            head = 0;
                            // 'G' (0x47), 'B' (0x42) and 'P' (0x50) start a text sentence, and a
                            // second '$' starts a binary frame. Any other byte drops back to
                            // searching; head is cleared first, so that byte is not itself tested
                            // as a new '$'.
                            if (buf[i] == 0x47 || buf[i] == 0x42)
                                step = 1;
                            else if (buf[i] == 0x50)
                                step = 1;
                            else if (buf[i] == 0x24)
                                step = 3;
                        }
                        break;
                    case 1:
                        // A '$' before the '*' abandons the current sentence. Once '*' is seen,
                        // only the checksum digits and CR LF remain.
                        if (buf[i] == 0x24)
                            step = 0;
                        else if (buf[i] == 0x2A)
                            step = 2;
                        break;
                    case 2:
                        // Waits for CR followed by LF, passing over other bytes while step stays
                        // 2. If CR is the last byte of buf, the loop ends and the frame is found
                        // again on a later call.
                        if (buf[i] != 0x0D || buf.Count <= i + 1 || buf[i + 1] != 0x0A)
                            continue;
                        step = 0;
                        // The two bytes before CR must be hex digits. Otherwise the sentence is
                        // abandoned (step is already 0), but its bytes stay in buf.
                        if (!Protocol<GpsDataEx>.IsHexChar(buf[i - 2]))
                            continue;
                        if (!Protocol<GpsDataEx>.IsHexChar(buf[i - 1]))
                            continue;
                        // NMEA checksum: XOR of every byte strictly between '$' (start) and '*'
                        // (at i - 3). For '$AB*03', 'A' (0x41) XOR 'B' (0x42) is 0x03, which
                        // matches the digits '03'.
                        sum = System.Convert.ToByte(new string(new char[] {(char)buf[i-2],(char)buf[i-1]}), 16);
                        byte cs = 0;
                        for (int j = start + 1; j < i - 3; j++)
                            cs ^= buf[j];

                        //判断是否校验通过
                        if (cs != sum)
                            continue;

                        // data runs from '$' to the last checksum digit. The removal also takes
                        // the CR LF (i + 2 - start bytes), but bytes before start stay in buf.
                        // Setting i to -1 restarts the scan at the new head of the buffer.
                        data = new byte[i - start];
                        buf.CopyTo(start, data, 0, i - start);
                        buf.RemoveRange(start, i + 2 - start);
                        head = 0;
                        i = -1;

                        #region 数据解析
                        // The sentence type is read at offsets 3-5, after '$' and a two-letter
                        // talker, so '$GPGGA' and '$GNGGA' both match. Only the latest frame of
                        // each type is kept until Analyze runs.
                        if (data[3] == 0x47 && data[4] == 0x47 && data[5] == 0x41)
                        {
                            nmeaGGA = data;
                            if (_ggaArivedHandler != null)
                                _ggaArivedHandler(nmeaGGA);
                        }
                        else if (data[3] == 0x47 && data[4] == 0x53 && data[5] == 0x41)
                        {
                            nmeaGSA = data;
                        }
                        else if (data[3] == 0x5A && data[4] == 0x44 && data[5] == 0x41)
                        {
                            nmeaZDA = data;
                        }
                        else if (data[3] == 0x47 && data[4] == 0x53 && data[5] == 0x56)
                        {
                            // Offsets 7 and 9 hold the total and this message's number in
                            // '$xxGSV,t,n,'. They are compared as single characters, so this works
                            // for sets of up to nine messages.
                            isNmeaGsvComplete = (data[7] == data[9]);
                            nmeaGsvList.Add(data);
                        }
                        else if (data[1] == 0x47 && data[2] == 0x42 && data[3] == 0x44 && data[4] == 0x47 && data[5] == 0x53 && data[6] == 0x56)
                        {
                            // '$GBDGSV' has one more letter before 'GSV', so its total and number
                            // sit one byte later, at offsets 8 and 10.
                            isNmeaGsvComplete = (data[8] == data[10]);
                            nmeaGsvList.Add(data);
                        }
                        else if (data[3] == 0x47 && data[4] == 0x53 && data[5] == 0x54)
                        {
                            nmeaGST = data;
                        }
                        else if (data[3] == 0x56 && data[4] == 0x54 && data[5] == 0x47)
                        {
                            nmeaVTG = data;
                        }
                        else if (data[3] == 0x52 && data[4] == 0x4D && data[5] == 0x43)
                        {
                            nmeaRMC = data;
                        }
                        else if (data[3] == 0x50 && data[4] == 0x50 && data[5] == 0x50)
                        {
                            pppInfo = data;
                        }
                        else if (data[1] == 0x50 && data[2] == 0x54 && data[3] == 0x4E && data[4] == 0x4C && data[5] == 0x2C && data[6] == 0x56 && data[7] == 0x47 && data[8] == 0x4B)
                        {
                            ptnlVGK = data;
                        }
                        else if (data[1] == 0x50 && data[2] == 0x54 && data[3] == 0x4E && data[4] == 0x4C && data[5] == 0x2C && data[6] == 0x47 && data[7] == 0x47 && data[8] == 0x4B)
                        {
                            ptnlGGK = data;
                        }
                        else if (data[3] == 0x48 && data[4] == 0x44 && data[5] == 0x54)
                        {
                            nmeaHDT = data;
                        }
                        #endregion

                        // Every accepted text frame goes to NmeaLikeComplete, whatever its type.
                        // Handlers run one at a time from a snapshot of the invocation list. Any
                        // handler that throws is collected and unsubscribed after the loop, so one
                        // failing subscriber neither stops the others nor is called again.
                        if (_nmeaLikeCompleteHandler != null)
                        {
                            List<NmeaLikeCompleteHandler> failed = new List<NmeaLikeCompleteHandler>();
                            foreach (NmeaLikeCompleteHandler handler in _nmeaLikeCompleteHandler.GetInvocationList())
                            {
                                try
                                {
                                    handler(data);
                                }
                                catch
                                {
                                    failed.Add(handler);
                                }
                            }
                            foreach (NmeaLikeCompleteHandler handler in failed)
                            {
                                NmeaLikeComplete -= handler;
                            }
                        }
                        break;
                    case 3:
                        // After '$$', the binary frame must show 0x47 and then 0x49 before its end
                        // is searched for. Bytes in between are skipped, and a '$' abandons the
                        // frame.
                        if (buf[i] == 0x24)
                            step = 0;
                        else if (buf[i] == 0x47)
                            step = 4;
                        break;
                    case 4:
                        if (buf[i] == 0x24)
                            step = 0;
                        else if (buf[i] == 0x49)
                            step = 5;
                        break;
                    case 5:
                        // The binary frame ends at the first CR LF whose last byte before CR
                        // matches GetChecksum. A CR LF before the end that the length field gives
                        // lies inside the payload and is skipped; a whole frame that fails the
                        // checksum ends the search for this frame.
                        if (buf[i] == 0x0D && buf.Count > (i + 1) && buf[i + 1] == 0x0A)   //读到最后一个字符
                        {
                            data = new byte[i - start];
                            buf.CopyTo(start, data, 0, i - start);
                            if (GetChecksum(data) == data[i - start - 1])
                            {
                                step = 0;
                                buf.RemoveRange(start, i + 2 - start);
                                head = 0;
                                i = -1;

                                // Byte 9 and the high nibble of byte 10 form the 12-bit message
                                // number. For 1021 = 0x3FD, byte 9 is 0x3F and byte 10 starts with
                                // 0xD. Frames with other numbers are consumed and dropped.
                                if ((data[9] << 4 | data[10] >> 4) == 1021)
                                {
                                    // Copies from byte 6 up to, but not including, the checksum
                                    // byte: 6 header bytes plus 1 checksum byte gives the 7. In
                                    // the copy the message number lies at bits 24-35, so Analyze
                                    // decodes fields from bit 36.
                                    rtcm1021 = new byte[data.Length - 7];
                                    Array.Copy(data, 6, rtcm1021, 0, rtcm1021.Length);
                                }
                                else if ((data[9] << 4 | data[10] >> 4) == 1023)
                                {
                                    rtcm1023 = new byte[data.Length - 7];
                                    Array.Copy(data, 6, rtcm1023, 0, rtcm1023.Length);
                                }
                            }
                            else if (data.Length >= data[4] + data[5] * 0x100 + 7)
                            {
                                step = 0;
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// The payload length is stored little-endian at bytes 4-5. len = payload + 6 is the index
        /// of the checksum byte, and bytes 2 to len - 1 are XORed. For example, bytes 4-5 = 0x10,
        /// 0x00 give len 22, so bytes 2-21 are XORed and the result is compared with byte 22. When
        /// buf is shorter than len, it returns 0 instead of reading past the end.
        /// </summary>
        private byte GetChecksum(byte[] buf)
        {
            byte sum = 0;
            ushort len;
            len = (ushort)(buf[4] + buf[5] * 0x100 + 7 - 1);
            if (len - 1 < 0)
                return 0;
            if (len > buf.Length)
                return 0;
            for (int i = 2; i < len; i++)
                sum ^= buf[i];
            return sum;
        }

        /// <summary>
        /// Bitwise CRC-24 over the first size bytes, with the CRC-24Q generator 0x1864CFB and
        /// initial value 0. Each byte enters at bits 16-23. After every left shift, a set bit 24 is
        /// cleared by the XOR, since the polynomial includes that bit, so the result always fits in
        /// 24 bits. A size of 0 returns 0.
        /// </summary>
        public static UInt32 CRC24(Int64 size, byte[] buf)
        {
            UInt32 crc = 0;
            unchecked
            {
                int i;

                for (i = 0; i < size; i++)
                {
                    int j;

                    crc ^= ((UInt32)buf[i]) << (16);

                    for (j = 0; j < 8; j++)
                    {
                        crc <<= 1;

                        if ((crc & 0x1000000) > 0)
                        {
                            crc ^= 0x1864CFB;
                        }
                    }
                }
                return crc;
            }
        }

        /// <summary>
        /// Turns what SearchOne has stored since the last call into _msg values in a fixed order:
        /// PPP, GGA, GSA, GSV, ZDA, GST, VTG, RMC, PTNL VGK, RTCM 1021, RTCM 1023, HDT. Each buffer
        /// is nulled after use, so a frame is parsed once. Where two steps write the same field,
        /// the later one wins; RMC time, for example, replaces GGA time. Fields are split on ','
        /// with the '*hh' checksum still attached to the last field.
        /// </summary>
        public override void Analyze()
        {
            isFromPPP = false;
            // The PPP step runs only with isPPPMode set and a PPP sentence stored. A status of "0"
            // in field 1 means no PPP solution, which leaves GGA and GST to supply the position.
            if (isPPPMode)
            {
                if (pppInfo != null)
                {
                    // Fields: 1 status; 2-4 latitude, longitude (degrees) and height; 5-10 year,
                    // month, day, hour, minute, second; 11 and 12 the counts stored in SharedNum
                    // and TrackNum[0]; 13-15 the three RMS values.
                    string[] row = System.Text.Encoding.ASCII.GetString(pppInfo, 0, pppInfo.Length).Split(',');
                    if (row[1] != "0")
                    {
                        isFromPPP = true;
                        if (row[2] != string.Empty)
                        {
                            // A negative value is parsed without its '-' and then negated: '-30.5'
                            // becomes 30.5, then about 0.5323 rad, then -0.5323. An empty field
                            // stores 0.
                            if (row[2][0] != '-')
                            {
                                _msg.Position.Data.Blh84.B = Trans.ParseDouble(row[2]) * Math.PI / 180;
                            }
                            else
                            {
                                _msg.Position.Data.Blh84.B = Trans.ParseDouble(row[2].Substring(1)) * Math.PI / 180;
                                _msg.Position.Data.Blh84.B *= -1;
                            }
                        }
                        else
                        {
                            _msg.Position.Data.Blh84.B = 0;
                        }
                        if (row[3] != string.Empty)
                        {
                            if (row[3][0] != '-')
                            {
                                _msg.Position.Data.Blh84.L = Trans.ParseDouble(row[3]) * Math.PI / 180;
                            }
                            else
                            {
                                _msg.Position.Data.Blh84.L = Trans.ParseDouble(row[3].Substring(1)) * Math.PI / 180;
                                _msg.Position.Data.Blh84.L *= -1;
                            }
                        }
                        else
                        {
                            _msg.Position.Data.Blh84.L = 0;
                        }
                        _msg.Position.Data.Blh84.H = row[4] == string.Empty ? 0 : Trans.ParseDouble(row[4]);
                        switch (row[1])
                        {
                            case "1":
                                _msg.Position.Data.PositionType = GpsPositionType.PPPFLOAT;
                                _msg.Position.Data.log = 0;
                                break;
                            case "2":
                                _msg.Position.Data.PositionType = GpsPositionType.PPPFIXED;
                                _msg.Position.Data.log = 0;
                                break;
                            default:
                                _msg.Position.Data.PositionType = GpsPositionType.UNKNOWN;
                                break;
                        }
                        // int.Parse throws on an empty or non-numeric field, and no catch
                        // surrounds this step, so such an exception leaves Analyze.
                        _msg.Time.Data = new DateTime(int.Parse(row[5]), int.Parse(row[6]), int.Parse(row[7]), int.Parse(row[8]), int.Parse(row[9]), int.Parse(row[10]));
                        // The parsed time is moved back 16 seconds before it is published.
                        _msg.Time.Data = _msg.Time.Data.AddSeconds(-16);
                        _msg.Time.GetNew = true;
                        _msg.Position.Data.SharedNum = int.Parse(row[11]);
                        _msg.Position.Data.TrackNum[0] = int.Parse(row[12]);
                        _msg.Rms.Data.xrms = Trans.ParseDouble(row[13]);
                        _msg.Rms.Data.yrms = Trans.ParseDouble(row[14]);
                        _msg.Rms.Data.hrms = Trans.ParseDouble(row[15]);
                        _msg.Rms.GetNew = true;
                        _msg.Position.GetNew = true;
                        // Dropping the pending GGA and GST frames, together with isFromPPP, keeps
                        // them from replacing the PPP position, time and RMS in this call.
                        nmeaGGA = null;
                        nmeaGST = null;
                    }
                    else
                    {
                        isFromPPP = false;
                    }
                    pppInfo = null;
                }
            }
            else
            {
                isFromPPP = false;
            }
            // Runs when a GGA frame is pending and no PPP solution was taken in this call. GGA
            // carries only the time of day, so year, month and day come from the current
            // _msg.Time.Data.
            if (nmeaGGA != null && !isFromPPP)
            {
                string[] row = System.Text.Encoding.ASCII.GetString(nmeaGGA, 0, nmeaGGA.Length).Split(',');
                if (row[1] != string.Empty)
                {
                    int hour = (int)this.MyParse(row[1].Substring(0, 2));
                    int minute = (int)this.MyParse(row[1].Substring(2, 2));
                    int second = (int)this.MyParse(row[1].Substring(4));
                    // The millisecond part gets 0.1 added before truncation, so a binary value
                    // like 499.9999 still gives 500. With time text '123519.50' the result is hour
                    // 12, minute 35, second 19 and ims 500.
                    int ims = (int)(((double)this.MyParse(row[1].Substring(4)) - second) * 1000 + 0.1);
                    int year = _msg.Time.Data.Year;
                    int month = _msg.Time.Data.Month;
                    int day = _msg.Time.Data.Day;
                    bool isOk = true;
                    // Out-of-range parts are replaced so the DateTime constructor gets values it
                    // accepts, and isOk is cleared. The replaced time is still stored in
                    // _msg.Time.Data, but GetNew is not raised for it. The limits let hour 24 and
                    // minute or second 60 through, and the carry steps below turn those into valid
                    // values.
                    if (year < 1981)
                    {
                        year = 1981;
                        isOk = false;
                    }
                    if (year > 2100)
                    {
                        year = 2100;
                        isOk = false;
                    }
                    if (month < 1)
                    {
                        month = 1;
                        isOk = false;
                    }
                    if (month > 12)
                    {
                        month = 12;
                        isOk = false;
                    }
                    if (day < 1)
                    {
                        day = 1;
                        isOk = false;
                    }
                    if (day > 31)
                    {
                        day = 20;
                        isOk = false;
                    }
                    if (hour < 0)
                    {
                        hour = 0;
                        isOk = false;
                    }
                    if (hour > 24)
                    {
                        hour = 20;
                        isOk = false;
                    }
                    if (minute < 0)
                    {
                        minute = 0;
                        isOk = false;
                    }
                    if (minute > 60)
                    {
                        minute = 20;
                        isOk = false;
                    }
                    if (second < 0)
                    {
                        second = 0;
                        isOk = false;
                    }
                    if (second > 60)
                    {
                        second = 20;
                        isOk = false;
                    }
                    if (ims < 0)
                    {
                        ims = 0;
                        isOk = false;
                    }
                    if (ims > 1000)
                    {
                        ims = 20;
                        isOk = false;
                    }
                    // Carries ripple upward. Hour 23, minute 59, second 59 and ims 1000 become
                    // 00:00:00.000, and isAdd then moves the date one day forward.
                    bool isAdd = false;
                    if (ims == 1000)
                    {
                        ims = 0;
                        second++;
                    }
                    if (second == 60)
                    {
                        second = 0;
                        minute++;
                    }
                    if (minute == 60)
                    {
                        minute = 0;
                        hour++;
                    }
                    if (hour == 24)
                    {
                        hour = 0;
                        isAdd = true;
                    }
                    _msg.Time.Data = new DateTime(year, month, day, hour, minute, second, ims);
                    if (isAdd)
                        _msg.Time.Data = _msg.Time.Data.AddDays(1);
                    if (isOk)
                        _msg.Time.GetNew = true;
                }
                if (row[2] != string.Empty)
                {
                    // Dms.FromString reads the DMdotdd text into Blh84.B, and 'S' or 's' in field
                    // 3 makes it negative. Longitude follows the same pattern with 'W' or 'w' in
                    // field 5. An empty field stores 0.
                    Dms.FromString(row[2], Dms.StringType.DMdotdd, true, out _msg.Position.Data.Blh84.B);
                    if (row[3] == "S" || row[3] == "s")
                        _msg.Position.Data.Blh84.B *= -1;
                }
                else
                {
                    _msg.Position.Data.Blh84.B = 0;
                }
                if (row[4] != string.Empty)
                {
                    Dms.FromString(row[4], Dms.StringType.DMdotdd, false, out _msg.Position.Data.Blh84.L);
                    if (row[5] == "W" || row[5] == "w")
                        _msg.Position.Data.Blh84.L *= -1;
                }
                else
                {
                    _msg.Position.Data.Blh84.L = 0;
                }
                _msg.Position.Data.Blh84.H = row[9] == string.Empty ? 0 : Trans.ParseDouble(row[9]);
                // '2' and '6' both map to PSRDIFF. Codes not listed, such as '3' or '8', give
                // UNKNOWN.
                var fixQuality = row[6];
                switch (fixQuality)
                {
                    case "0":
                    case "":
                        _msg.Position.Data.PositionType = GpsPositionType.NONE;
                        break;
                    case "1":
                        _msg.Position.Data.PositionType = GpsPositionType.SINGLE;
                        break;
                    case "2":
                    case "6":
                        _msg.Position.Data.PositionType = GpsPositionType.PSRDIFF;
                        break;
                    case "4":
                        _msg.Position.Data.PositionType = GpsPositionType.FIXED;
                        break;
                    case "5":
                        _msg.Position.Data.PositionType = GpsPositionType.FLOAT;
                        break;
                    case "7":
                        _msg.Position.Data.PositionType = GpsPositionType.FIXEDPOS;
                        break;
                    case "9":
                        _msg.Position.Data.PositionType = GpsPositionType.WAAS;
                        break;
                    default:
                        _msg.Position.Data.PositionType = GpsPositionType.UNKNOWN;
                        break;
                }
                // Field 7 is the satellite count. SharedNum is reset to 0 for GGA positions, while
                // the PPP and VGK steps fill it.
                _msg.Position.Data.TrackNum[0] = (int)this.MyParse(row[7]);
                _msg.Position.Data.SharedNum = 0;
                _msg.Position.Data.undulation = this.MyParse(row[11]);
                // log takes field 13, the age of differential data in standard GGA. The geoid
                // separation from field 11 is then added to the field-9 altitude.
                _msg.Position.Data.log = this.MyParse(row[13]);
                _msg.Position.Data.Blh84.H += _msg.Position.Data.undulation;
                // Field 14 is the last field, so it is stored with its '*hh' checksum still
                // attached.
                _msg.Position.Data.ReferenceStationID = row[14];
                _msg.Position.GetNew = true;
                nmeaGGA = null;
            }
            // DOPs are counted from the end because the number of satellite-ID fields before them
            // varies. The code takes the fourth-, third- and second-last fields as PDOP, HDOP and
            // VDOP, so it expects one more field after VDOP. A failure is logged to GPSAnalyze.txt
            // under CurrentPath, and the GetNew flags are raised even then.
            if (nmeaGSA != null)
            {
                string[] row = System.Text.Encoding.ASCII.GetString(nmeaGSA, 0, nmeaGSA.Length).Split(',');
                try
                {
                    _msg.Pdop.Data = this.MyParse(row[row.Length - 4]);
                    _msg.DOP.Data.PDop = this.MyParse(row[row.Length - 4]);
                    _msg.DOP.Data.HDop = this.MyParse(row[row.Length - 3]);
                    _msg.DOP.Data.VDop = this.MyParse(row[row.Length - 2]);
                }
                catch (Exception ex)
                {
                    QUADATIA.QUADATIA_IO.AppendStringToFile(QUADATIA.QUADATIA_IO.CurrentPath + "\\GPSAnalyze.txt", DateTime.Now.ToString() + " gsa -> message:" + ex.Message + "___" + ex.StackTrace + "___\r\n");
                }
                _msg.Pdop.GetNew = true;
                _msg.DOP.GetNew = true;
                nmeaGSA = null;
            }
            // Runs only after a complete set has been flagged. total is the digit at offset 7 of
            // the first stored sentence ('3' - 48 = 3). If fewer sentences than that are stored,
            // the flag is still cleared and the list is kept, so later sentences add to it.
            if (nmeaGsvList.Count > 0 && isNmeaGsvComplete)
            {
                isNmeaGsvComplete = false;
                int total = nmeaGsvList[0][7] - 48;
                string[] strsat = null;
                if (nmeaGsvList.Count >= total)
                {
                    // The texts are taken in arrival order, and the list is cleared so the next
                    // set starts fresh.
                    strsat = new string[nmeaGsvList.Count];
                    for (int i = 0; i < nmeaGsvList.Count; i++)
                    {
                        strsat[i] = System.Text.Encoding.ASCII.GetString(nmeaGsvList[i], 0, nmeaGsvList[i].Length);
                    }
                    nmeaGsvList.Clear();
                }
                if (strsat != null)
                {
                    List<int> dResultPrn_GPS = new List<int>(), dResultPrn_SBAS = new List<int>(), dResultPrn_GLNS = new List<int>(), dResultPrn_COMP = new List<int>();
                    for (int kk = 0; kk < strsat.Length; kk++)
                    {
                        string[] row = strsat[kk].Split(',');
                        // Each satellite takes four fields (PRN, elevation, azimuth, SNR) after
                        // the four header fields. The checksum attached to the last SNR is cut off.
                        int satCount = (row.Length - 4) / 4;
                        // For the sample in the trailing comment, row has 20 fields, so satCount
                        // is (20 - 4) / 4 = 4, and PRNs 02, 15, 16 and 50 are read. GetPrnType
                        // files 50 as SBAS.
                        for (int ii = 0; ii < satCount; ii++)
                        {  //"$GPGSV,4,4,14,02,34,042,41,15,12,053,33,16,03,289,32,50,37,064,42*7E"
                            satellite tmp = new satellite();
                            // A slot with an empty PRN is skipped, and the loop moves on to the
                            // next four fields.
                            if (row[ii * 4 + 4] == string.Empty)
                                continue;
                            tmp.Prn = (int)MyParse(row[ii * 4 + 4]);
                            // '$BDGSV' PRNs below 160 are moved up by 160, so 5 becomes 165 and
                            // GetPrnType files it under BDS (161-197).
                            if (strsat[kk].StartsWith("$BDGSV") && tmp.Prn < 160)
                                tmp.Prn += 160;
                            else if (strsat[kk].StartsWith("$GBDGSV") && tmp.Prn < 160)
                                tmp.Prn += 60;
                            tmp.Elevation = (int)MyParse(row[ii * 4 + 5]);
                            tmp.Azimuth = (int)MyParse(row[ii * 4 + 6]);
                            tmp.SignalToNoiseL1 = (int)MyParse(row[ii * 4 + 7].Split('*')[0]);

                            switch (this.GetPrnType(tmp.Prn))
                            {
                                case GGA_Prn_Type.GPS:
                                    dResultPrn_GPS.Add(tmp.Prn);
                                    break;
                                case GGA_Prn_Type.SBAS:
                                    dResultPrn_SBAS.Add(tmp.Prn);
                                    break;
                                case GGA_Prn_Type.GLONASS:
                                    dResultPrn_GLNS.Add(tmp.Prn);
                                    break;
                                case GGA_Prn_Type.BDS:
                                    dResultPrn_COMP.Add(tmp.Prn);
                                    break;
                            }

                            // A new PRN is added with the parsed object. An existing PRN keeps its
                            // object and only gets elevation, azimuth and SNR updated, so its
                            // other fields are kept.
                            if (!_msg.Ephemeris.Data.ContainsKey(tmp.Prn))
                            {
                                _msg.Ephemeris.Data.Add(tmp.Prn, tmp);
                            }
                            else
                            {
                                _msg.Ephemeris.Data[tmp.Prn].Elevation = tmp.Elevation;
                                _msg.Ephemeris.Data[tmp.Prn].Azimuth = tmp.Azimuth;
                                _msg.Ephemeris.Data[tmp.Prn].SignalToNoiseL1 = tmp.SignalToNoiseL1;
                            }
                        }
                    }

                    //清除本次未收到的卫星信息
                    foreach (KeyValuePair<int, satellite> kv in new Dictionary<int, satellite>(_msg.Ephemeris.Data))
                    {
                        // The loop walks a copy so entries can be removed from the live
                        // dictionary. An entry is removed when its SNR is 0, or when its system
                        // appeared in this batch but its PRN did not. Systems absent from the
                        // batch, and UNKNOW PRNs, keep their entries. For example, GPS PRNs {2,
                        // 15} this time remove a stored GPS 7, while a stored GLONASS 70 stays if
                        // no GLONASS satellite was listed.
                        if (kv.Value.SignalToNoiseL1 == 0)
                        {
                            _msg.Ephemeris.Data.Remove(kv.Key);
                            continue;
                        }
                        List<int> dList = null;
                        switch (this.GetPrnType(kv.Key))
                        {
                            case GGA_Prn_Type.GPS:
                                dList = dResultPrn_GPS;
                                break;
                            case GGA_Prn_Type.SBAS:
                                dList = dResultPrn_SBAS;
                                break;
                            case GGA_Prn_Type.GLONASS:
                                dList = dResultPrn_GLNS;
                                break;
                            case GGA_Prn_Type.BDS:
                                dList = dResultPrn_COMP;
                                break;
                        }
                        if (dList != null && dList.Count > 0 && !dList.Contains(kv.Key))
                        {
                            _msg.Ephemeris.Data.Remove(kv.Key);
                        }
                    }
                    base.Msg.Ephemeris.GetNew = true;
                }
            }
            // ZDA carries the full date: field 2 is day, 3 month and 4 year. Time is built,
            // clamped and carried as for GGA. The frame is dropped without use when a PPP time was
            // taken in this call.
            if (nmeaZDA != null)
            {
                string[] row = System.Text.Encoding.ASCII.GetString(nmeaZDA, 0, nmeaZDA.Length).Split(',');
                if (row[1] != string.Empty && !isFromPPP)
                {
                    string[] times = new string[3];
                    times[0] = row[1].Substring(0, 2);
                    times[1] = row[1].Substring(2, 2);
                    times[2] = row[1].Substring(4);
                    int year = (int)this.MyParse(row[4]);
                    int month = (int)this.MyParse(row[3]);
                    int day = (int)this.MyParse(row[2]);
                    int hour = (int)this.MyParse(times[0]);
                    int minute = (int)this.MyParse(times[1]);
                    int second = (int)this.MyParse(times[2]);
                    int ims = (int)(((double)this.MyParse(times[2]) - second) * 1000 + 0.1);
                    bool isOK = true;
                    if (year < 1981)
                    {
                        year = 1981;
                        isOK = false;
                    }
                    if (year > 2100)
                    {
                        year = 2100;
                        isOK = false;
                    }
                    if (month < 1)
                    {
                        month = 1;
                        isOK = false;
                    }
                    if (month > 12)
                    {
                        month = 12;
                        isOK = false;
                    }
                    if (day < 1)
                    {
                        day = 1;
                        isOK = false;
                    }
                    if (day > 31)
                    {
                        day = 20;
                        isOK = false;
                    }
                    if (hour < 0)
                    {
                        hour = 0;
                        isOK = false;
                    }
                    if (hour > 24)
                    {
                        hour = 20;
                        isOK = false;
                    }
                    if (minute < 0)
                    {
                        minute = 0;
                        isOK = false;
                    }
                    if (minute > 60)
                    {
                        minute = 20;
                        isOK = false;
                    }
                    if (second < 0)
                    {
                        second = 0;
                        isOK = false;
                    }
                    if (second > 60)
                    {
                        second = 20;
                        isOK = false;
                    }
                    if (ims < 0)
                    {
                        ims = 0;
                        isOK = false;
                    }
                    if (ims > 1000)
                    {
                        ims = 20;
                        isOK = false;
                    }
                    bool isAdd = false;
                    if (ims == 1000)
                    {
                        ims = 0;
                        second++;
                    }
                    if (second == 60)
                    {
                        second = 0;
                        minute++;
                    }
                    if (minute == 60)
                    {
                        minute = 0;
                        hour++;
                    }
                    if (hour == 24)
                    {
                        hour = 0;
                        isAdd = true;
                    }
                    _msg.Time.Data = new DateTime(year, month, day, hour, minute, second, ims);
                    if (isAdd)
                        _msg.Time.Data = _msg.Time.Data.AddDays(1);
                    if (isOK)
                        _msg.Time.GetNew = true;
                    _msg.PPS.Data.Time = new DateTime(year, month, day, hour, minute, second, ims);
                    // Flag records Environment.TickCount, in milliseconds since system start, at
                    // the moment this ZDA was parsed. Valid and GetNew are set whether or not isOK
                    // held.
                    _msg.PPS.Data.Flag = Environment.TickCount;
                    _msg.PPS.Data.Valid = true;
                    _msg.PPS.GetNew = true;
                }
                nmeaZDA = null;
            }
            // Time of day comes from field 1, and the date from _msg.Time.Data, which earlier
            // steps of this call may already have set. Any exception is logged, and finally still
            // clears the frame.
            if (nmeaGST != null && !isFromPPP)
            {
                try
                {
                    string[] row = System.Text.Encoding.ASCII.GetString(nmeaGST, 0, nmeaGST.Length).Split(',');

                    if (row[1] != string.Empty)
                    {
                        this.Msg.Rms.Data.utc = this.MyParse(row[1]);

                        int year = 1981;
                        int month = 1;
                        int day = 1;
                        int hour = (int)this.MyParse(row[1].Substring(0, 2));
                        int minute = (int)this.MyParse(row[1].Substring(2, 2));
                        int second = (int)this.MyParse(row[1].Substring(4));
                        int ims = (int)(((double)this.MyParse(row[1].Substring(4)) - second) * 1000 + 0.1);
                        if (_msg.Time.Data != null)
                        {
                            year = _msg.Time.Data.Year;
                            month = _msg.Time.Data.Month;
                            day = _msg.Time.Data.Day;
                        }
                        bool isOk = true;
                        if (year < 1981)
                        {
                            year = 1981;
                            isOk = false;
                        }
                        if (year > 2100)
                        {
                            year = 2100;
                            isOk = false;
                        }
                        if (month < 1)
                        {
                            month = 1;
                            isOk = false;
                        }
                        if (month > 12)
                        {
                            month = 12;
                            isOk = false;
                        }
                        if (day < 1)
                        {
                            day = 1;
                            isOk = false;
                        }
                        if (day > 31)
                        {
                            day = 20;
                            isOk = false;
                        }
                        if (hour < 0)
                        {
                            hour = 0;
                            isOk = false;
                        }
                        if (hour > 24)
                        {
                            hour = 20;
                            isOk = false;
                        }
                        if (minute < 0)
                        {
                            minute = 0;
                            isOk = false;
                        }
                        if (minute > 60)
                        {
                            minute = 20;
                            isOk = false;
                        }
                        if (second < 0)
                        {
                            second = 0;
                            isOk = false;
                        }
                        if (second > 60)
                        {
                            second = 20;
                            isOk = false;
                        }
                        if (ims < 0)
                        {
                            ims = 0;
                            isOk = false;
                        }
                        if (ims > 1000)
                        {
                            ims = 20;
                            isOk = false;
                        }
                        bool isAdd = false;
                        if (ims == 1000)
                        {
                            ims = 0;
                            second++;
                        }
                        if (second == 60)
                        {
                            second = 0;
                            minute++;
                        }
                        if (minute == 60)
                        {
                            minute = 0;
                            hour++;
                        }
                        if (hour == 24)
                        {
                            hour = 0;
                            isAdd = true;
                        }
                        this._msg.Time.Data = new DateTime(year, month, day, hour, minute, second, ims);
                        if (isAdd)
                            this._msg.Time.Data = this._msg.Time.Data.AddDays(1);
                        if (isOk)
                            this._msg.Time.GetNew = true;
                    }
                    // GST fields 6-8 are read even when field 1 is empty.
                    this._msg.Rms.Data.xrms = this.MyParse(row[6]);
                    this._msg.Rms.Data.yrms = this.MyParse(row[7]);
                    this._msg.Rms.Data.hrms = this.MyParse(row[8]);
                    this._msg.Rms.GetNew = true;
                }
                catch (Exception ex)
                {
                    QUADATIA.QUADATIA_IO.AppendStringToFile(QUADATIA.QUADATIA_IO.CurrentPath + "\\GPSAnalyze.txt", DateTime.Now.ToString() + " gst -> message:" + ex.Message + "___" + ex.StackTrace + "___\r\n");
                }
                finally
                {
                    nmeaGST = null;
                }
            }
            // Fields 1 and 3 are the true and magnetic course. Field 7 (km/h) is divided by 3.6 to
            // give m/s, so 36 becomes 10.
            if (nmeaVTG != null)
            {
                try
                {
                    string[] row = System.Text.Encoding.ASCII.GetString(nmeaVTG, 0, nmeaVTG.Length).Split(',');
                    _msg.Velocity.Data.dAziTrueNorth = MyParse(row[1]);
                    _msg.Velocity.Data.dAziMagneticNorth = MyParse(row[3]);
                    _msg.Velocity.Data.dVel = MyParse(row[7]) / 3.6;
                    _msg.Velocity.GetNew = true;
                }
                catch (Exception ex)
                {
                    QUADATIA.QUADATIA_IO.AppendStringToFile(QUADATIA.QUADATIA_IO.CurrentPath + "\\GPSAnalyze.txt", DateTime.Now.ToString() + " vtg -> message:" + ex.Message + "___" + ex.StackTrace + "___\r\n");
                }
                finally
                {
                    nmeaVTG = null;
                }
            }
            // Field 9 is ddmmyy, and 2000 is added to the two-digit year, so '00' to '99' map to
            // 2000-2099. The step is skipped when the time or date field is empty, or when a PPP
            // time was taken.
            if (nmeaRMC != null)
            {
                try
                {
                    string[] row = System.Text.Encoding.ASCII.GetString(nmeaRMC, 0, nmeaRMC.Length).Split(',');
                    if (row[1] != string.Empty && row[9] != string.Empty && !this.isFromPPP)
                    {
                        int iday = (int)MyParse(row[9].Substring(0, 2));
                        int imonth = (int)MyParse(row[9].Substring(2, 2));
                        int iyear = 2000 + (int)MyParse(row[9].Substring(4));
                        int ihour = (int)MyParse(row[1].Substring(0, 2));
                        int iminute = (int)MyParse(row[1].Substring(2, 2));
                        int isecond = (int)MyParse(row[1].Substring(4));
                        int ims = (int)(((double)MyParse(row[1].Substring(4)) - isecond) * 1000 + 0.1);
                        bool isOk = true;
                        if (iyear < 1981)
                        {
                            iyear = 1981;
                            isOk = false;
                        }
                        if (iyear > 2100)
                        {
                            iyear = 2100;
                            isOk = false;
                        }
                        if (imonth < 1)
                        {
                            imonth = 1;
                            isOk = false;
                        }
                        if (imonth > 12)
                        {
                            imonth = 12;
                            isOk = false;
                        }
                        if (iday < 1)
                        {
                            iday = 1;
                            isOk = false;
                        }
                        if (iday > 31)
                        {
                            iday = 20;
                            isOk = false;
                        }
                        if (ihour < 0)
                        {
                            ihour = 0;
                            isOk = false;
                        }
                        if (ihour > 24)
                        {
                            ihour = 20;
                            isOk = false;
                        }
                        if (iminute < 0)
                        {
                            iminute = 0;
                            isOk = false;
                        }
                        if (iminute > 60)
                        {
                            iminute = 20;
                            isOk = false;
                        }
                        if (isecond < 0)
                        {
                            isecond = 0;
                            isOk = false;
                        }
                        if (isecond > 60)
                        {
                            isecond = 20;
                            isOk = false;
                        }
                        if (ims < 0)
                        {
                            ims = 0;
                            isOk = false;
                        }
                        if (ims > 1000)
                        {
                            ims = 20;
                            isOk = false;
                        }
                        bool isAdd = false;
                        if (ims == 1000)
                        {
                            ims = 0;
                            isecond++;
                        }
                        if (isecond == 60)
                        {
                            isecond = 0;
                            iminute++;
                        }
                        if (iminute == 60)
                        {
                            iminute = 0;
                            ihour++;
                        }
                        if (ihour == 24)
                        {
                            ihour = 0;
                            isAdd = true;
                        }
                        _msg.Time.Data = new DateTime(iyear, imonth, iday, ihour, iminute, isecond, ims);
                        if (isAdd)
                            _msg.Time.Data = _msg.Time.Data.AddDays(1);
                        if (isOk)
                            _msg.Time.GetNew = true;
                    }
                }
                catch (Exception ex)
                {
                    QUADATIA.QUADATIA_IO.AppendStringToFile(QUADATIA.QUADATIA_IO.CurrentPath + "\\GPSAnalyze.txt", DateTime.Now.ToString() + " rmc -> message:" + ex.Message + "___" + ex.StackTrace + "___\r\n");
                }
                finally
                {
                    nmeaRMC = null;
                }
            }
            // The date in field 3 is mmddyy, month first, unlike RMC. Fields 4-6 go into Blh84
            // exactly as parsed, with no degree or sign handling. The fix-quality codes map
            // differently from GGA: '2' is FLOAT and '4' is PSRDIFF.
            if (ptnlVGK != null)
            {
                try
                {
                    string[] row = System.Text.Encoding.ASCII.GetString(ptnlVGK, 0, ptnlVGK.Length).Split(',');
                    if (row[2] != string.Empty && row[3] != string.Empty)
                    {
                        int imonth = (int)MyParse(row[3].Substring(0, 2));
                        int iday = (int)MyParse(row[3].Substring(2, 2));
                        int iyear = 2000 + (int)MyParse(row[3].Substring(4));
                        int ihour = (int)MyParse(row[2].Substring(0, 2));
                        int iminute = (int)MyParse(row[2].Substring(2, 2));
                        int isecond = (int)MyParse(row[2].Substring(4));
                        int ims = (int)(((double)MyParse(row[2].Substring(4)) - isecond) * 1000 + 0.1);
                        bool isOk = true;
                        if (iyear < 1981)
                        {
                            iyear = 1981;
                            isOk = false;
                        }
                        if (iyear > 2100)
                        {
                            iyear = 2100;
                            isOk = false;
                        }
                        if (imonth < 1)
                        {
                            imonth = 1;
                            isOk = false;
                        }
                        if (imonth > 12)
                        {
                            imonth = 12;
                            isOk = false;
                        }
                        if (iday < 1)
                        {
                            iday = 1;
                            isOk = false;
                        }
                        if (iday > 31)
                        {
                            iday = 20;
                            isOk = false;
                        }
                        if (ihour < 0)
                        {
                            ihour = 0;
                            isOk = false;
                        }
                        if (ihour > 24)
                        {
                            ihour = 20;
                            isOk = false;
                        }
                        if (iminute < 0)
                        {
                            iminute = 0;
                            isOk = false;
                        }
                        if (iminute > 60)
                        {
                            iminute = 20;
                            isOk = false;
                        }
                        if (isecond < 0)
                        {
                            isecond = 0;
                            isOk = false;
                        }
                        if (isecond > 60)
                        {
                            isecond = 20;
                            isOk = false;
                        }
                        if (ims < 0)
                        {
                            ims = 0;
                            isOk = false;
                        }
                        if (ims > 1000)
                        {
                            ims = 20;
                            isOk = false;
                        }
                        bool isAdd = false;
                        if (ims == 1000)
                        {
                            ims = 0;
                            isecond++;
                        }
                        if (isecond == 60)
                        {
                            isecond = 0;
                            iminute++;
                        }
                        if (iminute == 60)
                        {
                            iminute = 0;
                            ihour++;
                        }
                        if (ihour == 24)
                        {
                            ihour = 0;
                            isAdd = true;
                        }
                        _msg.Time.Data = new DateTime(iyear, imonth, iday, ihour, iminute, isecond, ims);
                        if (isAdd)
                            _msg.Time.Data = _msg.Time.Data.AddDays(1);
                        if (isOk)
                            _msg.Time.GetNew = true;
                    }
                    _msg.Position.Data.Blh84.B = this.MyParse(row[4]);
                    _msg.Position.Data.Blh84.L = this.MyParse(row[5]);
                    _msg.Position.Data.Blh84.H = this.MyParse(row[6]);
                    string fixQuality = row[7];
                    switch (fixQuality)
                    {
                        case "0":
                        case "":
                            _msg.Position.Data.PositionType = GpsPositionType.NONE;
                            break;
                        case "1":
                            _msg.Position.Data.PositionType = GpsPositionType.SINGLE;
                            break;
                        case "2":
                            _msg.Position.Data.PositionType = GpsPositionType.FLOAT;
                            break;
                        case "3":
                        case "7":
                            _msg.Position.Data.PositionType = GpsPositionType.FIXED;
                            break;
                        case "4":
                        case "8":
                        case "9":
                            _msg.Position.Data.PositionType = GpsPositionType.PSRDIFF;
                            break;
                        case "5":
                            _msg.Position.Data.PositionType = GpsPositionType.WAAS;
                            break;
                        default:
                            _msg.Position.Data.PositionType = GpsPositionType.UNKNOWN;
                            break;
                    }
                    // Field 8 fills SharedNum for FIXED or FLOAT and TrackNum[0] otherwise. The
                    // other of the two keeps its previous value.
                    int sharedNum = (int)this.MyParse(row[8]);
                    if (_msg.Position.Data.PositionType == GpsPositionType.FIXED || _msg.Position.Data.PositionType == GpsPositionType.FLOAT)
                    {
                        _msg.Position.Data.SharedNum = sharedNum;
                    }
                    else
                    {
                        _msg.Position.Data.TrackNum[0] = sharedNum;
                    }
                    // Field 9 is stored as PDOP in both Pdop and DOP.PDop.
                    _msg.Pdop.Data = _msg.DOP.Data.PDop = this.MyParse(row[9]);
                    _msg.Position.GetNew = true;
                    _msg.DOP.GetNew = true;
                    _msg.Pdop.GetNew = true;
                }
                catch (Exception ex)
                {
                    QUADATIA.QUADATIA_IO.AppendStringToFile(QUADATIA.QUADATIA_IO.CurrentPath + "\\GPSAnalyze.txt", DateTime.Now.ToString() + " vgk -> message:" + ex.Message + "___" + ex.StackTrace + "___\r\n");
                }
                finally
                {
                    ptnlVGK = null;
                }
            }
            // Bit-level decode from bit 36. Two length-prefixed names come first, each a 5-bit
            // count followed by that many 8-bit characters. With a source count of 3, characters
            // are read at bits 41, 49 and 57, and the target count sits at bit 65. index then
            // points past both names, and every later field lies at a fixed offset from it.
            if (rtcm1021 != null)
            {
                try
                {
                    int nameLength = (int)GetU64BitUnit(rtcm1021, 36, 5);
                    this._msg.Rtcm1021.Data.SorName = new char[nameLength];
                    for (int i = 0; i < nameLength; i++)
                    {
                        this._msg.Rtcm1021.Data.SorName[i] = (char)GetU64BitUnit(rtcm1021, 41 + i * 8, 8);
                    }
                    int index = 41 + nameLength * 8;
                    nameLength = (int)GetU64BitUnit(rtcm1021, index, 5);
                    this._msg.Rtcm1021.Data.TarName = new char[nameLength];
                    for (int i = 0; i < nameLength; i++)
                    {
                        this._msg.Rtcm1021.Data.TarName[i] = (char)GetU64BitUnit(rtcm1021, index + 5 + i * 8, 8);
                    }
                    index = index + 5 + 8 * nameLength;
                    this._msg.Rtcm1021.Data.Num_Identify = (int)GetU64BitUnit(rtcm1021, index, 8);
                    this._msg.Rtcm1021.Data.Idr_TransMsg = (int)GetU64BitUnit(rtcm1021, index + 8, 10);
                    this._msg.Rtcm1021.Data.Num_Plate = (int)GetU64BitUnit(rtcm1021, index + 18, 5);
                    this._msg.Rtcm1021.Data.Idr_Compute = (int)GetU64BitUnit(rtcm1021, index + 23, 4);
                    this._msg.Rtcm1021.Data.Idr_Height = (int)GetU64BitUnit(rtcm1021, index + 27, 2);
                    // Signed fields go through Get64BitUnit and unsigned ones through
                    // GetU64BitUnit. Each raw integer is then multiplied by the scale written
                    // beside it.
                    this._msg.Rtcm1021.Data.Bv = 2 * (int)Get64BitUnit(rtcm1021, index + 29, 19);
                    this._msg.Rtcm1021.Data.Lv = 2 * (int)Get64BitUnit(rtcm1021, index + 48, 20);
                    this._msg.Rtcm1021.Data.DeltaBv = 2 * (int)GetU64BitUnit(rtcm1021, index + 68, 14);
                    this._msg.Rtcm1021.Data.DeltaLv = 2 * (int)GetU64BitUnit(rtcm1021, index + 82, 14);

                    this._msg.Rtcm1021.Data.Dx = 0.001 * Get64BitUnit(rtcm1021, index + 96, 23);
                    this._msg.Rtcm1021.Data.Dy = 0.001 * Get64BitUnit(rtcm1021, index + 119, 23);
                    this._msg.Rtcm1021.Data.Dz = 0.001 * Get64BitUnit(rtcm1021, index + 142, 23);
                    this._msg.Rtcm1021.Data.R1 = 0.00002 * Get64BitUnit(rtcm1021, index + 165, 32);
                    this._msg.Rtcm1021.Data.R2 = 0.00002 * Get64BitUnit(rtcm1021, index + 197, 32);
                    this._msg.Rtcm1021.Data.R3 = 0.00002 * Get64BitUnit(rtcm1021, index + 229, 32);
                    this._msg.Rtcm1021.Data.Ds = 0.00001 * Get64BitUnit(rtcm1021, index + 261, 25);
                    this._msg.Rtcm1021.Data.As = 0.001 * GetU64BitUnit(rtcm1021, index + 286, 24);
                    this._msg.Rtcm1021.Data.Bs = 0.001 * GetU64BitUnit(rtcm1021, index + 310, 25);
                    this._msg.Rtcm1021.Data.At = 0.001 * GetU64BitUnit(rtcm1021, index + 335, 24);
                    this._msg.Rtcm1021.Data.Bt = 0.001 * GetU64BitUnit(rtcm1021, index + 359, 25);
                    //其他
                    this._msg.Rtcm1021.Data.Idr_HorizonH = (int)GetU64BitUnit(rtcm1021, index + 384, 3);
                    this._msg.Rtcm1021.Data.Idr_VerticalH = (int)GetU64BitUnit(rtcm1021, index + 387, 3);

                    // A read past the payload end throws and is logged by the catch. Fields set
                    // before the failure keep their new values, and this call raises no GetNew.
                    this._msg.Rtcm1021.GetNew = true;
                }
                catch (Exception ex)
                {
                    QUADATIA.QUADATIA_IO.AppendStringToFile(QUADATIA.QUADATIA_IO.CurrentPath + "\\GPSAnalyze.txt", DateTime.Now.ToString() + " rtcm1021 -> message:" + ex.Message + "___" + ex.StackTrace + "___\r\n");
                }
                finally
                {
                    rtcm1021 = null;
                }
            }
            if (rtcm1023 != null)
            {
                try
                {
                    // Fixed layout from bit 36. The 16 grid points each take 27 bits, three signed
                    // 9-bit residuals, from index + 108 to index + 540, where the indicator fields
                    // continue.
                    int index = 36;

                    this._msg.Rtcm1023.Data.Num_Identify = (int)GetU64BitUnit(rtcm1023, index, 8);
                    this._msg.Rtcm1023.Data.PShif_Indicator = (GetU64BitUnit(rtcm1023, index + 8, 1) == 1);
                    this._msg.Rtcm1023.Data.VShif_Indicator = (GetU64BitUnit(rtcm1023, index + 9, 1) == 1);
                    this._msg.Rtcm1023.Data.Origin_B = 0.5 * Get64BitUnit(rtcm1023, index + 10, 21);
                    this._msg.Rtcm1023.Data.Origin_L = 0.5 * Get64BitUnit(rtcm1023, index + 31, 22);
                    this._msg.Rtcm1023.Data.DeltaBe = 0.5 * GetU64BitUnit(rtcm1023, index + 53, 12);
                    this._msg.Rtcm1023.Data.DeltaLe = 0.5 * GetU64BitUnit(rtcm1023, index + 65, 12);
                    this._msg.Rtcm1023.Data.MeanDelta_B = 0.5 * Get64BitUnit(rtcm1023, index + 77, 8);
                    this._msg.Rtcm1023.Data.MeanDelta_L = 0.5 * Get64BitUnit(rtcm1023, index + 85, 8);
                    this._msg.Rtcm1023.Data.MeanDelta_H = 0.01 * Get64BitUnit(rtcm1023, index + 93, 15);

                    GridShift tmp;
                    for (int i = 0; i < 16; i++)
                    {
                        tmp = new GridShift();
                        tmp.Residual_B = 0.00003 * Get64BitUnit(rtcm1023, index + 108 + i * 27, 9);
                        tmp.Residual_L = 0.00003 * Get64BitUnit(rtcm1023, index + 108 + i * 27 + 9, 9);
                        tmp.Residual_H = 0.001 * Get64BitUnit(rtcm1023, index + 108 + i * 27 + 18, 9);

                        // Writes indices 0-15, so GridShiftPara must already hold at least 16
                        // slots; otherwise the exception is caught and logged.
                        this._msg.Rtcm1023.Data.GridShiftPara[i] = tmp;
                    }

                    this._msg.Rtcm1023.Data.PIM_Indicator = (int)GetU64BitUnit(rtcm1023, index + 540, 2);
                    this._msg.Rtcm1023.Data.VIM_Indicator = (int)GetU64BitUnit(rtcm1023, index + 542, 2);
                    this._msg.Rtcm1023.Data.PGQ_Indicator = (int)GetU64BitUnit(rtcm1023, index + 544, 3);
                    this._msg.Rtcm1023.Data.VGQ_Indicator = (int)GetU64BitUnit(rtcm1023, index + 547, 3);
                    this._msg.Rtcm1023.Data.MJD = (int)GetU64BitUnit(rtcm1023, index + 550, 16);

                    this._msg.Rtcm1023.GetNew = true;
                }
                catch (Exception ex)
                {
                    QUADATIA.QUADATIA_IO.AppendStringToFile(QUADATIA.QUADATIA_IO.CurrentPath + "\\GPSAnalyze.txt", DateTime.Now.ToString() + " rtcm1023 -> message:" + ex.Message + "___" + ex.StackTrace + "___\r\n");
                }
                finally
                {
                    rtcm1023 = null;
                }
            }
            if (nmeaHDT != null)
            {
                string[] row = System.Text.Encoding.ASCII.GetString(nmeaHDT, 0, nmeaHDT.Length).Split(',');
                // Field 1 goes to AziDegree as degrees, and an empty field gives 0.
                _msg.AziDegree.Data = row[1] == string.Empty ? 0 : Trans.ParseDouble(row[1]);
                _msg.AziDegree.GetNew = true;
                nmeaHDT = null;
            }
        }

        /// <summary>
        /// Reads bitlength bits starting at bit bitstart (MSB-first) as a signed value. The bytes
        /// that cover the range are packed big-endian, a left shift drops the bits before bitstart,
        /// and a right shift right-aligns the field. If the field's top bit is set, every bit above
        /// it is filled with ones. For example, the 5-bit pattern 10011 (19) becomes -13. This
        /// works while (bitstart % 8) + bitlength is at most 64.
        /// </summary>
        private long Get64BitUnit(byte[] buf, int bitstart, int bitlength)
        {
            int start = bitstart / 8;
            int bitStartRemainder = bitstart % 8;
            int end = (bitStartRemainder + bitlength + 8 - 1) / 8;
            UInt64 value = 0;
            for (int i = 0; i < end; i++)
            {
                value = (value << 8) | buf[start + i];
            }

            value <<= 64 - (end) * 8 + bitStartRemainder;
            value >>= (64 - bitlength);

            UInt64 mask = (UInt64)0x1 << (bitlength - 1);
            if ((mask & value) >= 1)
            {
                value |= UInt64.MaxValue << bitlength;
            }

            return (long)value;
        }

        /// <summary>
        /// Same byte gathering and double shift as Get64BitUnit, without sign extension. For
        /// bitstart 36 and length 5: bytes 4 and 5 are read (end = 2), a shift left by 52 drops the
        /// first four bits of byte 4, and a shift right by 59 keeps five bits.
        /// </summary>
        private UInt64 GetU64BitUnit(byte[] buf, int bitstart, int bitlength)
        {
            int start = bitstart / 8;
            int bitStartRemainder = bitstart % 8;
            int end = (bitStartRemainder + bitlength + 8 - 1) / 8;
            UInt64 value = 0;
            for (int i = 0; i < end; i++)
            {
                value = (value << 8) | buf[start + i];
            }

            value = value << (64 - (end) * 8 + bitStartRemainder) >> (64 - bitlength);

            return value;
        }

        /// <summary>
        /// Appends the text and a blank line to MyPPPFile.txt under CurrentPath, creating the file
        /// first when it does not exist.
        /// </summary>
        private void WritePPPTime(string ppp)
        {
            String datdir;
            datdir = QUADATIA.QUADATIA_IO.CurrentPath + "\\MyPPPFile.txt";
            StreamWriter SReader;
            if (File.Exists(datdir))
            {
                SReader = File.AppendText(datdir);
                SReader.WriteLine(ppp);
                SReader.WriteLine();
                SReader.Close();
            }
            else
            {
                SReader = File.CreateText(datdir);
                SReader.WriteLine(ppp);
                SReader.WriteLine();
                SReader.Close();
            }
        }
        #endregion

        public static int StringBuilderIndexOf(StringBuilder b, string s)
        {
            // Searches from position 0, so the result is an absolute index or -1.
            return StringBuilderIndexOf(b, s, 0);
        }

        /// <summary>
        /// Character-by-character search that starts at n. The returned value counts from n, not
        /// from the start of b: searching "abcabc" for "bc" from n = 3 returns 1, for the match at
        /// absolute index 4. It returns -1 when fewer than s.Length characters remain after n or no
        /// match exists. An empty s returns 0.
        /// </summary>
        public static int StringBuilderIndexOf(StringBuilder b, string s, int n)
        {
            int getNum;
            bool ok;
            int i;
            if (b.Length - n < s.Length)
                return -1;

            int max = b.Length - n - s.Length + 1;
            for (getNum = 0; getNum < max; getNum++)
            {
                ok = true;

                for (i = 0; i < s.Length; i++)
                {
                    if (b[getNum + i + n] != s[i])
                    {
                        ok = false;
                        break;
                    }
                }

                if (ok)
                    return getNum;
            }

            return -1;
        }

        /// <summary>
        /// Gaps fall to UNKNOW: 0 or less, 97-160 and anything above 197. Analyze adds 160 to
        /// '$BDGSV' PRNs below 160, which puts them in the 161-197 band.
        /// </summary>
        public GGA_Prn_Type GetPrnType(int prn)
        {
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
    }
}
