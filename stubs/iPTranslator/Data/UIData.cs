// Stand-in for the outside translation table iPTranslator.Data.UIData that 006's TimeSeriesTable export
// reads header texts from. The table is not shipped: GetString returns the key it is given, no text.
namespace iPTranslator.Data
{
    public static partial class UIData
    {
        public static string GetString(string key)
        {
            return key;
        }
    }
}
