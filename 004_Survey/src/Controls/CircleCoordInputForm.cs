/*
 * A balloon dialog edits a circle's centre and radius. The centre can be typed either as planar
 * north/east values or as latitude/longitude. Both sets of inputs sit at the same spot, and the
 * radio buttons toggle which set is visible. Switching mode converts the current values through
 * HiMaxSys.CurrentCoord so the two sets stay in step. OK rebuilds the centre from the visible mode
 * and converts it back to latitude/longitude to range-check it. Callers read Pos and Radius after
 * the dialog returns OK.
 */
using Collector;
using HCollector.Controls;
using HCollector.DataSturct;
using Survey.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Survey.Controls
{
  public class CircleCoordInputForm : BalloonWindow
  {
    /// <summary>
    /// Starts as the constructor's point, which Load copies into the north/east boxes; btnOk_Click
    /// replaces it before validation, even if validation then fails.
    /// </summary>
    private PointXY pos;
    private IContainer components = null;
    private CoordTextBoxEx coordTextBoxLon;
    private CoordTextBoxEx coordTextBoxLat;
    private Button btnCancel;
    private Button btnOk;
    private Label labelB;
    private Label labelL;
    private Label label1;
    private NumericUpDown numUDNorth;
    private NumericUpDown numUDEast;
    private RadioButton rdoBL;
    private RadioButton rdoXY;
    private Button btnChangeBLMode;
    private ToolTip toolTip1;
    private Label labelR;
    private NumericUpDown numUDR;
    private Label label2;

    public PointXY Pos
    {
      get
      {
        return this.pos;
      }
    }

    /// <summary>
    /// Read straight from the spinner; OK does not validate it.
    /// </summary>
    public double Radius
    {
      get
      {
        return (double) this.numUDR.Value;
      }
    }

    public CircleCoordInputForm(PointXY pt, double r)
    {
      this.InitializeComponent();
      // Overlays the north/east spinners on the latitude/longitude boxes so that toggling Visible
      // swaps them in place.
      this.numUDNorth.Location = this.coordTextBoxLat.Location;
      this.numUDEast.Location = this.coordTextBoxLon.Location;
      // Set while the designer range of ±999999999 still applies, so r must lie in it or
      // NumericUpDown throws.
      this.numUDR.Value = (Decimal) r;
      this.pos = pt;
      // Lo, mid and hi all set to -1 give the largest decimal magnitude, widening the spinner
      // range to decimal.MaxValue and decimal.MinValue.
      this.numUDNorth.Maximum = new Decimal(-1, -1, -1, false, 0);
      this.numUDEast.Maximum = new Decimal(-1, -1, -1, false, 0);
      this.numUDNorth.Minimum = new Decimal(-1, -1, -1, true, 0);
      this.numUDEast.Minimum = new Decimal(-1, -1, -1, true, 0);
      this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
      this.ForeColor = HiMaxSys.themestyle.Text_forecolor;
      // Only direct children are themed; controls nested inside them keep their own colours.
      foreach (Control control in this.Controls)
      {
        if (control is Button)
        {
          control.BackColor = HiMaxSys.themestyle.Button_backcolor;
          control.ForeColor = HiMaxSys.themestyle.Text_forecolor;
        }
        else
        {
          control.BackColor = HiMaxSys.themestyle.Backgroudcolor;
          control.ForeColor = HiMaxSys.themestyle.Text_forecolor;
        }
      }
    }

    private void MarkCoordInputForm_Load(object sender, EventArgs e)
    {
      // The designer checks rdoBL, so this unchecks it and fires rdoBL_CheckedChanged, which fills
      // the spinners from the zeroed latitude/longitude boxes; the next lines must run afterwards
      // to overwrite that with pos.
      this.rdoXY.Checked = true;
      this.numUDNorth.Text = this.pos.dNorth.ToString();
      this.numUDEast.Text = this.pos.dEast.ToString();
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
      if (this.rdoBL.Checked)
      {
        double north = 0.0;
        double east = 0.0;
        HiMaxSys.CurrentCoord.BLtoxy(this.coordTextBoxLat.Value, this.coordTextBoxLon.Value, ref north, ref east);
        this.pos = new PointXY(north, east);
      }
      else
        this.pos = new PointXY((double) this.numUDNorth.Value, (double) this.numUDEast.Value);
      double lat = 0.0;
      double lon = 0.0;
      // Round-trips the point to latitude/longitude so both modes share one range check; the
      // dialog stays open on failure.
      HiMaxSys.CurrentCoord.xytoBL(this.pos.dNorth, this.pos.dEast, ref lat, ref lon);
      if (lat > 90.0 || lat < -90.0 || lon > 180.0 || lon < -180.0)
      {
        MessageBox.Show(Resources.StringCoordInputError, Resources.StringTips);
      }
      else
        this.DialogResult = DialogResult.OK;
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// Runs whenever rdoBL becomes checked or unchecked, carrying the values of the mode being left
    /// into the mode being shown.
    /// </summary>
    private void rdoBL_CheckedChanged(object sender, EventArgs e)
    {
      this.coordTextBoxLat.Visible = this.rdoBL.Checked;
      this.coordTextBoxLon.Visible = this.rdoBL.Checked;
      this.btnChangeBLMode.Visible = this.rdoBL.Checked;
      this.numUDNorth.Visible = !this.rdoBL.Checked;
      this.numUDEast.Visible = !this.rdoBL.Checked;
      this.labelB.Text = this.rdoBL.Checked ? Resources.StringB : Resources.StringNorth;
      this.labelL.Text = this.rdoBL.Checked ? Resources.StringL : Resources.StringEast;
      if (this.rdoBL.Checked)
      {
        double lat = 0.0;
        double lon = 0.0;
        HiMaxSys.CurrentCoord.xytoBL((double) this.numUDNorth.Value, (double) this.numUDEast.Value, ref lat, ref lon);
        // An unconvertible planar point shows as 0,0 rather than an out-of-range angle.
        if (lat > 90.0 || lat < -90.0 || lon > 180.0 || lon < -180.0)
        {
          lat = 0.0;
          lon = 0.0;
        }
        this.coordTextBoxLat.Value = lat;
        this.coordTextBoxLon.Value = lon;
      }
      else
      {
        double north = 0.0;
        double east = 0.0;
        HiMaxSys.CurrentCoord.BLtoxy(this.coordTextBoxLat.Value, this.coordTextBoxLon.Value, ref north, ref east);
        this.numUDNorth.Text = north.ToString();
        this.numUDEast.Text = east.ToString();
      }
    }

    private void btnChangeBLMode_Click(object sender, EventArgs e)
    {
      // Cycles through three units, for example 2 becomes 3 % 3 = 0. The longitude box copies the
      // latitude box's next mode, so the two boxes always share one unit.
      int nextMode = (int) this.coordTextBoxLat.InputMode + 1;
      this.coordTextBoxLat.InputMode = (CoordUnits) (nextMode % 3);
      this.coordTextBoxLon.InputMode = (CoordUnits) (nextMode % 3);
    }

    /// <summary>
    /// 清理所有正在使用的资源。
    /// </summary>
    /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// 设计器支持所需的方法 - 不要
    /// 使用代码编辑器修改此方法的内容。
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (CircleCoordInputForm));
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
      this.labelR = new Label();
      this.numUDR = new NumericUpDown();
      this.label2 = new Label();
      this.numUDNorth.BeginInit();
      this.numUDEast.BeginInit();
      this.numUDR.BeginInit();
      this.SuspendLayout();
      this.coordTextBoxLon.AccessibleDescription = null;
      this.coordTextBoxLon.AccessibleName = null;
      componentResourceManager.ApplyResources(coordTextBoxLon, "coordTextBoxLon");
      this.coordTextBoxLon.BackgroundImage = null;
      this.coordTextBoxLon.InputMode = default (CoordUnits);
      this.coordTextBoxLon.IsLatitude = false;
      this.coordTextBoxLon.Name = "coordTextBoxLon";
      this.toolTip1.SetToolTip(coordTextBoxLon, componentResourceManager.GetString("coordTextBoxLon.ToolTip"));
      this.coordTextBoxLon.Value = 0.0;
      this.coordTextBoxLat.AccessibleDescription = null;
      this.coordTextBoxLat.AccessibleName = null;
      componentResourceManager.ApplyResources(coordTextBoxLat, "coordTextBoxLat");
      this.coordTextBoxLat.BackgroundImage = null;
      this.coordTextBoxLat.InputMode = default (CoordUnits);
      this.coordTextBoxLat.IsLatitude = true;
      this.coordTextBoxLat.Name = "coordTextBoxLat";
      this.toolTip1.SetToolTip(coordTextBoxLat, componentResourceManager.GetString("coordTextBoxLat.ToolTip"));
      this.coordTextBoxLat.Value = 0.0;
      this.btnCancel.AccessibleDescription = null;
      this.btnCancel.AccessibleName = null;
      componentResourceManager.ApplyResources(btnCancel, "btnCancel");
      this.btnCancel.BackgroundImage = null;
      this.btnCancel.Name = "btnCancel";
      this.toolTip1.SetToolTip(btnCancel, componentResourceManager.GetString("btnCancel.ToolTip"));
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
      this.btnOk.AccessibleDescription = null;
      this.btnOk.AccessibleName = null;
      componentResourceManager.ApplyResources(btnOk, "btnOk");
      this.btnOk.BackgroundImage = null;
      this.btnOk.Name = "btnOk";
      this.toolTip1.SetToolTip(btnOk, componentResourceManager.GetString("btnOk.ToolTip"));
      this.btnOk.UseVisualStyleBackColor = true;
      this.btnOk.Click += new EventHandler(this.btnOk_Click);
      this.labelB.AccessibleDescription = null;
      this.labelB.AccessibleName = null;
      componentResourceManager.ApplyResources(labelB, "labelB");
      this.labelB.Name = "labelB";
      this.toolTip1.SetToolTip(labelB, componentResourceManager.GetString("labelB.ToolTip"));
      this.labelL.AccessibleDescription = null;
      this.labelL.AccessibleName = null;
      componentResourceManager.ApplyResources(labelL, "labelL");
      this.labelL.Name = "labelL";
      this.toolTip1.SetToolTip(labelL, componentResourceManager.GetString("labelL.ToolTip"));
      this.label1.AccessibleDescription = null;
      this.label1.AccessibleName = null;
      componentResourceManager.ApplyResources(label1, "label1");
      this.label1.Name = "label1";
      this.toolTip1.SetToolTip(label1, componentResourceManager.GetString("label1.ToolTip"));
      this.numUDNorth.AccessibleDescription = null;
      this.numUDNorth.AccessibleName = null;
      componentResourceManager.ApplyResources(numUDNorth, "numUDNorth");
      this.numUDNorth.DecimalPlaces = 4;
      this.numUDNorth.Maximum = new Decimal(new int[4]{999999999, 0, 0, 0});
      this.numUDNorth.Minimum = new Decimal(new int[4]{999999999, 0, 0, int.MinValue});
      this.numUDNorth.Name = "numUDNorth";
      this.toolTip1.SetToolTip(numUDNorth, componentResourceManager.GetString("numUDNorth.ToolTip"));
      this.numUDNorth.Value = new Decimal(new int[4]{10, 0, 0, int.MinValue});
      this.numUDEast.AccessibleDescription = null;
      this.numUDEast.AccessibleName = null;
      componentResourceManager.ApplyResources(numUDEast, "numUDEast");
      this.numUDEast.DecimalPlaces = 4;
      this.numUDEast.Maximum = new Decimal(new int[4]{999999999, 0, 0, 0});
      this.numUDEast.Minimum = new Decimal(new int[4]{999999999, 0, 0, int.MinValue});
      this.numUDEast.Name = "numUDEast";
      this.toolTip1.SetToolTip(numUDEast, componentResourceManager.GetString("numUDEast.ToolTip"));
      this.rdoBL.AccessibleDescription = null;
      this.rdoBL.AccessibleName = null;
      componentResourceManager.ApplyResources(rdoBL, "rdoBL");
      this.rdoBL.BackgroundImage = null;
      this.rdoBL.Checked = true;
      this.rdoBL.Name = "rdoBL";
      this.rdoBL.TabStop = true;
      this.toolTip1.SetToolTip(rdoBL, componentResourceManager.GetString("rdoBL.ToolTip"));
      this.rdoBL.UseVisualStyleBackColor = true;
      this.rdoBL.CheckedChanged += new EventHandler(this.rdoBL_CheckedChanged);
      this.rdoXY.AccessibleDescription = null;
      this.rdoXY.AccessibleName = null;
      componentResourceManager.ApplyResources(rdoXY, "rdoXY");
      this.rdoXY.BackgroundImage = null;
      this.rdoXY.Name = "rdoXY";
      this.toolTip1.SetToolTip(rdoXY, componentResourceManager.GetString("rdoXY.ToolTip"));
      this.rdoXY.UseVisualStyleBackColor = true;
      this.btnChangeBLMode.AccessibleDescription = null;
      this.btnChangeBLMode.AccessibleName = null;
      componentResourceManager.ApplyResources(btnChangeBLMode, "btnChangeBLMode");
      this.btnChangeBLMode.BackgroundImage = null;
      this.btnChangeBLMode.Font = null;
      this.btnChangeBLMode.Image = Resources.change;
      this.btnChangeBLMode.Name = "btnChangeBLMode";
      this.toolTip1.SetToolTip(btnChangeBLMode, componentResourceManager.GetString("btnChangeBLMode.ToolTip"));
      this.btnChangeBLMode.UseVisualStyleBackColor = true;
      this.btnChangeBLMode.Click += new EventHandler(this.btnChangeBLMode_Click);
      this.labelR.AccessibleDescription = null;
      this.labelR.AccessibleName = null;
      componentResourceManager.ApplyResources(labelR, "labelR");
      this.labelR.Name = "labelR";
      this.toolTip1.SetToolTip(labelR, componentResourceManager.GetString("labelR.ToolTip"));
      this.numUDR.AccessibleDescription = null;
      this.numUDR.AccessibleName = null;
      componentResourceManager.ApplyResources(numUDR, "numUDR");
      this.numUDR.DecimalPlaces = 4;
      this.numUDR.Maximum = new Decimal(new int[4]{999999999, 0, 0, 0});
      this.numUDR.Minimum = new Decimal(new int[4]{999999999, 0, 0, int.MinValue});
      this.numUDR.Name = "numUDR";
      this.toolTip1.SetToolTip(numUDR, componentResourceManager.GetString("numUDR.ToolTip"));
      this.label2.AccessibleDescription = null;
      this.label2.AccessibleName = null;
      componentResourceManager.ApplyResources(label2, "label2");
      this.label2.Name = "label2";
      this.toolTip1.SetToolTip(label2, componentResourceManager.GetString("label2.ToolTip"));
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      this.AutoScaleMode = AutoScaleMode.None;
      componentResourceManager.ApplyResources(this, "$this");
      this.BackgroundImage = null;
      this.Controls.Add(label2);
      this.Controls.Add(numUDR);
      this.Controls.Add(labelR);
      this.Controls.Add(btnChangeBLMode);
      this.Controls.Add(rdoXY);
      this.Controls.Add(rdoBL);
      this.Controls.Add(numUDEast);
      this.Controls.Add(numUDNorth);
      this.Controls.Add(label1);
      this.Controls.Add(coordTextBoxLon);
      this.Controls.Add(coordTextBoxLat);
      this.Controls.Add(btnCancel);
      this.Controls.Add(btnOk);
      this.Controls.Add(labelB);
      this.Controls.Add(labelL);
      this.Icon = null;
      this.Name = "MarkCoordInputForm";
      this.Sleek = true;
      this.toolTip1.SetToolTip(this, componentResourceManager.GetString("$this.ToolTip"));
      this.Load += new EventHandler(this.MarkCoordInputForm_Load);
      this.numUDNorth.EndInit();
      this.numUDEast.EndInit();
      this.numUDR.EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
