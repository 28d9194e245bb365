using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SurveyLib;

namespace Survey.Controls
{
    /// <summary>
    /// Controls and status events of the chart's mark form (point, line and area tabs, the mark
    /// buttons below them).
    /// </summary>
    public partial class MarkForm : Form
    {
        /// <summary>
        /// Each event is raised only while a handler is attached. Without one, a change goes
        /// nowhere.
        /// </summary>
        public event MarkTypeChangedHandler MarkTypeChanged;
        public event MarkPointStatusChangedHandler MarkPointStatusChanged;
        public event MarkLineStatusChangedHandler MarkLineStatusChanged;
        public event MarkAreaStatusChangedHandler MarkAreaStatusChanged;
        public event MarkLinePointCatchStatusChangedHandler MarkLinePointCatchStatusChanged;


        /// <summary>Told the style of the tab shown, when one is attached.</summary>
        private interface IMarkEditor<T>
        {
            void OnEditStatusChanged(T status);
        }

        /// <summary>Which kind of mark the map shows while a tab is open.</summary>
        private class MarkFilter
        {
            public MarkType DisplayType;
        }

        private MarkLayer markLayer;
        private MarkFilter filter;
        private IMarkEditor<MarkPoint> pointEditor;
        private IMarkEditor<MarkLine> lineEditor;
        private IMarkEditor<MarkArea> areaEditor;

        /// <summary>A point mark with the style the point tab shows.</summary>
        private MarkPoint GetCurrentMarkPointStatus()
        {
            MarkPoint pt = new MarkPoint();
            pt.MarkColor = this.colorPicker.SelectedColor.ToArgb();
            // SelectedIndex is -1 when nothing is picked. Without the clamp, the uint cast would
            // wrap to 4294967295.
            pt.MarkType = (uint)Math.Max(0, this.markPicker.SelectedIndex);
            pt.Scale = (double)this.numScale.Value;
            pt.Message = this.txtTxt.Text;
            return pt;
        }

        /// <summary>A line mark with the shape and style the line tab shows.</summary>
        private MarkLine GetCurrentMarkLineStatus()
        {
            MarkLine ln = new MarkLine();
            // Circle wins over curve. With neither checked, the shape is a polyline.
            ln.ShapeType = this.rdbtnCircle.Checked ? MarkLineShape.Circle : this.rdbtnCurve.Checked ? MarkLineShape.Curve : MarkLineShape.PolyLine;
            ln.LineColor = this.colorPickerLine.SelectedColor.ToArgb();
            // The list index is cast to DashStyle, so the entries must stay in its order: solid,
            // dash, dot, dash-dot, dash-dot-dot.
            ln.LineStyle = (DashStyle)Math.Max(0, this.lineStylePicker.SelectedIndex);
            ln.LineWidth = (double)this.numLineWidth.Value;
            return ln;
        }

        /// <summary>An area mark with the shape, fill and outline the area tab shows.</summary>
        private MarkArea GetCurrentMarkAreaStatus()
        {
            MarkArea ar = new MarkArea();
            // As for lines, rectangle is checked before circle, and polygon and no fill are the
            // fallbacks.
            ar.ShapeType = this.rdbtnRect.Checked ? MarkAreaShape.Rectangle : this.rdbtnCircleArea.Checked ? MarkAreaShape.Circle : MarkAreaShape.Polygon;
            ar.AreaStyle = this.rdbtnColorFill.Checked ? MarkAreaStyle.ColorFill : this.rdbtnCrossFill.Checked ? MarkAreaStyle.CrossFill : MarkAreaStyle.UnFill;
            ar.ColorArea = this.colorPickerArea.SelectedColor.ToArgb();
            ar.ColorLine = this.colorPickerAreaLine.SelectedColor.ToArgb();
            ar.LineWidth = (double)this.numAreaLine.Value;
            ar.LineStyle = (DashStyle)Math.Max(0, this.AreaLineStylePicker.SelectedIndex);
            return ar;
        }

