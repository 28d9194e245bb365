using QUADATIA.CommunicationLibrary;
using HCollector.DataSturct;
using Collector;

namespace DeviceDriver.CompassDriver
{
    /// <summary>
    /// Octans/MWE output: "$PHTRO,pitch,M|P,roll,B|T*hh" for attitude (M bow up and T port up are
    /// positive) and "$HEHDT" for heading, which the base protocol reads.
    /// </summary>
    public class ProtocolOctans : ProtocolCompass
    {
        private byte[] _HTROData;

        public ProtocolOctans()
            : base()
        {
        }

        public ProtocolOctans(ICommunication comm)
            : base(comm)
        {
        }

        protected override void KeepSentence(byte[] frame)
        {
            // Byte 0 is not checked. Length > 6 makes sure bytes 1 to 5 exist before "PHTRO" is
            // compared. A later PHTRO sentence replaces an unread one.
            if (frame.Length > 6 && frame[1] == 'P' && frame[2] == 'H' && frame[3] == 'T' && frame[4] == 'R' && frame[5] == 'O')
                _HTROData = frame;
            else
                base.KeepSentence(frame);
        }

        public override void Analyze()
        {
            base.Analyze();
            if (_HTROData == null)
                return;
            string[] f = SplitSentence(_HTROData);
            // The sentence is cleared before the field count check, so a short sentence is dropped
            // instead of being parsed again on the next call.
            _HTROData = null;
            if (f == null || f.Length < 5)
                return;
            // "P" negates the value: "1.50,P" gives Pitch -1.5, while "M" keeps +1.5. "B" negates
            // roll the same way.
            Msg.Pitch = (f[2] == "P" ? -1 : 1) * f[1].StrToDouble();
            Msg.Roll = (f[4] == "B" ? -1 : 1) * f[3].StrToDouble();
            Msg.Quality = RPHInfo.RPHQuality.Roll | RPHInfo.RPHQuality.Pitch;
            Publish();
        }
    }
}
