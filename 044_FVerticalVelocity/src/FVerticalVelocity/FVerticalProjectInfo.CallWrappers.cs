/*
 * Gives the window's other code untyped, single-step access to WinForms tree nodes, controls, file
 * dialogs, files and paths, strings, reflection, and the survey-line and task objects. Each
 * wrapper casts its object arguments to one fixed type and does exactly one thing: reads or writes
 * a member, calls a method, or subscribes to an event. Nothing is checked first, so the wrong type
 * throws InvalidCastException, and null throws NullReferenceException wherever an instance member
 * is reached. The only state touched is what the targets hold, including the static
 * current-project paths in IFlowSys and HiMaxSys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FProjectTask;
using FSurveyLib;
namespace FVerticalVelocity
{
	public partial class FVerticalProjectInfo : global::FCollector.Controls.BaseWindow
	{
		/// <summary>
		/// Any argument that does not implement IDisposable fails the cast before Dispose can run.
		/// </summary>
		internal static void DisposeObject(object obj)
		{
			((global::System.IDisposable)obj).Dispose();
		}

		/// <summary>
		/// Uses += on the event, so each call adds one more handler; calling it twice with the same
		/// Action makes that handler run twice per raise.
		/// </summary>
		internal static void AddProjectCreateCompleted(object obj, object value)
		{
			((global::FProjectTask.SetupDialog)obj).ProjectCreateCompleted += (global::System.Action)value;
		}

		internal static void ClearNodes(object obj)
		{
			((global::System.Windows.Forms.TreeNodeCollection)obj).Clear();
		}

		internal static object GetCurrentProjectPath()
		{
			// Reads the same static that SetCurrentProjectPath writes, so a value set anywhere in
			// the process is seen here.
			return global::FCollector.DataStruct.IFlowSys.CurrentProjectPath;
		}

		internal static object GetDirectoryParent(object obj)
		{
			// Returns null when the directory is a root, such as a drive root.
			return ((global::System.IO.DirectoryInfo)obj).Parent;
		}

		internal static object GetFileSystemName(object obj)
		{
			// Accepts a FileInfo or a DirectoryInfo, since both derive from FileSystemInfo.
			return ((global::System.IO.FileSystemInfo)obj).Name;
		}

		internal static void SetNodeText(object obj, object value)
		{
			((global::System.Windows.Forms.TreeNode)obj).Text = (string)value;
		}

		internal static void InvokeAction(object obj)
		{
			((global::System.Action)obj).Invoke();
		}

		internal static object GetManagerLines(object obj)
		{
			return ((global::FSurveyLib.FSurveyLineManager)obj).Lines;
		}

		internal static int GetNodeCount(object obj)
		{
			// Counts only the direct children in this collection, not deeper descendants.
			return ((global::System.Windows.Forms.TreeNodeCollection)obj).Count;
		}

		internal static object GetNodesEnumerator(object obj)
		{
			// The returned enumerator works with EnumeratorMoveNext and GetEnumeratorCurrent,
			// which must be called in that order: Current is only valid after MoveNext has
			// returned true.
			return ((global::System.Windows.Forms.TreeNodeCollection)obj).GetEnumerator();
		}

		internal static object GetEnumeratorCurrent(object obj)
		{
			return ((global::System.Collections.IEnumerator)obj).Current;
		}

		internal static bool StringContains(object arg1, object value)
		{
			// An ordinal, case-sensitive test; a null value throws ArgumentNullException instead
			// of returning false.
			return ((string)arg1).Contains((string)value);
		}

		internal static void SetNodeChecked(object obj, bool value)
		{
			((global::System.Windows.Forms.TreeNode)obj).Checked = value;
		}

		internal static bool EnumeratorMoveNext(object obj)
		{
			return ((global::System.Collections.IEnumerator)obj).MoveNext();
		}

		internal static object GetNodeName(object obj)
		{
			return ((global::System.Windows.Forms.TreeNode)obj).Name;
		}

		internal static object GetNodeParent(object obj)
		{
			// Null for a top-level node, which makes this usable as a loop end when walking up the
			// tree.
			return ((global::System.Windows.Forms.TreeNode)obj).Parent;
		}

		internal static global::System.Drawing.Rectangle GetNodeBounds(object obj)
		{
			// The rectangle is in the client coordinates of the node's TreeView, so it only lines
			// up with controls placed in that same TreeView.
			return ((global::System.Windows.Forms.TreeNode)obj).Bounds;
		}

		internal static void SetControlLocation(object obj, global::System.Drawing.Point value)
		{
			((global::System.Windows.Forms.Control)obj).Location = value;
		}

		internal static void SetControlHeight(object obj, int value)
		{
			((global::System.Windows.Forms.Control)obj).Height = value;
		}

		internal static void SetControlWidth(object obj, int value)
		{
			((global::System.Windows.Forms.Control)obj).Width = value;
		}

		internal static object GetNodeTreeView(object obj)
		{
			// Null while the node has not yet been added to a tree.
			return ((global::System.Windows.Forms.TreeNode)obj).TreeView;
		}

		internal static object GetControls(object obj)
		{
			return ((global::System.Windows.Forms.Control)obj).Controls;
		}

		internal static void AddControl(object obj, object value)
		{
			((global::System.Windows.Forms.Control.ControlCollection)obj).Add((global::System.Windows.Forms.Control)value);
		}

		internal static void InvokeSendLoadingInfo(object obj, int arg1, int arg2)
		{
			((global::FVerticalVelocity.FVerticalProjectInfo.SendLoadingInfo)obj).Invoke(arg1, arg2);
		}

		internal static int GetStringLength(object arg1)
		{
			return ((string)arg1).Length;
		}

		internal static object GetSubstring(object obj, int value, int arg2)
		{
			// The second argument is a length, not an end index: "abcdef" with 2 and 3 gives
			// "cde", and start plus length beyond the string's length throws
			// ArgumentOutOfRangeException.
			return ((string)obj).Substring(value, arg2);
		}

		internal static object GetMicrosoftYaHeiName()
		{
			return global::FVerticalVelocity.Properties.Resources.strMicrosoftYaHei;
		}

		internal static void SetNodeFont(object obj, object value)
		{
			((global::System.Windows.Forms.TreeNode)obj).NodeFont = (global::System.Drawing.Font)value;
		}

		internal static void SetCurrentProjectPath(object value)
		{
			// Writes process-wide static state that GetCurrentProjectPath reads back;
			// SetHiMaxProjectPath writes a separate static, so setting one leaves the other
			// unchanged.
			global::FCollector.DataStruct.IFlowSys.CurrentProjectPath = (string)value;
		}

		internal static void SetHiMaxProjectPath(object value)
		{
			global::HCollector.DataSturct.HiMaxSys.CurrentProjectPath = (string)value;
		}

		internal static bool FileExists(object obj)
		{
			// Returns false, without throwing, for null, empty or malformed paths and for files
			// the caller cannot access.
			return global::System.IO.File.Exists((string)obj);
		}

		internal static object GetExtension(object arg1)
		{
			// The extension keeps its leading period, so "x.prj" gives ".prj", and a name with
			// none gives an empty string.
			return global::System.IO.Path.GetExtension((string)arg1);
		}

		internal static object ToUpperString(object arg1)
		{
			// Uses the current culture, unlike ToLowerInvariantString, so results can differ
			// between locales.
			return ((string)arg1).ToUpper();
		}

		internal static void ReloadLineRecordListData(object obj, object arg2)
		{
			((global::FCollector.DataStruct.FSurveyLine)obj).ReloadRecordListData((string)arg2);
		}

		internal static void CalculateLineVerticalData(object obj)
		{
			global::FSurveyLib.FSurveyLineOperation.LineVerDataCaculate((global::FCollector.DataStruct.FSurveyLine)obj);
		}

		internal static int GetVerticalDataCount(object obj)
		{
			// Only an exact List<VerticalData> passes the cast; another list type throws.
			return ((global::System.Collections.Generic.List<global::FCollector.DataStruct.VerticalData>)obj).Count;
		}

		internal static void RemoveControl(object obj, object value)
		{
			((global::System.Windows.Forms.Control.ControlCollection)obj).Remove((global::System.Windows.Forms.Control)value);
		}

		internal static void SetSurveyStatus(object obj, global::FCollector.Functions.SurveyStatusType value)
		{
			((global::FCollector.Functions.iFlowTask)obj).SurveyStatus = value;
		}

		internal static void SetCurrentLine(object obj, object value)
		{
			((global::FSurveyLib.FSurveyLineManager)obj).CurrentLine = (global::FCollector.DataStruct.FSurveyLine)value;
		}

		internal static int GetFlowInfoCount(object obj)
		{
			// As with GetVerticalDataCount, the argument must be exactly a List<iFlowInfo>.
			return ((global::System.Collections.Generic.List<global::FCollector.DataStruct.iFlowInfo>)obj).Count;
		}

		internal static void SetCurrentFlowInfo(object obj, object normalMeasureInfo)
		{
			((global::FCollector.DataStruct.FSurveyLine)obj).CurIflowInfo = (global::FCollector.DataStruct.iFlowInfo)normalMeasureInfo;
		}

		internal static void RefreshLineVertical(object obj)
		{
			((global::FCollector.DataStruct.FSurveyLine)obj).RefreshVeltical();
		}

		internal static void SetCurrentRefer(object obj, global::FCollector.DataStruct.ReferType value)
		{
			((global::FCollector.Functions.iFlowTask)obj).CurRefer = value;
		}

		internal static void CollapseNode(object obj)
		{
			((global::System.Windows.Forms.TreeNode)obj).Collapse();
		}

		internal static global::System.Drawing.Color GetBlackColor()
		{
			return global::System.Drawing.Color.Black;
		}

		internal static void SetNodeForeColor(object obj, global::System.Drawing.Color value)
		{
			((global::System.Windows.Forms.TreeNode)obj).ForeColor = value;
		}

		internal static global::System.Drawing.Color GetBlueColor()
		{
			return global::System.Drawing.Color.Blue;
		}

		internal static global::System.Drawing.Color GetGrayColor()
		{
			return global::System.Drawing.Color.Gray;
		}

		internal static object GetLastNode(object obj)
		{
			// LastNode, NextNode and PrevNode all return null past the end of the sibling list,
			// which is what ends a sibling walk.
			return ((global::System.Windows.Forms.TreeNode)obj).LastNode;
		}

		internal static object GetNextNode(object obj)
		{
			return ((global::System.Windows.Forms.TreeNode)obj).NextNode;
		}

		internal static object GetDirectoryName(object arg1)
		{
			// "C:\a\b.prj" gives "C:\a"; a root path gives null.
			return global::System.IO.Path.GetDirectoryName((string)arg1);
		}

		internal static void SetInitialDirectory(object obj, object value)
		{
			((global::System.Windows.Forms.FileDialog)obj).InitialDirectory = (string)value;
		}

		internal static object GetProjectFileFilter()
		{
			return global::FVerticalVelocity.Properties.Resources.strProjectFile;
		}

		internal static void SetDialogFilter(object obj, object value)
		{
			((global::System.Windows.Forms.FileDialog)obj).Filter = (string)value;
		}

		internal static object GetChooseMeasureFileTitle()
		{
			return global::FVerticalVelocity.Properties.Resources.strChooseMeasureFile;
		}

		internal static void SetDialogTitle(object obj, object value)
		{
			((global::System.Windows.Forms.FileDialog)obj).Title = (string)value;
		}

		internal static global::System.Windows.Forms.DialogResult ShowCommonDialog(object obj)
		{
			// Shows the dialog modally and blocks until the user closes it; only OK means FileName
			// holds a chosen file.
			return ((global::System.Windows.Forms.CommonDialog)obj).ShowDialog();
		}

		internal static object GetDialogFileName(object obj)
		{
			return ((global::System.Windows.Forms.FileDialog)obj).FileName;
		}

		internal static object GetFileNameWithoutExtension(object arg1)
		{
			// "C:\a\b.prj" gives "b", dropping both the folder and the final extension.
			return global::System.IO.Path.GetFileNameWithoutExtension((string)arg1);
		}

		internal static void WriteRecentFile(object obj, object value)
		{
			((global::FCollector.Functions.RecentFile)obj).WriteRecentFile((string)value);
		}

		internal static object GetFileSuffix(object arg1)
		{
			return global::FCollector.Functions.FMath.GetFileSuffix((string)arg1);
		}

		internal static object GetCurrentMethod()
		{
			// MethodBase.GetCurrentMethod reports the method that is executing it, which here is
			// this wrapper, so GetDeclaringType and GetMemberName applied to the result give this
			// class and this wrapper's name.
			return global::System.Reflection.MethodBase.GetCurrentMethod();
		}

		internal static global::System.Type GetDeclaringType(object obj)
		{
			return ((global::System.Reflection.MemberInfo)obj).DeclaringType;
		}

		internal static object GetMemberName(object obj)
		{
			return ((global::System.Reflection.MemberInfo)obj).Name;
		}

		internal static object ConcatStrings(object value)
		{
			// The argument must be a string[]; null elements count as empty strings.
			return string.Concat((string[])value);
		}

		internal static global::System.Windows.Forms.DialogResult ShowMessage(object value)
		{
			// Modal, with only an OK button, so the return value is OK once the box closes.
			return global::System.Windows.Forms.MessageBox.Show((string)value);
		}

		internal static object GetInvalidFileNameChars()
		{
			return global::System.IO.Path.GetInvalidFileNameChars();
		}

		internal static int IndexOfAnyChar(object obj, object arg2)
		{
			// Gives the index of the first character from the set, or -1 if there is none; paired
			// with GetInvalidFileNameChars, -1 means the name has no characters that are invalid
			// in a file name.
			return ((string)obj).IndexOfAny((char[])arg2);
		}

		internal static object GetInvalidSymbolText()
		{
			return global::FVerticalVelocity.Properties.Resources.strInvaildSymbol;
		}

		internal static object ToLowerInvariantString(object arg1)
		{
			// Culture-independent, so the same input always lowers the same way.
			return ((string)arg1).ToLowerInvariant();
		}

		internal static bool LoadTaskParam1(object obj, object arg2)
		{
			return ((global::FCollector.Functions.iFlowTask)obj).LoadParam1((string)arg2);
		}

		internal static bool LoadTaskParam(object obj, object arg2)
		{
			// Both loaders return the task's own success flag unchanged; which one is called
			// decides which of the task's load methods runs.
			return ((global::FCollector.Functions.iFlowTask)obj).LoadParam((string)arg2);
		}

		internal static object GetStationFlowText()
		{
			return global::FVerticalVelocity.Properties.Resources.strStationFlow;
		}

		internal static void ExpandAllNodes(object obj)
		{
			((global::System.Windows.Forms.TreeNode)obj).ExpandAll();
		}

		internal static object GetNodeFont(object obj)
		{
			return ((global::System.Windows.Forms.TreeNode)obj).NodeFont;
		}

		internal static float GetFontSize(object obj)
		{
			// The size is in the font's own Unit, which is points unless the font was created with
			// another unit.
			return ((global::System.Drawing.Font)obj).Size;
		}

		internal static object GetSimSunName()
		{
			return global::FVerticalVelocity.Properties.Resources.strSimSun;
		}

		internal static void AddStopAutoPlaying(object obj, object value)
		{
			((global::FProjectTask.Configuration)obj).StopAutoPalying += (global::System.Action)value;
		}

		internal static void SetSelectedNode(object obj, object value)
		{
			((global::System.Windows.Forms.TreeView)obj).SelectedNode = (global::System.Windows.Forms.TreeNode)value;
		}

		internal static object GetSelectedNode(object obj)
		{
			return ((global::System.Windows.Forms.TreeView)obj).SelectedNode;
		}

		internal static object GetFieldConfigText()
		{
			return global::FVerticalVelocity.Properties.Resources.strFieldConfig;
		}

		internal static void SetControlEnabled(object obj, bool value)
		{
			((global::System.Windows.Forms.Control)obj).Enabled = value;
		}

		internal static object GetPlaybackConfigText()
		{
			return global::FVerticalVelocity.Properties.Resources.strPlaybackConfig;
		}

		internal static void CopyFile(object obj, object otherDirectory, bool value)
		{
			// With the flag false an existing destination throws IOException; with true it is
			// overwritten.
			global::System.IO.File.Copy((string)obj, (string)otherDirectory, value);
		}

		internal static object GetTestText()
		{
			return global::FVerticalVelocity.Properties.Resources.strTest;
		}

		internal static void SetNodeName(object obj, object value)
		{
			((global::System.Windows.Forms.TreeNode)obj).Name = (string)value;
		}

		internal static int AddNode(object obj, object value)
		{
			// Returns the index at which the node was added.
			return ((global::System.Windows.Forms.TreeNodeCollection)obj).Add((global::System.Windows.Forms.TreeNode)value);
		}

		internal static void SetNodeTag(object obj, object value)
		{
			((global::System.Windows.Forms.TreeNode)obj).Tag = value;
		}

		internal static object GetNodeByKey(object obj, object arg2)
		{
			// Looks up a direct child by its Name key, not its Text; the match ignores case, and a
			// missing key gives null.
			return ((global::System.Windows.Forms.TreeNodeCollection)obj)[(string)arg2];
		}

		internal static void RemoveNode(object obj)
		{
			((global::System.Windows.Forms.TreeNode)obj).Remove();
		}

		internal static object TrimString(object obj)
		{
			return ((string)obj).Trim();
		}

		internal static void DeleteFile(object obj)
		{
			// A path that does not exist is not an error here, but a missing directory or a file
			// in use throws.
			global::System.IO.File.Delete((string)obj);
		}

		internal static void RemoveLineAt(object obj, int value)
		{
			((global::System.Collections.Generic.List<global::FCollector.DataStruct.FSurveyLine>)obj).RemoveAt(value);
		}

		internal static object GetCancelEventNode(object obj)
		{
			return ((global::System.Windows.Forms.TreeViewCancelEventArgs)obj).Node;
		}

		internal static object GetPrevNode(object obj)
		{
			return ((global::System.Windows.Forms.TreeNode)obj).PrevNode;
		}

		internal static object SplitString(object obj, object value)
		{
			// A null or empty separator array splits on whitespace, and adjacent separators
			// produce empty entries.
			return ((string)obj).Split((char[])value);
		}

		internal static void SetCancel(object obj, bool value)
		{
			((global::System.ComponentModel.CancelEventArgs)obj).Cancel = value;
		}

		internal static object GetEventNode(object obj)
		{
			return ((global::System.Windows.Forms.TreeViewEventArgs)obj).Node;
		}

		internal static bool GetNodeChecked(object obj)
		{
			return ((global::System.Windows.Forms.TreeNode)obj).Checked;
		}

		internal static object GetDrawEventNode(object obj)
		{
			return ((global::System.Windows.Forms.DrawTreeNodeEventArgs)obj).Node;
		}

		internal static int GetNodeImageIndex(object obj)
		{
			return ((global::System.Windows.Forms.TreeNode)obj).ImageIndex;
		}

		internal static void SetDrawDefault(object obj, bool value)
		{
			((global::System.Windows.Forms.DrawTreeNodeEventArgs)obj).DrawDefault = value;
		}

		internal static global::System.IntPtr GetNodeHandle(object obj)
		{
			return ((global::System.Windows.Forms.TreeNode)obj).Handle;
		}

		internal static global::System.IntPtr GetControlHandle(object obj)
		{
			// Reading Handle creates the window handle if it does not exist yet.
			return ((global::System.Windows.Forms.Control)obj).Handle;
		}

		internal static void DisposeWindow(object obj, bool value)
		{
			((global::FVerticalVelocity.FVerticalProjectInfo)obj).Dispose(value);
		}

		internal static global::System.Type GetTypeFromHandle(global::System.RuntimeTypeHandle value)
		{
			return global::System.Type.GetTypeFromHandle(value);
		}

		internal static void SuspendControlLayout(object obj)
		{
			((global::System.Windows.Forms.Control)obj).SuspendLayout();
		}

		internal static void SuspendLayoutOf(object obj)
		{
			((global::System.Windows.Forms.Control)obj).SuspendLayout();
		}

		internal static void ApplyResources(object obj, object value, object arg3)
		{
			((global::System.ComponentModel.ComponentResourceManager)obj).ApplyResources(value, (string)arg3);
		}

		internal static object GetToolStripItems(object obj)
		{
			return ((global::System.Windows.Forms.ToolStrip)obj).Items;
		}
	}
}
