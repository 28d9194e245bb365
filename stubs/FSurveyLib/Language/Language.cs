// Stand-in for the outside Language library's id lookup Language.DllSigTransGetLang(id), which 025
// reads localized text (here: raw-data file suffixes) from. It decodes nothing: it returns the id's
// own digits, which are no decoded text, so that values stay distinct.
// It lives under FSurveyLib.Language, where 025's calls find it: a top-level namespace "Language"
// would hide the Collector.Language enum that other code reaches through a using.
namespace FSurveyLib.Language
{
    public static partial class Language
    {
        public static string DllSigTransGetLang(int id)
        {
            return id.ToString();
        }
    }
}
