// Stands in for the outside HCollector.FunctionClass.INIClass (an INI file of [section] key=value
// lines): the read/write names 035's task and settings code calls (GetValue, SetValue,
// WriteString), on top of the reading and writing in INIClass.ReadWrite.cs.
namespace HCollector.FunctionClass
{
    public partial class INIClass
    {
        /// <summary>The value of key in [section]; empty when missing.</summary>
        public string GetValue(string section, string key)
        {
            return IniReadValue(section, key);
        }

        /// <summary>Writes key=value (the value's text) into [section].</summary>
        public void SetValue(string section, string key, object value)
        {
            IniWriteValue(section, key, value == null ? "" : value.ToString());
        }

        public void WriteString(string section, string key, string value)
        {
            IniWriteValue(section, key, value);
        }
    }
}
