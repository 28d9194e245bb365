/*
 * Static helpers that take controls, grids, charts and handlers typed as object, cast each to its
 * concrete Windows Forms or charting type, and then set one property, attach one event handler or
 * return one member. None of the casts are checked, so passing the wrong kind of object throws
 * InvalidCastException at the call. The nested Velocity struct pairs two doubles as a key and a
 * value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace solviRio.SystemSet
{
	public partial class CalibrationForm : Form
	{
		/// <summary>
		/// NumericUpDown keeps Minimum, Value and Maximum ordered, so it clamps Value into the new
		/// range.
		/// </summary>
		internal static void SetUpDownMaximum(object control, decimal value)
		{
			((NumericUpDown)control).Maximum = value;
		}
		internal static void SetUpDownMinimum(object control, decimal value)
		{
			((NumericUpDown)control).Minimum = value;
		}
		/// <summary>
		/// The handler must already be an EventHandler delegate, or the cast fails at runtime.
		/// </summary>
		internal static void AddUpDownValueChanged(object control, object handler)
		{
			((NumericUpDown)control).ValueChanged += (EventHandler)handler;
		}
		internal static void SetUpDownDecimalPlaces(object control, int value)
		{
			((NumericUpDown)control).DecimalPlaces = value;
		}
		internal static void SetGridAutoSizeColumnsMode(object grid, DataGridViewAutoSizeColumnsMode mode)
		{
			((DataGridView)grid).AutoSizeColumnsMode = mode;
		}
		internal static Color GetButtonHighlightColor()
		{
			return SystemColors.ButtonHighlight;
		}
		internal static void SetGridBackgroundColor(object grid, Color color)
		{
			((DataGridView)grid).BackgroundColor = color;
		}
		internal static void SetGridColumnHeadersHeightSizeMode(object grid, DataGridViewColumnHeadersHeightSizeMode mode)
		{
			((DataGridView)grid).ColumnHeadersHeightSizeMode = mode;
		}
		/// <summary>
		/// The range must be a DataGridViewColumn array, and its columns are appended in array
		/// order.
		/// </summary>
		internal static void AddGridColumns(object columns, object range)
		{
			((DataGridViewColumnCollection)columns).AddRange((DataGridViewColumn[])range);
		}
		internal static void SetGridEditMode(object grid, DataGridViewEditMode mode)
		{
			((DataGridView)grid).EditMode = mode;
		}
		/// <summary>
		/// Returns the grid's live row template, so changing it, for example through SetRowHeight,
		/// affects rows the grid creates afterwards.
		/// </summary>
		internal static object GetGridRowTemplate(object grid)
		{
			return ((DataGridView)grid).RowTemplate;
		}
		internal static void SetRowHeight(object row, int height)
		{
			((DataGridViewRow)row).Height = height;
		}
		/// <summary>
		/// The handler must be a DataGridViewCellMouseEventHandler, the delegate type
		/// CellMouseClick uses.
		/// </summary>
		internal static void AddGridCellMouseClick(object grid, object handler)
		{
			((DataGridView)grid).CellMouseClick += (DataGridViewCellMouseEventHandler)handler;
		}
		internal static void AddKeyDown(object control, object handler)
		{
			((Control)control).KeyDown += (KeyEventHandler)handler;
		}
		internal static void AddKeyPress(object control, object handler)
		{
			((Control)control).KeyPress += (KeyPressEventHandler)handler;
		}
		internal static void SetUseVisualStyleBackColor(object button, bool value)
		{
			((ButtonBase)button).UseVisualStyleBackColor = value;
		}
		internal static void AddClick(object control, object handler)
		{
			((Control)control).Click += (EventHandler)handler;
		}
		internal static void SetRadioTabStop(object radio, bool value)
		{
			((RadioButton)radio).TabStop = value;
		}
		internal static void AddRadioCheckedChanged(object radio, object handler)
		{
			((RadioButton)radio).CheckedChanged += (EventHandler)handler;
		}
		/// <summary>
		/// The name must be a string, and the element must derive from ChartNamedElement.
		/// </summary>
		internal static void SetChartElementName(object element, object name)
		{
			((ChartNamedElement)element).Name = (string)name;
		}
		internal static object GetChartAreas(object chart)
		{
			return ((Chart)chart).ChartAreas;
		}
		internal static object GetChartLegends(object chart)
		{
			return ((Chart)chart).Legends;
		}
		internal static void SetColumnAutoSizeMode(object column, DataGridViewAutoSizeColumnMode mode)
		{
			((DataGridViewColumn)column).AutoSizeMode = mode;
		}
		internal static void SetAutoScaleMode(object container, AutoScaleMode mode)
		{
			((ContainerControl)container).AutoScaleMode = mode;
		}
		internal static void SetShowIcon(object form, bool value)
		{
			((Form)form).ShowIcon = value;
		}
		/// <summary>
		/// Ends a matching SuspendLayout on the control, and when performLayout is true, runs any
		/// pending layout immediately.
		/// </summary>
		internal static void ResumeChildLayout(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}
		internal static void PerformControlLayout(object control)
		{
			((Control)control).PerformLayout();
		}
		/// <summary>
		/// Closes a BeginInit block on the same component, so it applies the settings deferred
		/// since then.
		/// </summary>
		internal static void EndInitialization(object component)
		{
			((ISupportInitialize)component).EndInit();
		}
		/// <summary>
		/// Does the same as ResumeChildLayout.
		/// </summary>
		internal static void ResumeFormLayout(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}

		/// <summary>
		/// Holds one pair of doubles and copies it by value because it is a struct.
		/// </summary>
		public struct Velocity
		{
			public double key;
			public double value;

			public Velocity(double k, double v)
			{
				this.key = k;
				this.value = v;
			}
		}
	}
}
