// Stand-in for the outside hidden-string lookup StringResources.StringTable (GetString, ol99ukmDA)
// that 036's iFlow driver reads its separators, reply keywords and encoding names from.
// It decodes nothing: it returns the id's own digits, which are no decoded text, so that keys stay
// distinct. A job that needs the real text (matching a device reply) ends where such a value is used.
namespace StringResources
{
    public static partial class StringTable
    {
        public static string GetString(int id)
        {
            return id.ToString();
        }

        public static string ol99ukmDA(int id)
        {
            return id.ToString();
        }
    }
}
