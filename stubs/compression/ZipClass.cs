// Stands in for the outside zip helper (namespace compression, not shipped) that 042's CJ63 update form
// unpacks a downloaded chart update with; the unpacking is SharpZipLib's.
using ICSharpCode.SharpZipLib.Zip;

namespace compression
{
    public static partial class ZipClass
    {
        /// <summary>Unpacks every entry of the zip file into the folder, keeping the entries' folders.</summary>
        public static void UnZipFile(string zipFile, string targetFolder)
        {
            new FastZip().ExtractZip(zipFile, targetFolder, null);
        }
    }
}
