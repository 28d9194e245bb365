/*
 * Builds legend label text from a name, either as a parenthesised prefix or as a closing part.
 */
namespace FCollector.Controls
{
    public static class ChartTransTool
    {
        /// <summary>
        /// In:薄/厚,限幅;Out:合并;
        /// </summary>
        /// <param name="name"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static string transNameC(string name, int mode)
        {
            string s1stPart = "";
            // A nonzero mode uppercases the name, puts "/" before its last character and appends
            // ")", so "ab" gives "A/B)"; an empty name makes Insert throw.
            if (mode != 0)
                return (name.ToUpper().Insert(name.Length - 1, "/") + ")");
            if (name == "限幅")
                s1stPart = ("限幅(");
            else if (name == "薄")
                s1stPart = ("厚(");
            else if (name == "厚")
                s1stPart = ("薄(");
            // A name other than the three listed returns "".
            return s1stPart;
        }
    }
}
