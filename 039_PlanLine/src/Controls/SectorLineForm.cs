/*
 * Lets the user edit a sector line's outer and inner radii, start and end angles, interval and
 * centre point, and writes the shape parameters straight into the shared SectorLine as each
 * numeric control changes. The centre can be entered as projected x/y in the two NumericUpDown
 * boxes or as latitude/longitude in the two coordinate boxes. The two sets sit in the same place,
 * and the radio buttons choose which set is shown, converting the values through
 * HiMaxSys.CurrentCoord. Every coordinate edit raises CenterPointChanged with the point as
 * latitude/longitude. Save checks that the inner radius is below the outer one, adds the centre to
 * the line, then raises DataSaved.
 */
using Collector;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using PlanLine.FunctionClass;
using System;
using System.Windows.Forms;

namespace PlanLine.Controls
{
    public class SectorLineForm : HCollector.Controls.SkinForm
    {
        /// <summary>
        /// 中心点改变时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="point"></param>
        public delegate void CenterPointHandler(object sender, Collector.PointXY point);

        /// <summary>
        /// The line being edited, owned by the caller. The angle, radius and interval handlers
        /// change it in place, so it reflects the form before Save is pressed, and Save appends the
        /// centre point to it.
        /// </summary>
        private SectorLine sectorLine;
        #region 定义通用事件

        /// <summary>
        /// Raised only after a save passes the radius check; the sender is the SectorLine, not the
        /// form.
        /// </summary>
        public event EventHandler DataSaved;

        #endregion
        /// <summary>
        /// 中心点改变时触发
        /// </summary>
        public event CenterPointHandler CenterPointChanged;
        /// <summary>
        /// InitializeComponent must run first because it creates the controls. Assigning the values
        /// below fires their ValueChanged handlers, which write the same values back into the line.
        /// A value outside a control's designer range, such as an angle above 360, makes
        /// NumericUpDown throw.
        /// </summary>
        public SectorLineForm(SectorLine line)
        {
            InitializeComponent();
            sectorLine = line;
            // The x/y boxes are moved onto the latitude/longitude boxes so the two input sets
            // overlap, with only one set visible per mode.
            this.numUDNorth.Location = this.coordTextBoxLat.Location;
            this.numUDEast.Location = this.coordTextBoxLon.Location;
            nudOutR.Value = (decimal)sectorLine.SectorOutR;
            nudInnerR.Value = (decimal)sectorLine.SectorInnerR;
            nudInterval.Value = (decimal)sectorLine.SectorInterval;
            nudStartAngle.Value = (decimal)sectorLine.SectorStartAngle;
            nudEndAngle.Value = (decimal)sectorLine.SectorEndAngle;
            // Widens the designer limits of ±999999999 so that any projected value produced by
            // conversion fits.
            numUDNorth.Maximum = decimal.MaxValue;
            numUDNorth.Minimum = decimal.MinValue;
            numUDEast.Maximum = decimal.MaxValue;
            numUDEast.Minimum = decimal.MinValue;
            //添加主题。
            this.panel2.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Button_backcolor;
            this.panel2.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            this.groupBox1.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
            this.groupBox2.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;

            // Buttons in the coordinate group take the theme's button colour; every other child
            // takes the theme background and text colour.
            foreach (Control cons in this.groupBox1.Controls)
            {
                if (cons is Button)
                {
                    cons.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Button_backcolor;
                    cons.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
                }
                else
                {
                    cons.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
                    cons.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
                }
            }
            foreach (Control cons in this.groupBox2.Controls)
            {
                cons.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
                cons.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
            }
        }
        #region 核心功能

