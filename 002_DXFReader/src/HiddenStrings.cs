// Stand-ins for the hidden-string lookups that DXFWritter calls (StringCipher.Decoder.Decode and
// StringDecoder.Get). They decode nothing: each returns the id's own digits, which are no decoded
// text. The tags, layer defaults and number formats the 2004 writer puts out through them are
// therefore these digits, not DXF text.
namespace DXFReader
{
    internal static class StringCipher
    {
        internal static class Decoder
        {
            internal static string Decode(int id)
            {
                return id.ToString();
            }
        }
    }

    internal static class StringDecoder
    {
        internal static string Get(int id)
        {
            return id.ToString();
        }
    }
}
