// Stand-in for the outside HCollector.FunctionClass helpers Parse (text to number) and MyFile
// (file deletion) that 035's command set calls; written from those calls.
using System.Globalization;
using System.IO;

namespace HCollector.FunctionClass
{
    public static partial class Parse
    {
        /// <summary>
        /// The integer the text holds, 0 when it holds none.
        /// </summary>
        public static int Str2Integer(string text)
        {
            int value;
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }
    }

    public static partial class MyFile
    {
        /// <summary>
        /// Deletes the file when it exists; the second argument is not used here.
        /// </summary>
        public static bool DelFileCtrl(string filePath, string ctrl)
        {
            if (!File.Exists(filePath))
            {
                return false;
            }
            File.Delete(filePath);
            return true;
        }
    }
}
