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
		/// <summary>
		/// Every helper casts its object argument, so a wrong type throws InvalidCastException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object P_0)
		{
			((IDisposable)P_0).Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeViewer(object P_0, bool P_1)
		{
			((RateOfFlowTable)P_0).Dispose(P_1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle GetTypeHandle(int P_0)
		{
			// The argument is a metadata token in this class's module. A token that doesn't
			// resolve to a type throws.
			return typeof(RateOfFlowTable).Module.ModuleHandle.ResolveTypeHandle(P_0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle P_0)
		{
			return Type.GetTypeFromHandle(P_0);
		}

		/// <summary>
		/// Each suspend must be matched by a resume, or pending layout never runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SuspendControlLayout(object P_0)
		{
			((Control)P_0).SuspendLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SuspendChildLayout(object P_0)
		{
			((Control)P_0).SuspendLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ApplyResources(object P_0, object P_1, object P_2)
		{
			((ComponentResourceManager)P_0).ApplyResources(P_1, (string)P_2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetToolStripItems(object P_0)
		{
			return ((ToolStrip)P_0).Items;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddToolStripItems(object P_0, object P_1)
		{
			((ToolStripItemCollection)P_0).AddRange((ToolStripItem[])P_1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlName(object P_0, object P_1)
		{
			((Control)P_0).Name = (string)P_1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMenuItemCheckState(object P_0, CheckState P_1)
		{
			((ToolStripMenuItem)P_0).CheckState = P_1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemName(object P_0, object P_1)
		{
			((ToolStripItem)P_0).Name = (string)P_1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddItemClickHandler(object P_0, object P_1)
		{
			((ToolStripItem)P_0).Click += (EventHandler)P_1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAutoScaleMode(object P_0, AutoScaleMode P_1)
		{
			((ContainerControl)P_0).AutoScaleMode = P_1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetControlColor()
		{
			return SystemColors.Control;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBackColor(object P_0, Color P_1)
		{
			((Control)P_0).BackColor = P_1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDoubleBuffered(object P_0, bool P_1)
		{
			((RateOfFlowTable)P_0).DoubleBuffered = P_1;
		}

		/// <summary>
		/// When true, closing the window hides it instead of disposing it, so it can be shown
		/// again.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHideOnClose(object P_0, bool P_1)
		{
			((DockContent)P_0).HideOnClose = P_1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormName(object P_0, object P_1)
		{
			((Control)P_0).Name = (string)P_1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddDockStateChangedHandler(object P_0, object P_1)
		{
			((DockContent)P_0).DockStateChanged += (EventHandler)P_1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddFormClosingHandler(object P_0, object P_1)
		{
			((Form)P_0).FormClosing += (FormClosingEventHandler)P_1;
		}

		/// <summary>
		/// Passing true runs any pending layout now, and false only re-enables layout.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResumeControlLayout(object P_0, bool P_1)
		{
			((Control)P_0).ResumeLayout(P_1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResumeChildLayout(object P_0, bool P_1)
		{
			((Control)P_0).ResumeLayout(P_1);
		}


		private sealed class ValueFilter
		{
			private const string InvalidValueText = "--";

			/// <summary>
			/// Every call overwrites this field, and a failed parse leaves it at 0.
			/// </summary>
			public double temp;

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal string Format(string s)
			{
				// Masking needs exact equality with a sentinel. "32.7680" parses to 32.768 and
				// shows "--", but 32.77 passes through. Text that doesn't parse in the current
				// culture is returned unchanged.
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
