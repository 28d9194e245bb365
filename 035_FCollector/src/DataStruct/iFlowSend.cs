/*
 * iFlowSendCMD is a set of static wrappers that take object arguments, cast them to string,
 * List<string> or INIClass, and pass them on to the .NET string, file and conversion methods or to
 * INIClass reads and writes. An argument of the wrong type throws InvalidCastException at the
 * cast. iFlowCommand is a cloneable pair of strings, BH and BM, whose constructor runs
 * InitializeRuntime and then wNYsubhKOHqul2PQ6rk on the new instance.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using HCollector.FunctionClass;

namespace FCollector.DataStruct
{
	public partial class iFlowSendCMD
	{
		internal static bool ReturnTrue()
        {
			return true;
        }

		internal static bool ReturnFalse()
        {
			return false;
        }

		internal static object DecryptString(int a)
        {
			return btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(a);
        }

		/// <summary>
		/// Unlike AreEqual, this calls Equals on the first argument, so a null there throws
		/// NullReferenceException.
		/// </summary>
		internal static bool StringEquals(object a, object b)
        {
			return ((string)a).Equals((string)b);
        }

		internal static object ConcatTwo(object a, object b)
        {
			return string.Concat((string)a, (string)b);
        }

		/// <summary>
		/// The == operator compares by value and accepts nulls: two nulls are equal, and null
		/// against any string is not.
		/// </summary>
		internal static bool AreEqual(object a, object b)
        {
			return (string)a == (string)b;
        }

		internal static object ToCharArray(object text)
        {
			return ((string)text).ToCharArray();
        }

		internal static object ListToArray(object list)
        {
			return ((List<string>)list).ToArray();
        }

		internal static bool IsNullOrEmpty(object text)
        {
			return string.IsNullOrEmpty((string)text);
        }

		/// <summary>
		/// Parses with the current culture, so the decimal separator depends on the machine's
		/// settings; bad text throws FormatException.
		/// </summary>
		internal static double ParseDouble(object text)
        {
			return double.Parse((string)text);
        }

		internal static bool AreNotEqual(object a, object b)
        {
			return (string)a != (string)b;
        }

		internal static object SubstringFrom(object text, int startIndex)
        {
			// startIndex must be between 0 and the string length. When startIndex equals the length, the result is
			// an empty string.
			return ((string)text).Substring(startIndex);
        }

		internal static bool FileExists(object path)
        {
			return File.Exists((string)path);
        }

		internal static object ReadIniString(object ini, object section, object key)
        {
			return ((INIClass)ini).ReadString((string)section, (string)key);
        }

		/// <summary>
		/// Creates the file or overwrites it entirely.
		/// </summary>
		internal static void WriteAllText(object path, object contents)
        {
			File.WriteAllText((string)path, (string)contents);
        }

		internal static void WriteIniValue(object ini, object section, object key, object value)
        {
			((INIClass)ini).WriteValue((string)section, (string)key, (string)value);
        }

		/// <summary>
		/// Convert.ToInt32 returns 0 for a null string instead of throwing; text such as "12a"
		/// throws FormatException.
		/// </summary>
		internal static int ToInt32(object text)
        {
			return Convert.ToInt32((string)text);
        }

		/// <summary>
		/// For example, "7" with width 3 and '0' gives "007"; strings already that long or longer
		/// come back unchanged.
		/// </summary>
		internal static object PadLeft(object text, int totalWidth, char paddingChar)
        {
			return ((string)text).PadLeft(totalWidth, paddingChar);
        }

		/// <summary>
		/// Null elements of the array are joined as empty strings.
		/// </summary>
		internal static object ConcatArray(object values)
        {
			return string.Concat((string[])values);
        }

		internal static object ConcatThree(object a, object b, object c)
        {
			return string.Concat((string)a, (string)b, (string)c);
        }

		/// <summary>
		/// Returns local time, not UTC.
		/// </summary>
		internal static DateTime GetNow()
        {
			return DateTime.Now;
        }

		internal static void InitializeRuntime()
        {
			cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.Jv0Am3IzXJ200();
        }
	}
	public partial class iFlowCommand : ICloneable
	{
		public string BH;

		public string BM;

		/// <summary>
		/// The copy is built through the constructor, so its setup runs again before BH and BM are
		/// assigned. The strings are shared, which is harmless because strings are immutable.
		/// </summary>
		public object Clone()
        {
			return new iFlowCommand
			{
				BH = BH,
				BM = BM
			};
        }

		public iFlowCommand()
		{
			InitializeRuntime();
			wNYsubhKOHqul2PQ6rk(this);
		}

		internal static bool ReturnTrue()
        {
			return true;
        }

		internal static bool ReturnFalse()
        {
			return false;
        }

		internal static void InitializeRuntime()
        {
			cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.Jv0Am3IzXJ200();
        }
	}
}
