using System.Collections.Generic;
using System.IO;

namespace FCollector.Functions
{
    public partial class LastConfig
    {
        /// <summary>
        /// The names of the [sections] of an INI file, in file order; empty when it does not exist.
        /// </summary>
        public List<string> INIGetAllSectionNames(string filePath)
        {
            List<string> names = new List<string>();
            if (!File.Exists(filePath))
                return names;
            foreach (string raw in File.ReadAllLines(filePath))
            {
                string line = raw.Trim();
                if (line.Length > 2 && line[0] == '[' && line[line.Length - 1] == ']')
                    names.Add(line.Substring(1, line.Length - 2).Trim());
            }
            return names;
        }
    }
}
