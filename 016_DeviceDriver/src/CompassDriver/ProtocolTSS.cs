using System.Collections.Generic;
using System.Globalization;
using System.Text;
using QUADATIA.CommunicationLibrary;
using HCollector.DataSturct;

namespace DeviceDriver.CompassDriver
{
    /// <summary>
    /// TSS1 motion sentence ":XXAAAA SHHHHQSRRRR SPPPP" CR LF: heave in cm, status letter, roll and
    /// pitch in hundredths of a degree. A lower-case status marks the reading as bad. Heading
    /// sentences are read by the base protocol.
    /// </summary>
    public class ProtocolTSS : ProtocolCompass
    {
        private byte[] _TSSData;

        public ProtocolTSS()
            : base()
        {
        }

        public ProtocolTSS(ICommunication comm)
            : base(comm)
        {
        }

        public override void SearchOne(List<byte> buf)
        {
            base.SearchOne(buf);
            int begin = -1;
            for (int pos = 0; pos < buf.Count; pos++)
            {
                // Each ':' restarts the frame, so a partial frame cut short by a newer ':' is
                // dropped.
                if (buf[pos] == ':')
                {
                    begin = pos;
                }
                else if (begin >= 0 && buf[pos] == 0x0A && buf[pos - 1] == 0x0D)
                {
                    // The frame keeps the ':' and leaves out CR LF; everything up to and including
                    // the LF is then removed, together with any bytes before the ':'.
                    _TSSData = new byte[pos - 1 - begin];
                    buf.CopyTo(begin, _TSSData, 0, _TSSData.Length);
                    buf.RemoveRange(0, pos + 1);
                    begin = -1;
                    // pos = -1 restarts the scan at 0 after the removal shifted the indexes; only
                    // the last complete frame stays in _TSSData.
                    pos = -1;
                }
            }
        }

        public override void Analyze()
        {
            base.Analyze();
            if (_TSSData == null)
                return;
            try
            {
                string s = Encoding.ASCII.GetString(_TSSData);
                _TSSData = null;
                if (s.Length < 25)
                    return;
                // Fixed columns: s[8..12] heave, s[13] status, s[14..18] roll, s[20..24] pitch, so
                // 25 characters are needed. A space sign is removed before parsing. Heave "-0123"
                // gives -1.23 m, and roll "-0250" gives -2.50 degrees.
                Msg.Heave = int.Parse(s.Substring(8, 5).Replace(" ", ""), CultureInfo.InvariantCulture) / 100.0;
                char status = s[13];
                Msg.Roll = int.Parse(s.Substring(14, 5).Replace(" ", ""), CultureInfo.InvariantCulture) / 100.0;
                Msg.Pitch = int.Parse(s.Substring(20, 5).Replace(" ", ""), CultureInfo.InvariantCulture) / 100.0;
                Msg.Quality = char.IsLower(status) ? RPHInfo.RPHQuality.Bad
                    : RPHInfo.RPHQuality.Roll | RPHInfo.RPHQuality.Pitch | RPHInfo.RPHQuality.Heave;
                Publish();
            }
            catch
            {
                // A column that fails to parse drops the frame and clears Msg, including any value
                // already set above, and nothing is published.
                _TSSData = null;
                Msg.Reset();
            }
        }
    }
}
