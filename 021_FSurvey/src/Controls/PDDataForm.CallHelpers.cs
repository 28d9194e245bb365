/*
 * Gives the form's code one-line static entry points that take their arguments as object, cast
 * each to the exact type it needs, and do a single property read, assignment, event subscription
 * or method call. The helpers cover string handling, survey records (PD22_OutData, ADPInfo,
 * FSurveyLine), text selection, control enumeration, the open-file dialog, and designer-style
 * layout and resource setup. They hold no state of their own, so call order matters only where the
 * wrapped members require it: suspend before resume, MoveNext before Current, and setting the
 * selection before its font. An argument of the wrong runtime type throws InvalidCastException at
 * the cast.
 */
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
		/// string.IsNullOrEmpty treats a null argument as empty, so null returns true instead of
		/// throwing.
		/// </summary>
		internal static bool IsNullOrEmptyString(object text)
		{
			return string.IsNullOrEmpty((string)text);
		}

		/// <summary>
		/// string.Concat treats null operands as empty strings, so ("ab", null) yields "ab".
		/// </summary>
		internal static object ConcatStrings(object first, object second)
		{
			return string.Concat((string)first, (string)second);
		}

		/// <summary>
		/// Unlike the two helpers above, a null argument throws NullReferenceException here.
		/// </summary>
		internal static int GetStringLength(object text)
		{
			return ((string)text).Length;
		}

		/// <summary>
		/// The PD22_OutData readers below all unwrap the same record type, so passing a record
		/// obtained from another getter such as GetPD3Data can fail the cast.
		/// </summary>
		internal static float GetEarthVel(object pdData)
		{
			return ((PD22_OutData)pdData).EarthVel;
		}

		internal static float GetEarthDir(object pdData)
		{
			return ((PD22_OutData)pdData).EarthDir;
		}

		internal static void RefreshControl(object control)
		{
			((Control)control).Refresh();
		}

		internal static float GetBm1RngBtm(object pdData)
		{
			return ((PD22_OutData)pdData).Bm1RngBtm;
		}

		internal static float GetBm2RngBtm(object pdData)
		{
			return ((PD22_OutData)pdData).Bm2RngBtm;
		}

		internal static float GetBm3RngBtm(object pdData)
		{
			return ((PD22_OutData)pdData).Bm3RngBtm;
		}

		internal static float GetBm4RngBtm(object pdData)
		{
			return ((PD22_OutData)pdData).Bm4RngBtm;
		}

		internal static float GetSpeedOfSound(object pdData)
		{
			return ((PD22_OutData)pdData).SpeedOfSound;
		}

		internal static float GetPressDepth(object pdData)
		{
			return ((PD22_OutData)pdData).PressDepth;
		}

		internal static float GetSalinity(object pdData)
		{
			return ((PD22_OutData)pdData).Salinity;
		}

		internal static float GetTemperature(object pdData)
		{
			return ((PD22_OutData)pdData).Temperature;
		}

		internal static float GetPitch(object pdData)
		{
			return ((PD22_OutData)pdData).Pitch;
		}

		internal static float GetRoll(object pdData)
		{
			return ((PD22_OutData)pdData).Roll;
		}

		internal static float GetHeading(object pdData)
		{
			return ((PD22_OutData)pdData).Heading;
		}

		/// <summary>
		/// A negative start makes TextBoxBase throw ArgumentOutOfRangeException.
		/// </summary>
		internal static void SetSelectionStart(object textBox, int start)
		{
			((TextBoxBase)textBox).SelectionStart = start;
		}

		internal static void SetSelectionLength(object textBox, int length)
		{
			((TextBoxBase)textBox).SelectionLength = length;
		}

		internal static object GetControlFont(object control)
		{
			return ((Control)control).Font;
		}

		/// <summary>
		/// SelectionFont applies to the current selection, so SetSelectionStart and
		/// SetSelectionLength must run first for the font to land on the intended range.
		/// </summary>
		internal static void SetSelectionFont(object richTextBox, object font)
		{
			((RichTextBox)richTextBox).SelectionFont = (Font)font;
		}

		internal static bool GetIsHidden(object content)
		{
			return ((DockContent)content).IsHidden;
		}

		/// <summary>
		/// Runs the delegate synchronously on the calling thread; nothing here marshals it to
		/// another thread.
		/// </summary>
		internal static void InvokeMethod(object method)
		{
			((MethodInvoker)method).Invoke();
		}

		internal static void SetSelectedTab(object tabControl, object tabPage)
		{
			((TabControl)tabControl).SelectedTab = (TabPage)tabPage;
		}

		internal static void SetVisible(object control, bool visible)
		{
			((Control)control).Visible = visible;
		}

		internal static object GetControls(object control)
		{
			return ((Control)control).Controls;
		}

		/// <summary>
		/// Control.ControlCollection derives from ArrangedElementCollection, so the result of
		/// GetControls passes this cast.
		/// </summary>
		internal static object GetControlsEnumerator(object controls)
		{
			return ((ArrangedElementCollection)controls).GetEnumerator();
		}

		internal static object GetEnumeratorCurrent(object enumerator)
		{
			return ((IEnumerator)enumerator).Current;
		}

		/// <summary>
		/// MoveEnumeratorNext must return true before GetEnumeratorCurrent is read; a false result
		/// ends the loop.
		/// </summary>
		internal static bool MoveEnumeratorNext(object enumerator)
		{
			return ((IEnumerator)enumerator).MoveNext();
		}

		internal static void DisposeObject(object disposable)
		{
			((IDisposable)disposable).Dispose();
		}

		internal static SurveyStatusType GetSurveyStatus(object task)
		{
			return ((iFlowTask)task).SurveyStatus;
		}

		internal static object GetRecordingText()
		{
			return Resources.strRecording;
		}

		/// <summary>
		/// Blocks until the user closes the box; with no buttons argument only OK is offered.
		/// </summary>
		internal static DialogResult ShowMessage(object text)
		{
			return MessageBox.Show((string)text);
		}

		/// <summary>
		/// Path.GetDirectoryName returns null for a root path or a null input.
		/// </summary>
		internal static object GetDirectoryName(object path)
		{
			return Path.GetDirectoryName((string)path);
		}

		internal static void SetInitialDirectory(object dialog, object directory)
		{
			((FileDialog)dialog).InitialDirectory = (string)directory;
		}

		internal static object GetPDTypeFileFilter()
		{
			return Resources.strPDTypeFile;
		}

		internal static void SetFilter(object dialog, object filter)
		{
			((FileDialog)dialog).Filter = (string)filter;
		}

		/// <summary>
		/// Blocks until the dialog closes; only an OK result means GetFileName holds a chosen path.
		/// </summary>
		internal static DialogResult ShowFileDialog(object dialog)
		{
			return ((CommonDialog)dialog).ShowDialog();
		}

		internal static object GetFileName(object dialog)
		{
			return ((FileDialog)dialog).FileName;
		}

		/// <summary>
		/// The extension keeps its leading dot: a path ending in ".pd22" gives ".pd22", so
		/// GetSubstring with start 3 yields "22" and ParseInt then gives 22.
		/// </summary>
		internal static object GetExtension(object path)
		{
			return Path.GetExtension((string)path);
		}

		/// <summary>
		/// A start equal to the length returns an empty string; a negative start or one past the
		/// length throws ArgumentOutOfRangeException.
		/// </summary>
		internal static object GetSubstring(object text, int start)
		{
			return ((string)text).Substring(start);
		}

		/// <summary>
		/// int.Parse throws FormatException on non-numeric text, OverflowException outside the
		/// Int32 range and ArgumentNullException on null.
		/// </summary>
		internal static int ParseInt(object text)
		{
			return int.Parse((string)text);
		}

		internal static object ReadPDFile(object surveyFile, object fileName)
		{
			return ((FSurveyFile)surveyFile).ReadPDFile((string)fileName);
		}

		internal static object ClonePD(object adpInfo)
		{
			return ((ADPInfo)adpInfo).ClonePD();
		}

		internal static object GetPD3Data(object adpInfo)
		{
			return ((ADPInfo)adpInfo).PD3Data;
		}

		/// <summary>
		/// PDData takes object here, so the results of ClonePD or any of the PD*Data getters can be
		/// stored without a further cast.
		/// </summary>
		internal static void SetPDData(object line, object pdData)
		{
			((FSurveyLine)line).PDData = pdData;
		}

		internal static object GetPD4Data(object adpInfo)
		{
			return ((ADPInfo)adpInfo).PD4Data;
		}

		internal static object GetPD5Data(object adpInfo)
		{
			return ((ADPInfo)adpInfo).PD5Data;
		}

		internal static object GetPD10Data(object adpInfo)
		{
			return ((ADPInfo)adpInfo).PD10Data;
		}

		internal static object GetPD22Data(object adpInfo)
		{
			return ((ADPInfo)adpInfo).PD22Data;
		}

		internal static object GetPDStrData(object adpInfo)
		{
			return ((ADPInfo)adpInfo).PDStrData;
		}

		/// <summary>
		/// Dispose(bool) is protected, and this helper can reach it only because it is a member of
		/// PDDataForm.
		/// </summary>
		internal static void DisposeForm(object form, bool disposing)
		{
			((PDDataForm)form).Dispose(disposing);
		}

		internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		/// <summary>
		/// SuspendLayout calls nest, so each suspend must be matched by a resume or the control's
		/// layout stays suspended.
		/// </summary>
		internal static void SuspendControlLayout(object control)
		{
			((Control)control).SuspendLayout();
		}

		/// <summary>
		/// Same body as SuspendControlLayout; the pair is split only by the names of its callers.
		/// </summary>
		internal static void SuspendFormLayout(object control)
		{
			((Control)control).SuspendLayout();
		}

		/// <summary>
		/// ComponentResourceManager assigns each resource whose key begins with objectName to the
		/// matching property of value, so objectName must match the resource keys.
		/// </summary>
		internal static void ApplyResources(object resources, object value, object objectName)
		{
			((ComponentResourceManager)resources).ApplyResources(value, (string)objectName);
		}

		/// <summary>
		/// Adding a control that already has a parent moves it into this collection.
		/// </summary>
		internal static void AddControl(object controls, object control)
		{
			((Control.ControlCollection)controls).Add((Control)control);
		}

		internal static void SetControlName(object control, object name)
		{
			((Control)control).Name = (string)name;
		}

		internal static void SetSelectedIndex(object tabControl, int index)
		{
			((TabControl)tabControl).SelectedIndex = index;
		}

		internal static void SetUseVisualStyleBackColor(object tabPage, bool value)
		{
			((TabPage)tabPage).UseVisualStyleBackColor = value;
		}

		internal static object GetToolStripItems(object toolStrip)
		{
			return ((ToolStrip)toolStrip).Items;
		}

		/// <summary>
		/// Through array covariance, an array of a derived item type such as ToolStripButton[] also
		/// passes the ToolStripItem[] cast.
		/// </summary>
		internal static void AddToolStripItems(object items, object newItems)
		{
			((ToolStripItemCollection)items).AddRange((ToolStripItem[])newItems);
		}

		internal static object GetOpenFileImage()
		{
			return Resources.OpenFile;
		}

		internal static void SetItemImage(object item, object image)
		{
			((ToolStripItem)item).Image = (Image)image;
		}

		internal static void SetItemName(object item, object name)
		{
			((ToolStripItem)item).Name = (string)name;
		}

		/// <summary>
		/// Subscribing the same handler twice makes it run twice per click.
		/// </summary>
		internal static void AddItemClick(object item, object handler)
		{
			((ToolStripItem)item).Click += (EventHandler)handler;
		}

		internal static void SetAutoScaleMode(object container, AutoScaleMode mode)
		{
			((ContainerControl)container).AutoScaleMode = mode;
		}

		internal static object GetFormControls(object control)
		{
			return ((Control)control).Controls;
		}

		/// <summary>
		/// DoubleBuffered is protected on Control, so it is reached through the PDDataForm cast.
		/// </summary>
		internal static void SetDoubleBuffered(object form, bool value)
		{
			((PDDataForm)form).DoubleBuffered = value;
		}

		internal static void SetFormBorderStyle(object form, FormBorderStyle style)
		{
			((Form)form).FormBorderStyle = style;
		}

		/// <summary>
		/// With HideOnClose set, closing the content hides it, which GetIsHidden then reports as
		/// true.
		/// </summary>
		internal static void SetHideOnClose(object content, bool value)
		{
			((DockContent)content).HideOnClose = value;
		}

		internal static void SetMaximizeBox(object form, bool value)
		{
			((Form)form).MaximizeBox = value;
		}

		internal static void SetMinimizeBox(object form, bool value)
		{
			((Form)form).MinimizeBox = value;
		}

		internal static void SetFormName(object control, object name)
		{
			((Control)control).Name = (string)name;
		}

		internal static void SetShowIcon(object form, bool value)
		{
			((Form)form).ShowIcon = value;
		}

		internal static void SetTopMost(object form, bool value)
		{
			((Form)form).TopMost = value;
		}

		internal static void AddDockStateChanged(object content, object handler)
		{
			((DockContent)content).DockStateChanged += (EventHandler)handler;
		}

		internal static void AddLoad(object form, object handler)
		{
			((Form)form).Load += (EventHandler)handler;
		}

		/// <summary>
		/// ResumeLayout(false) clears the suspension without running the pending layout;
		/// PerformControlLayout afterwards forces that layout pass.
		/// </summary>
		internal static void ResumeControlLayout(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}

		internal static void PerformControlLayout(object control)
		{
			((Control)control).PerformLayout();
		}

		internal static void ResumeFormLayout(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}

		internal static void PerformFormLayout(object control)
		{
			((Control)control).PerformLayout();
		}

		/// <summary>
		/// The unit is passed through as object, unchanged, to UnitSystem.GetUnitName.
		/// </summary>
		internal static object GetUnitName(object unit)
		{
			return UnitSystem.GetUnitName(unit);
		}
	}
}
