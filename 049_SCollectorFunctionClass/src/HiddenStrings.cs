// Stand-in for the hidden-string lookup that SingleDisplayConfig.GetText calls
// (QPjNKmr6ujmQF1fHtG.QkFavb8tqCHCwCvfl9.mxXEtDSJL). It decodes nothing: it returns the id's own
// digits, which are no decoded text. The display file's section, keys, separators and number
// format are therefore these digits.
namespace SCollector.FunctionClass
{
    internal static class QPjNKmr6ujmQF1fHtG
    {
        internal static class QkFavb8tqCHCwCvfl9
        {
            internal static object mxXEtDSJL(int id)
            {
                return id.ToString();
            }
        }
    }
}