        /// <summary>
        /// 对外提供接口，设置显示的坐标点。
        /// </summary>
        /// <param name="point"></param>
        public void SetPoint(PointXY point)
        {
            // The incoming point is latitude/longitude, with dNorth as latitude. It fills both
            // input sets so that switching mode needs no new conversion, then reports the point
            // once all of them are set.
            double x = 0, y = 0;
            this.coordTextBoxLat.Value = point.dNorth;
            this.coordTextBoxLon.Value = point.dEast;
            HiMaxSys.CurrentCoord.BLtoxy(point.dNorth, point.dEast, ref x, ref y);
            this.numUDNorth.Text = x.ToString();
            this.numUDEast.Text = y.ToString();
            this.centerPointChanged();
        }
        /// <summary>
        /// 中心点发生改变。
        /// </summary>
        private void centerPointChanged()
        {
            // getCoordValue always yields latitude/longitude, whichever mode is shown, so
            // listeners get the same kind of point in both modes.
            PointXY everypoint = getCoordValue();
            if (CenterPointChanged != null)
            {
                CenterPointChanged(this, everypoint);
            }
        }
        public void buttonSave_Click(object sender, EventArgs e)
        {
            // The inner radius must be strictly smaller than the outer one. For example, inner 20
            // and outer 20 shows the error and adds nothing.
            if (nudInnerR.Value >= nudOutR.Value)  //半径值不合法
            {
                MessageBox.Show(PlanLine.Properties.Resources.StringRadiusErr);
                return;
            }
            // The saved centre is the currently shown point converted to latitude/longitude. Each
            // click that passes the check calls Add once.
            PointXY coord = new PointXY();
            coord = getCoordValue();
            sectorLine.Add(coord);
            if (DataSaved != null)
            {
                DataSaved(sectorLine, new EventArgs());
            }
        }
        /// <summary>
        /// 根据坐标单位获取坐标值，其是坐标
        /// </summary>
        /// <returns></returns>
        private PointXY getCoordValue()
        {
            // Reads from whichever input set is active. If neither radio button is checked, the
            // point keeps its default fields.
            PointXY point = new PointXY();
            if (rdoXY.Checked)
            {
                point.dEast = (double)this.numUDEast.Value;
                point.dNorth = (double)this.numUDNorth.Value;
                // Passing dNorth and dEast as both inputs and ref outputs works because the inputs
                // are copied by value before the call. Northing goes in first, matching SetPoint's
                // use of BLtoxy.
                HiMaxSys.CurrentCoord.xytoBL(point.dNorth, point.dEast, ref point.dNorth, ref point.dEast);
            }
            else if (rdoBL.Checked)
            {
                point.dEast = coordTextBoxLon.Value;
                point.dNorth = coordTextBoxLat.Value;
            }
            return point;
        }
        /// <summary>
        /// The five shape handlers copy their control into the line at once, with no cross-check.
        /// Only Save rejects an inner radius that is not below the outer one.
        /// </summary>
        private void nudStartAngle_ValueChanged(object sender, EventArgs e)
        {
            this.sectorLine.SectorStartAngle = (double)this.nudStartAngle.Value;
        }

        private void nudEndAngle_ValueChanged(object sender, EventArgs e)
        {
            this.sectorLine.SectorEndAngle = (double)this.nudEndAngle.Value;
        }

        private void nudInterval_ValueChanged(object sender, EventArgs e)
        {
            this.sectorLine.SectorInterval = (double)this.nudInterval.Value;
        }

        private void nudInnerR_ValueChanged(object sender, EventArgs e)
        {
            this.sectorLine.SectorInnerR = (double)this.nudInnerR.Value;
        }

        private void nudOutR_ValueChanged(object sender, EventArgs e)
        {
            this.sectorLine.SectorOutR = (double)this.nudOutR.Value;
        }

