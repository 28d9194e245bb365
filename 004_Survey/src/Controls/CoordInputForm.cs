/*
 * Lets the user enter a point either as grid north/east values or as latitude/longitude, and
 * returns it through Pos as grid north/east. The shared HiMaxSys.CurrentCoord object does every
 * conversion: xytoBL turns grid values into latitude/longitude, and BLtoxy does the reverse. Load
 * starts the dialog in grid mode with the point passed to the constructor. Switching the radio
 * buttons converts the shown values into the other form, and the library button fills the fields
 * from a stored entry. OK always stores the point as grid values, then checks its
 * latitude/longitude range before closing the dialog.
 */
namespace Survey.Controls
{
    using Collector;
    using HCollector.Controls;
    using HCollector.DataSturct;
    using HCollector.FunctionClass;
    using Survey.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class CoordInputForm : BalloonWindow
    {
        /// <summary>
        /// Starts as the constructor's point and is replaced by btnOk_Click before the range check,
        /// so it changes even when that check fails.
        /// </summary>
        private PointXY pos;
        private IContainer components;
        private CoordTextBoxEx coordTextBoxLat;
        private CoordTextBoxEx coordTextBoxLon;
        private Button btnCancel;
        private Button btnOk;
        private Label labelB;
        private Label labelL;
        private NumericUpDown numUDEast;
        private NumericUpDown numUDNorth;
        private RadioButton rdoBL;
        private RadioButton rdoXY;
        private Button btnChangeBLMode;
        private ToolTip toolTip1;
        private Label label1;
        private Button btnLibrary;

        public CoordInputForm(PointXY pt)
        {
            this.InitializeComponent();
            // Each numeric box sits exactly over its text box; rdoBL_CheckedChanged toggles
            // visibility so only one pair shows.
            this.numUDNorth.Location = this.coordTextBoxLat.Location;
            this.numUDEast.Location = this.coordTextBoxLon.Location;
            // Replaces the ±999999999 limits set in InitializeComponent, so setting Text or Value
            // with a large grid coordinate is not clamped.
            this.numUDEast.Maximum = decimal.MaxValue;
            this.numUDNorth.Maximum = decimal.MaxValue;
            this.numUDEast.Minimum = decimal.MinValue;
            this.numUDNorth.Minimum = decimal.MinValue;
            this.pos = pt;
            this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            // Only top-level controls in this.Controls are themed; buttons get the button back
            // color, everything else the form background.
            foreach (Control control in this.Controls)
            {
                if (control is Button)
                {
                    control.BackColor = HiMaxSys.themestyle.Button_backcolor;
                    control.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                    continue;
                }
                control.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                control.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            }
        }

        /// <summary>
        /// Pos keeps whatever it held before, because only DialogResult is set here.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        private void btnChangeBLMode_Click(object sender, EventArgs e)
        {
            // Steps through three input modes and wraps, e.g. mode 2 becomes 3 % 3 = 0; the
            // longitude box copies latitude's new mode rather than stepping its own.
            int inputMode = (int) this.coordTextBoxLat.InputMode + 1;
            this.coordTextBoxLat.InputMode = (CoordUnits) (inputMode % 3);

            this.coordTextBoxLon.InputMode = (CoordUnits) (inputMode % 3);
        }

        private void btnLibrary_Click(object sender, EventArgs e)
        {
            CoordLibraryForm form = new CoordLibraryForm(false);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            if (form.ShowDialog() == DialogResult.OK)
            {
                CoordLib[] coordData = form.CoordData;
                // Only the first returned entry is used; an empty result leaves the fields
                // unchanged.
                if (coordData.Length > 0)
                {
                    double dNorth = 0.0;
                    double dEast = 0.0;
                    // Library entries are grid values; in latitude/longitude mode they are
                    // converted, and a result outside ±90/±180 is shown as 0,0.
                    if (this.rdoXY.Checked)
                    {
                        this.numUDNorth.Text = coordData[0].Coord.dNorth.ToString();
                        this.numUDEast.Text = coordData[0].Coord.dEast.ToString();
                    }
                    else
                    {
                        HiMaxSys.CurrentCoord.xytoBL(coordData[0].Coord.dNorth, coordData[0].Coord.dEast, ref dNorth, ref dEast);
                        if ((dNorth > 90.0) || (dNorth < -90.0) || (dEast > 180.0) || (dEast < -180.0))
                        {
                            dNorth = 0.0;
                            dEast = 0.0;
                        }
                        this.coordTextBoxLat.Value = dNorth;
                        this.coordTextBoxLon.Value = dEast;
                    }
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            double dblB = 0.0;
            double dblL = 0.0;
            double dNorth = 0.0;
            double dEast = 0.0;
            // Both branches leave pos in grid form; converting it back to latitude/longitude is
            // used only for validation.
            if (this.rdoBL.Checked)
            {
                HiMaxSys.CurrentCoord.BLtoxy(this.coordTextBoxLat.Value, this.coordTextBoxLon.Value, ref dNorth, ref dEast);
                this.pos = new PointXY(dNorth, dEast);
            }
            else
            {
                this.pos = new PointXY((double) this.numUDNorth.Value, (double) this.numUDEast.Value);
            }
            HiMaxSys.CurrentCoord.xytoBL(this.pos.dNorth, this.pos.dEast, ref dblB, ref dblL);
            // For example, a converted latitude of 95 shows the error and leaves DialogResult
            // unset, so the modal dialog stays open.
            if ((dblB > 90.0) || (dblB < -90.0))
            {
                MessageBox.Show(Resources.StringCoordInputError, Resources.StringTips);
            }
            else if ((dblL > 180.0) || (dblL < -180.0))
            {
                MessageBox.Show(Resources.StringCoordInputError, Resources.StringTips);
            }
            else
            {
                base.DialogResult = DialogResult.OK;
            }
        }

        private void CoordInputForm_Load(object sender, EventArgs e)
        {
            // rdoBL starts checked, so checking rdoXY unchecks it and runs rdoBL_CheckedChanged,
            // which writes converted values into the numeric boxes; the two lines below must come
            // after it to restore the passed point.
            this.rdoXY.Checked = true;
            this.numUDNorth.Text = this.pos.dNorth.ToString();
            this.numUDEast.Text = this.pos.dEast.ToString();
        }

        /// <summary>
        /// components holds toolTip1, so disposing it releases the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CoordInputForm));
            this.coordTextBoxLon = new CoordTextBoxEx();
            this.coordTextBoxLat = new CoordTextBoxEx();
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.labelB = new Label();
            this.labelL = new Label();
            this.label1 = new Label();
            this.numUDNorth = new NumericUpDown();
            this.numUDEast = new NumericUpDown();
            this.rdoBL = new RadioButton();
            this.rdoXY = new RadioButton();
            this.btnChangeBLMode = new Button();
            this.toolTip1 = new ToolTip(this.components);
            this.btnLibrary = new Button();
            ((ISupportInitialize) this.numUDNorth).BeginInit();
            ((ISupportInitialize) this.numUDEast).BeginInit();
            base.SuspendLayout();
            this.coordTextBoxLon.AccessibleDescription = null;
            this.coordTextBoxLon.AccessibleName = null;
            resources.ApplyResources(this.coordTextBoxLon, "coordTextBoxLon");
            this.coordTextBoxLon.BackgroundImage = null;
            this.coordTextBoxLon.InputMode = default(CoordUnits);
            this.coordTextBoxLon.IsLatitude = false;
            this.coordTextBoxLon.Name = "coordTextBoxLon";
            this.toolTip1.SetToolTip(this.coordTextBoxLon, resources.GetString("coordTextBoxLon.ToolTip"));
            this.coordTextBoxLon.Value = 0.0;
            this.coordTextBoxLat.AccessibleDescription = null;
            this.coordTextBoxLat.AccessibleName = null;
            resources.ApplyResources(this.coordTextBoxLat, "coordTextBoxLat");
            this.coordTextBoxLat.BackgroundImage = null;
            this.coordTextBoxLat.InputMode = default(CoordUnits);
            this.coordTextBoxLat.IsLatitude = true;
            this.coordTextBoxLat.Name = "coordTextBoxLat";
            this.toolTip1.SetToolTip(this.coordTextBoxLat, resources.GetString("coordTextBoxLat.ToolTip"));
            this.coordTextBoxLat.Value = 0.0;
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.Name = "btnCancel";
            this.toolTip1.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnOk.AccessibleDescription = null;
            this.btnOk.AccessibleName = null;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackgroundImage = null;
            this.btnOk.Name = "btnOk";
            this.toolTip1.SetToolTip(this.btnOk, resources.GetString("btnOk.ToolTip"));
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.labelB.AccessibleDescription = null;
            this.labelB.AccessibleName = null;
            resources.ApplyResources(this.labelB, "labelB");
            this.labelB.Name = "labelB";
            this.toolTip1.SetToolTip(this.labelB, resources.GetString("labelB.ToolTip"));
            this.labelL.AccessibleDescription = null;
            this.labelL.AccessibleName = null;
            resources.ApplyResources(this.labelL, "labelL");
            this.labelL.Name = "labelL";
            this.toolTip1.SetToolTip(this.labelL, resources.GetString("labelL.ToolTip"));
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            this.numUDNorth.AccessibleDescription = null;
            this.numUDNorth.AccessibleName = null;
            resources.ApplyResources(this.numUDNorth, "numUDNorth");
            this.numUDNorth.DecimalPlaces = 4;
            this.numUDNorth.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.numUDNorth.Minimum = new decimal(new int[] { 999999999, 0, 0, int.MinValue });
            this.numUDNorth.Name = "numUDNorth";
            this.toolTip1.SetToolTip(this.numUDNorth, resources.GetString("numUDNorth.ToolTip"));
            this.numUDNorth.Value = new decimal(new int[] { 10, 0, 0, int.MinValue });
            this.numUDEast.AccessibleDescription = null;
            this.numUDEast.AccessibleName = null;
            resources.ApplyResources(this.numUDEast, "numUDEast");
            this.numUDEast.DecimalPlaces = 4;
            this.numUDEast.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.numUDEast.Minimum = new decimal(new int[] { 999999999, 0, 0, int.MinValue });
            this.numUDEast.Name = "numUDEast";
            this.toolTip1.SetToolTip(this.numUDEast, resources.GetString("numUDEast.ToolTip"));
            this.rdoBL.AccessibleDescription = null;
            this.rdoBL.AccessibleName = null;
            resources.ApplyResources(this.rdoBL, "rdoBL");
            this.rdoBL.BackgroundImage = null;
            this.rdoBL.Checked = true;
            this.rdoBL.Name = "rdoBL";
            this.rdoBL.TabStop = true;
            this.toolTip1.SetToolTip(this.rdoBL, resources.GetString("rdoBL.ToolTip"));
            this.rdoBL.UseVisualStyleBackColor = true;
            this.rdoBL.CheckedChanged += new EventHandler(this.rdoBL_CheckedChanged);
            this.rdoXY.AccessibleDescription = null;
            this.rdoXY.AccessibleName = null;
            resources.ApplyResources(this.rdoXY, "rdoXY");
            this.rdoXY.BackgroundImage = null;
            this.rdoXY.Name = "rdoXY";
            this.toolTip1.SetToolTip(this.rdoXY, resources.GetString("rdoXY.ToolTip"));
            this.rdoXY.UseVisualStyleBackColor = true;
            this.btnChangeBLMode.AccessibleDescription = null;
            this.btnChangeBLMode.AccessibleName = null;
            resources.ApplyResources(this.btnChangeBLMode, "btnChangeBLMode");
            this.btnChangeBLMode.BackgroundImage = null;
            this.btnChangeBLMode.Image = Resources.change;
            this.btnChangeBLMode.Name = "btnChangeBLMode";
            this.toolTip1.SetToolTip(this.btnChangeBLMode, resources.GetString("btnChangeBLMode.ToolTip"));
            this.btnChangeBLMode.UseVisualStyleBackColor = true;
            this.btnChangeBLMode.Click += new EventHandler(this.btnChangeBLMode_Click);
            this.btnLibrary.AccessibleDescription = null;
            this.btnLibrary.AccessibleName = null;
            resources.ApplyResources(this.btnLibrary, "btnLibrary");
            this.btnLibrary.BackgroundImage = null;
            this.btnLibrary.Name = "btnLibrary";
            this.toolTip1.SetToolTip(this.btnLibrary, resources.GetString("btnLibrary.ToolTip"));
            this.btnLibrary.UseVisualStyleBackColor = true;
            this.btnLibrary.Click += new EventHandler(this.btnLibrary_Click);
            base.AccessibleDescription = null;
            base.AccessibleName = null;
            base.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            base.Controls.Add(this.btnLibrary);
            base.Controls.Add(this.btnChangeBLMode);
            base.Controls.Add(this.rdoXY);
            base.Controls.Add(this.rdoBL);
            base.Controls.Add(this.numUDEast);
            base.Controls.Add(this.numUDNorth);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.coordTextBoxLon);
            base.Controls.Add(this.coordTextBoxLat);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOk);
            base.Controls.Add(this.labelB);
            base.Controls.Add(this.labelL);
            this.Icon = null;
            base.Name = "CoordInputForm";
            base.Sleek = true;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.TopMost = true;
            base.Load += new EventHandler(this.CoordInputForm_Load);
            ((ISupportInitialize) this.numUDNorth).EndInit();
            ((ISupportInitialize) this.numUDEast).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Swaps labels and visible inputs, then carries the current value into the newly shown
        /// pair; a grid point whose latitude/longitude falls outside ±90/±180 is shown as 0,0.
        /// </summary>
        private void rdoBL_CheckedChanged(object sender, EventArgs e)
        {
            double dblB = 0.0;
            double dblL = 0.0;
            double dNorth = 0.0;
            double dEast = 0.0;

            this.labelB.Text = this.rdoBL.Checked ? Resources.StringB : Resources.StringNorth;
            this.labelL.Text = this.rdoBL.Checked ? Resources.StringL : Resources.StringEast;
            this.coordTextBoxLat.Visible = this.rdoBL.Checked;
            this.coordTextBoxLon.Visible = this.rdoBL.Checked;
            this.btnChangeBLMode.Visible = this.rdoBL.Checked;
            this.numUDNorth.Visible = !this.rdoBL.Checked;
            this.numUDEast.Visible = !this.rdoBL.Checked;
            if (this.rdoBL.Checked)
            {
                HiMaxSys.CurrentCoord.xytoBL(Convert.ToDouble(this.numUDNorth.Value), Convert.ToDouble(this.numUDEast.Value), ref dblB, ref dblL);
                if ((dblB > 90.0) || (dblB < -90.0) || (dblL > 180.0) || (dblL < -180.0))
                {
                    dblB = 0.0;
                    dblL = 0.0;
                }
                this.coordTextBoxLat.Value = dblB;
                this.coordTextBoxLon.Value = dblL;
            }
            else
            {
                HiMaxSys.CurrentCoord.BLtoxy(this.coordTextBoxLat.Value, this.coordTextBoxLon.Value, ref dNorth, ref dEast);
                this.numUDNorth.Text = dNorth.ToString();
                this.numUDEast.Text = dEast.ToString();
            }
        }

        /// <summary>
        /// Holds the constructor's point until OK is clicked, then the grid north/east built in
        /// btnOk_Click.
        /// </summary>
        public PointXY Pos
        {
            get
            {
                return this.pos;
            }
        }
    }
}
