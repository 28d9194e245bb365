/*
 * Thin static adapters that let the form's other code reach timers, resource strings, dialogs,
 * processes, docking panels, device drivers and the garbage collector through untyped object
 * arguments. Each wrapper casts its arguments to one concrete type and forwards to a single
 * member, so passing an object of the wrong type fails with InvalidCastException at the call. No
 * wrapper keeps state of its own; any needed call order, such as enumerator stepping or layout
 * suspension, is left to the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;
using FVerticalVelocity.FunctionClass;
using WeifenLuo.WinFormsUI.Docking;
using HCollector.FunctionClass;
using FDeviceDriver;
using FVerticalVelocity;

namespace IFlow
{
	public partial class FixedPointOfVerticalForm : Form
	{
		/// <summary>
		/// The Windows Forms timer rejects an interval below 1 with ArgumentOutOfRangeException, so
		/// b must be at least one millisecond.
		/// </summary>
		internal static void SetTimerInterval(object a, int b)
		{
			((System.Windows.Forms.Timer)a).Interval = b;
		}

		/// <summary>
		/// The handler is cast to EventHandler before subscribing; a null b adds nothing, because
		/// combining a delegate with null leaves the invocation list unchanged.
		/// </summary>
		internal static void AddTimerTick(object a, object b)
		{
			((System.Windows.Forms.Timer)a).Tick += (EventHandler)b;
		}

		internal static object GetNullProjectText()
		{
			// Resource texts are read through the generated resource class each time, so the
			// returned text follows whatever culture that class is set to when called.
			return global::FVerticalVelocity.Properties.Resources.strNullProject;
		}

		internal static object GetNoDataText()
		{
			return global::FVerticalVelocity.Properties.Resources.strNoData;
		}

		internal static void DisplaySummary(object a)
		{
			((FVerticalSummary)a).Display();
		}

		/// <summary>
		/// Create captures the current SynchronizationContext, if any, and reports the start of an
		/// async-void operation to it, so the caller must use this builder for the whole operation.
		/// </summary>
		internal static AsyncVoidMethodBuilder CreateAsyncVoidBuilder()
		{
			return AsyncVoidMethodBuilder.Create();
		}

		internal static void SaveSurveyResult(object a, object b)
		{
			((FVerticalResult)a).SaveResult((FSurveyLine)b);
		}

		internal static object GetRecordingText()
		{
			return global::FVerticalVelocity.Properties.Resources.strRecording;
		}

		internal static object GetPlaybackAutoText()
		{
			return global::FVerticalVelocity.Properties.Resources.strPlaybackAuto;
		}

		internal static void DoEvents()
		{
			// Pumps pending window messages on the calling thread; event handlers can run
			// re-entrantly before this returns.
			Application.DoEvents();
		}

		internal static object GetCultureName(object a)
		{
			return ((global::System.Globalization.CultureInfo)a).Name;
		}

		internal static object GetControls(object a)
		{
			return ((Control)a).Controls;
		}

		internal static object GetElementEnumerator(object a)
		{
			// Returns a non-generic IEnumerator; it is meant to be driven with EnumeratorMoveNext
			// and GetEnumeratorCurrent below.
			return ((System.Windows.Forms.Layout.ArrangedElementCollection)a).GetEnumerator();
		}

		internal static object GetEnumeratorCurrent(object a)
		{
			// Per the IEnumerator contract, Current is only meaningful after a MoveNext call has
			// returned true.
			return ((global::System.Collections.IEnumerator)a).Current;
		}

		internal static bool EnumeratorMoveNext(object a)
		{
			// Returns false once the sequence is exhausted; callers loop while this is true and
			// read Current inside the loop.
			return ((global::System.Collections.IEnumerator)a).MoveNext();
		}

		internal static void ClearControls(object a)
		{
			((Control.ControlCollection)a).Clear();
		}

		internal static void DisposeComponent(object a)
		{
			((Component)a).Dispose();
		}

		internal static void ClearDockContentMap(object a)
		{
			((Dictionary<ToolStripMenuItem, DockContent>)a).Clear();
		}

		internal static void CollectGarbage()
		{
			// Forces a full collection; paired with WaitForPendingFinalizers below so that
			// finalizers queued by this collection have finished before the caller moves on.
			GC.Collect();
		}

		internal static void WaitForPendingFinalizers()
		{
			// Blocks until the finalizer queue is empty; objects released only by those finalizers
			// need another CollectGarbage to be reclaimed.
			GC.WaitForPendingFinalizers();
		}

		internal static void InitProjectLanguage(object a)
		{
			((global::FVerticalVelocity.FVerticalProjectInfo)a).LanguageInit();
		}

		internal static object GetCurIflowInfo(object a)
		{
			return ((FSurveyLine)a).CurIflowInfo;
		}

		internal static void SetCurIflowInfo(object a, object b)
		{
			((FSurveyLine)a).CurIflowInfo = (iFlowInfo)b;
		}

		internal static object GetChildControls(object a)
		{
			// Returns the same collection as GetControls.
			return ((Control)a).Controls;
		}

		internal static void SetPanelPane(object a, object b)
		{
			((DockContent)a).PanelPane = (DockPane)b;
		}

		internal static void CloseForm(object a)
		{
			((Form)a).Close();
		}

		internal static void RemoveItemClick(object a, object b)
		{
			((ToolStripItem)a).Click -= (EventHandler)b;
		}

		internal static void RemoveProjectChange(object a, object b)
		{
			((FVerticalProjectInfo)a).OnProjectChange -= (Action)b;
		}

		internal static void RemoveInitNewProjectAndLoading(object a, object b)
		{
			((FVerticalProjectInfo)a).InitNewProjectAndLoading -= (Action)b;
		}

		internal static void RemoveCloseCurProject(object a, object b)
		{
			((global::FVerticalVelocity.FVerticalProjectInfo)a).CloseCurProject -= (Action)b;
		}

		internal static void RemoveFormClosing(object a, object b)
		{
			((Form)a).FormClosing -= (FormClosingEventHandler)b;
		}

		internal static void RemoveFormLoad(object a, object b)
		{
			((Form)a).Load -= (EventHandler)b;
		}

		internal static object GetTransferText()
		{
			return global::FVerticalVelocity.Properties.Resources.strTransfer;
		}

		internal static object GetTipsText()
		{
			return global::FVerticalVelocity.Properties.Resources.strTips;
		}

		internal static DialogResult ShowMessageWithIcon(object a, object b, MessageBoxButtons d, MessageBoxIcon e)
		{
			return MessageBox.Show((string)a, (string)b, d, e);
		}

		internal static object GetProcessesByName(object a)
		{
			// Returns a Process array, which is empty rather than null when no running process has
			// that name.
			return Process.GetProcessesByName((string)a);
		}

		internal static object StartProcess(object a)
		{
			// Process.Start can return null when no new process is started, so callers must check
			// the result before using it.
			return Process.Start((string)a);
		}

		internal static void CloseOwnerForm(object a)
		{
			((Form)a).Close();
		}

		internal static object GetOpenProjectTipsText()
		{
			return global::FVerticalVelocity.Properties.Resources.strOpenProjectTips;
		}

		internal static object GetFileExtension(object a)
		{
			// The extension includes its leading period, e.g. "run.xml" gives ".xml".
			return global::System.IO.Path.GetExtension((string)a);
		}

		internal static object GetSaveProgramText()
		{
			return global::FVerticalVelocity.Properties.Resources.strSavepgm;
		}

		internal static DialogResult ShowMessage(object a, object b, MessageBoxButtons d)
		{
			return MessageBox.Show((string)a, (string)b, d);
		}

		internal static object GetParentDirectory(object a)
		{
			// Parent is null when the directory is a root, so the result must be checked before
			// its name is read.
			return ((global::System.IO.DirectoryInfo)a).Parent;
		}

		internal static object GetFileSystemName(object a)
		{
			return ((global::System.IO.FileSystemInfo)a).Name;
		}

		internal static object GetSaveFileText()
		{
			return global::FVerticalVelocity.Properties.Resources.strSaveFile;
		}

		internal static void SetDialogTitle(object a, object b)
		{
			((FileDialog)a).Title = (string)b;
		}

		internal static void SetDialogFilter(object a, object b)
		{
			((FileDialog)a).Filter = (string)b;
		}

		internal static void SetDialogInitialDirectory(object a, object b)
		{
			((FileDialog)a).InitialDirectory = (string)b;
		}

		internal static void SetDialogRestoreDirectory(object a, bool b)
		{
			((FileDialog)a).RestoreDirectory = b;
		}

		internal static void SetDialogFileName(object a, object b)
		{
			((FileDialog)a).FileName = (string)b;
		}

		internal static DialogResult ShowFileDialog(object a)
		{
			// Blocks until the user closes the dialog; only a DialogResult.OK return means
			// GetDialogFileName holds the chosen path.
			return ((CommonDialog)a).ShowDialog();
		}

		internal static object GetDialogFileName(object a)
		{
			return ((FileDialog)a).FileName;
		}

		internal static bool SaveTaskParamV3(object a, object b)
		{
			// The boolean from SaveParamV3 is passed through unchanged for the caller to report
			// success or failure.
			return ((iFlowTask)a).SaveParamV3((string)b);
		}

		internal static object GetSaveSucceededText()
		{
			return global::FVerticalVelocity.Properties.Resources.strSaveSuccessed;
		}

		internal static object GetPreparingText()
		{
			return global::FVerticalVelocity.Properties.Resources.strpreparing;
		}

		internal static Color GetRedColor()
		{
			// Returns a known color value; the three status color wrappers are used with
			// SetItemForeColor to color a tool strip item.
			return Color.Red;
		}

		internal static void SetItemForeColor(object a, Color b)
		{
			((global::System.Windows.Forms.ToolStripItem)a).ForeColor = b;
		}

		internal static object GetReadyText()
		{
			return global::FVerticalVelocity.Properties.Resources.strReady;
		}

		internal static Color GetBlueColor()
		{
			return Color.Blue;
		}

		internal static object GetCollectingText()
		{
			return global::FVerticalVelocity.Properties.Resources.strCollecting;
		}

		internal static Color GetGreenColor()
		{
			return Color.Green;
		}

		internal static object GetPlaybackText()
		{
			return global::FVerticalVelocity.Properties.Resources.strPlayback;
		}

		internal static object GetAutoPlaybackText()
		{
			return global::FVerticalVelocity.Properties.Resources.strAutoPlayback;
		}

		internal static object GetStatusNoneText()
		{
			return global::FVerticalVelocity.Properties.Resources.strStatusNone;
		}

		internal static object GetStatusNoProjectSendText()
		{
			return global::FVerticalVelocity.Properties.Resources.strStatusNoProjectSend;
		}

		internal static object GetStatusPlaybackText()
		{
			return global::FVerticalVelocity.Properties.Resources.strStatusPlayback;
		}

		internal static object GetStatusPlaybackAutoText()
		{
			return global::FVerticalVelocity.Properties.Resources.strStatusPlaybackAuto;
		}

		internal static object GetStatusReadyText()
		{
			return global::FVerticalVelocity.Properties.Resources.strStatusReady;
		}

		internal static object GetStatusRecordingText()
		{
			return global::FVerticalVelocity.Properties.Resources.strStatusRecording;
		}

		internal static bool StringEquals(object a, object b)
		{
			// The string equality operator compares ordinally and accepts nulls: two nulls are
			// equal, while null and any non-null string are not.
			return (string)a == (string)b;
		}

		internal static object GetSoftwareInfoText()
		{
			return global::FVerticalVelocity.Properties.Resources.strSorftWareInfo;
		}

		internal static void SetControlText(object a, object b)
		{
			((Control)a).Text = (string)b;
		}

		internal static double ParseDouble(object a)
		{
			// double.Parse uses the current culture, so "1.5" parses to 1.5 under an
			// invariant-style culture but throws FormatException where the decimal separator is a
			// comma; a null string throws ArgumentNullException.
			return double.Parse((string)a);
		}

		internal static object GetNoPortText()
		{
			return global::FVerticalVelocity.Properties.Resources.strNoPort;
		}

		internal static bool SaveTaskDeviceParam(object a, object b)
		{
			return ((iFlowTask)a).SaveDeviceParam((string)b);
		}

		internal static object GetConnectTips1Text()
		{
			return global::FVerticalVelocity.Properties.Resources.strConnectTips1;
		}

		internal static object GetConnectTips2Text()
		{
			return global::FVerticalVelocity.Properties.Resources.strConnectTips2;
		}

		internal static object GetConnectTips3Text()
		{
			return global::FVerticalVelocity.Properties.Resources.strConnectTips3;
		}

		internal static object GetConnectTips4Text()
		{
			return global::FVerticalVelocity.Properties.Resources.strConnectTips4;
		}

		internal static object GetConnectTips5Text()
		{
			return global::FVerticalVelocity.Properties.Resources.strConnectTips5;
		}

		internal static object GetErrorText()
		{
			return global::FVerticalVelocity.Properties.Resources.strError;
		}

		internal static object OpenIFlowDeviceAuto(object a)
		{
			// Hands the device to the driver manager's automatic open and returns whatever object
			// it produces, untyped.
			return FDeviceManager.OpenQuadatiaIFlowAuto((IFlowDevice)a);
		}

		internal static bool ProtocolHandshake(object a, object b)
		{
			// Returns the protocol's handshake result over the given communication channel; false
			// means the handshake did not succeed.
			return ((ProtocolIFlow)a).Handshake((global::QUADATIA.CommunicationLibrary.ICommunication)b);
		}

		internal static void ReleaseProtocolAnalysisThread(object a)
		{
			((ProtocolIFlow)a).ReleaseAnalysisThread();
		}

		internal static bool CloseReceiver(object a)
		{
			return ((ReceiveEx<global::FDeviceDriver.ProtocolIFlow, global::FCollector.DataStruct.ADPInfo>)a).Close();
		}

		/// <summary>
		/// Despite the receiver name, the argument is cast to QuadatiaIFlow and that object is
		/// disposed.
		/// </summary>
		internal static void DisposeReceiver(object a)
		{
			((global::FDeviceDriver.QuadatiaIFlow)a).Dispose();
		}

		internal static void SleepMilliseconds(int a)
		{
			// Blocks the calling thread; on the UI thread the window stops repainting and handling
			// input for that many milliseconds.
			Thread.Sleep(a);
		}

		internal static void DisposeForm(object a, bool b)
		{
			((FixedPointOfVerticalForm)a).Dispose(b);
		}

		internal static void SuspendControlLayout(object a)
		{
			((Control)a).SuspendLayout();
		}

		internal static void SuspendPanelLayout(object a)
		{
			((Control)a).SuspendLayout();
		}

		internal static void SetAllowFloatOnDoubleClick(object a, bool b)
		{
			((DockPanel)a).AllowFloatOnDoubleClick = b;
		}

		internal static void ApplyResources(object a, object b, object d)
		{
			((ComponentResourceManager)a).ApplyResources(b, (string)d);
		}

		internal static void SetControlName(object a, object b)
		{
			((Control)a).Name = (string)b;
		}

		internal static Color GetControlColor()
		{
			// System colors follow the current Windows color scheme instead of a fixed value.
			return SystemColors.Control;
		}

		internal static void SetToolStripBackColor(object a, Color b)
		{
			((ToolStrip)a).BackColor = b;
		}

		internal static void AddToolStripItems(object a, object b)
		{
			((ToolStripItemCollection)a).AddRange((ToolStripItem[])b);
		}

		internal static void SetItemName(object a, object b)
		{
			((global::System.Windows.Forms.ToolStripItem)a).Name = (string)b;
		}

		internal static object GetNewProjectImage()
		{
			return global::FVerticalVelocity.Properties.Resources.NewProject;
		}

		internal static object GetOpenFileImage()
		{
			return global::FVerticalVelocity.Properties.Resources.OpenFile;
		}

		internal static object GetConnectsImage()
		{
			return global::FVerticalVelocity.Properties.Resources.Connects;
		}

		internal static void SetMenuItemCheckState(object a, CheckState b)
		{
			((ToolStripMenuItem)a).CheckState = b;
		}

		internal static object GetStartLaunchImage()
		{
			return global::FVerticalVelocity.Properties.Resources.StartLanuch;
		}

		internal static object GetStopLaunchImage()
		{
			return global::FVerticalVelocity.Properties.Resources.StopLanuch;
		}

		internal static object GetTransferImage()
		{
			return global::FVerticalVelocity.Properties.Resources.Transfer;
		}

		internal static Color GetWindowColor()
		{
			return SystemColors.Window;
		}

		internal static void SetControlBackColor(object a, Color b)
		{
			((Control)a).BackColor = b;
		}

		internal static void SetDockBackColor(object a, Color b)
		{
			((DockPanel)a).DockBackColor = b;
		}

		internal static void SetDockLeftPortion(object a, double b)
		{
			((DockPanel)a).DockLeftPortion = b;
		}

		internal static void SetDockRightPortion(object a, double b)
		{
			((DockPanel)a).DockRightPortion = b;
		}

		internal static void SetDocumentStyle(object a, DocumentStyle b)
		{
			((DockPanel)a).DocumentStyle = b;
		}
	}
}
