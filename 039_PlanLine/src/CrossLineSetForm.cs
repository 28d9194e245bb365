/*
 * Dialog for editing a plan line that has cross-section lines laid out along it. The line's points
 * are held in two paired lists, geodetic B/L and projected N/E, converted through
 * HiMaxSys.CurrentCoord, and the grid shows one list at a time. Map picks (AddPoint),
 * coordinate-library imports, inserts, deletes and modifications change both lists and set
 * CoordChenged. Save runs button1_Click, which writes the points back to the line through
 * ResetBaseCoord, copies the cross-line settings into CrossPar and raises OnDataChanged. UpdateUI
 * must run first, because it builds the lists and binding wrappers that every grid edit uses.
 */
using HCollector;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ControlLib;
using SurveyLib;
using Collector;
using HCollector.FunctionClass;
using PlanLine.Properties;
using HCollector.DataSturct;
using WindowsAPI;
using HCollector.Controls;
using Survey.Controls;

namespace PlanLine
{    
    public class CrossLineSetForm : PlanDrawForm
    {
        /// <summary>
        /// Backing lists for the grid. Row i in dataBL and row i in dataXY describe the same point,
        /// and ResetBaseCoord rebuilds the line from dataBL alone.
        /// </summary>
        private List<CoordDataBL> dataBL = new List<CoordDataBL>();
        private List<CoordDataXY> dataXY = new List<CoordDataXY>();
        /// <summary>
        /// The binding lists wrap the backing lists instead of copying them, so Add, Insert and
        /// RemoveAt through a binding list also change dataBL or dataXY.
        /// </summary>
        private BindingList<CoordDataBL> dataBindBL;
        private BindingList<CoordDataXY> dataBindXY;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.CheckBox cbxCross;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.DataGridView dgvCoord;
        private System.Windows.Forms.NumericUpDown nudCrossLeftWidth;
        private System.Windows.Forms.NumericUpDown nudCrossStartLength;
        private System.Windows.Forms.NumericUpDown nudCrossRightWidth;
        private System.Windows.Forms.NumericUpDown nudCrossInterval;
        private System.Windows.Forms.NumericUpDown nudCrossEndLength;
        private System.Windows.Forms.RadioButton rbtBL;
        private System.Windows.Forms.RadioButton rbtXY;
        private HCollector.Controls.ColorPicker colorPicker1;
        private System.Windows.Forms.NumericUpDown nudLineWidth;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// UpdateUI runs after the line is stored, since InitCoord reads baseline.BaseLines to fill
        /// the grid.
        /// </summary>
        public CrossLineSetForm(BaseLine line):base()
        {
            InitializeComponent();
            baseline = line;
            button1.Visible = false;
            UpdateUI(baseline);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // For a new line, lineType sets the cross-line default: 2 and 5 turn it on, 4 turns it
            // off, and any other type leaves the checkbox as it is. Because CreateNewLine is set,
            // the change handler raises no OnDataChanged.
            if (CreateNewLine)
            {
                if (baseline.lineType == 2)
                {
                    cbxCross.Checked = true;
                }
                else if (baseline.lineType == 4)
                {
                    cbxCross.Checked = false;
                }
                else if (baseline.lineType == 5)
                {
                    cbxCross.Checked = true;
                }
            }
        }

        /// <summary>
        /// The incoming point is in B/L (dNorth is B, dEast is L). It goes straight into the line
        /// and is also added to both grid lists, with its N/E computed from the current coordinate
        /// system.
        /// </summary>
        public override void AddPoint(Collector.PointXY point)
        {
            baseline.AddBasePoint(point);
            PointXY xypoint = new PointXY();
            HiMaxSys.CurrentCoord.BLtoxy(point.dNorth, point.dEast, ref xypoint.dNorth, ref xypoint.dEast);
            dataBindBL.Add(new CoordDataBL() { B = point.dNorth, L = point.dEast });
            dataBindXY.Add(new CoordDataXY() { N = xypoint.dNorth, E = xypoint.dEast });
            CoordChenged = true;
            double Mileage = CoordOperation.ComulateBLMileage(baseline.BaseLines);
            nudCrossStartLength.Text = Convert.ToString(0);
            nudCrossEndLength.Text = Convert.ToString(Mileage);
            this.OnLinePointsChanged(this, baseline.BaseLines);
        }

