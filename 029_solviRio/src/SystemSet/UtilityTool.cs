using System;
using System.Globalization;

namespace solviRio.SystemSet
{
    /// <summary>
    /// The ensemble-time arithmetic of the parameter form: the instrument takes whole seconds in
    /// hexadecimal, and the averaging intervals offered are whole multiples of the ensemble time.
    /// </summary>
    internal static class UtilityTool
    {
        /// <summary>A whole number as hexadecimal text, e.g. 120 gives "78".</summary>
        public static string DecimalToHex(int value)
        {
            return value.ToString("X");
        }

        /// <summary>
        /// The ensemble time in seconds from the hours and minutes (in seconds, as hexadecimal
        /// text) and the seconds field, e.g. "78" and 5 give 125.
        /// </summary>
        public static decimal GetTEDecimalFromHex(string hex, int seconds)
        {
            return int.Parse(hex, NumberStyles.HexNumber) + seconds;
        }

        /// <summary>
        /// The averaging interval of a multiplier (hexadecimal text) of the ensemble time, in
        /// seconds, as shown in the list, e.g. 125 and "2" give "250".
        /// </summary>
        public static string GetTimeSeriesDataAverageInterval(decimal te, string hexMultiplier)
        {
            return (te * int.Parse(hexMultiplier, NumberStyles.HexNumber)).ToString(CultureInfo.InvariantCulture);
        }
    }
}
