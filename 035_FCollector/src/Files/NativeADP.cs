using System.IO;
using System.Text;
using FCollector.Functions;

namespace FCollector.Files
{
    /// <summary>
    /// Recognises the output type (PD type) of a recorded device file from its frames, by the same
    /// frame heads, lengths and checksums FSurveyFile.ReadPDFile reads them with.
    /// </summary>
    public static class NativeADP
    {
        /// <summary>
        /// The PD type of the file: 22, 3, 4, 5 or 10 for the first binary frame whose checksum
        /// holds, 6 for text holding "$PDRDI"; other text files (types 8, 9, 21, 23 have no mark of
        /// their own) keep the current IFlowSys.PDType when it is a text type. 0 when the type is
        /// not recognised.
        /// </summary>
        public static int DecodeADCPType(string fileName)
        {
            byte[] data = File.ReadAllBytes(fileName);
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] == 126 && i + 1 < data.Length && data[i + 1] == 126 && IsFrame(data, i, 54))
                    return 22;
                if (data[i] == 126 && IsFrame(data, i, 57))
                    return 3;
                if (data[i] == 125 && IsFrame(data, i, 47))
                    return 4;
                if (data[i] == 125 && IsFrame(data, i, 88))
                    return 5;
                if (data[i] == 120 && IsFrame(data, i, 65))
                    return 10;
            }
            string asciiText = Encoding.ASCII.GetString(data);
            if (asciiText.Contains("$PDRDI"))
                return 6;
            int current = FCollector.DataStruct.IFlowSys.PDType;
            if (asciiText.IndexOf('>') >= 0 && (current == 6 || current == 8 || current == 9 || current == 21 || current == 23))
                return current;
            return 0;
        }

        /// <summary>
        /// A frame of length bytes starts at start and its last two bytes hold the checksum of the
        /// rest.
        /// </summary>
        private static bool IsFrame(byte[] data, int start, int length)
        {
            if (start + length > data.Length)
                return false;
            ushort crc = (ushort)(data[start + length - 2] | (data[start + length - 1] << 8));
            return FMath.rdiExamine(data, start, start + length - 2) == crc;
        }
    }
}
