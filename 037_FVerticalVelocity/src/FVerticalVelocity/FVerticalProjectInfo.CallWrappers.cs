/*
 * Gives the partial FVerticalProjectInfo class a set of static helpers that each take loosely
 * typed object arguments, cast them to a concrete type, and forward one operation to it. The
 * targets are WinForms tree nodes, controls and dialogs, file and path APIs, string operations,
 * resource texts, and the survey-line and task objects. None of these helpers keeps state of its
 * own; the only shared state they touch is what they write to, such as the two static
 * CurrentProjectPath properties. If an argument is not of the expected type, the cast throws
 * InvalidCastException before any work is done.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FProjectTask;
using FSurveyLib;
using FVerticalVelocity.Properties;
using HCollector.DataSturct;

namespace FVerticalVelocity
{
    public partial class FVerticalProjectInfo :BaseWindow
    {
        /// <summary>
        /// Returns null when the node has no child nodes, so callers walking children must check
        /// for null.
        /// </summary>
        internal static object GetFirstNode(object a)
        {
            return ((TreeNode)a).FirstNode;
        }

        internal static object GetNodeText(object a)
        {
            return ((TreeNode)a).Text;
        }

        internal static object GetCurrentLine(object a)
        {
            return ((FSurveyLineManager)a).CurrentLine;
        }

        /// <summary>
        /// The string inequality operator compares by value with ordinal rules, so two distinct
        /// instances with the same text count as equal and two nulls are not different.
        /// </summary>
        internal static bool StringsDiffer(object a, object b)
        {
            return (string)a != (string)b;
        }

        internal static void SetToolStripItemEnabled(object a, bool b)
        {
            ((ToolStripItem)a).Enabled = b;
        }

        internal static void InvokeAction(object a)
        {
            ((Action)a).Invoke();
        }

        internal static void SetProjectStatus(object a, ProjectStatusType b)
        {
            ((iFlowTask)a).ProjectStatus = b;
        }

        internal static object GetPlayingBackText()
        {
            return Resources.strPlayingBack;
        }

        internal static void SetTopMost(object a, bool b)
        {
            ((Form)a).TopMost = b;
        }

        internal static DialogResult ShowFormDialog(object a)
        {
            return ((Form)a).ShowDialog();
        }

        internal static DialogResult GetFormDialogResult(object a)
        {
            return ((Form)a).DialogResult;
        }

        internal static void DisposeObject(object a)
        {
            ((IDisposable)a).Dispose();
        }

        /// <summary>
        /// Uses +=, so registering the same delegate twice makes it run twice per completion.
        /// </summary>
        internal static void AddProjectCreateCompletedHandler(object a, object b)
        {
            ((SetupDialog)a).ProjectCreateCompleted += (Action)b;
        }

        internal static void ClearNodes(object a)
        {
            ((TreeNodeCollection)a).Clear();
        }

        /// <summary>
        /// Reads the shared static path that SetFlowProjectPath writes, so the value returned
        /// depends on the last call to that setter.
        /// </summary>
        internal static object GetCurrentProjectPath()
        {
            return IFlowSys.CurrentProjectPath;
        }

        internal static object GetParentDirectory(object a)
        {
            // Returns null when the directory is a root, such as a drive root.
            return ((DirectoryInfo)a).Parent;
        }

        internal static object GetFileSystemName(object a)
        {
            return ((FileSystemInfo)a).Name;
        }

        internal static void SetNodeText(object a, object b)
        {
            ((TreeNode)a).Text = (string)b;
        }

        internal static object GetLines(object a)
        {
            return ((FSurveyLineManager)a).Lines;
        }

        internal static int GetNodeCount(object a)
        {
            return ((TreeNodeCollection)a).Count;
        }

        /// <summary>
        /// The enumerator starts before the first node: EnumeratorMoveNext must return true before
        /// GetEnumeratorCurrent gives a valid node.
        /// </summary>
        internal static object GetNodesEnumerator(object a)
        {
            return ((TreeNodeCollection)a).GetEnumerator();
        }

        internal static object GetEnumeratorCurrent(object a)
        {
            return ((IEnumerator)a).Current;
        }

        /// <summary>
        /// Case-sensitive ordinal match; an empty search string always returns true and a null one
        /// throws ArgumentNullException.
        /// </summary>
        internal static bool StringContains(object a, object b)
        {
            return ((string)a).Contains((string)b);
        }

        internal static void SetNodeChecked(object a, bool b)
        {
            ((TreeNode)a).Checked = b;
        }

        /// <summary>
        /// Returns false once past the last node, after which Current must no longer be read.
        /// </summary>
        internal static bool EnumeratorMoveNext(object a)
        {
            return ((IEnumerator)a).MoveNext();
        }

        internal static object GetNodeName(object a)
        {
            return ((TreeNode)a).Name;
        }

        /// <summary>
        /// Null for a root-level node.
        /// </summary>
        internal static object GetParentNode(object a)
        {
            return ((TreeNode)a).Parent;
        }

        internal static Rectangle GetNodeBounds(object a)
        {
            return ((TreeNode)a).Bounds;
        }

        /// <summary>
        /// The location is in the parent control's client coordinates.
        /// </summary>
        internal static void SetControlLocation(object a, Point b)
        {
            ((Control)a).Location = b;
        }

        internal static void SetControlHeight(object a, int b)
        {
            ((Control)a).Height = b;
        }

        internal static void SetControlWidth(object a, int b)
        {
            ((Control)a).Width = b;
        }

        /// <summary>
        /// Null when the node has not been added to a tree.
        /// </summary>
        internal static object GetNodeTreeView(object a)
        {
            return ((TreeNode)a).TreeView;
        }

        internal static object GetControls(object a)
        {
            return ((Control)a).Controls;
        }

        internal static void AddControl(object a, object b)
        {
            ((Control.ControlCollection)a).Add((Control)b);
        }

        internal static void InvokeSendLoadingInfo(object a, int arg1, int arg2)
        {
            ((SendLoadingInfo)a).Invoke(arg1, arg2);
        }

        internal static int GetStringLength(object a)
        {
            return ((string)a).Length;
        }

        /// <summary>
        /// The second argument is the start index and the third is the count. For example, "Line01"
        /// with 4 and 2 gives "01". A start plus count beyond the length throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static object GetSubstring(object a, int b, int d)
        {
            return ((string)a).Substring(b, d);
        }

        internal static object GetMicrosoftYaHeiText()
        {
            return Resources.strMicrosoftYaHei;
        }

        internal static void SetNodeFont(object a, object b)
        {
            ((TreeNode)a).NodeFont = (Font)b;
        }

        /// <summary>
        /// Together with SetHiMaxProjectPath, writes process-wide static state, so any later reader
        /// of that path sees the new value.
        /// </summary>
        internal static void SetFlowProjectPath(object a)
        {
            IFlowSys.CurrentProjectPath = (string)a;
        }

        internal static void SetHiMaxProjectPath(object a)
        {
            HiMaxSys.CurrentProjectPath = (string)a;
        }

        /// <summary>
        /// Returns false rather than throwing for a null or malformed path, or one the caller
        /// cannot access.
        /// </summary>
        internal static bool FileExists(object a)
        {
            return File.Exists((string)a);
        }

        /// <summary>
        /// The result keeps the leading dot, so "run.dat" gives ".dat", and a name with no
        /// extension gives an empty string.
        /// </summary>
        internal static object GetExtension(object a)
        {
            return Path.GetExtension((string)a);
        }

        /// <summary>
        /// Uses the current culture's casing rules, unlike ToLowerInvariantString, which ignores
        /// culture.
        /// </summary>
        internal static object ToUpperString(object a)
        {
            return ((string)a).ToUpper();
        }

        internal static void ReloadRecordListData(object a, object b)
        {
            ((FSurveyLine)a).ReloadRecordListData((string)b);
        }

        internal static void CalculateLineVerticalData(object a)
        {
            FSurveyLineOperation.LineVerDataCaculate((FSurveyLine)a);
        }

        /// <summary>
        /// Counts the list's elements, not its capacity.
        /// </summary>
        internal static int GetVerticalDataCount(object a)
        {
            return ((List<VerticalData>)a).Count;
        }

        internal static void RemoveControl(object a, object b)
        {
            ((Control.ControlCollection)a).Remove((Control)b);
        }

        internal static void SetSurveyStatus(object a, SurveyStatusType b)
        {
            ((iFlowTask)a).SurveyStatus = b;
        }

        internal static void SetCurrentLine(object a, object b)
        {
            ((FSurveyLineManager)a).CurrentLine = (FSurveyLine)b;
        }

        internal static int GetFlowInfoCount(object a)
        {
            return ((List<iFlowInfo>)a).Count;
        }

        internal static void SetCurrentFlowInfo(object a, object b)
        {
            ((FSurveyLine)a).CurIflowInfo = (iFlowInfo)b;
        }

        internal static void RefreshVertical(object a)
        {
            ((FSurveyLine)a).RefreshVeltical();
        }

        internal static void SetCurrentRefer(object a, ReferType b)
        {
            ((iFlowTask)a).CurRefer = b;
        }

        internal static void CollapseNode(object a)
        {
            ((TreeNode)a).Collapse();
        }

        internal static Color GetBlackColor()
        {
            return Color.Black;
        }

        internal static void SetNodeForeColor(object a, Color b)
        {
            ((TreeNode)a).ForeColor = b;
        }

        internal static Color GetBlueColor()
        {
            return Color.Blue;
        }

        internal static Color GetGrayColor()
        {
            return Color.Gray;
        }

        internal static object GetLastNode(object a)
        {
            return ((TreeNode)a).LastNode;
        }

        internal static object GetNextNode(object a)
        {
            return ((TreeNode)a).NextNode;
        }

        /// <summary>
        /// Strips the last path segment: "C:\p\x.prj" gives "C:\p".
        /// </summary>
        internal static object GetDirectoryName(object a)
        {
            return Path.GetDirectoryName((string)a);
        }

        internal static void SetInitialDirectory(object a, object b)
        {
            ((FileDialog)a).InitialDirectory = (string)b;
        }

        internal static object GetProjectFileText()
        {
            return Resources.strProjectFile;
        }

        internal static void SetFilter(object a, object b)
        {
            ((FileDialog)a).Filter = (string)b;
        }

        internal static object GetChooseMeasureFileText()
        {
            return Resources.strChooseMeasureFile;
        }

        internal static void SetDialogTitle(object a, object b)
        {
            ((FileDialog)a).Title = (string)b;
        }

        /// <summary>
        /// Blocks until the user closes the dialog; the returned value tells OK from Cancel before
        /// GetDialogFileName is read.
        /// </summary>
        internal static DialogResult ShowCommonDialog(object a)
        {
            return ((CommonDialog)a).ShowDialog();
        }

        internal static object GetDialogFileName(object a)
        {
            return ((FileDialog)a).FileName;
        }

        internal static object GetFileNameWithoutExtension(object a)
        {
            return Path.GetFileNameWithoutExtension((string)a);
        }

        internal static void WriteRecentFile(object a, object b)
        {
            ((RecentFile)a).WriteRecentFile((string)b);
        }

        internal static object GetFileSuffix(object a)
        {
            return FMath.GetFileSuffix((string)a);
        }

        internal static object GetCurrentMethod()
        {
            return MethodBase.GetCurrentMethod();
        }

        internal static Type GetDeclaringType(object a)
        {
            return ((MemberInfo)a).DeclaringType;
        }

        internal static object GetMemberName(object a)
        {
            return ((MemberInfo)a).Name;
        }

        /// <summary>
        /// Null array elements are treated as empty strings in the joined result.
        /// </summary>
        internal static object ConcatStrings(object a)
        {
            return string.Concat((string[])a);
        }

        internal static DialogResult ShowMessage(object a)
        {
            return MessageBox.Show((string)a);
        }

        internal static object GetInvalidFileNameChars()
        {
            return Path.GetInvalidFileNameChars();
        }

        /// <summary>
        /// Returns the zero-based index of the first character found from the set, or -1 when none
        /// occurs; "a?b" against a set containing '?' gives 1.
        /// </summary>
        internal static int IndexOfAnyChar(object a, object b)
        {
            return ((string)a).IndexOfAny((char[])b);
        }

        internal static object GetInvalidSymbolText()
        {
            return Resources.strInvaildSymbol;
        }

        internal static object ToLowerInvariantString(object a)
        {
            return ((string)a).ToLowerInvariant();
        }

        internal static bool LoadTaskParam1(object a, object b)
        {
            return ((iFlowTask)a).LoadParam1((string)b);
        }

        internal static bool LoadTaskParam(object a, object b)
        {
            return ((iFlowTask)a).LoadParam((string)b);
        }

        internal static object GetStationFlowText()
        {
            return Resources.strStationFlow;
        }

        internal static void ExpandAllNodes(object a)
        {
            ((TreeNode)a).ExpandAll();
        }

        /// <summary>
        /// NodeFont is null when the node uses the tree's font, so passing the result straight to
        /// GetFontSize can throw.
        /// </summary>
        internal static object GetNodeFont(object a)
        {
            return ((TreeNode)a).NodeFont;
        }

        /// <summary>
        /// The size is in the font's own unit.
        /// </summary>
        internal static float GetFontSize(object a)
        {
            return ((Font)a).Size;
        }

        internal static object GetSimSunText()
        {
            return Resources.strSimSun;
        }

        internal static void AddStopAutoPlayingHandler(object a, object b)
        {
            ((FProjectTask.Configuration)a).StopAutoPalying += (Action)b;
        }

        /// <summary>
        /// Assigning a node raises the tree's selection events, and the node must belong to that
        /// tree.
        /// </summary>
        internal static void SetSelectedNode(object a, object b)
        {
            ((TreeView)a).SelectedNode = (TreeNode)b;
        }

        internal static object GetSelectedNode(object a)
        {
            return ((TreeView)a).SelectedNode;
        }

        internal static object GetFieldConfigText()
        {
            return Resources.strFieldConfig;
        }

        internal static void SetControlEnabled(object a, bool b)
        {
            ((Control)a).Enabled = b;
        }

        internal static object GetPlaybackConfigText()
        {
            return Resources.strPlaybackConfig;
        }

        /// <summary>
        /// The third argument allows overwriting; when it is false and the target exists, File.Copy
        /// throws IOException.
        /// </summary>
        internal static void CopyFile(object a, object b, bool d)
        {
            File.Copy((string)a, (string)b, d);
        }

        internal static object GetTestText()
        {
            return Resources.strTest;
        }

        internal static void SetNodeName(object a, object b)
        {
            ((TreeNode)a).Name = (string)b;
        }

        /// <summary>
        /// Returns the index at which the node was placed in the collection.
        /// </summary>
        internal static int AddNode(object a, object b)
        {
            return ((TreeNodeCollection)a).Add((TreeNode)b);
        }

        internal static void SetNodeTag(object a, object b)
        {
            ((TreeNode)a).Tag = b;
        }

        /// <summary>
        /// Matches on node Name without regard to case and returns null when no node has that key,
        /// so the result must be null-checked.
        /// </summary>
        internal static object FindNodeByKey(object a, object b)
        {
            return ((TreeNodeCollection)a)[(string)b];
        }

        /// <summary>
        /// Detaches the node, with its children, from whichever tree or parent holds it.
        /// </summary>
        internal static void RemoveNode(object a)
        {
            ((TreeNode)a).Remove();
        }

        internal static object TrimString(object a)
        {
            return ((string)a).Trim();
        }

        /// <summary>
        /// Does not throw when the file is absent, but does throw if its directory does not exist.
        /// </summary>
        internal static void DeleteFile(object a)
        {
            File.Delete((string)a);
        }

        /// <summary>
        /// Later lines shift down by one, so removing while looping forward skips the next item; an
        /// index outside the list throws ArgumentOutOfRangeException.
        /// </summary>
        internal static void RemoveLineAt(object a, int b)
        {
            ((List<FSurveyLine>)a).RemoveAt(b);
        }

        internal static object GetCancelEventNode(object a)
        {
            return ((TreeViewCancelEventArgs)a).Node;
        }

        internal static object GetPrevNode(object a)
        {
            return ((TreeNode)a).PrevNode;
        }

        /// <summary>
        /// Adjacent separators yield empty entries: "a,,b" split on ',' gives "a", "", "b".
        /// </summary>
        internal static object SplitString(object a, object b)
        {
            return ((string)a).Split((char[])b);
        }

        /// <summary>
        /// Setting true inside a Before-style tree event stops the pending expand, collapse, select
        /// or check.
        /// </summary>
        internal static void SetCancel(object a, bool b)
        {
            ((System.ComponentModel.CancelEventArgs)a).Cancel = b;
        }

        internal static object GetEventNode(object a)
        {
            return ((TreeViewEventArgs)a).Node;
        }

        /// <summary>
        /// Reads the check state that SetNodeChecked writes; that setter raises the tree's
        /// BeforeCheck and AfterCheck events.
        /// </summary>
        internal static bool IsNodeChecked(object a)
        {
            return ((TreeNode)a).Checked;
        }

        internal static object GetDrawEventNode(object a)
        {
            return ((DrawTreeNodeEventArgs)a).Node;
        }

        /// <summary>
        /// A node that was never given an image index reports -1, which means it falls back to the
        /// tree's default image.
        /// </summary>
        internal static int GetNodeImageIndex(object a)
        {
            return ((TreeNode)a).ImageIndex;
        }
    }
}
