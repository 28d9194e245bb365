// Stand-in for the outside HCollector.FunctionClass.INIClass (a Windows profile/INI file of
// [section] key=value lines) and the read helpers the sounder configuration (031) calls on it:
// only the members 031 uses, reading and writing the file in managed code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace HCollector.FunctionClass
{
    public partial class INIClass
    {
        /// <summary>
        /// Full path of the INI file.
        /// </summary>
        public string path;

        public INIClass(string INIPath)
        {
            path = INIPath;
        }

        /// <summary>
        /// Writes key=value into [section], adding the section or key when missing.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.UTF8)) : new List<string>();
            int start = FindSection(lines, Section);
            if (start < 0)
            {
                lines.Add("[" + Section + "]");
                lines.Add(Key + "=" + Value);
            }
            else
            {
                int end = start + 1;
                while (end < lines.Count && !IsSectionLine(lines[end]))
                {
                    string k;
                    if (SplitLine(lines[end], out k, out _) && string.Equals(k, Key, StringComparison.OrdinalIgnoreCase))
                    {
                        lines[end] = Key + "=" + Value;
                        File.WriteAllLines(path, lines.ToArray(), new UTF8Encoding(false));
                        return;
                    }
                    end++;
                }
                lines.Insert(end, Key + "=" + Value);
            }
            File.WriteAllLines(path, lines.ToArray(), new UTF8Encoding(false));
        }

        /// <summary>
        /// Same as IniWriteValue.
        /// </summary>
        public void WriteValue(string Section, string Key, string Value)
        {
            IniWriteValue(Section, Key, Value);
        }

        /// <summary>
        /// The value of key in [section]; empty when the file, section or key is missing.
        /// </summary>
        public string IniReadValue(string Section, string Key)
        {
            if (!File.Exists(path))
                return string.Empty;
            List<string> lines = new List<string>(File.ReadAllLines(path, Encoding.UTF8));
            int start = FindSection(lines, Section);
            if (start < 0)
                return string.Empty;
            for (int i = start + 1; i < lines.Count && !IsSectionLine(lines[i]); i++)
            {
                string k, v;
                if (SplitLine(lines[i], out k, out v) && string.Equals(k, Key, StringComparison.OrdinalIgnoreCase))
                    return v;
            }
            return string.Empty;
        }

        static bool IsSectionLine(string line)
        {
            string t = line.Trim();
            return t.StartsWith("[") && t.EndsWith("]");
        }

        static int FindSection(List<string> lines, string section)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                if (IsSectionLine(lines[i]) && string.Equals(lines[i].Trim().Trim('[', ']').Trim(), section, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        static bool SplitLine(string line, out string key, out string value)
        {
            int eq = line.IndexOf('=');
            if (eq <= 0 || line.TrimStart().StartsWith(";"))
            {
                key = value = null;
                return false;
            }
            key = line.Substring(0, eq).Trim();
            value = line.Substring(eq + 1).Trim();
            return true;
        }
    }

    /// <summary>
    /// Read helpers on an INI file passed as object: ToReadString gives the text of a key,
    /// ToRNumber and ToRBoolen turn that text into a number or a flag.
    /// </summary>
    public static partial class INIReadExtensions
    {
        /// <summary>
        /// The text of key in [section] of ini (an INIClass); empty when missing.
        /// </summary>
        public static string ToReadString(this object ini, object section, object key)
        {
            return ((INIClass)ini).IniReadValue(Convert.ToString(section), Convert.ToString(key));
        }

        /// <summary>
        /// The number the text holds (either decimal separator); 0 when it holds none.
        /// </summary>
        public static double ToRNumber(this string text)
        {
            double d;
            if (double.TryParse((text ?? "").Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                return d;
            return 0;
        }

        /// <summary>
        /// True for "true" (any case) or a non-zero number; false otherwise.
        /// </summary>
        public static bool ToRBoolen(this string text)
        {
            bool b;
            if (bool.TryParse((text ?? "").Trim(), out b))
                return b;
            return ToRNumber(text) != 0;
        }
    }
}
