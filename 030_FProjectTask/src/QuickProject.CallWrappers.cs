/*
 * Thin static adapters that each take untyped object arguments, cast them to the concrete type
 * they need and forward to exactly one framework, NPOI-era utility or project member, returning
 * the result as object or a primitive. Callers can therefore move controls, strings, regex
 * results, dialogs and command objects around as plain objects and still reach their members. A
 * wrong runtime type makes the cast throw InvalidCastException before the forwarded member runs.
 * The methods keep no state of their own. Ones that touch shared state, such as the current
 * project path or the recent-file list, change it directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using FCollector;
using FCollector.DataStruct;
using FCollector.Functions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.StartPanel;

namespace FProjectTask
{
    public partial class QuickProject : Form
    {

        /// <summary>
        /// Delegate.Combine returns the other argument when one is null, and null when both are, so
        /// an empty handler list can be grown from null.
        /// </summary>
        internal static object CombineDelegates(object first, object second)
        {
            return Delegate.Combine((Delegate)first, (Delegate)second);
        }

        /// <summary>
        /// Delegate.Remove drops the last matching occurrence from the invocation list and returns
        /// null once nothing is left.
        /// </summary>
        internal static object RemoveDelegate(object source, object value)
        {
            return Delegate.Remove((Delegate)source, (Delegate)value);
        }

        internal static object GetStartupPath()
        {
            return Application.StartupPath;
        }

        /// <summary>
        /// string.Concat treats a null argument as empty, so ("a", null) gives "a".
        /// </summary>
        internal static object ConcatTwoStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        internal static object GetShallowHighPrecisionTips()
        {
            return Properties.Resources.ShallowHighPrecisionTips;
        }

        internal static void SetPictureImage(object pictureBox, object image)
        {
            ((PictureBox)pictureBox).Image = (Image)image;
        }

        internal static object GetHandCursor()
        {
            return Cursors.Hand;
        }

        internal static void SetControlCursor(object control, object cursor)
        {
            ((Control)control).Cursor = (Cursor)cursor;
        }

        /// <summary>
        /// Each call adds another subscription, so registering the same handler twice makes it run
        /// twice per click.
        /// </summary>
        internal static void AddControlClickHandler(object control, object handler)
        {
            ((Control)control).Click += (EventHandler)handler;
        }

        /// <summary>
        /// MouseHover fires once after the pointer rests on the control, and not again until the
        /// pointer leaves and comes back.
        /// </summary>
        internal static void AddMouseHoverHandler(object control, object handler)
        {
            ((Control)control).MouseHover += (EventHandler)handler;
        }

        internal static void SetToolTipBalloon(object toolTip, bool isBalloon)
        {
            ((ToolTip)toolTip).IsBalloon = isBalloon;
        }

        /// <summary>
        /// The icon is drawn only when the tooltip also has a non-empty title.
        /// </summary>
        internal static void SetToolTipIcon(object toolTip, ToolTipIcon icon)
        {
            ((ToolTip)toolTip).ToolTipIcon = icon;
        }

        internal static object GetToolTipTitleText()
        {
            return Properties.Resources.strToolTipTitle;
        }

        internal static void SetToolTipTitle(object toolTip, object title)
        {
            ((ToolTip)toolTip).ToolTipTitle = (string)title;
        }

        /// <summary>
        /// Hiding a container also hides its child controls.
        /// </summary>
        internal static void SetControlVisible(object control, bool visible)
        {
            ((Control)control).Visible = visible;
        }

        internal static int GetControlHeight(object control)
        {
            return ((Control)control).Height;
        }

        internal static void SetControlHeight(object control, int height)
        {
            ((Control)control).Height = height;
        }

        /// <summary>
        /// Returns the same value as GetControlHeight.
        /// </summary>
        internal static int ReadControlHeight(object control)
        {
            return ((Control)control).Height;
        }

        internal static void WriteControlHeight(object control, int height)
        {
            ((Control)control).Height = height;
        }

        /// <summary>
        /// The location is relative to the parent's client area and comes back as a Point value
        /// copy.
        /// </summary>
        internal static Point GetControlLocation(object control)
        {
            return ((Control)control).Location;
        }

        internal static void SetControlLocation(object control, Point location)
        {
            ((Control)control).Location = location;
        }

        internal static object GetStartDistanceText()
        {
            return Properties.Resources.strStartDist;
        }

        internal static void SetControlText(object control, object text)
        {
            ((Control)control).Text = (string)text;
        }

        internal static object GetEndDistanceText()
        {
            return Properties.Resources.strEndDist;
        }

        /// <summary>
        /// Checking a radio button unchecks its auto-check siblings in the same container, and a
        /// real change raises CheckedChanged.
        /// </summary>
        internal static void SetRadioChecked(object radioButton, bool isChecked)
        {
            ((RadioButton)radioButton).Checked = isChecked;
        }

        internal static void AddRadioCheckedChangedHandler(object radioButton, object handler)
        {
            ((RadioButton)radioButton).CheckedChanged += (EventHandler)handler;
        }

        /// <summary>
        /// The == operator compares string contents ordinally and accepts nulls: two nulls are
        /// equal, and null differs from "".
        /// </summary>
        internal static bool StringsEqual(object first, object second)
        {
            return (string)first == (string)second;
        }

        /// <summary>
        /// double.Parse uses the current culture, so "1,5" may parse as 1.5 or fail depending on
        /// locale; null throws ArgumentNullException and bad text throws FormatException.
        /// </summary>
        internal static double ParseDouble(object text)
        {
            return double.Parse((string)text);
        }

        internal static object LoadLastParameters(object config, object keys, object section, object path)
        {
            return ((LastConfig)config).LoadLastPara((string[])keys, (string)section, (string)path);
        }

        internal static void SetSendCommandEv(object command, object value)
        {
            ((iFlowSendCMD)command).EV = (string)value;
        }

        internal static object GetSendCommandEz(object command)
        {
            return ((iFlowSendCMD)command).EZ;
        }

        /// <summary>
        /// Disabling a container also disables its child controls.
        /// </summary>
        internal static void SetControlEnabled(object control, bool enabled)
        {
            ((Control)control).Enabled = enabled;
        }

        internal static bool StringsNotEqual(object first, object second)
        {
            return (string)first != (string)second;
        }

        /// <summary>
        /// Directory.Exists gives false rather than throwing for null, empty or inaccessible paths.
        /// </summary>
        internal static bool DirectoryExists(object path)
        {
            return Directory.Exists((string)path);
        }

        /// <summary>
        /// Directory.CreateDirectory creates every missing parent directory, does nothing when the
        /// directory already exists, and returns its DirectoryInfo.
        /// </summary>
        internal static object CreateDirectoryPath(object path)
        {
            return Directory.CreateDirectory((string)path);
        }

        internal static object GetNormalResource()
        {
            return Properties.Resources.Normal;
        }

        internal static object GetInvalidResource()
        {
            return Properties.Resources.InValid;
        }

        /// <summary>
        /// The builder is a struct returned by value, so the caller must keep using the same copy
        /// for its Task to be completed.
        /// </summary>
        internal static System.Runtime.CompilerServices.AsyncTaskMethodBuilder CreateTaskBuilder()
        {
            return System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
        }

        /// <summary>
        /// Unlike IsEmptyString, whitespace-only text such as "  " also counts as blank.
        /// </summary>
        internal static bool IsBlank(object text)
        {
            return string.IsNullOrWhiteSpace((string)text);
        }

        /// <summary>
        /// Regex.Match always returns a Match; when nothing matches its Success is false rather
        /// than the result being null.
        /// </summary>
        internal static object MatchRegex(object input, object pattern, RegexOptions options)
        {
            return Regex.Match((string)input, (string)pattern, options);
        }

        internal static bool IsGroupSuccess(object group)
        {
            return ((Group)group).Success;
        }

        internal static object GetMatchGroups(object match)
        {
            return ((Match)match).Groups;
        }

        /// <summary>
        /// Index 0 is the whole match and capturing groups start at 1.
        /// </summary>
        internal static object GetGroupAt(object groups, int index)
        {
            return ((GroupCollection)groups)[index];
        }

        /// <summary>
        /// A group that did not take part in the match yields "" here.
        /// </summary>
        internal static object GetCaptureValue(object capture)
        {
            return ((Capture)capture).Value;
        }

        internal static int ToNormalizedMsNum(int msNum)
        {
            return NormalizeMsNum(msNum);
        }

        internal static bool IsEmptyString(object text)
        {
            return string.IsNullOrEmpty((string)text);
        }

        /// <summary>
        /// The returned MatchCollection is filled lazily as it is enumerated.
        /// </summary>
        internal static object MatchAllRegex(object input, object pattern, RegexOptions options)
        {
            return Regex.Matches((string)input, (string)pattern, options);
        }

        /// <summary>
        /// MoveNext must be called through AdvanceEnumerator before GetCurrentItem reads the first
        /// match; Current is not valid before that or after MoveNext returns false.
        /// </summary>
        internal static object GetMatchEnumerator(object matches)
        {
            return ((MatchCollection)matches).GetEnumerator();
        }

        internal static object GetCurrentItem(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).Current;
        }

        internal static bool AdvanceEnumerator(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).MoveNext();
        }

        internal static void DisposeResource(object resource)
        {
            ((IDisposable)resource).Dispose();
        }

        /// <summary>
        /// -1 clears the selection; any other index outside the item range throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static void SetListSelectedIndex(object listControl, int index)
        {
            ((ListControl)listControl).SelectedIndex = index;
        }

        /// <summary>
        /// The explicit float-to-decimal conversion throws OverflowException for NaN, infinity or
        /// values outside decimal range.
        /// </summary>
        internal static decimal ToDecimal(float value)
        {
            return (decimal)value;
        }

        /// <summary>
        /// NumericUpDown.Value throws ArgumentOutOfRangeException when the value lies outside
        /// Minimum to Maximum, so set the range first.
        /// </summary>
        internal static void SetNumericValue(object numeric, decimal value)
        {
            ((NumericUpDown)numeric).Value = value;
        }

        internal static void SetFolderSelectedPath(object dialog, object path)
        {
            ((FolderBrowserDialog)dialog).SelectedPath = (string)path;
        }

        internal static void SetNewFolderButtonVisible(object dialog, bool visible)
        {
            ((FolderBrowserDialog)dialog).ShowNewFolderButton = visible;
        }

        /// <summary>
        /// Shows the dialog modally and blocks until it closes, returning OK or Cancel.
        /// </summary>
        internal static DialogResult ShowCommonDialog(object dialog)
        {
            return ((CommonDialog)dialog).ShowDialog();
        }

        internal static object GetFolderSelectedPath(object dialog)
        {
            return ((FolderBrowserDialog)dialog).SelectedPath;
        }

        internal static bool WriteIniValue(object config, object section, object key, object value)
        {
            return ((LastConfig)config).INIWriteValue((string)section, (string)key, (string)value);
        }

        internal static int ResolveNewPath(object folder, object name, object extension)
        {
            return GenFileTools.CheckAndGetNewPath((string)folder, (string)name, (string)extension);
        }

        internal static object ConcatThreeStrings(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        internal static object ConcatFourStrings(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        /// <summary>
        /// Null elements of the array are concatenated as empty strings.
        /// </summary>
        internal static object ConcatStringArray(object values)
        {
            return string.Concat((string[])values);
        }

        internal static object GetControlText(object control)
        {
            return ((Control)control).Text;
        }

        /// <summary>
        /// string.Contains is ordinal and case-sensitive, so "Abc" does not contain "a".
        /// </summary>
        internal static bool StringContains(object text, object value)
        {
            return ((string)text).Contains((string)value);
        }

        /// <summary>
        /// Adjacent separators yield empty entries: "a,,b" split on ',' gives "a", "", "b"; a null
        /// or empty separator array splits on whitespace.
        /// </summary>
        internal static object SplitByChars(object text, object separators)
        {
            return ((string)text).Split((char[])separators);
        }

        /// <summary>
        /// Ordinal content comparison like StringsEqual, but a null first argument throws
        /// NullReferenceException instead of comparing.
        /// </summary>
        internal static bool StringEqualsText(object first, object second)
        {
            return ((string)first).Equals((string)second);
        }

        internal static bool IsCheckBoxChecked(object checkBox)
        {
            return ((CheckBox)checkBox).Checked;
        }

        internal static void SetSendCommandEd(object command, object value)
        {
            ((iFlowSendCMD)command).ED = (string)value;
        }

        internal static decimal GetNumericValue(object numeric)
        {
            return ((NumericUpDown)numeric).Value;
        }

        /// <summary>
        /// float keeps about seven significant digits, so a decimal such as 1.23456789 comes back
        /// rounded to about 1.234568.
        /// </summary>
        internal static float ToSingleValue(decimal value)
        {
            return Convert.ToSingle(value);
        }

        internal static LengthUnit GetLengthUnit(object unitSystem)
        {
            return ((UnitSystem)unitSystem).Lengthunit;
        }

        internal static double ConvertBackLengthUnit(double value, LengthUnit unit)
        {
            return iFlowUnit.BackLengthUnit(value, unit);
        }

        /// <summary>
        /// Math.Floor rounds toward negative infinity: 2.7 gives 2 and -2.5 gives -3.
        /// </summary>
        internal static double FloorValue(double value)
        {
            return Math.Floor(value);
        }

        /// <summary>
        /// Text already at least totalWidth long is returned unchanged; "7" padded to 3 with '0'
        /// gives "007".
        /// </summary>
        internal static object PadLeftWith(object text, int totalWidth, char paddingChar)
        {
            return ((string)text).PadLeft(totalWidth, paddingChar);
        }

        internal static void SetSendCommandEz(object command, object value)
        {
            ((iFlowSendCMD)command).EZ = (string)value;
        }

        /// <summary>
        /// ToCharArray returns a new array, so changing it does not alter the string.
        /// </summary>
        internal static object ConvertToCharArray(object text)
        {
            return ((string)text).ToCharArray();
        }

        /// <summary>
        /// A real change of state raises the check box's CheckedChanged event.
        /// </summary>
        internal static void SetCheckBoxChecked(object checkBox, bool isChecked)
        {
            ((CheckBox)checkBox).Checked = isChecked;
        }

        /// <summary>
        /// A startIndex equal to the length gives ""; a larger one throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static object SubstringFrom(object text, int startIndex)
        {
            return ((string)text).Substring(startIndex);
        }

        /// <summary>
        /// For an async void method the builder reports the operation to any current
        /// SynchronizationContext, which on the UI thread is the Windows Forms one.
        /// </summary>
        internal static System.Runtime.CompilerServices.AsyncVoidMethodBuilder CreateVoidTaskBuilder()
        {
            return System.Runtime.CompilerServices.AsyncVoidMethodBuilder.Create();
        }

        internal static object GetSendCommandEd(object command)
        {
            return ((iFlowSendCMD)command).ED;
        }

        internal static object GetSendCommandEv(object command)
        {
            return ((iFlowSendCMD)command).EV;
        }

        internal static bool CheckSqlSafety(object text)
        {
            return IsSafeSqlString((string)text);
        }

        internal static object GetInvalidSymbolText()
        {
            return Properties.Resources.strInvaildSymbol;
        }

        /// <summary>
        /// Blocks until the user closes the box; with no buttons specified the result is OK.
        /// </summary>
        internal static DialogResult ShowMessage(object text)
        {
            return MessageBox.Show((string)text);
        }

        internal static object GetSameNameText()
        {
            return Properties.Resources.strSameName;
        }

        /// <summary>
        /// Writes a static shared value, so every reader of CurrentProjectPath sees the change at
        /// once.
        /// </summary>
        internal static void SetCurrentProjectPath(object path)
        {
            IFlowSys.CurrentProjectPath = (string)path;
        }

        internal static void SaveRecentFile(object recentFile, object path)
        {
            ((RecentFile)recentFile).WriteRecentFile((string)path);
        }

        internal static object GetCurrentMethodInfo()
        {
            return MethodBase.GetCurrentMethod();
        }

        /// <summary>
        /// DeclaringType is null for a member that belongs to no type.
        /// </summary>
        internal static Type GetDeclaringType(object member)
        {
            return ((MemberInfo)member).DeclaringType;
        }

        internal static object GetMemberName(object member)
        {
            return ((MemberInfo)member).Name;
        }

        internal static object GetPathErrorText()
        {
            return Properties.Resources.strPathError;
        }

        /// <summary>
        /// Without options the match is case-sensitive and may occur anywhere in the input unless
        /// the pattern is anchored.
        /// </summary>
        internal static bool IsRegexMatch(object input, object pattern)
        {
            return Regex.IsMatch((string)input, (string)pattern);
        }

        internal static void CloseForm(object form)
        {
            ((Form)form).Close();
        }

        /// <summary>
        /// Setting a value other than None on a form shown with ShowDialog hides it and ends its
        /// modal loop, so no separate CloseForm call is needed.
        /// </summary>
        internal static void SetFormDialogResult(object form, DialogResult result)
        {
            ((Form)form).DialogResult = result;
        }

        internal static bool IsRadioChecked(object radioButton)
        {
            return ((RadioButton)radioButton).Checked;
        }

        internal static object GetOpenIcon()
        {
            return Properties.Resources.open;
        }

        internal static int GetControlWidth(object control)
        {
            return ((Control)control).Width;
        }

        internal static void SetControlWidth(object control, int width)
        {
            ((Control)control).Width = width;
        }

        internal static object GetRetractIcon()
        {
            return Properties.Resources.retract;
        }

        /// <summary>
        /// Returns -1 when nothing is selected.
        /// </summary>
        internal static int GetListSelectedIndex(object listControl)
        {
            return ((ListControl)listControl).SelectedIndex;
        }

        internal static void SetInitialDirectory(object dialog, object path)
        {
            ((FileDialog)dialog).InitialDirectory = (string)path;
        }

        /// <summary>
        /// The filter uses description and pattern pairs joined by '|', such as
        /// "Text|*.txt|All|*.*"; an odd number of parts throws ArgumentException.
        /// </summary>
        internal static void SetFileDialogFilter(object dialog, object filter)
        {
            ((FileDialog)dialog).Filter = (string)filter;
        }

        /// <summary>
        /// When true, the dialog puts the process's current directory back as it was after it
        /// closes.
        /// </summary>
        internal static void SetRestoreDirectory(object dialog, bool restore)
        {
            ((FileDialog)dialog).RestoreDirectory = restore;
        }

        /// <summary>
        /// Gives "" when no file has been chosen.
        /// </summary>
        internal static object GetDialogFileName(object dialog)
        {
            return ((FileDialog)dialog).FileName;
        }

        /// <summary>
        /// The single-argument EndsWith compares with the current culture, not ordinally.
        /// </summary>
        internal static bool EndsWithText(object text, object suffix)
        {
            return ((string)text).EndsWith((string)suffix);
        }

        /// <summary>
        /// ReadLine returns null at the end of the stream, which marks the end of the line-reading
        /// loop.
        /// </summary>
        internal static object ReadLineText(object reader)
        {
            return ((TextReader)reader).ReadLine();
        }

        /// <summary>
        /// Splits the same way as SplitByChars.
        /// </summary>
        internal static object SplitByDelimiters(object text, object separators)
        {
            return ((string)text).Split((char[])separators);
        }

        /// <summary>
        /// The returned column collection is the table's live collection, so adding or removing
        /// columns through it changes the table.
        /// </summary>
        internal static object GetTableColumns(object table)
        {
            return ((DataTable)table).Columns;
        }

        /// <summary>
        /// Removes leading and trailing whitespace only; inner spaces stay.
        /// </summary>
        internal static object TrimText(object text)
        {
            return ((string)text).Trim();
        }
    }
}