        private void rdoBL_CheckedChanged(object sender, EventArgs e)
        {
            // Only rdoBL is wired. That is enough, because both radio buttons sit in groupBox1, so
            // checking rdoXY unchecks rdoBL and raises this handler.
            if (rdoBL.Checked) //输入模式变为BL
            {
                double L, B;
                this.coordTextBoxLat.Visible = rdoBL.Checked;
                this.coordTextBoxLon.Visible = rdoBL.Checked;
                this.numUDNorth.Visible = !rdoBL.Checked;
                this.numUDEast.Visible = !rdoBL.Checked;
                B = 0;
                L = 0;
                // Converts the current x/y into latitude/longitude so the newly shown boxes hold
                // the same point.
                HiMaxSys.CurrentCoord.xytoBL((double)this.numUDNorth.Value, (double)this.numUDEast.Value, ref B, ref L);
                // A result outside ±90 latitude or ±180 longitude resets both values to 0. For
                // example, B = 95 with L = 10 gives 0, 0.
                if (B > 90 || B < -90 || L > 180 || L < -180)
                {
                    B = 0;
                    L = 0;
                }
                this.coordTextBoxLat.Value = B;
                this.coordTextBoxLon.Value = L;
                // Inside this branch rdoBL.Checked is true, so the ternaries pick the B and L
                // strings.
                this.labelB.Text = rdoBL.Checked ? PlanLine.Properties.Resources.StringB : PlanLine.Properties.Resources.StringNorth;
                this.labelL.Text = rdoBL.Checked ? PlanLine.Properties.Resources.StringL : PlanLine.Properties.Resources.StringEast;
                // The format button is shown only in latitude/longitude mode, because it changes
                // the angle format of those boxes.
                this.btnChangeBLMode.Visible = rdoBL.Checked;
            }
            else  //输入模式为xy.
            {
                double dLongitude, dLatitude;
                this.coordTextBoxLat.Visible = rdoBL.Checked;
                this.coordTextBoxLon.Visible = rdoBL.Checked;
                this.numUDNorth.Visible = !rdoBL.Checked;
                this.numUDEast.Visible = !rdoBL.Checked;

                dLongitude = 0;
                dLatitude = 0;
                // dLatitude receives the northing and dLongitude the easting, which go to
                // numUDNorth and numUDEast. Unlike the other direction, no range check is applied
                // here.
                HiMaxSys.CurrentCoord.BLtoxy((double)this.coordTextBoxLat.Value, (double)this.coordTextBoxLon.Value, ref dLatitude, ref dLongitude);
                this.labelB.Text = rdoBL.Checked ? PlanLine.Properties.Resources.StringB : PlanLine.Properties.Resources.StringNorth;
                this.labelL.Text = rdoBL.Checked ? PlanLine.Properties.Resources.StringL : PlanLine.Properties.Resources.StringEast;
                this.btnChangeBLMode.Visible = rdoBL.Checked;

                this.numUDNorth.Text = dLatitude.ToString();
                this.numUDEast.Text = dLongitude.ToString();
            }
        }

        private void btnChangeBLMode_Click(object sender, EventArgs e)
        {
            //变换BL的输入模式。
            int coordType = (int)coordTextBoxLat.InputMode + 1;
            // Moves to the next enum value and wraps it modulo 3, mapping 0, 1 and 2 to three
            // formats. The longitude box follows the latitude box's mode, so both always share one
            // format.
            switch (coordType % 3)
            {
                case 0:
                    coordTextBoxLon.InputMode = CoordUnits.Degree;
                    coordTextBoxLat.InputMode = CoordUnits.Degree;
                    break;
                case 1:
                    coordTextBoxLon.InputMode = CoordUnits.DegreeMinuteSecond;
                    coordTextBoxLat.InputMode = CoordUnits.DegreeMinuteSecond;
                    break;
                case 2:
                    coordTextBoxLon.InputMode = CoordUnits.DegreeMinuteSecondFormat;
                    coordTextBoxLat.InputMode = CoordUnits.DegreeMinuteSecondFormat;
                    break;
            }
        }

        /// <summary>
        /// Each coordinate change re-reads the point through getCoordValue from the active mode and
        /// reports it to listeners.
        /// </summary>
        private void numUDNorth_ValueChanged(object sender, EventArgs e)
        {
            this.centerPointChanged();
        }

        private void numUDEast_ValueChanged(object sender, EventArgs e)
        {
            this.centerPointChanged();
        }

        /// <summary>
        /// Text changes, not only committed values, re-raise the event, so a listener may receive a
        /// point for every keystroke.
        /// </summary>
        private void coordTextBoxLat_TextChanged(object sender, EventArgs e)
        {
            this.centerPointChanged();
        }

        private void coordTextBoxLon_TextChanged(object sender, EventArgs e)
        {
            this.centerPointChanged();
        }

