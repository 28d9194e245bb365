// Stand-in for the obfuscator's hidden-string table that 012's protocol reads
// (LocalizedStrings.Strings.GetString / ol99ukmDA). Nothing is decoded here and no decoder is
// written: each lookup returns the id's own digits, which is no decoded text
// but keeps the ids distinct.
using System.Globalization;

public static partial class LocalizedStrings
{
    public static readonly StringTable Strings = new StringTable();

    public sealed partial class StringTable
    {
        public string GetString(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }

        public string ol99ukmDA(int id)
        {
            return GetString(id);
        }
    }
}
