using System.Globalization;

namespace solteRio
{
    /// <summary>
    /// Stand-in for the hidden-string lookup the upgrade form reads (GetValueByName(id)). Nothing is
    /// decoded here and no decoder is written: it returns the id's own digits, which is no decoded
    /// text but keeps the keys distinct.
    /// </summary>
    internal static class ClsInternational
    {
        internal static string GetValueByName(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
