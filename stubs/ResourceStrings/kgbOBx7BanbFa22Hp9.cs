// Stand-in for the outside hidden-string lookup ResourceStrings.kgbOBx7BanbFa22Hp9.ol99ukmDA that the
// error reporter (040 Logger.SendInfo) reads its server address, codes and message parts from.
// It decodes nothing: it returns the id's own digits, which are no decoded text, so that keys stay
// distinct. A job that needs the real text (the report post) ends where such a value is used.
namespace ResourceStrings
{
    public partial class kgbOBx7BanbFa22Hp9
    {
        public static string ol99ukmDA(int id)
        {
            return id.ToString();
        }
    }
}
