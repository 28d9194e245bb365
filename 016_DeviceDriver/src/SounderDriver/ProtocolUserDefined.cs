using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using HCollector.DataSturct;

namespace DeviceDriver.SounderDriver
{
    /// <summary>
    /// A sounder frame layout the user describes (saved by QuadatiaSounderFactory.WriteUserParams).
    /// Indexes count from the first byte of the frame head; a depth field is ASCII text.
    /// </summary>
    public struct UserDefinedParams
    {
        public string Name;
        public byte[] _dataHead;
        public byte[] _dataEnd;
        /// <summary>HighFrequency, LowFrequency or DualFrequency: which depths the frame holds.</summary>
        public SounderInfo.SounderDataType _dataType;
        /// <summary>Unit of the depth text: 0 m, 1 dm, 2 cm.</summary>
        public byte _dataUnit;
        public byte _indexHighError;
        public byte _indexHighBegin;
        public byte _indexHighLenth;
        /// <summary>Byte at _indexHighError that marks a bad high-frequency depth; 255 for none.</summary>
        public byte _highError;
        public byte _indexLowError;
        public byte _indexLowBegin;
        public byte _indexLowLenth;
        public byte _lowError;
    }

    /// <summary>
    /// Cuts frames from _dataHead to _dataEnd and reads the depths at the configured places.
    /// </summary>
    public class ProtocolUserDefined : ProtocolSounder
    {
        private byte[] _userData;

        public UserDefinedParams SounderParams;

        public ProtocolUserDefined()
            : base()
        {
        }

        public override void SearchOne(List<byte> buf)
        {
            byte[] head = SounderParams._dataHead;
            byte[] end = SounderParams._dataEnd;
            // Without a head and an end pattern nothing is cut, and the buffer is left as it is.
            if (head == null || end == null || head.Length == 0 || end.Length == 0)
                return;
            int begin = IndexOf(buf, head, 0);
            if (begin < 0)
                return;
            // The end is searched only after the whole head, so head bytes can never be taken for
            // the end.
            int stop = IndexOf(buf, end, begin + head.Length);
            if (stop < 0)
                return;
            // Head at 3 (2 bytes) and end at 10 (2 bytes): the frame is the 9 bytes 3 to 11, and
            // the 12 bytes 0 to 11 are removed, including any noise before the head.
            _userData = new byte[stop + end.Length - begin];
            buf.CopyTo(begin, _userData, 0, _userData.Length);
            buf.RemoveRange(0, stop + end.Length);
        }

        public override void Analyze()
        {
            if (_userData == null)
                return;
            byte[] frame = _userData;
            _userData = null;
            Msg.Reset();
            try
            {
                UserDefinedParams p = SounderParams;
                // Any unit value other than 1 or 2 is read as metres. Text "125" with unit 2 gives
                // 1.25.
                double scale = p._dataUnit == 1 ? 0.1 : p._dataUnit == 2 ? 0.01 : 1;
                List<double> depths = new List<double>();
                List<byte> quality = new List<byte>();
                // DualFrequency passes both checks, high first, so Depth[0] and Quality[0] always
                // belong to the high frequency.
                if (p._dataType != SounderInfo.SounderDataType.LowFrequency)
                {
                    depths.Add(ReadNumber(frame, p._indexHighBegin, p._indexHighLenth) * scale);
                    quality.Add((byte)(IsError(frame, p._indexHighError, p._highError) ? 0 : 1));
                }
                if (p._dataType != SounderInfo.SounderDataType.HighFrequency)
                {
                    depths.Add(ReadNumber(frame, p._indexLowBegin, p._indexLowLenth) * scale);
                    quality.Add((byte)(IsError(frame, p._indexLowError, p._lowError) ? 0 : 1));
                }
                Msg.Depth = depths.ToArray();
                Msg.Quality = quality.ToArray();
                Msg.Type = p._dataType;
                Msg.Flag = Environment.TickCount;
                Msg.Time = DateTime.Now;
                Msg.OnGetNewData();
            }
            catch
            {
                Msg.Reset();
            }
        }

        private static bool IsError(byte[] frame, int index, byte mark)
        {
            // 255 switches the check off. An error index past the end of the frame also counts as
            // no error.
            return mark != byte.MaxValue && index < frame.Length && frame[index] == mark;
        }

        private static double ReadNumber(byte[] frame, int begin, int length)
        {
            return double.Parse(Encoding.ASCII.GetString(frame, begin, length).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private static int IndexOf(List<byte> buf, byte[] pattern, int from)
        {
            // A start past the end, or a pattern longer than what remains, skips the loop and
            // returns -1.
            for (int i = from; i <= buf.Count - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && buf[i + j] == pattern[j])
                    j++;
                if (j == pattern.Length)
                    return i;
            }
            return -1;
        }
    }
}
