using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace FCollector.DataStruct
{
    /// <summary>
    /// Certification generations a device can report in IFlowSys.Frequency (compared by name in GetCMD).
    /// </summary>
    public enum CCC_TYPE
    {
        CCC_2020
    }

    /// <summary>
    /// One business option: its category, its code and its value.
    /// </summary>
    public class EnumOption
    {
        public string Category;
        public string Name;
        public string Code;
    }

    /// <summary>
    /// The business options of the current user system, looked up by category and name.
    /// </summary>
    public class BusiOptionSet
    {
        public List<EnumOption> Options = new List<EnumOption>();

        /// <summary>
        /// The option of the category with the given name; null when there is none.
        /// </summary>
        public EnumOption GetOption(string category, string name)
        {
            return Options.Find(o => o.Category == category && o.Name == name);
        }
    }

    /// <summary>
    /// Date helpers of the command builder.
    /// </summary>
    public class DateLogic
    {
        public static DateLogic Create()
        {
            return new DateLogic();
        }

        public DateTime GetNowTime()
        {
            return DateTime.Now;
        }

        public DateTime DateParse(string text)
        {
            return DateTime.Parse(text, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// String helpers of the command builder.
    /// </summary>
    public class StringLogic
    {
        public static StringLogic Create()
        {
            return new StringLogic();
        }

        /// <summary>
        /// The text of the object, "" for null.
        /// </summary>
        public string EmptyObject(object value)
        {
            return value == null ? "" : value.ToString();
        }
    }

    public static class StringHelper
    {
        /// <summary>
        /// Text from a string of two-digit hex character codes, e.g. "4142" gives "AB".
        /// </summary>
        public static string ASCII16ToStr(string hex)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i + 1 < hex.Length; i += 2)
            {
                sb.Append((char)Convert.ToByte(hex.Substring(i, 2), 16));
            }
            return sb.ToString();
        }
    }
}
