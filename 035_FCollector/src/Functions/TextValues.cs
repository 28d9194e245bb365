using System.Globalization;

namespace FCollector.Functions
{
    /// <summary>
    /// Numbers from the texts of parameter files (invariant culture). An empty or unreadable text
    /// gives the default (0 unless given), so a missing attribute still yields an entry.
    /// </summary>
    public static class TextValues
    {
        public static int ToInt(this string text, int defaultValue = 0)
        {
            return (int)text.ToDouble(defaultValue);
        }

        public static float ToFloat(this string text)
        {
            return (float)text.ToDouble();
        }

        public static double ToDouble(this string text, double defaultValue = 0)
        {
            double value;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }
    }

    public partial class iFlowTask
    {
        private static float GetValue(string text)
        {
            return text.ToFloat();
        }
    }
}