        /// <summary>
        /// 选择坐标库，添加一个点而已。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLibrary_Click(object sender, EventArgs e)
        {
            // Shown modally at screen centre; only the result of OK is used.
            HCollector.Controls.CoordLibraryForm libForm = new HCollector.Controls.CoordLibraryForm(false);
            libForm.FormBorderStyle = FormBorderStyle.FixedDialog;
            libForm.StartPosition = FormStartPosition.CenterScreen;
            if (libForm.ShowDialog() == DialogResult.OK)
            {
                CoordLib[] values = libForm.CoordData;
                double x = 0, y = 0;
                // An empty selection leaves the form unchanged. When several entries are chosen,
                // only the first is used.
                if (values.Length == 0)
                {
                    return;
                }
                //添加该数据点
                if (rdoXY.Checked)
                {
                    // Library coordinates are treated as x/y. In x/y mode they are copied as they
                    // are; otherwise they are converted and range-checked the same way as a mode
                    // switch.
                    this.numUDNorth.Text = values[0].Coord.dNorth.ToString();
                    this.numUDEast.Text = values[0].Coord.dEast.ToString();
                }
                else
                {
                    // x receives latitude and y receives longitude here, despite the variable
                    // names.
                    HiMaxSys.CurrentCoord.xytoBL(values[0].Coord.dNorth, values[0].Coord.dEast, ref x, ref y);
                    if (x > 90 || x < -90 || y > 180 || y < -180)
                    {
                        x = 0;
                        y = 0;
                    }
                    this.coordTextBoxLat.Value = x;
                    this.coordTextBoxLon.Value = y;
                }
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// components owns toolTip1 and is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnChangeBLMode;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.RadioButton rdoXY;
        private System.Windows.Forms.RadioButton rdoBL;
        private System.Windows.Forms.NumericUpDown numUDEast;
        private System.Windows.Forms.NumericUpDown numUDNorth;
        private System.Windows.Forms.Label label1;
        private HCollector.Controls.CoordTextBoxEx coordTextBoxLon;
        private HCollector.Controls.CoordTextBoxEx coordTextBoxLat;
        private System.Windows.Forms.Label labelB;
        private System.Windows.Forms.Label labelL;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nudOutR;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown nudInnerR;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown nudStartAngle;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown nudEndAngle;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown nudInterval;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnLibrary;

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Each Value is assigned before its ValueChanged handler is attached, so
        /// these defaults do not reach the SectorLine; the constructor overwrites them from the
        /// line. Angles range from 0 to 360, radii from 0 to 1000000, and the interval from 1 to
        /// 1000000, all with two decimals. rdoBL starts checked, so the form opens in
        /// latitude/longitude mode.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SectorLineForm));
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.nudOutR = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.nudInnerR = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.nudStartAngle = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.nudEndAngle = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.nudInterval = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.btnLibrary = new System.Windows.Forms.Button();
            this.btnChangeBLMode = new System.Windows.Forms.Button();
            this.rdoXY = new System.Windows.Forms.RadioButton();
            this.rdoBL = new System.Windows.Forms.RadioButton();
            this.numUDEast = new System.Windows.Forms.NumericUpDown();
            this.numUDNorth = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.coordTextBoxLon = new HCollector.Controls.CoordTextBoxEx();
            this.coordTextBoxLat = new HCollector.Controls.CoordTextBoxEx();
            this.labelB = new System.Windows.Forms.Label();
            this.labelL = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOutR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInnerR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStartAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEndAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInterval)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUDEast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDNorth)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.nudOutR);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.nudInnerR);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.nudStartAngle);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.nudEndAngle);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.nudInterval);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // nudOutR
            // 
            this.nudOutR.DecimalPlaces = 2;
            resources.ApplyResources(this.nudOutR, "nudOutR");
            this.nudOutR.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.nudOutR.Name = "nudOutR";
            this.nudOutR.Value = new decimal(new int[] { 20, 0, 0, 0 });
            this.nudOutR.ValueChanged += new System.EventHandler(this.nudOutR_ValueChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // nudInnerR
            // 
            this.nudInnerR.DecimalPlaces = 2;
            resources.ApplyResources(this.nudInnerR, "nudInnerR");
            this.nudInnerR.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.nudInnerR.Name = "nudInnerR";
            this.nudInnerR.Value = new decimal(new int[] { 5, 0, 0, 0 });
            this.nudInnerR.ValueChanged += new System.EventHandler(this.nudInnerR_ValueChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // nudStartAngle
            // 
            this.nudStartAngle.DecimalPlaces = 2;
            resources.ApplyResources(this.nudStartAngle, "nudStartAngle");
            this.nudStartAngle.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            this.nudStartAngle.Name = "nudStartAngle";
            this.nudStartAngle.ValueChanged += new System.EventHandler(this.nudStartAngle_ValueChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // nudEndAngle
            // 
            this.nudEndAngle.DecimalPlaces = 2;
            resources.ApplyResources(this.nudEndAngle, "nudEndAngle");
            this.nudEndAngle.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            this.nudEndAngle.Name = "nudEndAngle";
            this.nudEndAngle.Value = new decimal(new int[] { 90, 0, 0, 0 });
            this.nudEndAngle.ValueChanged += new System.EventHandler(this.nudEndAngle_ValueChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // nudInterval
            // 
            this.nudInterval.DecimalPlaces = 2;
            resources.ApplyResources(this.nudInterval, "nudInterval");
            this.nudInterval.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.nudInterval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudInterval.Name = "nudInterval";
            this.nudInterval.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudInterval.ValueChanged += new System.EventHandler(this.nudInterval_ValueChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonSave);
            this.groupBox1.Controls.Add(this.btnLibrary);
            this.groupBox1.Controls.Add(this.btnChangeBLMode);
            this.groupBox1.Controls.Add(this.rdoXY);
            this.groupBox1.Controls.Add(this.rdoBL);
            this.groupBox1.Controls.Add(this.numUDEast);
            this.groupBox1.Controls.Add(this.numUDNorth);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.coordTextBoxLon);
            this.groupBox1.Controls.Add(this.coordTextBoxLat);
            this.groupBox1.Controls.Add(this.labelB);
            this.groupBox1.Controls.Add(this.labelL);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // buttonSave
            // 
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // btnLibrary
            // 
            resources.ApplyResources(this.btnLibrary, "btnLibrary");
            this.btnLibrary.Name = "btnLibrary";
            this.btnLibrary.UseVisualStyleBackColor = true;
            this.btnLibrary.Click += new System.EventHandler(this.btnLibrary_Click);
            // 
            // btnChangeBLMode
            // 
            this.btnChangeBLMode.Image = PlanLine.Properties.Resources.change;
            resources.ApplyResources(this.btnChangeBLMode, "btnChangeBLMode");
            this.btnChangeBLMode.Name = "btnChangeBLMode";
            this.toolTip1.SetToolTip(this.btnChangeBLMode, resources.GetString("btnChangeBLMode.ToolTip"));
            this.btnChangeBLMode.UseVisualStyleBackColor = true;
            this.btnChangeBLMode.Click += new System.EventHandler(this.btnChangeBLMode_Click);
            // 
            // rdoXY
            // 
            resources.ApplyResources(this.rdoXY, "rdoXY");
            this.rdoXY.Name = "rdoXY";
            this.rdoXY.UseVisualStyleBackColor = true;
            // 
            // rdoBL
            // 
            resources.ApplyResources(this.rdoBL, "rdoBL");
            this.rdoBL.Checked = true;
            this.rdoBL.Name = "rdoBL";
            this.rdoBL.TabStop = true;
            this.rdoBL.UseVisualStyleBackColor = true;
            this.rdoBL.CheckedChanged += new System.EventHandler(this.rdoBL_CheckedChanged);
            // 
            // numUDEast
            // 
            this.numUDEast.DecimalPlaces = 4;
            resources.ApplyResources(this.numUDEast, "numUDEast");
            this.numUDEast.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.numUDEast.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.numUDEast.Name = "numUDEast";
            this.numUDEast.ValueChanged += new System.EventHandler(this.numUDEast_ValueChanged);
            // 
            // numUDNorth
            // 
            this.numUDNorth.DecimalPlaces = 4;
            resources.ApplyResources(this.numUDNorth, "numUDNorth");
            this.numUDNorth.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.numUDNorth.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.numUDNorth.Name = "numUDNorth";
            this.numUDNorth.ValueChanged += new System.EventHandler(this.numUDNorth_ValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // coordTextBoxLon
            // 
            resources.ApplyResources(this.coordTextBoxLon, "coordTextBoxLon");
            this.coordTextBoxLon.InputMode = CoordUnits.Degree;
            this.coordTextBoxLon.IsLatitude = false;
            this.coordTextBoxLon.Name = "coordTextBoxLon";
            this.coordTextBoxLon.Value = 0D;
            this.coordTextBoxLon.TextChanged += new System.EventHandler(this.coordTextBoxLon_TextChanged);
            // 
            // coordTextBoxLat
            // 
            resources.ApplyResources(this.coordTextBoxLat, "coordTextBoxLat");
            this.coordTextBoxLat.InputMode = CoordUnits.Degree;
            this.coordTextBoxLat.IsLatitude = true;
            this.coordTextBoxLat.Name = "coordTextBoxLat";
            this.coordTextBoxLat.Value = 0D;
            this.coordTextBoxLat.TextChanged += new System.EventHandler(this.coordTextBoxLat_TextChanged);
            // 
            // labelB
            // 
            resources.ApplyResources(this.labelB, "labelB");
            this.labelB.Name = "labelB";
            // 
            // labelL
            // 
            resources.ApplyResources(this.labelL, "labelL");
            this.labelL.Name = "labelL";
            // 
            // SectorLineForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SectorLineForm";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.panel2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOutR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInnerR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStartAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEndAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInterval)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUDEast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDNorth)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