        /// <summary>From now on a change on the point tab tells the owner the new point style.</summary>
        private void SetMarkPointFormProperty()
        {
            // Anonymous handlers cannot be removed, so call this only once; otherwise every change
            // is reported twice. Each report is a new MarkPoint read from the controls at that
            // moment.
            EventHandler changed = delegate { if (this.MarkPointStatusChanged != null) this.MarkPointStatusChanged(this.GetCurrentMarkPointStatus()); };
            this.colorPicker.SelectedIndexChanged += changed;
            this.markPicker.SelectedIndexChanged += changed;
            this.numScale.ValueChanged += changed;
            this.txtTxt.TextChanged += changed;
        }

        /// <summary>From now on a change on the line tab tells the owner the new line style.</summary>
        private void SetMarkLineFormProperty()
        {
            EventHandler changed = delegate { if (this.MarkLineStatusChanged != null) this.MarkLineStatusChanged(this.GetCurrentMarkLineStatus()); };
            // Switching a radio button raises CheckedChanged on both the one cleared and the one
            // checked. So the owner hears of one switch twice.
            this.rdbtnPolyLine.CheckedChanged += changed;
            this.rdbtnCurve.CheckedChanged += changed;
            this.rdbtnCircle.CheckedChanged += changed;
            this.colorPickerLine.SelectedIndexChanged += changed;
            this.lineStylePicker.SelectedIndexChanged += changed;
            this.numLineWidth.ValueChanged += changed;
            // The point-catch flag is not part of MarkLine and has its own event.
            this.chkPointCatch.CheckedChanged += delegate
            {
                if (this.MarkLinePointCatchStatusChanged != null) this.MarkLinePointCatchStatusChanged(this.chkPointCatch.Checked);
            };
        }

        /// <summary>From now on a change on the area tab tells the owner the new area style.</summary>
        private void SetMarkAreaFormProperty()
        {
            EventHandler changed = delegate { if (this.MarkAreaStatusChanged != null) this.MarkAreaStatusChanged(this.GetCurrentMarkAreaStatus()); };
            this.rdbtnPolygon.CheckedChanged += changed;
            this.rdbtnRect.CheckedChanged += changed;
            this.rdbtnCircleArea.CheckedChanged += changed;
            this.rdbtnUnFill.CheckedChanged += changed;
            this.rdbtnColorFill.CheckedChanged += changed;
            this.rdbtnCrossFill.CheckedChanged += changed;
            this.colorPickerArea.SelectedIndexChanged += changed;
            this.colorPickerAreaLine.SelectedIndexChanged += changed;
            this.numAreaLine.ValueChanged += changed;
            this.AreaLineStylePicker.SelectedIndexChanged += changed;
        }

        private void tabControlMark_MarkTypeChanged(object sender, EventArgs e)
        {
            // The tab index becomes the MarkType. Adding or moving a tab changes what every later
            // tab reports.
            if (this.MarkTypeChanged != null) this.MarkTypeChanged((MarkType)this.tabControlMark.SelectedIndex);
        }

        private System.ComponentModel.IContainer components = null;

        private TabControl tabControlMark;
        private TabPage tabPagePoint, tabPageLine, tabPageArea;
        private GroupBox groupBox5, gboxLineType, groupBox4, gboxAreaType, groupBox2;
        private HCollector.Controls.ColorPicker colorPicker, colorPickerLine, colorPickerArea, colorPickerAreaLine;
        private ComboBox markPicker, lineStylePicker, AreaLineStylePicker;
        private NumericUpDown numScale, numLineWidth, numAreaLine;
        private TextBox txtTxt;
        private RadioButton rdbtnPolyLine, rdbtnCurve, rdbtnCircle;
        private RadioButton rdbtnPolygon, rdbtnRect, rdbtnCircleArea;
        private RadioButton rdbtnUnFill, rdbtnColorFill, rdbtnCrossFill;
        private CheckBox chkPointCatch;
        private Panel panel1, panel2, panel3;
        private Button btnAddMark, btnEditMark, btnDeleteMark, btnDeleteAllMark, btnInput, btnOutPut;

        /// <summary>
        /// The label sits 3 pixels lower so it lines up with a control placed at the same y.
        /// </summary>
        private static Label AddLabel(Control parent, string text, int x, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(x, y + 3);
            label.Text = text;
            parent.Controls.Add(label);
            return label;
        }

