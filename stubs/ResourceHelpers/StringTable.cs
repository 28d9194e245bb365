// Stand-in for the obfuscator's hidden-string table that iFlow_H's main window reads
// (ResourceHelpers.StringTable.GetString). Nothing is decoded here and no decoder is written: each
// lookup returns the id's own digits, which is no decoded text but keeps the ids distinct.
using System.Globalization;

namespace ResourceHelpers
{
    public static partial class StringTable
    {
        public static string GetString(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
