using FCollector;
using FCollector.DataStruct;
using FCollector.Functions;
using FSurvey.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using WeifenLuo.WinFormsUI.Docking;
namespace FSurvey.Controls
{
	public partial class PDDataForm : DockContent
	{
		/// <summary>
		/// Every helper here takes object and casts inside, so a wrong argument type fails at run
		/// time with InvalidCastException rather than at compile time. A null string casts to null
		/// and is then treated as empty.
		/// </summary>
		internal static bool IsNullOrEmptyString(object A_0)
		{
			return string.IsNullOrEmpty((string)A_0);
		}

		/// <summary>
		/// string.Concat treats a null operand as empty, so a null on either side never throws.
		/// </summary>
		internal static object ConcatStrings(object A_0, object A_1)
		{
			return string.Concat((string)A_0, (string)A_1);
		}

		/// <summary>
		/// A null argument throws NullReferenceException, unlike IsNullOrEmptyString.
		/// </summary>
		internal static int GetStringLength(object A_0)
		{
			return ((string)A_0).Length;
		}

		/// <summary>
		/// The PD22_OutData getters need a PD22_OutData instance. Any other type throws
		/// InvalidCastException.
		/// </summary>
		internal static float GetEarthVel(object A_0)
		{
			return ((PD22_OutData)A_0).EarthVel;
		}

		internal static float GetEarthDir(object A_0)
		{
			return ((PD22_OutData)A_0).EarthDir;
		}

		internal static void RefreshControl(object A_0)
		{
			((Control)A_0).Refresh();
		}

		internal static float GetBm1RngBtm(object A_0)
		{
			return ((PD22_OutData)A_0).Bm1RngBtm;
		}

		internal static float GetBm2RngBtm(object A_0)
		{
			return ((PD22_OutData)A_0).Bm2RngBtm;
		}

		internal static float GetBm3RngBtm(object A_0)
		{
			return ((PD22_OutData)A_0).Bm3RngBtm;
		}

		internal static float GetBm4RngBtm(object A_0)
		{
			return ((PD22_OutData)A_0).Bm4RngBtm;
		}

		internal static float GetSpeedOfSound(object A_0)
		{
			return ((PD22_OutData)A_0).SpeedOfSound;
		}

		internal static float GetPressDepth(object A_0)
		{
			return ((PD22_OutData)A_0).PressDepth;
		}

		internal static float GetSalinity(object A_0)
		{
			return ((PD22_OutData)A_0).Salinity;
		}

		internal static float GetTemperature(object A_0)
		{
			return ((PD22_OutData)A_0).Temperature;
		}

		internal static float GetPitch(object A_0)
		{
			return ((PD22_OutData)A_0).Pitch;
		}

		internal static float GetRoll(object A_0)
		{
			return ((PD22_OutData)A_0).Roll;
		}

		internal static float GetHeading(object A_0)
		{
			return ((PD22_OutData)A_0).Heading;
		}

		/// <summary>
		/// If SelectionStart and SelectionLength are set in that order, the pair selects a range.
		/// The text box clamps out-of-range values instead of throwing.
		/// </summary>
		internal static void SetSelectionStart(object A_0, int A_1)
		{
			((TextBoxBase)A_0).SelectionStart = A_1;
		}

		internal static void SetSelectionLength(object A_0, int A_1)
		{
			((TextBoxBase)A_0).SelectionLength = A_1;
		}

		internal static object GetControlFont(object A_0)
		{
			return ((Control)A_0).Font;
		}

		/// <summary>
		/// Applies only to the current selection, so set the selection first.
		/// </summary>
		internal static void SetSelectionFont(object A_0, object A_1)
		{
			((RichTextBox)A_0).SelectionFont = (Font)A_1;
		}

		internal static bool GetIsHidden(object A_0)
		{
			return ((DockContent)A_0).IsHidden;
		}

		internal static void InvokeMethod(object A_0)
		{
			((MethodInvoker)A_0).Invoke();
		}

		internal static void SetSelectedTab(object A_0, object A_1)
		{
			((TabControl)A_0).SelectedTab = (TabPage)A_1;
		}

		internal static void SetVisible(object A_0, bool A_1)
		{
			((Control)A_0).Visible = A_1;
		}

		internal static object GetControls(object A_0)
		{
			return ((Control)A_0).Controls;
		}

		internal static object GetControlsEnumerator(object A_0)
		{
			return ((ArrangedElementCollection)A_0).GetEnumerator();
		}

