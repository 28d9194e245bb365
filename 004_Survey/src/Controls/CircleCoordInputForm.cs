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
    private PointXY pos;
    private IContainer components = (IContainer)null;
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
      // The BL text boxes and the plane-coordinate spinners share one position;
      // rdoBL_CheckedChanged shows only one pair at a time.
      this.numUDNorth.Location = this.coordTextBoxLat.Location;
      this.numUDEast.Location = this.coordTextBoxLon.Location;
      this.numUDR.Value = (Decimal) r;
      this.pos = pt;
      // new Decimal(-1, -1, -1, false, 0) is Decimal.MaxValue and the negative form is
      // Decimal.MinValue, so these bounds replace the ±999999999 limits set by the designer and
      // any plane coordinate is accepted.
      this.numUDNorth.Maximum = new Decimal(-1, -1, -1, false, (byte) 0);
      this.numUDEast.Maximum = new Decimal(-1, -1, -1, false, (byte) 0);
      this.numUDNorth.Minimum = new Decimal(-1, -1, -1, true, (byte) 0);
      this.numUDEast.Minimum = new Decimal(-1, -1, -1, true, (byte) 0);
      this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
      this.ForeColor = HiMaxSys.themestyle.Text_forecolor;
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
      // The designer leaves rdoBL checked, so checking rdoXY here raises rdoBL_CheckedChanged,
      // which shows the plane fields; the centre text is written after that so the conversion does
      // not overwrite it.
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
        // In BL mode the entered lat/lon is converted to plane coordinates first, so Pos always
        // holds north/east whichever input mode was used.
        HiMaxSys.CurrentCoord.BLtoxy(this.coordTextBoxLat.Value, this.coordTextBoxLon.Value, ref north, ref east);
        this.pos = new PointXY(north, east);
      }
      else
        this.pos = new PointXY((double) this.numUDNorth.Value, (double) this.numUDEast.Value);
      double lat = 0.0;
      double lon = 0.0;
      // The result is converted back to lat/lon and checked against ±90 and ±180; on failure a
      // message is shown and the dialog stays open with pos already replaced.
      HiMaxSys.CurrentCoord.xytoBL(this.pos.dNorth, this.pos.dEast, ref lat, ref lon);
      if (lat > 90.0 || lat < -90.0 || lon > 180.0 || lon < -180.0)
      {
        int num = (int) MessageBox.Show(Resources.StringCoordInputError, Resources.StringTips);
      }
      else
        this.DialogResult = DialogResult.OK;
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.Cancel;
    }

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
        // Plane values outside the current coordinate system's valid range would show as
        // impossible angles, so the boxes fall back to 0, 0.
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
      // The input format cycles through three CoordUnits values, 0 → 1 → 2 → 0, and latitude and
      // longitude always share the same format.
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
      this.components = (IContainer) new Container();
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
      this.coordTextBoxLon.AccessibleDescription = (string) null;
      this.coordTextBoxLon.AccessibleName = (string) null;
      componentResourceManager.ApplyResources((object) this.coordTextBoxLon, "coordTextBoxLon");
      this.coordTextBoxLon.BackgroundImage = (Image) null;
      this.coordTextBoxLon.InputMode = default (CoordUnits);
      this.coordTextBoxLon.IsLatitude = false;
      this.coordTextBoxLon.Name = "coordTextBoxLon";
      this.toolTip1.SetToolTip((Control) this.coordTextBoxLon, componentResourceManager.GetString("coordTextBoxLon.ToolTip"));
      this.coordTextBoxLon.Value = 0.0;
      this.coordTextBoxLat.AccessibleDescription = (string) null;
      this.coordTextBoxLat.AccessibleName = (string) null;
      componentResourceManager.ApplyResources((object) this.coordTextBoxLat, "coordTextBoxLat");
      this.coordTextBoxLat.BackgroundImage = (Image) null;
      this.coordTextBoxLat.InputMode = default (CoordUnits);
      this.coordTextBoxLat.IsLatitude = true;
      this.coordTextBoxLat.Name = "coordTextBoxLat";
      this.toolTip1.SetToolTip((Control) this.coordTextBoxLat, componentResourceManager.GetString("coordTextBoxLat.ToolTip"));
      this.coordTextBoxLat.Value = 0.0;
      this.btnCancel.AccessibleDescription = (string) null;
      this.btnCancel.AccessibleName = (string) null;
      componentResourceManager.ApplyResources((object) this.btnCancel, "btnCancel");
      this.btnCancel.BackgroundImage = (Image) null;
      this.btnCancel.Name = "btnCancel";
      this.toolTip1.SetToolTip((Control) this.btnCancel, componentResourceManager.GetString("btnCancel.ToolTip"));
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
      this.btnOk.AccessibleDescription = (string) null;
      this.btnOk.AccessibleName = (string) null;
      componentResourceManager.ApplyResources((object) this.btnOk, "btnOk");
      this.btnOk.BackgroundImage = (Image) null;
      this.btnOk.Name = "btnOk";
      this.toolTip1.SetToolTip((Control) this.btnOk, componentResourceManager.GetString("btnOk.ToolTip"));
      this.btnOk.UseVisualStyleBackColor = true;
      this.btnOk.Click += new EventHandler(this.btnOk_Click);
      this.labelB.AccessibleDescription = (string) null;
      this.labelB.AccessibleName = (string) null;
      componentResourceManager.ApplyResources((object) this.labelB, "labelB");
      this.labelB.Name = "labelB";
      this.toolTip1.SetToolTip((Control) this.labelB, componentResourceManager.GetString("labelB.ToolTip"));
      this.labelL.AccessibleDescription = (string) null;
      this.labelL.AccessibleName = (string) null;
      componentResourceManager.ApplyResources((object) this.labelL, "labelL");
      this.labelL.Name = "labelL";
      this.toolTip1.SetToolTip((Control) this.labelL, componentResourceManager.GetString("labelL.ToolTip"));
      this.label1.AccessibleDescription = (string) null;
      this.label1.AccessibleName = (string) null;
      componentResourceManager.ApplyResources((object) this.label1, "label1");
      this.label1.Name = "label1";
      this.toolTip1.SetToolTip((Control) this.label1, componentResourceManager.GetString("label1.ToolTip"));
      this.numUDNorth.AccessibleDescription = (string) null;
      this.numUDNorth.AccessibleName = (string) null;
      componentResourceManager.ApplyResources((object) this.numUDNorth, "numUDNorth");
      this.numUDNorth.DecimalPlaces = 4;
      this.numUDNorth.Maximum = new Decimal(new int[4]{999999999, 0, 0, 0});
      this.numUDNorth.Minimum = new Decimal(new int[4]{999999999, 0, 0, int.MinValue});
      this.numUDNorth.Name = "numUDNorth";
      this.toolTip1.SetToolTip((Control) this.numUDNorth, componentResourceManager.GetString("numUDNorth.ToolTip"));
      this.numUDNorth.Value = new Decimal(new int[4]{10, 0, 0, int.MinValue});
      this.numUDEast.AccessibleDescription = (string) null;
      this.numUDEast.AccessibleName = (string) null;
      componentResourceManager.ApplyResources((object) this.numUDEast, "numUDEast");
      this.numUDEast.DecimalPlaces = 4;
      this.numUDEast.Maximum = new Decimal(new int[4]{999999999, 0, 0, 0});
      this.numUDEast.Minimum = new Decimal(new int[4]{999999999, 0, 0, int.MinValue});
      this.numUDEast.Name = "numUDEast";
      this.toolTip1.SetToolTip((Control) this.numUDEast, componentResourceManager.GetString("numUDEast.ToolTip"));
      this.rdoBL.AccessibleDescription = (string) null;
      this.rdoBL.AccessibleName = (string) null;
      componentResourceManager.ApplyResources((object) this.rdoBL, "rdoBL");
      this.rdoBL.BackgroundImage = (Image) null;
      this.rdoBL.Checked = true;
      this.rdoBL.Name = "rdoBL";
      this.rdoBL.TabStop = true;
      this.toolTip1.SetToolTip((Control) this.rdoBL, componentResourceManager.GetString("rdoBL.ToolTip"));
      this.rdoBL.UseVisualStyleBackColor = true;
      this.rdoBL.CheckedChanged += new EventHandler(this.rdoBL_CheckedChanged);
      this.rdoXY.AccessibleDescription = (string) null;
      this.rdoXY.AccessibleName = (string) null;
      componentResourceManager.ApplyResources((object) this.rdoXY, "rdoXY");
      this.rdoXY.BackgroundImage = (Image) null;
      this.rdoXY.Name = "rdoXY";
      this.toolTip1.SetToolTip((Control) this.rdoXY, componentResourceManager.GetString("rdoXY.ToolTip"));
      this.rdoXY.UseVisualStyleBackColor = true;
      this.btnChangeBLMode.AccessibleDescription = (string) null;
      this.btnChangeBLMode.AccessibleName = (string) null;
      componentResourceManager.ApplyResources((object) this.btnChangeBLMode, "btnChangeBLMode");
      this.btnChangeBLMode.BackgroundImage = (Image) null;
      this.btnChangeBLMode.Font = (Font) null;
      this.btnChangeBLMode.Image = (Image) Resources.change;
      this.btnChangeBLMode.Name = "btnChangeBLMode";
      this.toolTip1.SetToolTip((Control) this.btnChangeBLMode, componentResourceManager.GetString("btnChangeBLMode.ToolTip"));
      this.btnChangeBLMode.UseVisualStyleBackColor = true;
      this.btnChangeBLMode.Click += new EventHandler(this.btnChangeBLMode_Click);
      this.labelR.AccessibleDescription = (string) null;
      this.labelR.AccessibleName = (string) null;
      componentResourceManager.ApplyResources((object) this.labelR, "labelR");
      this.labelR.Name = "labelR";
      this.toolTip1.SetToolTip((Control) this.labelR, componentResourceManager.GetString("labelR.ToolTip"));
      this.numUDR.AccessibleDescription = (string) null;
      this.numUDR.AccessibleName = (string) null;
      componentResourceManager.ApplyResources((object) this.numUDR, "numUDR");
      this.numUDR.DecimalPlaces = 4;
      this.numUDR.Maximum = new Decimal(new int[4]{999999999, 0, 0, 0});
      this.numUDR.Minimum = new Decimal(new int[4]{999999999, 0, 0, int.MinValue});
      this.numUDR.Name = "numUDR";
      this.toolTip1.SetToolTip((Control) this.numUDR, componentResourceManager.GetString("numUDR.ToolTip"));
      this.label2.AccessibleDescription = (string) null;
      this.label2.AccessibleName = (string) null;
      componentResourceManager.ApplyResources((object) this.label2, "label2");
      this.label2.Name = "label2";
      this.toolTip1.SetToolTip((Control) this.label2, componentResourceManager.GetString("label2.ToolTip"));
      this.AccessibleDescription = (string) null;
      this.AccessibleName = (string) null;
      this.AutoScaleMode = AutoScaleMode.None;
      componentResourceManager.ApplyResources((object) this, "$this");
      this.BackgroundImage = (Image) null;
      this.Controls.Add((Control) this.label2);
      this.Controls.Add((Control) this.numUDR);
      this.Controls.Add((Control) this.labelR);
      this.Controls.Add((Control) this.btnChangeBLMode);
      this.Controls.Add((Control) this.rdoXY);
      this.Controls.Add((Control) this.rdoBL);
      this.Controls.Add((Control) this.numUDEast);
      this.Controls.Add((Control) this.numUDNorth);
      this.Controls.Add((Control) this.label1);
      this.Controls.Add((Control) this.coordTextBoxLon);
      this.Controls.Add((Control) this.coordTextBoxLat);
      this.Controls.Add((Control) this.btnCancel);
      this.Controls.Add((Control) this.btnOk);
      this.Controls.Add((Control) this.labelB);
      this.Controls.Add((Control) this.labelL);
      this.Icon = (Icon) null;
      this.Name = "MarkCoordInputForm";
      this.Sleek = true;
      this.toolTip1.SetToolTip((Control) this, componentResourceManager.GetString("$this.ToolTip"));
      this.Load += new EventHandler(this.MarkCoordInputForm_Load);
      this.numUDNorth.EndInit();
      this.numUDEast.EndInit();
      this.numUDR.EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