        private void cbxCross_CheckedChanged(object sender, EventArgs e)
        {
            // For an existing line the toggle is sent out at once through OnDataChanged, without
            // waiting for Save. For a new line only CrossPar.Enable changes.
            if (baseline is PlanLine.FunctionClass.ParrCrossBaseLine)
            {
                PlanLine.FunctionClass.ParrCrossBaseLine baseLine = baseline as PlanLine.FunctionClass.ParrCrossBaseLine;
                if (cbxCross.Checked)
                {
                    baseLine.CrossPar.Enable = true;
                }
                else
                {
                    baseLine.CrossPar.Enable = false;
                }
                if (!CreateNewLine)
                    OnDataChanged(this.baseline, new BaseLineArgs() {  IsDelete = false});
            }
        }

        public override void Save()
        {
            button1_Click(button1, EventArgs.Empty);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The range must not run backwards. A start greater than the end stops the save before
            // any point or parameter is written.
            if (Convert.ToDecimal(nudCrossStartLength.Value) > Convert.ToDecimal(nudCrossEndLength.Value))
            {

                MessageBox.Show(Resources.StringStartEndLengthError);
                return;
            }
            // Points are written back before the two-point check, so edited coordinates reach the
            // line even when no parameters are saved.
            ResetBaseCoord();

            double xybala = 0;
            double interval = 0;
            if (baseline.BaseLines.Length < 2)
            {                
                return;
            }

            // Mileage is measured in projected coordinates. Above 10000 the interval is raised to
            // at least a thousandth of the length. For example, a length of 25000 with an interval
            // of 5 gives an interval of 25, which caps the line at about 1000 cross sections.
            xybala = CoordOperation.ComulateMileage(CoordOperation.BLtoXY(baseline.BaseLines));
            interval = Convert.ToDouble(nudCrossInterval.Value);
            if (xybala > 10000)
            {
                interval = Math.Max(xybala / 1000, interval);
            }

            PlanLine.FunctionClass.ParrCrossBaseLine baseLine = baseline as PlanLine.FunctionClass.ParrCrossBaseLine;
            baseLine.lineName = tbxLineName.Text;
            baseLine.CrossPar.end = Convert.ToDouble(nudCrossEndLength.Value);
            baseLine.CrossPar.Interval = interval;
            baseLine.CrossPar.leftWidth = Convert.ToDouble(nudCrossLeftWidth.Value);
            baseLine.CrossPar.rightWidth = Convert.ToDouble(nudCrossRightWidth.Value);
            baseLine.CrossPar.start = Convert.ToDouble(nudCrossStartLength.Value);
            baseLine.CrossPar.LineWidth = (float)nudLineWidth.Value;
            // The colour is stored as a Win32 RGB integer, and UpdateUI turns it back into a Color
            // with RgbToColor.
            baseLine.CrossPar.LineColor = ColorTranslator.ToWin32(colorPicker1.Color);

            OnDataChanged(this.baseline, new BaseLineArgs() { IsDelete = false, IsNewLine = CreateNewLine} );
        }

        public override void UpdateUI(BaseLine baseline)
        {
            base.UpdateUI(baseline);
            InitCoord();
            // The numeric boxes are filled through their Text property, so the value only has to
            // be text the boxes can parse.
            if (baseline is PlanLine.FunctionClass.ParrCrossBaseLine)
            {
                PlanLine.FunctionClass.ParrCrossBaseLine baseLine = baseline as PlanLine.FunctionClass.ParrCrossBaseLine;
                cbxCross.Checked = baseLine.CrossPar.Enable;
                nudCrossStartLength.Text = baseLine.CrossPar.start.ToString();
                nudCrossEndLength.Text = baseLine.CrossPar.end.ToString();
                nudCrossInterval.Text = baseLine.CrossPar.Interval.ToString();
                nudCrossLeftWidth.Text = baseLine.CrossPar.leftWidth.ToString();
                nudCrossRightWidth.Text = baseLine.CrossPar.rightWidth.ToString();
                nudLineWidth.Text = baseLine.CrossPar.LineWidth.ToString();
                colorPicker1.Color = HCollector.FunctionClass.ConvertTools.RgbToColor(baseLine.CrossPar.LineColor);
            }
        }


        private void dgvCoord_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            CoordChenged = true;
        }

