/*
 * Provides an editing panel for map marks, with one tab each for points, lines and areas. The
 * constructor subscribes to the layer's MarkSelected event, so selecting a mark on the layer, or
 * passing one in, copies its properties into the matching tab and locks the shape choice through
 * BeginEdit. Switching tabs sets the filter's display type and sends the current status of that
 * tab to its editor, if one exists. The Add, Edit and Delete buttons only raise
 * MarkOperationChanged, leaving the operation itself to the subscriber.
 */
namespace Survey.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Collector;
    using HCollector.DataSturct;
    using SurveyLib;

    public partial class MarkForm : Form
    {
        /// <summary>
        /// Raised by the three action buttons with the requested operation and a
        /// default-constructed PointXY; nothing is raised when no handler is attached.
        /// </summary>
        public event MarkOperationHandler MarkOperationChanged;

        /// <summary>
        /// A null editMark opens the form empty; otherwise the mark is loaded before the theme
        /// colours are applied and before the three Set*FormProperty calls run.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MarkForm(MarkLayer layer, Mark editMark)
        {
            this.InitializeComponent();

            this.markLayer = layer;
            // The subscription lasts as long as the layer keeps this handler, so later selections
            // on the layer keep refilling this form.
            this.markLayer.MarkSelected += new MarkLayer.MarkSelectedHandler(this.markLayer_MarkSelected);

            if (editMark != null) this.markLayer_MarkSelected(editMark);

            #region 配置控件风格
            this.groupBox5.BackColor = HiMaxSys.themestyle.panelcolor;
            this.groupBox5.ForeColor = HiMaxSys.themestyle.ControlForeColor;
            // Only direct children of each group box or panel are recoloured, so nested controls
            // keep their own colours.
            foreach (Control control in this.groupBox5.Controls)
            {
                control.BackColor = HiMaxSys.themestyle.panelcolor;
                control.ForeColor = HiMaxSys.themestyle.ControlForeColor;
            }

            this.tabPagePoint.BackColor = HiMaxSys.themestyle.panelcolor;
            this.tabPagePoint.ForeColor = HiMaxSys.themestyle.ControlForeColor;

            this.gboxAreaType.BackColor = HiMaxSys.themestyle.panelcolor;
            this.gboxAreaType.ForeColor = HiMaxSys.themestyle.ControlForeColor;
            foreach (Control control in this.gboxAreaType.Controls)
            {
                control.BackColor = HiMaxSys.themestyle.panelcolor;
                control.ForeColor = HiMaxSys.themestyle.ControlForeColor;
            }
            this.groupBox4.BackColor = HiMaxSys.themestyle.panelcolor;
            this.groupBox4.ForeColor = HiMaxSys.themestyle.ControlForeColor;
            foreach (Control control in this.groupBox4.Controls)
            {
                control.BackColor = HiMaxSys.themestyle.panelcolor;
                control.ForeColor = HiMaxSys.themestyle.ControlForeColor;
            }
            this.tabPageLine.BackColor = HiMaxSys.themestyle.panelcolor;
            this.tabPageLine.ForeColor = HiMaxSys.themestyle.ControlForeColor;

            this.gboxLineType.BackColor = HiMaxSys.themestyle.panelcolor;
            this.gboxLineType.ForeColor = HiMaxSys.themestyle.ControlForeColor;
            foreach (Control control in this.gboxLineType.Controls)
            {
                control.BackColor = HiMaxSys.themestyle.panelcolor;
                control.ForeColor = HiMaxSys.themestyle.ControlForeColor;
            }
            this.groupBox2.BackColor = HiMaxSys.themestyle.panelcolor;
            this.groupBox2.ForeColor = HiMaxSys.themestyle.ControlForeColor;
            foreach (Control control in this.groupBox2.Controls)
            {
                control.BackColor = HiMaxSys.themestyle.panelcolor;
                control.ForeColor = HiMaxSys.themestyle.ControlForeColor;
            }
            this.tabPageArea.BackColor = HiMaxSys.themestyle.panelcolor;
            this.tabPageArea.ForeColor = HiMaxSys.themestyle.ControlForeColor;

            this.panel1.BackColor = HiMaxSys.themestyle.panelcolor;
            this.panel1.ForeColor = HiMaxSys.themestyle.ControlForeColor;
            this.panel2.BackColor = HiMaxSys.themestyle.panelcolor;
            this.panel2.ForeColor = HiMaxSys.themestyle.ControlForeColor;
            foreach (Control control in this.panel2.Controls)
            {
                control.BackColor = HiMaxSys.themestyle.panelcolor;
                control.ForeColor = HiMaxSys.themestyle.ControlForeColor;
            }
            this.panel3.BackColor = HiMaxSys.themestyle.panelcolor;
            this.panel3.ForeColor = HiMaxSys.themestyle.ControlForeColor;
            
            #endregion

            // Runs after any editMark has been loaded into the controls.
            this.SetMarkAreaFormProperty();
            this.SetMarkLineFormProperty();
            this.SetMarkPointFormProperty();
        }

        /// <summary>
        /// 设置编辑窗口，以便于动态修改属性
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void BeginEdit()
        {
            // Only the shape-type groups are disabled, so an existing mark's line or area shape
            // cannot be switched while its colour, width and style stay editable.
            this.gboxLineType.Enabled = false;
            this.gboxAreaType.Enabled = false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void EndEdit()
        {  
            // Undoes BeginEdit; nothing in this form calls it, so the shape groups stay locked
            // until a caller does.
            this.gboxLineType.Enabled = true;
            this.gboxAreaType.Enabled = true;
        }

        #region 通讯接口
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void markLayer_MarkSelected(Mark mk)
        {
            // The exact runtime type is compared, not "is", so any type other than MarkPoint or
            // MarkLine reaches the area branch and must be a MarkArea for the cast to succeed; a
            // null mark throws on GetType.
            if (mk.GetType() == typeof(MarkPoint))
            {
                this.SetPointForm((MarkPoint)mk);
            }
            else if (mk.GetType() == typeof(MarkLine))
            {
                this.SetLineForm((MarkLine)mk);
            }
            else
            {
                this.SetAreaForm((MarkArea)mk);
            }

            // Called after every selection, so the shape groups are locked whenever a mark has
            // been loaded.
            this.BeginEdit();
        }
        #endregion

        #region 通过控制对象设置属性模型
        /// <summary>
        /// 打开属性设置窗口时，控制属性模型
        /// </summary>
        /// <param name="pt">当前操作的点标</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetPointForm(MarkPoint pt)
        {
            this.tabControlMark.SelectedTab = this.tabPagePoint;

            this.colorPicker.SelectedColor = Color.FromArgb(pt.MarkColor);

            // Mark types below 90 sit three places further down the picker and types from 90 up
            // start at index 0; for example type 2 selects index 5 and type 91 selects index 1.
            if (pt.MarkType < 90)
            {
                this.markPicker.SelectedIndex = (int)pt.MarkType + 3;
            }
            else
            {
                this.markPicker.SelectedIndex = (int)pt.MarkType - 90;
            }

            // NumericUpDown.Value throws ArgumentOutOfRangeException if the scale lies outside the
            // control's Minimum and Maximum; the same holds for the width fields below.
            this.numScale.Value = (decimal)pt.Scale;
            this.txtTxt.Text = pt.Message;
        }

        /// <summary>
        /// 打开属性设置窗口时，控制属性模型
        /// </summary>
        /// <param name="line">当前操作的直线</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetLineForm(MarkLine line)
        {
            this.tabControlMark.SelectedTab = this.tabPageLine;

            // There is no default branch, so an unlisted shape leaves whichever radio button was
            // already checked.
            switch (line.ShapeType)
            {
                case MarkLineShape.Polyline:
                    this.rdbtnPolyLine.Checked = true;
                    break;
                case MarkLineShape.Circle:
                    this.rdbtnCircle.Checked = true;
                    break;
                case MarkLineShape.Curve:
                    this.rdbtnCurve.Checked = true;
                    break;
            }

            this.colorPickerLine.SelectedColor = Color.FromArgb(line.LineColor);
            // The picker's item order must match the numeric values of the line style enum.
            this.lineStylePicker.SelectedIndex = (int)line.LineStyle;
            this.numLineWidth.Value = (decimal)line.LineWidth;
        }

        /// <summary>
        /// 打开属性设置窗口时，控制属性模型
        /// </summary>
        /// <param name="area">当前操作的面</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetAreaForm(MarkArea area)
        {
            this.tabControlMark.SelectedTab = this.tabPageArea;

            // Unlisted fill styles fall back to no fill, and the shape switch below likewise falls
            // back to polygon, so one radio button in each group is always checked.
            switch (area.AreaStyle)
            {
                case MarkAreaStyle.UnFill:
                    this.rdbtnUnFill.Checked = true;
                    break;
                case MarkAreaStyle.ColorFill:
                    this.rdbtnColorFill.Checked = true;
                    break;
                case MarkAreaStyle.CrossFill:
                    this.rdbtnCrossFill.Checked = true;
                    break;
                default:
                    this.rdbtnUnFill.Checked = true;
                    break;
            }

            switch (area.ShapeType)
            {
                case MarkAreaShape.Polygon:
                    this.rdbtnPolygon.Checked = true;
                    break;
                case MarkAreaShape.Rectangle:
                    this.rdbtnRect.Checked = true;
                    break;
                case MarkAreaShape.Circle:
                    this.rdbtnCircleArea.Checked = true;
                    break;
                default:
                    this.rdbtnPolygon.Checked = true;
                    break;
            }

            // Color.FromArgb(int) unpacks a 32-bit ARGB value, so the stored colours keep their
            // alpha channel.
            this.colorPickerArea.SelectedColor = Color.FromArgb(area.ColorArea);
            this.colorPickerAreaLine.SelectedColor = Color.FromArgb(area.ColorLine);
            this.numAreaLine.Value = (decimal)area.LineWidth;
            this.AreaLineStylePicker.SelectedIndex = (int)area.LineStyle;
        }
        #endregion

        #region 分标签页操作
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tabControlMark_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The tab index is cast straight to MarkType, so the tab order (point, line, area)
            // must match the enum values.
            if (this.filter != null) this.filter.DisplayType = (MarkType)this.tabControlMark.SelectedIndex;

            // Index 0 is the point tab and index 1 the line tab; any other index is treated as the
            // area tab.
            if (this.tabControlMark.SelectedIndex == 0)
            {
                // Each editor is null-checked, so a tab without an editor just changes the filter
                // and notifies no one.
                if (this.pointEditor != null)
                    this.pointEditor.OnEditStatusChanged(this.GetCurrentMarkPointStatus());
            }
            else if (this.tabControlMark.SelectedIndex == 1)
            {
                if (this.lineEditor != null)
                    this.lineEditor.OnEditStatusChanged(this.GetCurrentMarkLineStatus());
            }
            else
            {
                if (this.areaEditor != null)
                    this.areaEditor.OnEditStatusChanged(this.GetCurrentMarkAreaStatus());
            }
        }
        #endregion

        #region 确定

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnAddMark_Click(object sender, EventArgs e)
        {
            // Operations carry no position here; the new PointXY is only a default value for the
            // handler's second parameter.
            if (this.MarkOperationChanged != null)
                this.MarkOperationChanged(MarkOperation.Add, new Collector.PointXY());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnEditMark_Click(object sender, EventArgs e)
        {
            // Like Add, Edit passes only the operation; the handler is left to read the edited
            // values from the form.
            if (this.MarkOperationChanged != null)
                this.MarkOperationChanged(MarkOperation.Edit, new Collector.PointXY());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnDeleteMark_Click(object sender, EventArgs e)
        {
            // Delete raises the event in the same way, and any confirmation or removal is up to
            // the subscriber.
            if (this.MarkOperationChanged != null)
                this.MarkOperationChanged(MarkOperation.Delete, new Collector.PointXY());
        }
        #endregion
    }
}