        private static T Place<T>(Control parent, T control, int x, int y, int width) where T : Control
        {
            control.Location = new Point(x, y);
            control.Width = width;
            parent.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// Maximum is set before Value, because a Value outside Minimum..Maximum throws, and the
        /// default Maximum is 100.
        /// </summary>
        private static NumericUpDown NewNumber(decimal max, int decimals, decimal value)
        {
            NumericUpDown upDown = new NumericUpDown();
            upDown.Minimum = 0;
            upDown.Maximum = max;
            upDown.DecimalPlaces = decimals;
            // With decimals, a click steps by 0.1 (1.0, 1.1, ...); otherwise it steps by 1.
            upDown.Increment = decimals > 0 ? 0.1m : 1m;
            upDown.Value = value;
            return upDown;
        }

        private static RadioButton NewRadio(string text, bool isChecked)
        {
            RadioButton rb = new RadioButton();
            rb.Text = text;
            rb.Checked = isChecked;
            return rb;
        }

        /// <summary>
        /// At least one item is needed, since SelectedIndex 0 on an empty list throws. A drop-down
        /// list allows only listed entries, so the index maps to an entry.
        /// </summary>
        private static ComboBox NewList(params object[] items)
        {
            ComboBox box = new ComboBox();
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            box.Items.AddRange(items);
            box.SelectedIndex = 0;
            return box;
        }

        private static HCollector.Controls.ColorPicker NewColor(Color color)
        {
            HCollector.Controls.ColorPicker picker = new HCollector.Controls.ColorPicker();
            picker.SelectedColor = color;
            return picker;
        }

        private static Button NewButton(string text, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.Size = new Size(80, 25);
            button.Click += click;
            return button;
        }

        /// <summary>
        /// Docking takes the last added control first. The tab control therefore takes the top
        /// before panel1 fills the rest. Inside panel1, panel2 sits above panel3.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();

            // The symbols of a point mark; the line styles follow DashStyle's order.
            object[] marks = new object[12];
            for (int i = 0; i < marks.Length; i++) marks[i] = "标记 " + (i + 1);
            object[] lineStyles = { "实线", "虚线", "点线", "点划线", "双点划线" };

            // 点
            this.tabPagePoint = new TabPage("点");
            this.groupBox5 = Place(this.tabPagePoint, new GroupBox(), 6, 6, 270);
            this.groupBox5.Text = "点标注";
            this.groupBox5.Height = 140;
            AddLabel(this.groupBox5, "颜色", 10, 22);
            this.colorPicker = Place(this.groupBox5, NewColor(Color.Red), 70, 22, 185);
            AddLabel(this.groupBox5, "符号", 10, 50);
            this.markPicker = Place(this.groupBox5, NewList(marks), 70, 50, 185);
            AddLabel(this.groupBox5, "比例", 10, 78);
            this.numScale = Place(this.groupBox5, NewNumber(100m, 1, 1m), 70, 78, 185);
            AddLabel(this.groupBox5, "文字", 10, 106);
            this.txtTxt = Place(this.groupBox5, new TextBox(), 70, 106, 185);

            // 线
            this.tabPageLine = new TabPage("线");
            this.gboxLineType = Place(this.tabPageLine, new GroupBox(), 6, 6, 270);
            this.gboxLineType.Text = "线型";
            this.gboxLineType.Height = 50;
            this.rdbtnPolyLine = Place(this.gboxLineType, NewRadio("折线", true), 10, 20, 80);
            this.rdbtnCurve = Place(this.gboxLineType, NewRadio("曲线", false), 95, 20, 80);
            this.rdbtnCircle = Place(this.gboxLineType, NewRadio("圆", false), 180, 20, 80);
            this.groupBox4 = Place(this.tabPageLine, new GroupBox(), 6, 60, 270);
            this.groupBox4.Text = "线属性";
            this.groupBox4.Height = 140;
            AddLabel(this.groupBox4, "颜色", 10, 22);
            this.colorPickerLine = Place(this.groupBox4, NewColor(Color.Blue), 70, 22, 185);
            AddLabel(this.groupBox4, "样式", 10, 50);
            this.lineStylePicker = Place(this.groupBox4, NewList(lineStyles), 70, 50, 185);
            AddLabel(this.groupBox4, "线宽", 10, 78);
            this.numLineWidth = Place(this.groupBox4, NewNumber(20m, 0, 1m), 70, 78, 185);
            this.chkPointCatch = Place(this.groupBox4, new CheckBox(), 10, 106, 245);
            this.chkPointCatch.Text = "端点捕捉";
            this.chkPointCatch.Checked = true;

            // 面
            this.tabPageArea = new TabPage("面");
            this.gboxAreaType = Place(this.tabPageArea, new GroupBox(), 6, 6, 270);
            this.gboxAreaType.Text = "面类型";
            this.gboxAreaType.Height = 50;
            this.rdbtnPolygon = Place(this.gboxAreaType, NewRadio("多边形", true), 10, 20, 80);
            this.rdbtnRect = Place(this.gboxAreaType, NewRadio("矩形", false), 95, 20, 80);
            this.rdbtnCircleArea = Place(this.gboxAreaType, NewRadio("圆", false), 180, 20, 80);
            this.groupBox2 = Place(this.tabPageArea, new GroupBox(), 6, 60, 270);
            this.groupBox2.Text = "面属性";
            this.groupBox2.Height = 190;
            this.rdbtnUnFill = Place(this.groupBox2, NewRadio("不填充", true), 10, 20, 80);
            this.rdbtnColorFill = Place(this.groupBox2, NewRadio("颜色填充", false), 95, 20, 80);
            this.rdbtnCrossFill = Place(this.groupBox2, NewRadio("网格填充", false), 180, 20, 80);
            AddLabel(this.groupBox2, "填充色", 10, 50);
            this.colorPickerArea = Place(this.groupBox2, NewColor(Color.Yellow), 70, 50, 185);
            AddLabel(this.groupBox2, "边线色", 10, 78);
            this.colorPickerAreaLine = Place(this.groupBox2, NewColor(Color.Red), 70, 78, 185);
            AddLabel(this.groupBox2, "线宽", 10, 106);
            this.numAreaLine = Place(this.groupBox2, NewNumber(20m, 0, 1m), 70, 106, 185);
            AddLabel(this.groupBox2, "样式", 10, 134);
            this.AreaLineStylePicker = Place(this.groupBox2, NewList(lineStyles), 70, 134, 185);

            // The tab order is point, line, area: MarkType's order.
            this.tabControlMark = new TabControl();
            this.tabControlMark.Dock = DockStyle.Top;
            this.tabControlMark.Height = 290;
            this.tabControlMark.TabPages.AddRange(new TabPage[] { this.tabPagePoint, this.tabPageLine, this.tabPageArea });
            this.tabControlMark.SelectedIndexChanged += new EventHandler(this.tabControlMark_SelectedIndexChanged);
            this.tabControlMark.SelectedIndexChanged += new EventHandler(this.tabControlMark_MarkTypeChanged);

            // Mark buttons: add, edit, delete, delete all; below them input and DXF output.
            this.panel2 = new Panel();
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Height = 66;
            this.btnAddMark = Place(this.panel2, NewButton("添加", this.btnAddMark_Click), 12, 6, 80);
            this.btnEditMark = Place(this.panel2, NewButton("编辑", this.btnEditMark_Click), 100, 6, 80);
            this.btnDeleteMark = Place(this.panel2, NewButton("删除", this.btnDeleteMark_Click), 188, 6, 80);
            this.btnDeleteAllMark = Place(this.panel2, NewButton("全部删除", this.btnDeleteAllMark_Click), 12, 36, 80);
            this.panel3 = new Panel();
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Height = 36;
            this.btnInput = Place(this.panel3, NewButton("坐标输入", this.btnInput_Click), 12, 6, 80);
            this.btnOutPut = Place(this.panel3, NewButton("导出DXF", this.btnOutPut_Click), 100, 6, 80);
            this.panel1 = new Panel();
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);

            this.ClientSize = new Size(290, 400);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabControlMark);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "标注";
            this.FormClosing += new FormClosingEventHandler(this.MarkForm_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