		/// <summary>
		/// Current is only valid after MoveEnumeratorNext has returned true. Calling it before the
		/// first MoveNext, or after MoveNext returned false, is invalid.
		/// </summary>
		internal static object GetEnumeratorCurrent(object A_0)
		{
			return ((IEnumerator)A_0).Current;
		}

		internal static bool MoveEnumeratorNext(object A_0)
		{
			return ((IEnumerator)A_0).MoveNext();
		}

		/// <summary>
		/// The enumerator from GetControlsEnumerator is disposed through this cast only if it
		/// implements IDisposable. Otherwise it throws InvalidCastException.
		/// </summary>
		internal static void DisposeObject(object A_0)
		{
			((IDisposable)A_0).Dispose();
		}

		internal static SurveyStatusType GetSurveyStatus(object A_0)
		{
			return ((iFlowTask)A_0).SurveyStatus;
		}

		internal static object GetRecordingText()
		{
			return Resources.strRecording;
		}

		internal static DialogResult ShowMessage(object A_0)
		{
			return MessageBox.Show((string)A_0);
		}

		/// <summary>
		/// Returns null for a root path or null input. Anything later that casts the result to
		/// string gets null, not an empty string.
		/// </summary>
		internal static object GetDirectoryName(object A_0)
		{
			return Path.GetDirectoryName((string)A_0);
		}

		internal static void SetInitialDirectory(object A_0, object A_1)
		{
			((FileDialog)A_0).InitialDirectory = (string)A_1;
		}

		internal static object GetPDTypeFileFilter()
		{
			return Resources.strPDTypeFile;
		}

		internal static void SetFilter(object A_0, object A_1)
		{
			((FileDialog)A_0).Filter = (string)A_1;
		}

		internal static DialogResult ShowFileDialog(object A_0)
		{
			return ((CommonDialog)A_0).ShowDialog();
		}

		internal static object GetFileName(object A_0)
		{
			return ((FileDialog)A_0).FileName;
		}

		/// <summary>
		/// The result keeps the leading dot, e.g. "x.pd22" gives ".pd22". It is empty when there is
		/// no extension and null for null input.
		/// </summary>
		internal static object GetExtension(object A_0)
		{
			return Path.GetExtension((string)A_0);
		}

		/// <summary>
		/// Throws ArgumentOutOfRangeException when the start index is past the end. An empty
		/// extension with a start index of 1 fails this way.
		/// </summary>
		internal static object GetSubstring(object A_0, int A_1)
		{
			return ((string)A_0).Substring(A_1);
		}

		/// <summary>
		/// Throws FormatException for non-digit text, OverflowException beyond the Int32 range and
		/// ArgumentNullException for null. Callers parsing file-extension text must expect these.
		/// </summary>
		internal static int ParseInt(object A_0)
		{
			return int.Parse((string)A_0);
		}

		/// <summary>
		/// Whatever ReadPDFile returns is passed on as object. The caller's later casts decide
		/// whether a wrong result type surfaces here or further on.
		/// </summary>
		internal static object ReadPDFile(object A_0, object A_1)
		{
			return ((FSurveyFile)A_0).ReadPDFile((string)A_1);
		}

		internal static object ClonePD(object A_0)
		{
			return ((ADPInfo)A_0).ClonePD();
		}

		internal static object GetPD3Data(object A_0)
		{
			return ((ADPInfo)A_0).PD3Data;
		}

		internal static void SetPDData(object A_0, object A_1)
		{
			((FSurveyLine)A_0).PDData = A_1;
		}

		internal static object GetPD4Data(object A_0)
		{
			return ((ADPInfo)A_0).PD4Data;
		}

		internal static object GetPD5Data(object A_0)
		{
			return ((ADPInfo)A_0).PD5Data;
		}

		internal static object GetPD10Data(object A_0)
		{
			return ((ADPInfo)A_0).PD10Data;
		}

		internal static object GetPD22Data(object A_0)
		{
			return ((ADPInfo)A_0).PD22Data;
		}

		internal static object GetPDStrData(object A_0)
		{
			return ((ADPInfo)A_0).PDStrData;
		}

		/// <summary>
		/// Passing true also releases managed components. Passing false is for finalizer-time
		/// cleanup only.
		/// </summary>
		internal static void DisposeForm(object A_0, bool A_1)
		{
			((PDDataForm)A_0).Dispose(A_1);
		}

		internal static Type GetTypeFromHandle(RuntimeTypeHandle A_0)
		{
			return Type.GetTypeFromHandle(A_0);
		}

		internal static void SuspendControlLayout(object A_0)
		{
			((Control)A_0).SuspendLayout();
		}

