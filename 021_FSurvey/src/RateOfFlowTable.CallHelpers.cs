/*
 * Static helpers that take object-typed arguments, cast each to a WinForms or DockPanel type and
 * perform one operation on it, such as disposal, layout suspend and resume, resource application,
 * tool strip setup or event wiring. Because the casts are explicit, passing the wrong type throws
 * InvalidCastException, and passing null fails only when the member is reached. The nested
 * ValueFilter replaces four specific numeric readings with a placeholder before display.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using FCollector.Controls;
using WeifenLuo.WinFormsUI.Docking;

namespace FSurvey
{
	public partial class RateOfFlowTable : BaseGridViewer
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object disposable)
		{
			((IDisposable)disposable).Dispose();
		}

		/// <summary>
		/// Reaches the protected Dispose(bool) overload, which is callable here because the helper
		/// sits inside the class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeViewer(object viewer, bool disposing)
		{
			((RateOfFlowTable)viewer).Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle GetTypeHandle(int P_0)
		{
			// Resolves a metadata token against the module that holds RateOfFlowTable, so only
			// tokens from that module resolve; an invalid token makes the call throw.
			return typeof(RateOfFlowTable).Module.ModuleHandle.ResolveTypeHandle(P_0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		/// <summary>
		/// Each suspend must be paired with a later ResumeControlLayout or ResumeChildLayout on the
		/// same control, or layout stays suspended.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SuspendControlLayout(object control)
		{
			((Control)control).SuspendLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SuspendChildLayout(object control)
		{
			((Control)control).SuspendLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ApplyResources(object resources, object value, object objectName)
		{
			((ComponentResourceManager)resources).ApplyResources(value, (string)objectName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetToolStripItems(object toolStrip)
		{
			// Returns the live item collection, so AddToolStripItems adds to the tool strip
			// itself.
			return ((ToolStrip)toolStrip).Items;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddToolStripItems(object items, object newItems)
		{
			((ToolStripItemCollection)items).AddRange((ToolStripItem[])newItems);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlName(object control, object name)
		{
			((Control)control).Name = (string)name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMenuItemCheckState(object menuItem, CheckState state)
		{
			((ToolStripMenuItem)menuItem).CheckState = state;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemName(object item, object name)
		{
			((ToolStripItem)item).Name = (string)name;
		}

		/// <summary>
		/// Handlers accumulate: calling this twice with the same delegate makes each click run it
		/// twice.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddItemClickHandler(object item, object handler)
		{
			((ToolStripItem)item).Click += (EventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAutoScaleMode(object container, AutoScaleMode mode)
		{
			((ContainerControl)container).AutoScaleMode = mode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetControlColor()
		{
			// Reads the current system colour on each call, so it follows theme changes.
			return SystemColors.Control;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBackColor(object control, Color color)
		{
			((Control)control).BackColor = color;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDoubleBuffered(object viewer, bool value)
		{
			((RateOfFlowTable)viewer).DoubleBuffered = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHideOnClose(object content, bool value)
		{
			((DockContent)content).HideOnClose = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormName(object control, object name)
		{
			((Control)control).Name = (string)name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddDockStateChangedHandler(object content, object handler)
		{
			((DockContent)content).DockStateChanged += (EventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddFormClosingHandler(object form, object handler)
		{
			((Form)form).FormClosing += (FormClosingEventHandler)handler;
		}

		/// <summary>
		/// With performLayout true, pending layout runs at once; with false, it waits for the next
		/// layout pass.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResumeControlLayout(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResumeChildLayout(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}


		/// <summary>
		/// Maps raw text to display text, hiding the listed values.
		/// </summary>
		private sealed class ValueFilter
		{
			private const string InvalidValueText = "--";

			/// <summary>
			/// Holds the value from the most recent Format call; TryParse sets it to 0 when the
			/// text does not parse.
			/// </summary>
			public double temp;

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal string Format(string s)
			{
				// Parsing follows the current culture. For example, "32767" gives "--", "32767.5"
				// is returned unchanged, and "abc" fails to parse and comes back as is.
				if (double.TryParse(s, out temp)
					&& (temp == 32.768 || temp == -32.768 || temp == 32767d || temp == -32768d))
				{
					return InvalidValueText;
				}
				return s;
			}
		}
	}
}
