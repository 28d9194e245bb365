// Stand-in for the outside QUADATIA.Utils read helper LookUp that the sounder configuration
// (031) calls on an INI file passed as object: the text of a key in a section.
using System;
using HCollector.FunctionClass;

namespace QUADATIA.Utils
{
    public static partial class ProfileLookUp
    {
        /// <summary>
        /// The text of key in [section] of ini (an INIClass); empty when missing.
        /// </summary>
        public static string LookUp(this object ini, object section, object key)
        {
            return ((INIClass)ini).IniReadValue(Convert.ToString(section), Convert.ToString(key));
        }
    }
}
