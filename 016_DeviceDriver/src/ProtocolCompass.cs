using System;
using System.Collections.Generic;
using System.Text;
using Collector;
using QUADATIA.CommunicationLibrary;
using HCollector.DataSturct;

namespace DeviceDriver
{
    /// <summary>
    /// Standard compass protocol: cuts "$...CR LF" sentences out of the stream, keeps the latest
    /// heading sentence of each kind ($--HDT true heading, $--HDG magnetic heading) and publishes
    /// the heading in Analyze. A sentence whose "*hh" checksum does not match is dropped.
    /// </summary>
    public class ProtocolCompass : Protocol<CompassInfo>
    {
        protected byte[] _HDTData;
        protected byte[] _HDGData;

        public ProtocolCompass()
            : base()
        {
        }

        public ProtocolCompass(ICommunication comm)
            : base(comm)
        {
        }

        //协议解析类
        public override void SearchOne(List<byte> buf)
        {
            int begin = -1;
            for (int pos = 0; pos < buf.Count; pos++)
            {
                if (buf[pos] == '$')
                {
                    begin = pos;
                }
                else if (begin >= 0 && buf[pos] == 0x0A && buf[pos - 1] == 0x0D)
                {
                    // The kept sentence runs from '$' up to the checksum, without CR LF; the bytes
                    // before '$' are dropped with it.
                    byte[] frame = new byte[pos - 1 - begin];
                    buf.CopyTo(begin, frame, 0, frame.Length);
                    buf.RemoveRange(0, pos + 1);
                    KeepSentence(frame);
                    begin = -1;
                    pos = -1;
                }
            }
        }

        /// <summary>Keeps a sentence this protocol reads; bytes 3 to 5 name its kind.</summary>
        protected virtual void KeepSentence(byte[] frame)
        {
            if (frame.Length < 6)
                return;
            if (frame[3] == 'H' && frame[4] == 'D' && frame[5] == 'T')
                _HDTData = frame;
            else if (frame[3] == 'H' && frame[4] == 'D' && frame[5] == 'G')
                _HDGData = frame;
        }

        public override void Analyze()
        {
            try
            {
                if (_HDTData != null)
                {
                    // $HEHDT,123.4,T*hh
                    string[] f = SplitSentence(_HDTData);
                    _HDTData = null;
                    if (f != null && f.Length >= 2 && f[1] != "")
                    {
                        Msg.Heading = f[1].StrToDouble();
                        Msg.HeadingValid = true;
                        Publish();
                    }
                }
                if (_HDGData != null)
                {
                    // $HCHDG,heading,deviation,E|W,variation,E|W*hh: east adds, west subtracts.
                    string[] f = SplitSentence(_HDGData);
                    _HDGData = null;
                    if (f != null && f.Length >= 6 && f[1] != "")
                    {
                        double heading = f[1].StrToDouble();
                        heading += (f[3] == "W" ? -1 : 1) * f[2].StrToDouble();
                        heading += (f[5] == "W" ? -1 : 1) * f[4].StrToDouble();
                        heading %= 360;
                        if (heading < 0)
                            heading += 360;
                        Msg.Heading = heading;
                        Msg.HeadingValid = true;
                        Publish();
                    }
                }
            }
            catch
            {
                _HDTData = null;
                _HDGData = null;
                Msg.Reset();
            }
        }

        /// <summary>Stamps the reading with the local tick count and time and raises it.</summary>
        protected void Publish()
        {
            Msg.Flag = Environment.TickCount;
            Msg.Time = DateTime.Now;
            Msg.OnGetNewData();
        }

        /// <summary>
        /// Splits a sentence into its comma fields without the "*hh" tail. Null when the XOR of the
        /// bytes between '$' and '*' differs from hh; a sentence without '*' is taken as it is.
        /// </summary>
        public static string[] SplitSentence(byte[] frame)
        {
            string s = Encoding.ASCII.GetString(frame);
            int star = s.IndexOf('*');
            if (star >= 0)
            {
                byte cs = 0;
                for (int i = 1; i < star; i++)
                    cs ^= frame[i];
                byte sum;
                if (s.Length < star + 3 || !byte.TryParse(s.Substring(star + 1, 2), System.Globalization.NumberStyles.AllowHexSpecifier, null, out sum) || sum != cs)
                    return null;
                s = s.Substring(0, star);
            }
            return s.Split(',');
        }
    }
}