        /// <summary>
        /// Rebuilds both lists from the line's current points and binds the one that matches the
        /// selected radio button. Edits that have not been written back are discarded.
        /// </summary>
        private void InitCoord()
        {
            dataBL.Clear();
            dataXY.Clear();

            PointXY[] pots = baseline.BaseLines;

            for (int i = 0; i < pots.Length; i++)
            {
                PointXY point = pots[i];
                PointXY Coord = new PointXY();
                HiMaxSys.CurrentCoord.BLtoxy(point.dNorth, point.dEast, ref Coord.dNorth, ref Coord.dEast);
                dataBL.Add(new CoordDataBL() { L = point.dEast, B = point.dNorth });
                dataXY.Add(new CoordDataXY() { E = Coord.dEast, N = Coord.dNorth });
            }

            dataBindBL = new BindingList<CoordDataBL>(dataBL);
            dataBindXY = new BindingList<CoordDataXY>(dataXY);

            if (rbtBL.Checked)
            {
                dgvCoord.DataSource = dataBindBL;
            }
            else
            {
                dgvCoord.DataSource = dataBindXY;
            }
        }


        public override void ResetBaseCoord()
        {
            // If no edit set CoordChenged, the line keeps its points. Otherwise it is cleared and
            // refilled in dataBL row order, so the B/L list is the one that counts.
            if (!CoordChenged)
                return;
            baseline.BasePointClear();
            dataBL.ForEach(x =>
            {
                PointXY coord = new PointXY(x.B, x.L);
                baseline.AddBasePoint(coord);
            });
        }

