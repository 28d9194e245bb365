/*
 * Static helpers that each take object arguments, cast them to a concrete type and make one
 * framework or project-library call, returning the result as object or a primitive. The rest of
 * the window reaches resource strings, tree view nodes, file dialogs, survey files and layout
 * calls through these uniform signatures. No helper keeps state. An argument of the wrong type
 * raises InvalidCastException at the cast, before the wrapped member runs. DelegateCache holds
 * delegate fields plus instance methods whose signatures match them, and ClosureState bundles the
 * window with an integer index.
 */
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FProjectTask.Properties;
using FSurvey.Controls;
using FSurveyLib;
using HCollector.FunctionClass;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Security.Cryptography;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace FProjectTask
{
	public partial class ProjectInfo : BaseWindow
	{
		/// <summary>
		/// Returns the MethodBase of this helper itself, because GetCurrentMethod reports the
		/// method that calls it; pass the result to GetDeclaringType or GetMemberName.
		/// </summary>
		internal static object GetCurrentMethodInfo()
		{
			return MethodBase.GetCurrentMethod();
		}

		/// <summary>
		/// Throws InvalidCastException unless the argument is a MemberInfo, such as the value from
		/// GetCurrentMethodInfo.
		/// </summary>
		internal static Type GetDeclaringType(object member)
		{
			return ((MemberInfo)member).DeclaringType;
		}

		internal static object GetMemberName(object member)
		{
			return ((MemberInfo)member).Name;
		}

		/// <summary>
		/// The argument must be a string array; null elements become empty text, so { "a", null,
		/// "b" } gives "ab".
		/// </summary>
		internal static object ConcatStrings(object values)
		{
			return string.Concat((string[])values);
		}

		internal static object GetInvalidFileNameChars()
		{
			return Path.GetInvalidFileNameChars();
		}

		/// <summary>
		/// Returns -1 when the text holds none of the given characters, so a check against
		/// Path.GetInvalidFileNameChars() finds a valid name only on -1; "a/b" gives 1.
		/// </summary>
		internal static int FindInvalidCharIndex(object text, object anyOf)
		{
			return ((string)text).IndexOfAny((char[])anyOf);
		}

		internal static object GetInvalidSymbolText()
		{
			return Resources.strInvaildSymbol;
		}

		/// <summary>
		/// Lowercases with invariant culture rules, so the result does not depend on the user's
		/// regional settings.
		/// </summary>
		internal static object ToLowerText(object text)
		{
			return ((string)text).ToLowerInvariant();
		}

		internal static bool LoadFlowParamOne(object task, object file)
		{
			return ((iFlowTask)task).LoadParam1((string)file);
		}

		internal static bool LoadFlowParam(object task, object file)
		{
			return ((iFlowTask)task).LoadParam((string)file);
		}

		internal static object ResolveDamPath(object path, object projectName)
		{
			return IFlowSys.GetProjectDamPath((string)path, (string)projectName);
		}

		internal static bool LoadCoordParam(object coord, object file)
		{
			return ((HiMaxCoord)coord).LoadParam((string)file);
		}

		/// <summary>
		/// Array.Clone makes a shallow copy: the new array holds the same element references as the
		/// original.
		/// </summary>
		internal static object CloneArray(object array)
		{
			return ((Array)array).Clone();
		}

		internal static object GetStationFlowText()
		{
			return Resources.strStationFlow;
		}

		/// <summary>
		/// Expands the node and every descendant, not just its first level.
		/// </summary>
		internal static void ExpandTreeNode(object node)
		{
			((TreeNode)node).ExpandAll();
		}

		/// <summary>
		/// NodeFont is null when the node inherits the tree view's font, and passing that null to
		/// GetFontSize throws NullReferenceException.
		/// </summary>
		internal static object GetNodeFont(object node)
		{
			return ((TreeNode)node).NodeFont;
		}

		internal static float GetFontSize(object font)
		{
			return ((Font)font).Size;
		}

		internal static object GetDefaultFontName()
		{
			return Resources.strSimSun;
		}

		internal static void SubscribeStopAutoPlay(object configuration, object handler)
		{
			((Configuration)configuration).StopAutoPalying += (Action)handler;
		}

		internal static void SetSelectedNode(object treeView, object node)
		{
			((TreeView)treeView).SelectedNode = (TreeNode)node;
		}

		internal static object GetSelectedNode(object treeView)
		{
			return ((TreeView)treeView).SelectedNode;
		}

		/// <summary>
		/// Returns null for the first sibling in a collection, so callers walking backwards must
		/// stop on null.
		/// </summary>
		internal static object GetPrevNode(object node)
		{
			return ((TreeNode)node).PrevNode;
		}

		/// <summary>
		/// An empty or null character array makes TrimEnd strip trailing white space instead.
		/// </summary>
		internal static object TrimEndChars(object text, object trimChars)
		{
			return ((string)text).TrimEnd((char[])trimChars);
		}

		/// <summary>
		/// An empty or null separator array makes Split break on white space; adjacent separators
		/// yield empty entries, so "a,,b" split on ',' gives three parts.
		/// </summary>
		internal static object SplitByChars(object text, object separator)
		{
			return ((string)text).Split((char[])separator);
		}

		internal static void SetControlEnabled(object control, bool enabled)
		{
			((Control)control).Enabled = enabled;
		}

		/// <summary>
		/// With overwrite false, an existing destination raises IOException; a missing source
		/// raises FileNotFoundException.
		/// </summary>
		internal static void CopyFile(object sourceFileName, object destFileName, bool overwrite)
		{
			File.Copy((string)sourceFileName, (string)destFileName, overwrite);
		}

		internal static void SetNodeName(object node, object name)
		{
			((TreeNode)node).Name = (string)name;
		}

		internal static void RemoveTreeNode(object node)
		{
			((TreeNode)node).Remove();
		}

		internal static object TrimText(object text)
		{
			return ((string)text).Trim();
		}

		/// <summary>
		/// Throws ArgumentOutOfRangeException when index is negative or not below the list's Count.
		/// </summary>
		internal static void RemoveSurveyLineAt(object lines, int index)
		{
			((List<FSurveyLine>)lines).RemoveAt(index);
		}

		internal static object GetCancelNode(object args)
		{
			return ((TreeViewCancelEventArgs)args).Node;
		}

		/// <summary>
		/// Setting Cancel to true on the BeforeExpand, BeforeCollapse or BeforeSelect arguments
		/// stops that tree change.
		/// </summary>
		internal static void SetCancel(object args, bool cancel)
		{
			((CancelEventArgs)args).Cancel = cancel;
		}

		internal static object GetDataBackPlayText()
		{
			return Resources.strDataIsBackPlay;
		}

		internal static object GetNotSupportLinesText()
		{
			return Resources.strNotSupportLinesOperate;
		}

		internal static void SetStartPosition(object form, FormStartPosition position)
		{
			((Form)form).StartPosition = position;
		}

		internal static object GetSurveyManageNullText()
		{
			return Resources.strSurveyManageIsNull;
		}

		internal static object GetConfirmSaveText()
		{
			return Resources.strSureToSave;
		}

		internal static object GetPromptCaption()
		{
			return Resources.strPromt;
		}

		internal static DialogResult ShowMessageBox(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show((string)text, (string)caption, buttons, icon);
		}

		internal static object GetFileFilterFormat()
		{
			return Resources.strFilterFormate;
		}

		internal static void SetFilterIndex(object dialog, int index)
		{
			((FileDialog)dialog).FilterIndex = index;
		}

		internal static void SetRestoreDirectory(object dialog, bool restore)
		{
			((FileDialog)dialog).RestoreDirectory = restore;
		}

		internal static bool GetCheckPathExists(object dialog)
		{
			return ((FileDialog)dialog).CheckPathExists;
		}

		internal static bool SaveSurveyFile(object manager, object file)
		{
			return ((FSurveyLineManager)manager).SaveCreateFile((string)file);
		}

		internal static object GetCurrentSurveyFile(object manager)
		{
			return ((FSurveyLineManager)manager).CurSurveyFile;
		}

		internal static object CloneSurveyLine(object line)
		{
			return ((FSurveyLine)line).Clone();
		}

		internal static void ClearFlowInfos(object flowInfos)
		{
			((List<iFlowInfo>)flowInfos).Clear();
		}

		internal static bool WriteFlowInfo(object surveyFile, object flowInfo)
		{
			return ((FSurveyFile)surveyFile).Write1((iFlowInfo)flowInfo);
		}

		internal static bool WriteParamSet(object surveyFile, ParaSet paraSet)
		{
			return ((FSurveyFile)surveyFile).Write(paraSet);
		}

		internal static void CloseBinaryFile(object binaryFile)
		{
			((CBinaryFile)binaryFile).Close();
		}

		internal static object GetFileSaveSuccessText()
		{
			return Resources.strFileSaveSuccess;
		}

		internal static object GetFileSaveFailedText()
		{
			return Resources.strFileSaveFailed;
		}

		internal static object GetOriginalAdpData(object flowInfo)
		{
			return ((iFlowInfo)flowInfo).OriADPData;
		}

		internal static object GetFixedLeader(object adpInfo)
		{
			return ((ADPInfo)adpInfo).FixedLeader;
		}

		internal static object GetPingCount(object fixedLeader)
		{
			return ((ADPDS_Fix_FixLeader)fixedLeader).PingCount;
		}

		/// <summary>
		/// Convert.ToInt32 returns 0 for a null string, throws FormatException for non-numeric text
		/// and OverflowException beyond the Int32 range, so "2147483648" fails.
		/// </summary>
		internal static int ParseInt(object value)
		{
			return Convert.ToInt32((string)value);
		}

		internal static object GetDeleteText()
		{
			return Resources.strDelete;
		}

		/// <summary>
		/// Compares ordinally and case-sensitively; a null first argument throws
		/// NullReferenceException, while a null second one returns false.
		/// </summary>
		internal static bool StringEquals(object text, object value)
		{
			return ((string)text).Equals((string)value);
		}

		internal static void ReloadRecords(object line)
		{
			((FSurveyLine)line).ReloadRecordListData();
		}

		internal static bool DeleteSurveyLine(object manager, object file)
		{
			return ((FSurveyLineManager)manager).DeleteLine1((string)file);
		}

		internal static object GetDeleteFileTips()
		{
			return Resources.strDeleteFileTips;
		}

		internal static ParaSet GetBackPara(object detect)
		{
			return ((MovingBedDetect)detect).BackPara;
		}

		internal static object GetEventNode(object args)
		{
			return ((TreeViewEventArgs)args).Node;
		}

		internal static bool IsNodeChecked(object node)
		{
			return ((TreeNode)node).Checked;
		}

		internal static object GetDrawNode(object args)
		{
			return ((DrawTreeNodeEventArgs)args).Node;
		}

		internal static int GetImageIndex(object node)
		{
			return ((TreeNode)node).ImageIndex;
		}

		/// <summary>
		/// With DrawDefault true the tree view draws the node itself after an OwnerDraw event;
		/// false leaves all painting to the handler.
		/// </summary>
		internal static void SetDrawDefault(object args, bool drawDefault)
		{
			((DrawTreeNodeEventArgs)args).DrawDefault = drawDefault;
		}

		internal static IntPtr GetNodeHandle(object node)
		{
			return ((TreeNode)node).Handle;
		}

		internal static IntPtr GetControlHandle(object control)
		{
			return ((Control)control).Handle;
		}

		internal static object GetDeviceNotConnectedText()
		{
			return Resources.strDeviceNotConnected;
		}

		internal static bool IsControlDisposed(object control)
		{
			return ((Control)control).IsDisposed;
		}

		internal static void BringControlToFront(object control)
		{
			((Control)control).BringToFront();
		}

		/// <summary>
		/// Returns false when the control cannot take focus, for example when it is hidden or
		/// disabled.
		/// </summary>
		internal static bool FocusControl(object control)
		{
			return ((Control)control).Focus();
		}

		/// <summary>
		/// Calls the window's protected Dispose(bool); true frees managed components as well as
		/// unmanaged handles.
		/// </summary>
		internal static void DisposeWindow(object window, bool disposing)
		{
			((ProjectInfo)window).Dispose(disposing);
		}

		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			return MetadataResolution.TokenResolver.GetTypeHandle(token);
		}

		/// <summary>
		/// Converts the handle from ResolveTypeHandle into a Type object.
		/// </summary>
		internal static Type ToTypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		/// <summary>
		/// SuspendLayout calls nest, and layout runs again only after a matching ResumeLayout for
		/// each one.
		/// </summary>
		internal static void SuspendControlLayout(object control)
		{
			((Control)control).SuspendLayout();
		}

		/// <summary>
		/// Calls SuspendLayout exactly like SuspendControlLayout, so it must likewise be paired
		/// with a resume call.
		/// </summary>
		internal static void BeginControlLayout(object control)
		{
			((Control)control).SuspendLayout();
		}

		/// <summary>
		/// Copies the localized property values stored under objectName, such as Text or Size, onto
		/// the given object.
		/// </summary>
		internal static void ApplyResourceText(object resources, object value, object objectName)
		{
			((ComponentResourceManager)resources).ApplyResources(value, (string)objectName);
		}

		internal static object GetToolStripItems(object toolStrip)
		{
			return ((ToolStrip)toolStrip).Items;
		}

		/// <summary>
		/// The value must be a ToolStripItem array; the items are appended in array order.
		/// </summary>
		internal static void AddToolStripItems(object items, object value)
		{
			((ToolStripItemCollection)items).AddRange((ToolStripItem[])value);
		}

		internal static void SetControlName(object control, object name)
		{
			((Control)control).Name = (string)name;
		}

		internal static object GetNewProjectResource()
		{
			return Resources.NewProject;
		}

		internal static void SetToolStripImage(object item, object image)
		{
			((ToolStripItem)item).Image = (Image)image;
		}

		internal static void SetToolStripItemName(object item, object name)
		{
			((ToolStripItem)item).Name = (string)name;
		}

		internal static void SubscribeToolStripClick(object item, object handler)
		{
			((ToolStripItem)item).Click += (EventHandler)handler;
		}

		internal static object GetOpenFileResource()
		{
			return Resources.OpenFile;
		}

		internal static object GetDeleteLineResource()
		{
			return Resources.delLine;
		}

		internal static void SetTreeItemHeight(object treeView, int height)
		{
			((TreeView)treeView).ItemHeight = height;
		}

		/// <summary>
		/// Returns null when the resource manager has no entry with that name.
		/// </summary>
		internal static object GetResourceObject(object resourceManager, object name)
		{
			return ((ResourceManager)resourceManager).GetObject((string)name);
		}

		internal static void AddTreeNodes(object nodes, object value)
		{
			((TreeNodeCollection)nodes).AddRange((TreeNode[])value);
		}

		internal static void SetPanelOrientation(object panel, Orientation orientation)
		{
			((ToolStripPanel)panel).Orientation = orientation;
		}

		internal static void SetPanelRowMargin(object panel, Padding margin)
		{
			((ToolStripPanel)panel).RowMargin = margin;
		}

		internal static void SetAutoScaleMode(object container, AutoScaleMode mode)
		{
			((ContainerControl)container).AutoScaleMode = mode;
		}

		internal static object GetChildControls(object control)
		{
			return ((Control)control).Controls;
		}

		internal static void RenameControl(object control, object name)
		{
			((Control)control).Name = (string)name;
		}

		internal static void SubscribeFormClosing(object form, object handler)
		{
			((Form)form).FormClosing += (FormClosingEventHandler)handler;
		}

		/// <summary>
		/// Passing true runs any pending layout immediately; false only clears the suspension and
		/// defers layout until a later PerformLayout.
		/// </summary>
		internal static void ResumeControlLayout(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}

		internal static void PerformControlLayout(object control)
		{
			((Control)control).PerformLayout();
		}

		/// <summary>
		/// Same effect as ResumeControlLayout; pair each call with an earlier suspend on the same
		/// control.
		/// </summary>
		internal static void ResumeDeferredLayout(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}

		internal static void PerformDeferredLayout(object control)
		{
			((Control)control).PerformLayout();
		}

		[Serializable]
		private sealed class DelegateCache
		{
			public static readonly DelegateCache Instance;
			/// <summary>
			/// Takes a flow info and returns a bool, the same shape as IsRecordFlow, for use as a
			/// filter predicate.
			/// </summary>
			public static Func<iFlowInfo, bool> IsRecordFilter;
			/// <summary>
			/// Maps a survey line to a string, the same shape as GetFilePath, for use as a
			/// projection.
			/// </summary>
			public static Func<FSurveyLine, string> FilePathSelector;

			/// <summary>
			/// Runs EnsureInitialized before Instance is created, so the warmup call has finished
			/// before the shared instance exists.
			/// </summary>
			static DelegateCache()
			{
				EnsureInitialized();
				Instance = new DelegateCache();
			}

			/// <summary>
			/// Calls EnsureInitialized again, so the warmup runs once for each construction, the
			/// static Instance included.
			/// </summary>
			public DelegateCache()
			{
				EnsureInitialized();
			}

			/// <summary>
			/// Returns the flow info's IsRecord flag, making the method usable as a filter that
			/// keeps only record flows.
			/// </summary>
			internal bool IsRecordFlow(iFlowInfo a)
			{
				return a.IsRecord;
			}

			internal string GetFilePath(FSurveyLine t)
			{
				return t.FilePath;
			}

			/// <summary>
			/// Delegates to Bootstrap.Bootstrapper.Warmup; both constructors call it before doing
			/// anything else.
			/// </summary>
			internal static void EnsureInitialized()
			{
				Bootstrap.Bootstrapper.Warmup();
			}

			internal static bool AlwaysTrue()
			{
				return true;
			}

			internal static bool AlwaysFalse()
			{
				return false;
			}
		}

		private sealed partial class ClosureState
		{
			public ProjectInfo Owner;
			public int Index;

			/// <summary>
			/// Calls InitializeHelpers before any code outside the constructor can read the fields.
			/// </summary>
			public ClosureState()
			{
				InitializeHelpers();
			}
		}
	}
}
