// Stand-in for the outside hidden-string lookup ResourceStrings.StringCatalog.e3WeKkWt0u that 042's
// S63/CJ63 forms read their control names, file filter and message parts from. It decodes nothing: it
// returns the id's own digits, which are no decoded text, so that keys stay distinct.
namespace ResourceStrings
{
    public static partial class StringCatalog
    {
        public static string e3WeKkWt0u(int id)
        {
            return id.ToString();
        }
    }
}