        private void dgvCoord_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Row headers show the row's 1-based number through a format resource. The first row
            // becomes 1.
            e.Row.HeaderCell.Value = string.Format(Resources.NoCross, e.Row.Index + 1);
        }

        private void dgvCoord_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                dgvMenu.Show(Control.MousePosition);
            }
        }

        protected override void tsmiDelete_Click(object sender, EventArgs e)
        {
            if (dgvCoord.CurrentRow != null)
            {
                // At least two points must remain, so a delete is allowed only while there are
                // more than two rows. The same index is removed from both lists to keep them
                // paired.
                if (dgvCoord.RowCount > 2)
                {
                    int index = dgvCoord.CurrentRow.Index;
                    dataBindBL.RemoveAt(index);
                    dataBindXY.RemoveAt(index);
                    CoordChenged = true;
                }
                else
                {
                    MessageBox.Show(Resources.StringBasePointsError);
                }
            }
        }

        protected override void btnCoordLib_Click(object sender, EventArgs e)
        {
            PointXY pos = new PointXY();

            // Each coordinate the user picks is converted from N/E to B/L and passed through
            // AddPoint. That keeps the grid, the line and the start/end range updated in the same
            // way as a map pick.
            CoordLibraryForm form = new CoordLibraryForm(false);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            if (form.ShowDialog() == DialogResult.OK)
            {
                var coorddata = form.CoordData;
                for (int i = 0; i < coorddata.Length; i++)
                {
                    HiMaxSys.CurrentCoord.xytoBL(coorddata[i].Coord.dNorth, coorddata[i].Coord.dEast, ref pos.dNorth, ref pos.dEast);
                    AddPoint(pos);
                }
            }
        }

        protected override void tsmiInsert_Click(object sender, EventArgs e)
        {
            if (dgvCoord.CurrentRow != null)
            {
                // An inserted row goes into both coordinate lists, so their rows stay paired.
                dataBindBL.Insert(dgvCoord.CurrentRow.Index + 1, new CoordDataBL());
                // New rows hold default-constructed coordinates until the user modifies them.
                dataBindXY.Insert(dgvCoord.CurrentRow.Index + 1, new CoordDataXY() );
                CoordChenged = true;
            }
        }

        protected override void tsmiModiy_Click(object sender, EventArgs e)
        {
            if (dgvCoord.CurrentRow == null)
                return;
            int index = dgvCoord.CurrentRow.Index;
            // The input dialog starts from the row's N/E values. The result is converted to B/L
            // (bx to B, by to L), and both lists are replaced at the same index. Replacing through
            // the binding list indexer refreshes the grid row.
            Survey.Controls.CoordInputExForm cform = new CoordInputExForm(new PointXY(dataXY[index].N, dataXY[index].E));
            if (cform.ShowDialog() == DialogResult.OK)
            {
                PointXY Pos = cform.Pos;

                double bx = 0, by = 0;
                HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(Pos.dNorth, Pos.dEast, ref bx, ref by);
                dataBindXY[index] = new CoordDataXY() { E = Pos.dEast, N = Pos.dNorth };
                dataBindBL[index] = new CoordDataBL() { L = by, B = bx };
                CoordChenged = true;
            }
        }

        private void dgvCoord_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Every bound column is assumed to hold a double. In B/L mode, column 0 (B) and column
            // 1 (L) are formatted with the display's coordinate unit, and the boolean argument
            // tells the two columns apart. In N/E mode the "F" format gives two decimals, so
            // 1234.5678 shows as "1234.57".
            double value = (double)e.Value;
            if (rbtBL.Checked)
            {
                switch (e.ColumnIndex)
                {
                    case 0:
                        e.Value = Units.ToFormatCoord(value, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true);
                        break;
                    case 1:
                        e.Value = Units.ToFormatCoord(value, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false);
                        break;
                }
            }
            else
            {
                switch (e.ColumnIndex)
                {
                    case 0:
                    case 1:
                        e.Value = value.ToString("F");
                        break;
                }
            }
        }

        private void dgvCoord_DoubleClick(object sender, EventArgs e)
        {
            // A double-click goes through the modify menu item, so it takes the same path as
            // choosing Modify from the menu.
            tsmiModiy.PerformClick();
        }

        private void dgvCoord_MouseDown(object sender, MouseEventArgs e)
        {
            // The context menu opens only when a row is current, because the menu handlers act on
            // CurrentRow.
            if (dgvCoord.CurrentRow != null)
            {
                if (e.Button == MouseButtons.Right)
                {
                    dgvMenu.Show(Control.MousePosition);
                }
            }
        }

        /// <summary>
        /// The handler fires whenever rbtBL is checked or unchecked, and rbtXY has no handler of
        /// its own. Wrapping the same backing list again switches the view without losing data.
        /// </summary>
        private void rbtBL_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtBL.Checked)
            {
                dataBindBL = new BindingList<CoordDataBL>(dataBL);
                dgvCoord.DataSource = dataBindBL;
            }
            else
            {
                dataBindXY = new BindingList<CoordDataXY>(dataXY);
                dgvCoord.DataSource = dataBindXY;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is read-only with full-row selection, so point changes arrive only through the
        /// menu, double-click and library handlers. The decimal constants with 65536 in the flags
        /// word have scale 1, so the widths and the interval start at 0.1. Line width is limited to
        /// 1–10.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CrossLineSetForm));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.colorPicker1 = new HCollector.Controls.ColorPicker();
            this.nudLineWidth = new System.Windows.Forms.NumericUpDown();
            this.nudCrossRightWidth = new System.Windows.Forms.NumericUpDown();
            this.nudCrossInterval = new System.Windows.Forms.NumericUpDown();
            this.nudCrossEndLength = new System.Windows.Forms.NumericUpDown();
            this.nudCrossLeftWidth = new System.Windows.Forms.NumericUpDown();
            this.nudCrossStartLength = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.cbxCross = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.dgvCoord = new System.Windows.Forms.DataGridView();
            this.rbtBL = new System.Windows.Forms.RadioButton();
            this.rbtXY = new System.Windows.Forms.RadioButton();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLineWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCrossRightWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCrossInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCrossEndLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCrossLeftWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCrossStartLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCoord)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            // 
            // tbxLineName
            // 
            resources.ApplyResources(this.tbxLineName, "tbxLineName");
            // 
            // cbxDrawMode
            // 
            resources.ApplyResources(this.cbxDrawMode, "cbxDrawMode");
            // 
            // lblNunberTxt
            // 
            resources.ApplyResources(this.lblNunberTxt, "lblNunberTxt");
            // 
            // lblLineNum
            // 
            resources.ApplyResources(this.lblLineNum, "lblLineNum");
            // 
            // btnCoordLib
            // 
            resources.ApplyResources(this.btnCoordLib, "btnCoordLib");
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.colorPicker1);
            this.groupBox2.Controls.Add(this.nudLineWidth);
            this.groupBox2.Controls.Add(this.nudCrossRightWidth);
            this.groupBox2.Controls.Add(this.nudCrossInterval);
            this.groupBox2.Controls.Add(this.nudCrossEndLength);
            this.groupBox2.Controls.Add(this.nudCrossLeftWidth);
            this.groupBox2.Controls.Add(this.nudCrossStartLength);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.cbxCross);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // colorPicker1
            // 
            resources.ApplyResources(this.colorPicker1, "colorPicker1");
            this.colorPicker1.Color = System.Drawing.Color.Red;
            this.colorPicker1.EnableText = false;
            this.colorPicker1.FormattingEnabled = true;
            this.colorPicker1.Name = "colorPicker1";
            // 
            // nudLineWidth
            // 
            resources.ApplyResources(this.nudLineWidth, "nudLineWidth");
            this.nudLineWidth.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudLineWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudLineWidth.Name = "nudLineWidth";
            this.nudLineWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // nudCrossRightWidth
            // 
            resources.ApplyResources(this.nudCrossRightWidth, "nudCrossRightWidth");
            this.nudCrossRightWidth.DecimalPlaces = 2;
            this.nudCrossRightWidth.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.nudCrossRightWidth.Name = "nudCrossRightWidth";
            this.nudCrossRightWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // nudCrossInterval
            // 
            resources.ApplyResources(this.nudCrossInterval, "nudCrossInterval");
            this.nudCrossInterval.DecimalPlaces = 2;
            this.nudCrossInterval.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.nudCrossInterval.Name = "nudCrossInterval";
            this.nudCrossInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // nudCrossEndLength
            // 
            resources.ApplyResources(this.nudCrossEndLength, "nudCrossEndLength");
            this.nudCrossEndLength.DecimalPlaces = 2;
            this.nudCrossEndLength.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.nudCrossEndLength.Name = "nudCrossEndLength";
            // 
            // nudCrossLeftWidth
            // 
            resources.ApplyResources(this.nudCrossLeftWidth, "nudCrossLeftWidth");
            this.nudCrossLeftWidth.DecimalPlaces = 2;
            this.nudCrossLeftWidth.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.nudCrossLeftWidth.Name = "nudCrossLeftWidth";
            this.nudCrossLeftWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // nudCrossStartLength
            // 
            resources.ApplyResources(this.nudCrossStartLength, "nudCrossStartLength");
            this.nudCrossStartLength.DecimalPlaces = 2;
            this.nudCrossStartLength.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.nudCrossStartLength.Name = "nudCrossStartLength";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // cbxCross
            // 
            resources.ApplyResources(this.cbxCross, "cbxCross");
            this.cbxCross.Name = "cbxCross";
            this.cbxCross.UseVisualStyleBackColor = true;
            this.cbxCross.CheckedChanged += new System.EventHandler(this.cbxCross_CheckedChanged);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // dgvCoord
            // 
            resources.ApplyResources(this.dgvCoord, "dgvCoord");
            this.dgvCoord.AllowUserToAddRows = false;
            this.dgvCoord.AllowUserToDeleteRows = false;
            this.dgvCoord.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCoord.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvCoord.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvCoord.Name = "dgvCoord";
            this.dgvCoord.ReadOnly = true;
            this.dgvCoord.RowTemplate.Height = 23;
            this.dgvCoord.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCoord.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvCoord_CellBeginEdit);
            this.dgvCoord.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvCoord_CellFormatting);
            this.dgvCoord.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvCoord_RowHeaderMouseClick);
            this.dgvCoord.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.dgvCoord_RowStateChanged);
            this.dgvCoord.DoubleClick += new System.EventHandler(this.dgvCoord_DoubleClick);
            this.dgvCoord.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvCoord_MouseDown);
            // 
            // rbtBL
            // 
            resources.ApplyResources(this.rbtBL, "rbtBL");
            this.rbtBL.Checked = true;
            this.rbtBL.Name = "rbtBL";
            this.rbtBL.TabStop = true;
            this.rbtBL.UseVisualStyleBackColor = true;
            this.rbtBL.CheckedChanged += new System.EventHandler(this.rbtBL_CheckedChanged);
            // 
            // rbtXY
            // 
            resources.ApplyResources(this.rbtXY, "rbtXY");
            this.rbtXY.Name = "rbtXY";
            this.rbtXY.TabStop = true;
            this.rbtXY.UseVisualStyleBackColor = true;
            // 
            // CrossLineSetForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.rbtXY);
            this.Controls.Add(this.rbtBL);
            this.Controls.Add(this.dgvCoord);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CrossLineSetForm";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this.dgvCoord, 0);
            this.Controls.SetChildIndex(this.tbxLineName, 0);
            this.Controls.SetChildIndex(this.lblName, 0);
            this.Controls.SetChildIndex(this.lblNunberTxt, 0);
            this.Controls.SetChildIndex(this.lblLineNum, 0);
            this.Controls.SetChildIndex(this.cbxDrawMode, 0);
            this.Controls.SetChildIndex(this.btnDelete, 0);
            this.Controls.SetChildIndex(this.btnCoordLib, 0);
            this.Controls.SetChildIndex(this.rbtBL, 0);
            this.Controls.SetChildIndex(this.rbtXY, 0);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLineWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCrossRightWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCrossInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCrossEndLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCrossLeftWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCrossStartLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCoord)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