		internal static void SuspendFormLayout(object A_0)
		{
			((Control)A_0).SuspendLayout();
		}

		internal static void ApplyResources(object A_0, object A_1, object A_2)
		{
			((ComponentResourceManager)A_0).ApplyResources(A_1, (string)A_2);
		}

		internal static void AddControl(object A_0, object A_1)
		{
			((Control.ControlCollection)A_0).Add((Control)A_1);
		}

		internal static void SetControlName(object A_0, object A_1)
		{
			((Control)A_0).Name = (string)A_1;
		}

		/// <summary>
		/// An index outside the tab page count throws ArgumentOutOfRangeException.
		/// </summary>
		internal static void SetSelectedIndex(object A_0, int A_1)
		{
			((TabControl)A_0).SelectedIndex = A_1;
		}

		internal static void SetUseVisualStyleBackColor(object A_0, bool A_1)
		{
			((TabPage)A_0).UseVisualStyleBackColor = A_1;
		}

		internal static object GetToolStripItems(object A_0)
		{
			return ((ToolStrip)A_0).Items;
		}

		internal static void AddToolStripItems(object A_0, object A_1)
		{
			((ToolStripItemCollection)A_0).AddRange((ToolStripItem[])A_1);
		}

		internal static object GetOpenFileImage()
		{
			return Resources.OpenFile;
		}

		internal static void SetItemImage(object A_0, object A_1)
		{
			((ToolStripItem)A_0).Image = (Image)A_1;
		}

		internal static void SetItemName(object A_0, object A_1)
		{
			((ToolStripItem)A_0).Name = (string)A_1;
		}

		/// <summary>
		/// Each call adds another subscription. Calling it twice with the same handler makes the
		/// click run that handler twice.
		/// </summary>
		internal static void AddItemClick(object A_0, object A_1)
		{
			((ToolStripItem)A_0).Click += (EventHandler)A_1;
		}

		internal static void SetAutoScaleMode(object A_0, AutoScaleMode A_1)
		{
			((ContainerControl)A_0).AutoScaleMode = A_1;
		}

		internal static object GetFormControls(object A_0)
		{
			return ((Control)A_0).Controls;
		}

		internal static void SetDoubleBuffered(object A_0, bool A_1)
		{
			((PDDataForm)A_0).DoubleBuffered = A_1;
		}

		internal static void SetFormBorderStyle(object A_0, FormBorderStyle A_1)
		{
			((Form)A_0).FormBorderStyle = A_1;
		}

		internal static void SetHideOnClose(object A_0, bool A_1)
		{
			((DockContent)A_0).HideOnClose = A_1;
		}

		internal static void SetMaximizeBox(object A_0, bool A_1)
		{
			((Form)A_0).MaximizeBox = A_1;
		}

		internal static void SetMinimizeBox(object A_0, bool A_1)
		{
			((Form)A_0).MinimizeBox = A_1;
		}

		internal static void SetFormName(object A_0, object A_1)
		{
			((Control)A_0).Name = (string)A_1;
		}

		internal static void SetShowIcon(object A_0, bool A_1)
		{
			((Form)A_0).ShowIcon = A_1;
		}

		internal static void SetTopMost(object A_0, bool A_1)
		{
			((Form)A_0).TopMost = A_1;
		}

		/// <summary>
		/// Like the Click helper, repeated calls stack handlers for DockStateChanged and Load.
		/// </summary>
		internal static void AddDockStateChanged(object A_0, object A_1)
		{
			((DockContent)A_0).DockStateChanged += (EventHandler)A_1;
		}

		internal static void AddLoad(object A_0, object A_1)
		{
			((Form)A_0).Load += (EventHandler)A_1;
		}

		/// <summary>
		/// Each ResumeLayout must match an earlier SuspendLayout on the same control. Passing false
		/// defers layout until PerformLayout is called.
		/// </summary>
		internal static void ResumeControlLayout(object A_0, bool A_1)
		{
			((Control)A_0).ResumeLayout(A_1);
		}

		internal static void PerformControlLayout(object A_0)
		{
			((Control)A_0).PerformLayout();
		}

		internal static void ResumeFormLayout(object A_0, bool A_1)
		{
			((Control)A_0).ResumeLayout(A_1);
		}

		internal static void PerformFormLayout(object A_0)
		{
			((Control)A_0).PerformLayout();
		}

		internal static object GetUnitName(object A_0)
		{
			return UnitSystem.GetUnitName(A_0);
		}
	}
}
