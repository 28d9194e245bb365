// Stand-in for the outside HCollector.FunctionClass.ConvertTools members that 043 uses: hex text
// to bytes and back (the sounder's mark command is kept as hex text).
using System;
using System.Text;

namespace HCollector.FunctionClass
{
    public static partial class ConvertTools
    {
        /// <summary>
        /// "42 53 45" (blanks optional) to its bytes; odd digit counts or non-hex text throw
        /// FormatException.
        /// </summary>
        public static byte[] HexStrToBytes(string hex)
        {
            StringBuilder digits = new StringBuilder();
            foreach (char c in hex ?? "")
            {
                if (!char.IsWhiteSpace(c))
                    digits.Append(c);
            }
            if (digits.Length % 2 != 0)
                throw new FormatException("odd number of hex digits");
            byte[] bytes = new byte[digits.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(digits.ToString(i * 2, 2), 16);
            return bytes;
        }

        /// <summary>Bytes as uppercase hex pairs joined by blanks, e.g. "42 53 45".</summary>
        public static string BytesToHexStr(byte[] data)
        {
            string[] pairs = new string[data.Length];
            for (int i = 0; i < data.Length; i++)
                pairs[i] = data[i].ToString("X2");
            return string.Join(" ", pairs);
        }
    }
}
