/*
 * Edits a semi-parallel base line in two coordinate modes: geodetic B/L in the coordinate text
 * boxes, or plane N/E in the numeric boxes, chosen by rdoBL/rdoNE. The constructor stores the
 * line, fills the controls through UpdateUI and UpdateCoord, then binds each field's Enabled state
 * to its radio button. Picked or typed points enter through AddPoint, which keeps at most two
 * points. Save and btnApply_Click rebuild the line's points from the fields via ResetBaseCoord,
 * add two derived offset points, and report the change through OnDataChanged. All coordinate
 * conversions go through HiMaxSys.CurrentCoord.
 */
using System;
using System.Windows.Forms;
using Collector;

namespace PlanLine
{
    public partial class SemiSetForm : Survey.Controls.PlanDrawForm
    {

        public SemiSetForm(SurveyLib.BaseLine line)
            : base()
        {
            // Controls must exist before baseline is stored and UpdateUI writes to them; bindings
            // come last so they start from the designer's default of rdoBL checked.
            this.InitializeComponent();
            this.btnApply.Visible = false;
            baseline = line;
            this.UpdateUI(line);
            this.ControlBindingInit();
        }

        /// <summary>
        /// Each binding makes a control enabled only while its radio button is checked, so the B/L
        /// set and the N/E set are never editable at the same time.
        /// </summary>
        private void ControlBindingInit()
        {
            this.lblB.DataBindings.Add("Enabled", this.rdoBL, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.lblB1.DataBindings.Add("Enabled", this.rdoBL, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.lblB2.DataBindings.Add("Enabled", this.rdoBL, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.lblB3.DataBindings.Add("Enabled", this.rdoBL, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.lblL.DataBindings.Add("Enabled", this.rdoBL, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.lblL1.DataBindings.Add("Enabled", this.rdoBL, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.lblL2.DataBindings.Add("Enabled", this.rdoBL, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.lblL3.DataBindings.Add("Enabled", this.rdoBL, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.btnMode.DataBindings.Add("Enabled", this.rdoBL, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.coordtbxFirstLineStartB.DataBindings.Add("Enabled", this.rdoBL, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.coordtbxFirstLineStartL.DataBindings.Add("Enabled", this.rdoBL, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.coordtbxFirstLineEndB.DataBindings.Add("Enabled", this.rdoBL, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.coordtbxFirstLineEndL.DataBindings.Add("Enabled", this.rdoBL, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.coordtbxLastLineEndB.DataBindings.Add("Enabled", this.rdoBL, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.coordtbxLastLineEndL.DataBindings.Add("Enabled", this.rdoBL, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.coordtbxLastLineStartB.DataBindings.Add("Enabled", this.rdoBL, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.coordtbxLastLineStartL.DataBindings.Add("Enabled", this.rdoBL, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.lblN.DataBindings.Add("Enabled", this.rdoNE, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.lblN1.DataBindings.Add("Enabled", this.rdoNE, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.lblN3.DataBindings.Add("Enabled", this.rdoNE, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.lblN4.DataBindings.Add("Enabled", this.rdoNE, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.lblE.DataBindings.Add("Enabled", this.rdoNE, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.lblE2.DataBindings.Add("Enabled", this.rdoNE, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.lblE3.DataBindings.Add("Enabled", this.rdoNE, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.lblE4.DataBindings.Add("Enabled", this.rdoNE, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.nudFirstLineStartE.DataBindings.Add("Enabled", this.rdoNE, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.nudFirstLineStartN.DataBindings.Add("Enabled", this.rdoNE, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.nudFirstLineEndE.DataBindings.Add("Enabled", this.rdoNE, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.nudFirstLineEndN.DataBindings.Add("Enabled", this.rdoNE, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.nudLastLineStartE.DataBindings.Add("Enabled", this.rdoNE, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.nudLastLineStartN.DataBindings.Add("Enabled", this.rdoNE, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.nudLastLineEndE.DataBindings.Add("Enabled", this.rdoNE, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            this.nudLastLineEndN.DataBindings.Add("Enabled", this.rdoNE, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            // Registered after the bindings, so coordinates are refreshed whenever the mode
            // switches.
            this.rdoNE.CheckedChanged += new EventHandler(this.rdoNE_CheckedChanged);
        }
        protected override void OnLoad(EventArgs e)
        {
            // A new line is defined by its first line only, so the last-line fields are locked
            // before the base form loads.
            if (CreateNewLine)
            {
                this.nudLastLineStartE.Enabled = false;
                this.nudLastLineStartN.Enabled = false;
                this.nudLastLineEndE.Enabled = false;
                this.nudLastLineEndN.Enabled = false;

                this.coordtbxLastLineEndB.Enabled = false;
                this.coordtbxLastLineEndL.Enabled = false;
                this.coordtbxLastLineStartB.Enabled = false;
                this.coordtbxLastLineStartL.Enabled = false;
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// Keeps a sliding window of two points: with points A,B stored, adding C leaves B,C; with
        /// fewer than two, the point is simply appended.
        /// </summary>
        public override void AddPoint(PointXY point)
        {
            if (baseline.BaseLines.Length >= 2)
            {
                PointXY pre = baseline.BaseLines[1];

                baseline.BasePointClear();
                baseline.AddBasePoints(new PointXY[] { pre, point });
            }
            else
            {
                baseline.AddBasePoint(point);
            }
            UpdateCoord();
            // Listeners get the updated point array after the fields have already been refreshed.
            this.OnLinePointsChanged(this, baseline.BaseLines);
        }

        public override void Save()
        {
            // Applies only when exactly two points are stored, since btnApply_Click reads
            // BaseLines[0] and BaseLines[1].
            if (baseline.BaseLines.Length == 2)
            {
                btnApply_Click(this.btnApply, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Rebuilds the line from the form fields, then derives two extra points offset sideways
        /// from the first two.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            FunctionClass.SemiParBaseLine line = baseline as FunctionClass.SemiParBaseLine;
            // Any exception while copying fields is swallowed, so the geometry below still runs
            // with whatever values were already stored.
            try
            {
                this.ResetBaseCoord();
                line.lineName = this.tbxLineName.Text;
                line.numsCenterlLine = (int)this.nudNumsOfLinesInterval.Value;
                line.LineWidth = (float)this.nudLineWidth.Value;
                line.LineColor = System.Drawing.ColorTranslator.ToWin32(this.colorPicker1.Color);
            }
            catch
            {
            }
            // Distance and azimuth of the segment from point 0 to point 1; dNorth and dEast are
            // passed as the B and L values.
            double dist = HCollector.DataSturct.HiMaxSys.CurrentCoord.Distance(
               line.BaseLines[0].dNorth,
               line.BaseLines[0].dEast,
               line.BaseLines[1].dNorth,
               line.BaseLines[1].dEast);
            double ang = HCollector.DataSturct.HiMaxSys.CurrentCoord.Azimuth(
               line.BaseLines[0].dNorth,
               line.BaseLines[0].dEast,
               line.BaseLines[1].dNorth,
               line.BaseLines[1].dEast);
            // Both end points are converted to plane coordinates so the offsets can be applied in
            // N/E.
            PointXY p1 = new PointXY();
            PointXY p2 = new PointXY();

            HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(line.BaseLines[0].dNorth, line.BaseLines[0].dEast, ref p1.dNorth, ref p1.dEast);
            HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(line.BaseLines[1].dNorth, line.BaseLines[1].dEast, ref p2.dNorth, ref p2.dEast);
            // The azimuth is in degrees, converted to radians here. The offset vector (-sin, +cos)
            // points at azimuth plus 90°, so for a segment heading due north (ang = 0) the new
            // points lie due east. The first end shifts by 0.1 × dist, the second by 0.2 × dist:
            // for dist = 100 that is 10 and 20.
            PointXY p10 = new PointXY(p1.dNorth - 0.1 * dist * Math.Sin(ang / 180 * Math.PI), p1.dEast + 0.1 * dist * Math.Cos(ang / 180 * Math.PI));
            PointXY p15 = new PointXY(p2.dNorth - 0.2 * dist * Math.Sin(ang / 180 * Math.PI), p2.dEast + 0.2 * dist * Math.Cos(ang / 180 * Math.PI));
            // The offset points go back to B/L, reusing p1 and p2 as outputs.
            HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(p10.dNorth, p10.dEast, ref p1.dNorth, ref p1.dEast);
            HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(p15.dNorth, p15.dEast, ref p2.dNorth, ref p2.dEast);

            PointXY[] newps = new PointXY[] { line.BaseLines[0], line.BaseLines[1], p1, p2 };

            // AddBasePoints replaces the points ResetBaseCoord left in the line, so the stored
            // line holds exactly these four points.
            line.AddBasePoints(newps);
            // IsNewLine carries CreateNewLine so receivers can tell a new line from an edit.
            base.OnDataChanged(baseline, new Survey.Controls.BaseLineArgs() { IsDelete = false, IsNewLine = CreateNewLine });
        }



        /// <summary>
        /// Fills whichever field set the current mode enables from the line's four named
        /// coordinates.
        /// </summary>
        private void UpdateCoord()
        {
            FunctionClass.SemiParBaseLine line = baseline as FunctionClass.SemiParBaseLine;

            // In B/L mode, values are copied unchanged: dEast goes to the L box and dNorth to the
            // B box.
            if (rdoBL.Checked)
            {
                coordtbxFirstLineEndL.Value = line.FirstLineEndCoord.dEast;
                coordtbxFirstLineEndB.Value = line.FirstLineEndCoord.dNorth;
                coordtbxFirstLineStartL.Value = line.FirstLineStartCoord.dEast;
                coordtbxFirstLineStartB.Value = line.FirstLineStartCoord.dNorth;
                coordtbxLastLineEndL.Value = line.LastLineEndCoord.dEast;
                coordtbxLastLineEndB.Value = line.LastLineEndCoord.dNorth;
                coordtbxLastLineStartL.Value = line.LastLineStartCoord.dEast;
                coordtbxLastLineStartB.Value = line.LastLineStartCoord.dNorth;
                return;
            }

            // In N/E mode each point is projected to plane coordinates; p is reused for all four
            // conversions.
            try
            {
                PointXY p = new PointXY();
                HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(line.FirstLineEndCoord.dNorth, line.FirstLineEndCoord.dEast, ref p.dNorth, ref p.dEast);
                nudFirstLineEndN.Value = (decimal)p.dNorth;
                nudFirstLineEndE.Value = (decimal)p.dEast;
                HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(line.FirstLineStartCoord.dNorth, line.FirstLineStartCoord.dEast, ref p.dNorth, ref p.dEast);
                nudFirstLineStartN.Value = (decimal)p.dNorth;
                nudFirstLineStartE.Value = (decimal)p.dEast;
                HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(line.LastLineStartCoord.dNorth, line.LastLineStartCoord.dEast, ref p.dNorth, ref p.dEast);
                nudLastLineStartN.Value = (decimal)p.dNorth;
                nudLastLineStartE.Value = (decimal)p.dEast;
                HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(line.LastLineEndCoord.dNorth, line.LastLineEndCoord.dEast, ref p.dNorth, ref p.dEast);
                nudLastLineEndN.Value = (decimal)p.dNorth;
                nudLastLineEndE.Value = (decimal)p.dEast;
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message.ToString());
            }
        }

        /// <summary>
        /// The direct cast throws if the line is not a SemiParBaseLine. Count and width are set
        /// through Text rather than Value.
        /// </summary>
        public override void UpdateUI(SurveyLib.BaseLine baseline)
        {
            base.UpdateUI(baseline);
            FunctionClass.SemiParBaseLine l = (FunctionClass.SemiParBaseLine)baseline;
            this.nudNumsOfLinesInterval.Text = l.numsCenterlLine.ToString();
            this.nudLineWidth.Text = l.LineWidth.ToString();
            this.colorPicker1.Color = HCollector.FunctionClass.ConvertTools.RgbToColor(l.LineColor);
            UpdateCoord();
        }
        /// <summary>
        /// Clears the line and re-adds points from the active mode's fields in the order first
        /// start, first end, last start, last end.
        /// </summary>
        public override void ResetBaseCoord()
        {
            baseline.BasePointClear();

            if (rdoBL.Checked)
            {
                PointXY p = new PointXY();
                p.dEast = this.coordtbxFirstLineStartL.Value;
                p.dNorth = this.coordtbxFirstLineStartB.Value;
                baseline.AddBasePoint(p);

                p.dEast = this.coordtbxFirstLineEndL.Value;
                p.dNorth = this.coordtbxFirstLineEndB.Value;
                baseline.AddBasePoint(p);

                // A new line stops after its first two points, matching the last-line fields that
                // OnLoad locked.
                if (CreateNewLine)
                {
                    return;
                }

                p.dEast = this.coordtbxLastLineStartL.Value;
                p.dNorth = this.coordtbxLastLineStartB.Value;
                baseline.AddBasePoint(p);

                p.dEast = this.coordtbxLastLineEndL.Value;
                p.dNorth = this.coordtbxLastLineEndB.Value;
                baseline.AddBasePoint(p);
                return;
            }

            PointXY pn = new PointXY();
            pn.dEast = (double)this.nudFirstLineStartE.Value;
            pn.dNorth = (double)this.nudFirstLineStartN.Value;
            // The inputs are passed by value, so writing the B/L result back into the same fields
            // of pn does not disturb them.
            HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(pn.dNorth, pn.dEast, ref pn.dNorth, ref pn.dEast);
            baseline.AddBasePoint(pn);

            pn.dEast = (double)this.nudFirstLineEndE.Value;
            pn.dNorth = (double)this.nudFirstLineEndN.Value;
            HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(pn.dNorth, pn.dEast, ref pn.dNorth, ref pn.dEast);
            baseline.AddBasePoint(pn);

            // Same rule as the B/L branch: only two points for a new line.
            if (CreateNewLine)
            {
                return;
            }

            pn.dEast = (double)this.nudLastLineStartE.Value;
            pn.dNorth = (double)this.nudLastLineStartN.Value;
            HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(pn.dNorth, pn.dEast, ref pn.dNorth, ref pn.dEast);
            baseline.AddBasePoint(pn);

            pn.dEast = (double)this.nudLastLineEndE.Value;
            pn.dNorth = (double)this.nudLastLineEndN.Value;
            HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(pn.dNorth, pn.dEast, ref pn.dNorth, ref pn.dEast);
            baseline.AddBasePoint(pn);
        }

        /// <summary>
        /// Steps all eight coordinate boxes to the next of three input units, based on the
        /// first-start B box's unit; from 2 the sum 3 wraps to 0. Boxes whose unit had differed are
        /// all brought into line.
        /// </summary>
        private void btnMode_Click(object sender, EventArgs e)
        {
            int v;
            v = (int)this.coordtbxFirstLineStartB.InputMode + 1;
            this.coordtbxFirstLineStartB.InputMode = (HCollector.DataSturct.CoordUnits)((v) % 3);
            this.coordtbxFirstLineStartL.InputMode = (HCollector.DataSturct.CoordUnits)((v) % 3);

            this.coordtbxFirstLineEndL.InputMode = (HCollector.DataSturct.CoordUnits)((v) % 3);

            this.coordtbxFirstLineEndB.InputMode = (HCollector.DataSturct.CoordUnits)((v) % 3);

            this.coordtbxLastLineEndB.InputMode = (HCollector.DataSturct.CoordUnits)((v) % 3);
            this.coordtbxLastLineEndL.InputMode = (HCollector.DataSturct.CoordUnits)((v) % 3);
            this.coordtbxLastLineStartL.InputMode = (HCollector.DataSturct.CoordUnits)((v) % 3);
            this.coordtbxLastLineStartB.InputMode = (HCollector.DataSturct.CoordUnits)((v) % 3);
        }

        /// <summary>
        /// Only the first selected library entry is used. Its plane coordinates are converted to
        /// B/L and then handled as a picked point through AddPoint.
        /// </summary>
        protected override void btnCoordLib_Click(object sender, EventArgs e)
        {
            HCollector.Controls.CoordLibraryForm coordLibrary = new HCollector.Controls.CoordLibraryForm(false);
            coordLibrary.FormBorderStyle = FormBorderStyle.FixedDialog;
            if (coordLibrary.ShowDialog() == DialogResult.OK)
            {
                HCollector.DataSturct.CoordLib[] data = coordLibrary.CoordData;
                // An OK result with no selection adds nothing.
                if (data.Length > 0)
                {
                    PointXY p = new PointXY();
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(data[0].Coord.dNorth, data[0].Coord.dEast, ref p.dNorth, ref p.dEast);
                    this.AddPoint(p);
                }
            }
        }

        /// <summary>
        /// CheckedChanged fires on both check and uncheck, so every mode switch refreshes the newly
        /// enabled fields from the stored line.
        /// </summary>
        private void rdoNE_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCoord();
        }



        /// <summary>
        /// Releases the designer's component container before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components;

    }
}
