using System;
using System.IO;
using HCollector.FunctionClass;

namespace FCollector.Functions
{
    /// <summary>
    /// The last-used settings of a program, kept in an INI file ([section] key=value) whose path is
    /// given to the constructor.
    /// </summary>
    public partial class LastConfig
    {
        private readonly INIClass ini;

        public string FilePath { get; private set; }

        public LastConfig(string filePath)
        {
            FilePath = filePath;
            ini = new INIClass(filePath);
        }

        /// <summary>
        /// Reads key from section; "" when the file, the section or the key is missing.
        /// (keys: every caller passes null; it is not read.)
        /// </summary>
        public string LoadLastPara(string[] keys, string section, string key)
        {
            if (!File.Exists(FilePath))
                return "";
            return ini.IniReadValue(section, key) ?? "";
        }

        /// <summary>
        /// Reads a setting of the last project; the same file and lookup as LoadLastPara.
        /// </summary>
        public string LastPrjXml(string[] keys, string section, string key)
        {
            return LoadLastPara(keys, section, key);
        }

        /// <summary>
        /// Writes key=value into section, making the file and its folder when missing; false when
        /// the file cannot be written.
        /// </summary>
        public bool INIWriteValue(string section, string key, string value)
        {
            try
            {
                string dir = Path.GetDirectoryName(FilePath);
                if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
                ini.IniWriteValue(section, key, value);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        public bool WriteStr(string section, string key, string value)
        {
            return INIWriteValue(section, key, value);
        }
    }
}
